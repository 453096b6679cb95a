/// <summary>
/// The profile card's data (api/Subscribers/GetSubscriberProfileInfo); every value is text, the
/// age too.
/// </summary>
public class SubscriberProfileEntity
{
    public string firstName;
    public string lastName;
    public string arabicName;
    public string homeroom;
    public string schoolName;
    public string age;
}
