/// <summary>
/// An amount of the app's virtual currency: diamonds and coins (store prices and rewards).
/// </summary>
[System.Serializable]
public class Price
{
    public int mDiamonds;
    public int mCoins;

    public Price(int diamonds, int coins)
    {
        mDiamonds = diamonds;
        mCoins = coins;
    }
}
