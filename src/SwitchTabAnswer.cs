/*
 * Restyles two groups of answer buttons, CorrectButton and WrongButton, with sprites or colours
 * from ManagerAnswerButton. Every method first checks the shared practice mode: in lesson mode it
 * acts only when SHOW_CORRECT_ANSWERS equals SHOW, and outside lesson mode it acts without that
 * check. Awake empties both lists, so they hold only what is added after it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static DragComparsion;

public class SwitchTabAnswer : MonoBehaviour
{
    public static SwitchTabAnswer instance;

    public GameObject StudentAnswerd;
    public GameObject CorrectAnswer;

    public List<GameObject> CorrectButton;
    public List<GameObject> WrongButton;
    public Sprite CorrectSprite;
    public Sprite WrongSprite;
    private void Awake()
    {
        instance = this;
        CorrectButton.Clear();
        WrongButton.Clear();
    }
    /// <summary>
    /// In lesson mode with correct answers hidden this leaves every button unchanged; otherwise
    /// each non-null entry gets CorrectSprite through ManagerAnswerButton.CorrectAnswer.
    /// </summary>
    public void ChangeCorrectImage()
    {
        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            if (InformationSubscriber.SHOW_CORRECT_ANSWERS == (int)InformationSubscriber.enumShowCorrectAnswersLesson.SHOW)
            {
                if (CorrectButton != null)
                    foreach (var item in CorrectButton)
                    {
                        if (item != null)
                            ManagerAnswerButton.CorrectAnswer(item.GetComponent<Image>(),CorrectSprite);
                    }
            }
        }
        else
        {
            foreach (var item in CorrectButton)
            {
                if (item != null)
                {
                    ManagerAnswerButton.CorrectAnswer(item.GetComponent<Image>(),CorrectSprite);
                }
            }
        }
    }
    /// <summary>
    /// Follows the same mode rule as the other methods, but outside lesson mode what gets the wrong
    /// sprite depends on the question type.
    /// </summary>
    public void ChangeWrongCorrectImage()
    {
        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            if (InformationSubscriber.SHOW_CORRECT_ANSWERS == (int)InformationSubscriber.enumShowCorrectAnswersLesson.SHOW)
            {
                foreach (var item in WrongButton)
                {
                    if (item != null)
                        ManagerAnswerButton.WrongAnswer(item.GetComponent<Image>(),WrongSprite);
                }
            }
        }
        else
        {
            // For drag-to-destination questions the WrongButton entries are containers: the wrong
            // sprite goes on each of their children, and containers with no children are skipped.
            if (InformationSubscriber.practiceEntity.question.questionTypeId == (int)QuestionType.DRAG_DROP_DESTIANTION)
            {
                foreach (var item in WrongButton)
                {
                    if (item.transform.childCount > 0)
                    {
                        foreach (Transform children in item.transform)
                        {
                            if (children != null)
                            {
                                ManagerAnswerButton.WrongAnswer(children.GetComponent<Image>(), WrongSprite);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var item in WrongButton)
                {
                    if (item != null)
                    {
                        ManagerAnswerButton.WrongAnswer(item.GetComponent<Image>(), WrongSprite);
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// Sets the colour, not the sprite, so it can be used alongside the image methods on the same
    /// buttons.
    /// </summary>
    public void ChangeWrongColor()
    {
        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            if (InformationSubscriber.SHOW_CORRECT_ANSWERS == (int)InformationSubscriber.enumShowCorrectAnswersLesson.SHOW)
            {
                if (WrongButton != null)
                    foreach (var item in WrongButton)
                    {
                        // The colour comes from ManagerAnswerButton.WrongColorAnswer, called once
                        // per button.
                        if (item != null) item.GetComponent<Image>().color = ManagerAnswerButton.WrongColorAnswer();
                    }
            }
        }
        else
        {
            if (WrongButton != null)
                foreach (var item in WrongButton)
                {
                    if (item != null) item.GetComponent<Image>().color = ManagerAnswerButton.WrongColorAnswer();
                }
        }
    }
    public void ChangeCorrectColor()
    {
        if (InformationSubscriber.PRACTICE_MODE == (int)InformationSubscriber.enumModePractice.LESSON)
        {
            if (InformationSubscriber.SHOW_CORRECT_ANSWERS == (int)InformationSubscriber.enumShowCorrectAnswersLesson.SHOW)
            {
                if (CorrectButton != null)
                    foreach (var item in CorrectButton)
                    {
                        if (item != null) item.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                    }
            }
        }
        else
        {
            if (InformationSubscriber.PRACTICE_MODE != (int)InformationSubscriber.enumModePractice.LESSON)
                if (CorrectButton != null)
                    foreach (var item in CorrectButton)
                    {
                        if (item != null) item.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
                    }
        }
        
    }
}
