/*
 * Fills one dashboard history row from values passed by a DashBoardController, and type picks the
 * layout. Types 1 and 2 show earned amounts with a plus sign, and type 3 shows spent amounts with
 * a minus sign and a star name. Every branch finds the row icon by sprite name in dbc.storeItems
 * and the planet sprite by subjectID, and it writes text only to Text fields that are assigned, so
 * a prefab can leave some of them empty. Labels that may be Arabic go through
 * ArabicFixer.CheckLanguage instead of being set directly. Any other type value leaves the row
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class DashboardCell : MonoBehaviour
{
    public Image image;
    public Text gemsCount;
    public Text coinsCount;
    public Text rightAnswerCount;

    public Text dateInfo;
    public Text timeInfo;
    public Text subjectName;

    /// <summary>
    /// Indexed by subjectID - 1, so element 0 belongs to subject 1.
    /// </summary>
    public Sprite[] subjectsImages;
    public Image planetImage;

    /// <summary>
    /// Types 2 and 3 index this by subjectID - 1 for subjects 1 to 3, so it needs at least three
    /// entries when subjectName is assigned.
    /// </summary>
    public string[] subjectNames;



    /// <summary>
    /// imageName is matched against sprite names in dbc.storeItems. In types 1 and 2, dateInf must
    /// have at least ten characters because its first ten are cut out. subjectID must lie in
    /// 1..subjectsImages.Length whenever planetImage is set. questionCount is read only for type 2
    /// and starName only for type 3.
    /// </summary>
    public void SetCellData
        (int type,
        string imageName,
        string gemsNum,
        string coinsNum,
        string rightAnswerNum,
        string dateInf,
        string timeInf,
        int subjectID,
        int questionCount,
        string starName,
        DashBoardController dbc)
    {
        switch (type)
        {
            case 1:

                if (image != null)
                {
                    // This is a linear search, and the first sprite whose name equals imageName
                    // wins. With no match, the image keeps whatever sprite it already has.
                    foreach (var item in dbc.storeItems)
                    {
                        if (item.name == imageName)
                        {
                            image.sprite = item;
                            break;
                        }
                    }
                }
                if(planetImage != null)
                {
                    planetImage.sprite = subjectsImages[subjectID - 1];
                }

                if (gemsCount != null) gemsCount.text = "+" + gemsNum;
                if (coinsCount != null) coinsCount.text = "+" + coinsNum;
                if (rightAnswerCount != null) rightAnswerCount.text = "+" + rightAnswerNum;

                // In this layout dateInfo holds a subject label chosen by subjectID, and a
                // subjectID outside 1 to 3 leaves it unchanged.
                if (dateInfo != null)
                {
                    switch (subjectID)
                    {
                        case 1:
                            string subject = "مهمة اللغة العربية";
                            ArabicFixer.CheckLanguage(dateInfo, subject, 5, false, true, true);
                            break;

                        case 2:
                            subject = "مهمة رياضيات";
                            ArabicFixer.CheckLanguage(dateInfo, subject, 5, false, true, true);
                            break;
                        case 3:
                            subject = "Math Mission";
                            ArabicFixer.CheckLanguage(dateInfo, subject, 4, false, true, true);
                            break;

                    }
                }

                if (timeInfo != null) timeInfo.text = timeInf;


                // In this layout the subjectName field gets the date, and only the first ten
                // characters of dateInf are kept, so a twenty-character value is cut in half.
                if (subjectName != null) subjectName.text = dateInf.Substring(0, 10);

                break;

            // Practice rows: the rightAnswerCount field shows a practice label built from
            // questionCount instead of a number.
            case 2:
                if (image != null)
                {
                    foreach (var item in dbc.storeItems)
                    {
                        if (item.name == imageName)
                        {
                            image.sprite = item;
                            break;
                        }
                    }
                }
                if (planetImage != null)
                {
                    planetImage.sprite = subjectsImages[subjectID - 1];
                }

                if (gemsCount != null) gemsCount.text = "+" + gemsNum;
                if (coinsCount != null) coinsCount.text = "+" + coinsNum;
                if (timeInfo != null) timeInfo.text = timeInf;

                if (rightAnswerCount != null)
                {
                    // The Arabic label has separate forms for 1, for 2, for 3 to 10, for 11 to 99
                    // and for everything else, which includes 0, negatives and 100 or more. For
                    // example, questionCount 7 uses the 3-to-10 form and 150 uses the last form.
                    if (InformationSubscriber.Language == Language.Arabic)
                    {
                        if (questionCount == 1)
                        {
                            string questioncountTranslate = "تدريب على سؤال واحد";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 5, false, true, true);
                        }
                        else if (questionCount == 2)
                        {
                            string questioncountTranslate = "تدريب على سؤالين";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 5, false, true, true);
                        }
                        else if (questionCount >= 3 && questionCount <= 10)
                        {
                            string questioncountTranslate = "تدريب على " + questionCount.ToString() + " أسئلة";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 5, false, true, true);
                        }
                        else if (questionCount >= 11 && questionCount <= 99)
                        {
                            string questioncountTranslate = "تدريب على " + questionCount.ToString() + " سؤالًا";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 5, false, true, true);
                        }
                        else
                        {
                            string questioncountTranslate = "تدريب على " + questionCount.ToString() + " سؤال";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 5, false, true, true);
                        }
                    }
                    else
                    {
                        // English only splits singular from plural: 1 gives "Practice 1 Question",
                        // while 0 gives "Practice 0 Questions" and 5 gives "Practice 5 Questions".
                        if (questionCount == 1)
                        {
                            string questioncountTranslate = "Practice" + " " + questionCount.ToString() + " " + "Question";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 4, false, true, true);
                        }
                        else
                        {
                            string questioncountTranslate = "Practice" + " " + questionCount.ToString() + " " + "Questions";
                            ArabicFixer.CheckLanguage(rightAnswerCount, questioncountTranslate, 4, false, true, true);
                        }
                    }
                } 

                if (dateInfo != null) dateInfo.text = dateInf.Substring(0, 10);
                if (subjectName != null)
                {
                    switch (subjectID)
                        {
                        case 1:
                            ArabicFixer.CheckLanguage(subjectName, subjectNames[0], 5, false, true, true);
                            break;

                        case 2:
                            ArabicFixer.CheckLanguage(subjectName, subjectNames[1], 5, false, true, true);
                            break;
                        case 3:
                            ArabicFixer.CheckLanguage(subjectName, subjectNames[2], 4, false, true, true);
                            break;

                        // Values outside 1 to 3 show "NA"; the inner null check repeats the outer
                        // one.
                        default: if (subjectName != null) subjectName.text = "NA";
                            break;
                    }
                }
                break;

            // Spending rows: amounts get a minus sign, and dateInfo shows starName instead of a
            // date.
            case 3:

                if (image != null)
                {
                    foreach (var item in dbc.storeItems)
                    {
                        if (item.name == imageName)
                        {
                            image.sprite = item;
                            // An image name of three characters or fewer switches the row to show
                            // only the gems panel, by enabling the parent object of gemsCount and
                            // disabling that of coinsCount. Longer names leave both panels as they
                            // already are.
                            if (imageName.Length <= 3)
                            {
                                if (gemsCount != null)
                                {
                                    gemsCount.transform.parent.gameObject.SetActive(true);
                                    if (coinsCount != null)
                                    {
                                        coinsCount.transform.parent.gameObject.SetActive(false);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                if (planetImage != null)
                {
                    planetImage.sprite = subjectsImages[subjectID - 1];
                }

                if (gemsCount != null) gemsCount.text = "-" + gemsNum;
                if (coinsCount != null) coinsCount.text = "-" + coinsNum;
                if (rightAnswerCount != null) rightAnswerCount.text = "-" + rightAnswerNum;
                if (dateInfo != null) dateInfo.text = starName;
                if (timeInfo != null) timeInfo.text = timeInf;
                if (subjectName != null)
                {
                    if (subjectID == 1)
                    {
                        ArabicFixer.CheckLanguage(subjectName, subjectNames[0], 5, false, true, true);
                    }
                    else if (subjectID == 2)
                    {
                        ArabicFixer.CheckLanguage(subjectName, subjectNames[1], 5, false, true, true);
                    }
                    else if (subjectID == 3)
                    {
                        // Subject 3 passes false for the last two flags here, unlike the same
                        // subject in type 2.
                        ArabicFixer.CheckLanguage(subjectName, subjectNames[2], 4, false, false, false);
                    }
                    else
                    {
                        subjectName.text = "NA";
                    }
                }

                break;

        }

    }
}
