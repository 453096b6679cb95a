/*
 * Collects the input fields of a fill-in question and then shows the result on them. ShowCorrect
 * and ShowStatesAnswers give every collected field the correct-answer sprite. ShowWrong gives each
 * field the wrong sprite and adds a copy beside it showing the stored correct answer. Every show
 * method empties the list afterward, so fields must be added again before the next show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowFillType : MonoBehaviour
{
    public static ShowFillType Instance;
    private const string mPathCorrectAnswer = "StatesAnswer/CorrectAnswer";
    private const string mPathWrongAnwer = "StatesAnswer/WrongAnswerSmall";


    private List<InputField> mFillGamObject = new List<InputField>();

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }

    public void AddFillGameObject(InputField fillObject)
    {
        mFillGamObject.Add(fillObject);

    }
    public void ShowCorrect()
    {
        foreach (var item in mFillGamObject)
        {
            item.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
        }
        ClearListAnswer();
    }
    public void ShowWrong()
    {
        foreach (var item in mFillGamObject)
        {
            // The copy is made before the original's sprite changes and carries the original's
            // components, including UtilityFillNumberType, whose CorrectAnswer becomes its text;
            // it is added as the last child of the same parent.
            InputField fill = Instantiate(item) as InputField;
            fill.gameObject.transform.SetParent(item.transform.parent, false);
            fill.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
            fill.text = fill.GetComponent<UtilityFillNumberType>().CorrectAnswer;
            item.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathWrongAnwer);
        }
        ClearListAnswer();
    }
    public void ShowStatesAnswers()
    {
        foreach (var item in mFillGamObject)
        {
            item.GetComponent<Image>().sprite = Resources.Load<Sprite>(mPathCorrectAnswer);
        }
        ClearListAnswer();
    }
    public void ClearListAnswer()
    {
        mFillGamObject.Clear();
    }
}
