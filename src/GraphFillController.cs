/*
 * Runs a bar-graph question in which the student types the answer. Start sets up the question
 * text, then hands the first correct or not-correct answer to GenerateAnswer. GenerateAnswer scans
 * the whole answer list to build parallel id, value, label and colour lists, remember the correct
 * answer's text and read the top value from the freeze answer. InitiateGraph creates a
 * GraphFillItem per answer, scales values, draws axis labels and starts BarGraph. Each edit of the
 * input field re-runs CheckAnswer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GraphFillController : ISolver
{
    public class GraphData
    {
        public float value;
    }

    public List<GraphData> graphData = new List<GraphData>();
    public GameObject barsParent;
    public GameObject UILinePrefab;
    public GameObject answerPrefab;
    private GraphData gd;
    private float highestValue;
    public GameObject graph;
    /// <summary>
    /// Holds the answerText of the last answer flagged correct; it stays unset if none is.
    /// </summary>
    public string correctAnswer;
    public string studentAnswer;
    private List<GameObject> answers;
    public GameObject xAxisPrefab;
    public InputField mainInputField;

    public Text question;

    public List<int> ids = new List<int>();
    public List<int> values = new List<int>();
    public List<string> names = new List<string>();
    public List<Sprite> sprites = new List<Sprite>();
    public List<Color> colors = new List<Color>();
    private List<EntityAnswers> mAnswerObject;
    private List<int> correctAnswers = new List<int>();
    private int height;
    private int itemsCount;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        answers = new List<GameObject>();
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswer(mAnswerObject[i]);
                // The loop stops after the first match because GenerateAnswer walks every answer
                // itself. Calling it once per answer would build the graph again each time.
                break;
            }
        }


        // The listener fires on every change of the text, so the status updates while the student
        // types.
        mainInputField.onValueChange.AddListener(delegate { CheckAnswer(); });
    }

    private void GenerateAnswer(EntityAnswers answerObject)
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    correctAnswers.Add(mAnswerObject[i].id);
                    // Each correct answer overwrites correctAnswer, so when several are flagged
                    // only the last one's text is expected.
                    correctAnswer = mAnswerObject[i].answerText;
                }

                ids.Add(mAnswerObject[i].id);

                // Must be an integer after trimming or int.Parse throws; it is the bar's value.
                values.Add(int.Parse(mAnswerObject[i].correctAnswerText.Trim()));
                names.Add(mAnswerObject[i].answerText);
                // Sprites are collected by full-list index, but InitiateGraph passes null to the
                // items and the bars here get no sprite.
                sprites.Add(questionTypeController.answersImagesAsObjectSound[i]);
                colors.Add(Color.blue);
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // The freeze answer's text is the top value. If no freeze answer is present,
                // height stays 0.
                height = int.Parse(mAnswerObject[i].answerText.Trim());
            }
        }

        InitiateGraph(height, ids, values, names, sprites, colors);
    }

    public void InitiateGraph(int height, List<int> ids, List<int> values, List<string> names, List<Sprite> sprites,
        List<Color> colors)
    {
        graphData.Clear();

        for (int i = 0; i < ids.Count; i++)
        {
            // Items are created without a parent and given a flattened 0.65 x 0.16 x 0.65 scale.
            // answers and graphData are filled together, so their indexes match.
            GameObject newAnswerItem = Instantiate(answerPrefab.gameObject);
            answers.Add(newAnswerItem);
            newAnswerItem.GetComponent<GraphFillItem>().CreateItem(ids[i], null, this, colors[i], values[i], names[i],
                false);
            newAnswerItem.transform.localScale = new Vector3(0.65f, 0.16f, 0.65f);

            gd = new GraphData();
            gd.value = newAnswerItem.GetComponent<GraphFillItem>().count;
            graphData.Add(gd);
        }

        highestValue = height;
        for (int i = 0; i < graphData.Count; i++)
        {
            // Scales to a 390-unit range, so with height 40 a value of 10 becomes 97.5.
            graphData[i].value = (graphData[i].value / highestValue) * 390;
        }

        float numericValueHeight = highestValue / 10;
        float possibleHight = 300 / numericValueHeight;
        // Ticks number height/10 rounded up and are labelled 10, 20 and so on. For height 40 there
        // are 4 ticks, 75 units apart.
        for (int i = 1; i < highestValue / 10 + 1; i++)
        {
            GameObject xAxis = Instantiate(xAxisPrefab, graph.transform);
            xAxis.transform.localPosition = new Vector3(-230, possibleHight * i, 0);
            xAxis.transform.localScale = new Vector3(1, 1, 1);
            xAxis.gameObject.GetComponentInChildren<Text>().text = ((highestValue / numericValueHeight) * i).ToString();
        }

        itemsCount = ids.Count;
        StartCoroutine("BarGraph", graphData);
    }

    IEnumerator BarGraph(List<GraphData> gd)
    {
        // Uses the same spacing as the click graph. With 5 items x is 1.22, the first bar sits at
        // 0.81, and each bar is 57.9 thick.
        float x = (6.1f / itemsCount);
        float xIncrement = 0.2f + (x / 2);
        int dataCount = 0;

        Vector3 startpoint = Vector3.zero;
        while (dataCount < gd.Count)
        {
            GameObject lineObj = Instantiate(UILinePrefab, barsParent.transform);
            lineObj.transform.localPosition = new Vector3(xIncrement, 0, 90);
            lineObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().Points[1].y = gd[dataCount].value;
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().LineThickness = 289.5f / itemsCount;
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().color = answers[dataCount].GetComponent<GraphFillItem>().color;
            dataCount++;
            xIncrement = xIncrement + x;
            yield return null;
        }
    }

    public void CheckAnswer()
    {
        // The comparison ignores case but not spaces, so "Ten" matches "ten" while "ten " does
        // not.
        if (mainInputField.text.ToLower() == correctAnswer.ToLower())
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);
    }
}
