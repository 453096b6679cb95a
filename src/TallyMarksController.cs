/*
 * Builds a tally-marks question. Start shows the question text, then walks the answers by index:
 * correct and incorrect answers become clickable buttons under AnswerParent, and freeze answers
 * become fixed tally-mark lines under answerFreezeParent. The loop index ties each answer to its
 * image in questionTypeController.answersImagesAsObjectSound and to its audio entry, so those are
 * expected to follow the order of sceneObject.answers. The static UtilityTypeClick.leftAnswers is
 * zeroed and then raised once per correct answer. RandomAnswer.instance.ChildrenRandom is called
 * once, after every answer exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TallyMarksController : ISolver
{
   public Text question;
   private List<EntityAnswers> mAnswerObject;
   public GameObject answerFreezeParent;
   public GameObject AnswerContainerPrefab;
   public GameObject AnswerParent;
   public Button  AnswerPrefab;
   public GameObject multiAnswerBox;
   private Sprite sprite;
   public AudioClip AudioClipSound;
   public SpriteButton spriteButton;
    void Start () {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage (question , sceneObject.question.questionText , InformationSubscriber.SUBJECT_ID,true,true,true);
        if (sceneObject.question.fractions == 1) {
            ManagerFractions.FractionContoller (question);
        }
        UtilityTypeClick.leftAnswers = 0;
      for(int i = 0;i<mAnswerObject.Count;i++)
      {
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode ()) {
                UtilityClick(mAnswerObject[i], 1, i);
            } else
            if (mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode ()) {
                UtilityClick(mAnswerObject[i], 0, i);
            } else
            if (mAnswerObject[i].isCorrect == AnswerType.FREEZE_ANSWER.GetHashCode ()) {
                GenerateAnswer(mAnswerObject[i]  ,i);
            }
      }
      RandomAnswer.instance.ChildrenRandom ();
    }
     private void GenerateAnswer (EntityAnswers answerObject  , int index) {
        // Only image answers with non-empty text produce a line; any other media type is ignored.
        switch (answerObject.answerMediaId) {
            case MediaType.IMAGE:
                if (!string.IsNullOrEmpty (answerObject.answerText)) {
                    GameObject MarkLine = Instantiate (AnswerContainerPrefab);
                    MarkLine.transform.SetParent (answerFreezeParent.transform, false);
                    MarkLine.GetComponent<TallyMarksLine>().ImageContainer.sprite = questionTypeController.answersImagesAsObjectSound[index];
                    // correctAnswerText is parsed as the mark count passed to SetDataMarks, and
                    // int.Parse throws on a non-numeric value.
                    MarkLine.GetComponent<TallyMarksLine>().SetDataMarks(int.Parse(answerObject.correctAnswerText));
                }
                break;
        }
    }

     private void UtilityClick (EntityAnswers answerObject,int stateAnswer,int index)
    {
        UtilityTypeClick.leftAnswers += stateAnswer;
        GameObject answer = Instantiate (AnswerPrefab.gameObject , Vector2.zero , Quaternion.identity);
        answer.name = "Answer Button";
        // ShowClickType keeps correct and wrong buttons in separate lists, chosen by stateAnswer.
        if(stateAnswer == 1)
        ShowClickType.Instance.AddCorrecAnswers(answer);
        else
        ShowClickType.Instance.AddWrongAnswers(answer);
        // UtilityTypeClick is added at runtime here rather than taken from the prefab, and the
        // next lines reach it through GetComponent.
        answer.AddComponent<UtilityTypeClick> ().answerObject = answerObject;
        answer.GetComponent<UtilityTypeClick>().spriteButton = spriteButton;
        answer.GetComponent<UtilityTypeClick>().solver = this;
        // checkPrefab is static, so every button overwrites it with the same multiAnswerBox.
        UtilityTypeClick.checkPrefab = multiAnswerBox;
        answer.GetComponent<AudioSource>().clip = AudioClipSound;
        answer.GetComponent<Button>().onClick.AddListener (() => { answer.GetComponent<UtilityTypeClick> ().OnClickAnswer ();    });
        questionTypeController.GetAudioAnswer(new AudioAnswerEntity(answer, answerObject.answerTextAudio, null, null,index));
        ArabicFixer.CheckLanguage ((answer.GetComponentInChildren<Text>()) , answerObject.answerText , InformationSubscriber.SUBJECT_ID,true,true,true);
        // Fraction rendering is applied only when the question allows fractions and this answer's
        // text contains a \frac marker.
        if(sceneObject.question.fractions == 1 && answerObject.answerText.Contains("\\frac"))
        {
            ManagerFractions.FractionContoller(answer.GetComponentInChildren<Text>());
        }
        // The button is parented last with worldPositionStays false, so it takes the parent's
        // layout instead of keeping the world transform it got at the origin.
        answer.transform.SetParent (AnswerParent.transform,false);
    }
}
