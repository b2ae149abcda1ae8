/*
 * Tests the FDA module: signatures and audit entries stored in the database must appear in the PDF
 * and Excel reports and in the .elt archive. The tests also cover who may sign data and how
 * password expiry is counted. The constructor points Public.BasePath at a temporary folder, turns
 * the FDA setting on and logs in the user with ID 7; Dispose turns these back. SignAndLog fills
 * the signs table through Sql and writes audit entries under two users by switching
 * Public.LoginUser. The export tests then check that only parameter set 5's signatures and the
 * logged-in user's entries are carried.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Forms.Misc;
using LanroVel.Models;
using LanroVel.Report;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// The FDA module: signatures and audit entries from the database in the reports and the
    /// .elt archive, the user's permission and password rules. These set the data folder, the
    /// FDA setting and the login user, so they run alone.
    /// </summary>
    public class FdaTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lanrovel-fda-" + Guid.NewGuid().ToString("N"));
        private readonly string basePath = Public.BasePath;
        /// <summary>
        /// The message handler in place before the test, put back in Dispose because this class
        /// replaces it.
        /// </summary>
        private readonly Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> show = Utils.Message.Show;
        private readonly List<string> messages = new List<string>();

        public FdaTests()
        {
            ReportArt.Place();
            Directory.CreateDirectory(dir);
            // Public.BasePath moves to the temporary folder for the test and gets the saved value
            // back in Dispose.
            Public.BasePath = dir;
            Public.EnableFDAModule = true;
            // ID 7 is the user whose audit entries and permissions the tests expect to find.
            Public.LoginUser = new User { ID = 7, Username = "alice", Fullname = "Alice A", Type = "user", Status = "active" };
            Utils.Message.Show = (text, caption, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
        }

        public void Dispose()
        {
            Public.BasePath = basePath;
            Public.EnableFDAModule = false;
            Public.LoginUser = new User();
            Utils.Message.Show = show;
            Directory.Delete(dir, true);
        }

        private static void Sql(string sql)
        {
            using (IDbConnection conn = Db.GetDb().Open())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Two signatures on parameter set 5, one on 6; one audit entry of alice's, one of bob's.</summary>
        private static void SignAndLog()
        {
            // Meaning 0 for the first two rows and 1 for the last; parameter set 5 gets the rows
            // at positions one and three.
            Sql("INSERT INTO signs (parameter_id, username, fullname, meaning, created_at) VALUES " +
                "(5, 'carol', 'Carol C', 0, '2024-03-06 08:00:00'), (6, 'dave', 'Dave D', 0, '2024-03-06 08:30:00'), (5, 'erin', 'Erin E', 1, '2024-03-06 09:00:00')");
            // Audit entries are written under Public.LoginUser, so the login user is switched to
            // ID 8 for the second entry and then back to ID 7.
            logger.Info(Actions.DOWNLOAD_DATA, "downloaded SNF001");
            Public.LoginUser = new User { ID = 8, Username = "bob" };
            logger.Info(Actions.DOWNLOAD_DATA, "bob's download");
            Public.LoginUser = new User { ID = 7, Username = "alice", Fullname = "Alice A", Type = "user" };
        }

        private static USBParameters Logger()
        {
            USBParameters p = new USBParameters();
            p.ModelValue = 0x133;
            p.FixSensorType();
            p.SerialNum = "SNF001";
            p.IntervalValue = 60;
            // Four readings a minute apart with no alarm limits set, enough for each report kind.
            for (int i = 0; i < 4; i++)
                p.RecordDT.Rows.Add(i + 1, new DateTime(2024, 3, 5, 12, i, 0), 20f + i, 50f + i, false, false, false, "0", "0");
            p.RecordsNumberRead = 4;
            p.CalculateParameters();
            return p;
        }

        [Fact]
        public void PdfAndExcel_CarryTheSignaturesAndTheUsersAuditEntries()
        {
            SignAndLog();
            // Parameter set 5 picks up that set's two signatures and the audit entries of the user
            // with ID 7.
            string pdf = ExportTests.PdfText(ExportTests.Run(dir, 5, EReportType.PDF, "pdf", false, Logger()));
            Assert.Contains("Carol C", pdf);
            Assert.Contains("Erin E", pdf);
            Assert.Contains(T._("APPROVE"), pdf);
            // Signed only under parameter set 6, so it must be left out.
            Assert.DoesNotContain("Dave D", pdf);
            Assert.Contains("downloaded SNF001", pdf);
            // Logged by the user with ID 8, so it is left out of the report for the user with ID
            // 7.
            Assert.DoesNotContain("bob's download", pdf);

            HSSFWorkbook book = ExportTests.Workbook(ExportTests.Run(dir, 5, EReportType.Excel, "xls", false, Logger()));
            ISheet signs = book.GetSheet(T._("签注信息"));
            // Row 2 is the second signature of set 5: its meaning of 1 prints as APPROVE, and the
            // first cell numbers it 2.
            Assert.Equal(new[] { "2", "erin", "Erin E", "APPROVE", "2024-03-06 09:00:00" }, signs.GetRow(2).Cells.Select(c => c.StringCellValue));
            IRow log = book.GetSheet(T._("审计信息")).GetRow(1);
            // The first cell is skipped; the remaining cells give the user, the translated action
            // name and the details.
            Assert.Equal(new[] { "alice", T._("DOWNLOAD_DATA"), "downloaded SNF001" }, log.Cells.Skip(1).Select(c => c.StringCellValue));
        }

        /// <summary>Runs the export dialog's ELT handler, answering its save dialog with file.</summary>
        private void ExportElt(Parameters p, string file)
        {
            // The done condition is true at once, so the save dialog has to be answered within the
            // click handler's own modal loop, which the timers in Dialogs.Run serve.
            using (ExportFormat f = new ExportFormat(new List<Parameters> { p }, 5))
                Dialogs.Run(file, () => Dialogs.Click(f, "picExportElt_Click"), () => true);
        }

        [Fact]
        public void Elt_CarriesSignsAndLogsOnce_AndAnArchiveIsNotExportedAgain()
        {
            SignAndLog();
            USBParameters p = Logger();
            string file = Path.Combine(dir, "a.elt");
            ExportElt(p, file);
            Assert.Equal(new[] { T._("导出 ELT 文件成功") }, messages);
            // The exported logger object keeps EltType false; only the archived copy is marked.
            Assert.False(p.EltType);

            Parameters back;
            using (FileStream fs = File.OpenRead(file))
                back = (Parameters)new BinaryFormatter().Deserialize(fs);
            Assert.True(back.EltType);
            Assert.Equal("SNF001", back.SerialNum);
            // Only parameter set 5's signatures, in the order they were inserted.
            Assert.Equal(new[] { "carol", "erin" }, back.Signs.Select(s => s.Username));
            Assert.Contains(back.Logs, l => l.Details == "downloaded SNF001" && l.Action == "DOWNLOAD_DATA");
            Assert.DoesNotContain(back.Logs, l => l.Username == "bob");

            messages.Clear();
            ExportElt(back, Path.Combine(dir, "b.elt"));
            // Exporting an archive read back from an .elt file is refused with one message, and no
            // second file is written.
            Assert.Equal(new[] { T._("禁止重复导出 ELT 文件") }, messages);
            Assert.False(File.Exists(Path.Combine(dir, "b.elt")));
        }

        [Theory]
        [InlineData(true, "user", (int)Permissions.SIGN_DATA, true)]
        [InlineData(true, "user", (int)Permissions.CONFIGURE_DEVICE, false)]
        [InlineData(true, "admin", -1, true)]
        [InlineData(false, "user", -1, true)]
        public void CanSignData_FollowsTheUsersPermissions(bool fda, string type, int granted, bool expected)
        {
            // A value of -1 grants nothing, so the user with ID 7 has no permission rows.
            if (granted >= 0)
                Sql("INSERT INTO user_permissions (user_id, permission) VALUES (7, " + granted + ")");
            Public.EnableFDAModule = fda;
            // With FDA on, a user needs the SIGN_DATA grant and an admin needs none; with FDA off,
            // signing is allowed anyway.
            Assert.Equal(expected, new User { ID = 7, Type = type }.CanSignData());
        }

        [Theory]
        [InlineData(10, false, false, 80)]
        [InlineData(88.7, false, true, 2)]
        [InlineData(89.9, false, true, 1)]
        [InlineData(90.1, true, true, 0)]
        [InlineData(91.5, true, true, -1)]
        public void PasswordExpiry_CountsFromTheLastChange(double daysAgo, bool expired, bool willExpire, int daysLeft)
        {
            // The expected days match 90 minus the age, rounded up: 90 − 88.7 = 1.3 gives 2, 90 −
            // 90.1 = −0.1 gives 0 (expired), and 90 − 91.5 = −1.5 gives −1. The warning is on at 2
            // days left but off at 80.
            User u = new User { ChangePwdTime = DateTime.Now.AddDays(-daysAgo) };
            Assert.Equal(expired, u.PwdExpired());
            Assert.Equal(willExpire, u.PwdWillExpire());
            Assert.Equal(daysLeft, u.PwdWillExpireDays());
        }
    }
}
