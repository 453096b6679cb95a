// Stand-in for the server's student activity log path: BackGroundMusic calls
// api/Subscribers/InsertStudentActivityLog2?studentId=&activityDesc= every 30 s and only logs the
// answer. Each call adds a row {ID, STUDENT_ID, ACTIVITY_DESC, ACTIVITY_DATE} to
// STUDENT_ACTIVITY_LOG (no seed) and answers the new row's ID.
using System;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        [Route("api/Subscribers/InsertStudentActivityLog2")]
        Answer InsertStudentActivityLog2(Request r)
        {
            JsonObject row = NewRow();
            row["STUDENT_ID"] = r.Int("studentId");
            row["ACTIVITY_DESC"] = r["activityDesc"] ?? string.Empty;
            row["ACTIVITY_DATE"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            return Json(Int(Insert("STUDENT_ACTIVITY_LOG", row), "ID"));
        }
    }
}
