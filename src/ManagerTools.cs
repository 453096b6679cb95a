/*
 * Spawns a measuring tool from the given prefab as a sibling of this object. It first destroys any
 * tool it spawned before, so at most one exists at a time.
 */
using UnityEngine;

public class ManagerTools : MonoBehaviour {

    public static bool ACTIVE_TOOLS = false;
    private GameObject tool;


    public void RulerTools(GameObject objectPrefab)
    {
        if (tool != null)
        {
            Destroy(tool);
        }
        tool = Instantiate(objectPrefab);
        tool.transform.SetParent(this.gameObject.transform.parent, false);
    }

    public void ProtractorTools(GameObject objectPrefab)
    {
        if (tool != null)
        {
            Destroy(tool);
        }
        tool = Instantiate(objectPrefab);
        tool.transform.SetParent(this.gameObject.transform.parent, false);
    }
}
