/*
 * Grades a picture-selection grid by scanning the CointainerCell children of this object in order
 * and reporting to solver; CointainerCell.CheckOnSelect calls it after each toggle.
 */
using UnityEngine;

public class CheckComparePicture : MonoBehaviour
{
    public ISolver solver;
    public void CheckCompareItem()
    {
        print("Call Check compare item");
        for (int i = 0; i < transform.childCount; i++)
        {
            // A cell is right when its selection matches isCorrect, and unselected wrong cells
            // report nothing; the first mismatch reports false and stops the scan, so false
            // outranks any earlier true.
            if (transform.GetChild(i).GetComponent<CointainerCell>().isCorrect)
            {
                if (transform.GetChild(i).GetComponent<CointainerCell>().isStudentAnswer)
                {
                    // correct
                    solver.SetCorrectStatus(true, true);
                }
                else
                {
                    // incorrect
                    solver.SetCorrectStatus(false, true);
                    break;
                }
            }
            else
            {
                if (transform.GetChild(i).GetComponent<CointainerCell>().isStudentAnswer)
                {
                    // incorrect
                    solver.SetCorrectStatus(false, true);
                    break;
                }
            }
        }
    }
}
