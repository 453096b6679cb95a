/*
 * Adds each tall cell to the shared QACell.Cells list when it starts.
 */
using UnityEngine;

public class TallCell : QACell
{
    private void Start()
    {
        Cells.Add(this);
    }
}
