/*
 * Back-button handler for an empty-data page: it hides the current page object and shows the
 * previous one.
 */
using UnityEngine;

public class NoDataController : MonoBehaviour
{
    public GameObject currentPage;
    public GameObject previousPage;

    public void onClickBackButton()
    {
        currentPage.SetActive(false);
        previousPage.SetActive(true);
    }
	
}
