/*
 * Groups four Sprite references that Unity serializes as one nested value.
 */
using UnityEngine;

[System.Serializable]
public class SpriteButton
{
    public Sprite SpriteIdel; 
    public Sprite SpriteSelect; 
    public Sprite SpriteCorrect; 
    public Sprite SpriteWrong;
}
