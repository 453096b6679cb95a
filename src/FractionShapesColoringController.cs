/*
 * Runs the fraction-shapes colouring question. Start builds a shape split into pieces for each
 * correct or wrong answer, and Update turns mouse presses into taps on those pieces. A piece
 * reacts only when the click lands on a non-transparent pixel of its sprite. Each tap reaches
 * CheckAnswer or RemoveAnswer through shapeDivisionController. The answer is right when the number
 * of coloured pieces equals the count in correctAnswerText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FractionShapesColoringController : ISolver
{

    public GameObject answerPrefab;
    public GameObject answersParent;
    int correctAnswersCount;

    /// <summary>
    /// Count of coloured pieces. It is reset to 0 in GenerateAnswer and moves by one on each tap.
    /// Because it is static, every instance shares it.
    /// </summary>
    public static int studentAnswers;

    Texture2D tex;
    RectTransform rectTransform;
    Rect rect;
    Vector2 localPoint = new Vector2(0f, 0f);
    PointerEventData p;

    public Text question;

    List<RaycastResult> results = new List<RaycastResult>();
    List<EntityAnswers> mAnswerObject;

    // Use this for initialization
    void Start()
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
            if (mAnswerObject[i].isCorrect == AnswerType.CORRECT_ANSWER.GetHashCode() || mAnswerObject[i].isCorrect == AnswerType.NOT_CORRECT_ANSWER.GetHashCode())
                GenerateAnswer(mAnswerObject[i]);
        }


    }


    /// <summary>
    /// answerText gives the number of pieces and correctAnswerText gives the target count, and both
    /// must parse as integers. With several answers, each call resets the count, overwrites the
    /// target and adds another set of pieces.
    /// </summary>
    private void GenerateAnswer(EntityAnswers answerObject)
    {
        correctAnswersCount = System.Int32.Parse(answerObject.correctAnswerText.Trim());
        studentAnswers = 0;
        InitiateShape(System.Int32.Parse(answerObject.answerText.Trim()));
    }

    void Update()
    {
        // Only the frame on which the button goes down is handled, so holding the button does not
        // repeat taps.
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            p = new PointerEventData(EventSystem.current);
            p.position = Input.mousePosition;

            //Raycast using the Graphics Raycaster and mouse click position
            EventSystem.current.RaycastAll(p, results);
            if (results.Count > 0)
            {
                foreach (RaycastResult result in results)
                {
                    rectTransform = result.gameObject.GetComponent<RectTransform>();
                    rect = rectTransform.rect;

                    // Pieces are recognised by their instance name, because Instantiate adds
                    // "(Clone)" to the source name. Renaming the prefab would stop taps from being
                    // detected.
                    if (result.gameObject.transform.name == "AnswerPrefab(Clone)")
                    {
                        tex = result.gameObject.GetComponent<Image>().sprite.texture;

                        // A null camera is what ScreenPointToLocalPointInRectangle expects for a
                        // screen-space overlay canvas.
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, null, out localPoint);


                        // rect.x and rect.y are the rect's lower-left corner, so the offset is
                        // scaled into texels. For a 200-wide rect at x = -100 and a 512-wide
                        // texture, localPoint.x 0 becomes (0 + 100) * 512 / 200 = 256.
                        int pixelX = (int)Mathf.Clamp(0, (localPoint.x - rect.x) * tex.width / rect.width, tex.width);
                        int pixelY = (int)Mathf.Clamp(0, (localPoint.y - rect.y) * tex.height / rect.height, tex.height);
                        // Only pixels with alpha above 0 count, so pieces with overlapping
                        // rectangles react only where their own shape is drawn. GetPixel needs the
                        // texture to be readable.
                        if (((Color32)tex.GetPixel(pixelX, pixelY)).a > 0)
                        {
                            result.gameObject.GetComponent<shapeDivisionController>().shapeTapped();
                        }
                    }
                }
            }
        }

    }

    public void InitiateShape(int numberOfDivisions)
    {
        for (int i = 1; i <= numberOfDivisions; i++)
        {
            GameObject answerGameobject = Instantiate(answerPrefab.gameObject, answersParent.transform);
            answerGameobject.transform.localPosition = new Vector3(0, 0, 0);
            answerGameobject.transform.localScale = new Vector3(1f, 1f, 1);
            // Each piece's sprite is named "divisions-index", for example 3-1, 3-2 and 3-3 for a
            // shape in thirds.
            answerGameobject.GetComponent<Image>().sprite = questionTypeController.shpesStroks.Find(x => x.name == (numberOfDivisions + "-" + i));
            // Links each piece back to this controller so that its taps reach CheckAnswer and
            // RemoveAnswer.
            answerGameobject.GetComponent<shapeDivisionController>().fractionController = GetComponent<FractionShapesColoringController>();
        }
    }

    /// <summary>
    /// With a target of 3, the first two taps give false, the third gives true and a fourth gives
    /// false again. A RemoveAnswer then brings the count back to 3, which is true again.
    /// </summary>
    public void CheckAnswer()
    {
        studentAnswers++;
        if (studentAnswers == correctAnswersCount)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }

    public void RemoveAnswer()
    {
        studentAnswers--;
        if (studentAnswers == correctAnswersCount)
        {
            SetCorrectStatus(true, true);
        }
        else
        {
            SetCorrectStatus(false, true);
        }
    }
}
