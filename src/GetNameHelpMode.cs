/*
 * Shows the student's name: only the first space-separated word of the Arabic name, so "X Y" gives
 * "X", or the plain Name when no Arabic name is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetNameHelpMode : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!string.IsNullOrEmpty(InformationSubscriber.ArabicName))
        {
            string[] splitArabicName = InformationSubscriber.ArabicName.Split(' ');
            ArabicFixer.CheckLanguage(GetComponent<Text>(), splitArabicName[0], 5, true, true, true);
        }
        else {
            GetComponent<Text>().text = InformationSubscriber.Name;
        }
	}

}
