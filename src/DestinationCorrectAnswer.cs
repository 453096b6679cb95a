/*
 * Builds the solved view of a destination drag-and-drop question. Each NOT_CORRECT_ANSWER answer
 * becomes a labelled drop container that cannot accept drops. Each CORRECT_ANSWER answer is then
 * locked, marked with the correct sprite and placed inside every container whose stored value
 * equals its correctAnswerText. The first pass collects the containers in Drops so that the second
 * pass can match against them. After placement, the correct and wrong sprites go to the
 * SwitchTabAnswer singleton, which then refreshes its images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DestinationCorrectAnswer : MonoBehaviour
{
    public PracticeEntity 			sceneObject;
    
    public GameObject               answerDragParent;
    public GameObject               answerDropParent;

    public Button               	answerPrefab;
    public Button               	answerImagePrefab;
    public GameObject           	dropContainerPrefab;

    private List<EntityAnswers> mAnswerObject;
    /// <summary>
    /// Drop containers made by the first loop, in answer order; the second loop searches this list
    /// for matches.
    /// </summary>
    private List<GameObject>       Drops = new List<GameObject>();
    public  SpriteButton        spriteButton;
    public QuestionTypeController questionTypeController;
 
    void Start()
    {
        mAnswerObject = sceneObject.answers;
        foreach (EntityAnswers answer in mAnswerObject){
            if(answer.isCorrect ==AnswerType.NOT_CORRECT_ANSWER.GetHashCode()){
                GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity); 
                // Child 1 of the container is its label and shows this answer's answerText.
                ArabicFixer.CheckLanguage(drop.transform.GetChild(1).GetComponent<Text>(), answer.answerText, InformationSubscriber.SUBJECT_ID, true , true,true);
                // Disabling DropDestination stops the container from taking drops, and SignValueDD
                // keeps the key that correct answers are matched against.
                drop.GetComponentInChildren<DropDestination>().enabled = false;
                drop.GetComponentInChildren<SignValueDD>().value = answer.correctAnswerText;
                drop.transform.SetParent(answerDropParent.transform, false);
                Drops.Add(drop);
            }
        }

        // Index i is the position in the full answer list, so it also indexes
        // questionTypeController's per-answer audio and image arrays.
        for (int i= 0; i<mAnswerObject.Count;i++)
        {
            if(mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                for (int j = 0; j < Drops.Count; j++)
                {
                    // Matching is plain string equality on correctAnswerText, read from the
                    // container's third child, which is also where the answer is parented. A
                    // correct answer that matches two containers is instantiated in each, and one
                    // that matches none is not shown.
                    if (Drops[j].transform.GetChild(2).GetComponent<SignValueDD>().value == mAnswerObject[i].correctAnswerText)
                    {
                        switch(mAnswerObject[i].answerMediaId){
                            case MediaType.MISSING_NUMBER:
                            case MediaType.TEXT:
                                Button button = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                                ArabicFixer.CheckLanguage(button.GetComponentInChildren<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);
                                button.GetComponentInChildren<Text>().resizeTextMinSize = 10;
                                button.interactable = false;
                                button.GetComponent<DragableUI>().enabled = false;
                                button.transform.SetParent(Drops[j].transform.GetChild(2), false);
                                    ManagerAnswerButton.CorrectAnswer(button.GetComponent<Image>(), spriteButton.SpriteCorrect);
                                break;
                            case MediaType.SOUND:
                                // Only the sound branch enables this object's GraphicRaycaster,
                                // and the sound button, unlike the text and image ones, is left
                                // interactable.
                                GetComponent<GraphicRaycaster>().enabled = true;
                                Button buttons = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);
                                buttons.GetComponent<DragableUI>().correctAnswer = mAnswerObject[i].correctAnswerText;
                                buttons.GetComponent<DragableUI>().AnswerId = mAnswerObject[i].id;
                                // Hides child 0 and shows child 2, which carries the AudioSource
                                // for this answer's clip.
                                buttons.transform.GetChild(0).gameObject.SetActive(false);
                                buttons.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.answersAudioAsObjectSound[i];
                                buttons.transform.GetChild(2).gameObject.SetActive(true);
                                buttons.GetComponent<DragableUI>().enabled = false;
                                ManagerAnswerButton.CorrectAnswer(buttons.GetComponent<Image>(), spriteButton.SpriteCorrect);
                                buttons.transform.SetParent(Drops[j].transform.GetChild(2), false);
                                break;
                            case MediaType.IMAGE:
                                Button image = Instantiate(answerImagePrefab, Vector2.zero, Quaternion.identity);
                                // The image prefab's own background Image is hidden, and the
                                // picture is shown through child 0's Image.
                                image.GetComponent<Image>().enabled = false;
                                image.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImages[i];
                                image.interactable = false;
                                image.GetComponent<DragableUI>().enabled = false;
                                image.transform.SetParent(Drops[j].transform.GetChild(2), false);
                                ManagerAnswerButton.CorrectAnswer(image.GetComponent<Image>(), spriteButton.SpriteCorrect);
                                break;
                            }
                        }

                }
            }
            
        }
        // Runs after both passes, so the sprites are set before ChangeWrongCorrectImage uses them.
        SwitchTabAnswer.instance.CorrectSprite = spriteButton.SpriteCorrect;
        SwitchTabAnswer.instance.WrongSprite = spriteButton.SpriteWrong;
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();
    }

}
