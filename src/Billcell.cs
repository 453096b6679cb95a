/*
 * Shows one bill row made of an image, a description and a price. BillQCell and BillACell add
 * nothing, but BillController looks cells up by these types to tell question rows from answer
 * rows. CreateCell hides the parent object of each part whose content is missing, hides any part
 * whose flag is false, sets isTrue for answer checking, and finally activates the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class BillACell : BillCell
{
}
public class BillCell : QACell
{
    public Image img;
    public Text desc;
    public Text price;

    /// <summary>
    /// With one argument, C# picks this exact overload over the one with optional parameters.
    /// </summary>
    public void CreateCell(BillItemObject cell)
    {
        CreateCell(cell, false, true, true, true);
    }
    public void CreateCell(BillItemObject cell, bool colorTrue)
    {
        CreateCell(cell, colorTrue, true, true, true);
    }
    public void CreateCell(BillItemObject cell, bool colorTrue = false, bool isImg = true, bool isDesc = true, bool isPrice = true)
    {
        // isTrue is true only when isCorrect is exactly 1.
        isTrue = cell.isCorrect == 1 ? true : false;
        if (cell.img != null)
        {
            img.sprite = cell.img;
        }
        else
            img.transform.parent.gameObject.SetActive(false);

        // desc and price must be non-null because Trim is called on them; a value made only of
        // whitespace counts as empty and hides its part.
        if (!string.IsNullOrEmpty(cell.desc.Trim()))
        {
            ArabicFixer.CheckLanguage(desc, cell.desc.Trim(), InformationSubscriber.SUBJECT_ID, true, true, false);
        }
        else
            desc.transform.parent.gameObject.SetActive(false);

        if (!string.IsNullOrEmpty(cell.price.Trim()))
        {
            ArabicFixer.CheckLanguage(price, cell.price.Trim(), InformationSubscriber.SUBJECT_ID, true, true, false);
        }
        else
            price.transform.parent.gameObject.SetActive(false);
        // These flags can only hide parts. A part already hidden for empty content stays hidden
        // even when its flag is true.
        if (!isImg)
        {
            img.transform.parent.gameObject.SetActive(false);
        }
        if (!isDesc)
        {
            desc.transform.parent.gameObject.SetActive(false);
        }
        if (!isPrice)
        {
            price.transform.parent.gameObject.SetActive(false);
        }
        // Only correct rows get recoloured; wrong rows keep their current colour.
        if(colorTrue && isTrue)
        {
            GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
        }
        // A clone of an inactive template starts inactive, so the row is shown only once it is
        // filled.
        gameObject.SetActive(true);
    }
}
public class BillQCell : BillCell
{

}
