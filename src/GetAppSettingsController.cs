/*
 * Fetches app settings and copies each key and value into the shared AppSettings.Data_Settings
 * dictionary. The static isCalledGetAppSettings flag is set only after a non-empty answer. Once
 * set, it stops later Start calls on any instance from sending the request again.
 */
using System.Collections.Generic;
using UnityEngine;
using WebService;
using Newtonsoft.Json;

public class GetAppSettingsController : MonoBehaviour, JSONInterface
{
    public static bool isCalledGetAppSettings = false;
    private void Start()
    {
        if (!isCalledGetAppSettings)
        {
            ParentServices post_Service = new ParentServices(this, ParentAppConstant.GET_APP_SETTING, "AppSettings");
            StartCoroutine(post_Service.CallPostService());
        }
    }
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "AppSettings")
        {
            // An empty answer or "[]" calls Start again, which resends the request. This repeats
            // for as long as the answer stays empty.
            if (jsonObject != "[]" && !string.IsNullOrEmpty(jsonObject))
            {
                List<AppSettings> settings = JsonConvert.DeserializeObject<List<AppSettings>>(jsonObject);
                foreach (AppSettings setting in settings)
                {
                    // Null keys are skipped, and a key already present keeps its first value.
                    if (setting.APP_KEY != null && !AppSettings.Data_Settings.ContainsKey(setting.APP_KEY))
                    {
                        AppSettings.Data_Settings.Add(setting.APP_KEY, setting.KEY_VALUE);
                    }
                }
                isCalledGetAppSettings = true;
            }
            else
            {
                Start();
            }
        }
    }
}
