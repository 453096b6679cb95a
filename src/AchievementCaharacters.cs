using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the UI references for one achievement character.
/// </summary>
public class AchievementCaharacters : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public string NameCharacter;
    public Image IMGCharacter;
    public Text DescriptionCharacter;
}
