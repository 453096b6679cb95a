/*
 * Sets up a destination drag-and-drop question. After publishing the entity and rendering the
 * question text, it shows a sound player or a support image depending on the question media id. It
 * then builds draggable answers and labelled drop targets and shuffles them with RandomAnswer.
 * Each CORRECT_ANSWER answer becomes a DragableUI button carrying its correctAnswerText and id,
 * shaped by its media type: text, sound or image. Each NOT_CORRECT_ANSWER answer becomes a drop
 * container registered in the ChecDestination component on answerDropParent, which also receives
 * this controller as solver.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDropDestinationController : ISolver
{
    public Text 			    question; 
    public GameObject 			answerDragParent; 
    public GameObject   		answerDropParent;

    public Button               answerPrefab;
    public Button               answerImagePrefab;
    public GameObject           dropContainerPrefab;
    public GameObject           soundObject;
    public SpriteButton         spriteButton;

    private List<EntityAnswers>  mAnswerObject;
    private Sprite spriteAnswerImage;
    public GameObject freezeImage;
 
    // Use this for initialization
    void Start () {

        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);

        // Fractions
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }

        // Ids 0 and 1 need no setup. Sound fills the AudioSource on soundObject's third child, and
        // image sets the sprite of the first Image found on freezeImage or its children.
        switch(sceneObject.question.questionMediaId){
            case 0:
            
            break;
            case 1:

            break;
            case MediaType.SOUND:
                soundObject.SetActive(true);
                soundObject.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.questionAudioAsSupportDoc;
            break;
            case MediaType.IMAGE:
                  freezeImage.SetActive(true);
                  freezeImage.GetComponentInChildren<Image>().sprite = questionTypeController.questionImageAsSupportDoc;
            break;
        }
        GenerateAnswers();
        RandomAnswer.instance.ChildrenRandom();
    }

    private void GenerateAnswers(){
        for(int i = 0; i < mAnswerObject.Count;i++){
            if(mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode()){
                // MISSING_NUMBER answers are built exactly like TEXT answers.
                switch(mAnswerObject[i].answerMediaId){
                    case MediaType.MISSING_NUMBER:
                    case MediaType.TEXT:
                        Button answer = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

                        answer.GetComponent<DragableUI>().correctAnswer = mAnswerObject[i].correctAnswerText;
                        answer.GetComponent<DragableUI>().AnswerId = mAnswerObject[i].id;
                        ArabicFixer.CheckLanguage(answer.GetComponentInChildren<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID, true, true, true);

                        answer.transform.SetParent(answerDragParent.transform, false);
                        // Only text-type answers get the idle sprite and an audio request for
                        // answerTextAudio.
                        ManagerAnswerButton.SpriteSubject(answer.GetComponent<Image>(), spriteButton.SpriteIdel);
                        
                        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer.gameObject, mAnswerObject[i].answerTextAudio , null , null , i));
                    break;
                    case MediaType.SOUND:
                        Button buttons = Instantiate(answerPrefab, Vector2.zero, Quaternion.identity);

                        buttons.GetComponent<DragableUI>().correctAnswer = mAnswerObject[i].correctAnswerText;
                        buttons.GetComponent<DragableUI>().AnswerId = mAnswerObject[i].id;
                        // Sound answers hide child 0 and show child 2, whose AudioSource gets the
                        // clip at the same index i in answersAudioAsObjectSound.
                        buttons.transform.GetChild(0).gameObject.SetActive(false);
                        buttons.transform.GetChild(2).GetComponent<AudioSource>().clip = questionTypeController.answersAudioAsObjectSound[i];
                        buttons.transform.GetChild(2).gameObject.SetActive(true);
                        buttons.transform.SetParent(answerDragParent.transform, false);
                        
                    break;
                    case MediaType.IMAGE:
                        Button image = Instantiate(answerImagePrefab, Vector2.zero, Quaternion.identity);

                        // The image prefab's own background Image is hidden, and the picture is
                        // shown by child 0.
                        image.GetComponent<Image>().enabled = false;
                        image.GetComponent<DragableUI>().correctAnswer = mAnswerObject[i].correctAnswerText;
                        image.GetComponent<DragableUI>().AnswerId = mAnswerObject[i].id;
                        // Falls back to answersImagesAsObjectSound[i] when answersImages has no
                        // sprite at this index. Both arrays are indexed by position in the full
                        // answer list, so the answer at i = 3 reads entry 3 of each.
                        if(questionTypeController.answersImages[i] != null){
                            image.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImages[i];
                        }else {
                            image.transform.GetChild(0).GetComponent<Image>().sprite = questionTypeController.answersImagesAsObjectSound[i];
                        }
                        image.transform.SetParent(answerDragParent.transform, false);
                    break;
                }
            }else if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode()) {
                GameObject drop = Instantiate(dropContainerPrefab, Vector2.zero, Quaternion.identity); 
                // Child 1 of the container is the label and shows this answer's answerText.
                ArabicFixer.CheckLanguage(drop.transform.GetChild(1).GetComponent<Text>(), mAnswerObject[i].answerText, InformationSubscriber.SUBJECT_ID , true , true , true);
                drop.transform.SetParent(answerDropParent.transform, false);
		        // Every drop is registered in the same ChecDestination list, and solver is
		        // reassigned on each drop, each time to this controller.
		        answerDropParent.GetComponent<ChecDestination>().DropObject.Add(drop);
                answerDropParent.GetComponent<ChecDestination>().solver = this;
                // DropDestination holds the expected text and a reference to the drag parent.
                drop.GetComponentInChildren<DropDestination>().correctAnswer = mAnswerObject[i].correctAnswerText;
		        drop.GetComponentInChildren<DropDestination>().answerDrag = answerDragParent;
                // Child 2 of each drop is appended to SwitchTabAnswer's WrongButton list.
                SwitchTabAnswer.instance.WrongButton.Add(drop.transform.GetChild(2).gameObject);
            }
        }

    }
}
