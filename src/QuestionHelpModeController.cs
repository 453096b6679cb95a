/*
 * Runs the help-mode question sequence. questionObject works as a queue: each step shows its head,
 * destroys the question shown before and removes the head, and Congratulations appears once the
 * queue is empty. Question components reach checkButton through the static instnce, and each
 * question starts with the button locked. The class also keeps the on-screen coin and gem counters
 * and returns to the planet page once controllerHelpMode.isFinish allows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class QuestionHelpModeController : MonoBehaviour {

    public List<GameObject> questionObject;
    public Button checkButton;

    GameObject oldQuestion;
    public static QuestionHelpModeController instnce;
    public GameObject Congratulations;
    public Text Gemz;
    public Text Coins;
    public GameObject GemzAim;
    public GameObject CoinsAim;
    public GameObject audiofile;
    public GameObject FakeScorePrefab;

    #region Awake
    // Use this for initialization
    void Awake()
    {
        // Other components read this in their OnEnable, so this object must have woken before
        // those components are enabled.
        instnce = this;
    }
    #endregion

    #region Start
    // Use this for initialization
    void Start()
    {
        checkButton.interactable = false;

        if (questionObject.Count != 0)
        {
            questionObject[0].SetActive(true);
            if (oldQuestion != null)
            {
                Destroy(oldQuestion);
            }
            // Keeping the shown question lets the next step destroy it. Remove takes out the first
            // occurrence, which is the head just shown.
            oldQuestion = questionObject[0];
            questionObject.Remove(questionObject[0]);
        }
        else
        {
            Congratulations.SetActive(true);
        }
    }
    #endregion

    #region Public Methods
    public void OnClickShowQuestion()
    {        
        StartCoroutine(DelayQuestion());
    }

    IEnumerator DelayQuestion()
    {
        checkButton.interactable = false;
        // The one-second wait runs with checkButton already locked, so the check cannot be pressed
        // again before the next question appears.
        yield return new WaitForSeconds(1);
        if (questionObject.Count != 0)
        {
            questionObject[0].SetActive(true);
            if (oldQuestion != null)
            {
                Destroy(oldQuestion);
            }
            oldQuestion = questionObject[0];
            questionObject.Remove(questionObject[0]);
        }
        else
        {
            Congratulations.SetActive(true);
        }
    }

    public void HideAstroShowAnimation(GameObject gameAnim)
    {
        gameAnim.SetActive(true);
    }

    public void HideObject(GameObject gameHide)
    {
        gameHide.SetActive(false);
    }
    public void ShowObject(GameObject gameShow)
    {
        gameShow.SetActive(true);
    }

    public void AddGemz(int score)
    {        
        GemzAim.GetComponent<Animator>().Play("BurstDiamondAnimation");
        FakeScoreCoins(score, false);
        // int.Parse needs the counter text to hold a plain integer, or it throws; "10" plus 5
        // becomes "15".
        Gemz.text = (int.Parse(Gemz.text) + score).ToString();
        
    }

    public void AddCoins(int score)
    {
        CoinsAim.GetComponent<Animator>().Play("CoinsAnim");
        FakeScoreCoins(score, true);
        Coins.text = (int.Parse(Coins.text) + score).ToString();
        // Only in update mode is the new total written to PlayerPrefs "Coins" and to
        // InformationSubscriber.CoinsCount; otherwise the change stays on screen only.
        if (InformationSubscriber.isHelpModeUpdate)
        {
            PlayerPrefs.SetInt("Coins", int.Parse(Coins.text));
            InformationSubscriber.CoinsCount = int.Parse(Coins.text) ;
        }

    }
    public void SignTxt(Text txt)
    {
        // Must be called before SendText, which writes into this target.
        objectTxt = txt;
    }

    public void SendText(string txt)
    {
        objectTxt.text = string.Empty;
        // Arabic text goes through ArabicFixer.CheckLanguage. Other languages call it with empty
        // text and then assign txt directly, so the final text is txt unchanged.
        if (InformationSubscriber.Language == Language.Arabic)
        {
            ArabicFixer.CheckLanguage(objectTxt, txt, 1, true, true, true);
        }
        else
        {
            ArabicFixer.CheckLanguage(objectTxt, string.Empty, 4, false, false, false);
            objectTxt.text = txt;
        }

    }

    public void EnableAnim(GameObject anim)
    {
        anim.GetComponent<Animator>().enabled = true;
    }
    public void DisableAnim(GameObject anim)
    {
        if (anim.GetComponent<Animator>() != null)
        {
            anim.GetComponent<Animator>().enabled = false;
        }

    }
    public void EnableButton(GameObject button)
    {
        button.GetComponent<UnityEngine.UI.Button>().enabled = true;
    }
    public void DisableButton(GameObject button)
    {
        button.GetComponent<UnityEngine.UI.Button>().enabled = false;
    }

    public void ChangeOrder(GameObject order)
    {
        // Moves the object to sibling index 3, which changes its draw order among its siblings in
        // the UI.
        order.transform.SetSiblingIndex(3);
    }

    public void LoadScene()
    {
        // Does nothing while controllerHelpMode.isFinish is false; the audio object is destroyed
        // before the Loading scene is requested.
        if (controllerHelpMode.isFinish)
        {
            if (audiofile != null)
            {
                Destroy(audiofile);
            }            
            UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
            LoadingScreen.NamePlanet = "PlanetPage";

        }

    }

    public void FakeScoreCoins(int score, bool isCoins)
    {
        // Each call spawns a new floating score under the counter's parent. Positive scores use
        // the add animations, and zero or negative scores use the buy animations.
        GameObject newScore = Instantiate(FakeScorePrefab);
        newScore.GetComponent<FakeScoreAnimation>().scoreTextFader = newScore.GetComponent<UnityEngine.UI.Text>();
        if (isCoins)
        {           

            newScore.transform.SetParent(Coins.transform.parent, false);
            newScore.GetComponent<FakeScoreAnimation>().scoreText = Coins.transform.parent.GetComponent<RectTransform>();
            if (score > 0)
                newScore.GetComponent<FakeScoreAnimation>().addScore(score);
            else
                newScore.GetComponent<FakeScoreAnimation>().BuyScore(score);

        }
        else
        {
            newScore.transform.SetParent(Gemz.transform.parent, false);
            newScore.GetComponent<FakeScoreAnimation>().scoreText = Gemz.transform.parent.GetComponent<RectTransform>();
            if (score > 0)
                newScore.GetComponent<FakeScoreAnimation>().addDiamondScore(score);
            else
                newScore.GetComponent<FakeScoreAnimation>().BuyDiamondScore(score);

        }
        
    }

    public GameObject CorrectAnswer;
    public void CallCorrectAnswerPrefab()
	{
        Instantiate(CorrectAnswer);
	}


    #endregion

    #region Private Method
    private Text objectTxt;
    #endregion
}
