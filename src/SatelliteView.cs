using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages the satellite view
/// </summary>
public class SatelliteView : MonoBehaviour
{

    public Text assignmentCounterText;
    public int subjectId;

    /// <summary>
    /// Sets assignment value
    /// </summary>
    /// <param name="counter">assignment count</param>
    public void SetValues(int counter)
    {
        assignmentCounterText.text = counter.ToString();
    }

    /// <summary>
    /// Sets the subject id based on region.
    /// </summary>
    public void OnClick()
    {
        // subjectId is set per instance in the inspector and stored for the next scene.
        InformationSubscriber.SUBJECT_ID = subjectId;
    }
}
