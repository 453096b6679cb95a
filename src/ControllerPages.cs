/*
 * Switches between page objects through one static controller. ShowPage hides every page,
 * activates the named one and updates the bottom menu highlight. SlidePage and SlidePageBack
 * activate the named page without hiding the others, then pass the old and new page transforms to
 * the slider. In every case the previous page is the last active page found in Pages before the
 * switch. Each time the controller is enabled it opens the page named LearnerPage.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ControllerPages : MonoBehaviour {
    /// <summary>
    /// Static handle to the controller that woke most recently.
    /// </summary>
    public static ControllerPages instance;
    public GameObject[] Pages;
    public GameObject previcePage,currentPage;
    public BottomMenuController menuController;
    public SliderController sliderController;

    private void Awake()
    {
        Screen.fullScreen = false;
        if (instance == null)
        {
            instance = this;
        }else
        {
            // A second copy destroys the existing instance's object and registers itself in its place.
            Destroy(instance.gameObject);
            instance = this;
        }

        
    }
    private void OnEnable()
    {
          ShowPage("LearnerPage");
    }

    public void ShowPage(string NameOfPage)
    {
        // Keeps the last active page in array order as the previous page; if no page is active,
        // the old value stays.
        foreach (GameObject go in Pages)
        {
            if (go.activeInHierarchy)
            {
                previcePage = go;

            }
        }

        // All pages are hidden before the match is shown, so only one page stays visible when the
        // name exists. An unknown name leaves every page hidden and the menu unchanged.
        foreach (GameObject go in Pages)
        {
            go.SetActive(false);

        }
        foreach (GameObject go in Pages)
        {
            if (go.name == NameOfPage)
            {
                Debug.Log("Showing :  " + NameOfPage);
                go.SetActive(true);
                currentPage = go;
                 menuController.CheckButton(currentPage.name);
            }
        }
    }
    public void SlidePage(string pageName)
    {
        // Unlike ShowPage, this method hides nothing, so the old and new pages are both active
        // when they reach the slider.
        foreach (GameObject go in Pages)
        {
            if (go.activeInHierarchy)
            {
                previcePage = go;

            }
        }
        foreach (GameObject go in Pages)
        {
            if (go.name == pageName)
            {

                go.SetActive(true);
                currentPage = go;
            }
        }
        // If no page matches pageName, currentPage keeps its earlier value, and that transform is
        // what goes to the slider.
        sliderController.SlidePage(previcePage.transform, currentPage.transform);
    }

    public void SlidePageBack(string pageName)
    {
        foreach (GameObject go in Pages)
        {
            if (go.activeInHierarchy)
            {
                previcePage = go;

            }
        }
        foreach (GameObject go in Pages)
        {
            if (go.name == pageName)
            {

                go.SetActive(true);
                currentPage = go;
            }
        }
        sliderController.SlidePageBack(previcePage.transform, currentPage.transform);
    }

    public void Refrush()
    {
        // Forces an immediate layout pass on this object's RectTransform, so size changes take
        // effect within the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
}
