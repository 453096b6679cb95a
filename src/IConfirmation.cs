/// <summary>
/// A store popup's two answers (BuyStoreConfirmation, InsufficientFundsPopup): the student
/// confirms or turns it down.
/// </summary>
public interface IConfirmation
{
    void Confirmed();
    void Denied();
}
