/*
 * Shows the Arabic or English sprite on the attached Image according to
 * InformationSubscriber.Language. It does this at start, on each enable, and every frame while the
 * shared SWITCH_LANGUAGE flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerLanguage : MonoBehaviour
{
    public Sprite ArabicLanguage;
    public Sprite EnglishLanguage;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Image>().sprite = InformationSubscriber.Language == Language.English ? EnglishLanguage : ArabicLanguage;
    }

    private void OnEnable()
    {
        gameObject.GetComponent<Image>().sprite = InformationSubscriber.Language == Language.English ? EnglishLanguage : ArabicLanguage;
    }



    void Update()
    {

        // Each frame the flag is set starts another stop coroutine. The first one to finish, one
        // second later, clears the flag for every listener.
        if (InformationSubscriber.SWITCH_LANGUAGE)
        {

            gameObject.GetComponent<Image>().sprite = InformationSubscriber.Language == Language.English? EnglishLanguage : ArabicLanguage;

            StartCoroutine(stop());
        }

    }

    IEnumerator stop()
    {
        yield return new WaitForSeconds(1);
        InformationSubscriber.SWITCH_LANGUAGE = false;
        StopCoroutine(stop());
    }
}
