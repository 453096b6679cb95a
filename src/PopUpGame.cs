/*
 * Popup that, when enabled, writes a solved-questions message in Arabic and English into the
 * second entry of its LanguageChanger, using the CALL_ACTIVITY count and the IS_ANSWER_CORRECT
 * flag from AppSettings. Its button handlers set an activity name, publish that name before
 * spawning an animation object, load a scene by name, or close the popup. Whenever the popup is
 * destroyed, it hands the linked QuestionPageManager the stored practice-type state.
 */
using UnityEngine;

public class PopUpGame : MonoBehaviour
{
    public string NameActivity;
    public QuestionPageManager qpm;
    public CheckPracticeTypeState checkPracticeType;

    void Start()
    {
        
    }

    void OnEnable()
    {
        // Counts of ten or fewer use one Arabic wording and larger counts use another; the English
        // text is the same in both branches. int.Parse throws if the setting is not a whole
        // number.
        if(int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) <=10 )
        { 
            if (AppSettings.Data_Settings["IS_ANSWER_CORRECT"]=="1")
            {

                GetComponent<LanguageChanger>().arabicText[1] ="لقد قمت بحل " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " اسئلة صحيحة. ";
                GetComponent<LanguageChanger>().englishText[1] = "You have solved " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " correct questions." ;
            
            }
            else
            {
            
                GetComponent<LanguageChanger>().arabicText[1] = "لقد قمت بحل " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " اسئلة. ";
                GetComponent<LanguageChanger>().englishText[1] = "You have solved " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " questions.";
            
            }

        }
        else
        {

            if (AppSettings.Data_Settings["IS_ANSWER_CORRECT"] == "1")
            {
                GetComponent<LanguageChanger>().arabicText[1] = "لقد قمت بحل " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " سؤال صحيح. ";
                GetComponent<LanguageChanger>().englishText[1] = "You have solved " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " correct questions.";

            }
            else
            {
         
                GetComponent<LanguageChanger>().arabicText[1] = "لقد قمت بحل " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " سؤال. ";
                GetComponent<LanguageChanger>().englishText[1] = "You have solved " + int.Parse(AppSettings.Data_Settings["CALL_ACTIVITY"]) + " questions.";

            }
        }
    }

    public void NameActivty(string nameActivty) 
    {
        this.NameActivity = nameActivty;
    }

    public void LoadByAnimation(GameObject animationGame) 
    {
        // The name is published statically before the animation is spawned.
        InformationSubscriber.NAME_SCENE_INTERACTIVITY = NameActivity;
        Instantiate(animationGame);
    }

    public void LoadScene(string nameScene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(nameScene);
    }

    public void BackButton()
    {
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        // Runs on any destruction, including BackButton and scene loads, so the page state changes
        // whenever the popup goes away.
        if (this.qpm != null)
        {
            this.qpm.ChangeState(this.checkPracticeType);
        }
    }
}
