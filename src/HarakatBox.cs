/*
 * Acts as one drop target with upper, centre and lower slots for the mark dragged through
 * DragDropHarakat.DragedObject. A drop is accepted only when the dragged option's flags suit the
 * slot. The box then hides its slot images, makes the source option transparent, places a clone at
 * the slot and records the clone's id as SelectedHarakahIndex. LetterClicked undoes this, and the
 * controllers compare SelectedHarakahIndex with the CorrectHarakahIndex they assign.
 */
using UnityEngine;
using UnityEngine.UI;

public class HarakatBox : MonoBehaviour
{
    public GameObject BoxUp;
    public GameObject BoxCenter;
    public GameObject BoxDown;
    /// <summary>
    /// The clone currently shown in this box; LetterClicked destroys it.
    /// </summary>
    private GameObject colonHarakah;
    /// <summary>
    /// 0 means nothing is placed; LetterClicked resets it to 0.
    /// </summary>
    public int SelectedHarakahIndex;
    /// <summary>
    /// The controllers overwrite this; if left at -1 it never equals an empty selection of 0.
    /// </summary>
    public int CorrectHarakahIndex = -1;

    public void DropUp()
    {
        if (DragDropHarakat.DragedObject == null)
        {
            return;
        }
        // Only options flagged both isHarakah and UpHarakah go to the upper slot; DropDown takes
        // isHarakah without UpHarakah, and DropCenter takes the rest.
        if (!DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah)
            return;

        if (!DragDropHarakat.DragedObject.GetComponent<HarakahObject>().UpHarakah)
            return;
        ShowBoxs(false);
        // Alpha 0 hides the source option while its clone sits in the box; the colour channels are
        // kept.
        DragDropHarakat.DragedObject.GetComponent<Image>().color =
            HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);
        // The clone is parented to this box, so it moves with it, and it carries the source's
        // HarakahObject id.
        colonHarakah = Instantiate(DragDropHarakat.DragedObject, transform);
        colonHarakah.transform.position = BoxUp.transform.position;
        SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
    }

    public void DropDown()
    {
        if (DragDropHarakat.DragedObject == null)
        {
            return;
        }
        if (!DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah)
            return;

        if (DragDropHarakat.DragedObject.GetComponent<HarakahObject>().UpHarakah)
            return;
        ShowBoxs(false);
        DragDropHarakat.DragedObject.GetComponent<Image>().color =
            HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);
        colonHarakah = Instantiate(DragDropHarakat.DragedObject, transform);
        colonHarakah.transform.position = BoxDown.transform.position;
        SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
    }

    public void DropCenter()
    {
        if (DragDropHarakat.DragedObject == null)
        {
            return;
        }
        if (DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah)
            return;
        ShowBoxs(false);
        DragDropHarakat.DragedObject.GetComponent<Image>().color =
            HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);
        colonHarakah = Instantiate(DragDropHarakat.DragedObject, transform);
        colonHarakah.transform.position = BoxCenter.transform.position;
        SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
    }

    public void CheckPostionHaraka()
    {
        print("Check Postiont Haraka");
        // Unlike the Drop methods, each branch also needs its slot images still enabled, so a box
        // already filled (images hidden by ShowBoxs(false)) refuses a second placement until
        // LetterClicked.
        if (DragDropHarakat.DragedObject != null)
            if (!DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah && CheckCenterBox())
            {
                ShowBoxs(false);
                DragDropHarakat.DragedObject.GetComponent<Image>().color =
                    HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);
                // Here the clone is parented to the slot itself rather than to the box.
                colonHarakah = Instantiate(DragDropHarakat.DragedObject, BoxCenter.transform);
                colonHarakah.transform.position = BoxCenter.transform.position;
                SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
            }
            else if (DragDropHarakat.DragedObject.GetComponent<HarakahObject>().UpHarakah &&
                     DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah && CheckBox())
            {
                ShowBoxs(false);
                DragDropHarakat.DragedObject.GetComponent<Image>().color =
                    HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);

                colonHarakah = Instantiate(DragDropHarakat.DragedObject, BoxUp.transform);
                colonHarakah.transform.position = BoxUp.transform.position;
                SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
            }
            else if (!DragDropHarakat.DragedObject.GetComponent<HarakahObject>().UpHarakah &&
                     DragDropHarakat.DragedObject.GetComponent<HarakahObject>().isHarakah && CheckBox())
            {
                ShowBoxs(false);
                DragDropHarakat.DragedObject.GetComponent<Image>().color =
                    HideColor(DragDropHarakat.DragedObject.GetComponent<Image>().color);
                colonHarakah = Instantiate(DragDropHarakat.DragedObject, BoxDown.transform);
                colonHarakah.transform.position = BoxDown.transform.position;
                SelectedHarakahIndex = colonHarakah.GetComponent<HarakahObject>().id;
            }
    }

    private Color HideColor(Color spriteColor)
    {
        return new Color(spriteColor.r, spriteColor.g, spriteColor.b, 0);
    }

    private bool CheckBox()
    {
        // Needs both the upper and the lower slot images enabled; a placed mark disables them.
        if (BoxUp.GetComponent<Image>().enabled && BoxDown.GetComponent<Image>().enabled)
            return true;

        return false;
    }

    private bool CheckCenterBox()
    {
        // BoxCenter is optional; a missing one counts as unavailable.
        if (BoxCenter &&
            BoxCenter.GetComponent<Image>().enabled)
            return true;

        return false;
    }

    public void LetterClicked()
    {
        ShowBoxs(true);
        Destroy(colonHarakah);
        SelectedHarakahIndex = 0;
        // Overrides the false that ShowBoxs(true) just set, so the emptied box still receives
        // pointer events.
        GetComponent<Image>().raycastTarget = true;
    }

    private void ShowBoxs(bool isShow)
    {
        if (BoxUp)
            BoxUp.GetComponent<Image>().enabled = isShow;
        if (BoxCenter)
            BoxCenter.GetComponent<Image>().enabled = isShow;
        if (BoxDown)
            BoxDown.GetComponent<Image>().enabled = isShow;

        // When the slots are hidden after a drop, the box's own Image takes pointer events; when
        // they are shown, it lets events through to the slots.
        GetComponent<Image>().raycastTarget = !isShow;
    }

    public void CreateHarakah(GameObject harakah)
    {
        ShowBoxs(false);

        // Places a clone at the upper slot without changing SelectedHarakahIndex or hiding the
        // source option.
        colonHarakah = Instantiate(harakah, transform);
        colonHarakah.transform.position = BoxUp.transform.position;
    }
}
