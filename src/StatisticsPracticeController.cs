/*
 * Shows a student's practice statistics (coins, correct answers, wrong answers and practice time)
 * in four labels, with two tab buttons that switch between a "today" entry and an "overall" entry.
 * Enabling the component resets the view to the today tab and starts a GET request whose JSON
 * reply fills the entities list, with the today entry at index 0 and the overall entry at index 1.
 * SetValuesWithTab then reads from that cached list, so it shows zeros until a reply has arrived.
 * A second path sends a POST through Services, and ConvertFromJSON handles its reply the same way
 * but writes the raw strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Text;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine.UI;
using WebService;

public class StatisticsPracticeController : MonoBehaviour,JSONInterface
{
    /// <summary>
    /// Today maps to entities index 0 and Overall to index 1.
    /// </summary>
    enum SelectedType { Today, Overall }
    SelectedType selectedType;
    public Text coins, correct, wrong, time;
    public Text[] buttonTexts;
    public Image[] buttonImages;
    /// <summary>
    /// Holds the last reply that was neither empty nor "[]". It stays null until then, which
    /// SetValuesWithTab checks before indexing it.
    /// </summary>
    public List<StatisticsPracticeEntity> entities;
    #region Unity's Functions

    /// <summary>
    /// Each enable resets the view to the today tab and fetches fresh data, so a tab chosen earlier
    /// is not kept.
    /// </summary>
    private void OnEnable()
    {
        selectedType = SelectedType.Today;
        SetButtonsSprites();
        StartCoroutine(GetPracticeStatisticsData());
    }
    /// <summary>
    /// Sends a POST through Services, signing the student id as "strID". The reply comes back
    /// through ConvertFromJSON because this class passes itself as the JSONInterface.
    /// </summary>
    public void FetchStatisticsAssignementData()
    {
        Services services = new Services(this, AppConstantServices.Get_V_Student_Pracitce, "flag");
        services.addKeyValue("student_id", InformationSubscriber.id.ToString());
        services.addKeyValue("strID", SecurityEncryption.CreateSignatureGet(InformationSubscriber.id.ToString()));
        StartCoroutine(services.CallSevicePOST());
    }

    IEnumerator GetPracticeStatisticsData()
    {
        string uri;
        // B2C students are served by a different endpoint. Both take the student id as a query
        // parameter.
        if (InformationSubscriber.IsB2C)
        {
            uri = "https://app.learning.example/api/practices/GetB2CPracticeStatistics?studentId=" + InformationSubscriber.id.ToString();
        }
        else
        {
            uri = "https://app.learning.example/api/practices/GetPracticeView?studentId=" + InformationSubscriber.id.ToString();
        }
       
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            
            yield return webRequest.SendWebRequest();
            // On a network error the labels are left with whatever they showed before.
            if (webRequest.isNetworkError)
            {

            }
            else
            {
                if (webRequest.downloadHandler.data != null)
                {
                    string jsonString = Encoding.UTF8.GetString(webRequest.downloadHandler.data);
                    Debug.Log("Practice Statistics : " + jsonString);
                    if (!string.IsNullOrEmpty(jsonString) && jsonString != "[]")
                    {
                        entities = new List<StatisticsPracticeEntity>();
                        entities = JsonConvert.DeserializeObject<List<StatisticsPracticeEntity>>(jsonString);
                        // A single entry is treated as overall-only and moved to index 1, with a
                        // zeroed today entry put at index 0. For a reply [A]: Add gives [A, E],
                        // the copy gives [A, A], and the last step gives [E, A]. Today then shows
                        // zeros and Overall shows A.
                        if (entities.Count == 1)
                        {

                            StatisticsPracticeEntity emptyStats = new StatisticsPracticeEntity();
                            emptyStats.COINS = "0";
                            emptyStats.CORRECT = "0";
                            emptyStats.WRONG = "0";
                            emptyStats.PRACTICE_TIME = "0:00:00";

                            entities.Add(emptyStats);
                            entities[1] = entities[0];
                            entities[0] = emptyStats;
                        }
                        // The values round-trip through float with InvariantCulture, so a reply
                        // value "15.0" is shown as "15".
                        coins.text = float.Parse(entities[0].COINS, CultureInfo.InvariantCulture).ToString();
                        time.text = entities[0].PRACTICE_TIME;
                        correct.text = float.Parse(entities[0].CORRECT, CultureInfo.InvariantCulture).ToString();
                        wrong.text = float.Parse(entities[0].WRONG, CultureInfo.InvariantCulture).ToString();
                    }
                    else
                    {
                        coins.text = "0";
                        time.text = "0";
                        correct.text = "0";
                        wrong.text = "0";
                    }
                }
            }
        }
    }
    
    private void OnDisable()
    {
        
    }

    /// <summary>
    /// Callback for the POST sent by FetchStatisticsAssignementData. It applies the same reordering
    /// as the GET path, but it shows the strings exactly as received, without the float round-trip.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (!string.IsNullOrEmpty(jsonObject) )
        {
            if (jsonObject != "[]")
            {
                entities = new List<StatisticsPracticeEntity>();
                entities = JsonConvert.DeserializeObject<List<StatisticsPracticeEntity>>(jsonObject);
                if (entities.Count == 1)
                {

                    StatisticsPracticeEntity emptyStats = new StatisticsPracticeEntity();
                    emptyStats.COINS = "0";
                    emptyStats.CORRECT = "0";
                    emptyStats.WRONG = "0";
                    emptyStats.PRACTICE_TIME = "0:00:00";

                    entities.Add(emptyStats);
                    entities[1] = entities[0];
                    entities[0] = emptyStats;
                }
                coins.text = entities[0].COINS;
                time.text = entities[0].PRACTICE_TIME;
                correct.text = entities[0].CORRECT;
                wrong.text = entities[0].WRONG;
            }
            else
            {
                // On a "[]" reply every label shows zero.
                coins.text = "0";
                time.text = "0";
                correct.text = "0";
                wrong.text = "0";
            }

        }
        else
        {
            // On an empty or null reply every label also shows zero.
            coins.text = "0";
            time.text = "0";
            correct.text = "0";
            wrong.text = "0";
        }
    }

    #endregion

    #region Utils Functions

    /// <summary>
    /// The button for the selected tab gets the colored fill, white text and no outline. The other
    /// button gets a white fill, gray text and an outline. Both arrays need at least two elements,
    /// each image carrying an Outline component.
    /// </summary>
    void SetButtonsSprites()
    {
        switch (selectedType)
        {
            case SelectedType.Today:
                buttonImages[0].color = new Color(0.2109375f, 0.671875f, 0.87109375f, 1f);
                buttonTexts[0].color = new Color32(255, 255, 255, 255);

                buttonImages[1].color = Color.white;
                buttonTexts[1].color = new Color(0.453125f, 0.453125f, 0.453125f);

                buttonImages[0].GetComponent<UnityEngine.UI.Outline>().enabled = false;
                buttonImages[1].GetComponent<UnityEngine.UI.Outline>().enabled = true;

                break;
            case SelectedType.Overall:
                buttonImages[0].color = Color.white;
                buttonImages[1].color = new Color(0.2109375f, 0.671875f, 0.87109375f, 1f);

                buttonTexts[0].color = new Color(0.453125f, 0.453125f, 0.453125f);
                buttonTexts[1].color = new Color32(255, 255, 255, 255);

                buttonImages[0].GetComponent<UnityEngine.UI.Outline>().enabled = true;
                buttonImages[1].GetComponent<UnityEngine.UI.Outline>().enabled = false;

                break;
        }
    }

    /// <summary>
    /// Any value other than "overall" selects the today tab.
    /// </summary>
    public void SetValuesWithTab(string tab)
    {
        int index = 0;
        if (tab == "overall")
        {
            index = 1;
            selectedType = SelectedType.Overall;
        }
        else
        {
            index = 0;
            selectedType = SelectedType.Today;
        }
        SetButtonsSprites();
        if (entities != null)
        {
            // Assumes the list has at least two entries when the overall tab is chosen. The
            // reordering above ensures this for single-entry replies.
            coins.text = float.Parse(entities[index].COINS, CultureInfo.InvariantCulture).ToString();
            time.text = entities[index].PRACTICE_TIME;
            correct.text = float.Parse(entities[index].CORRECT, CultureInfo.InvariantCulture).ToString();
            wrong.text = float.Parse(entities[index].WRONG, CultureInfo.InvariantCulture).ToString();
        }
        else
        {
            coins.text = "0";
            time.text = "0";
            correct.text = "0";
            wrong.text = "0";
        }
    }

    #endregion
}
