/*
 * Feeds bill rows set in the inspector straight into BillController.Initialize when Start runs.
 */
using UnityEngine;

public class BillTest : MonoBehaviour
{

    public BillController BC;
    public BillItemObject[] QCell;
    public BillItemObject[] ACells;
    public string QuastionText = string.Empty;
    private void Start()
    {
        BC.Initialize(QCell, ACells);
    }
}
