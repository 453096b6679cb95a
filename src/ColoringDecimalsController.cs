using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ColoringDecimalsController : ISolver
{
    public GameObject answerPrefab; // the answer button
    public GameObject answersParent;
    public int correctAnswerAsNumber;
    public UnityEngine.UI.Text question;
    public int rows;
    public int columns;

    PointerEventData p;
    List<EntityAnswers> mAnswerObject;
    List<RaycastResult> results = new List<RaycastResult>();

    int studentAnswers = 0;
    bool coloring;
    bool takeInput = true;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers; // list of answer objects
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i]);
            }
        }
    }

    void GenerateAnswer(EntityAnswers answerObject)
    {
        var userAnswer = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        if (userAnswer.Length == 3)
        {
            studentAnswers = 0;
            InitiateGrid(int.Parse(userAnswer[0]), int.Parse(userAnswer[1]), int.Parse(userAnswer[2]));
        }
    }

    private void Update()
    {
#if UNITY_EDITOR || UNITY_WEBGL
        if (Input.GetKey(KeyCode.Mouse0) && takeInput)
        {
            p = new PointerEventData(EventSystem.current);
            p.position = Input.mousePosition;
            EventSystem.current.RaycastAll(p, results);
            if (results.Count > 0)
            {
                foreach (var result in results)
                {
                    if (result.gameObject.transform.name == "AnswerPrefab(Clone)")
                    {
                        if (result.gameObject.GetComponent<Image>().color == Color.white)
                        {
                            result.gameObject.GetComponent<Image>().color = HexColorManager.HexToColor("#A8A8DE");
                            CheckAnswer();
                            coloring = true;
                            if(!SwitchTabAnswer.instance.WrongButton.Contains(result.gameObject))
                            {
                                SwitchTabAnswer.instance.WrongButton.Add(result.gameObject);
                            }
                        }
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            takeInput = true;
            p = new PointerEventData(EventSystem.current);
            p.position = Input.mousePosition;
            EventSystem.current.RaycastAll(p, results);
            if (results.Count > 0)
            {
                foreach (var result in results)
                {
                    if (result.gameObject.transform.name == "AnswerPrefab(Clone)")
                    {
                        if (result.gameObject.GetComponent<Image>().color == HexColorManager.HexToColor("#A8A8DE") && coloring == false)
                        {
                            result.gameObject.GetComponent<Image>().color = Color.white;
                            RemoveAnswer();
                            takeInput = false;
                            coloring = false;
                            if(SwitchTabAnswer.instance.WrongButton.Contains(result.gameObject))
                            {
                                SwitchTabAnswer.instance.WrongButton.Remove(result.gameObject);
                            }
                        }
                        else if (result.gameObject.GetComponent<Image>().color == Color.white && coloring == true)
                        {
                            coloring = true;
                            result.gameObject.GetComponent<Image>().color = HexColorManager.HexToColor("#A8A8DE");
                            CheckAnswer();
                            if(!SwitchTabAnswer.instance.WrongButton.Contains(result.gameObject))
                            {
                                SwitchTabAnswer.instance.WrongButton.Add(result.gameObject);
                            }
                        }
                    }
                }
            }
        }

        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            takeInput = false;
            coloring = false;
        }
#endif
    }
    
    public void InitiateGrid(int rows, int columns ,  int correctAnswerAsNumber)
    {
        this.correctAnswerAsNumber = correctAnswerAsNumber;
        for (int j = 0; j < columns; j++)
        {
            for (int i = 0; i < rows; i++)
            {
                var go = Instantiate(answerPrefab.gameObject, answersParent.transform);
                go.transform.localScale = new Vector3(1, 1, 1);
                go.GetComponent<DecimalCell>().decimalController = GetComponent<ColoringDecimalsController>();
            }
        }
    }

    public void CheckAnswer()
    {
        studentAnswers++;
        if (studentAnswers == correctAnswerAsNumber)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }

    public void RemoveAnswer()
    {
        studentAnswers--;
        if (studentAnswers == correctAnswerAsNumber)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }
}
