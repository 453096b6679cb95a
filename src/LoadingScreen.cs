using UnityEngine;

/// <summary>
/// Script of the Loading and LoadingQuestion scenes. Callers put the name of the scene to open in
/// NamePlanet and load one of these scenes; several set it right after SceneManager.LoadScene,
/// which works because a scene load only happens at the end of the frame. Start opens that scene
/// through SceneLoader, which picks its phone variant on small screens.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
    public static string NamePlanet;

    void Start()
    {
        SceneLoader.LoadScene(NamePlanet);
    }
}
