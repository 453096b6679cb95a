// Stand-in for the server's home-account paths: the sign-up wizard
// (isusernameunique, AddNewBCSubscriber, InsertSignupSteps, UpdateB2CParent, Countries/GetCountries,
// GetAreasInCountry, BCStudentSetup), the subscription end date (BCsubscription/
// updateBCParentSubscriptionById), the password paths (sendresetpasswordcode, resetparentpassword,
// ChangePasswordForStudent) and the parent app's parent/GetEmailByUsername, email/SendEmail and
// parent/InsertFeedBack, as B2CParentInitialForm, B2CPlanChooser, B2CParentCompleteForm, B2CChildSignUp,
// ChooseUser, SendCodeForm, ResetPasswordForm, ChangePasswordController, the ForgotPassword controllers
// and FeedBackPage call them. Feedback goes to FEEDBACK {ID, PARENT_ID, RATE, MESSAGE}.
// Accounts are SUBSCRIBERS rows, wizard steps SIGNUP_STEPS rows (see Subscribers.cs); countries and
// their areas are COUNTRIES rows (CountryEntity's fields, ParentId = the area's country). Every mail
// the server sends is added to EMAILS {ID, FROM, TO, SUBJECT, BODY} (FROM as the app names it, none on
// the server's own reset-code mail); reset codes wait in
// PASSWORD_RESET_CODES {ID, USERNAME, CODE}. Neither has a seed.
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace ServerStandIn
{
    public partial class GameServer
    {
        static Answer BadRequest(object value)
        {
            Answer answer = Json(value);
            answer.Status = 400;
            return answer;
        }

        JsonObject AccountById(int id)
        {
            return Rows("SUBSCRIBERS").FirstOrDefault(s => Int(s, "ID") == id);
        }

        JsonObject AccountByUsername(string username)
        {
            if (string.IsNullOrEmpty(username)) return null;
            return Rows("SUBSCRIBERS").FirstOrDefault(s => string.Equals(Str(s, "USERNAME"), username.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        void SendMail(string from, string to, string subject, string body)
        {
            JsonObject mail = NewRow();
            mail["FROM"] = from;
            mail["TO"] = to;
            mail["SUBJECT"] = subject;
            mail["BODY"] = body;
            Insert("EMAILS", mail);
        }

        /// <summary>1 when no account has this username (case ignored), 0 otherwise.</summary>
        [Route("api/subscribers/isusernameunique")]
        Answer IsUsernameUnique(Request r)
        {
            return Json(AccountByUsername(r["username"]) == null ? 1 : 0);
        }

        /// <summary>
        /// Adds a home account (role 15 parent, 16 child) from the sign-up form and answers its ID;
        /// -2 when the username is taken.
        /// </summary>
        [Route("api/subscribers/AddNewBCSubscriber")]
        Answer AddNewBCSubscriber(Request r)
        {
            string username = (r["UserName"] ?? string.Empty).Trim();
            if (username.Length == 0 || string.IsNullOrEmpty(r["Password"])) return BadRequest(-1);
            if (AccountByUsername(username) != null) return Json(-2);
            JsonObject row = NewRow();
            row["FIRST_NAME"] = r["FirstName"];
            row["LAST_NAME"] = r["LastName"];
            row["ARABIC_FULL_NAME"] = r["ArabicName"];
            row["USERNAME"] = username;
            row["EMAIL"] = r["Email"];
            row["PASSWORD"] = r["Password"];
            row["PHONE"] = r["PhoneNumber"];
            row["GEOGRAPHY_ID"] = r.Int("CountryId");
            row["SECURITY_ROLE_ID"] = r.Int("SecurityRoleId");
            row["GRADE_ID"] = 0;
            row["STATUS"] = 1;
            row["CREATION_DATE"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            row["EXPIRY_DATE"] = null;
            row["SCHOOL_ID"] = 0;
            row["COINS"] = 0;
            row["DIAMONDS"] = 0;
            row["AVATAR"] = "1";
            row["ISFIRSTLOGIN"] = 0;
            row["IsTestCompleted"] = 0;
            row["IsLvlReadTestCompleted"] = 0;
            row["PARENT_ID"] = 0;
            return Json(Int(Insert("SUBSCRIBERS", row), "ID"));
        }

        /// <summary>Records a wizard step {ParentId, StepNumber, Details} (again: its details change); answers its ID.</summary>
        [Route("api/subscribers/InsertSignupSteps")]
        Answer InsertSignupSteps(Request r)
        {
            int parentId = r.Int("ParentId");
            int stepNumber = r.Int("StepNumber");
            if (AccountById(parentId) == null || stepNumber <= 0) return BadRequest(-1);
            JsonObject step = Rows("SIGNUP_STEPS").FirstOrDefault(s => Int(s, "ParentId") == parentId && Int(s, "StepNumber") == stepNumber);
            if (step == null)
            {
                step = NewRow();
                step["ParentId"] = parentId;
                step["StepNumber"] = stepNumber;
                Insert("SIGNUP_STEPS", step);
            }
            step["Details"] = r.Int("Details");
            return Json(Int(step, "ID"));
        }

        /// <summary>The wizard's profile step: changes the parent's names and phone; answers 1.</summary>
        [Route("api/subscribers/UpdateB2CParent")]
        Answer UpdateB2CParent(Request r)
        {
            JsonObject parent = AccountById(r.Int("Id"));
            if (parent == null || Int(parent, "SECURITY_ROLE_ID") != 15) return BadRequest(-1);
            parent["FIRST_NAME"] = r["FirstName"];
            parent["LAST_NAME"] = r["LastName"];
            parent["ARABIC_FULL_NAME"] = r["ArabicName"];
            parent["PHONE"] = r["PhoneNumber"];
            return Json(1);
        }

        /// <summary>The countries (COUNTRIES rows without a ParentId).</summary>
        [Route("api/Countries/GetCountries")]
        Answer GetCountries(Request r)
        {
            return Json(Rows("COUNTRIES").Where(c => Int(c, "ParentId") == 0));
        }

        /// <summary>The areas of the country with this id (an empty list when it has none).</summary>
        [Route("api/Countries/GetAreasInCountry")]
        Answer GetAreasInCountry(Request r)
        {
            int id = r.Int("id");
            return Json(Rows("COUNTRIES").Where(c => Int(c, "ParentId") == id && id != 0));
        }

        /// <summary>Links a new child account to its home parent for a subject; answers 1.</summary>
        [Route("api/subscribers/BCStudentSetup")]
        Answer BCStudentSetup(Request r)
        {
            JsonObject student = AccountById(r.Int("studentId"));
            JsonObject parent = AccountById(r.Int("parentId"));
            if (student == null || parent == null || Int(student, "SECURITY_ROLE_ID") != 16 || Int(parent, "SECURITY_ROLE_ID") != 15)
                return BadRequest(-1);
            student["PARENT_ID"] = Int(parent, "ID");
            student["SUBJECT_ID"] = r.Int("subjectId");
            return Json(1);
        }

        /// <summary>
        /// Sets a home parent's subscription end date (endDate as ChooseUser writes it,
        /// DateTime.ToShortDateString); answers 1.
        /// </summary>
        [Route("api/BCsubscription/updateBCParentSubscriptionById")]
        Answer UpdateBCParentSubscriptionById(Request r)
        {
            JsonObject parent = AccountById(r.Int("parentId"));
            DateTime endDate;
            if (parent == null || Int(parent, "SECURITY_ROLE_ID") != 15 ||
                !DateTime.TryParse(r["endDate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate))
                return BadRequest(-1);
            parent["EXPIRY_DATE"] = endDate.ToString("yyyy-MM-dd");
            return Json(1);
        }

        /// <summary>
        /// Mails a new 6-digit reset code to a home parent (username, case ignored) and answers 1;
        /// -1 when no home parent has that username.
        /// </summary>
        [Route("api/subscribers/sendresetpasswordcode")]
        Answer SendResetPasswordCode(Request r)
        {
            JsonObject parent = AccountByUsername(r["username"]);
            if (parent == null || Int(parent, "SECURITY_ROLE_ID") != 15) return Json(-1);
            string username = Str(parent, "USERNAME");
            string code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            Rows("PASSWORD_RESET_CODES").RemoveAll(c => string.Equals(Str(c, "USERNAME"), username, StringComparison.OrdinalIgnoreCase));
            JsonObject row = NewRow();
            row["USERNAME"] = username;
            row["CODE"] = code;
            Insert("PASSWORD_RESET_CODES", row);
            SendMail(null, Str(parent, "EMAIL") ?? username, "Password reset code", "Your password reset code is " + code);
            return Json(1);
        }

        /// <summary>Sets a home parent's new password when the code is the one last mailed (used once); answers 1, else 400.</summary>
        [Route("api/subscribers/resetparentpassword")]
        Answer ResetParentPassword(Request r)
        {
            JsonObject parent = AccountByUsername(r["username"]);
            string code = (r["code"] ?? string.Empty).Trim();
            JsonObject sent = parent == null ? null : Rows("PASSWORD_RESET_CODES").FirstOrDefault(c =>
                string.Equals(Str(c, "USERNAME"), Str(parent, "USERNAME"), StringComparison.OrdinalIgnoreCase));
            if (sent == null || code != Str(sent, "CODE") || string.IsNullOrEmpty(r["newPassword"])) return BadRequest(-1);
            Rows("PASSWORD_RESET_CODES").Remove(sent);
            parent["PASSWORD"] = r["newPassword"];
            return Json(1);
        }

        /// <summary>Changes a student's password when the old one matches; answers 1, else 400.</summary>
        [Route("api/subscribers/ChangePasswordForStudent")]
        Answer ChangePasswordForStudent(Request r)
        {
            JsonObject student = AccountById(r.Int("studentId"));
            if (student == null || Str(student, "PASSWORD") != r["oldPassword"] || string.IsNullOrEmpty(r["newPassword"]))
                return BadRequest(-1);
            student["PASSWORD"] = r["newPassword"];
            return Json(1);
        }

        /// <summary>The parent app's account lookup: ParentData's public fields of the account with this username, or nothing.</summary>
        [Route("api/parent/GetEmailByUsername")]
        Answer GetEmailByUsername(Request r)
        {
            JsonObject account = AccountByUsername(r["username"]);
            if (account == null) return Text(string.Empty);
            JsonObject data = NewRow();
            foreach (string field in new[] { "ID", "FIRST_NAME", "LAST_NAME", "USERNAME", "EMAIL", "SECURITY_ROLE_ID" })
                data[field] = account[field]?.DeepClone();
            return Json(data);
        }

        /// <summary>A parent's feedback (parentId, rate, message): adds it to FEEDBACK and answers 1.</summary>
        [Route("api/parent/InsertFeedBack")]
        Answer InsertFeedBack(Request r)
        {
            JsonObject row = NewRow();
            row["PARENT_ID"] = r.Int("parentId");
            row["RATE"] = r.Int("rate");
            row["MESSAGE"] = r["message"];
            Insert("FEEDBACK", row);
            return Json(1);
        }

        /// <summary>Sends a mail (from, to, subject, body): adds it to EMAILS and answers 1; 400 without a recipient.</summary>
        [Route("api/email/SendEmail")]
        Answer SendEmail(Request r)
        {
            if (string.IsNullOrEmpty(r["to"]) || !r["to"].Contains("@")) return BadRequest(-1);
            SendMail(r["from"], r["to"], r["subject"], r["body"]);
            return Json(1);
        }
    }
}
