using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the preset correct answer string when the screen starts.
/// </summary>
public class CorrectGraphFillController : MonoBehaviour {

    public PracticeEntity sceneObject;
    public string correctAnswer;
    // Use this for initialization
    void Start () {
        GetComponent<Text>().text = correctAnswer;
    }
	
	
}
