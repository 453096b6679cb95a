using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SplitWordController:
/// Question controller for the split word question type.
/// </summary>
public class SplitWordController : ISolver
{
    public Text question;
    public GameObject answerParent;
    public Text answerPrefab;
    public Image freezObject;
    List<EntityAnswers> mAnswerObject;
    public ReadExtensionController readExtension;


    public GameObject freezeExtentionImage;
    void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        // The question text is forced to black after CheckLanguage has set it up.
        question.color = Color.black;


        //This part will check if there is a read phrase for the question or not.
        foreach (var answer in mAnswerObject)
        {
            // A freeze answer with audio shows the read button. The first freeze answer without
            // audio hides it and stops the loop.
            if (answer.isCorrect == (int)AnswerType.FREEZE_ANSWER)
            {
                if (!string.IsNullOrEmpty(answer.answerTextAudio))
                {
                    //if audio is here read button will appear
                    if (readExtension) readExtension.Enable();
                }
                else
                {
                    //read button will be disabled
                    if (readExtension) readExtension.Disable();
                    break;
                }
            }

        }

        GenerateAnswers();
    }

    private void GenerateAnswers()
    {
        //Loop over the answers
        for (int e = 0; e < mAnswerObject.Count; e++)
        {
            //if the answer is "correct_answer or not_correct_answer", generate the split words
            if (mAnswerObject[e].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() ||
                mAnswerObject[e].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                // AddComponent runs once per answer, and each new UtilitySplitWord gets this solver.
                UtilitySplitWord splitWord = answerParent.AddComponent<UtilitySplitWord>();
                splitWord.AnswerObject = mAnswerObject[e];
                splitWord.solver = this;
                // Audio is registered only when the answer has an audio path.
                if (!string.IsNullOrEmpty(mAnswerObject[e].answerTextAudio))
                {
                    //This step to save the audio and attache it to the answer
                    questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answerParent, mAnswerObject[e].answerTextAudio, null, null, e));
                }

                // Answer images take priority over the sound-object images. If both are null, the
                // freeze image keeps its last state.
                if (questionTypeController.answersImages[e] != null)
                {
                    freezeExtentionImage.GetComponent<Image>().sprite = questionTypeController.answersImages[e];
                    freezeExtentionImage.SetActive(true);
                }
                else if (questionTypeController.answersImagesAsObjectSound[e] != null)
                {
                    freezeExtentionImage.GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[e];
                    freezeExtentionImage.SetActive(true);
                }
            }
            //else if the answer is "freeze answer", show its image
            else if (mAnswerObject[e].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode() && freezObject != null)
            {
                freezObject.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE+mAnswerObject[e].objectImg);
            }
        }
    }
}
