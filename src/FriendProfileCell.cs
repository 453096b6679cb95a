/*
 * Shows one friend in a list with a localized name, an avatar and a randomly chosen planet. On
 * click it hands the stored friend id to the planet page, then asks MergeSceneManger to open that
 * page, so SetCellData must run first to store the references OnClick uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendProfileCell : MonoBehaviour
{
    public Text Name;
    public Image AvatarProfile;
    public Image PlanetProfile;
    public Sprite[] planets;
    public int friendId;

    private FriendPlanetPageContoller mFriendPlanetPage;
    private MergeSceneManger mMergeSceneManger;

    public void SetCellData( int Id, string Name_En, string Name_Ar,Sprite Avatar
        , FriendPlanetPageContoller friendPlanetPage
        , MergeSceneManger mergeSceneManger)
    {
        friendId = Id;
        if (InformationSubscriber.Language == Language.English)
        {
            // After the CheckLanguage call, Name.text is overwritten with Name_En directly, so the
            // English name is shown exactly as given.
            ArabicFixer.CheckLanguage(Name, Name_En, 4, false, false, false);
            Name.text = Name_En;
        }
        else
        {
            
            ArabicFixer.CheckLanguage(Name, Name_Ar, 5, false, false, true);
        }
        AvatarProfile.sprite = Avatar;
        // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can be
        // picked. planets must not be empty, and the choice can change each time the cell is
        // filled.
        PlanetProfile.sprite = planets[Random.Range(0, planets.Length)];
        mFriendPlanetPage = friendPlanetPage;
        mMergeSceneManger = mergeSceneManger;
    }

    public void OnClick()
    {
        mFriendPlanetPage.SetStudentId(friendId);
        mMergeSceneManger.GoToPlanetPage(mFriendPlanetPage.gameObject);
    }
    
}
