/*
 * Drives a book-style paragraph view. An Animator switches between the full-size and small book,
 * the paragraph panel and its audio are shown or hidden, and a set of controller objects toggle
 * together. Most public actions first call UpdateOrder, which raises the Canvas sorting order by
 * one so this canvas draws above those with a lower order. SetParagraph writes the question text
 * and reshapes it through ArabicFixer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParagraphQuestionType : MonoBehaviour
{
    public Animator book;
    public GameObject Paragraph;
    public GameObject ShowBook;
    public Text QuestionText;
    public GameObject bookGameObject;
    int current;
    public Text tempParagraph;
    public GameObject paragraphAudio;
    int total = 0;

    /// <summary>
    /// Static, so the small/big state is shared by every instance and survives disabling; OnEnable
    /// here does not reset it.
    /// </summary>
    static bool isSmall = false;

    public GameObject[] ControllerObject;

    void Start()
    {
    }

    public void EnableObject()
    {
        UpdateOrder();
        bookGameObject.SetActive(true);
        ShowAll();
    }





    void OnEnable()
    {
        UpdateOrder();
        ChangeToIdel();
    }


    public void ChangeToIdel()
    {
        book.Play("Book");
        UpdateOrder();
    }


    public void ChangeStatus()
    {
        print("ChangeStatus");
        UpdateOrder();
        if (isSmall)
        {
            book.Play("BackBigBook");
            isSmall = false;
        }
        else
        {
            Paragraph.SetActive(false);
            book.Play("SmallBook");
            isSmall = true;
        }
    }

    public void ShowParagraph()
    {
        UpdateOrder();
        Paragraph.SetActive(true);
        paragraphAudio.SetActive(true);
    }

    public void ChangeNumberQuestion()
    {
        UpdateOrder();
        // Because the check is <=, current can reach total + 1; with total left at 0, it goes from
        // 0 to 1 and then stops.
        if (current <= total)
        {
            current++;

        }

    }

    public void UpdateOrder()
    {
        GetComponent<Canvas>().sortingOrder++;
    }

    public void HideAll()
    {
        foreach (var item in ControllerObject)
        {
            item.SetActive(false);
        }

    }

    public void ShowAll()
    {
        foreach (var item in ControllerObject)
        {
            item.SetActive(true);
        }

    }

    public void SetParagraph(string par)
    {
        QuestionText.text = par;
        ArabicFixer.CheckLanguage(QuestionText, par, InformationSubscriber.SUBJECT_ID, false, true, false);

        ArabicFixer.CheckLanguage(tempParagraph, par, InformationSubscriber.SUBJECT_ID, false, true, false);

        // Non-English text is reshaped inside tempParagraph and then copied back, so QuestionText
        // shows the fixed string.
        if (InformationSubscriber.SUBJECT_ID != (int)LANGUAG_TYPE.ENG)
        {
            ArabicFixer.FixTextForUI(tempParagraph.text, tempParagraph);
            QuestionText.text = tempParagraph.text;
        }
    }
}
