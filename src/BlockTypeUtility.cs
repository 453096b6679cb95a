/*
 * Draws a number as place-value blocks. Start splits number into hundreds, tens and ones, and
 * instantiates that many prefabs under each group's parent. It then hides any group left without
 * children.
 */
using UnityEngine;

public class BlockTypeUtility : MonoBehaviour
{
    public GameObject hundredsPrefab;

    public GameObject tensPrefab;

    public GameObject onesPrefab;

    public Transform hundredsParent;

    public Transform tensParent;

    public Transform onesParent;

    public int number;

    // Start is called before the first frame update
    void Start()
    {
        // For 347 this gives hundreds 3, tens 4, ones 7, while 1234 gives 12 hundreds. A negative
        // number gives counts below zero, so no loop runs.
        int hundreds = number / 100;
        int tens = (number % 100) / 10;
        int ones = (number % 100) % 10;

        for (int i = 0; i < hundreds; i++)
        {
            GameObject block = Instantiate(hundredsPrefab);
            block.transform.SetParent(hundredsParent);
            // SetParent keeps the world transform by default, so the scale is reset to one in the
            // parent's space.
            block.transform.localScale = new Vector3(1, 1, 1);
        }

        for (int i = 0; i < tens; i++)
        {
            GameObject block = Instantiate(tensPrefab);
            block.transform.SetParent(tensParent);
            block.transform.localScale = new Vector3(1, 1, 1);
        }
        for (int i = 0; i < ones; i++)
        {
            GameObject block = Instantiate(onesPrefab);
            block.transform.SetParent(onesParent);
            block.transform.localScale = new Vector3(1, 1, 1);
        }

        DiableParent(hundredsParent);
        DiableParent(tensParent);
        DiableParent(onesParent);

    }

    private void DiableParent(Transform parent)
    {
        if (parent.childCount < 1)
        {
            parent.gameObject.SetActive(false);
        }
    }
}
