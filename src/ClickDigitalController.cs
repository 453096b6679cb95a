/*
 * Turns the current practice question into a clickable digital-clock exercise. Start shows the
 * question text, resets the shared counter UtilityClickDigitalClockType.leftAnswers, and creates
 * one button under answerParent for each correct or incorrect answer. Each button's
 * UtilityClickDigitalClockType component carries its answer and this solver, and its OnClickAnswer
 * runs when the button is clicked. Start reads sceneObject, so that field must be assigned before
 * Unity runs Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

   public class ClickDigitalController:ISolver
    {
     public Text question;
     public GameObject answerParent;
     private List<EntityAnswers> mAnswerObject;
     public GameObject digitalPrefab;
     public AudioClip audioClick;
     void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        // The counter is static and shared by every button, so it is zeroed here before the loop
        // counts this question's correct answers again.
        UtilityClickDigitalClockType.leftAnswers = 0;
        
        // An answer whose isCorrect matches neither type gets no button and adds nothing to the
        // count.
        foreach (var answerObject in mAnswerObject)
        {
            if (answerObject.isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 1);
            }
            else if (answerObject.isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(answerObject, 0);
            }
        }
    }
     void GenerateAnswer(EntityAnswers answerObject, int stateAnswer)
        {
            // The count is raised before the empty-text check, so a correct answer with empty text
            // still adds to leftAnswers even though no button is made for it.
            UtilityClickDigitalClockType.leftAnswers += stateAnswer;
            if (answerObject.answerText != string.Empty)
            {
                GameObject bodyPartOne = Instantiate(digitalPrefab);
                bodyPartOne.name = "DigitalClockAnswer";
                bodyPartOne.transform.SetParent(answerParent.transform);
                bodyPartOne.GetComponent<UtilityClickDigitalClockType>().AnswerObject = answerObject;
                bodyPartOne.GetComponent<UtilityClickDigitalClockType>().solver = this;
                ManagerAnswerButton.ChangeColorAnswer(bodyPartOne.GetComponent<Image>());
                bodyPartOne.GetComponentInChildren<Text>().text = answerObject.answerText;
                bodyPartOne.GetComponent<AudioSource>().clip = audioClick;
                bodyPartOne.GetComponent<Button>().onClick.AddListener(() => { bodyPartOne.GetComponent<UtilityClickDigitalClockType>().OnClickAnswer(); });
                // SetParent above keeps the world transform, which can change the scale, so the
                // scale is reset to 1 here.
                bodyPartOne.transform.localScale = new Vector3(1f, 1f, 1f);
                
            }
        }
    }
