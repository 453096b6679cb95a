/*
 * Serializable menu entry: a button, its empty and full sprites, and its label.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct MenuButton {
    public Button menuButton;
    public Sprite EmptySprite;
    public Sprite FullSprite;
    public Text nameButton;
}
