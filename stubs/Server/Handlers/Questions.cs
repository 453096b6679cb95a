// Stand-in for the server's question-page paths: picking and fetching questions for
// the practice, assignment, worksheet, placement, demo and approval sessions, the practice and
// placement logs, the question media (images and sounds) and the screenshot upload.
//
// Questions live in QUESTIONS: each row is a question package {question, answers} (what
// PracticeEntity reads) plus where it is asked: "assignmentId" (0 = subject practice), "placement"
// (1 = a placement-test question), "demo" (1 = a demo question), "review" (the approval op whose
// queue holds it). GetQuestionPackage also finds the question families' packages
// (QUESTIONS_FAMILIES). A question goes out with startTime = now ("M/d/yyyy h:mm:ss tt", the form
// the logs parse). A pick gives the first question of the session the student has not answered
// yet (by the log rows), or a package with a null question when there is none left.
// Logs: PRACTICE_LOG, PRACTICE_LOG_DETAILS / BC_PRACTICE_LOG_DETAILS (PracticeLogDetails' field
// names), PLACEMENT_LOG_DETAILS; worksheets: WORKSHEET_QUESTIONS {ASSIGNMENT_ID, STUDENT_ID, Q_NO};
// uploads: UPLOADED_FILES {ID, FILE_NAME, BYTES}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        // ---- picking and fetching ------------------------------------------------------------

        [Route("api/questions/PickQuestion")]
        Answer PickQuestion(Request r)
        {
            string log = "PRACTICE_LOG_DETAILS";
            return r.Int("practiceMode") == 1
                ? Json(NextQuestion(AssignmentQuestions(r.Int("assignmentID")), log, r.Int("studentId"), r.Int("assignmentID")))
                : Json(NextQuestion(PracticeQuestions(r.Int("subjectID")), log, r.Int("studentId"), 0));
        }

        [Route("api/questions/PickQuestionB2C")]
        Answer PickQuestionB2C(Request r)
        {
            return Json(NextQuestion(PracticeQuestions(r.Int("subjectID")), "BC_PRACTICE_LOG_DETAILS", r.Int("studentId"), 0));
        }

        [Route("api/questions/PickAssignmentQuestionB2C")]
        Answer PickAssignmentQuestionB2C(Request r)
        {
            return Json(NextQuestion(AssignmentQuestions(r.Int("assignmentId")), "BC_PRACTICE_LOG_DETAILS", r.Int("studentId"), r.Int("assignmentId")));
        }

        [Route("api/questions/PickPlacementQuestion")]
        Answer PickPlacementQuestion(Request r)
        {
            HashSet<string> answered = new HashSet<string>(Rows("PLACEMENT_LOG_DETAILS")
                .Where(l => Int(l, "STUDENT_ID") == r.Int("studentId"))
                .Select(l => Str(l, "QUESTION_ID")));
            JsonObject next = Rows("QUESTIONS").FirstOrDefault(q => Int(q, "placement") == 1
                && SubjectOf(q) == r.Int("subjectID") && !answered.Contains(QuestionNo(q)));
            return Json(Package(next));
        }

        /// <summary>Legacy pick (the worksheet's fallback): the same pick; "[]" when none is left.</summary>
        [Route("ServiceApp.asmx/PickQuestionV3")]
        Answer PickQuestionV3(Request r)
        {
            int assignmentId = r.Int("nAssignmentID");
            IEnumerable<JsonObject> questions = r.Int("nPracticeMode") == 1 || r.Int("nPracticeMode") == -1
                ? AssignmentQuestions(assignmentId)
                : PracticeQuestions(r.Int("nSubjectID"));
            JsonObject package = NextQuestion(questions, "PRACTICE_LOG_DETAILS", r.Int("nStudentId"), assignmentId);
            return package["question"] == null ? Soap(new JsonArray()) : Soap(package);
        }

        [Route("api/questions/GetQuestionPackage")]
        Answer GetQuestionPackage(Request r)
        {
            return Json(Package(FindQuestion(r["questionId"])));
        }

        /// <summary>{ASSIGNMENT_ID, STUDENT_ID, Q_NO} of the student's worksheet in this assignment.</summary>
        [Route("api/questions/GetWorksheetquestion")]
        [Route("api/questions/GetB2CWorksheetquestions")]
        Answer GetWorksheetQuestions(Request r)
        {
            return Json(Rows("WORKSHEET_QUESTIONS").Where(w =>
                Int(w, "ASSIGNMENT_ID") == r.Int("assignmentId") && Int(w, "STUDENT_ID") == r.Int("studentId")));
        }

        /// <summary>[{QUESTION_ID}] of the demo questions in Math / in Arabic.</summary>
        [Route("ServiceApp.asmx/Get_Demo_Questions_Math")]
        Answer GetDemoQuestionsMath(Request r)
        {
            return Json(DemoQuestions(3));
        }

        [Route("ServiceApp.asmx/Get_Demo_Questions_Moe")]
        Answer GetDemoQuestionsMoe(Request r)
        {
            return Json(DemoQuestions(1));
        }

        /// <summary>
        /// The approval queues: the questions (EntityQuestion rows) of the subject waiting for this
        /// op's reviewer, oldest first; "[]" when the queue is empty.
        /// </summary>
        [Route("ServiceApp.asmx/BuildPrctice_Teacher")]
        Answer BuildPracticeTeacher(Request r) { return ReviewQueue("BuildPrctice_Teacher", r); }

        [Route("ServiceApp.asmx/BuildPractice_Editor")]
        Answer BuildPracticeEditor(Request r) { return ReviewQueue("BuildPractice_Editor", r); }

        [Route("ServiceApp.asmx/BuildPractice_Language_Editor")]
        Answer BuildPracticeLanguageEditor(Request r) { return ReviewQueue("BuildPractice_Language_Editor", r); }

        [Route("ServiceApp.asmx/BuildPractice_Language_Editor2")]
        Answer BuildPracticeLanguageEditor2(Request r) { return ReviewQueue("BuildPractice_Language_Editor2", r); }

        [Route("ServiceApp.asmx/BuildPractice_Language_Editor3")]
        Answer BuildPracticeLanguageEditor3(Request r) { return ReviewQueue("BuildPractice_Language_Editor3", r); }

        [Route("ServiceApp.asmx/BuildPractice_Reviewer")]
        Answer BuildPracticeReviewer(Request r) { return ReviewQueue("BuildPractice_Reviewer", r); }

        /// <summary>The package of question nQuestionId (the approval session's fetch).</summary>
        [Route("ServiceApp.asmx/GetQuestionV4")]
        Answer GetQuestionV4(Request r)
        {
            return Soap(Package(FindQuestion(r["nQuestionId"])));
        }

        // ---- logs ----------------------------------------------------------------------------

        /// <summary>Opens a practice log for a school student's session; answers its id.</summary>
        [Route("api/practices/InsertNewPracticeLog")]
        Answer InsertNewPracticeLog(Request r)
        {
            JsonObject row = NewRow();
            row["SUBSCRIBER_ID"] = r.Int("SubscriberId");
            row["PRACTICE_TYPE"] = r.Int("PracticeType");
            row["START_DATE"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            row["SUBJECT_ID"] = r.Int("SubjectId");
            row["ASSIGNMENT_ID"] = r.Int("AssignmentId");
            row["DIAMONDS"] = r.Int("Diamonds");
            return Json(Int(Insert("PRACTICE_LOG", row), "ID"));
        }

        /// <summary>One answered question of a school student's log; answers the new row's id.</summary>
        [Route("api/practices/InsertNewPracticeLogDetails")]
        Answer InsertNewPracticeLogDetails(Request r)
        {
            JsonObject row = LogDetails(r);
            row["PRACTICE_LOG_ID"] = r.Int("PracticeLogId");
            return Json(Int(Insert("PRACTICE_LOG_DETAILS", row), "ID"));
        }

        [Route("api/practices/InsertNewB2CPracticeLogDetails")]
        Answer InsertNewB2CPracticeLogDetails(Request r)
        {
            return Json(Int(Insert("BC_PRACTICE_LOG_DETAILS", LogDetails(r)), "ID"));
        }

        [Route("api/placement/addplacementlogdetails")]
        Answer AddPlacementLogDetails(Request r)
        {
            return Json(Int(Insert("PLACEMENT_LOG_DETAILS", LogDetails(r)), "ID"));
        }

        // ---- media ---------------------------------------------------------------------------

        /// <summary>
        /// A question or answer sound ("&lt;name&gt;.wav"): a short silent WAV (16-bit stereo at 8000 Hz,
        /// a quarter of a second). Every byte of it is below 0x80, so it comes through the text body
        /// unchanged.
        /// </summary>
        [Route("api/upload/GetAudio")]
        Answer GetAudio(Request r)
        {
            string name = r["audioName"];
            if (string.IsNullOrEmpty(name) || !name.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
                return NotFound(name);
            const int channels = 2, rate = 8000, bits = 16, frames = 2000;
            int dataSize = frames * channels * bits / 8;
            MemoryStream wav = new MemoryStream();
            BinaryWriter w = new BinaryWriter(wav);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataSize); w.Write(Encoding.ASCII.GetBytes("WAVE"));
            w.Write(Encoding.ASCII.GetBytes("fmt ")); w.Write(16); w.Write((short)1); w.Write((short)channels);
            w.Write(rate); w.Write(rate * channels * bits / 8); w.Write((short)(channels * bits / 8)); w.Write((short)bits);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataSize); w.Write(new byte[dataSize]);
            return new Answer { ContentType = "audio/wav", Body = Encoding.ASCII.GetString(wav.ToArray()) };
        }

        /// <summary>
        /// A question or answer picture ("&lt;name&gt;.png"): a 1x1 PNG, its bytes one char each
        /// (Latin-1), as the listener writes image bodies.
        /// </summary>
        [Route("api/upload/GetImageForQuestion")]
        Answer GetImageForQuestion(Request r)
        {
            string name = r["imageName"];
            if (string.IsNullOrEmpty(name) || !name.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                return NotFound(name);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            // IHDR: width 1, height 1, 8 bits, RGBA, no interlace.
            PngChunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            MemoryStream pixels = new MemoryStream();
            using (System.IO.Compression.ZLibStream z = new System.IO.Compression.ZLibStream(pixels, System.IO.Compression.CompressionLevel.Fastest, true))
                z.Write(new byte[] { 0, 255, 255, 255, 255 }, 0, 5); // filter 0, one white pixel
            PngChunk(png, "IDAT", pixels.ToArray());
            PngChunk(png, "IEND", new byte[0]);
            return new Answer { ContentType = "image/png", Body = Encoding.Latin1.GetString(png.ToArray()) };
        }

        static void PngChunk(Stream png, string type, byte[] data)
        {
            byte[] head = Encoding.ASCII.GetBytes(type);
            byte[] length = { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
            png.Write(length, 0, 4);
            png.Write(head, 0, 4);
            png.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in head.Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            crc ^= 0xFFFFFFFF;
            png.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }

        /// <summary>The screenshot upload: keeps the posted file's name and size; answers the name.</summary>
        [Route("api/upload/postuserimage")]
        Answer PostUserImage(Request r)
        {
            const string marker = "filename=\"";
            int at = r.Body.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0) return new Answer { Status = 400, ContentType = "text/plain; charset=utf-8", Body = "no file" };
            string name = r.Body.Substring(at + marker.Length, r.Body.IndexOf('"', at + marker.Length) - at - marker.Length);
            JsonObject row = NewRow();
            row["FILE_NAME"] = name;
            row["BYTES"] = (r["file"] ?? string.Empty).Length;
            Insert("UPLOADED_FILES", row);
            return Json(name);
        }

        // ---- helpers -------------------------------------------------------------------------

        IEnumerable<JsonObject> PracticeQuestions(int subjectId)
        {
            return Rows("QUESTIONS").Where(q => Int(q, "assignmentId") == 0 && Int(q, "placement") == 0
                && Int(q, "demo") == 0 && Str(q, "review") == null && SubjectOf(q) == subjectId);
        }

        IEnumerable<JsonObject> AssignmentQuestions(int assignmentId)
        {
            return Rows("QUESTIONS").Where(q => assignmentId != 0 && Int(q, "assignmentId") == assignmentId);
        }

        /// <summary>The first question the student has no log row for (in this assignment), as a package.</summary>
        JsonObject NextQuestion(IEnumerable<JsonObject> questions, string logTable, int studentId, int assignmentId)
        {
            HashSet<string> answered = new HashSet<string>(Rows(logTable)
                .Where(l => Int(l, "STUDENT_ID") == studentId && Int(l, "ASSIGNMENTID") == assignmentId)
                .Select(l => Str(l, "QUESTION_ID")));
            return Package(questions.FirstOrDefault(q => !answered.Contains(QuestionNo(q))));
        }

        JsonObject FindQuestion(string no)
        {
            if (string.IsNullOrEmpty(no)) return null;
            return Rows("QUESTIONS").Concat(Rows("QUESTIONS_FAMILIES")).FirstOrDefault(q => QuestionNo(q) == no.Trim());
        }

        /// <summary>{question, answers} of a stored question with startTime now; a null question for none.</summary>
        static JsonObject Package(JsonObject stored)
        {
            JsonObject package = NewRow();
            if (stored == null)
            {
                package["question"] = null;
                package["answers"] = new JsonArray();
                return package;
            }
            JsonObject question = stored["question"].DeepClone().AsObject();
            question["startTime"] = DateTime.Now.ToString("M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
            package["question"] = question;
            package["answers"] = stored["answers"] != null ? stored["answers"].DeepClone() : new JsonArray();
            return package;
        }

        static string QuestionNo(JsonObject stored)
        {
            return Str(stored["question"] as JsonObject, "no");
        }

        /// <summary>SUBJECT_ID of a question by its subject name: 1 Arabic, 2 Arabic math, 3 Math.</summary>
        static int SubjectOf(JsonObject stored)
        {
            string subject = Str(stored["question"] as JsonObject, "subject");
            switch (subject)
            {
                case "اللغة العربية": return 1;
                case "الرياضيات": return 2;
                case "Math": return 3;
                default:
                    int id;
                    return int.TryParse(subject, out id) ? id : 0;
            }
        }

        JsonArray DemoQuestions(int subjectId)
        {
            JsonArray ids = new JsonArray();
            foreach (JsonObject q in Rows("QUESTIONS").Where(q => Int(q, "demo") == 1 && SubjectOf(q) == subjectId))
            {
                JsonObject id = NewRow();
                id["QUESTION_ID"] = int.Parse(QuestionNo(q));
                ids.Add(id);
            }
            return ids;
        }

        Answer ReviewQueue(string op, Request r)
        {
            JsonArray queue = new JsonArray();
            foreach (JsonObject q in Rows("QUESTIONS").Where(q => Str(q, "review") == op && SubjectOf(q) == r.Int("nSubjectId")))
                queue.Add(q["question"].DeepClone());
            return Soap(queue);
        }

        /// <summary>A log row from the posted answer (PracticeLogDetails' field names).</summary>
        static JsonObject LogDetails(Request r)
        {
            JsonObject row = NewRow();
            row["QUESTION_ID"] = r["QuestionId"];
            row["PRACTICE_DATE"] = r["StartDate"];
            row["PRACTICE_END"] = r["EndDate"];
            row["SUBJECT_ID"] = r.Int("SubjectId");
            row["ANSWER"] = r.Int("Answer");
            row["INTERACTIVITY"] = r["Interactivity"];
            row["STUDENT_ANSWER"] = r["StudentAnswer"];
            row["ASSIGNMENTID"] = r.Int("AssignmentId");
            row["STUDENT_ID"] = r.Int("StudentId");
            row["SKILL_ID"] = r["SkillId"];
            row["TIMER"] = r["Timer"];
            row["STUDENT_ANSWER_DETAILS"] = r["StudentAnswerDetails"];
            row["SCRATCH"] = r["Scratch"];
            row["ASSIGNMENT_MODE"] = r.Int("AssignmentMode");
            row["COINS"] = r.Int("Coins");
            return row;
        }
    }
}
