using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel
{
    /// <summary>
    /// The FDA records (permissions, signatures, audit log) in one SQLite file under Public.BasePath.
    /// Permissions, actions and meanings are stored as their enum numbers.
    /// </summary>
    public class Db
    {
        private const string FileName = "LanroVel.db";

        /// <summary>How many of a user's latest audit entries a report carries.</summary>
        private const int RecentLogCount = 10;

        private const string Schema =
            "CREATE TABLE IF NOT EXISTS user_permissions (user_id INTEGER NOT NULL, permission INTEGER NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS signs (id INTEGER PRIMARY KEY AUTOINCREMENT, parameter_id INTEGER NOT NULL, " +
            "username TEXT, fullname TEXT, meaning INTEGER NOT NULL, created_at DATETIME NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS user_logs (id INTEGER PRIMARY KEY AUTOINCREMENT, created_at DATETIME NOT NULL, " +
            "username TEXT, action INTEGER NOT NULL, details TEXT);";

        private static Db db;

        public static Db GetDb()
        {
            if (db == null)
            {
                db = new Db();
            }
            return db;
        }

        /// <summary>
        /// Opens the database under Public.BasePath, creating its tables on first use.
        /// </summary>
        internal SqliteConnection Open()
        {
            Directory.CreateDirectory(Public.BasePath);
            var conn = new SqliteConnection("Data Source=" + Path.Combine(Public.BasePath, FileName));
            conn.Open();
            using (var cmd = new SqliteCommand(Schema, conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>
        /// The user's permissions, keyed by the permission's name, with its number.
        /// </summary>
        public Dictionary<string, int> GetUserPermissions(int userID)
        {
            var permissions = new Dictionary<string, int>();
            using (var conn = Open())
            using (var cmd = new SqliteCommand("SELECT permission FROM user_permissions WHERE user_id = @user_id", conn))
            {
                cmd.Parameters.AddWithValue("@user_id", userID);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int permission = reader.GetInt32(0);
                        permissions[((Permissions)permission).ToString()] = permission;
                    }
                }
            }
            return permissions;
        }

        /// <summary>
        /// The signatures on the parameter set, numbered from 1 in the order they were given.
        /// </summary>
        public List<SignInfo> GetAllSignInfos(int parameterID)
        {
            var signs = new List<SignInfo>();
            using (var conn = Open())
            using (var cmd = new SqliteCommand("SELECT username, fullname, meaning, created_at FROM signs WHERE parameter_id = @parameter_id ORDER BY id", conn))
            {
                cmd.Parameters.AddWithValue("@parameter_id", parameterID);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        signs.Add(new SignInfo
                        {
                            Index = signs.Count + 1,
                            Username = reader.IsDBNull(0) ? null : reader.GetString(0),
                            Fullname = reader.IsDBNull(1) ? null : reader.GetString(1),
                            Meaning = ((Meanings)reader.GetInt32(2)).ToString(),
                            Time = reader.GetDateTime(3)
                        });
                    }
                }
            }
            return signs;
        }

        /// <summary>
        /// The user's latest audit entries, newest first. Entries are not tied to a parameter set,
        /// so parameterID selects nothing.
        /// </summary>
        public List<UserLog> GetUserLogs(string username, int parameterID)
        {
            var logs = new List<UserLog>();
            using (var conn = Open())
            // IS also matches the entries of a session in which nobody logged in (no username).
            using (var cmd = new SqliteCommand("SELECT created_at, username, action, details FROM user_logs WHERE username IS @username ORDER BY id DESC LIMIT @count", conn))
            {
                cmd.Parameters.AddWithValue("@username", username);
                cmd.Parameters.AddWithValue("@count", RecentLogCount);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        logs.Add(new UserLog
                        {
                            CreatedAt = reader.GetDateTime(0),
                            Username = reader.IsDBNull(1) ? null : reader.GetString(1),
                            Action = ((Actions)reader.GetInt32(2)).ToString(),
                            Details = reader.IsDBNull(3) ? null : reader.GetString(3)
                        });
                    }
                }
            }
            return logs;
        }

        public List<UserLog> GetUserLogs(string username, int parameterID, Parameters p)
        {
            return GetUserLogs(username, parameterID);
        }

        /// <summary>
        /// logger.Info's audit entry, recorded for the login user while the FDA module is on.
        /// </summary>
        public static void Audit(Actions action, string details)
        {
            if (Public.EnableFDAModule)
            {
                GetDb().AddUserLog(Public.LoginUser.Username, action, details);
            }
        }

        public void AddUserLog(string username, Actions action, string details)
        {
            using (var conn = Open())
            using (var cmd = new SqliteCommand("INSERT INTO user_logs (created_at, username, action, details) VALUES (@created_at, @username, @action, @details)", conn))
            {
                cmd.Parameters.AddWithValue("@created_at", DateTime.Now);
                cmd.Parameters.AddWithValue("@username", username);
                cmd.Parameters.AddWithValue("@action", (int)action);
                cmd.Parameters.AddWithValue("@details", details);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
