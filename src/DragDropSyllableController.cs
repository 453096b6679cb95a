/*
 * Runs a syllable drag-and-drop question and judges it. DragDropSyllableController reads the
 * practice entity, sorts its answers by their leading number and splits the FREEZE_ANSWER text
 * into draggable syllables. It creates a drop target carrying a DropSplitSyllable for each
 * NOT_CORRECT_ANSWER entry. CheckSyllable, reached through its static instance, walks the
 * DropSplitSyllable children of its own object, reports the outcome to the solver and can recolor
 * them to mark right and wrong slots. CheckSyllable.Awake must run before the controller's Start,
 * which writes FullName through that instance.
 */
using System.Collections.Generic;
 
using System.Linq;
 
using UnityEngine;
 
using UnityEngine.UI;
 
public class CheckSyllable : MonoBehaviour
{
    public ISolver solver;
    public string FullName;
    /// <summary>
    /// Set in Awake; the last CheckSyllable to wake is the one other classes reach.
    /// </summary>
    public static CheckSyllable instance;
 
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Reports false and stops at the first child that lacks a DropSplitSyllable, has nothing
    /// dropped, or differs from its ids; if every child passes, the last call made was true, and
    /// with no children the solver is never called.
    /// </summary>
    public void Check()
    {
        Debug.Log("Checking if correct!!!");
        foreach (Transform child in transform)
        {
            Debug.Log("Checking if correct2!!!");
            if (child.GetComponent<DropSplitSyllable>() != null && !string.IsNullOrEmpty(child.GetComponent<DropSplitSyllable>().answerStudnet))
            {
                Debug.Log("Checking if correct3!!!");
 
                Debug.Log("Length 1: " + child.GetComponent<DropSplitSyllable>().answerStudnet);
                Debug.Log("Length 2: " + child.GetComponent<DropSplitSyllable>().answerId);
                // Commas at both ends are trimmed and empty pieces dropped: ",2,,3," becomes
                // ["2","3"], which matches an answerId of "2,3".
                string[] splitOfAnswerUser = child.GetComponent<DropSplitSyllable>().answerStudnet.TrimEnd(',').TrimStart(',').Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
 
                string[] spliteOfCorrectAnswer = child.GetComponent<DropSplitSyllable>().answerId.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                Debug.Log("Length 1: " + splitOfAnswerUser.Length);
                Debug.Log("Length 2: " + spliteOfCorrectAnswer.Length);
                // The piece counts must be equal before the pieces are compared pairwise in order.
                if (splitOfAnswerUser.Length == spliteOfCorrectAnswer.Length)
                {
 
                    for (int i = 0; i < splitOfAnswerUser.Length; i++)
                    {
                        Debug.Log("char 1: " + splitOfAnswerUser[i]);
                        Debug.Log("char 2: " + spliteOfCorrectAnswer[i]);
                        if (splitOfAnswerUser[i] == spliteOfCorrectAnswer[i])
                        {
                            solver.SetCorrectStatus(true, true);
                        }
                        else
                        {
                            solver.SetCorrectStatus(false, true);
                            return;
                        }
                    }
                }
                else
                {
                    solver.SetCorrectStatus(false, true);
                    return;
                }
            }
            else
            {
                solver.SetCorrectStatus(false, true);
                return;
            }
 
        }
    }
    /// <summary>
    /// Paints every child with the correct or wrong color for the correct-answer view, and does not
    /// stop at the first wrong slot.
    /// </summary>
    public void ChangeColorCorrectAnswer()
    {
        print("CAll Change Color for correct answer");
 
 
        foreach (Transform child in transform)
        {
 
            if (child.GetComponent<DropSplitSyllable>() != null && !string.IsNullOrEmpty(child.GetComponent<DropSplitSyllable>().answerStudnet))
            {
 
                // Uses an exact string comparison with only trailing commas trimmed: "2,3,"
                // matches "2,3", but ",2,3" does not.
                child.GetComponent<Image>().color = child.GetComponent<DropSplitSyllable>().answerId == child.GetComponent<DropSplitSyllable>().answerStudnet.TrimEnd(',') ?
                    ManagerAnswerButton.CorrectColorAnswer() : ManagerAnswerButton.WrongColorAnswer();
            }
            else
            {
                // Children without a DropSplitSyllable or with nothing dropped get the wrong
                // color; every child needs an Image component.
                child.GetComponent<Image>().color = ManagerAnswerButton.WrongColorAnswer();
            }
 
        }
 
    }
 
}
 
