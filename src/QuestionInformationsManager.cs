using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The question information panel of the approval scene: shows the reviewer which question is on
/// screen (number, skill, grade, complexity).
/// </summary>
public class QuestionInformationsManager : MonoBehaviour
{
    public static QuestionInformationsManager instance;

    public Text questionNumber;
    public Text skillDescription;
    public Text grade;
    public Text complexityLevel;

    private void Awake()
    {
        instance = this;
    }

    public void SetQuestion(PracticeEntity question)
    {
        questionNumber.text = question.question.no;
        skillDescription.text = question.question.skillDescription;
        grade.text = question.question.grade;
        complexityLevel.text = question.question.complexityLevel.ToString();
    }
}
