/*
 * Global mutable state kept in static members and shared across the app: session data such as
 * token, password and language, practice and assignment identifiers and counters, coin and gem
 * counts, store selection, scene objects, purchase receipts and fixed UI colors. Nothing here
 * validates or resets values, so each one stays as last assigned. Fields without initializers
 * start at null, zero or false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public static class InformationSubscriber
{
    /// <summary>
    /// Starts as an empty string rather than null, so string operations on it work before any value
    /// is assigned.
    /// </summary>
    public static string UserPassword = string.Empty;
    public static bool isDemo { get; set;}

    public static string PhotoName { get; set; }
    public static bool HasAudio = false;
    public static int Language { get; set; }

    public static int SUBJECT_ID { get; set; }
    public static int NumberOfPages { get; set; }
    public static bool IsTestCompleted { get; set; }
    public static int AssignmentId { get; set; }
    public static string Name{get;set;}
    public static string ArabicName{get;set;}

    public static int PRACTICE_MODE { get; set; }
    public static int StoryId { get; set; }
    public static int id { get; set; }
    public static int TOTAL_ASSIGNMENT_QUESTIONS { get; set; }
    public static int SHOW_CORRECT_ANSWERS { get; set; }

    public static int PRACTICE_LOG_ID { get; set; }
    public static string PRACTICE_LOG_Details_ID { get; set; }

    /// <summary>
    /// Each channel is a 0–255 value divided by 256f, e.g. 218/256f ≈ 0.852. The f suffix makes 234
    /// / 256f a float division (≈ 0.914), whereas 234 / 256 would be integer division giving 0.
    /// </summary>
    public static Color mathColor = new Color(218f / 256f, 234 / 256f, 198 / 256f);
    public static Color arabicMathColor = new Color(247 / 256f, 147 / 256f, 30 / 256f);
    public static Color arabicColor = new Color(177 / 256f, 230 / 256f, 242 / 256f);

    public static int CorrectAssignmentQuestion { get; set; }
    public static int NUMBER_OF_QUESTIONS { get; set; }

    /// <summary>
    /// This has no initializer, so it stays null until assigned, and indexing it earlier throws a
    /// NullReferenceException.
    /// </summary>
    public static Dictionary<int, string> QuestionTypesAndScenes {get;set;}
    public static string NAME_SCENE_INTERACTIVITY {get;set;}

    /// <summary>
    /// Created eagerly, so callers can add to or read this list without a null check. The single
    /// instance is shared by all code using the class.
    /// </summary>
    public static List<Subscriber> Children= new List<Subscriber>();
    public static string Token{get;set;}

    public static PracticeEntity practiceEntity;
    public static PracticeLog practice { get; set; }
    public static string SKILL_ID {get;set;}
    public static int InterActivityTypeId {get;set;}
    public static int ComplexityActivity {get;set;}
    public static int Grade_ID {get;set;}
    public static bool IsLanguageB = false;

    public static string HOMEROOM {get;set;}
    public static int SCHOOL_ID {get;set;}
    public static string Questions_Text {get;set;}
    public static Color mathStrokeColor = new Color(194/256f,221/256f,147/256f);
    public static Color arabicStrokeColor = new Color(128/256f,217/256f,232/256f);
    public static Color aMathStrokeColor = new Color(244/256f,204/256f,91/256f);
    public static Color grayStrokeColor = new Color(220 / 256f, 220 / 256f, 220 / 256f);
	public static int CoinsCount { get; set; }
    public static Subscriber subscriber { get; set; }
    public static int GemsCount { get; set; }
    public static int SelectedStore { get; set; }
    public static int SelectedRegion { get; set; }
    public static string SCREEN_SHOT_NAME { get; set; }
    public static bool IsInStoryQuestions { get; set; }
    public static bool IsB2C { get; set; }
    public static bool isGoByNumber { get; set; }

    public static string Grade { get; set; }
    public static string NumberQuestionEditor { get; set; }
    /// <summary>
    /// Starts as a Subscriber with default fields (ID 0, strings null) rather than as null.
    /// </summary>
    public static Subscriber Parent = new Subscriber();
    public static GameObject QuestionParent;
    public static GameObject CorrectQuestionParent;
    public static bool isHelpModeUpdate = true;
    public static SubscriptionInfo subscriptionInfo;
    public static bool IsRecordingRequired = false;
    /// <summary>
    /// Null until assigned, like the other uninitialized reference fields here.
    /// </summary>
    public static List<AppleInAppPurchaseReceipt> appleReceipts;
    public static string DeviceToken;
    public static Color storeMathColor = new Color(159/256f,181/256f,120/256f);
    public static Color storeAMathColor = new Color(244 / 256f, 130 / 256f, 32 / 256f);
    public static Color storeIceColor = new Color(114 / 256f, 184 / 256f, 196 / 256f);
    public static bool isExpired = false;
    public static bool SWITCH_LANGUAGE = true;
    public static bool isInStoreRegion = false;

    // PRACTICE_MODE 1 is an assignment (lesson); SHOW_CORRECT_ANSWERS 1 shows the answers.
    public enum enumModePractice { LESSON = 1 }
    public enum enumShowCorrectAnswersLesson { SHOW = 1 }
    // Question type ids: letters are ordered in a row, numbers in a column shown side by side.
    public enum enumTypeOrder { OrderNumbers = (int)QuestionType.ORDER_VERTICAL, OrderLetters = (int)QuestionType.ORDER_HORIZONTAL }
}
