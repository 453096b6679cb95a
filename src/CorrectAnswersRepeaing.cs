/*
 * Builds a small UI row under this component's object and shows or hides it from one shared static
 * flag. The row holds an answer icon, the correct-answer number in green and a "true" mark.
 * CorrectAnswersRepeating creates the row and its three children. Update then sets the row's
 * active state from showCorrectAnswers every frame, so that one static flag switches the rows of
 * all instances together.
 */
using UnityEngine;
using UnityEngine.UI;

public class CorrectAnswersRepeaing : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by all instances; Start sets it back to false.
    /// </summary>
    public static bool showCorrectAnswers = false;
    private GameObject CorrectAnswers;
    public int correctAnswer;
    /// <summary>
    /// Start hides the row that CorrectAnswersRepeating creates, so CorrectAnswersRepeating must
    /// run before Start.
    /// </summary>
    private void Start()
    {
       
        showCorrectAnswers = false;
        CorrectAnswers.SetActive(false);
    }
    public void CorrectAnswersRepeating(GameObject parentObject,Sprite ICON,int correctAnswer)
    {
        // The row is a 133 by 70 rect at (-92, -204) in this object. Its children are placed by x
        // offset inside it: the icon at -67, the true mark at -43 and the number near the centre
        // at -1.
        CorrectAnswers = new GameObject("StateAnswer");
        CorrectAnswers.AddComponent<RectTransform>().anchoredPosition = new Vector2(-92f, -204f);
        CorrectAnswers.GetComponent<RectTransform>().sizeDelta = new Vector2(133f, 70);
        // worldPositionStays is false, so the anchored position and size set above are kept as
        // local values under this object.
        CorrectAnswers.transform.SetParent(gameObject.transform, false);
        IconGameObject(CorrectAnswers, ICON);
        TextGameObjcets(CorrectAnswers, correctAnswer);
        TrueIconGameObject(CorrectAnswers);

    }

    private static void TrueIconGameObject(GameObject parent)
    {
        GameObject TrueIcon = new GameObject("TrueIconGameObject");
        TrueIcon.AddComponent<Image>().sprite = Resources.Load<Sprite>("Themes/BackGround/true");
        TrueIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(-43f, 0f);
        TrueIcon.GetComponent<RectTransform>().sizeDelta = new Vector2(70f, 50f);
        TrueIcon.transform.SetParent(parent.transform, false);
    }
    private static void TextGameObjcets(GameObject parent,int correctAnswer)
    {
        GameObject TextGameObject = new GameObject("TextGameObject");
        TextGameObject.AddComponent<Text>().text =correctAnswer.ToString();
        TextGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1f, -1.6f);
        TextGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(39, 30);
        TextGameObject.GetComponent<Text>().font = Resources.Load("Font/timesbd",typeof(Font)) as Font;
        TextGameObject.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        // Best fit lets the number scale between sizes 10 and 40 so it fits the 39 by 30 box.
        TextGameObject.GetComponent<Text>().resizeTextForBestFit = true;
        TextGameObject.GetComponent<Text>().resizeTextMinSize = 10;
        TextGameObject.GetComponent<Text>().resizeTextMaxSize= 40;
       TextGameObject.GetComponent<Text>().color = Color.green;

        TextGameObject.transform.SetParent(parent.transform, false);
    }

    private static void IconGameObject(GameObject parent,Sprite ICON)
    {

        GameObject IconGameObject = new GameObject("IconGameObject");
        IconGameObject.AddComponent<Image>().sprite = ICON;
        IconGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-67f, 0f);
        IconGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(50f, 50f);
        IconGameObject.transform.SetParent(parent.transform, false);

    }

    // Update is called once per frame
    void Update()
    {
        // The row's state follows the flag on every frame, so a change to the flag shows on the
        // next frame.
        if (showCorrectAnswers)
        {
            CorrectAnswers.SetActive(true);
        }
        else
        {
            CorrectAnswers.SetActive(false);
        }
    }
}
