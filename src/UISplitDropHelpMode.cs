/*
 * The drop slot of the help exercise. It makes its own Text child in Awake, and when a drop is
 * accepted it copies the dragged item's text into that child and unlocks checkButton. When
 * countOfChar is above 1, the item is sent back instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UISplitDropHelpMode : MonoBehaviour, IDropHandler
{
    #region Public Variables
    
    public string[] spliteText;
    GameObject child;
    public int countOfChar;
    #endregion
    #region Unity Methods
    void OnEnable()
    {
        QuestionHelpModeController.instnce.checkButton.interactable = false;
    }
    void Awake()
    {
        child = GenerateChildText(child);
    }

    #endregion
    
    #region Drag and Drop Methods
    public void OnDrop(PointerEventData eventData)
    {
        if (countOfChar <= 1)
        {
            child.GetComponent<Text>().text = UISplitDDHelpMode.itemBeingDragged.GetComponent<Text>().text;
            QuestionHelpModeController.instnce.checkButton.interactable = true;
            // Invoke looks up the method by name, so renaming DelayDisabled silently stops it from
            // clearing DragSplitChar.itemBeingDragged after 0.1 seconds.
            Invoke("DelayDisabled", 0.1f);

        }
        else
        {
            UISplitDDHelpMode.itemBeingDragged.GetComponent<UISplitDDHelpMode>().BackPosition();
        }
        
    }
    void DelayDisabled()
    {
        DragSplitChar.itemBeingDragged = null;
    }
    void DisabledGridLayoutGroup()
    {
        gameObject.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
    }
    #endregion
    #region public Methods
    public GameObject GenerateChildText(GameObject childText)
    {
        // The argument is ignored: a new container is always created, parented without keeping its
        // world position, and returned.
        childText = new GameObject("ChildTextContainer");
        childText.transform.SetParent(gameObject.transform, false);
        childText.AddComponent<Text>();
        childText.GetComponent<Text>().resizeTextForBestFit = true;
        childText.GetComponent<Text>().resizeTextMinSize = 70;
        childText.GetComponent<Text>().resizeTextMaxSize = 150;
        childText.GetComponent<Text>().color = Color.black;
        childText.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        // Resources.Load returns null if no font exists at that path.
        childText.GetComponent<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
        childText.GetComponent<RectTransform>().sizeDelta = new Vector2(310, 150);
        return childText;
    }
    #endregion


}
