using System;
using System.Windows.Forms;

namespace LanroVel.Utils
{
    /// <summary>
    /// Message boxes, also from worker threads (shown on the UI thread when a form is open).
    /// Every box goes through Show, which tests replace to answer without a dialog.
    /// </summary>
    public static class Message
    {
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Show = ShowBox;

        public static void ShowInfo(string text)
        {
            Show(text, Consts.Segment.AppVerName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string text)
        {
            Show(text, Consts.Segment.AppVerName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarningQuestion(string text)
        {
            return Show(text, Consts.Segment.AppVerName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        private static DialogResult ShowBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner == null || owner.IsDisposed || !owner.IsHandleCreated)
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            if (owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => MessageBox.Show(owner, text, caption, buttons, icon)));
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
