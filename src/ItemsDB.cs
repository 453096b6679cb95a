/*
 * Base controller for a question tool: a static instance ins, a per-question countdown run from
 * Update, and virtual steps that load question and answer data into holder objects. Start fills
 * the timer, starts GetItemsFromDB and raises OnStartTimeEvent. Subclasses override the loading
 * steps and NextQuastion. When the countdown drops below zero the timer stops and NextQuastion
 * runs; by default this destroys MainTool after three seconds and reloads scene 0 after 2.5
 * seconds. Pausing, stopping, starting and resetting all set Timing and raise the matching static
 * event.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

public class ItemsDB : MonoBehaviour {

    #region ItemsDB implementation
    //--------------------------------------------------//
    public delegate void OnTime();
    //--------------------------------------------------//
    public static event OnTime OnEndTimeEvent;
    public static event OnTime OnStartTimeEvent;
    //--------------------------------------------------//
    public static ItemsDB ins;

    /// <summary>
    /// FitchQuestions reads QuestionsHolders and DummyQuestions with the same index, so
    /// DummyQuestions must be at least as long; the same holds for AnswersHolders and DummyAnswers.
    /// </summary>
    public Questions[] QuestionsHolders;
    public Answers[] AnswersHolders;

    public QuestionData[] DummyQuestions;
    public AnswerData[] DummyAnswers;

    public GameObject MainTool;
    public TextMesh Counter;
    public Text CounterUI;

    /// <summary>
    /// QuestionTime is in whole seconds; QuestionRemaindTime counts down from it in seconds.
    /// </summary>
    public int QuestionTime = 10;
    public float QuestionRemaindTime;

    public int QuastionTurnID;
    public bool Timing = true;

    void Awake()
    {
        // The last instance to wake up is the one other code reaches through ins.
        ins = this;
    }

    public void Start()
    {
        QuestionRemaindTime = QuestionTime;
        StartCoroutine(GetItemsFromDB());
        Debug.LogWarning("Start() fired from Main ItemsDB");

        if (OnStartTimeEvent != null)
        {
            OnStartTimeEvent();
        }

    }

    public void Update()
    {
        if (Counter && Timing)
        {
            // The check comes before the decrement, so NextQuastion fires on the first frame after
            // the value has gone negative.
            if (QuestionRemaindTime < 0)
            {
                StopTimer();
                NextQuastion();
            }
            else
            {
                QuestionRemaindTime -= Time.deltaTime;
                // Adding 0.99 before truncating rounds the display up: 9.2 shows 10 and 0.3 shows
                // 1.
                Counter.text = "Time : " + (int)(QuestionRemaindTime + 0.99f);
            }
        }

        if (CounterUI && Timing)
        {
            if (QuestionRemaindTime < 0)
            {
                StopTimer();
                NextQuastion();
            }
            else
            {
                QuestionRemaindTime -= Time.deltaTime;
                CounterUI.text = "Time : " + (int)(QuestionRemaindTime + 0.99f);               
            }
        }
    }

    public void UpdateTimer()
    {
        if (CounterUI)
        {
            QuestionRemaindTime -= Time.deltaTime;
            CounterUI.text = "Time : " + (int)(QuestionRemaindTime + 0.99f);            
        }
    }

    public void PauseTimer()
    {
        Timing = false;
        if (OnEndTimeEvent != null)
        {
            OnEndTimeEvent();
        }
        print("Pause Timer");
    }

    public void StopTimer()
    {
        Timing = false;
        if (OnEndTimeEvent != null)
        {
            OnEndTimeEvent();
        }
        // Setting the time to zero instead of leaving it negative makes the counter show 0.
        QuestionRemaindTime = 0;
        if (Counter)
        {
            Counter.text = "Time : " + (int)(QuestionRemaindTime + 0.99f);
        }
        print("Stop Timer");
    }

    public void StartTimer()
    {
        Timing = true;
        if (OnStartTimeEvent != null)
        {
            OnStartTimeEvent();
        }
        print("Start Timer");
    }

    public void ResetTimer()
    {
        // Unlike StartTimer, this also refills the remaining time to QuestionTime.
        Timing = true;
        if (OnStartTimeEvent != null)
        {
            OnStartTimeEvent();
        }
        QuestionRemaindTime = QuestionTime;
        print("Reset Timer");
    }

    public virtual IEnumerator GetItemsFromDB()
    {
        // Yielding once pushes the rest of the work to the next frame.
        yield return true;

        Debug.LogWarning("GetItemsFromDB() fired from Main ItemsDB");
    }

    public virtual void FitchItems()
    {
        FitchQuestions();
        FitchAnswers();
        Debug.LogWarning("FitchItems() fired from Main ItemsDB");
    }
    
    public virtual void FitchQuestions()
    {
        // Each holder gets its index as its ID and a link to the next holder; the last one gets no
        // NextQuastion.
        for (int i = 0; i < QuestionsHolders.Length; i++)
        {
            QuestionsHolders[i].ID = i;
            if (DummyQuestions[i].text != string.Empty)
            {
                QuestionsHolders[i].FillValue(DummyQuestions[i].text, DummyQuestions[i].AnswerNum);
            }
            if (DummyQuestions[i].image)
            {
                QuestionsHolders[i].FillValue(DummyQuestions[i].image, DummyQuestions[i].AnswerNum);
            }
            // This switch runs after the text and image fills above, so its FillValue call is the
            // last one applied to the holder.
            switch (QuestionsHolders[i].Type)
            {
                case QADataType.Text:
                    QuestionsHolders[i].FillValue(DummyQuestions[i].text, DummyQuestions[i].AnswerNum);
                    break;
                case QADataType.Image:
                    QuestionsHolders[i].FillValue(DummyQuestions[i].image, DummyQuestions[i].AnswerNum);
                    break;
                case QADataType.Other:
                    QuestionsHolders[i].FillValue(DummyQuestions[i].AnswerNum, DummyQuestions[i].AnswerNumAssist);
                    break;
            }
            if (i < QuestionsHolders.Length - 1)
            {
                QuestionsHolders[i].NextQuastion = QuestionsHolders[i + 1];
            }
            QuestionsHolders[i].QuastionTurn = false;
            QuestionsHolders[i].gameObject.SetActive(false);
        }
        // After the loop has hidden every holder, only the first one is shown and marked as the
        // current turn.
        QuestionsHolders[0].QuastionTurn = true;
        QuestionsHolders[0].gameObject.SetActive(true);
        QuestionsHolders[0].FillQuastionString();
        Debug.LogWarning("FitchQuestions() fired from Main ItemsDB");
    }

    public virtual void FitchAnswers()
    {
        for (int i = 0; i < AnswersHolders.Length; i++)
        {
            AnswersHolders[i].FillValue(DummyAnswers[i].text, DummyAnswers[i].AnswerNum);
        }
        Debug.LogWarning("FitchAnswers() fired from Main ItemsDB");
    }

    public virtual void SaveUserData()
    {
        StartCoroutine(SaveUserDataToDB());
        Debug.LogWarning("SaveUserData() fired from Main ItemsDB");
    }

    public virtual IEnumerator SaveUserDataToDB()
    {
        yield return true;

        Debug.LogWarning("SaveUserDataToDB() fired from Main ItemsDB");
    }

    public virtual void NextQuastion()
    {
        EndTool();
    }

    public void EndTool()
    {
        print("End Tool");
        StopTimer();
        // The 2.5-second reload is scheduled to run before the 3-second destroy.
        Destroy(MainTool, 3);
        Invoke("ReloadTool", 2.5f);
    }

    void ReloadTool()
    {
        Application.LoadLevel(0);
    }

    public void ShuffleAnswers()
    {
        System.Random rnd = new System.Random();
        // Each holder gets one random key and the array is sorted by those keys, so the same
        // holders end up in a new order.
        AnswersHolders = AnswersHolders.OrderBy(x => rnd.Next()).ToArray();
    }

    #endregion
}
