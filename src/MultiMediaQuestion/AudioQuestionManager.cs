/*
 * Plays or stops the clip on this object's AudioSource when the object is clicked. Every method
 * does nothing while no clip is assigned.
 */
using UnityEngine;

namespace MultiMediaQuestion
{
    [RequireComponent(typeof(AudioSource))]
    public class AudioQuestionManager : MonoBehaviour
    {
        /// <summary>
        /// Tracks whether the last click started playback; it is not cleared when a clip ends by
        /// itself.
        /// </summary>
        private bool isPlay;
        public void PlayAudio()
        {
            if (GetComponent<AudioSource>().clip != null)
            {
                GetComponent<AudioSource>().Play();
                BackGroundMusic.CheckAudio(gameObject);
            }

        }
        public void StopAudio()
        {
            if (GetComponent<AudioSource>().clip != null)
            {
                GetComponent<AudioSource>().Stop();

            }
        }
        public void OnClickAudio()
        {
            if (GetComponent<AudioSource>().clip != null)
            {
                // When the clip has finished, isPlay is still true but isPlaying is false, so the
                // next click plays again instead of stopping.
                if (!isPlay || !GetComponent<AudioSource>().isPlaying)
                {
                    PlayAudio();
                    isPlay = true;
                }
                else if (GetComponent<AudioSource>().isPlaying)
                {
                    StopAudio();
                    isPlay = false;
                }
            }
        }
    }
}
