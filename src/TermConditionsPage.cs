using UnityEngine;

public class TermConditionsPage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Each time the page is shown, the shared header is set with the "TermPage" key.
    /// </summary>
    private void OnEnable()
    {
        TopInfoController.instance.SetData("TermPage", true);

    }


    // Update is called once per frame
    void Update()
    {

    }
}
