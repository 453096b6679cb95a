using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The badge on the moon counting the assigned stories still to read (RefreshData).
/// </summary>
public class MoonAssignmentCounter : MonoBehaviour
{
    public Text counterText;

    public void SetData(int count)
    {
        counterText.text = count.ToString();
    }
}
