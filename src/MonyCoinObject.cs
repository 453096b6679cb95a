/*
 * Serializable record holding a sprite, a float value and a string.
 */
using UnityEngine;

[System.Serializable]
public class MonyCoinObject 
{
    public Sprite img;
    public float val;
    /// <summary>
    /// Starts empty, not null.
    /// </summary>
    public string url = string.Empty;
}
