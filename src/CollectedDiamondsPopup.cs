using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class responsible for showing collected diamonds after finshing "Monkey Run" game
/// </summary>
public class CollectedDiamondsPopup : MonoBehaviour
{
    private int diamondsCount;
    public UIController uiController;
    public Text diamondsCounter;

    /// <summary>
    /// This function set data to the popup after the game finished
    /// </summary>
    public void Collect()
    {
        // The collected count goes in as the first Price value, with zero as the second. The popup
        // then hides itself.
        uiController.UpdateCoinsAndGems(new Price(diamondsCount,0));
        this.gameObject.SetActive(false);

    }

    /// <summary>
    /// This function to set data to the popup
    /// </summary>
    /// <param name="count"></param>
    public void SetData(int count)
    {
        // The count is kept for Collect. If Collect runs before SetData, it credits zero.
        diamondsCount = count;

        diamondsCounter.text = diamondsCount.ToString();
    }
}
