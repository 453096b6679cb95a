/*
 * Holds one inspector-editable localisation entry: the target Text, an optional object to
 * reposition per language, both strings, and whether a language colour is applied, which defaults
 * to on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace adaptivitySubjects
{
    [System.Serializable]
    public class AdaptivityText
    {
        public Text txtBox;
        public GameObject adaptitvityOBjcet;
        public Vector2 ArabicPosition;
        public Vector2 EnglishPosition;
        public CallBy callBy;
        public string EnglishText = string.Empty;
        public string ArabicText = string.Empty;
        public bool isColor = true;
    }
}
