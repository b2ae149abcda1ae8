using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 带标签的下拉框：Text 和 SelectedIndex 指下拉框本身
    /// </summary>
    public class LabelComboBox : UserControl
    {
        private Label label = new Label();
        private ComboBox comboBox = new ComboBox();

        public LabelComboBox()
        {
            label.Dock = DockStyle.Left;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            comboBox.Dock = DockStyle.Fill;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(comboBox);
            Controls.Add(label);
        }

        public string Caption { get { return label.Text; } set { label.Text = value; } }

        public int CaptionWidth { get { return label.Width; } set { label.Width = value; } }

        public ComboBox.ObjectCollection Items { get { return comboBox.Items; } }

        public override string Text { get { return comboBox.Text; } set { comboBox.Text = value; } }

        public int SelectedIndex { get { return comboBox.SelectedIndex; } set { comboBox.SelectedIndex = value; } }
    }
}
