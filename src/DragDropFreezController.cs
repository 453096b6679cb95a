/*
 * Builds a fill-in drag-and-drop question from sceneObject.answers. CORRECT_ANSWER entries become
 * draggable buttons and NOT_CORRECT_ANSWER entries become standalone drop containers.
 * FREEZE_ANSWER entries become a row of fixed text pieces, with drop slots wherever the text has
 * empty segments. Start resets the static DropComparisonContainer.MULTIANSWERS and
 * CheckCorrectFreezeObject.DropAnswer before generating, because generation adds to them. It then
 * shuffles the answers through RandomAnswer.instance. sceneObject and questionTypeController must
 * be set before Start runs, and DragDropManagerTemplate does this through SetQuestionController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DragDropFreezController : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public GameObject freezObjcetParent;
    public GameObject freezeTemplateParent;
    public Button answerPrefab;
    public GameObject DragFreezeText;
    public GameObject freezObject;
    public GameObject dropContainerPrefab;
    private List<EntityAnswers> mAnswerObject;
    public GameObject soundObject;
    public SpriteButton spriteButton;
    public ReadExtensionController ReadExtension;
    /// <summary>
    /// Expected answers for the slots of the freeze answer being built. They are consumed from the
    /// front as each slot is created.
    /// </summary>
    public string[] splitCorrectAnswer=new string[0];
    /// <summary>
    /// Text segments of the freeze answer currently being built.
    /// </summary>
    private string[] listSpilt;
    public GameObject freezeExtentionIamge;


    // Start is called before the first frame update
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;

        // Only IMAGE media shows the support image here. SOUND and any other type leave it hidden.
        switch (sceneObject.question.questionMediaId)
        {
            case MediaType.SOUND:
                break;
            case MediaType.IMAGE:
                freezeExtentionIamge.GetComponent<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
                freezeExtentionIamge.SetActive(true);
                break;
        }
        mAnswerObject = sceneObject.answers;
        // Both static collections are cleared before GnerateAnswers adds to them, so counts from
        // an earlier question do not carry over.
        DropComparisonContainer.MULTIANSWERS = 0;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        CheckCorrectFreezeObject.DropAnswer.Clear();
        GnerateAnswers();

        // A freeze answer with audio text enables the read-aloud extension. The first one without
        // audio disables it and ends the loop, so a later missing audio overrides an earlier
        // enable. With no freeze answers, the extension is left untouched.
        foreach (EntityAnswers item in mAnswerObject)
        {
            if (item.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                if (!string.IsNullOrEmpty(item.answerTextAudio))
                {
                    if (ReadExtension)
                    {
                        ReadExtension.Enable();
                    }
                }
                else
                {
                    if (ReadExtension)
                    {
                        ReadExtension.Disable();
                    }
                    break;
                }
            }
        }
        // Shuffling runs last, after every generated child exists.
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GnerateAnswers()
    {
        // An answer whose isCorrect matches none of the three types is skipped.
        for (int counter = 0; counter < mAnswerObject.Count; counter++)
        {
            if (mAnswerObject[counter].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                DragAnswer(mAnswerObject[counter], counter);
            }

            else if (mAnswerObject[counter].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                DropAnswer(mAnswerObject[counter]);
            }
            else if (mAnswerObject[counter].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                DropFreezeAnswer(mAnswerObject[counter]);
            }
        }
    }

    private void DropFreezeAnswer(EntityAnswers answerObject)
    {
        // One row per freeze answer. The local variable hides the freezObject field, which stays
        // unchanged.
        GameObject freezObject = Instantiate(freezeTemplateParent, freezObjcetParent.transform);
        freezObject.transform.localScale = new Vector3(1, 1, 1);
        // Counted once per freeze answer, not once per slot it contains.
        DropComparisonContainer.MULTIANSWERS++;
        // Indexing the string yields the single character '*', so the text is split at every star
        // and each empty segment becomes a drop slot. For example, "A**B" gives "A", "" and "B",
        // which is one slot between two text pieces.
        listSpilt = answerObject.answerText.Split("***"[0]);
        splitCorrectAnswer = answerObject.correctAnswerText.Split(","[0]);
        foreach (string hideAnswer in listSpilt)
        {
            if (hideAnswer != string.Empty)
            {
                GameObject DragFreezeText = Instantiate(this.DragFreezeText, Vector2.zero, Quaternion.identity);
                ArabicFixer.CheckLanguage(DragFreezeText.GetComponentInChildren<Text>(), hideAnswer, InformationSubscriber.SUBJECT_ID,false, true, true);
                DragFreezeText.transform.SetParent(freezObject.transform, false);
                // For Math, pieces are appended in order; otherwise each new piece is placed
                // first, which reverses the row.
                if (sceneObject.question.subject == "Math")
                {
                    DragFreezeText.transform.SetAsLastSibling();
                }
                else
                {
                    DragFreezeText.transform.SetAsFirstSibling();
                }
            }
            else
            {
                GameObject dropContainerPrefab = Instantiate(this.dropContainerPrefab, Vector2.zero, Quaternion.identity);
                CheckCorrectFreezeObject.DropAnswer.Add(dropContainerPrefab);
                dropContainerPrefab.name = "Image";
                dropContainerPrefab.transform.SetParent(freezObject.transform, false);
                if (sceneObject.question.subject == "Math")
                {
                    dropContainerPrefab.transform.SetAsLastSibling();
                }
                else
                {
                    dropContainerPrefab.transform.SetAsFirstSibling();
                }
                // Each slot takes the first remaining expected answer. correctAnswerText needs at
                // least as many comma-separated values as the text has empty segments, or this
                // indexing throws.
                dropContainerPrefab.AddComponent<DropComparisonContainer>().correctAnswer = splitCorrectAnswer[0];
                dropContainerPrefab.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                dropContainerPrefab.GetComponent<DropComparisonContainer>().AnswerDropId = answerObject.id;
                dropContainerPrefab.GetComponent<DropComparisonContainer>().solver = this;
                // Slots get a fixed 352 by 180 size in the row's layout.
                dropContainerPrefab.AddComponent<LayoutElement>().minWidth = 352;
                dropContainerPrefab.GetComponent<LayoutElement>().preferredWidth = 352;
                dropContainerPrefab.GetComponent<LayoutElement>().minHeight = 180;
                dropContainerPrefab.GetComponent<LayoutElement>().preferredHeight = 180;
                // Removes the used value, so with "x,y" the first slot expects x and the second
                // expects y.
                splitCorrectAnswer = splitCorrectAnswer.Where((source, index) => index != 0).ToArray();

            }
        }
    }

    private void DropAnswer(EntityAnswers answerObject)
    {
        // Counted once per standalone drop container.
        DropComparisonContainer.MULTIANSWERS++;
        GameObject dropContainerPrefab = Instantiate(this.dropContainerPrefab, Vector2.zero, Quaternion.identity);
        dropContainerPrefab.transform.SetParent(answerDropParent.transform, false);
        dropContainerPrefab.AddComponent<DropComparisonContainer>().correctAnswer = answerObject.correctAnswerText;
        dropContainerPrefab.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
        dropContainerPrefab.GetComponent<DropComparisonContainer>().solver = this;
    }

    private void DragAnswer(EntityAnswers answerObject,int index)
    {
        Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), answerObject.answerText, InformationSubscriber.SUBJECT_ID, false, true, true);
        // Fraction rendering applies only when the question allows fractions and this answer's
        // text holds \frac.
        if (sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
        }
        answer.GetComponent<DragComparsion>().correctAnswer = answerObject.correctAnswerText;
        answer.GetComponent<DragComparsion>().AnswerId = answerObject.id;
        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);
        answer.transform.SetParent(answerDragParent.transform, false);
        // The index is the answer's position in the full answers list, not among draggable answers
        // only.
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject,
                    answerObject.answerTextAudio, null, null, index));
       
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.03f);
        if (freezObjcetParent.transform.childCount > 0)
        {
            freezObjcetParent.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleRight;
            freezObjcetParent.transform.GetChild(freezObjcetParent.transform.childCount - 1).transform.GetChild(0).GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
        }

    }
}
