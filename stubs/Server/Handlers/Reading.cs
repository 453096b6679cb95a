// Stand-in for the server's leveled-reading paths: the student's reading level, the
// bookshelf's stories by level and the demo stories, the story page pictures and narration, the
// story questions, the posted answers and progress, the recorded-reading submission and the reading
// placement stories. (The assigned stories, the moon, the diamonds and the statistics are in
// StudentHome.cs.)
//
// Tables (Data/<TABLE>.json): STORIES (a story: BookInformation's fields but the student's own,
// plus ParentLevel (the bookshelf tab it is on), Demo (1 = on the demo tab) and PlacementOrder (its
// place in the reading placement test, 0 = not in it)), STUDENT_READING_LEVEL {StudentId,
// parentLevelID, subLevelID}, STORY_QUESTIONS (question packages like QUESTIONS, plus storyId and
// assignmentId: 0 = the story's own questions), READING_AUDIO_ASSIGNMENTS {AssignmentId, StudentId,
// StoryId, IsSubmit, SubmitDate}; written by the posts: STORY_ANSWERS, PLACEMENT_STORY_ANSWERS
// (the posted answer form), STORY_PROGRESS (the posted progress form). A posted story or placement
// answer adds its Coins to the student's COINS in SUBSCRIBERS.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        // ---- bookshelf ------------------------------------------------------------------

        /// <summary>The student's reading level {parentLevelID, subLevelID}; null when the student has none.</summary>
        [Route("api/LeveledReading/GetStudentLevel")]
        Answer GetStudentLevel(Request r)
        {
            JsonObject level = StudentRows("STUDENT_READING_LEVEL", "StudentId", r.Int("studentId")).FirstOrDefault();
            if (level == null) return Json(null);
            return Json(new JsonObject { ["parentLevelID"] = Int(level, "parentLevelID"), ["subLevelID"] = Int(level, "subLevelID") });
        }

        /// <summary>The stories on one bookshelf tab (List&lt;BookInformation&gt;), for this student.</summary>
        [Route("api/LeveledReading/GetStudentLimboUAEStories")]
        Answer GetStudentLimboUAEStories(Request r)
        {
            int studentId = r.Int("studentId");
            return Json(Rows("STORIES").Where(s => Int(s, "ParentLevel") == r.Int("levelID"))
                .Select(s => BookFor(s, studentId)).ToList());
        }

        /// <summary>The demo stories (List&lt;BookInformation&gt;), for this student.</summary>
        [Route("api/LeveledReading/GetStudentUAEStories")]
        Answer GetStudentUAEStories(Request r)
        {
            int studentId = r.Int("studentId");
            return Json(Rows("STORIES").Where(s => Int(s, "Demo") == 1).Select(s => BookFor(s, studentId)).ToList());
        }

        /// <summary>
        /// A story as BookInformation for one student: StudentLevel is the student's sub-level,
        /// IsCompleted 1 once the student posted progress for it.
        /// </summary>
        JsonObject BookFor(JsonObject story, int studentId)
        {
            int storyId = Int(story, "StoryId");
            JsonObject level = StudentRows("STUDENT_READING_LEVEL", "StudentId", studentId).FirstOrDefault();
            JsonObject book = NewRow();
            foreach (string field in new[] { "StoryId", "URL", "Name", "Description", "Level", "CoverImage", "LevelDescription", "NumberOfPages", "ComingSoon", "IsWorksheet", "AudioRecord", "HasAudio" })
                book[field] = story[field] != null ? story[field].DeepClone() : null;
            book["StudentLevel"] = Int(level, "subLevelID");
            book["IsCompleted"] = StudentRows("STORY_PROGRESS", "StudentId", studentId).Any(p => Int(p, "StoryId") == storyId) ? 1 : 0;
            book["AssignmentId"] = 0;
            return book;
        }

        // ---- pages and narration ----------------------------------------------------------

        /// <summary>
        /// A page picture ("cover" or 1..NumberOfPages) of a story: a small PNG, 60x80, filled with a
        /// colour of its own per page. Body holds the PNG's bytes one char each (ISO-8859-1), which
        /// GameServer sends byte for byte for an image/ content type.
        /// </summary>
        [Route("api/upload/getimageforstory")]
        Answer GetImageForStory(Request r)
        {
            JsonObject story = Story(r.Int("storyid"));
            string page = r["pagenumber"];
            int number;
            if (story == null) return NotFound("story " + r["storyid"]);
            if (page == "cover") number = 0;
            else if (!int.TryParse(page, out number) || number < 1 || number > Int(story, "NumberOfPages"))
                return NotFound("page " + page);
            byte shade = (byte)(40 + number * 20 % 200);
            byte[] png = Png(60, 80, (byte)(Int(story, "StoryId") * 37 % 256), shade, 200);
            return new Answer { ContentType = "image/png", Body = Encoding.Latin1.GetString(png) };
        }

        /// <summary>The narration of a page (a short silent WAV) of a story that has audio.</summary>
        [Route("api/upload/GetStoryAudio")]
        Answer GetStoryAudio(Request r)
        {
            JsonObject story = Story(r.Int("storyId"));
            int page = r.Int("pageNumber");
            if (story == null || Int(story, "HasAudio") != 1 || page < 1 || page > Int(story, "NumberOfPages"))
                return NotFound("narration " + r["storyId"] + "/" + r["pageNumber"]);
            Request sound = new Request();
            sound.Query["audioName"] = "story" + r["storyId"] + "-" + page + ".wav";
            return GetAudio(sound);
        }

        JsonObject Story(int storyId)
        {
            return Rows("STORIES").FirstOrDefault(s => Int(s, "StoryId") == storyId);
        }

        /// <summary>An RGB PNG of one colour (8-bit, no filter, zlib-compressed).</summary>
        static byte[] Png(int width, int height, byte red, byte green, byte blue)
        {
            byte[] raw = new byte[height * (1 + width * 3)];
            for (int y = 0; y < height; y++)
            {
                int row = y * (1 + width * 3);
                for (int x = 0; x < width; x++)
                {
                    raw[row + 1 + x * 3] = red;
                    raw[row + 2 + x * 3] = green;
                    raw[row + 3 + x * 3] = blue;
                }
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;  // bit depth
            header[9] = 2;  // colour type: RGB
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] length = new byte[4];
            BigEndian(length, 0, data.Length);
            png.Write(length, 0, 4);
            byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(typed, 0, typed.Length);
            byte[] crc = new byte[4];
            BigEndian(crc, 0, (int)Crc32(typed));
            png.Write(crc, 0, 4);
        }

        static void BigEndian(byte[] into, int at, int value)
        {
            into[at] = (byte)(value >> 24);
            into[at + 1] = (byte)(value >> 16);
            into[at + 2] = (byte)(value >> 8);
            into[at + 3] = (byte)value;
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        // ---- story questions, answers and progress ------------------------------------

        /// <summary>The ids of the story's own questions (a JSON array of ints).</summary>
        [Route("api/LeveledReading/GetStoryQuestions")]
        Answer GetStoryQuestions(Request r)
        {
            return Json(StoryQuestionIds(r.Int("storyId"), 0));
        }

        /// <summary>The ids of the story's questions set in this assignment.</summary>
        [Route("api/LeveledReading/GetStoryAssignmentQuestions")]
        Answer GetStoryAssignmentQuestions(Request r)
        {
            return Json(StoryQuestionIds(r.Int("storyId"), r.Int("assignmentId")));
        }

        List<int> StoryQuestionIds(int storyId, int assignmentId)
        {
            return Rows("STORY_QUESTIONS")
                .Where(q => Int(q, "storyId") == storyId && Int(q, "assignmentId") == assignmentId)
                .Select(q => int.Parse(QuestionNo(q))).ToList();
        }

        /// <summary>A story question package {question, answers}; a null question when there is none.</summary>
        [Route("api/Questions/GetStoryQuestion")]
        Answer GetStoryQuestion(Request r)
        {
            string no = (r["questionId"] ?? string.Empty).Trim();
            return Json(Package(Rows("STORY_QUESTIONS").FirstOrDefault(q => QuestionNo(q) == no)));
        }

        /// <summary>Keeps a story answer and adds its coins to the student; answers the new row's id.</summary>
        [Route("api/leveledreading/poststoryanswer")]
        Answer PostStoryAnswer(Request r)
        {
            return StoryAnswer(r, "STORY_ANSWERS");
        }

        /// <summary>The same for a placement story's question.</summary>
        [Route("api/leveledreading/PostPlacementStoryAnswer")]
        Answer PostPlacementStoryAnswer(Request r)
        {
            return StoryAnswer(r, "PLACEMENT_STORY_ANSWERS");
        }

        Answer StoryAnswer(Request r, string table)
        {
            JsonObject student = Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == r.Int("StudentId"));
            if (student == null) return NotFound("student " + r["StudentId"]);
            student["COINS"] = Int(student, "COINS") + r.Int("Coins");
            JsonObject row = NewRow();
            foreach (string field in new[] { "StudentId", "StoryId", "QuestionId", "Answer", "Coins", "AssignmentId" })
                row[field] = r.Int(field);
            foreach (string field in new[] { "StartDate", "EndDate", "StudentAnswer", "Timer", "StudentAnswerDetails", "Homeroom" })
                row[field] = r[field];
            return Json(Int(Insert(table, row), "ID"));
        }

        /// <summary>Keeps the tallies of a read story; answers the new row's id.</summary>
        [Route("api/leveledreading/poststoryprogress")]
        Answer PostStoryProgress(Request r)
        {
            JsonObject row = NewRow();
            foreach (string field in new[] { "StudentId", "StoryId", "NumberOfCorrect", "NumberOfWrong", "IsCompleted", "AssignmentId" })
                row[field] = r.Int(field);
            row["Homeroom"] = r["Homeroom"];
            row["ProgressDate"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            return Json(Int(Insert("STORY_PROGRESS", row), "ID"));
        }

        // ---- recorded reading -------------------------------------------------------------

        /// <summary>Marks the student's recorded-reading assignment submitted; 404 when it is not the student's.</summary>
        [Route("api/leveledreading/StudentSubmitAudioAssignment")]
        Answer StudentSubmitAudioAssignment(Request r)
        {
            JsonObject assignment = StudentRows("READING_AUDIO_ASSIGNMENTS", "StudentId", r.Int("studentId"))
                .FirstOrDefault(a => Int(a, "AssignmentId") == r.Int("assignmentId"));
            if (assignment == null) return NotFound("audio assignment " + r["assignmentId"]);
            assignment["IsSubmit"] = r.Int("isSubmit");
            assignment["SubmitDate"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            return Json(true);
        }

        // ---- reading placement test ---------------------------------------------------------

        /// <summary>
        /// The next placement story {StoryId, NumberOfPages}: the first one (by PlacementOrder) of
        /// which the student has answered none of its questions. When none is left the student's
        /// IsLvlReadTestCompleted becomes 1 and the answer is StoryId 0.
        /// </summary>
        [Route("api/leveledreading/getlvlreadteststoryid")]
        Answer GetLvlReadTestStoryId(Request r)
        {
            int studentId = r.Int("studentId");
            HashSet<int> answered = new HashSet<int>(StudentRows("PLACEMENT_STORY_ANSWERS", "StudentId", studentId).Select(a => Int(a, "StoryId")));
            JsonObject next = Rows("STORIES").Where(s => Int(s, "PlacementOrder") > 0 && !answered.Contains(Int(s, "StoryId")))
                .OrderBy(s => Int(s, "PlacementOrder")).FirstOrDefault();
            if (next == null)
            {
                JsonObject student = Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == studentId);
                if (student != null) student["IsLvlReadTestCompleted"] = 1;
            }
            return Json(new JsonObject { ["StoryId"] = Int(next, "StoryId"), ["NumberOfPages"] = Int(next, "NumberOfPages") });
        }
    }
}
