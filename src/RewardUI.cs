/*
 * Each time the header is enabled it fills in the selected child's name, class and subject, coins,
 * diamonds and avatar. Any field without an assigned component is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardUI : MonoBehaviour {
    public Text UserName, ClassName,Coins,Diamonds;
    public Image avatar;
    public Sprite[] Avatars = new Sprite[0];

    private void OnEnable()
    {
        if (UserName != null)
        {
            UserName.text = Translater.IsArabic ? ArabicFixer.Fix(InfoData.SelectedChild.ARABIC_FULL_NAME) : ArabicFixer.Fix(InfoData.SelectedChild.FIRST_NAME);
        }
        if (ClassName != null)
        {
            ClassName.text = "Class " + InfoData.SelectedChild.HOMEROOM + " - " + CheckSubject();
        }
        if (Coins != null)
        {
            Coins.text =InfoData.SelectedChild.COINS.ToString();
        }
        if (Diamonds != null)
        {
            Diamonds.text = InfoData.SelectedChild.DIAMONDS.ToString();
        }
        if(avatar!=null)
        {
            // An empty avatar falls back to number 1, which is the first sprite; a value of "3"
            // selects Avatars[2].
            if (!string.IsNullOrEmpty(InfoData.SelectedChild.AVATAR.ToString()))
            {
                avatar.sprite = UpdateImage(int.Parse(InfoData.SelectedChild.AVATAR.ToString()));


            }
            else
            {
                avatar.sprite = UpdateImage(1);
            }
            
        }
        
    }
    private Sprite UpdateImage(int index)
    {
        // Avatar numbers start at 1, so the array index is one lower.
        return Avatars[index-1];
    }
    private string CheckSubject()
    {
        // Subject ids 1 to 3 map to English subject labels. Any other id gives an empty string, so
        // the class text ends in " - ".
        switch (InfoData.SUBJECT_ID)
        {
            case 1:
                return "Arabic";
            case 2:
                return "Arabic Math";
            case 3:
                return "Math";
            default:
                return string.Empty;
        }
    }
}
