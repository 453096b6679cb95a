using UnityEngine;

/// <summary>
/// The spinner shown while questions and story pages download. One per scene; the question and
/// story states reach it through instance. audioLoadingPrefab is the small spinner the audio
/// buttons put on themselves while their clip downloads.
/// </summary>
public class LoadingIndicator : MonoBehaviour
{
    public static LoadingIndicator instance;

    public GameObject loadingPanel;
    public GameObject audioLoadingPrefab;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        loadingPanel.SetActive(true);
    }

    public void Hide()
    {
        loadingPanel.SetActive(false);
    }
}
