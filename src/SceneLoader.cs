using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens a scene in the layout that fits the device: scenes that have a phone variant (the
/// "...Mobile" names BackGroundMusic and BlackHoleManager know) are opened as that variant when
/// the screen diagonal is 7.5 inches or less, as BlackHoleManager decides for its own list.
/// </summary>
public static class SceneLoader
{
    static readonly List<string> scenesWithMobileVariant = new List<string>
    {
        "HelpMode", "LogIn", "PlanetPage", "BookShelf", "PlacementTest", "ManagerTemplate",
        "StoryTemplateManager", "StoryTemplateManagerPT", "SpaceShooting"
    };

    public static void LoadScene(string sceneName)
    {
        var isTablet = DeviceDiagonalSizeInInches() > 7.5f;
        if (!isTablet && scenesWithMobileVariant.Contains(sceneName))
        {
            sceneName += "Mobile";
        }
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// The screen diagonal in inches, from its size in pixels and its dpi. Unity reports dpi 0 when
    /// the device doesn't tell it; the diagonal is then infinite and the tablet layout is kept.
    /// </summary>
    public static float DeviceDiagonalSizeInInches()
    {
        float width = Screen.width / Screen.dpi;
        float height = Screen.height / Screen.dpi;
        return Mathf.Sqrt(width * width + height * height);
    }
}
