/*
 * Filters the children of ContentParent by name: a child stays active when its name contains the
 * input text, ignoring case, and an empty input shows every child. SearchInputField is assigned in
 * Start, so SearchUI must not run before then.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISearchCell : MonoBehaviour
{
    public Transform ContentParent;

    private InputField SearchInputField;


    // Use this for initialization
    void Start()
    {
        SearchInputField = GetComponent<InputField>();
    }

    public void SearchUI()
    {
        foreach (Transform iter in ContentParent)
        {
            if (!string.IsNullOrEmpty(SearchInputField.text))
            {
                if (iter.name.ToLower().Contains(SearchInputField.text.ToLower()))
                {
                    iter.gameObject.SetActive(true);
                }
                else
                {
                    iter.gameObject.SetActive(false);
                }
            }
            else
            {
                iter.gameObject.SetActive(true);
            }
        }
    }
}
