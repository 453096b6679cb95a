/*
 * Shows a time answer as separate pre-filled fields. On Start each answer's correctAnswerText is
 * split on ':' and every part becomes an InputField under AnswerParent, styled with the correct
 * sprite and color. A " : " text from timePoint is inserted before the second part, so "10:30"
 * shows as [10] : [30]. Every answer is shown; isCorrect is not checked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectTimeFillTemplate : MonoBehaviour
{
    public PracticeEntity SceneObject;
    public GameObject AnswerParent;
    public UnityEngine.UI.InputField AnswerPrefab;
    public GameObject timePoint;
    private List<EntityAnswers> mAnswerObject;
    private string[] timeSheet;
    // Use this for initialization
    void Start()
    {
        mAnswerObject = SceneObject.answers;
        //function to check answer is userAnswer or not
        foreach (EntityAnswers answerObject in mAnswerObject)
        {
            //split answer
            timeSheet = answerObject.correctAnswerText.Split((":")[0]);
            //generate in array
            for (int i = 0; i < timeSheet.Length; i++)
            {
                string s = timeSheet[i];
                // Only index 1 gets a separator, so "10:30:15" shows as [10] : [30][15].
                if (i == 1)
                {
                    GameObject timespace = Instantiate(timePoint, Vector2.zero, Quaternion.identity);
                    timespace.GetComponent<Text>().text = " : ";
                    timespace.transform.SetParent(AnswerParent.transform, false);
                }
                //istantiate prefab inputfiled
                UnityEngine.UI.InputField AnswerInputField = Instantiate(AnswerPrefab, Vector2.zero, Quaternion.identity) as UnityEngine.UI.InputField;
                AnswerInputField.GetComponent<Image>().sprite = SwitchTabAnswer.instance.CorrectSprite;
                //check on subject
                AnswerInputField.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                // Arabic subjects display each part through ArabicFixer.Fix.
                if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI || InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI_ENG)
                {
                    AnswerInputField.text = ArabicFixer.Fix(s);
                }
                else
                {
                    AnswerInputField.text = s;
                }
                AnswerInputField.transform.SetParent(AnswerParent.transform, false);

            }

        }
    }
}
