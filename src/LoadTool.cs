/*
 * Loads the prefab in Resources/Tools whose name is the ToolName text and instantiates it; on
 * success that name is stored in ScreenShoot.ImagName.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadTool : MonoBehaviour {
    
    public Text ToolName;

    public void ActiveTool()
    {
        GameObject tool = Resources.Load("Tools/" + ToolName.text) as GameObject;
        // This fails when no prefab of that name exists; the result of Instantiate is checked in
        // the same condition.
        if (tool && Instantiate(tool))
        {
            ScreenShoot.ImagName = ToolName.text;
            print("Tool was loaded successfully");
        }
        else
        {
            print("Ther is an error with loading tool");
        }
    }
}
