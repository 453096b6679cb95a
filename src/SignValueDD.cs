using UnityEngine;

public class SignValueDD : MonoBehaviour
{
    /// <summary>
    /// This is the key a drop slot is matched on. It is compared with an answer's
    /// correctAnswerText.
    /// </summary>
    public string value;

    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {

    }
}
