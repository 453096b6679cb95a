/*
 * Fetches the app settings at startup and chooses the next scene. On enable it turns off
 * multi-touch and posts a signed settings request. ConvertFromJSON copies each key and value into
 * the shared AppSettings.Data_Settings dictionary, reads the session timeout, and loads either
 * LogIn or ForceUpdateScene depending on the VERSION_NUMBER_ANDROID value.
 */
using System.Collections.Generic;
using UnityEngine;
using WebService;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;

public class Authentication : MonoBehaviour, JSONInterface
{
    static public List<Subscriber> SUBSCRIBER = new List<Subscriber>(0);

    // username string
    string mUsername;
    // password
    string mPassword;
    public bool isMobileEditor;


    void Awake()
    {
        // to ensure screen is not fulscreen
        Screen.fullScreen = false;
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        //to ensure no multi touch
        Input.multiTouchEnabled = false;

        // calls service to retrive app setting
        CallAppSettings();
    }

    // service to get app settings data
    void CallAppSettings()
    {
        Services newService = new Services(this, AppConstantServices.Get_App_Settings, "AppSettings");
        newService.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(newService.CallSevicePOST());
    }

    // json conversion
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        //app settings

        if (flag == "AppSettings")
        {
            if (jsonObject != "[]" && !string.IsNullOrEmpty(jsonObject))
            {
                List<AppSettings> appSettings = JsonConvert.DeserializeObject<List<AppSettings>>(jsonObject);
                GetAppSettings.isCalledGetAppSettings = true;
                foreach (var item in appSettings)
                {
                    // Entries with a null key are skipped, and a key already in the dictionary
                    // keeps its first value.
                    if (item.APP_KEY != null)
                        if (!AppSettings.Data_Settings.ContainsKey(item.APP_KEY))
                            AppSettings.Data_Settings.Add(item.APP_KEY, item.KEY_VALUE);
                }
                // The lookup or int.Parse throws if SESSION_TIME_OUT is missing or is not an
                // integer.
                AppConstantServices.SessionTimeOut = int.Parse(AppSettings.Data_Settings["SESSION_TIME_OUT"]);

                // A stored value of 7.0 or lower goes to LogIn; a value such as 7.1 goes to
                // ForceUpdateScene.
                if (float.Parse(AppSettings.Data_Settings["VERSION_NUMBER_ANDROID"]) <= float.Parse("7.0"))
                {
                    SceneLoader.LoadScene("LogIn");
                }
                else
                {
                    SceneManager.LoadScene("ForceUpdateScene");
                }
            }
            else
            {
                // An empty or "[]" reply sends the request again at once, and this repeats until a
                // non-empty list arrives.
                CallAppSettings();
            }
        }
    }
}
