/*
 * Builds a parentheses drag question as an ISolver. Start publishes sceneObject to
 * InformationSubscriber and shows the question text. It then turns the answerText of each correct
 * or not-correct answer into one tile per character under answerParent. Each call also copies that
 * answer's correctAnswerText into CheckParenthesesType.correctAnswer, so the last answer processed
 * sets the order that drops made through DragBrackets are checked against. sceneObject is supplied
 * through SetQuestionController, which ParenthesesTemplate calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ParenthesesDragController : ISolver {
    public Text question;
    public GameObject answerParent;
    public GameObject answerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public GameObject soundObject;
    public GameObject emptyObject;
    public char[] answers;
    GameObject emptyObject1;
    void Start() {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        question.text = sceneObject.question.questionText;
        foreach (var answer in mAnswerObject) {
            if (answer.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswers(answer, 1);
            } else if (answer.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()) {
                GenerateAnswers(answer, 0);
            }
        }
    }

    void GenerateAnswers(EntityAnswers answerObject, int stateAnswer) {
        // stateAnswer is not read, so correct and not-correct answers produce identical tiles.
        answers = answerObject.answerText.ToCharArray();
        CheckParenthesesType.correctAnswer = answerObject.correctAnswerText.ToCharArray();
        foreach (var answer in answers) {
            if (answer.ToString() != null || answer.ToString() != string.Empty) {
                GameObject answerObj = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                answerObj.name = "Answer " + answer.ToString();
                answerObj.GetComponentInChildren<Text>().text = answer.ToString();
                answerObj.transform.SetParent(answerParent.transform, false);
            }
        }
        // Only one emptyObject copy is made, kept as the first sibling, however many answers are
        // processed.
        if (emptyObject1 == null) {
            emptyObject1 = Instantiate(emptyObject);
            emptyObject1.transform.SetParent(answerParent.transform, false);
            emptyObject1.transform.SetAsFirstSibling();
        }
    }


}
