/*
 * Builds the URL strings the app's web requests use from two bases: a legacy ASMX service base
 * (SERVER_URL, copied into SERVICE_GENERICE) and a REST API base (endPoint). Each getter
 * concatenates its base with a fixed path every time it is read. Paths ending in "?" expect the
 * caller to append "name=value" pairs, and paths ending in "=" expect a bare value.
 * ReplaceAllSpaces is the one helper for preparing such values.
 */
using System;
using System.Text.RegularExpressions;

public static class AppConstantServices
{

    private const string SERVER_IP = "https://legacyservice.example/";
    private const string PORT_POST_SERVER = ":7373/";
    private const string PORT_LOAD_MEDIA = ":9797/";
    /// <summary>
    /// A public const, so the string is compiled into every place that reads it, such as
    /// GetStoryQuestionState's request URL, rather than looked up at run time.
    /// </summary>
    public const string endPoint = "https://appservice.example/api/";

    public static string SERVER_URL = SERVER_IP + "ServiceApp.asmx/";

    /// <summary>
    /// Receives a copy of SERVER_URL's value when the type initializes, so assigning SERVER_URL
    /// later does not change the legacy getters below. Assigning SERVICE_GENERICE itself does,
    /// because each getter reads it on every call.
    /// </summary>
    public static string SERVICE_GENERICE = SERVER_URL;

    public const String VERSION_NUMBER = "7.0";

    public const String VERSION_NUMBER_ANDROID = "7.0";
    public static int SessionTimeOut = 100;


    /// <summary>
    /// Ends in a slash so that a file name can be appended directly.
    /// </summary>
    public static string IMAGE_IN_RESOURCES_FILE = "AnswerButton/";


