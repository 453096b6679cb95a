// Stand-in for the server's parent-app paths: a child's dashboard panels, skills by
// domain and their questions, assignments with their skills and questions, and the leveled-reading
// skills, stories and assignments. The ParentAppConstant paths answer under both of its endpoints,
// "api/parent/<Op>" (school parents) and "api/b2c/parent/<Op>" (home parents); the leveled-reading
// paths are the literal "…/api/Web/<Op>" addresses the pages call. The parent's notifications and
// marking them seen, and the app settings, are the student paths in StudentHome.cs and General.cs.
//
// Tables (Data/<TABLE>.json): SCOPE_SEQUENCE_SKILLS {ID, SUBJECT_ID, PARENT_ID, DESCRIPTION} (the
// domain and skill tree: a domain has PARENT_ID 0, a sub-skill its skill's ID), STUDENT_SKILL_LEVELS
// {STUDENT_ID, SKILL_ID, LEVEL Easy|Medium|Hard|Mastered} (where the child has reached; no row = not
// practised), SOLVED_QUESTIONS {ID (the practice-log-details id), STUDENT_ID, QUESTION_ID,
// QUESTION_TEXT, SUBJECT_ID, SKILL_ID, ASSIGNMENT_ID (0 = practice), STORY_ID (0 = not a story's),
// ANSWER 1|0, LEVEL, TIME_SPENT (seconds), SOLVED_DATE} (every answer the child gave), and
// READING_ASSIGNMENTS {AssignmentId, Title, StartDate, EndDate}; it also reads STUDENT_ASSIGNMENTS,
// STUDENT_ASSIGNMENT_STORIES, STUDENT_LOGS, STUDENT_STARS, STORY_STATISTICS, STORIES and
// STUDENT_READING_LEVEL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        // ---- dashboard ----------------------------------------------------------------

        /// <summary>SkillProgressEntity: the share (%) of the subject's skills the child has started and mastered.</summary>
        [Route("api/parent/GetSkillsProgress")]
        [Route("api/b2c/parent/GetSkillsProgress")]
        Answer ParentSkillsProgress(Request r)
        {
            int studentId = r.Int("studentID");
            List<JsonObject> skills = ScopeLeafSkills(r.Int("subjectId")).ToList();
            int activated = skills.Count(s => ChildSkillLevel(studentId, Int(s, "ID")) != null);
            int mastered = skills.Count(s => ChildSkillLevel(studentId, Int(s, "ID")) == "Mastered");
            return Json(new JsonObject
            {
                ["activatedSkill"] = PercentOf(activated, skills.Count),
                ["masteredSkill"] = PercentOf(mastered, skills.Count),
                ["skillDescription"] = null,
            });
        }

        /// <summary>List&lt;RecentActivitiesEntity&gt;: the child's activity log, newest first, in both languages.</summary>
        [Route("api/parent/GetRecentActivities")]
        [Route("api/b2c/parent/GetRecentActivities")]
        Answer ParentRecentActivities(Request r)
        {
            int studentId = r.Int("studentId");
            JsonArray list = new JsonArray();
            foreach (JsonObject log in Rows("STUDENT_LOGS").Where(l => Int(l, "STUDENT_ID") == studentId)
                .OrderByDescending(l => ActivityDate(Str(l, "LOG_DATE"))))
            {
                string english, arabic;
                string name = Str(log, "STARNAME");
                JsonObject star = Rows("STUDENT_STARS").FirstOrDefault(s => Int(s, "STUDENT_ID") == studentId && Str(s, "ICON") == Str(log, "ICON"));
                if (!string.IsNullOrEmpty(name))
                {
                    english = arabic = name;
                }
                else if (star != null && Str(log, "LOG_TYPE") == "Star")
                {
                    english = Str(star, "STAR_NAME");
                    arabic = Str(star, "STAR_AR_NAME");
                }
                else
                {
                    english = Str(log, "CORRECT_ANSWERS") + " correct of " + Str(log, "QUESTIONS_COUNT");
                    arabic = Str(log, "CORRECT_ANSWERS") + " إجابات صحيحة من " + Str(log, "QUESTIONS_COUNT");
                }
                int days = (DateTime.Today - ActivityDate(Str(log, "LOG_DATE")).Date).Days;
                list.Add(new JsonObject
                {
                    ["logType"] = Str(log, "LOG_TYPE"),
                    ["logDetails"] = english,
                    ["logAge"] = days == 0 ? "Today" : days == 1 ? "Yesterday" : days + " days ago",
                    ["logDetailsArabic"] = arabic,
                    ["lagAgeArabic"] = days == 0 ? "اليوم" : days == 1 ? "أمس" : "منذ " + days + " يوم",
                });
            }
            return Json(list);
        }

        /// <summary>
        /// AssignmentOverviewEntity: the child's assignments in the subject counted by score band
        /// (missed = ended with no answer), with the average score (%) and the average time an answer took.
        /// </summary>
        [Route("api/parent/GetAssignmentOverview")]
        [Route("api/b2c/parent/GetAssignmentOverview")]
        Answer ParentAssignmentOverview(Request r)
        {
            int studentId = r.Int("studentID");
            List<JsonObject> assignments = ChildAssignments(studentId, r.Int("subjectID")).ToList();
            List<string> scores = assignments.Select(a => AssignmentScore(studentId, Int(a, "id"), Str(a, "endDate"))).ToList();
            List<JsonObject> answered = assignments.SelectMany(a => ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == Int(a, "id"))).ToList();
            List<double> percents = assignments.Where(a => ChildAnswers(studentId).Any(q => Int(q, "ASSIGNMENT_ID") == Int(a, "id")))
                .Select(a => CorrectShare(ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == Int(a, "id")))).ToList();
            return Json(new JsonObject
            {
                ["missed"] = scores.Count(s => s == "Missed"),
                ["poor"] = scores.Count(s => s == "Poor"),
                ["good"] = scores.Count(s => s == "Good"),
                ["veryGood"] = scores.Count(s => s == "V.Good"),
                ["excellent"] = scores.Count(s => s == "Excellent" || s == "Perfect"),
                ["avgTime"] = MinutesSeconds(answered.Count == 0 ? 0 : answered.Sum(q => Int(q, "TIME_SPENT")) / answered.Count),
                ["avgScore"] = percents.Count == 0 ? "0" : Math.Round(percents.Average(), 2).ToString(CultureInfo.InvariantCulture),
            });
        }

        /// <summary>PracticeOverviewEntity: the share (%) of the child's practice answers in the subject at each level.</summary>
        [Route("api/parent/GetPracticeOverview")]
        [Route("api/b2c/parent/GetPracticeOverview")]
        Answer ParentPracticeOverview(Request r)
        {
            List<JsonObject> practice = ChildAnswers(r.Int("studentID")).Where(q => Int(q, "SUBJECT_ID") == r.Int("subjectID")
                && Int(q, "ASSIGNMENT_ID") == 0 && Int(q, "STORY_ID") == 0).ToList();
            return Json(new JsonObject
            {
                ["Easy"] = (double)PercentOf(practice.Count(q => Str(q, "LEVEL") == "Easy"), practice.Count),
                ["Medium"] = (double)PercentOf(practice.Count(q => Str(q, "LEVEL") == "Medium"), practice.Count),
                ["Hard"] = (double)PercentOf(practice.Count(q => Str(q, "LEVEL") == "Hard"), practice.Count),
            });
        }

        /// <summary>
        /// List&lt;SkillLeaderboardEntity&gt;: the child's skills in the subject by share of correct
        /// answers, the best three at 50% or more as "H", the weakest three below it as "L".
        /// (The school call also sends the homeroom; the ranking is the child's own.)
        /// </summary>
        [Route("api/parent/GetTopAndLowerSkills")]
        [Route("api/b2c/parent/GetTopAndLowerSkills")]
        Answer ParentTopAndLowerSkills(Request r)
        {
            int studentId = r.Int("studentID");
            var ranked = ChildAnswers(studentId).Where(q => Int(q, "SUBJECT_ID") == r.Int("subjectID") && Int(q, "STORY_ID") == 0)
                .GroupBy(q => Int(q, "SKILL_ID"))
                .Select(g => new { skill = g.Key, percent = (int)Math.Round(CorrectShare(g)) })
                .ToList();
            JsonArray list = new JsonArray();
            foreach (var s in ranked.Where(s => s.percent >= 50).OrderByDescending(s => s.percent).Take(3))
                list.Add(LeaderboardRow(studentId, s.skill, s.percent, "H"));
            foreach (var s in ranked.Where(s => s.percent < 50).OrderBy(s => s.percent).Take(3))
                list.Add(LeaderboardRow(studentId, s.skill, s.percent, "L"));
            return Json(list);
        }

        JsonObject LeaderboardRow(int studentId, int skillId, int percent, string type)
        {
            string level = ChildSkillLevel(studentId, skillId);
            return new JsonObject
            {
                ["activatedSkill"] = level != null ? 1 : 0,
                ["masteredSkill"] = level == "Mastered" ? 1 : 0,
                ["skillDescription"] = ScopeSkillName(skillId),
                ["skillRecordType"] = type,
                ["skillPercentage"] = percent,
            };
        }

        // ---- skills by domain ---------------------------------------------------------

        /// <summary>
        /// List&lt;ScopeSequenceStudentSkill&gt;: the skills under a domain (or the sub-skills of a skill,
        /// whose id comes as domainID), each with the child's answers in it and its sub-skills.
        /// </summary>
        [Route("api/parent/GetDomainSkillByStudent")]
        [Route("api/b2c/parent/GetDomainSkillByStudent")]
        Answer ParentDomainSkills(Request r)
        {
            int studentId = r.Int("studentID");
            JsonArray list = new JsonArray();
            foreach (JsonObject skill in Rows("SCOPE_SEQUENCE_SKILLS").Where(s => Int(s, "PARENT_ID") == r.Int("domainID")
                && Int(s, "SUBJECT_ID") == r.Int("subjectID")).OrderBy(s => Int(s, "ID")))
            {
                int id = Int(skill, "ID");
                HashSet<int> tree = ScopeSkillTree(id);
                List<JsonObject> answers = ChildAnswers(studentId).Where(q => tree.Contains(Int(q, "SKILL_ID"))).ToList();
                List<JsonObject> assignment = answers.Where(q => Int(q, "ASSIGNMENT_ID") != 0).ToList();
                List<JsonObject> practice = answers.Where(q => Int(q, "ASSIGNMENT_ID") == 0).ToList();
                string level = ChildSkillLevel(studentId, id);
                list.Add(new JsonObject
                {
                    ["SkillID"] = id,
                    ["SkillDescription"] = Str(skill, "DESCRIPTION"),
                    ["QuestionSolved"] = answers.Count.ToString(),
                    ["AssignmentQuestionSolved"] = assignment.Count.ToString(),
                    ["PracticeQuestionSolved"] = practice.Count.ToString(),
                    ["TimeSpent"] = MinutesSeconds(answers.Sum(q => Int(q, "TIME_SPENT"))),
                    ["AssignmentTimeSpent"] = MinutesSeconds(assignment.Sum(q => Int(q, "TIME_SPENT"))),
                    ["PracticeTimeSpent"] = MinutesSeconds(practice.Sum(q => Int(q, "TIME_SPENT"))),
                    ["NoPractice"] = level == null && answers.Count == 0 ? 1 : 0,
                    ["Easy"] = level == "Easy" ? 1 : 0,
                    ["Medium"] = level == "Medium" ? 1 : 0,
                    ["Hard"] = level == "Hard" ? 1 : 0,
                    ["Mastered"] = level == "Mastered" ? 1 : 0,
                    ["HasSubSkill"] = tree.Count > 1 ? 1 : 0,
                    ["CorrectAnswer"] = answers.Count(q => Int(q, "ANSWER") == 1),
                    ["WrongAnswer"] = answers.Count(q => Int(q, "ANSWER") != 1),
                });
            }
            return Json(list);
        }

        /// <summary>List&lt;StudentQuestion&gt;: the child's answers in one skill of the subject, newest first.</summary>
        [Route("api/parent/GetDomainSkillQuestionByStudent")]
        [Route("api/b2c/parent/GetDomainSkillQuestionByStudent")]
        Answer ParentDomainSkillQuestions(Request r)
        {
            return Json(StudentQuestions(ChildAnswers(r.Int("studentID")).Where(q => Int(q, "SKILL_ID") == r.Int("skillID")
                && Int(q, "SUBJECT_ID") == r.Int("subjectID"))));
        }

        // ---- assignments --------------------------------------------------------------

        /// <summary>List&lt;StudentAssignmentMaster&gt;: the child's assignments in the subject, newest first, with the child's score.</summary>
        [Route("api/parent/GetAssignmentsByStudent")]
        [Route("api/b2c/parent/GetAssignmentsByStudent")]
        Answer ParentAssignments(Request r)
        {
            int studentId = r.Int("studentID");
            return Json(new JsonArray(ChildAssignments(studentId, r.Int("subjectID")).OrderByDescending(a => Int(a, "id"))
                .Select(a => (JsonNode)AssignmentMaster(studentId, Int(a, "id"), Str(a, "assignmentTitle"), Str(a, "startDate"), Str(a, "endDate")))
                .ToArray()));
        }

        /// <summary>List&lt;StudentAssignmentDetails&gt;: the skills the child answered in one assignment.</summary>
        [Route("api/parent/GetAssignmentSkillsByStudent")]
        [Route("api/b2c/parent/GetAssignmentSkillsByStudent")]
        Answer ParentAssignmentSkills(Request r)
        {
            int studentId = r.Int("studentID");
            JsonArray list = new JsonArray();
            foreach (IGrouping<int, JsonObject> skill in ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == r.Int("assignmnetID"))
                .GroupBy(q => Int(q, "SKILL_ID")).OrderBy(g => g.Key))
            {
                string level = ChildSkillLevel(studentId, skill.Key);
                list.Add(new JsonObject
                {
                    ["SkillID"] = skill.Key,
                    ["SkillDescription"] = ScopeSkillName(skill.Key),
                    ["SkillLevel"] = level,
                    ["SkillArabicLevel"] = ArabicLevelName(level),
                    ["CorrectAnswer"] = skill.Count(q => Int(q, "ANSWER") == 1).ToString(),
                    ["WrongAnswer"] = skill.Count(q => Int(q, "ANSWER") != 1).ToString(),
                    ["TimeSpent"] = MinutesSeconds(skill.Sum(q => Int(q, "TIME_SPENT"))),
                });
            }
            return Json(list);
        }

        /// <summary>List&lt;StudentQuestion&gt;: the child's answers in one skill of one assignment.</summary>
        [Route("api/parent/GetAssignmentSkillQuestionsByStudent")]
        [Route("api/b2c/parent/GetAssignmentSkillQuestionsByStudent")]
        Answer ParentAssignmentSkillQuestions(Request r)
        {
            return Json(StudentQuestions(ChildAnswers(r.Int("studentId")).Where(q => Int(q, "ASSIGNMENT_ID") == r.Int("assignmnetID")
                && Int(q, "SKILL_ID") == r.Int("skillId"))));
        }

        // ---- leveled reading -----------------------------------------------------

        /// <summary>
        /// List&lt;LevelReadingStudentSkill&gt;: the reading skills of the child's story answers, with the
        /// child's reading level (its sub-level's name and its bookshelf level).
        /// </summary>
        [Route("api/Web/GetStudentLevelReadingSkills")]
        Answer StudentLevelReadingSkills(Request r)
        {
            int studentId = r.Int("studentId");
            JsonObject reading = Rows("STUDENT_READING_LEVEL").FirstOrDefault(l => Int(l, "StudentId") == studentId);
            JsonObject subLevel = reading == null ? null : Rows("STORIES").FirstOrDefault(s => Int(s, "Level") == Int(reading, "subLevelID"));
            JsonArray list = new JsonArray();
            foreach (IGrouping<int, JsonObject> skill in ChildAnswers(studentId).Where(q => Int(q, "STORY_ID") != 0)
                .GroupBy(q => Int(q, "SKILL_ID")).OrderBy(g => g.Key))
            {
                list.Add(new JsonObject
                {
                    ["skillId"] = skill.Key,
                    ["skillDescription"] = ScopeSkillName(skill.Key),
                    ["levelDescription"] = subLevel == null ? string.Empty : Str(subLevel, "LevelDescription"),
                    ["parentLevelDescription"] = reading == null ? string.Empty : "Level " + Int(reading, "parentLevelID"),
                    ["timeSpent"] = MinutesSeconds(skill.Sum(q => Int(q, "TIME_SPENT"))),
                    ["numberOfCorrectAnswer"] = skill.Count(q => Int(q, "ANSWER") == 1).ToString(),
                    ["numberOfWrongAnswer"] = skill.Count(q => Int(q, "ANSWER") != 1).ToString(),
                });
            }
            return Json(list);
        }

        /// <summary>List&lt;LevelReadingStudentStoriesEntity&gt;: the stories the child has read (STORY_STATISTICS).</summary>
        [Route("api/Web/GetStudentReadStories")]
        Answer StudentReadStories(Request r)
        {
            JsonArray list = new JsonArray();
            foreach (JsonObject read in Rows("STORY_STATISTICS").Where(s => Int(s, "StudentId") == r.Int("studentId")))
            {
                JsonObject story = Rows("STORIES").FirstOrDefault(s => Int(s, "StoryId") == Int(read, "StoryId"));
                list.Add(new JsonObject
                {
                    ["storyId"] = Int(read, "StoryId"),
                    ["storyTitle"] = Str(read, "StoryName"),
                    ["storyDescription"] = story == null ? string.Empty : Str(story, "Description"),
                    ["numberOfCorrectAnswer"] = Str(read, "TotalCorrect"),
                    ["numberOfWrongAnswer"] = Str(read, "TotalWrong"),
                    ["timeSpent"] = Str(read, "TimeSpent"),
                    ["levelDescription"] = story == null ? string.Empty : Str(story, "LevelDescription"),
                });
            }
            return Json(list);
        }

        /// <summary>List&lt;StudentQuestion&gt;: the child's answers to one story's questions.</summary>
        [Route("api/Web/GetStudentStoriesQuestionsSolved")]
        Answer StudentStoriesQuestionsSolved(Request r)
        {
            return Json(StudentQuestions(ChildAnswers(r.Int("studentId")).Where(q => Int(q, "STORY_ID") == r.Int("storyId"))));
        }

        /// <summary>List&lt;StudentAssignmentMaster&gt;: the child's leveled-reading assignments with the child's score.</summary>
        [Route("api/Web/GetStudentLevelReadingAssignment")]
        Answer StudentLevelReadingAssignment(Request r)
        {
            int studentId = r.Int("studentId");
            JsonArray list = new JsonArray();
            foreach (int id in Rows("STUDENT_ASSIGNMENT_STORIES").Where(s => Int(s, "StudentId") == studentId)
                .Select(s => Int(s, "AssignmentId")).Distinct())
            {
                JsonObject assignment = Rows("READING_ASSIGNMENTS").FirstOrDefault(a => Int(a, "AssignmentId") == id);
                if (assignment != null)
                    list.Add(AssignmentMaster(studentId, id, Str(assignment, "Title"), Str(assignment, "StartDate"), Str(assignment, "EndDate")));
            }
            return Json(list);
        }

        /// <summary>List&lt;LevelReadingStudentStoriesEntity&gt;: the stories of one reading assignment, with the child's answers in each.</summary>
        [Route("api/Web/GetStudentStoriesInAssignmnet")]
        Answer StudentStoriesInAssignment(Request r)
        {
            int studentId = r.Int("studentID"), assignmentId = r.Int("assignmnetId");
            JsonArray list = new JsonArray();
            foreach (JsonObject story in Rows("STUDENT_ASSIGNMENT_STORIES").Where(s => Int(s, "StudentId") == studentId && Int(s, "AssignmentId") == assignmentId))
            {
                List<JsonObject> answers = ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == assignmentId && Int(q, "STORY_ID") == Int(story, "StoryId")).ToList();
                list.Add(new JsonObject
                {
                    ["storyId"] = Int(story, "StoryId"),
                    ["storyTitle"] = Str(story, "Name"),
                    ["storyDescription"] = Str(story, "Description"),
                    ["numberOfCorrectAnswer"] = answers.Count(q => Int(q, "ANSWER") == 1).ToString(),
                    ["numberOfWrongAnswer"] = answers.Count(q => Int(q, "ANSWER") != 1).ToString(),
                    ["timeSpent"] = MinutesSeconds(answers.Sum(q => Int(q, "TIME_SPENT"))),
                    ["levelDescription"] = Str(story, "LevelDescription"),
                });
            }
            return Json(list);
        }

        /// <summary>List&lt;StudentQuestion&gt;: the child's answers to one story of one reading assignment.</summary>
        [Route("api/Web/GetStudentAssignmnetStoriesQuestionsSolved")]
        Answer StudentAssignmentStoriesQuestionsSolved(Request r)
        {
            return Json(StudentQuestions(ChildAnswers(r.Int("studentID")).Where(q => Int(q, "STORY_ID") == r.Int("storyId")
                && Int(q, "ASSIGNMENT_ID") == r.Int("assignmnetId"))));
        }

        // ---- helpers ---------------------------------------------------------------------------

        IEnumerable<JsonObject> ChildAnswers(int studentId)
        {
            return Rows("SOLVED_QUESTIONS").Where(q => Int(q, "STUDENT_ID") == studentId);
        }

        IEnumerable<JsonObject> ChildAssignments(int studentId, int subjectId)
        {
            return Rows("STUDENT_ASSIGNMENTS").Where(a => Int(a, "studentId") == studentId && Int(a, "subjectId") == subjectId);
        }

        /// <summary>The skills of a subject that have no sub-skills (domains excluded).</summary>
        IEnumerable<JsonObject> ScopeLeafSkills(int subjectId)
        {
            List<JsonObject> skills = Rows("SCOPE_SEQUENCE_SKILLS").Where(s => Int(s, "SUBJECT_ID") == subjectId).ToList();
            return skills.Where(s => Int(s, "PARENT_ID") != 0 && !skills.Any(c => Int(c, "PARENT_ID") == Int(s, "ID")));
        }

        /// <summary>A skill's id with the ids of all skills below it.</summary>
        HashSet<int> ScopeSkillTree(int skillId)
        {
            HashSet<int> tree = new HashSet<int> { skillId };
            foreach (JsonObject child in Rows("SCOPE_SEQUENCE_SKILLS").Where(s => Int(s, "PARENT_ID") == skillId))
                tree.UnionWith(ScopeSkillTree(Int(child, "ID")));
            return tree;
        }

        string ScopeSkillName(int skillId)
        {
            return Str(Rows("SCOPE_SEQUENCE_SKILLS").FirstOrDefault(s => Int(s, "ID") == skillId), "DESCRIPTION");
        }

        /// <summary>The level the child has reached in a skill; null when it is not practised.</summary>
        string ChildSkillLevel(int studentId, int skillId)
        {
            return Str(Rows("STUDENT_SKILL_LEVELS").FirstOrDefault(l => Int(l, "STUDENT_ID") == studentId && Int(l, "SKILL_ID") == skillId), "LEVEL");
        }

        static string ArabicLevelName(string level)
        {
            switch (level)
            {
                case "Easy": return "سهل";
                case "Medium": return "متوسط";
                case "Hard": return "صعب";
                case "Mastered": return "متقن";
                default: return null;
            }
        }

        /// <summary>
        /// An assignment's score word: no answer yet is "Missed" once it has ended and "NotSolved"
        /// before; otherwise by the share of correct answers: 100 Perfect, 85 Excellent, 70 V.Good,
        /// 50 Good, below that Poor.
        /// </summary>
        string AssignmentScore(int studentId, int assignmentId, string endDate)
        {
            List<JsonObject> answers = ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == assignmentId).ToList();
            if (answers.Count == 0)
            {
                DateTime end;
                bool ended = DateTime.TryParse(endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out end) && end.Date < DateTime.Today;
                return ended ? "Missed" : "NotSolved";
            }
            double percent = CorrectShare(answers);
            return percent >= 100 ? "Perfect" : percent >= 85 ? "Excellent" : percent >= 70 ? "V.Good" : percent >= 50 ? "Good" : "Poor";
        }

        JsonObject AssignmentMaster(int studentId, int assignmentId, string title, string start, string end)
        {
            List<JsonObject> answers = ChildAnswers(studentId).Where(q => Int(q, "ASSIGNMENT_ID") == assignmentId).ToList();
            return new JsonObject
            {
                ["AssignmentID"] = assignmentId,
                ["AssignmentTitle"] = title,
                ["AssignmentStartDate"] = start,
                ["AssignmentEndDate"] = end,
                ["StudentScore"] = AssignmentScore(studentId, assignmentId, end),
                ["AvgTime"] = MinutesSeconds(answers.Count == 0 ? 0 : answers.Sum(q => Int(q, "TIME_SPENT")) / answers.Count),
                ["StudentPercentage"] = ((int)Math.Round(CorrectShare(answers))).ToString(),
                ["CorrectAnswer"] = answers.Count(q => Int(q, "ANSWER") == 1).ToString(),
                ["WrongAnswer"] = answers.Count(q => Int(q, "ANSWER") != 1).ToString(),
            };
        }

        /// <summary>StudentQuestion rows for answers, newest first.</summary>
        static JsonArray StudentQuestions(IEnumerable<JsonObject> answers)
        {
            JsonArray list = new JsonArray();
            foreach (JsonObject q in answers.OrderByDescending(q => Str(q, "SOLVED_DATE")))
            {
                DateTime solved;
                DateTime.TryParse(Str(q, "SOLVED_DATE"), CultureInfo.InvariantCulture, DateTimeStyles.None, out solved);
                list.Add(new JsonObject
                {
                    ["QuestionId"] = Int(q, "QUESTION_ID"),
                    ["QuestionText"] = Str(q, "QUESTION_TEXT"),
                    ["CorrectAnswer"] = Int(q, "ANSWER") == 1 ? 1 : 0,
                    ["WrongAnswer"] = Int(q, "ANSWER") == 1 ? 0 : 1,
                    ["TimeSpent"] = MinutesSeconds(Int(q, "TIME_SPENT")),
                    ["QuestionLevel"] = Str(q, "LEVEL"),
                    ["QuestionArabicLevel"] = ArabicLevelName(Str(q, "LEVEL")),
                    ["QuestionSolvedDate"] = solved.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                    ["PracticeLogDetailsId"] = Int(q, "ID"),
                });
            }
            return list;
        }

        static double CorrectShare(IEnumerable<JsonObject> answers)
        {
            List<JsonObject> list = answers.ToList();
            return list.Count == 0 ? 0 : 100.0 * list.Count(q => Int(q, "ANSWER") == 1) / list.Count;
        }

        static int PercentOf(int part, int whole)
        {
            return whole == 0 ? 0 : (int)Math.Round(100.0 * part / whole);
        }

        /// <summary>Seconds as "m:ss".</summary>
        static string MinutesSeconds(int seconds)
        {
            return (seconds / 60) + ":" + (seconds % 60).ToString("00");
        }

        static DateTime ActivityDate(string text)
        {
            DateTime date;
            DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            return date;
        }
    }
}
