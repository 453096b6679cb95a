/*
 * Hides the block for region number i, stored at regions[i - 2], so region 2 maps to regions[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetRegionStoreController : MonoBehaviour
{
    public GameObject[] regions;

    public void RemoveBlockFromRegion(int i)
    {
        regions[i - 2].SetActive(false);
    }

}
