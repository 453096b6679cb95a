/*
 * Displays one story's results from a LevelReadingStudentStoriesEntity. The title goes through
 * ArabicFixer.CheckLanguage, the level, correct and wrong counts and time are shown as given, and
 * storyId is stored in a public field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadBookPanel : MonoBehaviour
{
    public Text bookDescription;
    public Button Go;
    public Text complexityLevel;
    public Text correctQuestions;
    public Text wrongQuestions;
    public Text timeSpent;
    public int storyId;
    public GameObject questionsTable;
    public GameObject questionInfo;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SetData(LevelReadingStudentStoriesEntity book)
    {
        bookDescription.text = book.storyTitle;
        ArabicFixer.CheckLanguage(bookDescription, book.storyTitle, 4, false, false, false);
        complexityLevel.text = book.levelDescription;
        correctQuestions.text = book.numberOfCorrectAnswer;
        wrongQuestions.text = book.numberOfWrongAnswer;
        timeSpent.text = book.timeSpent;
        storyId = book.storyId;
    }
}
