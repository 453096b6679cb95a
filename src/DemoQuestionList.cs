/*
 * Loads the list of demo question ids and unlocks the practice builder once they exist. Start
 * hides PracticeBuilderManger and posts a signed request through Services, tagged with the flag
 * "Demo_Questions". Services returns the reply through the JSONInterface callback ConvertFromJSON.
 * That callback stores the list, sets the static isDemoQuestion flag and reactivates the builder.
 * CallStaticQuestions does the same from an inline list. The static instance points to the most
 * recently awakened copy.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class DemoQuestionList : MonoBehaviour,WebService.JSONInterface
{

    public List<Demo_Questions> demoQuestionsList;
    public static DemoQuestionList instance = null;
    public GameObject PracticeBuilderManger;

    public static bool isDemoQuestion ;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    Call_Demo_Question();
    }

    void CallStaticQuestions()
    {
        demoQuestionsList=JsonConvert.DeserializeObject<List<Demo_Questions>>("[{\"QUESTION_ID\":3},{\"QUESTION_ID\":980072575},{\"QUESTION_ID\":980072580},{\"QUESTION_ID\":980072582},{\"QUESTION_ID\":980072586},{\"QUESTION_ID\":980072587},{\"QUESTION_ID\":980072589},{\"QUESTION_ID\":980072595},{\"QUESTION_ID\":980072598}]");
        isDemoQuestion = true;
        PracticeBuilderManger.SetActive(true);
    }
    void Call_Demo_Question()
    {

        PracticeBuilderManger.SetActive(false);
        demoQuestionsList=new List<Demo_Questions>();
        // The flag string must match the one checked in ConvertFromJSON, or the reply is ignored.
        Services service = new Services(this, AppConstantServices.Get_Demo_Questions, "Demo_Questions");
        service.addKeyValue("strID",SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(service.CallSevicePOST());
    }
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "Demo_Questions")
        {
            // A null reply or an empty "[]" leaves the list empty and the builder hidden.
            if (jsonObject != null && jsonObject != "[]")
            {
                demoQuestionsList = JsonConvert.DeserializeObject<List<Demo_Questions>>(jsonObject);
                isDemoQuestion = true;
                PracticeBuilderManger.SetActive(true);
            }
        }
    }
  

}
