/*
 * Restyles a screen's background image, camera clear colour and backing image to match the current
 * subject. It runs once in Start and again whenever the static event on EventChangeBackground
 * fires, so enabling any EventChangeBackground object triggers a restyle here.
 */
using System.Collections.Generic;
using UnityEngine;
using EntityData;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ChangeBackGrounPlanet : MonoBehaviour
{
    public List<Sprite> sprites;
    public Image BackGround;
    public Camera camColor;
    public Image BackColor;

    // Start is called before the first frame update
    void Start()
    {
        // Subscribes before the first call, so the initial state and every later subject change
        // are both applied.
        EventChangeBackground.changeSubjectToChnageBackground += ChagneDesign;
        ChagneDesign();
    }

    void OnDestroy()
    {
        // Without this, the static delegate would keep calling this destroyed object on the next
        // event.
        EventChangeBackground.changeSubjectToChnageBackground -= ChagneDesign;
    }

    #region change Design
    private void ChagneDesign()
    {
        // Subjects 1, 2 and 3 pick sprites 0, 1 and 2, each with its own colour pair; each target
        // is optional and skipped when unset.
        switch (InformationSubscriber.SUBJECT_ID)
        {
            case 1:
                if (BackGround != null)
                    BackGround.sprite = sprites[0];
                if (camColor != null)
                    camColor.backgroundColor = HexColorManager.HexToColor("#B1E6F2");
                if (BackColor != null)
                    BackColor.color = HexColorManager.HexToColor("#7BD0E6");
                break;
            case 2:
                if (BackGround != null)
                    BackGround.sprite = sprites[1];
                if (camColor != null)
                    camColor.backgroundColor = HexColorManager.HexToColor("#F7E8A6");
                if (BackColor != null)
                    BackColor.color = HexColorManager.HexToColor("#F6D62D");
                break;
            case 3:
                if (BackGround != null)
                    BackGround.sprite = sprites[2];
                if (camColor != null)
                    camColor.backgroundColor = HexColorManager.HexToColor("#DAEAC6");
                if (BackColor != null)
                    BackColor.color = HexColorManager.HexToColor("#D9EBC5");
                break;
            // Any other subject id falls back to the subject 1 look.
            default:
                if (BackGround != null)
                    BackGround.sprite = sprites[0];
                if (camColor != null)
                    camColor.backgroundColor = HexColorManager.HexToColor("#B1E6F2");
                if (BackColor != null)
                    BackColor.color = HexColorManager.HexToColor("#7BD0E6");
                break;
        }
       
    }
    #endregion

 }
