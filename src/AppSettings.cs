/*
 * One key/value setting row, plus a static dictionary where GetAppSettings collects the values by
 * APP_KEY for lookup anywhere in the app.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppSettings
{
    public int ID { get; set; }
    public string APP_KEY { get; set; }
    public string KEY_VALUE { get; set; }

    public static Dictionary<string, string> Data_Settings = new Dictionary<string, string>();
}
