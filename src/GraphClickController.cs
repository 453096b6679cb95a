/*
 * Runs a bar-graph question in which the student picks bars by clicking answer items. Start pulls
 * each correct or not-correct answer's id, integer value, label and sprite into parallel lists and
 * takes the graph's top value from the freeze answer. InitiateGraph creates one GraphItem button
 * per answer, scales values to bar heights, draws axis labels and starts the BarGraph coroutine,
 * which draws one bar per frame. Each GraphItem click calls back CheckAnswer or RemoveAnswer,
 * which recompute whether the selected set equals the correct set and report it through
 * SetCorrectStatus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GraphClickController : ISolver
{
    public class GraphData
    {
        public float value;
    }

    public List<GraphData> graphData = new List<GraphData>();
    public GameObject barsParent;
    public GameObject UILinePrefab;
    public GameObject graph;
    private GraphData mGraphData;
    private float mHighestValue;
    private int mItemsCount;
    public GameObject answerPrefab;
    public GameObject answersParent;
    public GameObject xAxisPrefab;

    public Text question;
    private int mCorrectAnswersCount;
    private List<GameObject> mAnswers;
    private List<EntityAnswers> mAnswerObject;

    /// <summary>
    /// Holds the ids of answers flagged correct, while studentAnswers holds the ids currently
    /// selected.
    /// </summary>
    private List<int> mCorrectAnswers = new List<int>();
    private List<int> studentAnswers = new List<int>();

    /// <summary>
    /// Parallel lists: entry n of each one describes the same answer, in the order the answers
    /// appear.
    /// </summary>
    private List<int> mIds = new List<int>();
    private List<int> mValues = new List<int>();
    private List<string> mName = new List<string>();
    private List<Sprite> mSprites = new List<Sprite>();
    private List<Color> mColors = new List<Color>();
    private int height;

    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        mCorrectAnswersCount = 0;

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
                {
                    mCorrectAnswers.Add(mAnswerObject[i].id);
                }

                mIds.Add(mAnswerObject[i].id);
                // correctAnswerText must be an integer after trimming or int.Parse throws. It
                // becomes the bar's value.
                mValues.Add(int.Parse(mAnswerObject[i].correctAnswerText.Trim()));
                mName.Add(mAnswerObject[i].answerText);
                // Uses index i in the full answer list, so each sprite stays paired with its
                // answer even when a freeze entry comes first.
                mSprites.Add(questionTypeController.answersImagesAsObjectSound[i]);
                mColors.Add(HexColorManager.HexToColor("#A8A8DEFF"));
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                // The freeze answer's text is the graph's top value. If no freeze answer is
                // present, height stays 0.
                height = int.Parse(mAnswerObject[i].answerText.Trim());
            }
        }

        InitiateGraph(height, mIds, mValues, mName, mSprites, mColors);
    }

    public void InitiateGraph(int height, List<int> ids, List<int> values, List<string> names, List<Sprite> sprites,
        List<Color> colors)
    {
        graphData.Clear();
        // mAnswers and graphData are filled in the same loop, so index n in both refers to the
        // same item. BarGraph relies on this pairing.
        mAnswers = new List<GameObject>();

        for (int i = 0; i < ids.Count; i++)
        {
            GameObject newAnswerItem = Instantiate(answerPrefab.gameObject, answersParent.transform);
            mAnswers.Add(newAnswerItem);
            newAnswerItem.GetComponent<GraphItem>().CreateItem(ids[i], sprites[i], this, colors[i], values[i], names[i],
                false);
            newAnswerItem.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // This is the same call GraphItem.OnClick uses for a deselected item, so every button
            // starts unselected.
            ManagerAnswerButton.ChangeColorAnswer(newAnswerItem.GetComponent<Image>());

            mGraphData = new GraphData();
            mGraphData.value = newAnswerItem.GetComponent<GraphItem>().count;
            graphData.Add(mGraphData);
        }

        mHighestValue = height;
        for (int i = 0; i < graphData.Count; i++)
        {
            // Values are scaled against height to a 390-unit range, so with height 50 a value of
            // 20 becomes 156.
            graphData[i].value = (graphData[i].value / mHighestValue) * 390;
        }

        // The tick count is height/10 rounded up. For height 50 the loop runs i = 1 to 5, placing
        // ticks 60 units apart (300 / 5). They are labelled 10, 20 and so on up to 50, because
        // height divided by height/10 is always 10.
        float numericValueHeight = mHighestValue / 10;
        float possibleHight = 300 / numericValueHeight;
        for (int i = 1; i < mHighestValue / 10 + 1; i++)
        {
            GameObject xAxis = Instantiate(xAxisPrefab, graph.transform);
            xAxis.transform.localPosition = new Vector3(-230, possibleHight * i, 0);
            xAxis.transform.localScale = new Vector3(1, 1, 1);
            xAxis.gameObject.GetComponentInChildren<Text>().text = ((mHighestValue / numericValueHeight) * i).ToString();
        }

        mItemsCount = ids.Count;
        // Started by name, with graphData as its single argument.
        StartCoroutine("BarGraph", graphData);
    }

    IEnumerator BarGraph(List<GraphData> gd)
    {
        // Bars are spread over a 6.1-unit width. With 4 items x is 1.525, so bars sit at 0.9625,
        // 2.4875, 4.0125 and 5.5375, each 289.5 / 4 = 72.375 thick.
        float x = (6.1f / mItemsCount);
        float xIncrement = 0.2f + (x / 2);
        int dataCount = 0;

        Vector3 startpoint = Vector3.zero;
        while (dataCount < gd.Count)
        {
            GameObject lineObj = Instantiate(UILinePrefab, barsParent.transform);
            lineObj.transform.localPosition = new Vector3(xIncrement, 0, 90);
            lineObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            // Only the end point's y is set; the start point comes from the prefab. The colour and
            // the child image's sprite are copied from the matching answer item.
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().Points[1].y = gd[dataCount].value;
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().LineThickness = 289.5f / mItemsCount;
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().color = mAnswers[dataCount].GetComponent<GraphItem>().color;
            lineObj.GetComponent<UnityEngine.UI.Extensions.UILineRenderer>().GetComponentInChildren<Image>().sprite = mAnswers[dataCount].GetComponent<GraphItem>().sprite;
            dataCount++;
            xIncrement = xIncrement + x;
            // Yielding null spreads the bars over frames, one per frame.
            yield return null;
        }
    }

    /// <summary>
    /// Reports correct only when every correct id is selected and nothing else is. With correct ids
    /// {3,5}, selecting 3 reports false and adding 5 reports true. Adding 7 then makes the
    /// selection count 3 and reports false again.
    /// </summary>
    public void CheckAnswer(int index)
    {
        mCorrectAnswersCount = 0;
        studentAnswers.Add(index);

        foreach (int answer in mCorrectAnswers)
        {
            if (studentAnswers.Contains(answer))
            {
                mCorrectAnswersCount++;
            }
        }

        if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == studentAnswers.Count)
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);

        print(index);
    }

    public void RemoveAnswer(int index)
    {
        mCorrectAnswersCount = 0;
        // List.Remove drops one occurrence of the id, then the same comparison as in CheckAnswer
        // runs on what remains.
        studentAnswers.Remove(index);

        foreach (int answer in mCorrectAnswers)
        {
            if (studentAnswers.Contains(answer))
            {
                mCorrectAnswersCount++;
            }
        }

        if (mCorrectAnswersCount == mCorrectAnswers.Count && mCorrectAnswersCount == studentAnswers.Count)
            SetCorrectStatus(true, true);
        else
            SetCorrectStatus(false, true);
        print(index);
    }
}
