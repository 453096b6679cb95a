/*
 * Plays a list of clips alongside freeze answer objects, both kept in static lists shared by every
 * instance. AudioAnswers sorts the objects by sibling index, highest first. waitDelay then pairs
 * object i with clip i, stops at the shorter list, and shows the object's "HighLight" child while
 * its clip plays plus one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ReadFreezeObjectController : MonoBehaviour
{
    GameObject HighLight;

    void Start()
    {
    }
    public static List<GameObject> freezeGameObject = new List<GameObject>();
    public static List<AudioClip> audiosClips = new List<AudioClip>();
    public void AudioAnswers()
    {
        freezeGameObject.Sort(delegate (GameObject x, GameObject y)
        {
            return y.transform.GetSiblingIndex().CompareTo(x.transform.GetSiblingIndex());
        });
       
        StartCoroutine(waitDelay(audiosClips));
    }
    IEnumerator waitDelay(List<AudioClip> audioClip)
    {
        for (int i = 0; i < freezeGameObject.Count && i < audioClip.Count; i++)
        {
            Transform highLightTransform = freezeGameObject[i].transform.Find("HighLight");
            HighLight = highLightTransform != null ? highLightTransform.gameObject : null;
            if (HighLight != null)
            {
                HighLight.SetActive(true);
                // Each showing lowers the highlight canvas's sorting order by one, so repeated
                // runs keep lowering it.
                HighLight.GetComponent<Canvas>().sortingOrder = HighLight.GetComponent<Canvas>().sortingOrder - 1;
            }
            try
            {
                GetComponent<AudioSource>().clip = audioClip[i];
            }
            catch (System.NullReferenceException ex)
            {
                print(ex.Message);
            }
            GetComponent<AudioSource>().Play();
            BackGroundMusic.CheckAudio(gameObject);
            yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length + 1);
            if (HighLight != null)
            {
                HighLight.SetActive(false);
            }
        }
    }
}
