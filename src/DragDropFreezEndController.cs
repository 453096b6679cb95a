/*
 * Sets up a drag-and-drop question whose drop slots sit at the end of fixed text. Correct answers
 * become draggable DragComparsion buttons, while each NOT_CORRECT_ANSWER and FREEZE_ANSWER answer
 * becomes a drop template filled through FillDataDropEndTemplate.SendData. Two static values are
 * shared with other classes: CheckCorrectFreezeObject.DropAnswer collects each template's drop
 * container, and DropComparisonContainer.MULTIANSWERS counts the templates. Both are reset before
 * GenerateAnswers runs. After generation, the freeze answers decide whether ReadExtension is
 * enabled, and RandomAnswer then shuffles the children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropFreezEndController : ISolver
{

    public Text                    question;

    public GameObject              answerDragParent;
    public GameObject              answerDropParent;
    public Button                  answerPrefab;
    public GameObject              dropContainerPrefab;
    public GameObject              dropContainerPrefabAraibc;
    public GameObject              soundObject;
    public SpriteButton            spriteButton;
    private List<EntityAnswers>    mAnswerObject;
    public GameObject              freezeExtentionIamge;
    public ReadExtensionController ReadExtension;

    void Start () {
        // DropAnswer is static, so without this Clear it would still hold entries from an earlier
        // question.
        CheckCorrectFreezeObject.DropAnswer.Clear();
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText , InformationSubscriber.SUBJECT_ID , true , true,true);

        // Fractions
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        switch (sceneObject.question.questionMediaId)
        {
            case 0:

                break;
            case 1:

                break;
            case MediaType.SOUND:
                soundObject.SetActive(true);
                soundObject.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.questionAudioAsSupportDoc;
                break;
            case MediaType.IMAGE:
                freezeExtentionIamge.GetComponent<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
                freezeExtentionIamge.SetActive(true);
                break;
        }
        // Reset here before GenerateAnswers increments it once per drop; for example, two
        // NOT_CORRECT answers and one FREEZE answer leave it at 3.
        DropComparisonContainer.MULTIANSWERS = 0;
        GenerateAnswers();

        // Freeze answers are checked in order: each one with answerTextAudio enables
        // ReadExtension, and the first one without it disables ReadExtension and ends the loop.
        // With audio, none, audio the result is disabled; when all have audio it is enabled; with
        // no freeze answers neither call is made.
        foreach (EntityAnswers item in mAnswerObject)
        {
            if (item.isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                if (!string.IsNullOrEmpty(item.answerTextAudio))
                {
                    // The bool cast uses UnityEngine.Object's conversion, which is false when
                    // ReadExtension is unassigned or destroyed.
                    if ((bool)ReadExtension)
                    {
                        ReadExtension.Enable();
                    }
                }
                else
                {
                    if ((bool)ReadExtension)
                    {
                        ReadExtension.Disable();
                    }
                    break;
                }
            }
        }

        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswers(){
        for(int i = 0; i < mAnswerObject.Count;i++){
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), mAnswerObject[i].answerText , InformationSubscriber.SUBJECT_ID , true , true , true);

                answer.GetComponent<DragComparsion>().correctAnswer = mAnswerObject[i].correctAnswerText;
                answer.GetComponent<DragComparsion>().AnswerId = mAnswerObject[i].id;
                ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);
                answer.transform.SetParent(answerDragParent.transform, false); 
                questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject, mAnswerObject[i].answerTextAudio, null, null, i));
            }
            else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode())
            {
                DropComparisonContainer.MULTIANSWERS++;
                // English subjects use dropContainerPrefab, and any other SUBJECT_ID uses the
                // Arabic prefab.
                GameObject drop = InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG ? Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity) : Instantiate(dropContainerPrefabAraibc, Vector2.zero, Quaternion.identity);
                drop.transform.SetParent(answerDropParent.transform, false);
                Sprite sprite_=null;
                // The type id is set on the template's drop container before SendData runs, and
                // the sprite passed to SendData here is null.
                drop.GetComponent<FillDataDropEndTemplate>().dropContainer.GetComponent<DropComparisonContainer>().question_type_id = sceneObject.question.questionTypeId;
                CheckCorrectFreezeObject.DropAnswer.Add(drop.GetComponent<FillDataDropEndTemplate>().dropContainer.gameObject);
                drop.GetComponent<FillDataDropEndTemplate>().SendData(sprite_, mAnswerObject[i].answerText, mAnswerObject[i].correctAnswerText, mAnswerObject[i].id, this);
            }
        }
    }
}
