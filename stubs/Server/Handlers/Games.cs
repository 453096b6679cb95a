// Stand-in for the server's mini-game paths: the questions of the space shooter and
// cut the rope (GetInterActivityQuestions; each question's package then comes from GetQuestionV4),
// the game result screen's highest score and its silent re-login (Get_SUBSCRIBERS); its score insert
// (InsertDataV3) is General.cs's generic insert. The coins go through UpdateDataV3. Also the
// picture the ImportSprite test scene downloads.
//
// Game questions are the subject practice questions of QUESTIONS of the asked skill (the question
// page sets SKILL_ID from the practised question's scopeSequenceId); a game is a
// QUESTIONS_TYPES row (TYPE_DESC_A its scene). Scores live in INTERACTIVITY_SCORE, in the column
// order of DashboarGame's insert (ID, name, student, date, coins, diamonds, score, notes, time,
// distance).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>
        /// Up to nQuestionsCount questions of skill (scopeSequenceId) nSkillID in subject nSubjectID for the game
        /// nQuestionTypeID (List&lt;InteractivityData&gt;: ID = the question's no, its text, its first two
        /// answers and which of them (1 or 2) is correct, 0 when neither); Soap, "[]" when none.
        /// </summary>
        [Route("ServiceApp.asmx/GetInterActivityQuestions")]
        Answer GetInterActivityQuestions(Request r)
        {
            string game = Str(Rows("QUESTIONS_TYPES").FirstOrDefault(t => Int(t, "ID") == r.Int("nQuestionTypeID")), "TYPE_DESC_A");
            int count = r.Int("nQuestionsCount", 8);
            JsonArray list = new JsonArray();
            foreach (JsonObject stored in PracticeQuestions(r.Int("nSubjectID"))
                .Where(q => Str(q["question"] as JsonObject, "scopeSequenceId") == r["nSkillID"])
                .Take(count))
            {
                JsonObject question = (JsonObject)stored["question"];
                List<JsonObject> answers = ((stored["answers"] as JsonArray) ?? new JsonArray()).OfType<JsonObject>().ToList();
                JsonObject row = NewRow();
                row["ID"] = QuestionNo(stored);
                row["QUESTION_TEXT"] = Str(question, "questionText");
                row["FIRST_ANSWER"] = answers.Count > 0 ? Str(answers[0], "answerText") : null;
                row["SECOND_ANSWER"] = answers.Count > 1 ? Str(answers[1], "answerText") : null;
                row["CORRECT_ANSWER"] = answers.Count > 0 && Int(answers[0], "isCorrect") == 1 ? 1
                    : answers.Count > 1 && Int(answers[1], "isCorrect") == 1 ? 2 : 0;
                row["INTERACTIVITY"] = game;
                row["SUBJECT_ID"] = r.Int("nSubjectID");
                list.Add(row);
            }
            return Soap(list);
        }

        /// <summary>
        /// The student's best score row in the game name_Interactivity (List&lt;InteractivityScore&gt;
        /// of one row); "[]" (not wrapped: DashboarGame compares the text with "[]") when none.
        /// </summary>
        [Route("ServiceApp.asmx/Get_INTERACTIVITY_SCORE_HIGHEST_SCORE")]
        Answer GetInteractivityHighestScore(Request r)
        {
            return Json(Rows("INTERACTIVITY_SCORE")
                .Where(s => Int(s, "STUDENT_ID") == r.Int("student_id")
                    && string.Equals(Str(s, "INTERACTIVITY_NAME"), r["name_Interactivity"], StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(s => Int(s, "HIGHEST_SCORE"))
                .Take(1));
        }

        /// <summary>[the account] with this USERNAME and PASSWORD; "[]" (not wrapped) when none matches.</summary>
        [Route("ServiceApp.asmx/Get_SUBSCRIBERS")]
        Answer GetSubscribersLegacy(Request r)
        {
            JsonObject user = FindLogin(r["USERNAME"], r["PASSWORD"]);
            return Json(user == null ? new JsonObject[0] : new[] { user });
        }

        /// <summary>The picture the ImportSprite test scene slices: a green PNG, 64x128.</summary>
        [Route("images/palm_tree.png")]
        Answer PalmTreePicture(Request r)
        {
            return new Answer { ContentType = "image/png", Body = System.Text.Encoding.Latin1.GetString(Png(64, 128, 40, 160, 60)) };
        }
    }
}
