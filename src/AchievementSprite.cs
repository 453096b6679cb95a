/*
 * Serializable record linking an achievement name and level to its icon sprite.
 */
using UnityEngine;


[System.Serializable]
public class AchievementSprite
{
    public string name;
    public string achievementIconName;
    public Sprite achievementSprite;
    public int Level;
}
