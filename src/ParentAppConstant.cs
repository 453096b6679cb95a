/// <summary>
/// Addresses of the parent app's services. The child pages read theirs from currentEndpoint, which
/// LearnerPage points at Endpoint (school) or B2CEndpoint (home); each getter rebuilds its URL, and
/// the ones ending in "?" take the caller's query string.
/// </summary>
public static class ParentAppConstant
{
    public static string Endpoint = "https://parent.example/api/";
    public static string B2CEndpoint = "https://parent.example/api/b2c/";
    public static string currentEndpoint = Endpoint;
    public static bool isB2C = false;

    public static string GET_APP_SETTING
    {
        get { return Endpoint + "general/GetAppSettings"; }
    }

    /// <summary>Takes username=.</summary>
    public static string GET_EMAIL_BY_USERNAME
    {
        get { return Endpoint + "parent/GetEmailByUsername?"; }
    }

    /// <summary>Takes from=, to=, subject= and body=.</summary>
    public static string SEND_FORGET_PASSWORD
    {
        get { return Endpoint + "email/SendEmail?"; }
    }

    /// <summary>Takes parentId=, rate= and message=.</summary>
    public static string INSERT_FEEDBACK
    {
        get { return Endpoint + "parent/InsertFeedBack?"; }
    }

    /// <summary>Takes subjectId= and studentID=.</summary>
    public static string GET_SKILLS_PROGRESS
    {
        get { return currentEndpoint + "parent/GetSkillsProgress?"; }
    }

    /// <summary>Takes studentId=.</summary>
    public static string GET_RECENT_ACTIVITYS
    {
        get { return currentEndpoint + "parent/GetRecentActivities?"; }
    }

    /// <summary>Takes subjectID= and studentID=.</summary>
    public static string GET_ASSIGNMENT_OVERVIEW
    {
        get { return currentEndpoint + "parent/GetAssignmentOverview?"; }
    }

    /// <summary>Takes subjectID= and studentID=.</summary>
    public static string GET_PRACTICE_OVERIVIEW
    {
        get { return currentEndpoint + "parent/GetPracticeOverview?"; }
    }

    /// <summary>Takes homeroom= (school only), subjectID= and studentID=.</summary>
    public static string GET_TOP_AND_LOWER_SKILLS
    {
        get { return currentEndpoint + "parent/GetTopAndLowerSkills?"; }
    }

    /// <summary>Takes studentID=, subjectID= and domainID=.</summary>
    public static string GET_DOMAIN_SKILL_BY_STUDENT
    {
        get { return currentEndpoint + "parent/GetDomainSkillByStudent?"; }
    }

    /// <summary>Takes studentID=, subjectID= and skillID=.</summary>
    public static string GET_DOMAIN_SKILL_QUESTION_BY_STUDENT
    {
        get { return currentEndpoint + "parent/GetDomainSkillQuestionByStudent?"; }
    }

    /// <summary>Takes studentID= and subjectID=.</summary>
    public static string GET_ASSIGNMENTS_BY_STUDENT
    {
        get { return currentEndpoint + "parent/GetAssignmentsByStudent?"; }
    }

    /// <summary>Takes studentID= and assignmnetID=.</summary>
    public static string GET_ASSIGNMENTS_SKILLS_BY_STUDENT
    {
        get { return currentEndpoint + "parent/GetAssignmentSkillsByStudent?"; }
    }

    /// <summary>Takes studentId=, assignmnetID= and skillId=.</summary>
    public static string GET_ASSIGNMENTS_SKILLS_QUESTIONS_BY_STUDENT
    {
        get { return currentEndpoint + "parent/GetAssignmentSkillQuestionsByStudent?"; }
    }
}
