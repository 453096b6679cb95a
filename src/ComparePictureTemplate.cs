/*
 * Builds a picture-comparison question. Each correct or wrong answer becomes a container cell
 * filled with as many copies of its picture as the answer text says. Update then copies the layout
 * of the correct group onto the wrong group over a stretch of frames.
 * InstantiateQuestionController reads answers and images from sceneObject and
 * questionTypeController, so both must be in place first. It also fills the correct and wrong
 * fields that ChangeSize needs, and it resets count to 0, which opens the resizing window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComparePictureTemplate : ISolver
{
    public Text question;
    public GameObject cointainerPrefab;
    public GameObject cointainerParent;
    Transform correct;
    Transform wrong;
    /// <summary>
    /// Answers of the current entity. Index i also selects answersImages[i], so the two lists are
    /// read in parallel.
    /// </summary>
    private List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Frame counter for Update. Starting at 100 allows at most one ChangeSize call before setup
    /// resets it.
    /// </summary>
    private int count = 100;

    public void InstantiateQuestionController()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        GenerateAnswers();
        // Opens the resize window: Update now calls ChangeSize on 101 frames, for count 0 through
        // 100.
        count = 0;
    }

    /// <summary>
    /// An answer whose isCorrect matches neither type gets no container. If several answers share a
    /// type, correct or wrong keeps only the last one's first child.
    /// </summary>
    private void GenerateAnswers()
    {
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            // Calling GetHashCode on the enum yields its underlying integer, which is the form
            // isCorrect is compared in.
            if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
                cointainer.transform.SetParent(cointainerParent.transform, false);
                cointainer.transform.localScale = new Vector3(1, 1, 1);
                cointainer.GetComponent<CointainerCell>().isCorrect = true;
                ManagerAnswerButton.ChangeColorAnswer(cointainer.GetComponent<CointainerCell>().childCointainer);
                // The answer text is a picture count; for example, "4" puts four copies of
                // answersImages[i] under child 0.
                RepeatingObject(questionTypeController.answersImages[i], cointainer.transform.GetChild(0), mAnswerObject[i].answerText.Trim());
                correct = cointainer.transform.GetChild(0);
            }
            else if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GameObject cointainer = Instantiate(cointainerPrefab, Vector2.zero, Quaternion.identity);
                cointainer.GetComponent<CointainerCell>().isCorrect = false;
                cointainer.transform.SetParent(cointainerParent.transform, false);
                cointainer.transform.localScale = new Vector3(1, 1, 1);
                RepeatingObject(questionTypeController.answersImages[i], cointainer.transform.GetChild(0), mAnswerObject[i].answerText.Trim());
                ManagerAnswerButton.ChangeColorAnswer(cointainer.GetComponent<CointainerCell>().childCointainer);
                wrong = cointainer.transform.GetChild(0);
            }
        }
    }

    private void Update()
    {
        if (count <= 100)
        {
            ChangeSize();
            count++;
        }
    }

    void ChangeSize()
    {
        // Does nothing until both groups exist. After that, the correct group is sized to its
        // preferred size by the added ContentSizeFitter, and the wrong group takes its anchors,
        // position and size.
        if (correct != null && wrong != null)
        {
            correct.gameObject.AddComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            correct.gameObject.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;

            wrong.GetComponent<RectTransform>().anchorMax = correct.GetComponent<RectTransform>().anchorMax;
            wrong.GetComponent<RectTransform>().anchorMin = correct.GetComponent<RectTransform>().anchorMin;

            wrong.GetComponent<RectTransform>().anchoredPosition = correct.GetComponent<RectTransform>().anchoredPosition;
            wrong.GetComponent<RectTransform>().sizeDelta = correct.GetComponent<RectTransform>().sizeDelta;

        }
    }
    private void RepeatingObject(Sprite s, Transform parent, string countObject)
    {
        if (!string.IsNullOrEmpty(countObject))
        {
            // Non-numeric text throws FormatException, while empty or null text adds nothing. For
            // example, "3" creates Answer 0, Answer 1 and Answer 2.
            int count_object = int.Parse(countObject);
            for (int i = 0; i < count_object; i++)
            {
                GameObject childAnswer = new GameObject("Answer " + i);
                childAnswer.AddComponent<Image>().sprite = s;
                // Each copy keeps its aspect ratio whatever size the layout gives it.
                childAnswer.GetComponent<Image>().preserveAspect = true;
                childAnswer.transform.SetParent(parent, false);
            }
        }
    }
}
