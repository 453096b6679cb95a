using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class responsible for handle changing avatar images
/// </summary>
public class ChangeAvatarController : MonoBehaviour, WebService.JSONInterface
{
    /// <summary>
    /// Each element in buttonsImages and avatarsImages is chosen by the same zero-based index, so
    /// both arrays must be in the same avatar order.
    /// </summary>
    public GameObject[] buttonsImages;
    public Sprite[] avatarsImages;
    public Image image;

    private void OnEnable()
    {
        // PhotoName holds a 1-based avatar number as text, so "3" selects index 2. Text that is
        // not a number makes int.Parse throw before anything is shown.
        int index = int.Parse(InformationSubscriber.PhotoName) - 1;

        image.sprite = avatarsImages[index];

        // Only the stored avatar's button is switched on here. The others keep whatever state they
        // already had.
        buttonsImages[index].SetActive(true);
    }

    /// <summary>
    /// This function update image sprite
    /// </summary>
    /// <param name="index"></param>
    public void UpdateImage(int index)
    {
        image.sprite = avatarsImages[index];
    }

    /// <summary>
    /// This function change avatar button
    /// </summary>
    /// <param name="index"></param>
    public void ChangeAvatarPicture(int index)
    {
        foreach(var button in buttonsImages)
        {
            button.SetActive(false);
        }
        buttonsImages[index].SetActive(true);
        // The choice is stored back as 1-based text so that OnEnable can read it again. For
        // example, index 0 is stored as "1".
        InformationSubscriber.PhotoName = (index + 1).ToString();
        image.sprite = avatarsImages[index];

        // Update avatar
        UpdateAvatar(index);

    }

    /// <summary>
    /// Update avatar for a user on the database
    /// </summary>
    /// <param name="index"></param>
    private void UpdateAvatar(int index)
    {
        Services getQuestion = new Services(this, AppConstantServices.Update_DataV3, "UPDATEAVATAR");
        getQuestion.addKeyValue("nTableName", "SUBSCRIBERS");
        getQuestion.addKeyValue("studentId", InformationSubscriber.id.ToString());
        getQuestion.addKeyValue("deviceToken", InformationSubscriber.DeviceToken);
        // The server value uses the same 1-based numbering as PhotoName.
        getQuestion.addKeyValue("nSetValues", "AVATAR=" + (index + 1).ToString());
        getQuestion.addKeyValue("nCondition", "ID=" + InformationSubscriber.id);
        getQuestion.addKeyValue("strID", SecurityEncryption.CreateSignatureInsertUpdateGetALL());
        StartCoroutine(getQuestion.CallSevicePOST());
    }

    /// <summary>
    /// The update reply carries nothing this screen uses, so it is ignored.
    /// </summary>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        if (flag == "UPDATEAVATAR")
        {
            return;
        }
    }
}
