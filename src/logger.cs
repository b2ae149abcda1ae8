using System;
using System.IO;

namespace LanroVel
{
    /// <summary>
    /// Debug appends to the diagnostic log Log/yyyy-MM-dd.log under Public.BasePath; Info does
    /// the same and hands the entry on to Db.Audit, the audit log of the FDA module.
    /// </summary>
    public static class logger
    {
        private static readonly object sync = new object();

        public static void Info(Actions action, string message)
        {
            Write("INFO", action, message);
            Db.Audit(action, message);
        }

        public static void Debug(Actions action, string message)
        {
            Write("DEBUG", action, message);
        }

        private static void Write(string level, Actions action, string message)
        {
            try
            {
                lock (sync)
                {
                    string dir = Path.Combine(Consts.Public.BasePath, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}{4}", DateTime.Now, level, action, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