public class DragDropSyllableController : ISolver
{
 
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public GameObject answerDragPrefab;
    public GameObject answerDropPrefab;
 
    public AudioClip[] dragDropSound;
    public ReadExtensionController readExtension;
    List<EntityAnswers> mAnswerObject;
 
 
    public GameObject objectImageParent;
    public GameObject objectIMGPrefab;
 
    /// <summary>
    /// Publishes sceneObject through InformationSubscriber before building anything, so other
    /// components can read it.
    /// </summary>
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
 
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
 
        GenerateAnswer();
 
 
        // Freeze entries with audio enable the read extension; the first freeze entry without
        // audio disables it and ends the loop, so later entries cannot enable it again. Comparing
        // readExtension to true checks that it is assigned, through Unity's object-to-bool
        // conversion.
        foreach (EntityAnswers _answer in mAnswerObject)
        {
            if (_answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                if (!string.IsNullOrEmpty(_answer.answerTextAudio))
                {
                    if (readExtension == true)
                    {
                        readExtension.Enable();
                    }
                }
                else
                {
                    if (readExtension == true)
                    {
                        readExtension.Disable();
                    }
                    break;
                }
            }
        }
        SwitchTabAnswer.instance.WrongButton.Add(answerDropPrefab);
 
    }
    void GenerateAnswer()
    {
        // Keys "2,4" and "1" become 2 and 0, so "1" comes first; from here on i is the position in
        // this sorted list.
        mAnswerObject = mAnswerObject.OrderBy(q => int.Parse(GetUntilOrEmpty(q.correctAnswerText))).ToList();
 
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                CheckComponent(mAnswerObject[i]);
 
                // FullName keeps the whole freeze text on CheckSyllable.
                CheckSyllable.instance.FullName = mAnswerObject[i].answerText;
 
                 
                    // The audio lookup and the image lookup below both use position i in the
                    // sorted list.
                    questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerDragParent, mAnswerObject[i].answerTextAudio, null, null, i));
 
 
                    // Visibility of the image parent is set for each freeze entry, so the last
                    // freeze entry decides whether it shows.
                    if (questionTypeController.answersImages[i] != null)
                    {
                        GameObject obj = Instantiate(objectIMGPrefab, objectImageParent.transform);
                        obj.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                        obj.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImages[i];
                    objectImageParent.SetActive(true);
                }
                else
                {
                        objectImageParent.SetActive(false);
 
                }
 
            }
            else if (mAnswerObject[i].isCorrect == (int)AnswerType.NOT_CORRECT_ANSWER)
            {
                GameObject dropTarget = Instantiate(answerDropPrefab, answerDropParent.transform);
                 
                // The DropSplitSyllable points back at this solver and gets the entry's
                // correctAnswerText as the ids CheckSyllable later expects.
                dropTarget.AddComponent<DropSplitSyllable>().solver = this;
                dropTarget.GetComponent<DropSplitSyllable>().answerId = mAnswerObject[i].correctAnswerText;
                // Each target moves to the front, so targets created in ascending key order end up
                // in descending order.
                dropTarget.transform.SetAsFirstSibling();
                dropTarget.transform.localScale = new Vector3(1, 1, 1);
            }
        }
 
    }
 
    /// <summary>
    /// Reuses the UtilitySplitSyllable on answerDragParent if one is present, otherwise adds one,
    /// then splits the text into draggable pieces under that parent.
    /// </summary>
    private void CheckComponent(EntityAnswers answerObject)
    {
        if (answerDragParent.GetComponent<UtilitySplitSyllable>() == null)
        {
            answerDragParent.AddComponent<UtilitySplitSyllable>().SplitChar(answerObject.answerText, answerDragParent, gameObject, dragDropSound);
 
        }
        else
        {
            answerDragParent.GetComponent<UtilitySplitSyllable>().SplitChar(answerObject.answerText, answerDragParent, gameObject, dragDropSound);
            print("Print answer drag preant is not null");
 
        }
 
    }
 
    /// <summary>
    /// Follows the same rule as the template's copy: the text before the first comma, or "0" when
    /// there is no comma, the comma is at index 0, or the text is empty.
    /// </summary>
    public string GetUntilOrEmpty(string text, string stopAt = ",")
    {
        if (!string.IsNullOrEmpty(text))
        {
            int charLocation = text.IndexOf(stopAt, System.StringComparison.Ordinal);
 
            if (charLocation > 0)
            {
                return text.Substring(0, charLocation);
            }
        }
 
        return "0";
    }
 
 
}
