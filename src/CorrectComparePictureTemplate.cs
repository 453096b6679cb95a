/*
 * Shows the correct answer for a picture-comparison question. Only correct answers are rebuilt, as
 * cells filled with their picture repeated answerText times. Each cell has its button disabled,
 * takes the correct color, and is sized to its preferred size. sceneObject and
 * questionTypeController must be assigned before Start runs; CountingTypeManager does this right
 * after fetching the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CorrectComparePictureTemplate : MonoBehaviour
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
                    // Disabling the Button leaves the cell visible but not clickable.
                    cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Button>().enabled = false;
                    cointainer.GetComponent<CointainerCell>().childCointainer.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                    // Uses the same count rule as the question: "2" adds two copies of
                    // answersImages[i], and non-numeric text throws FormatException.
                    RepeatingObject(questionTypeController.answersImages[i], cointainer.transform.GetChild(0), mAnswerObject[i].answerText.Trim());
                    cointainer.GetComponent<CointainerCell>().childCointainer.gameObject.AddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                    cointainer.GetComponent<CointainerCell>().childCointainer.gameObject.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }
                 
            }
        
        // Called once every correct cell exists.
        SwitchTabAnswer.instance.ChangeWrongColor();
    }
    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        if (!string.IsNullOrEmpty(countObject))
        {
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
