using UnityEngine;
using UnityEngine.UI;
using EntityData;
using Newtonsoft.Json;

/// <summary>
/// Responsible for change closed regions image(background image) by geting the last visited region
/// </summary>
public class ClosedRegions : MonoBehaviour
{
    public Sprite[] backgrounds;
    public Image image;

    private void OnEnable()
    {
        // SelectedRegion is 1-based, so region 1 uses backgrounds[0].
        image.sprite = backgrounds[(InformationSubscriber.SelectedRegion - 1)];

    }
}
