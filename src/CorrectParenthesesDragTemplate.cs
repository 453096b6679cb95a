/*
 * Builds the correct-answer view for a parentheses drag question. On Start it takes each answer in
 * sceneObject that is marked correct, splits its correctAnswerText into characters, and places one
 * answer tile per character under answerParent. Tiles showing "(" or ")" are tinted with the
 * correct-answer color, and one emptyObject copy is placed first. The same character array is also
 * written to CheckParenthesesType.correctAnswer, so the last correct answer processed sets it.
 * sceneObject must be assigned before Start; ParenthesesTemplate assigns it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CorrectParenthesesDragTemplate : MonoBehaviour {
    public PracticeEntity sceneObject;
    public GameObject answerParent;
    public GameObject answerPrefab;

    private List<EntityAnswers> mAnswerObject;
    public GameObject emptyObject;
    public char[] answers;
    GameObject emptyObject1;

    void Start() {
        mAnswerObject = sceneObject.answers;
        foreach (var answer in mAnswerObject) {
            if (answer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswers(answer, 1);
            }
        }

        // Tints every button registered in SwitchTabAnswer.CorrectButton with the correct color
        // once the tiles exist.
        foreach (GameObject each in SwitchTabAnswer.instance.CorrectButton)
          each.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
    }

    void GenerateAnswers(EntityAnswers answerObject, int stateAnswer) {
        answers = answerObject.correctAnswerText.ToCharArray();
        CheckParenthesesType.correctAnswer = answerObject.correctAnswerText.ToCharArray();
        foreach (var answer in answers) {
            if (answer.ToString() != null || answer.ToString() != string.Empty) {
                GameObject answerObj = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                answerObj.name = "Answer " + answer.ToString();
                answerObj.GetComponentInChildren<Text>().text = answer.ToString();
                if (answerObj.GetComponentInChildren<Text>().text.Contains("(") || answerObj.GetComponentInChildren<Text>().text.Contains(")")) {
                    answerObj.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                }
                answerObj.transform.SetParent(answerParent.transform, false);

            }
        }
        // This guard keeps a single leading empty tile even when several answers are marked
        // correct.
        if(emptyObject1 == null) { 
        emptyObject1 = Instantiate(emptyObject);
        emptyObject1.transform.SetParent(answerParent.transform, false);
        emptyObject1.transform.SetAsFirstSibling();
        }

    }

}
