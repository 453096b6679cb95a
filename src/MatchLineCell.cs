/*
 * Fills one cell of a match-the-line question with text, an image or an audio clip, keeps its
 * pairing index and tints the cell. Text goes through ArabicFixer and a word-order pass
 * (FixTextForUI). For Arabic subjects that pass is rerun on each of the 101 frames after setup.
 * Images and audio load from the media server in coroutines started by SetCellMediaData. The index
 * stored here is copied into line ends by MatchLineDragger and compared by the controllers when
 * grading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class MatchLineCell : MonoBehaviour
{
    public Text questionText;
    public Image Image;
    public GameObject AudioGameObject;
    public int index;
    public string ItemName;
    public int answerMedia;
    public int oldIndex;
    private Sprite sprite;
    /// <summary>
    /// 101 leaves the per-frame pass off; setting it to 0 makes Update run FixTextForUI on the next
    /// 101 frames (0 through 100).
    /// </summary>
    public int isWrappint = 101;



    /// <summary>
    /// Stores the pairing index, writes the text through ArabicFixer and applies the word-order
    /// pass, plus the fraction layout when the text holds a \frac marker; the false branch also
    /// writes the raw text first. It then turns on the delayed reruns for Arabic subjects and tints
    /// the cell and its first child.
    /// </summary>
    public void SetCellData(int idx, string question, bool isCorrect)
    {
        index = idx;
        if (isCorrect)
        {
            ArabicFixer.CheckLanguage(questionText, question, InformationSubscriber.SUBJECT_ID, false, true, true);
            FixTextForUI();
            if (question.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(questionText);
            }
        }
        else
        {
            questionText.text = question;
            ArabicFixer.CheckLanguage(questionText, question, InformationSubscriber.SUBJECT_ID, false, true, true);
            FixTextForUI();
            if (question.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(questionText);
            }
        }
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI)
        {
            isWrappint = 0;
        }
     
        ManagerAnswerButton.ChangeColorAnswer(gameObject.GetComponent<Image>());
        ManagerAnswerButton.ChangeColorAnswer(gameObject.transform.GetChild(0).GetComponent<Image>());
    }


    private void Update()
    {
        if (isWrappint <= 100)
        {
            FixTextForUI();
            isWrappint++;
        }
        
    }



    /// <summary>
    /// Splits the text into paragraphs on '\n'; "\r\n" pairs are deleted first, so only lone '\n'
    /// split. Each paragraph's words are reversed and laid out by the Text, then the words of each
    /// laid-out line are reversed again and the lines are joined with '\n'. Example: "a b c d"
    /// becomes "d c b a", wraps as "d c " and "b a", and ends as "c d\na b". Any exception is only
    /// logged.
    /// </summary>
    private void FixTextForUI()
    {
        try
        {
            
            if (!string.IsNullOrEmpty(questionText.text) && questionText != null)
            {
                questionText.text = questionText.text.Replace("\r\n", string.Empty);
                string FinalText = string.Empty;
                string[] SplitRN = questionText.text.Split('\n');
                questionText.text = string.Empty;
                for (int i = 0; i < SplitRN.Length; i++)
                { 
                    string[] SplitS = SplitRN[i].Split(' ');
                    Array.Reverse(SplitS);
                    questionText.text = string.Join(" ", SplitS);
                    // Forces a layout so cachedTextGenerator reports the lines for the text just
                    // set.
                    Canvas.ForceUpdateCanvases();
                    for (int j = 0; j < questionText.cachedTextGenerator.lineCount; j++)
                    {

                        int start = questionText.cachedTextGenerator.lines[j].startCharIdx;
                        // A line runs up to the next line's start; the last line runs to the end
                        // of the text.
                        int end = j == questionText.cachedTextGenerator.lines.Count - 1 ? questionText.text.Length : questionText.cachedTextGenerator.lines[j + 1].startCharIdx;
                        int length = end - start;
                        
                        string[] lineSplit = questionText.text.Substring(start, length).Split(' ');
                        Array.Reverse(lineSplit);
                        
                        FinalText += string.Join(" ", lineSplit).Trim() + "\n";
                       
                    }
                    Canvas.ForceUpdateCanvases();


                }
                questionText.text = FinalText.TrimEnd('\n'); ;
               
            }

        }
        catch (Exception)
        {
            Debug.LogError("You have somthing wrong or you have fraction answer");

        }
    }


    /// <summary>
    /// Same steps as SetCellData, except the text is written as given, without ArabicFixer or the
    /// word-order pass; Arabic subjects still get the delayed reruns from Update.
    /// </summary>
    public void SetCorrectCellData(int idx, string question, bool isCorrect)
    {
        index = idx;

        if (isCorrect)
        {
            questionText.text = question;

            if (question.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(questionText);
            }
        }
        else
        {
            questionText.text = question;


            if (question.Contains("\\frac"))
            {
                ManagerFractions.FractionContoller(questionText);
            }
        }
        if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ARABI)
        {
            isWrappint = 0;
        }
     

        ManagerAnswerButton.ChangeColorAnswer(gameObject.GetComponent<Image>());
        ManagerAnswerButton.ChangeColorAnswer(gameObject.transform.GetChild(0).GetComponent<Image>());
    }

    /// <summary>
    /// Media_ID picks what the cell shows: 4 or 0 show text, 3 an image and 2 an audio clip; any
    /// other value shows none of these. Name is the text or the media file name.
    /// </summary>
    public void SetCellMediaData(int idx, string question, bool isCorrect, MediaAnswerMatchLine data)
    {
        ItemName = data.Name;
        answerMedia = data.Media_ID;
        index = idx;

        if (answerMedia == 4 || answerMedia == 0)
        {
           
        
            questionText.gameObject.SetActive(true);
            if (isCorrect)
            {
                ArabicFixer.CheckLanguage(questionText, data.Name, InformationSubscriber.SUBJECT_ID, false, true, true);

                FixTextForUI();
                if (data.Name.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(questionText);
                }
            }
            else
            {
              
                ArabicFixer.CheckLanguage(questionText, data.Name, InformationSubscriber.SUBJECT_ID, false, true, true);
                FixTextForUI();
                if (data.Name.Contains("\\frac"))
                {
                    ManagerFractions.FractionContoller(questionText);
                }
            }

        }
        else if (answerMedia == 3)
        {
      
            Image.gameObject.SetActive(true);
            StartCoroutine(this.DownloadImage(Image, data.Name));

        }
        else if (answerMedia == 2)
        {

            AudioGameObject.gameObject.SetActive(true);

            // The AudioSource and Button are added at runtime; a click plays the loaded clip and
            // passes the object to BackGroundMusic.CheckAudio.
            AudioGameObject.AddComponent<AudioSource>();
            AudioGameObject.GetComponent<AudioSource>().playOnAwake = false;

            StartCoroutine(this.ServiceSound(AudioGameObject.GetComponent<AudioSource>(), data.Name));


            AudioGameObject.AddComponent<Button>().onClick.AddListener(() =>
            {
                AudioGameObject.GetComponent<AudioSource>().Play();
                BackGroundMusic.CheckAudio(AudioGameObject);
            });
        }



        ManagerAnswerButton.ChangeColorAnswer(gameObject.GetComponent<Image>());
        ManagerAnswerButton.ChangeColorAnswer(gameObject.transform.GetChild(0).GetComponent<Image>());


    }

    /// <summary>
    /// Loads "&lt;name&gt;.png" from the image media URL. After the request finishes, the texture
    /// becomes a sprite pivoted at its bottom-left corner and is shown in gameSprite. On an
    /// exception only a message is printed. The request is disposed in both cases.
    /// </summary>
    public IEnumerator DownloadImage(Image gameSprite, string url)
    {
        WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Image + url + ".png");
        yield return www;

        if (www.isDone)
        {
           
            try
            {
                Texture2D texture = www.texture;
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                gameSprite.sprite = sprite;
                StopCoroutine("DownloadImage");
                www.Dispose();
            }
            catch (System.Exception e)
            {
                if (e.Message != null)
                {
                    print("Exception con't download image from server");
                }

                StopCoroutine("DownloadImage");
                www.Dispose();
            }
        }
    }

    /// <summary>
    /// Requests the named .wav (the URL ends with an extension query parameter) and assigns it as a
    /// non-3D, non-streamed WAV clip.
    /// </summary>
    public IEnumerator ServiceSound(AudioSource GameObjectAudio, string nameAudio)
    {
          WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Audio + nameAudio + ".wav&extension=wav");
       


        yield return www;

        GameObjectAudio.clip = www.GetAudioClip(false, false, AudioType.WAV);

        if (www.isDone)
        {
            StopCoroutine("ServiceSound");
            www.Dispose();
        }
    }
}
