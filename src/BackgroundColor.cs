/*
 * On each enable, tints this object's Image with the subject color that matches
 * InformationSubscriber.SelectedStore (1, 2 or 3); other values leave the color unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundColor : MonoBehaviour {

    private void OnEnable()
    {
        Image bg = GetComponent<Image>();
        switch (InformationSubscriber.SelectedStore)
        {
            case 1:
                bg.color = InformationSubscriber.arabicColor;
                break;
            case 2:
                bg.color = InformationSubscriber.arabicMathColor;
                break;
            case 3:
                bg.color = InformationSubscriber.mathColor;
                break;
        }
    }
}
