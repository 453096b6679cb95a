using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coins and diamonds counters of a page. Rewards add to the student's totals
/// (InformationSubscriber.CoinsCount/GemsCount, kept in PlayerPrefs "Coins"/"Diamonds") and a
/// purchase takes its price off them; the counters always show the totals.
/// </summary>
public class UIController : MonoBehaviour
{
    public static UIController instance;

    public Text coinsCount;
    public Text diamondsCount;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        ShowCounts();
    }

    public void UpdateCoinsAndGems(Price price)
    {
        InformationSubscriber.CoinsCount += price.mCoins;
        InformationSubscriber.GemsCount += price.mDiamonds;
        SaveCounts();
    }

    public void Buy(Price price)
    {
        InformationSubscriber.CoinsCount -= price.mCoins;
        InformationSubscriber.GemsCount -= price.mDiamonds;
        SaveCounts();
    }

    private void SaveCounts()
    {
        PlayerPrefs.SetInt("Coins", InformationSubscriber.CoinsCount);
        PlayerPrefs.SetInt("Diamonds", InformationSubscriber.GemsCount);
        ShowCounts();
    }

    private void ShowCounts()
    {
        coinsCount.text = InformationSubscriber.CoinsCount.ToString();
        // The games' bar has no diamonds counter.
        if (diamondsCount != null)
        {
            diamondsCount.text = InformationSubscriber.GemsCount.ToString();
        }
    }
}
