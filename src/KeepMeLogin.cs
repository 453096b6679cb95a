/*
 * Keeps a Toggle in step with the "KeepLogin" PlayerPrefs integer, where 1 means on and any other
 * value means off. OnEnable reads the stored value and ReadStatusLogin writes it back after the
 * user toggles. Both also tint the first child when on and anchor it right in Arabic and left in
 * English.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeepMeLogin : MonoBehaviour
{
    private void OnEnable()
    {
        GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("KeepLogin") == 1;
        ChangeColor();
    }

    public void ReadStatusLogin()
    {
        PlayerPrefs.SetInt("KeepLogin", GetComponent<Toggle>().isOn ? 1 : 0);
        ChangeColor();
        print("Change status " + PlayerPrefs.GetInt("KeepLogin"));
    }

    void ChangeColor()
    {
        transform.GetChild(0).GetComponent<Image>().color = GetComponent<Toggle>().isOn ? HexColorManager.HexToColor("275973") :Color.white;             
        if(Translater.IsArabic)
            ChangeRotaion(1);
        else
            ChangeRotaion(0);
    }

    void ChangeRotaion(int rotaionIndex)
    {
        // Anchors and pivot share one x value, so 1 pins the child to the right edge and 0 to the
        // left, vertically centred in both cases.
        transform.GetChild(0).GetComponent<RectTransform>().anchorMax = new Vector2(rotaionIndex, 0.5f);
        transform.GetChild(0).GetComponent<RectTransform>().anchorMin = new Vector2(rotaionIndex, 0.5f);
        transform.GetChild(0).GetComponent<RectTransform>().pivot = new Vector2(rotaionIndex, 0.5f);
    }

}
