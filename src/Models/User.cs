/*
 * Holds one application user's account data as a value type, so each assignment copies all its
 * fields. Permission checks pass at once when Public.EnableFDAModule is off or the user is an
 * admin; otherwise the permission is looked up through Db.GetDb(). Password age is measured from
 * ChangePwdTime and compared with Default.SecurityPolicy.PasswordExpires.
 */
using System;
using System.Collections.Generic;
using LanroVel.Consts;

namespace LanroVel.Models {
    public struct User {
        public int ID { get; set; }
        public string Username { get; set; }
        public string Fullname { get; set; }
        public string RawPassword { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
        public string Position { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public bool ChangedPwd { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ChangePwdTime { get; set; }

        /// <summary>
        /// Unless the shortcut applies, each call queries the database, and the permission string
        /// is matched as a dictionary key; CanSignData passes the name of Permissions.SIGN_DATA.
        /// </summary>
        public bool HasPermission(string perm) {
            if (!LanroVel.Consts.Public.EnableFDAModule ||
                IsAdmin()) {
                return true;
            }

            var helper = Db.GetDb();
            var permissons = helper.GetUserPermissions(ID);
            return permissons.ContainsKey(perm);
        }

        public bool IsAdmin() {
            return Type == "admin";
        }

        public bool CanLogin() {
            // Admins can log in whatever their Status is; all other users need Status to be
            // exactly "active".
            return IsAdmin() || Status == "active";
        }

        public bool CanSignData() {
            return HasPermission(Permissions.SIGN_DATA.ToString());
        }

        public bool PwdExpired() {
            return (DateTime.Now - ChangePwdTime).TotalDays > Default.SecurityPolicy.PasswordExpires;
        }

        public bool  PwdWillExpire()
        {
            // Warns three days ahead. With a limit of 90 and a change 88 days ago, 88 + 3 = 91
            // exceeds 90, so this returns true while PwdExpired is still false.
            TimeSpan span = DateTime.Now - ChangePwdTime;
            return (span.TotalDays + 3) > Default.SecurityPolicy.PasswordExpires;
        }

        public int PwdWillExpireDays()
        {
            TimeSpan span = DateTime.Now - ChangePwdTime;
            // Partial days are dropped, so 88.7 days against a limit of 90 gives 2. Once the
            // password has expired, the result is zero or negative.
            return Default.SecurityPolicy.PasswordExpires - (int)span.TotalDays;
        }

        public string ConcatName() {
            return string.Format("{0}({1})", Username, Fullname);
        }

        public List<UserLog> RecentLogs(int parameterID, Parameters p) {
            return Db.GetDb().GetUserLogs(Username, parameterID, p);
        }

        public List<UserLog> RecentLogs(int parameterID) {
            return Db.GetDb().GetUserLogs(Username, parameterID);
        }
    }
}
