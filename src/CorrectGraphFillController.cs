using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the correct answer's text (the last answer marked correct) when the screen starts.
/// </summary>
public class CorrectGraphFillController : MonoBehaviour {

    public PracticeEntity sceneObject;
    public string correctAnswer;
    // Use this for initialization
    void Start () {
        correctAnswer = sceneObject.answers.FindLast(a => a.isCorrect == (int)AnswerType.CORRECT_ANSWER).answerText;
        GetComponent<Text>().text = correctAnswer;
    }
	
	
}
