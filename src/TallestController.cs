/*
 * Runs a question that asks which of three copies of one picture has the answer's size rank. The
 * question copy downloads the picture, gives the images three distinct sizes in random order, and
 * flags the cell whose rank matches the answer. It also saves the picks, the sprite and the answer
 * in the statics. The correct-answer copy replays those picks and disables the parent frame of
 * every image except the answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TallestController : ISolver
{
    /// <summary>
    /// These statics carry the layout chosen by the question copy to the correct-answer copy.
    /// isVertical is set again for each question.
    /// </summary>
    public static bool isVertical = false;
    public static int[] arrange = new int[3];
    public static int correctAnswer = 0;

    public bool isCorrectTemp;
    public Image[] VerticalImgs;
    public Image[] HorizontalImgs;
    public GameObject VerticalUI;
    public GameObject HorizontalUI;
    /// <summary>
    /// Each entry is {size, rank}, with ranks 0 to 2 running from smallest to largest, and
    /// correctAnswer is compared with the rank; RemoveAt consumes these lists, so each instance can
    /// lay out only once.
    /// </summary>
    readonly List<int[]> VerticalTalls = new List<int[]> { new int[2] { 300, 0 }, new int[2] { 550, 1 }, new int[2] { 800, 2 } };
    readonly List<int[]> HorizontalTalls = new List<int[]> { new int[2] { 450, 0 }, new int[2] { 1000, 1 }, new int[2] { 1450, 2 } };
    public static Sprite image;

    public Text question;

    private List<EntityAnswers> mAnswerObject;

    public SpriteButton spriteButton;

    private void Start()
    {
        if (isCorrectTemp == true)
        {
            InitializeCorrect();
        }
        else
        {
            // The cell list is cleared before this question's TallCells register themselves.
            QACell.ClearCells();
            InformationSubscriber.practiceEntity = sceneObject;
            ArabicFixer.CheckLanguage(question, sceneObject.question.questionText,
                InformationSubscriber.SUBJECT_ID, true, true, true);
            mAnswerObject = sceneObject.answers;
            for (int i = 0; i < mAnswerObject.Count; i++)
            {
                if (mAnswerObject[i].isCorrect == (int)AnswerType.CORRECT_ANSWER)
                {
                    // correctAnswerText "1" selects the vertical layout; any other value selects
                    // the horizontal layout.
                    isVertical = mAnswerObject[i].correctAnswerText == "1";
                    // The image address is the media base URL plus the answer's objectSound and
                    // ".png"; each correct answer starts its own download.
                    Initialize(int.Parse(mAnswerObject[i].answerText.Trim()), AppConstantServices.LOAD_MEDIA_URL_Image + mAnswerObject[i].objectSound.Trim() + ".png");
                }
            }
        }
    }

    public void Initialize(int correctAns, string ImgURL)
    {
        correctAnswer = correctAns;
        StartCoroutine(DownloadImg(ImgURL));
        // The value is also copied into CorrectLengthController's static field.
        CorrectLengthController.correctAnswer = correctAns;
    }

    /// <summary>
    /// Waits for the download, then builds the sprite and the layout; arrange and image are set
    /// only once this finishes, so the correct-answer copy must start after that.
    /// </summary>
    IEnumerator DownloadImg(string url)
    {
        Texture2D texture = new Texture2D(1, 1);
        print("URL for image " + url);
        WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texture);
        int i = 0;
        if (isVertical)
        {
            // The borders keep the bottom 20% and top 35% of the height here, and in the
            // horizontal branch the left and right 35% of the width.
            image = Sprite.Create(texture,
               new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100, 1, SpriteMeshType.Tight, new Vector4(0, texture.height * 0.2f, 0, texture.height * 0.35f));
            HorizontalUI.SetActive(false);
            VerticalUI.SetActive(true);
            foreach (Image img in VerticalImgs)
            {
                img.sprite = image;
                // Picks a random remaining size and removes it, so the three images get different
                // sizes. arrange stores the position in the shrinking list, not the rank: picks 2,
                // 0, 0 give 800, then 300, then 550.
                var arrangeCell = UnityEngine.Random.Range(0, VerticalTalls.Count);
                arrange[i] = arrangeCell;
                i++;
                img.rectTransform.sizeDelta = new Vector2(img.rectTransform.sizeDelta.x, VerticalTalls[arrangeCell][0]);
                // |= keeps a flag that is already set on the cell.
                img.GetComponent<TallCell>().isTrue |= (correctAnswer == VerticalTalls[arrangeCell][1]);
                VerticalTalls.RemoveAt(arrangeCell);
            }
        }
        else
        {
            image = Sprite.Create(texture,
               new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100, 1, SpriteMeshType.Tight, new Vector4(texture.width * 0.35f, 0, texture.width * 0.35f, 0));
            VerticalUI.SetActive(false);
            HorizontalUI.SetActive(true);
            foreach (Image img in HorizontalImgs)
            {
                img.sprite = image;
                var arrangeCell = UnityEngine.Random.Range(0, HorizontalTalls.Count);
                arrange[i] = arrangeCell;
                i++;
                // The horizontal layout uses the same picks with widths 450, 1000 and 1450.
                img.rectTransform.sizeDelta = new Vector2(HorizontalTalls[arrangeCell][0], img.rectTransform.sizeDelta.y);
                img.GetComponent<TallCell>().isTrue |= (correctAnswer == HorizontalTalls[arrangeCell][1]);
                HorizontalTalls.RemoveAt(arrangeCell);
            }
        }
    }

    /// <summary>
    /// Relies on arrange, image, correctAnswer and isVertical as set by the question copy; this
    /// instance's lists start full, so replaying the same RemoveAt sequence rebuilds the same
    /// sizes.
    /// </summary>
    public void InitializeCorrect()
    {
        int i = 0;
        if (isVertical)
        {
            HorizontalUI.SetActive(false);
            VerticalUI.SetActive(true);
            foreach (Image img in VerticalImgs)
            {
                img.sprite = image;
                var arrangeCell = arrange[i];
                i++;
                img.rectTransform.sizeDelta = new Vector2(img.rectTransform.sizeDelta.x, VerticalTalls[arrangeCell][0]);
                // The parent takes the image's size so its frame matches the image.
                img.transform.parent.GetComponent<RectTransform>().sizeDelta = img.GetComponent<RectTransform>().sizeDelta;
                // Every image except the correct one is set to white and loses its parent's Image,
                // which leaves only the answer framed.
                if (correctAnswer != VerticalTalls[arrangeCell][1])
                {
                    img.color = Color.white;
                    img.transform.parent.GetComponent<Image>().enabled=false;
                }
                VerticalTalls.RemoveAt(arrangeCell);
            }
        }
        else
        {
            VerticalUI.SetActive(false);
            HorizontalUI.SetActive(true);
            foreach (Image img in HorizontalImgs)
            {
                img.sprite = image;
                var arrangeCell = arrange[i];
                i++;
                img.rectTransform.sizeDelta = new Vector2(HorizontalTalls[arrangeCell][0], img.rectTransform.sizeDelta.y);
                img.transform.parent.GetComponent<RectTransform>().sizeDelta = img.GetComponent<RectTransform>().sizeDelta;
                if (correctAnswer != HorizontalTalls[arrangeCell][1])
                {
                    img.color = Color.white;
                    img.transform.parent.GetComponent<Image>().enabled = false;
                }
                HorizontalTalls.RemoveAt(arrangeCell);
            }
        }
        SwitchTabAnswer.instance.ChangeWrongColor();
    }
}
