using System.Collections;
using UnityEngine;

/// <summary>
/// The page's status bar (the coins and diamonds counters). AutoOpen shows it for openSeconds
/// after a reward, then closes it again.
/// </summary>
public class StatusBarController : MonoBehaviour
{
    public GameObject statusBar;
    public float openSeconds = 2f;

    public void AutoOpen()
    {
        StopAllCoroutines();
        StartCoroutine(OpenForAWhile());
    }

    private IEnumerator OpenForAWhile()
    {
        statusBar.SetActive(true);
        yield return new WaitForSeconds(openSeconds);
        statusBar.SetActive(false);
    }
}
