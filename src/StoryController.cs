/*
 * Controls a story book view using the same grow/shrink Animator pattern as the paragraph
 * question. It adds an overlay Button whose interactability follows the book state. Most actions
 * raise the Canvas sorting order by one first.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoryController : MonoBehaviour
{
    public Animator book;
    public GameObject Paragraph;
    public GameObject ShowBook;
    public GameObject bookGameObject;
    static bool isSmall = false;
    public GameObject[] ControllerObject;
    public GameObject uploadAudioPopup;
    public Button overlay;

    void Awake()
    {
    }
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
        // Resetting the shared static flag makes every fresh appearance start as the big book,
        // matching the Book clip played next.
        isSmall = false;
        UpdateOrder();
        ChangeToIdel();
    }


    public void ChangeToIdel()
    {
        book.Play("Book");
        UpdateOrder();
    }


    /// <summary>
    /// Only ever grows the book: it disables the overlay and does nothing more if the book is
    /// already big.
    /// </summary>
    public void ChangeToBigBook()
    {
        overlay.interactable = false;
        Debug.Log("ChangeStatus");
        UpdateOrder();
        if (isSmall)
        {
            book.Play("BackBigBook");
            isSmall = false;
        }
    }

    public void ChangeStatus()
    {
        // The overlay becomes clickable on every toggle and stays so after returning to the big
        // book; only ChangeToBigBook disables it.
        overlay.interactable = true;
        Debug.Log("ChangeStatus");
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
}
