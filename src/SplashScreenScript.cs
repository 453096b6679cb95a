/*
 * Fades out a splash image and a sibling image, then hands control to the login page. Start
 * disables LoginPage and the EventSystem, so neither login logic nor input runs during the fade.
 * When alpha reaches zero both are enabled again and the splash's parent object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SplashScreenScript : MonoBehaviour
{
    Image uiImage;
    Image uiChild;
    Canvas parentCanvas;
    public float fadeTime;

    public GameObject loginPage;
    public GameObject eventSystem;


    // Use this for initialization
    void Start()
    {
        loginPage.GetComponent<LoginPage>().enabled = false;
        eventSystem.SetActive(false);
        parentCanvas = GetComponentInParent<Canvas>();
        uiImage = GetComponent<Image>();
        // This is the parent's first child, which is this same object when it sits first among its
        // siblings.
        uiChild = transform.parent.GetChild(0).GetComponent<Image>();
        StartCoroutine(CycleImages());
    }

    IEnumerator CycleImages()
    {
        // Alpha drops by deltaTime / fadeTime each frame, so with fadeTime 2 at 60 fps it falls
        // about 0.0083 per frame and ends after about 2 seconds. A fadeTime of 0 makes the step
        // infinite, so the loop ends after one frame at full alpha.
        for (var alpha = 1f; alpha > 0; alpha -= Time.deltaTime / fadeTime)
        {
            uiImage.color = new Color(uiImage.color.r, uiImage.color.g, uiImage.color.b, alpha);
            uiChild.color = new Color(uiChild.color.r, uiChild.color.g, uiChild.color.b, alpha);
            yield return null;
        }

        loginPage.GetComponent<LoginPage>().enabled = true;
        eventSystem.SetActive(true);
        Destroy(transform.parent.gameObject);
        print("Finish Fade Out");

    }
}
