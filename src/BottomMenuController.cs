/*
 * Highlights the bottom menu entry whose button object name matches the given name and dims all
 * the others.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BottomMenuController : MonoBehaviour {
    public List<MenuButton> menuButton;
	



    public void CheckButton(string nameButton)
    {
        foreach(MenuButton mbutton in menuButton)
        {
            // The matched entry gets its full sprite and label colour #36ACE0; every other entry
            // gets its empty sprite and #1D5D7F.
            mbutton.menuButton.image.sprite = mbutton.menuButton.name == nameButton ? mbutton.FullSprite : mbutton.EmptySprite;
            mbutton.nameButton.color = mbutton.menuButton.name == nameButton ? HexColorManager.HexToColor("#36ACE0") : HexColorManager.HexToColor("#1D5D7F");
        }
    }
}
