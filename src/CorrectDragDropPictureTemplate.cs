/*
 * Shows the solution of a drag-and-drop picture question. Every correct or wrong answer is rebuilt
 * as a cell: child 1 shows the answer text, and child 2 holds the picture repeated
 * correctAnswerText times. When the cell has a childCointainer, both kinds get the same
 * non-interactive styling. Its Button is disabled and its color is set from a hex value, with
 * alpha then forced to 0.87. sceneObject and questionTypeController must be assigned before Start
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CorrectDragDropPictureTemplate : MonoBehaviour
{
    public PracticeEntity sceneObject;
    public QuestionTypeController questionTypeController;
    public GameObject cointainerPrefab, cointainerParent;

    private List<EntityAnswers> mAnswerObject;

    private void Start()
    {
        mAnswerObject = sceneObject.answers;
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
                cointainer.transform.SetParent(cointainerParent.transform, false);
                cointainer.transform.localScale = new Vector3(1, 1, 1);
                // Styling is skipped when the prefab's cell has no childCointainer; the text and
                // pictures are still added.
                if(cointainer.GetComponent<CointainerCell>().childCointainer != null)
                {
                    cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Button>().enabled = false;
                    cointainer.GetComponent<CointainerCell>().childCointainer.color = HexColorManager.HexToColor("#FFFFFF87");
                    // Rebuilds the color to keep its red, green and blue while setting alpha to
                    // exactly 0.87.
                    cointainer.GetComponent<CointainerCell>().childCointainer.color = new Color(cointainer.GetComponent<CointainerCell>().childCointainer.color.r, cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Image>().color.g, cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Image>().color.b, 0.87f);
                }
                // Child 1 must carry a Text component. The text is passed through ArabicFixer
                // together with the current subject id.
                ArabicFixer.CheckLanguage(cointainer.transform.GetChild(1).GetComponent<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                // The count here comes from correctAnswerText, not answerText; for example, "5"
                // adds five copies to child 2.
                RepeatingObject(questionTypeController.answersImages[i], cointainer.transform.GetChild(2), mAnswerObject[i].correctAnswerText.Trim());
            }
            else if(mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
                cointainer.transform.SetParent(cointainerParent.transform, false);
                cointainer.transform.localScale = new Vector3(1, 1, 1);
                ArabicFixer.CheckLanguage(cointainer.transform.GetChild(1).GetComponent<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                RepeatingObject(questionTypeController.answersImages[i], cointainer.transform.GetChild(2), mAnswerObject[i].correctAnswerText.Trim());

                if (cointainer.GetComponent<CointainerCell>().childCointainer != null)
                {
                    cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Button>().enabled = false;
                    cointainer.GetComponent<CointainerCell>().childCointainer.color = HexColorManager.HexToColor("#FFFFFF87");
                    cointainer.GetComponent<CointainerCell>().childCointainer.color = new Color(cointainer.GetComponent<CointainerCell>().childCointainer.color.r, cointainer.GetComponent<CointainerCell>().childCointainer.color.g, cointainer.GetComponent<CointainerCell>().childCointainer.color.b, 0.87f);
                }
            }
        }
       
    }
    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        if (!string.IsNullOrEmpty(countObject)) {
            // Non-numeric text throws FormatException, and empty text leaves child 2 empty.
            int count_object = int.Parse(countObject);
            for (int i = 0; i < count_object; i++)
            {
                GameObject childAnswer = new GameObject("Answer " + i);
                childAnswer.AddComponent<Image>().sprite = s;
                childAnswer.GetComponent<Image>().preserveAspect = true;
                childAnswer.transform.SetParent(parent, false);
            }
        
        }
    }
}
