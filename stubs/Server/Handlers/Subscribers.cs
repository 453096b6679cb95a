// Stand-in for the server's sign-in paths: api/subscribers/GetSubscribersV3, GetSubscribersV2,
// GetSignupSteps and IsUserTimeExpired, as B2CLogin, ChooseUser and SelectPlanets call them.
// Accounts live in SUBSCRIBERS (Subscriber's fields, plus PARENT_ID linking a child to its parent);
// wizard progress in SIGNUP_STEPS ({ParentId, StepNumber, Details}).
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        /// <summary>The account with this username (case ignored) and password (exact); null when none matches.</summary>
        JsonObject FindLogin(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) return null;
            return Rows("SUBSCRIBERS").FirstOrDefault(s =>
                string.Equals(Str(s, "USERNAME"), username, StringComparison.OrdinalIgnoreCase) &&
                Str(s, "PASSWORD") == password);
        }

        /// <summary>The signed-in account's family (its parent and the parent's children, by ID), or null.</summary>
        [Route("api/subscribers/GetSubscribersV3")]
        Answer GetSubscribersV3(Request r)
        {
            JsonObject user = FindLogin(r["username"], r["password"]);
            if (user == null) return Json(null);
            int family = Int(user, "PARENT_ID") != 0 ? Int(user, "PARENT_ID") : Int(user, "ID");
            return Json(Rows("SUBSCRIBERS")
                .Where(s => Int(s, "ID") == family || Int(s, "PARENT_ID") == family)
                .OrderBy(s => Int(s, "ID")));
        }

        /// <summary>The one account matching username and password, or null.</summary>
        [Route("api/subscribers/GetSubscribersV2")]
        Answer GetSubscribersV2(Request r)
        {
            return Json(FindLogin(r["username"], r["password"]));
        }

        /// <summary>The home parent's furthest sign-up step {ParentId, StepNumber, Details}, or null.</summary>
        [Route("api/subscribers/GetSignupSteps")]
        Answer GetSignupSteps(Request r)
        {
            int parentId = r.Int("parentId");
            return Json(Rows("SIGNUP_STEPS")
                .Where(s => Int(s, "ParentId") == parentId)
                .OrderByDescending(s => Int(s, "StepNumber"))
                .FirstOrDefault());
        }

        /// <summary>
        /// 1 when the student's subscription end date (its EXPIRY_DATE, else its parent's) is before
        /// today or unknown, 0 otherwise.
        /// </summary>
        [Route("api/subscribers/IsUserTimeExpired")]
        Answer IsUserTimeExpired(Request r)
        {
            JsonObject student = Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == r.Int("studentId"));
            string end = Str(student, "EXPIRY_DATE");
            if (string.IsNullOrEmpty(end) && student != null)
                end = Str(Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == Int(student, "PARENT_ID")), "EXPIRY_DATE");
            DateTime endDate;
            bool known = DateTime.TryParse(end, CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate);
            return Json(known && endDate.Date >= DateTime.Today ? 0 : 1);
        }
    }
}
