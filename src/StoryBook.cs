using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One book on the bookshelf: shows the story's cover, name and description, marks it completed,
/// locked (not readable at the student's level) or coming soon, and on a tap opens the story
/// through BookShelvesTabController.GoToStoryPage. Locked and coming-soon books do not open.
/// </summary>
public class StoryBook : MonoBehaviour
{
    public Image cover;
    public Text bookName;
    public Text bookDescription;
    public GameObject completedMark;
    public GameObject lockedMark;
    public GameObject comingSoonMark;

    public void FillBookInfo(BookShelvesTabController controller, int storyId, string name, int isCompleted, bool isAssigned, int assignmentId, int numberOfPages, bool comingSoon, int isWorksheet, int audioRecord, int hasAudio, string description)
    {
        cover.sprite = controller.GetSprite(storyId);
        bookName.text = ArabicFixer.Fix(name);
        if (bookDescription != null)
            bookDescription.text = ArabicFixer.Fix(description);
        completedMark.SetActive(isCompleted == 1);
        lockedMark.SetActive(!isAssigned);
        comingSoonMark.SetActive(comingSoon);

        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (isAssigned && !comingSoon)
                controller.GoToStoryPage(storyId, assignmentId, numberOfPages, isWorksheet, audioRecord, hasAudio);
        });
    }
}
