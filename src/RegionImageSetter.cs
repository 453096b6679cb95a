/*
 * Styles a region panel on enable from InformationSubscriber.SelectedStore, where values 1–3 index
 * the sprite arrays at 0–2 and choose one of three store colors. An opened panel colors both
 * texts, sets both number sprites and shows only the text object matching the current language.
 * Otherwise only the first text is colored. A store value outside 1–3 leaves the colors untouched,
 * while the sprite lookups still use SelectedStore − 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegionImageSetter : MonoBehaviour
{
    public Sprite[] regionImages;
    public Image image;
    public Image regionNumberImage;
    public Sprite[] regionsNumbersColored;
    public Text regionTextColor;
    public Text regionTextColor2;
    public Image regionNumberImage2;

    public GameObject arabicText;
    public GameObject englishText;

    public bool opened;

    private void OnEnable()
    {
        // SelectedStore is 1-based; store 2 uses regionImages[1].
        image.sprite = regionImages[InformationSubscriber.SelectedStore - 1];

        if (opened)
        {
            switch (InformationSubscriber.SelectedStore)
            {
                case 1:
                    regionTextColor.color = InformationSubscriber.storeIceColor;
                    regionTextColor2.color = InformationSubscriber.storeIceColor;
                    break;
                case 2:
                    regionTextColor.color = InformationSubscriber.storeAMathColor;
                    regionTextColor2.color = InformationSubscriber.storeAMathColor;
                    break;
                case 3:
                    regionTextColor.color = InformationSubscriber.storeMathColor;
                    regionTextColor2.color = InformationSubscriber.storeMathColor;
                    break;
            }

            // Both language texts are hidden first so exactly one is active after the check below.
            englishText.SetActive(false);
            arabicText.SetActive(false);
            regionNumberImage.sprite = regionsNumbersColored[InformationSubscriber.SelectedStore - 1];
            regionNumberImage2.sprite = regionsNumbersColored[InformationSubscriber.SelectedStore - 1];
            // The current language is compared with the integer value of
            // LeveledReadingService.Language.ARABIC.
            if (InformationSubscriber.Language == (int)LeveledReadingService.Language.ARABIC)
            {
                arabicText.SetActive(true);
            }
            else
            {
                englishText.SetActive(true);
            }
        }
        else
        {
            switch (InformationSubscriber.SelectedStore)
            {
                case 1:
                    regionTextColor.color = InformationSubscriber.storeIceColor;
                    break;
                case 2:
                    regionTextColor.color = InformationSubscriber.storeAMathColor;
                    break;
                case 3:
                    regionTextColor.color = InformationSubscriber.storeMathColor;
                    break;
            }
        }
    }
}
