/*
 * Keeps a persistent object alive across scene loads and sends the player on to the scene named in
 * InformationSubscriber.NAME_SCENE_INTERACTIVITY. The static instance lets other scripts reach it,
 * and DestoryAnimation destroys the persistent object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BlackHoleManager : MonoBehaviour
{
    #region Singleton
    public static BlackHoleManager instance;
    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(DontDestoyrOnLoadObject);
    }

    #endregion
    public GameObject DontDestoyrOnLoadObject;
    public void GoToInterActivity()
    {
        // A screen whose diagonal is larger than 7.5 inches counts as a tablet.
        var isTablet = SceneLoader.DeviceDiagonalSizeInInches() > 7.5f;
        if (InformationSubscriber.NAME_SCENE_INTERACTIVITY.Contains("LogIn") ||
            InformationSubscriber.NAME_SCENE_INTERACTIVITY.Contains("StoryTemplateManager")
            || InformationSubscriber.NAME_SCENE_INTERACTIVITY.Contains("StoryTemplateManagerPT")
            || InformationSubscriber.NAME_SCENE_INTERACTIVITY.Contains("ManagerTemplate")
            || InformationSubscriber.NAME_SCENE_INTERACTIVITY.Contains("PlacementTest"))
        {
            // On smaller screens the matching scene names get a "Mobile" suffix, so
            // "PlacementTest" loads "PlacementTestMobile".
            if (!isTablet)
                InformationSubscriber.NAME_SCENE_INTERACTIVITY += "Mobile";
        }
        // Any exception while loading falls back to the "ManagerTemplate" scene.
        try
        {
            SceneManager.LoadScene(InformationSubscriber.NAME_SCENE_INTERACTIVITY);
        }
        catch (Exception e)
        {
            if (e.Message != null)
            {
                UnityEngine.Debug.Log("Error when load Activity Scene ");
            }
            SceneManager.LoadScene("ManagerTemplate");
        }
    }
    public void DestoryAnimation()
    {
        Destroy(DontDestoyrOnLoadObject);
    }
}
