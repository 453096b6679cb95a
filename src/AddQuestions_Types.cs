/*
 * On start, when both inspector strings are filled, builds a Questions_Types record and posts its
 * query text to an insert service, together with the table name and a signature, through a
 * Services coroutine. ConvertFromJSON then only logs the reply it gets back.
 */
using UnityEngine;
using Newtonsoft.Json;

public class AddQuestions_Types : MonoBehaviour, WebService.JSONInterface
{
    public string NameTemplate;
    public string NameType;

    void Start()
    {
        AddQuetsions_types();
    }
    void AddQuetsions_types()
    {
        // Nothing is sent if either name is null or empty, so a blank component makes no call.
        if (!string.IsNullOrEmpty(NameTemplate) && !string.IsNullOrEmpty(NameType))
        {
            Questions_Types QuestionsTypes = new Questions_Types
                (NameTemplate,
            NameType);
            Services createAccount = new Services (this, "http://203.0.113.10:7373/ServiceApp.asmx/InsertData?", "Questions_Types");
            createAccount.addKeyValue("nQuery", QuestionsTypes.toQuery());
            createAccount.addKeyValue("nTableName", "QUESTIONS_TYPES");
            createAccount.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
            StartCoroutine (createAccount.CallSevicePOST());
        }
    }
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        print("JSON Insert Question Types is "+jsonObject);
    }
}
