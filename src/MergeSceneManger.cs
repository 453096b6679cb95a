using UnityEngine;

/// <summary>
/// Switches the pages merged into the PlanetPage scene (the planet, the assignments list, the
/// dashboard and statistics, a classmate's planet…): one page is shown at a time. Pages that send
/// the student back to PlanetPage set ToAssignment to have it open on the assignments page.
/// </summary>
public class MergeSceneManger : MonoBehaviour
{
    public static bool ToAssignment;

    public GameObject[] pages;
    public GameObject assignmentsPage;

    private void Start()
    {
        if (ToAssignment)
        {
            ToAssignment = false;
            ShowPage(assignmentsPage);
        }
    }

    /// <summary>
    /// Shows a planet page (a classmate's) in place of the current page. The page is enabled
    /// afresh, so its OnEnable loads the planet it was just given even when it was already open.
    /// </summary>
    public void GoToPlanetPage(GameObject planet)
    {
        ShowPage(planet);
    }

    private void ShowPage(GameObject page)
    {
        foreach (GameObject other in pages)
        {
            other.SetActive(false);
        }
        page.SetActive(false);
        page.SetActive(true);
    }
}
