using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a Back button reference.
/// </summary>
public class EscapeAndroid : MonoBehaviour
{

    public Button SelectBack;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
    }
}
