/*
 * Shows the solved shape pattern. For each wrong answer it rebuilds the fixed pattern images and
 * the numbered drop boxes, then puts into box i every correct answer whose answerText is "i". Drop
 * targets and placed pieces have DropPattern and DragPattern disabled, and the boxes take the
 * correct color, so nothing can be moved. sceneObject and questionTypeController must be set
 * before Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CorrectCompleateShapePattern : ISolver
{


    public GameObject answerDropParent;
    public GameObject answerDropPrefab;
    public GameObject freezeImagePrefab;
    public Button answerDragPrefab;
    public SpriteButton spriteButton;

    private List<EntityAnswers> mAnswerObject;
    private Sprite spriteAnswerImage;
    private void Start()
    {
        InformationSubscriber.practiceEntity = sceneObject;
        mAnswerObject = sceneObject.answers;

        for (int i = 0; i < mAnswerObject.Count; i++)
        {
            // Correct answers are skipped here; GenerateDropBox places them into boxes, reading
            // mAnswerObject, which is already assigned at this point.
            if (mAnswerObject[i].isCorrect == EntityAnswers.AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
            {
                GeneratePatternAnswer( mAnswerObject[i]);
            }

        }
        SwitchTabAnswer.instance.ChangeWrongCorrectImage();

    }

    private void GenerateAnswers(EntityAnswers answerObject, int index, GameObject parent)
    {
        Button answer = Instantiate(answerDragPrefab, Vector2.zero, Quaternion.identity);
        answer.name = answerObject.id.ToString();
        answer.GetComponent<DragPattern>().enabled = false;
        // Uses the same sprite fallback as the question view.
        answer.GetComponent<Image>().sprite = questionTypeController.answersImages[index] ?? questionTypeController.answersImagesAsObjectSound[index];
        answer.transform.SetParent(parent.transform, false);
    }
    private void GeneratePatternAnswer(EntityAnswers answerObject)
    {
        string[] splitAswers = answerObject.answerText.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < splitAswers.Length; i++)
        {
            GameObject answer = Instantiate(freezeImagePrefab, Vector2.zero, Quaternion.identity);
            StartCoroutine(DownloadImg(splitAswers[i], answer.GetComponentInChildren<Image>()));
            answer.transform.SetParent(answerDropParent.transform, false);
        }
        GenerateDropBox(answerObject.correctAnswerText.Trim());
    }

    private void GenerateDropBox(string correctAnswer)
    {
        // correctAnswerText gives the box count; for example, "3" builds boxes 1 to 3.
        for (int i = 1; i <= int.Parse(correctAnswer); i++)
        {
            GameObject answer = Instantiate(answerDropPrefab, Vector2.zero, Quaternion.identity);
            answer.transform.SetParent(answerDropParent.transform, false);
            answer.GetComponentInChildren<DropPattern>().enabled = false;
            answer.GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();

            // All answers are scanned for each box. A box can therefore hold several pieces when
            // correct answers share a number, and none when no answer matches. For example, a
            // correct answer with answerText "2" lands in box 2.
            for (int j = 0; j < mAnswerObject.Count; j++)
            {
                if(mAnswerObject[j].isCorrect == EntityAnswers.AnswerType.CORRECT_ANSWER.GetHashCode() && mAnswerObject[j].answerText == (i).ToString())
                {
                    GenerateAnswers(mAnswerObject[j], j, answer);
                }
            }
        }
    }


    /// <summary>
    /// The image is filled in once the download completes, which can be after Start has returned.
    /// </summary>
    IEnumerator DownloadImg(string url, Image imag)
    {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Image + url.Trim() + ".png");
        yield return www;
        www.LoadImageIntoTexture(texture);
        imag.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }
}
