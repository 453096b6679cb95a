/*
 * Loads the app-wide settings once per run into the static AppSettings.Data_Settings and sets the
 * session timeout from them. Start fetches them with a GET coroutine unless the static flag says
 * they are already loaded. ConvertFromJSON takes the same list when it arrives through the
 * WebService interface with the AppSettings flag, and on an empty reply it tries again through
 * Start. Both paths add each non-null key once and keep the first value, then set the flag and
 * parse SESSION_TIME_OUT.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class GetAppSettings : MonoBehaviour, WebService.JSONInterface
{
    /// <summary>
    /// Static, so it survives across instances and scenes; once true, no later Start fetches again.
    /// It is set only after a non-empty reply.
    /// </summary>
    public static bool isCalledGetAppSettings = false;

    void Start()
    {
        if (!isCalledGetAppSettings)
        {
            StartCoroutine(CallAppSettings());
          
        }

    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "AppSettings")
        {
      
            // A null or empty string, or the empty array [], counts as no data and leads to
            // another attempt through Start.
            if (jsonObject != "[]" && !string.IsNullOrEmpty(jsonObject))
            {
                List<AppSettings> data = JsonConvert.DeserializeObject<List<AppSettings>>(jsonObject);
                foreach (AppSettings setting in data)
                {
                    // A repeated key keeps the value already stored. For example, rows of
                    // SESSION_TIME_OUT 30 and then 60 leave 30.
                    if (setting.APP_KEY != null && !AppSettings.Data_Settings.ContainsKey(setting.APP_KEY))
                    {
                        AppSettings.Data_Settings.Add(setting.APP_KEY, setting.KEY_VALUE);
                    }
                }
                isCalledGetAppSettings = true;
                // Needs SESSION_TIME_OUT to be present and to hold an integer; otherwise the
                // indexer or int.Parse throws and SessionTimeOut is not set.
                AppConstantServices.SessionTimeOut = int.Parse(AppSettings.Data_Settings["SESSION_TIME_OUT"]);
            }
            else
            {
                Start();

            }
        }
    }

    IEnumerator CallAppSettings()
    {
        Debug.Log("Inside getting App settings");
      
        string uri = "https://server.example/api/general/GetAppSettings";
        Debug.Log(uri);

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // On a network error nothing is stored and the flag stays false, so the next Start of
            // this component requests again.
            if (webRequest.isNetworkError)
            {
                Debug.Log("Something went wrong");
       
            }
            else if (webRequest.downloadHandler.data != null)
            {
                var json = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);

                Debug.Log("response is : " + json);
                if (!string.IsNullOrEmpty(json))
                {
                    List<AppSettings> data = JsonConvert.DeserializeObject<List<AppSettings>>(json);

                    foreach (AppSettings setting in data)
                    {
                        if (setting.APP_KEY != null && !AppSettings.Data_Settings.ContainsKey(setting.APP_KEY))
                        {
                            AppSettings.Data_Settings.Add(setting.APP_KEY, setting.KEY_VALUE);
                        }
                    }
                    isCalledGetAppSettings = true;
                    AppConstantServices.SessionTimeOut = int.Parse(AppSettings.Data_Settings["SESSION_TIME_OUT"]);
                }
            }
            else
            {
                var json = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("response here : " + json);
            }
        }
    }
}
