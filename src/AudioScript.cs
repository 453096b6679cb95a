/*
 * Lowers the background music while a question clip plays. ChekcAudio starts this object's
 * AudioSource and raises a flag. Update then holds backGroundAudio at volume 0.2 until the clip
 * stops, restores 0.5 and clears the flag.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public GameObject backGroundAudio;
    GameObject QuestoinAudio;
    /// <summary>
    /// Static, so the flag is shared by every AudioScript instance.
    /// </summary>
    static bool isPlayAntherAudio = false;

    public void ChekcAudio()
    {
        QuestoinAudio = gameObject;
        QuestoinAudio.GetComponent<AudioSource>().Play();
        isPlayAntherAudio = true;
    }

    void Update()
    {
        if (isPlayAntherAudio && QuestoinAudio != null)
        {
            if (QuestoinAudio.GetComponent<AudioSource>().isPlaying)
            {
                backGroundAudio.GetComponent<AudioSource>().volume = 0.2f;
            }
            else
            {
                isPlayAntherAudio = false;
                backGroundAudio.GetComponent<AudioSource>().volume = 0.5f;
                QuestoinAudio = null;
            }
        }
    }
}
