/*
 * Localises one Text from the stored Language preference, choosing its text, font, style and size
 * cap. This happens at start, on enable, and while the static SWITCH_LANGUAGE flag is raised. The
 * flag is shared by every instance, so one setter refreshes all of them until the first stop
 * coroutine clears it 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolriRia
{
    public class ManagerLanguageText : MonoBehaviour
    {
        public string ArabicLanguage;
        public string EnglishLanguage;

        /// <summary>
        /// When true, the chosen size is also written to fontSize; otherwise only
        /// resizeTextMaxSize, the best-fit cap, changes.
        /// </summary>
        public bool AsFontSize;

        public static bool SWITCH_LANGUAGE = false;

        public int ArabicSize = 140;
        public int EnglishSize = 200;

        void Start()
        {
            CheckLanguage();
        }

        private void OnEnable()
        {
            CheckLanguage();
        }

        private void Update()
        {
            if (SWITCH_LANGUAGE)
            {
                CheckLanguage();
                StartCoroutine(stop());
            }

        }

        private void CheckLanguage()
        {
            // Preference value 2 means English; any other value, including the 0 returned for an
            // unset key, renders Arabic.
            if (PlayerPrefs.GetInt("Language") == 2)
            {
                gameObject.GetComponent<Text>().text = EnglishLanguage;
                gameObject.GetComponent<Text>().font = Resources.Load<Font>(@"Font/Comic Sans MS");
                gameObject.GetComponent<Text>().fontStyle = FontStyle.Normal;
                gameObject.GetComponent<Text>().resizeTextMaxSize = EnglishSize;
                if (AsFontSize)
                {
                    gameObject.GetComponent<Text>().fontSize = EnglishSize;
                }

            }
            else
            {
                gameObject.GetComponent<Text>().text = ArabicFixer.Fix(ArabicLanguage, false, true, true);
                gameObject.GetComponent<Text>().font = Resources.Load<Font>(@"Font/AdobeArabic-Bold");
                gameObject.GetComponent<Text>().fontStyle = FontStyle.Bold;


                gameObject.GetComponent<Text>().resizeTextMaxSize = ArabicSize;
                if (AsFontSize)
                {
                    gameObject.GetComponent<Text>().fontSize = ArabicSize;
                }

            }
        }

        IEnumerator stop()
        {
            yield return new WaitForSeconds(0.1f);
            SWITCH_LANGUAGE = false;
            // StopAllCoroutines also ends the extra stop coroutines that Update started on later
            // frames of the same window.
            StopAllCoroutines();
        }
    }
}
