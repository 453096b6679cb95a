/*
 * Loads the question-type list once per run into InformationSubscriber.QuestionTypesAndScenes,
 * mapping each type ID to its TYPE_DESC_A text. Start replaces the dictionary with an empty one
 * and runs a GET coroutine, unless the static flag says loading has already finished.
 * callQuestionsTypes sends a signed POST through Services, tagged with the QuestionsTypes flag
 * that ConvertFromJSON checks. That handler fills the same dictionary and, on an empty reply,
 * tries again through Start.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class QuestionsTypes : MonoBehaviour, WebService.JSONInterface
{
    /// <summary>
    /// Static and set only after a successful fill; once true, no instance clears or reloads the
    /// map.
    /// </summary>
    public static bool isCalledQuestionsTypes = false;

    // Start is called before the first frame update
    void Start()
    {

        if (!isCalledQuestionsTypes)
        {
            // Each request starts from a fresh dictionary, so a retry drops any entries added
            // before it.
            InformationSubscriber.QuestionTypesAndScenes = new Dictionary<int, string>();
            StartCoroutine(GetQuestionTypes());
        }

    }

    void callQuestionsTypes()
    {
      
        InformationSubscriber.QuestionTypesAndScenes = new Dictionary<int, string>();
        Services service = new Services(this, AppConstantServices.Get_Questions_Types, "QuestionsTypes");
        service.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(service.CallSevicePOST());

    }

    IEnumerator GetQuestionTypes()
    {
        Debug.Log("Inside getting Question types");

        string uri = "https://server.example/api/general/GetQuestionTypes";
        Debug.Log(uri);

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            Debug.Log(uri);
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // On a network error the map stays empty and the flag stays false, so a later Start
            // requests again.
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
                    // Json.NET builds each Questions_Types through its two-argument constructor,
                    // matching tYPE_DESC_E and tYPE_DESC_A to the JSON names without regard to
                    // case, and then sets the other properties.
                    List<Questions_Types> data = JsonConvert.DeserializeObject<List<Questions_Types>>(json);

                    foreach (Questions_Types setting in data)
                    {
                        // ID 0, which an int gets when the JSON leaves it out, is skipped, and a
                        // repeated ID keeps its first description.
                        if (setting.ID != 0 && !InformationSubscriber.QuestionTypesAndScenes.ContainsKey(setting.ID))
                        {
                            InformationSubscriber.QuestionTypesAndScenes.Add(setting.ID, setting.TYPE_DESC_A);          
                        }
                    }
                    isCalledQuestionsTypes = true;
                }
            }
            else
            {
                var json = System.Text.Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                Debug.Log("response here : " + json);
            }
        }
    }

    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "QuestionsTypes")
        {
            if (jsonObject != "[]" && jsonObject != null)
            {
                List<Questions_Types> data = JsonConvert.DeserializeObject<List<Questions_Types>>(jsonObject);
                foreach (Questions_Types setting in data)
                {
                    if (setting.ID != 0 && !InformationSubscriber.QuestionTypesAndScenes.ContainsKey(setting.ID))
                    {
                        InformationSubscriber.QuestionTypesAndScenes.Add(setting.ID, setting.TYPE_DESC_A);
                    }
                }
                isCalledQuestionsTypes = true;
            }
            else
            {
                // A null or [] reply calls Start, which tries again only while the flag is still
                // false.
                Start();
            }
        }
    }
}
