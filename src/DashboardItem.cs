/*
 * A plain serializable record for one dashboard entry. The constructor copies each argument into
 * its matching field, with no checks or conversion. DashBoardController builds these from the log
 * entities and fills the two in-progress star names with empty strings.
 */
using UnityEngine;

/// <summary>
/// This class responsible for creating an object for cell
/// </summary>
[System.Serializable]
public class DashboardItem {

    #region DEFINING PROPERTIES

    /// <summary>
    /// Star exists as a type, but the controller drops Star logs instead of building items for
    /// them.
    /// </summary>
    public enum ItemType { Practice, Update, Assignment, Star }

    public ItemType mItemType;
    public string mIconName;
    public string mActivityDate;
    public string mCorrectAnswers;
    public string mCoinsNumber;
    public string mDiamondsNumber;
    public string mStarName;
    public int mStarLevel;
    public string mStarDesc;
    public string mStarArName;
    public string mStarArDesc;
    public string mAssignmentTime;
    public int mProgress;
    public int mSubjectID;
    public int mQuestionCount;
    public string INPROGRESSSTAR_NAME;
    public string INPROGRESSARSTAR_NAME;


    /// <summary>
    /// The star level integer comes before the star name string in the parameter list, unlike the
    /// field order, so positional callers must follow this order.
    /// </summary>
    public DashboardItem(ItemType type, string iconName, string activityDate, string correctAnswersCount, string coinsNumber, 
                         string diamondsNumber, int starlevel, string starname, string starDesc, string starArName, 
                         string starArDesc, string assignmentTime, int progress, int subjectid, int quesitonCount, 
                         string inProgressStar_Name, string inProgressArStar_Name)
    {
        mItemType = type;
        mIconName = iconName;
        mActivityDate = activityDate;
        mCorrectAnswers = correctAnswersCount; 
        mCoinsNumber = coinsNumber; 
        mDiamondsNumber = diamondsNumber;
        mStarName = starname;
        mStarLevel = starlevel;
        mStarDesc = starDesc;
        mStarArName = starArName;
        mStarArDesc = starArDesc;
        mAssignmentTime = assignmentTime;
        mProgress = progress;
        mSubjectID =subjectid;
        mQuestionCount = quesitonCount;
        INPROGRESSSTAR_NAME = inProgressStar_Name;
        INPROGRESSARSTAR_NAME = inProgressArStar_Name;

    }
    #endregion
}
