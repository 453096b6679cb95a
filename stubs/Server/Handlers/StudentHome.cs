// Stand-in for the server's student-home paths: the planet page
// (collected diamonds, homeroom language setting, moon, assigned stories, store status), the
// assignments list, the activity log and statistics, achievements, game scores, the profile, the
// notifications, the region and item store, and the legacy generic update (UpdateDataV3) that the
// store, the avatar, the tutorial and the question pages send.
//
// Tables (Data/<TABLE>.json): STUDENT_STORE_ITEMS (what each student owns: region rows have a
// 3-letter ITEM, item rows one row per ITEM_NO and ITEM_LEVEL; ITEM_STATUS 1 = bought), BRAVO_STORE
// (the catalogue with prices), STUDENT_ASSIGNMENTS (Assignment's fields and studentId), STUDENT_LOGS
// (DashBoardEntity's fields; LOG_DATE "dd/MM/yyyy HH:mm:ss"), ASSIGNMENT_STATISTICS, STORY_STATISTICS,
// STUDENT_STARS, STARS_DESCRIPTION, INTERACTIVITY_SCORE (the games' scores, in the column order of
// DashboarGame's insert), NOTIFICATIONS, STUDENT_MOON, STUDENT_ASSIGNMENT_STORIES,
// AUDIO_ASSIGNMENT_DIAMONDS, HOMEROOM_SETTINGS, SCHOOLS; profiles come from SUBSCRIBERS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>The rows of a table whose column holds this student id.</summary>
        List<JsonObject> StudentRows(string table, string column, int studentId)
        {
            return Rows(table).Where(row => Int(row, column) == studentId).ToList();
        }

        // ---- planet page --------------------------------------------------

        /// <summary>The diamonds of the student's marked audio assignments (List&lt;CollectedDiamonds&gt;).</summary>
        [Route("api/LeveledReading/GetStudentAudioAssignmentDiamond")]
        Answer GetStudentAudioAssignmentDiamond(Request r)
        {
            return Json(StudentRows("AUDIO_ASSIGNMENT_DIAMONDS", "studentId", r.Int("studentId")));
        }

        /// <summary>1 when the homeroom shows the second language's audio, else 0.</summary>
        [Route("api/Questions/GetHomeroomEngAudioSetting")]
        Answer GetHomeroomEngAudioSetting(Request r)
        {
            JsonObject setting = Rows("HOMEROOM_SETTINGS").FirstOrDefault(s =>
                Int(s, "SCHOOL_ID") == r.Int("schoolId") &&
                string.Equals(Str(s, "HOMEROOM"), r["homeroom"], StringComparison.OrdinalIgnoreCase));
            return Json(Int(setting, "ISSHOWLANGB") == 1 ? 1 : 0);
        }

        /// <summary>The student's moon {MoonStatus, MoonLevel}; a student with no row has moon 0.</summary>
        [Route("api/LeveledReading/GetStudentMoon")]
        Answer GetStudentMoon(Request r)
        {
            JsonObject moon = StudentRows("STUDENT_MOON", "STUDENT_ID", r.Int("studentId")).FirstOrDefault();
            return Json(new JsonObject { ["MoonStatus"] = Int(moon, "MoonStatus"), ["MoonLevel"] = Int(moon, "MoonLevel") });
        }

        /// <summary>The stories assigned to the student (List&lt;BookInformation&gt;).</summary>
        [Route("api/LeveledReading/GetStudentAssignmentStories")]
        Answer GetStudentAssignmentStories(Request r)
        {
            return Json(StudentRows("STUDENT_ASSIGNMENT_STORIES", "StudentId", r.Int("studentId")));
        }

        // ---- assignments ----------------------------------------------------

        /// <summary>
        /// The student's assignments and worksheets (List&lt;Assignment&gt;), newest first, each with
        /// remainingDays counted from today to its endDate. REST takes studentId, the legacy ops subscriber_id.
        /// </summary>
        [Route("api/assignment/GetB2CStudentAssignments")]
        [Route("api/assignment/GetB2BAssignment")]
        [Route("ServiceApp.asmx/Get_v_assignment_master_subscriber_id")]
        [Route("ServiceApp.asmx/Get_v_assignment_master")]
        Answer GetStudentAssignments(Request r)
        {
            int studentId = r["studentId"] != null ? r.Int("studentId") : r.Int("subscriber_id");
            List<JsonObject> list = new List<JsonObject>();
            foreach (JsonObject row in StudentRows("STUDENT_ASSIGNMENTS", "studentId", studentId).OrderByDescending(a => Int(a, "id")))
            {
                JsonObject assignment = (JsonObject)row.DeepClone();
                DateTime end;
                if (DateTime.TryParse(Str(row, "endDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
                    assignment["remainingDays"] = Math.Max(0, Math.Round((end.Date.AddDays(1) - DateTime.Now).TotalDays, 2));
                list.Add(assignment);
            }
            return Json(list);
        }

        // ---- activity log and statistics -----------------------------------------

        /// <summary>The student's activity log (List&lt;DashBoardEntity&gt;).</summary>
        [Route("api/studentlogs/GetB2CStudentLogs")]
        [Route("api/studentlogs/GetStudentLogs")]
        [Route("ServiceApp.asmx/Get_v_student_log")]
        Answer GetStudentLogs(Request r)
        {
            int studentId = r["studentId"] != null ? r.Int("studentId") : r.Int("student_id");
            return Json(StudentRows("STUDENT_LOGS", "STUDENT_ID", studentId));
        }

        /// <summary>
        /// Practice statistics from the student's "Practice" log rows: [today, overall] (correct,
        /// wrong = questions - correct, coins, time); only [overall] when nothing was practised
        /// today; [] when the student never practised.
        /// </summary>
        [Route("api/practices/GetB2CPracticeStatistics")]
        [Route("api/practices/GetPracticeView")]
        [Route("ServiceApp.asmx/Get_V_STUDENT_PRACTICE")]
        Answer GetPracticeStatistics(Request r)
        {
            int studentId = r["studentId"] != null ? r.Int("studentId") : r.Int("student_id");
            List<JsonObject> practice = StudentRows("STUDENT_LOGS", "STUDENT_ID", studentId)
                .Where(l => Str(l, "LOG_TYPE") == "Practice").ToList();
            if (practice.Count == 0) return Json(new JsonArray());
            List<JsonObject> today = practice.Where(l => LogDate(l).Date == DateTime.Today).ToList();
            JsonArray answer = new JsonArray();
            if (today.Count > 0) answer.Add(PracticeTotals(studentId, today));
            answer.Add(PracticeTotals(studentId, practice));
            return Json(answer);
        }

        static DateTime LogDate(JsonObject log)
        {
            DateTime date;
            return DateTime.TryParseExact(Str(log, "LOG_DATE"), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                ? date : DateTime.MinValue;
        }

        static JsonObject PracticeTotals(int studentId, List<JsonObject> logs)
        {
            int correct = logs.Sum(l => Int(l, "CORRECT_ANSWERS"));
            TimeSpan time = TimeSpan.Zero;
            foreach (JsonObject log in logs)
            {
                TimeSpan spent;
                if (TimeSpan.TryParse(Str(log, "STD_TIME"), CultureInfo.InvariantCulture, out spent)) time += spent;
            }
            return new JsonObject
            {
                ["STUDENT_ID"] = studentId.ToString(),
                ["PRACTICE_DATE"] = LogDate(logs[0]).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                ["CORRECT"] = correct.ToString(),
                ["WRONG"] = (logs.Sum(l => Int(l, "QUESTIONS_COUNT")) - correct).ToString(),
                ["COINS"] = logs.Sum(l => Int(l, "COINS")).ToString(),
                ["PRACTICE_TIME"] = HoursMinutesSeconds(time),
            };
        }

        /// <summary>A time as "h:mm:ss" (hours past 24 kept).</summary>
        static string HoursMinutesSeconds(TimeSpan time)
        {
            return ((int)time.TotalHours) + time.ToString("\\:mm\\:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The student's finished assignments (List&lt;StatisticsAssignmentEntity&gt;).</summary>
        [Route("api/assignment/GetStudentB2CAssignmentStatistics")]
        [Route("api/assignment/GetStudentAssignmentView")]
        Answer GetAssignmentStatistics(Request r)
        {
            return Json(StudentRows("ASSIGNMENT_STATISTICS", "STUDENT_ID", r.Int("studentId")));
        }

        /// <summary>
        /// One assignment's result (StatisticsAssignmentEntity), from its row and the student's log rows
        /// of it (PRACTICE_LOG_DETAILS, the home student's BC_PRACTICE_LOG_DETAILS): right and wrong
        /// answers, coins, and the time as the sum of their TIMER seconds ("h:mm:ss").
        /// </summary>
        [Route("api/assignment/GetStudentAssignmentById")]
        [Route("api/assignment/GetB2CStudentAssignmentById")]
        Answer GetStudentAssignmentById(Request r)
        {
            int studentId = r.Int("studentId"), assignmentId = r.Int("assignmentId");
            JsonObject assignment = StudentRows("STUDENT_ASSIGNMENTS", "studentId", studentId).FirstOrDefault(a => Int(a, "id") == assignmentId);
            if (assignment == null) return NotFound("assignment " + assignmentId);
            List<JsonObject> logs = StudentRows(r.Path.IndexOf("B2C", StringComparison.OrdinalIgnoreCase) >= 0 ? "BC_PRACTICE_LOG_DETAILS" : "PRACTICE_LOG_DETAILS", "STUDENT_ID", studentId)
                .Where(l => Int(l, "ASSIGNMENTID") == assignmentId).ToList();
            int correct = logs.Count(l => Int(l, "ANSWER") == 1);
            TimeSpan time = TimeSpan.FromSeconds(logs.Sum(l => Int(l, "TIMER")));
            return Json(new JsonObject
            {
                ["ASSIGNMENT_ID"] = assignmentId.ToString(),
                ["STUDENT_ID"] = studentId.ToString(),
                ["CORRECT"] = correct.ToString(),
                ["WRONG"] = (logs.Count - correct).ToString(),
                ["COINS"] = logs.Sum(l => Int(l, "COINS")).ToString(),
                ["DIAMONDS"] = Int(assignment, "diamonds").ToString(),
                ["ASSIGNMENT_TIME"] = HoursMinutesSeconds(time),
                ["SUBJECT_ID"] = Int(assignment, "subjectId"),
                ["ASSIGNMENT_TITLE"] = Str(assignment, "assignmentTitle"),
            });
        }

        /// <summary>The stories the student read (List&lt;StatisticsLeveledReadingEntity&gt;).</summary>
        [Route("api/LeveledReading/GetStoryStatistics")]
        Answer GetStoryStatistics(Request r)
        {
            return Json(StudentRows("STORY_STATISTICS", "StudentId", r.Int("studentId")));
        }

        /// <summary>The student's scores in one game (List&lt;InteractivityScore&gt;).</summary>
        [Route("ServiceApp.asmx/Get_INTERACTIVITY_SCORE")]
        Answer GetInteractivityScore(Request r)
        {
            return Json(StudentRows("INTERACTIVITY_SCORE", "STUDENT_ID", r.Int("student_id"))
                .Where(s => string.Equals(Str(s, "INTERACTIVITY_NAME"), r["Name_Interactivity"], StringComparison.OrdinalIgnoreCase)));
        }

        // ---- achievements ------------------------------------------------------

        /// <summary>The student's stars (List&lt;Achievement_Student_Star&gt;).</summary>
        [Route("ServiceApp.asmx/v_student_stars")]
        Answer GetStudentStars(Request r)
        {
            return Json(StudentRows("STUDENT_STARS", "STUDENT_ID", r.Int("student_id")));
        }

        /// <summary>The description of the star with this ICON (List&lt;STARS_DESCRIPTION&gt;).</summary>
        [Route("ServiceApp.asmx/Get_STARS_DESCRIPTION")]
        Answer GetStarsDescription(Request r)
        {
            return Json(Rows("STARS_DESCRIPTION").Where(s => string.Equals(Str(s, "ICON"), r["ICON"], StringComparison.OrdinalIgnoreCase)));
        }

        // ---- profile and notifications ------------------------------------------

        /// <summary>
        /// The student's profile card (SubscriberProfileEntity) from SUBSCRIBERS: names, homeroom,
        /// the school's name, and the age in years from BIRTH_DATE when the account has one; null
        /// for an unknown id.
        /// </summary>
        [Route("api/Subscribers/GetSubscriberProfileInfo")]
        Answer GetSubscriberProfileInfo(Request r)
        {
            JsonObject student = Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == r.Int("studentID"));
            if (student == null) return Json(null);
            JsonObject school = Rows("SCHOOLS").FirstOrDefault(s => Int(s, "ID") == Int(student, "SCHOOL_ID"));
            string age = string.Empty;
            DateTime birth;
            if (DateTime.TryParse(Str(student, "BIRTH_DATE"), CultureInfo.InvariantCulture, DateTimeStyles.None, out birth))
            {
                int years = DateTime.Today.Year - birth.Year;
                if (birth.Date > DateTime.Today.AddYears(-years)) years--;
                age = years.ToString();
            }
            return Json(new JsonObject
            {
                ["firstName"] = Str(student, "FIRST_NAME") ?? string.Empty,
                ["lastName"] = Str(student, "LAST_NAME") ?? string.Empty,
                ["arabicName"] = Str(student, "ARABIC_FULL_NAME") ?? string.Empty,
                ["homeroom"] = Str(student, "HOMEROOM") ?? string.Empty,
                ["schoolName"] = Str(school, "SCHOOL_NAME") ?? string.Empty,
                ["age"] = age,
            });
        }

        /// <summary>The student's notifications (List&lt;NotificationEntity&gt;), newest first.</summary>
        [Route("api/notifications/GetSubscriberNotifications")]
        Answer GetSubscriberNotifications(Request r)
        {
            return Json(StudentRows("NOTIFICATIONS", "student_id", r.Int("id")).OrderByDescending(n => Str(n, "notificationDate")));
        }

        /// <summary>Marks the notifications whose ids the body lists ([12,15]) as seen (status 1); answers "Done".</summary>
        [Route("api/notifications/SetNotificationsSeen")]
        Answer SetNotificationsSeen(Request r)
        {
            List<long> ids;
            try { ids = JsonSerializer.Deserialize<List<long>>(r.Body) ?? new List<long>(); }
            catch (JsonException) { return new Answer { Status = 400, ContentType = "text/plain; charset=utf-8", Body = "a JSON list of ids is expected" }; }
            foreach (JsonObject notification in Rows("NOTIFICATIONS").Where(n => ids.Contains(Int(n, "notificationId"))))
                notification["status"] = 1;
            return Json("Done");
        }

        // ---- store -------------------------------------------------------

        static bool IsRegionRow(JsonObject row)
        {
            return (Str(row, "ITEM") ?? string.Empty).Length == 3;
        }

        /// <summary>
        /// What the student bought (List&lt;PlanetRewardsEntityData&gt;: STUDENT_STORE_ITEMS rows with
        /// ITEM_STATUS 1); "Invalid Token" when the request is unsigned or names no account.
        /// </summary>
        [Route("ServiceApp.asmx/Get_V_Student_store_items_status")]
        Answer GetStudentStoreItemsStatus(Request r)
        {
            int studentId = r.Int("student_id");
            if (string.IsNullOrEmpty(r["strID"]) || !Rows("SUBSCRIBERS").Any(s => Int(s, "ID") == studentId))
                return Text("Invalid Token");
            return Json(StudentRows("STUDENT_STORE_ITEMS", "STUDENT_ID", studentId).Where(i => Int(i, "ITEM_STATUS") == 1));
        }

        /// <summary>The regions of a subject with their prices (List&lt;BravoStoreEntity&gt;).</summary>
        [Route("ServiceApp.asmx/Get_bravostore_length")]
        Answer GetStoreRegions(Request r)
        {
            return Json(Rows("BRAVO_STORE").Where(s => IsRegionRow(s) && Int(s, "SUBJECT_ID") == r.Int("SUBJECT_ID")).OrderBy(s => Int(s, "REGION")));
        }

        /// <summary>The student's regions of a subject, bought or not (List&lt;StudentStoreEntity&gt;).</summary>
        [Route("ServiceApp.asmx/Get_STUDENT_STORE_ITEMS_length")]
        Answer GetStudentStoreRegions(Request r)
        {
            return Json(StudentRows("STUDENT_STORE_ITEMS", "STUDENT_ID", r.Int("student_id"))
                .Where(s => IsRegionRow(s) && Int(s, "SUBJECT_ID") == r.Int("SUBJECT_ID")).OrderBy(s => Int(s, "REGION")));
        }

        /// <summary>The items of a subject's region, one row per item and level, with prices (List&lt;BravoStoreEntity&gt;).</summary>
        [Route("ServiceApp.asmx/Get_bravostore")]
        Answer GetStoreItems(Request r)
        {
            return Json(Rows("BRAVO_STORE")
                .Where(s => !IsRegionRow(s) && Int(s, "SUBJECT_ID") == r.Int("SUBJECT_ID") && Int(s, "REGION") == r.Int("REGION"))
                .OrderBy(s => Int(s, "ITEM_NO")).ThenBy(s => Int(s, "ITEM_LEVEL")));
        }

        /// <summary>The student's item rows of a subject's region (List&lt;StudentStoreEntity&gt;).</summary>
        [Route("ServiceApp.asmx/Get_student_store_items")]
        Answer GetStudentStoreItems(Request r)
        {
            return Json(StudentRows("STUDENT_STORE_ITEMS", "STUDENT_ID", r.Int("student_id"))
                .Where(s => !IsRegionRow(s) && Int(s, "SUBJECT_ID") == r.Int("SUBJECT_ID") && Int(s, "REGION") == r.Int("REGION"))
                .OrderBy(s => Int(s, "ITEM_NO")).ThenBy(s => Int(s, "ITEM_LEVEL")));
        }

        // ---- legacy generic update ---------------------------------------------------------------

        static readonly Regex UpdateCondition = new Regex(@"^\s*(?:length\(\s*(?<len>\w+)\s*\)|(?<col>\w+))\s*=\s*(?<value>.+?)\s*$", RegexOptions.IgnoreCase);
        static readonly Regex UpdateAnd = new Regex(@"\s+and\s+", RegexOptions.IgnoreCase);
        static readonly Regex UpdateComma = new Regex(@",(?=(?:[^']*'[^']*')*[^']*$)");

        /// <summary>
        /// Legacy generic update: in nTableName, the rows matching every "COL = value" (or
        /// "length(COL) = n") of nCondition joined by "and" get the "COL=value" pairs of nSetValues
        /// (comma-separated). Answers the number of rows changed; -1 for an unknown table or a
        /// condition it can't read (nothing is changed then).
        /// </summary>
        [Route("ServiceApp.asmx/UpdateDataV3")]
        Answer UpdateDataV3(Request r)
        {
            List<JsonObject> rows = Rows(r["nTableName"] ?? string.Empty);
            List<Func<JsonObject, bool>> tests = new List<Func<JsonObject, bool>>();
            foreach (string part in UpdateAnd.Split(r["nCondition"] ?? string.Empty))
            {
                Match m = UpdateCondition.Match(part);
                if (!m.Success || rows.Count == 0) return Soap(-1);
                string wanted = ValueText(m.Groups["value"].Value);
                if (m.Groups["len"].Success)
                {
                    string column = m.Groups["len"].Value;
                    tests.Add(row => (Str(row, column) ?? string.Empty).Length.ToString() == wanted);
                }
                else
                {
                    string column = m.Groups["col"].Value;
                    tests.Add(row => SameValue(Str(row, column), wanted));
                }
            }
            List<KeyValuePair<string, JsonNode>> sets = new List<KeyValuePair<string, JsonNode>>();
            foreach (string pair in UpdateComma.Split(r["nSetValues"] ?? string.Empty))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) return Soap(-1);
                List<JsonNode> value = ParseValues(pair.Substring(eq + 1).Trim());
                sets.Add(new KeyValuePair<string, JsonNode>(pair.Substring(0, eq).Trim(), value.Count > 0 ? value[0] : null));
            }
            int changed = 0;
            foreach (JsonObject row in rows.Where(row => tests.All(test => test(row))))
            {
                foreach (KeyValuePair<string, JsonNode> set in sets)
                    row[set.Key] = set.Value == null ? null : set.Value.DeepClone();
                changed++;
            }
            return Soap(changed);
        }

        /// <summary>A condition's value as text: quotes removed ('a''b' → a'b).</summary>
        static string ValueText(string value)
        {
            value = value.Trim();
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                return value.Substring(1, value.Length - 2).Replace("''", "'");
            return value;
        }

        /// <summary>Equal as numbers when both are numbers, else as text (case ignored).</summary>
        static bool SameValue(string field, string wanted)
        {
            double a, b;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out a) &&
                double.TryParse(wanted, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                return a == b;
            return string.Equals(field, wanted, StringComparison.OrdinalIgnoreCase);
        }
    }
}
