using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LanroVel.Tests
{
    /// <summary>
    /// Runs the program's windows on the test's thread as a user does: Mono's file dialogs are
    /// answered with a file name, and the thread is pumped until a condition holds.
    /// </summary>
    internal static class Dialogs
    {
        static readonly BindingFlags Bf = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Runs a window's click handler, for the picture boxes that take no PerformClick.</summary>
        internal static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, Bf).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Pumps this thread, which made the windows and so runs their handlers, until done.</summary>
        internal static void Until(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.Elapsed.TotalSeconds < 30, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs start, then pumps until done. Every tenth of a second, also inside the modal
        /// windows that start or step open, an open file dialog is answered with file, and step
        /// (when given) acts on the program's windows. An export worker's completion is posted
        /// through Mono's WindowsFormsSynchronizationContext to one control, made on the first
        /// thread that made any control; xunit runs each test on a pool thread, so for the run
        /// that control is one made on this thread.
        /// </summary>
        internal static void Run(string file, Action start, Func<bool> done, Action step = null)
        {
            FieldInfo post = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = post.GetValue(null);
            Control ui = new Control();
            ui.CreateControl();
            post.SetValue(null, ui);
            // Two timers: one whose step opens a modal window is busy until it closes.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 }, act = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(CommonDialog));
                if (form == null) return;
                FileDialog dialog = (FileDialog)form.GetType().GetField("owner", Bf).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Bf).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Bf).GetValue(dialog)).PerformClick();
            };
            act.Tick += delegate { step?.Invoke(); };
            answer.Start();
            act.Start();
            try
            {
                start();
                Until(done);
            }
            finally
            {
                answer.Dispose();
                act.Dispose();
                post.SetValue(null, previous);
                ui.Dispose();
            }
        }
    }
}
