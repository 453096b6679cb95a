/*
 * Gives every child image of this object the same answer-button sprite, chosen by the static text
 * length. The length bands are under 6, 6–17, 18–29, 30–49 and 50 or more, mapping to sprite
 * indices 0 to 4. For example, lengthText 20 falls in 18–29 and uses SpriteAnswerButton[2]. The
 * array therefore needs five sprites, and lengthText must be set before FetchSpriteButton runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicSprite : MonoBehaviour
{

    public static int lengthText;
    public Sprite[] SpriteAnswerButton;
    public static DynamicSprite instance;

    private void Awake()
    {
        instance = this;
    }
    public void FetchSpriteButton()
    {
        foreach (Transform child in this.transform)
        {
            if (lengthText < 6)
            {
                ManagerAnswerButton.SpriteSubject(child.GetComponent<Image>(), SpriteAnswerButton[0]);
            }
            else if (lengthText >= 6 && lengthText < 18)
            {
                ManagerAnswerButton.SpriteSubject(child.GetComponent<Image>(), SpriteAnswerButton[1]);
            }
            else if (lengthText >= 18 && lengthText < 30)
            {
                ManagerAnswerButton.SpriteSubject(child.GetComponent<Image>(), SpriteAnswerButton[2]);
            }
            else if (lengthText >= 30 && lengthText < 50)
            {
                ManagerAnswerButton.SpriteSubject(child.GetComponent<Image>(), SpriteAnswerButton[3]);
            }
            else if (lengthText >= 50)
            {
                ManagerAnswerButton.SpriteSubject(child.GetComponent<Image>(), SpriteAnswerButton[4]);
            }
        }
    }
}
