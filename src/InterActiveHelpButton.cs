/*
 * Shows a help title and a "show me" button for a few question types and, on request, a panel for
 * that type. OnEnable lifts the grandparent Canvas one step in sorting order. Start fills the
 * title from AppSettings.Data_Settings, choosing the English or the other-language key and label
 * by InformationSubscriber.SUBJECT_ID. OnShowMe hides both controls and instantiates the prefab
 * that matches questionTypeId, copying the title and font into it. OnExit destroys that panel,
 * shows the controls again and deactivates the parent it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterActiveHelpButton : MonoBehaviour
{
    public GameObject TitleText;
    public GameObject ShowMeButton;
    public GameObject PanelHortizontalOrder;

    public GameObject PanelVerticalOrder;
    public GameObject PanelRepeating;
    public GameObject PanelSequence;
    public GameObject SplitDragChar;

    GameObject TypePopUp;
    private void OnEnable()
    {
        // Requires a Canvas on the grandparent. Each enable adds one, and nothing here subtracts
        // it, so the order keeps rising if the object is enabled repeatedly.
        transform.parent.parent.GetComponent<Canvas>().sortingOrder++;
    }
    void Start()
    {
        // Only ids 8, 81, 10, 15 and 17 set text. Any other id leaves the title and button with
        // their scene values.
        switch( InformationSubscriber.practiceEntity.question.questionTypeId)
        {
            // Ids 8 and 81 share the ORDERTYPE keys, but OnShowMe gives them different panels.
            case 8:
            case 81:
                // Every subject other than ENG takes the second branch, which uses the "_A"
                // settings key, the Arabic label and 5 instead of 4 as the third argument.
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["ORDERTYPE_E"], 4);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "Show me how", 4, false);
                }
                else
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["ORDERTYPE_A"], 5);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "أرني كيف", 5, false);
                }
                break;
            case 10:
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["SEQUENCE_E"], 4);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "Show me how", 4, false);
                }
                else
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["SEQUENCE_A"], 5);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "أرني كيف", 5, false);
                }
                break;
            case 15:
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["REPEATING_E"], 4);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "Show me how", 4, false);
                }
                else
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["REPEATING_A"], 5);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "أرني كيف", 5, false);
                }
                break;
            case 17:
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["SplitDragChar_E"], 4);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "Show me how", 4, false);
                }
                else
                {
                    ArabicFixer.CheckLanguage(TitleText.GetComponent<Text>(), AppSettings.Data_Settings["SplitDragChar_A"], 5);
                    ArabicFixer.CheckLanguage(ShowMeButton.GetComponentInChildren<Text>(), "أرني كيف", 5, false);
                }
                break;

        }

    }

    public void OnShowMe()
    {

        TitleText.SetActive(false);
        ShowMeButton.SetActive(false);

        // The title text was already localized in Start, so each panel reuses it as its first
        // child's text.
        switch (InformationSubscriber.practiceEntity.question.questionTypeId)
        {
            case 81:
                TypePopUp = Instantiate(PanelHortizontalOrder);
                TypePopUp.transform.GetChild(0).GetComponent<Text>().text = TitleText.GetComponent<Text>().text;
                // Passing false as worldPositionStays keeps the prefab's local position and scale
                // relative to this transform instead of preserving its world placement.
                TypePopUp.transform.SetParent(transform, false);
                break;
            case 8:
                TypePopUp = Instantiate(PanelVerticalOrder);
                TypePopUp.transform.GetChild(0).GetComponent<Text>().text = TitleText.GetComponent<Text>().text;
                TypePopUp.transform.SetParent(transform, false);
                break;
            case 15:
                TypePopUp = Instantiate(PanelRepeating);
                TypePopUp.transform.GetChild(0).GetComponent<Text>().text = TitleText.GetComponent<Text>().text;
                TypePopUp.transform.SetParent(transform, false);
                break;
            case 10:
                TypePopUp = Instantiate(PanelSequence);
                TypePopUp.transform.GetChild(0).GetComponent<Text>().text = TitleText.GetComponent<Text>().text;
                TypePopUp.transform.SetParent(transform, false);
                break;
            case 17:
                TypePopUp = Instantiate(SplitDragChar);
                TypePopUp.transform.GetChild(0).GetComponent<Text>().text = TitleText.GetComponent<Text>().text;
                TypePopUp.transform.SetParent(transform, false);
                break;
        }

        // This line runs after the switch for any id. Only the five cases assign TypePopUp, so
        // OnShowMe expects one of them. The font is loaded from Resources: one font for ENG, and
        // another for every other subject.
        TypePopUp.transform.GetChild(0).GetComponent<Text>().font = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? Resources.Load<Font>("Font/GothamRounded-Bold") :
                                                             Resources.Load<Font>("Font/DroidKufi-Bold");

    }
    /// <summary>
    /// Destroy takes effect at the end of the frame. The caller chooses which parent to hide, so
    /// the panel's close button can pass the help popup itself.
    /// </summary>
    public void OnExit(GameObject parent)
    {
        Destroy(TypePopUp);
        TitleText.SetActive(true);
        ShowMeButton.SetActive(true);
        parent.SetActive(false);
    }
}
