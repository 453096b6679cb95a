// Stand-in for the server's general paths: app settings and question types (REST and legacy),
// and the legacy generic insert.
//
// Legacy calls: AppConstantServices.X is SERVICE_GENERICE ("https://legacyservice.example/ServiceApp.asmx/")
// + "<Op>?"; src posts them through Services (form pairs, "strID" = SecurityEncryption's signature,
// which this stand-in does not check). Route them as "ServiceApp.asmx/<Op>". Services strips the
// .asmx XML wrapper (WebServiceCaller.ReplaceString), which leaves "\r\n" before the JSON: answer
// Soap(...) for the ops whose callers test the stripped text against "\r\n[]", Json(...) for those
// that test against "[]" or other exact text. Every legacy op src names (property → op: callers):
//   Pick_QuestionV3 → PickQuestionV3: GetAssignmentQuestionState, GetWorksheetQuestionState ("\r\n[]")
//   BuildPractice_Editor / BuildPrctice_Teacher / BuildPractice_Language_Editor(2,3) / BuildPractice_Reviewer
//     → same op names: GetApprovalQuestionState (strips itself, "\r\n[]")
//   Get_QuestionV3 → GetQuestionV3: GetWorksheetQuestionState
//   Get_QuestionV4 → GetQuestionV4: GetApprovalQuestionState (strips itself)
//   Get_InterActivity_Questions → GetInterActivityQuestions: ManagerCutTheRope, ManagerSpaceShipShooting ("\r\n[]")
//   Get_App_Settings → Get_APP_SETTINGS: Authentication ("[]")                          [here]
//   Get_Demo_Questions → Get_Demo_Questions: DemoQuestionList
//   Get_Demo_Questions_Arabic_Moe → Get_Demo_Questions_Moe: Demo_Questions
//   Get_Demo_Questions_Math → Get_Demo_Questions_Math: Demo_Questions
//   Get_Interactivity_Score → Get_INTERACTIVITY_SCORE: StatisticsGameSpaceController
//   Get_Interactivity_Score_Highest_Score → Get_INTERACTIVITY_SCORE_HIGHEST_SCORE: DashboarGame
//   Get_Questions_Types → Get_Questions_Types: QuestionsTypes ("[]")                   [here]
//   Get_Stars_Description → Get_STARS_DESCRIPTION: AchievementManager
//   Get_Student_Store_Items_length → Get_STUDENT_STORE_ITEMS_length: RegionStoreController
//   Get_Subscribers → Get_SUBSCRIBERS: DashboarGame
//   Get_Bravo_Store_Length → Get_bravostore_length: RegionStoreController
//   Get_V_Student_Pracitce → Get_V_STUDENT_PRACTICE: StatisticsPracticeController
//   Get_V_Student_Store_Items_Status → Get_V_Student_store_items_status: FriendPlanetPageContoller, RewardsPlanets ("Invalid Token")
//   Get_V_WordSheet_Questions → Get_V_WORKSHEET_QUESTIONS: GetWorksheetQuestionState
//   Get_V_Assignment_Master → Get_v_assignment_master: MissionCaller
//   Get_v_assignment_master_subscriber_id → Get_v_assignment_master_subscriber_id: AssignmentController, PlanetPageController
//   Get_V_Student_Log → Get_v_student_log: DashBoardController
//   Get_V_Student_Stars → v_student_stars: AchievementController, DashboradPage
//   Insert_DataV3 → InsertDataV3: DashboarGame, CallPracticeLogState ("\r\n[]", id text)
//   Update_DataV3 → UpdateDataV3: DashboarGame, AdaptiveQuestion, GetAssignmentQuestionState,
//     ChangeAvatarController, controllerHelpMode, RegionStoreController, StoreController
//   Get_Bravo_Store → Get_bravostore, Get_Student_Store_Items → Get_student_store_items: StoreController
//   (no caller in src: Get_Id, Get_Student_Answer, Get_Schools, Get_Demo_Questions_Arabic,
//    Get_V_CLASS_MATE, Get_SubscribersV3/V4, Get_Assignment_Master,
//    Get_V_Student_Assignments(_ID), Get_V_Student_Store_Items(_StatusV2),
//    Get_V_Student_Log_Type, Insert_Data, Update_Data)
//   AddQuestions_Types posts InsertData to a fixed "http://203.0.113.10:7373/ServiceApp.asmx/InsertData?" [here]
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>App settings rows {ID, APP_KEY, KEY_VALUE}: Authentication, GetAppSettings, GetAppSettingsController.</summary>
        [Route("ServiceApp.asmx/Get_APP_SETTINGS")]
        [Route("api/general/GetAppSettings")]
        Answer GetAppSettings(Request r)
        {
            return Json(Rows("APP_SETTINGS"));
        }

        /// <summary>Question type rows {ID, TYPE_DESC_E, TYPE_DESC_A (scene name), …}: QuestionsTypes.</summary>
        [Route("ServiceApp.asmx/Get_Questions_Types")]
        [Route("api/general/GetQuestionTypes")]
        Answer GetQuestionTypes(Request r)
        {
            return Json(Rows("QUESTIONS_TYPES"));
        }

        /// <summary>
        /// Legacy generic insert: nTableName, and nQuery = the row's values in the table's column
        /// order ("?ID,'a','b',0,…"; the value ID takes the next id). Answers the new row's id.
        /// InsertDataV3 is the same insert.
        /// </summary>
        [Route("ServiceApp.asmx/InsertData")]
        [Route("ServiceApp.asmx/InsertDataV3")]
        Answer InsertData(Request r)
        {
            string table = r["nTableName"];
            List<JsonObject> rows = Rows(table ?? string.Empty);
            if (string.IsNullOrEmpty(table) || rows.Count == 0)
                return Soap("-1");
            List<string> columns = rows[0].Select(p => p.Key).ToList();
            List<JsonNode> values = ParseValues(r["nQuery"]);
            JsonObject row = NewRow();
            for (int i = 0; i < columns.Count && i < values.Count; i++)
            {
                // The value ID (not a number) leaves the id to Insert, which takes the next one.
                row[columns[i]] = values[i];
            }
            return Soap(Str(Insert(table, row), "ID"));
        }
    }
}
