/*
 * Loads the parent dashboard for the selected child and subject by sending six web requests in
 * sequence: skill progress, recent activity, achievements, assignment overview, practice overview
 * and skill leaderboard. Each request is started from the response handler of the one before it.
 * ConvertFromJSON sends each answer to its panel controller by flag. OnEnable starts the chain
 * only when the child, subject or language has changed since the last load. Refrish forces layout
 * rebuilds of every panel, and Update repeats it each frame while RefrishCount is below 100.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using WebService;

public class DashboradPage : MonoBehaviour , JSONInterface
{
    public SkillProgressController skillProgress;
    public RecentActivitesController recentActivity;
    public CollectedAchievementController collectedAchievement;
    public AssignmentOverviewPage assignmentOverview;
    public PracticeOverviewController practiceOverview;
    public SkillLeaderboardController skillLeaderboard;
    public ParentAppNotificationController notificationController;

    public GameObject achivementPopUp;

    /// <summary>
    /// Child ID, subject ID and language of the last load. OnEnable compares them with the current
    /// selection to decide whether to reload.
    /// </summary>
    int localID, localSubject;
    bool isArabic;
	/// <summary>
	/// Number of layout refreshes so far. Every response, and every request except
	/// GetStudentAchievements, sets it back to 0, so rebuilding continues for 100 frames after the
	/// latest of them.
	/// </summary>
	int RefrishCount;

    public TopInfoController topInfoController;

    private void Start()
    {
        Refrish();
    }

    /// <summary>
    /// This Fun Invoke in Enable Phase Call All Function
    /// </summary>
    private void OnEnable()
    {
        topInfoController.SetData(null);

        // Only the first request is sent here; the other five follow from ConvertFromJSON. A
        // change of child, subject or language therefore reloads the whole dashboard, while
        // re-enabling with the same selection keeps the panels as they are.
        if (localID != InfoData.SelectedChild.ID || localSubject != InfoData.SUBJECT_ID || Translater.IsArabic != isArabic)
        {
            CallProgressSkill();

            // The cache is updated right after the request starts, so a second enable before the
            // answers arrive does not start the chain again.
            localID = InfoData.SelectedChild.ID;
            localSubject = InfoData.SUBJECT_ID;
            isArabic = Translater.IsArabic;
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
		// Relies on the first child's first child holding the ScrollRect. A vertical normalized
		// position of 1 scrolls the page to the top.
		transform.GetChild(0).GetChild(0).GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
		RefrishCount = 0;
    }
	
	void Update()
	{
		if(RefrishCount < 100)
			Refrish();
	}

    /// <summary>
    /// This Function Call WS for SkillProgress
    /// </summary>
    void CallProgressSkill()
    {
        // With subject 3 and child 12 this gives "subjectId=3&studentID=12", which is appended
        // directly to the endpoint constant.
        string parameter = "subjectId=" +
                            InfoData.SUBJECT_ID +
                            "&studentID=" +
                            InfoData.SelectedChild.ID;

        // The third argument is the flag ConvertFromJSON switches on. It must match the case text
        // exactly, spelling and letter case included.
        ParentServices get_Service = new ParentServices(this, ParentAppConstant.GET_SKILLS_PROGRESS + parameter, "SkillProgress");
        StartCoroutine(get_Service.CallPostService());
		
		RefrishCount = 0;
    }

    /// <summary>
    /// This function Call WS for Recent Activity
    /// </summary>
    void CallRecentActivity()
    {
        string parameter = "studentId=" +
                           InfoData.SelectedChild.ID;
                          
        ParentServices get_Service = new ParentServices(this, ParentAppConstant.GET_RECENT_ACTIVITYS + parameter, "RecentActivity");
        StartCoroutine(get_Service.CallPostService());
		
		RefrishCount = 0;
    }

    /// <summary>
    /// This function call WS for Student Achievment
    /// </summary>
    public void GetStudentAchievements()
    {
        // This request goes through Services with key-value fields rather than a query string. The
        // signature is built from the same student ID that is sent as student_id. This call does
        // not reset RefrishCount; the StudentAchievements response does.
        Services service = new Services(this, AppConstantServices.Get_V_Student_Stars, "StudentAchievements");
        service.addKeyValue("student_id", InfoData.SelectedChild.ID.ToString());

        string strID = SecurityEncryption.CreateSignatureGet(new string[] { InfoData.SelectedChild.ID.ToString() });
        service.addKeyValue("strID", strID);

        StartCoroutine(service.CallSevicePOST());
    }

    /// <summary>
    /// This Function Call WS for Assignment Overview
    /// </summary>
    void CallAssignmentOverview()
    {
        string parameter = "subjectID=" +
                           InfoData.SUBJECT_ID +
                           "&studentID=" +
                           InfoData.SelectedChild.ID;

        // The flag keeps the spelling "AssingnmentOverview", and the case in ConvertFromJSON uses
        // the same spelling.
        ParentServices get_Service = new ParentServices(this, ParentAppConstant.GET_ASSIGNMENT_OVERVIEW + parameter, "AssingnmentOverview");
        StartCoroutine(get_Service.CallPostService());
		
		RefrishCount = 0;
    }

    /// <summary>
    /// This Function Call WS for Practice Overview
    /// </summary>
    void CallPracticeOverview()
    {
        string parameter = "subjectID=" +
                            InfoData.SUBJECT_ID +
                            "&studentID=" +
                             InfoData.SelectedChild.ID;

        ParentServices get_Service = new ParentServices(this, ParentAppConstant.GET_PRACTICE_OVERIVIEW + parameter, "practiceOverview");
        StartCoroutine(get_Service.CallPostService());
		
		RefrishCount = 0;
    }

    /// <summary>
    /// This Function Call WS For Skill Leader Board
    /// </summary>
    void CallSkillLeaderboard()
    {

        // EscapeURL keeps characters in the homeroom name from breaking the query string.
        string parameter = "homeroom=" + WWW.EscapeURL(InfoData.SelectedChild.HOMEROOM) +
                            "&subjectID=" +
                            InfoData.SUBJECT_ID +
                            "&studentID=" +
                            InfoData.SelectedChild.ID;

        // B2C form without the homeroom. For subject 3 and child 12 the endpoint gets
        // "&subjectID=3&studentID=12" appended, leading "&" included; otherwise it gets
        // "homeroom=5A&subjectID=3&studentID=12".
        string parameter1= "&subjectID=" +
                           InfoData.SUBJECT_ID +
                         "&studentID=" +
                         InfoData.SelectedChild.ID;

        string parameterFinal = "";

        if (ParentAppConstant.isB2C)
        {
            parameterFinal = parameter1;
        }
        else
        {
            parameterFinal = parameter;
        }

        ParentServices get_Service = new ParentServices(this, ParentAppConstant.GET_TOP_AND_LOWER_SKILLS + parameterFinal, "SkillLeaderboard");
        StartCoroutine(get_Service.CallPostService());
		
		RefrishCount = 0;
    }

    /// <summary>
    /// Forces immediate layout rebuilds of the page and of every panel and content container, so
    /// sizes that depend on changed children are applied. Each call counts toward the 100 frames
    /// that Update allows.
    /// </summary>
    private void Refrish()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(skillProgress.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(recentActivity.ContentRecentActivity.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(collectedAchievement.ContentCollectedAchievemnt.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(assignmentOverview.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(practiceOverview.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.ContentLowerSkill.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.ContentTopSkill.GetComponent<RectTransform>());

        LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.GetComponent<RectTransform>());
		
		RefrishCount ++;
    }

    #region Response
    /// <summary>
    /// This is WS Response
    /// </summary>
    /// <param name="jsonObject"></param>
    /// <param name="flag"></param>
    public void ConvertFromJSON(string jsonObject, string flag)
    {
        // Each case resets its panel before filling it, so an empty answer leaves the panel in its
        // zero or no-data state. Each case then rebuilds the panel layout and starts the next
        // request, except SkillLeaderboard. A flag with no case is ignored.
        switch (flag)
        {

            case "StudentAchievements":
                List<DashboardItem> achieve = new List<DashboardItem>();

                List<Achievement_Student_Star> user_Achieve = new List<Achievement_Student_Star>();
                // An empty answer or JSON null leaves an empty list, and ResetValue below then
                // clears the achievement cells.
                if (!string.IsNullOrEmpty(jsonObject))
                    user_Achieve = JsonConvert.DeserializeObject<List<Achievement_Student_Star>>(jsonObject) ?? new List<Achievement_Student_Star>();

                //Sorting By Icon name
                user_Achieve.Sort(delegate (Achievement_Student_Star x, Achievement_Student_Star y)
                {
                    // The arguments are swapped (y before x), so achievements sort by icon name in
                    // descending ordinal order.
                    return string.Compare(y.ICON, x.ICON, StringComparison.Ordinal);
                });
                foreach (Achievement_Student_Star user_Achieves in user_Achieve)
                {
                    // Fields that an achievement record does not have are passed as "0" or 0.
                    DashboardItem tempItem = new DashboardItem(DashboardItem.ItemType.Star, user_Achieves.ICON, user_Achieves.LOG_DATE, "0", "0", "0", user_Achieves.STAR_LEVEL, user_Achieves.STAR_NAME
                    , user_Achieves.STAR_DESC, user_Achieves.STAR_AR_NAME, user_Achieves.STAR_AR_DESC, "0", user_Achieves.PROGRESS, 0, 0, user_Achieves.INPROGRESSSTAR_NAME, user_Achieves.INPROGRESSARSTAR_NAME);
                    achieve.Add(tempItem);

                }
                
                // ResetValue runs here because FillData leaves old cells in place when the list is
                // empty.
                collectedAchievement.ResetValue();
                collectedAchievement.FillData( achieve);
                LayoutRebuilder.ForceRebuildLayoutImmediate(collectedAchievement.ContentCollectedAchievemnt.GetComponent<RectTransform>());
                CallAssignmentOverview();
				RefrishCount = 0;
                break;

            case "SkillProgress":
                {
                    skillProgress.ResetValue();

                    if (!string.IsNullOrEmpty(jsonObject))
                    {
                        skillProgress.FillData(JsonConvert.DeserializeObject<SkillProgressEntity>(jsonObject));
                    }

                    LayoutRebuilder.ForceRebuildLayoutImmediate(skillProgress.GetComponent<RectTransform>());


                    CallRecentActivity();
					
					RefrishCount = 0;
                    break;
                }

            case "RecentActivity":
                {
                    recentActivity.ResetValue();
                    // An empty answer shows the no-data state instead of rows.
                    if (!string.IsNullOrEmpty(jsonObject))
                    {
                        recentActivity.FillData(JsonConvert.DeserializeObject<List<RecentActivitiesEntity>>(jsonObject));
                    }
                    else
                        recentActivity.NoData();
                    LayoutRebuilder.ForceRebuildLayoutImmediate(recentActivity.ContentRecentActivity.GetComponent<RectTransform>());

                    // The achievements request is next; its answer arrives under the
                    // StudentAchievements flag.
                    GetStudentAchievements();
					
					RefrishCount = 0;
                    break;

                }


            case "AssingnmentOverview":
                {

                    assignmentOverview.ResetValue();

                    if (!string.IsNullOrEmpty(jsonObject))
                    {
                        // AssignmentOverviewPage.FillData ignores null, so JSON null keeps the
                        // reset values.
                        assignmentOverview.FillData(JsonConvert.DeserializeObject<AssignmentOverviewEntity>(jsonObject));
                    }

                    LayoutRebuilder.ForceRebuildLayoutImmediate(assignmentOverview.GetComponent<RectTransform>());

                    CallPracticeOverview();
					
					RefrishCount = 0;
                    break;
                }

            case "practiceOverview":
                {

                    practiceOverview.ResetValue();

                    if (!string.IsNullOrEmpty(jsonObject))
                    {
                        // PracticeOverviewController.FillData ignores null, so JSON null keeps the
                        // three cells at "0".
                        practiceOverview.FillData(JsonConvert.DeserializeObject<PracticeOverviewEntity>(jsonObject));
                    }

                    LayoutRebuilder.ForceRebuildLayoutImmediate(practiceOverview.GetComponent<RectTransform>());

                    CallSkillLeaderboard();
					
					RefrishCount = 0;
                    break;
                }

            case "SkillLeaderboard":
                {
                    // Last stage of the chain; no further request is started from here.
                    skillLeaderboard.ResetValue();

                    if (!string.IsNullOrEmpty(jsonObject))
                    {
                        skillLeaderboard.FillData(JsonConvert.DeserializeObject<List<SkillLeaderboardEntity>>(jsonObject));
                    }
                    else
                        skillLeaderboard.NoData();

                    // The panel and both skill lists are rebuilt, because their rows were just
                    // replaced.
                    LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.GetComponent<RectTransform>());
                    LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.ContentLowerSkill.GetComponent<RectTransform>());
                    LayoutRebuilder.ForceRebuildLayoutImmediate(skillLeaderboard.ContentTopSkill.GetComponent<RectTransform>());
					
					RefrishCount = 0;
                    break;
                }

        }

    }
    #endregion

}
