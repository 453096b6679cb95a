/*
 * Builds a shape-pattern question. Correct answers become draggable pieces, and each wrong answer
 * supplies the fixed pattern images plus a row of numbered drop boxes. The fixed images are
 * fetched by name from the media server in coroutines, so they can appear after setup returns.
 * Each drop box i expects the value "i", and each piece carries its answer text in
 * DragPattern.correctAnswer. Drop boxes are registered with the CheckDropPattern on the drop
 * parent, which also receives this solver, and with SwitchTabAnswer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CompleteShapePatternTemplate : ISolver
{
    public Text question;
    public GameObject answerDragParent;
    public GameObject answerDropParent;
    public GameObject answerDropPrefab;
    public GameObject freezeImagePrefab;
    public Button answerDragPrefab;
    public SpriteButton spriteButton;

    private List<EntityAnswers> mAnswerObject;
    private Sprite spriteAnswerImage;

    public void InstantiateQuestionController()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;
        ArabicFixer.CheckLanguage(question, sceneObject.question.questionText, InformationSubscriber.SUBJECT_ID, true, true, true);
        if (sceneObject.question.fractions == 1)
        {
            ManagerFractions.FractionContoller(question);
        }
        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.CORRECT_ANSWER.GetHashCode())
            {
                GenerateAnswers( mAnswerObject[i], i);
            }
            else if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GeneratePatternAnswer( mAnswerObject[i]);
            }

        }
        RandomAnswer.instance.ChildrenRandom();
        // Removed after the pieces are created and shuffled, so the drag parent no longer resizes
        // itself to its content.
        Destroy(answerDragParent.GetComponent<ContentSizeFitter>());
    }

    private void GenerateAnswers( EntityAnswers answerObject, int index)
    {
        Button answer = Instantiate(answerDragPrefab, Vector2.zero, Quaternion.identity);
        // The piece's object name is the answer id, and DragPattern receives both the id and the
        // answer text.
        answer.name = answerObject.id.ToString();
        answer.GetComponent<DragPattern>().correctAnswer = answerObject.answerText;
        answer.GetComponent<DragPattern>().AnswerId = answerObject.id;
        // Falls back to answersImagesAsObjectSound when answersImages has no sprite at this index.
        answer.GetComponent<Image>().sprite = questionTypeController.answersImages[index] ?? questionTypeController.answersImagesAsObjectSound[index];
        answer.transform.SetParent(answerDragParent.transform, false);

    }
    private void GeneratePatternAnswer(EntityAnswers answerObject)
    {
        // answerText is a comma-separated list of image names. Empty entries are dropped, so
        // "a,,b" yields "a" and "b", and surrounding spaces are trimmed later in DownloadImg.
        string[] splitAswers = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < splitAswers.Length; i++)
        {
            GameObject answer = Instantiate(freezeImagePrefab, Vector2.zero, Quaternion.identity);
            StartCoroutine(DownloadImg(splitAswers[i], answer.GetComponentInChildren<Image>()));
            answer.transform.SetParent(answerDropParent.transform, false);
        }
        // correctAnswerText holds the number of drop boxes.
        GenerateDropBox(answerObject.correctAnswerText.Trim());
    }

    private void GenerateDropBox(string correctAnswer)
    {
        // Boxes are numbered from 1; for example, "3" makes boxes expecting "1", "2" and "3".
        // Non-numeric text throws FormatException.
        for (int i = 1; i <= int.Parse(correctAnswer); i++)
        {
            GameObject answer = Instantiate(answerDropPrefab, Vector2.zero, Quaternion.identity);
            answer.transform.SetParent(answerDropParent.transform, false);
            answerDropParent.GetComponent<CheckDropPattern>().DropObject.Add(answer);
            answerDropParent.GetComponent<CheckDropPattern>().solver = this;
            answer.GetComponentInChildren<DropPattern>().correctAnswer = (i).ToString();
            answer.GetComponentInChildren<DropPattern>().answerDrag = answerDragParent;
            SwitchTabAnswer.instance.WrongButton.Add(answer);
        }
    }
    IEnumerator DownloadImg(string url, Image imag)
    {
        // The 1x1 texture only exists to be loaded into; LoadImageIntoTexture resizes it to the
        // downloaded image.
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Image + url.Trim() + ".png");
        // Waits for the download to finish before decoding. The resulting sprite's pivot is its
        // bottom-left corner.
        yield return www;
        www.LoadImageIntoTexture(texture);
        imag.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }
}
