using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 带标签的文本框
    /// </summary>
    public class LabelTextBox : UserControl
    {
        private Label label = new Label();
        private TextBox textBox = new TextBox();

        public LabelTextBox()
        {
            label.Dock = DockStyle.Left;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            Controls.Add(label);
        }

        public string Caption { get { return label.Text; } set { label.Text = value; } }

        public int CaptionWidth { get { return label.Width; } set { label.Width = value; } }

        public string Value { get { return textBox.Text; } set { textBox.Text = value; } }

        public void SetFocus()
        {
            textBox.Focus();
        }
    }
}
