using UnityEngine;

public class SceneTransitioner : MonoBehaviour
{
    public string sceneName;

	/// <summary>
	/// Loads the scene  based on <see cref="sceneName"/>.
	/// </summary>
    public void MoveToScene()
	{
        // sceneName comes from the inspector and is passed unchanged to SceneLoader.
        SceneLoader.LoadScene(sceneName);
    }
}
