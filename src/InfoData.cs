/*
 * Static state shared across screens: the selected child, the device token, the
 * question-type-to-scene map and the current subject id.
 */
using System.Collections.Generic;
using UnityEngine;

public static class InfoData {

    public static Subscriber SelectedChild;
    public static string DeviceToken;
    public static Dictionary<int, string> QuestionTypesAndScenes { get; set; }
    public static int SUBJECT_ID { get; set; }
}
