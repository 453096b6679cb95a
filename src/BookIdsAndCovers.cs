using UnityEngine;

/// <summary>
/// The cover art of the stories, set in the scene: covers[i] is the cover of story storyIds[i].
/// </summary>
public class BookIdsAndCovers : MonoBehaviour
{
    public int[] storyIds;
    public Sprite[] covers;

    /// <summary>The cover of a story; null when the story has none here.</summary>
    public Sprite GetCover(int storyId)
    {
        for (int i = 0; i < storyIds.Length; i++)
        {
            if (storyIds[i] == storyId)
                return covers[i];
        }
        return null;
    }
}
