/*
 * Shows a message object from a button and lays out the object named MultiAnswerCheck when it is
 * enabled. OnButtonClick activates an inactive prefab and fills its first child Text with a
 * settings message, in English or Arabic depending on the subject, with the matching font. A
 * prefab that is already active is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPrefab : MonoBehaviour
{
    public void OnButtonClick(GameObject prefab)
    {
        if (!prefab.activeInHierarchy)
        {
            prefab.SetActive(true);

            // Only the Arabic text goes through ArabicFixer.Fix; only the English branch resets
            // the style to Normal.
            if (InformationSubscriber.SUBJECT_ID == (int)LANGUAG_TYPE.ENG)
            {
                prefab.GetComponentInChildren<Text>().text = AppSettings.Data_Settings["CHECKMSG_E"];
                prefab.GetComponentInChildren<Text>().font = Resources.Load<Font>("Font/DroidKufi-Bold");
                prefab.GetComponentInChildren<Text>().fontStyle = FontStyle.Normal;
            }
            else
            {
                prefab.GetComponentInChildren<Text>().text = ArabicFixer.Fix(AppSettings.Data_Settings["CHECKMSG_A"], true, true, true);
                prefab.GetComponentInChildren<Text>().font = Resources.Load<Font>("Font/NassimArabic-Bold");
            }

        }
        else
            return;
    }

    void OnEnable()
    {
       CheckMultiAnswer();
    }

    void CheckMultiAnswer()
    {
        if (gameObject.name == "MultiAnswerCheck")
        {
            // Screens under 7.5 inches keep the current x and are resized; larger ones are moved
            // to x 0.
            if (SceneLoader.DeviceDiagonalSizeInInches() < 7.5f)
            {
                GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, -608);
                // The sizeDelta set two lines below overrides the native size, so the final size
                // is 250 by 200.
                GetComponent<Image>().SetNativeSize();
                GetComponentInChildren<Text>().resizeTextMaxSize = 60;
                GetComponent<RectTransform>().sizeDelta = new Vector2(250, 200);
            }
            else
            {
                GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -608, 0);
            }
        }
    }
}
