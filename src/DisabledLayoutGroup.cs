/*
 * Turns off this object's HorizontalLayoutGroup 1.5 seconds after Start, so the children keep the
 * positions it last gave them.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisabledLayoutGroup : MonoBehaviour
{
    private void Start()
    {
        Invoke("DisabledGroup", 1.5f);
    }
    void DisabledGroup()
    {
        gameObject.GetComponent<HorizontalLayoutGroup>().enabled = false;
    }
}