    public static string Pick_QuestionV3
    {
        get
        {
            return SERVICE_GENERICE + "PickQuestionV3?";
        }
    }
    public static string BuildPractice_Editor
    {
        get
        {
            return SERVICE_GENERICE + "BuildPractice_Editor?";
        }
    }
    public static string BuildPrctice_Teacher
    {
        get
        {
            return SERVICE_GENERICE + "BuildPrctice_Teacher?";
        }
    }
    public static string BuildPractice_Language_Editor
    {
        get
        {
            return SERVICE_GENERICE + "BuildPractice_Language_Editor?";
        }
    }
    public static string BuildPractice_Language_Editor2
    {
        get
        {
            return SERVICE_GENERICE + "BuildPractice_Language_Editor2?";
        }
    }
    public static string BuildPractice_Language_Editor3
    {
        get
        {
            return SERVICE_GENERICE + "BuildPractice_Language_Editor3?";
        }
    }
    public static string BuildPractice_Reviewer
    {
        get
        {
            return SERVICE_GENERICE + "BuildPractice_Reviewer?";
        }
    }
    public static string Get_QuestionV3
    {
        get
        {
            return SERVICE_GENERICE + "GetQuestionV3?";
        }
    }
    public static string Get_QuestionV4
    {
        get
        {
            return SERVICE_GENERICE + "GetQuestionV4?";
        }
    }
    public static string Get_Id
    {
        get
        {
            return SERVICE_GENERICE + "GetId?";
        }
    }
    public static string Get_Student_Answer
    {
        get
        {
            return SERVICE_GENERICE + "GetStudentAnswer?";
        }
    }
    public static string Get_InterActivity_Questions
    {
        get
        {
            return SERVICE_GENERICE + "GetInterActivityQuestions?";
        }
    }
    /// <summary>
    /// The path segment is the string in the return statement, not the property name, and the two
    /// differ in spelling and case. When mapping a property to a server method, read the literal.
    /// </summary>
    public static string Get_App_Settings
    {
        get
        {
            return SERVICE_GENERICE + "Get_APP_SETTINGS?";
        }
    }
    public static string Get_Schools
    {
        get
        {
            return SERVICE_GENERICE + "Get_Schools?";
        }
    }
    public static string Get_Demo_Questions
    {
        get
        {
            return SERVICE_GENERICE + "Get_Demo_Questions?";
        }
    }
    /// <summary>
    /// The path sent is "Get_Demo_Questions_Moe?", which does not contain the "Arabic" that appears
    /// in the property name.
    /// </summary>
    public static string Get_Demo_Questions_Arabic_Moe
    {
        get
        {
            return SERVICE_GENERICE + "Get_Demo_Questions_Moe?";
        }
    }
    public static string Get_Demo_Questions_Arabic
    {
        get
        {
            return SERVICE_GENERICE + "Get_Demo_Questions_Arabic?";
        }
    }
    public static string Get_Demo_Questions_Math
    {
        get
        {
            return SERVICE_GENERICE + "Get_Demo_Questions_Math?";
        }
    }
    public static string Get_Interactivity_Score
    {
        get
        {
            return SERVICE_GENERICE + "Get_INTERACTIVITY_SCORE?";
        }

    }
    public static string Get_V_CLASS_MATE
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_CLASS_MATE?";
        }

    }


    public static string Get_Interactivity_Score_Highest_Score
    {
        get
        {
            return SERVICE_GENERICE + "Get_INTERACTIVITY_SCORE_HIGHEST_SCORE?";
        }
    }
    
    public static string Get_Questions_Types
    {
        get
        {
            return SERVICE_GENERICE + "Get_Questions_Types?";
        }
    }
    public static string Get_Stars_Description
    {
        get
        {
            return SERVICE_GENERICE + "Get_STARS_DESCRIPTION?";
        }
    }
    public static string Get_Student_Store_Items_length
    {
        get
        {
            return SERVICE_GENERICE + "Get_STUDENT_STORE_ITEMS_length?";
        }
    }
    
    public static string Get_Subscribers
    {
        get
        {
            return SERVICE_GENERICE + "Get_SUBSCRIBERS?";
        }
    }
    public static string Get_SubscribersV3
    {
        get
        {
            return SERVICE_GENERICE + "Get_SUBSCRIBERSV3?";
        }
    }
    public static string Get_SubscribersV4
    {
        get
        {
            return SERVICE_GENERICE + "Get_SUBSCRIBERSV4?";
        }
    }
    public static string Get_Bravo_Store
    {
        get
        {
            return SERVICE_GENERICE + "Get_bravostore?";
        }
    }

    public static string Get_Assignment_Master
    {
        get
        {
            return SERVICE_GENERICE + "GetAssignemntMaster?";
        }
    }
    public static string Get_Bravo_Store_Length
    {
        get
        {
            return SERVICE_GENERICE + "Get_bravostore_length?";
        }
    }
    public static string Get_Student_Store_Items
    {
        get
        {
            return SERVICE_GENERICE + "Get_student_store_items?";
        }
    }
    public static string Get_V_Student_Assignments
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_STUDENT_ASSIGNMENTS?";
        }
    }

    public static string Get_V_Student_Assignments_ID
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_STUDENT_ASSIGNMENTS_ASSIGNMENT_ID?";
        }
    }

    public static string Get_V_Student_Pracitce
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_STUDENT_PRACTICE?";
        }
    }
    public static string Get_V_Student_Store_Items
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_Student_store_items?";
        }
    }
    public static string Get_V_Student_Store_Items_StatusV2
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_Student_store_items_statusV2?";
        }
    }
    public static string Get_V_Student_Store_Items_Status
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_Student_store_items_status?";
        }
    }
    public static string Get_V_WordSheet_Questions
    {
        get
        {
            return SERVICE_GENERICE + "Get_V_WORKSHEET_QUESTIONS?";
        }
    }
    public static string Get_V_Assignment_Master
    {
        get
        {
            return SERVICE_GENERICE + "Get_v_assignment_master?";
        }
    }
    public static string Get_v_assignment_master_subscriber_id
    {
        get
        {
            return SERVICE_GENERICE + "Get_v_assignment_master_subscriber_id?";
        }
    }
    public static string Get_V_Student_Log
    {
        get
        {
            return SERVICE_GENERICE + "Get_v_student_log?";
        }
    }
    public static string Get_V_Student_Log_Type
    {
        get
        {
            return SERVICE_GENERICE + "Get_v_student_log_LOG_TYPE?";
        }
    }
    /// <summary>
    /// Unlike its neighbours, this path has no "Get_" prefix: the request goes to
    /// "v_student_stars?".
    /// </summary>
    public static string Get_V_Student_Stars
    {
        get
        {
            return SERVICE_GENERICE + "v_student_stars?";
        }
    }
    /// <summary>
    /// The insert and update getters follow the same base-plus-method pattern as the reads. Only
    /// the method name in the path separates the V3 variants from the others.
    /// </summary>
    public static string Insert_Data
    {
        get
        {
            return SERVICE_GENERICE + "InsertData?";
        }
    }
    public static string Insert_DataV3
    {
        get
        {
            return SERVICE_GENERICE + "InsertDataV3?";
        }
    }
    public static string Update_Data
    {
        get
        {
            return SERVICE_GENERICE + "UpdateData?";
        }

    }
    public static string Update_DataV3
    {
        get
        {
            return SERVICE_GENERICE + "UpdateDataV3?";
        }
    }
    public static string LOAD_MEDIA_URL_Image
    {
        get
        {
            return endPoint + "upload/GetImageForQuestion?imageName=";
        }
    }
    public static string LOAD_MEDIA_URL_Audio
    {
        get
        {
            return endPoint + "upload/GetAudio?audioName=";
        }
    }

    public static string LOAD_MEDIA_URL_Audio_Combined
    {
        get
        {
            return endPoint + "upload/GetMulipleAudios?audioName=";
        }
    }

    public static string LOAD_STORY_URL_Audio
    {
        get
        {
            return endPoint + "upload/GetStoryAudio?storyId=";
        }
    }

    /// <summary>
    /// Ends in "id=", so the subscriber id is appended directly.
    /// </summary>
    public static string NOTICIATION_SUBSCRIBER
    {
        get
        {
            return endPoint + "notifications/GetSubscriberNotifications?id=";
        }
    }

    /// <summary>
    /// Ends in "?" rather than "=", so the caller supplies both the parameter names and their
    /// values.
    /// </summary>
    public static string SetNotificationsSeen
    {
        get
        {
            return endPoint + "notifications/SetNotificationsSeen?";
        }
    }

    /// <summary>
    /// Has no query suffix; it is a plain path for a request that carries its data some other way.
    /// </summary>
    public static string UploadFileUrl
    {
        get
        {
            return endPoint + "upload/postuserimage";
        }
    }

    /// <summary>
    /// "\s+" matches each run of whitespace (spaces, tabs or newlines) and replaces the whole run
    /// with a single "%20". For example, "my  file.png" becomes "my%20file.png", so two spaces
    /// collapse into one. No other character is escaped, and a null str makes Regex.Replace throw
    /// ArgumentNullException.
    /// </summary>
    public static String ReplaceAllSpaces(String str)
    {
        return Regex.Replace(str, @"\s+", "%20");
    }
}
