/*
 * Keeps the answer buttons of a click-type question in two lists, correct and wrong, which callers
 * fill through the add methods, and later restyles them. ShowCorrect marks only the correct list,
 * while ShowStatesAnswers marks both and turns a wrong button to the wrong sprite only if it still
 * shows the selection sprite. Both end by emptying the lists, so each batch of added buttons is
 * shown once. Instance points at whichever copy ran Awake last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowClickType : MonoBehaviour
{
    public static ShowClickType Instance;
    public SpriteButton spriteButton;
    private List<GameObject> mCorrectAnswers = new List<GameObject>();
    private List<GameObject> mWrongAnswers = new List<GameObject>();
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
    }

    public void AddCorrecAnswers(GameObject correcAnswer)
    {
        mCorrectAnswers.Add(correcAnswer);

    }
    public void AddWrongAnswers(GameObject wrongAnswer)
    {
        mWrongAnswers.Add(wrongAnswer);

    }
    public void ShowCorrect()
    {
        foreach (var item in mCorrectAnswers)
        {
            item.GetComponent<Button>().interactable = false;
            item.GetComponent<Image>().sprite = spriteButton.SpriteCorrect;
        }
        ClearListAnswer();
    }
    public void ShowStatesAnswers()
    {
        foreach (var item in mCorrectAnswers)
        {
            try
            {
                // The Unity null test skips buttons whose objects were destroyed after being
                // added; the catch covers a MissingReferenceException raised while touching one,
                // so one stale entry does not stop the loop.
                if (item != null)
                {
                    // Items in the correct list get SpriteCorrect here, as in ShowCorrect.
                    item.GetComponent<Image>().sprite = spriteButton.SpriteCorrect;
                    item.GetComponent<Button>().interactable = false;

                }

            }
            catch (MissingReferenceException e)
            {
                if (e.Message != null)
                {
                    print("Error MissingReferenceException");
                }
            }
        }
        foreach (var item in mWrongAnswers)
        {
            try
            {
                if (item != null)
                {
                    // Sprites are compared by name: only a wrong button still showing SpriteSelect
                    // is switched to SpriteWrong, while the other wrong buttons keep their sprite
                    // and are just disabled.
                    if (item.GetComponent<Image>().sprite.name == spriteButton.SpriteSelect.name)
                    {
                        item.GetComponent<Image>().sprite = spriteButton.SpriteWrong;
                    }
                    item.GetComponent<Button>().interactable = false;
                }
            }
            catch (MissingReferenceException e)
            {
                if (e.Message != null)
                {
                    print("Error MissingReferenceException");
                }
            }
        }
        ClearListAnswer();
    }
    public void ClearListAnswer()
    {
        mCorrectAnswers.Clear();
        mWrongAnswers.Clear();
    }
}
