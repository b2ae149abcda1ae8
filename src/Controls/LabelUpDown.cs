using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 带标签的数值调节框（校准值，-10 到 10，步长 0.1）
    /// </summary>
    public class LabelUpDown : UserControl
    {
        private Label label = new Label();
        private NumericUpDown upDown = new NumericUpDown();

        public LabelUpDown()
        {
            label.Dock = DockStyle.Left;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            upDown.Dock = DockStyle.Fill;
            upDown.DecimalPlaces = 1;
            upDown.Minimum = -10;
            upDown.Maximum = 10;
            upDown.Increment = 0.1M;
            Controls.Add(upDown);
            Controls.Add(label);
        }

        public string Caption { get { return label.Text; } set { label.Text = value; } }

        public int CaptionWidth { get { return label.Width; } set { label.Width = value; } }

        public decimal Value { get { return upDown.Value; } set { upDown.Value = value; } }
    }
}
