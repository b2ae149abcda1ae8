namespace LanroVel.Forms.Misc
{
    partial class ExportFormat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportFormat));
            this.picExportPDF = new System.Windows.Forms.PictureBox();
            this.picExportElt = new System.Windows.Forms.PictureBox();
            this.picExportExcel = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbtnAllDataList = new System.Windows.Forms.RadioButton();
            this.rbtnAlarmDataList = new System.Windows.Forms.RadioButton();
            this.tlpDataType = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picExportPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportElt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tlpDataType.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picExportPDF
            // 
            this.picExportPDF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExportPDF.ErrorImage = null;
            this.picExportPDF.Image = ((System.Drawing.Image)(resources.GetObject("picExportPDF.Image")));
            this.picExportPDF.Location = new System.Drawing.Point(80, 56);
            this.picExportPDF.Name = "picExportPDF";
            this.picExportPDF.Size = new System.Drawing.Size(64, 64);
            this.picExportPDF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExportPDF.TabIndex = 0;
            this.picExportPDF.TabStop = false;
            this.picExportPDF.Click += new System.EventHandler(this.picExportPDF_Click);
            // 
            // picExportElt
            // 
            this.picExportElt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExportElt.ErrorImage = null;
            this.picExportElt.Image = ((System.Drawing.Image)(resources.GetObject("picExportElt.Image")));
            this.picExportElt.Location = new System.Drawing.Point(270, 56);
            this.picExportElt.Name = "picExportElt";
            this.picExportElt.Size = new System.Drawing.Size(64, 64);
            this.picExportElt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExportElt.TabIndex = 1;
            this.picExportElt.TabStop = false;
            this.picExportElt.Click += new System.EventHandler(this.picExportElt_Click);
            // 
            // picExportExcel
            // 
            this.picExportExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExportExcel.ErrorImage = null;
            this.picExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("picExportExcel.Image")));
            this.picExportExcel.Location = new System.Drawing.Point(174, 56);
            this.picExportExcel.Name = "picExportExcel";
            this.picExportExcel.Size = new System.Drawing.Size(64, 64);
            this.picExportExcel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExportExcel.TabIndex = 2;
            this.picExportExcel.TabStop = false;
            this.picExportExcel.Click += new System.EventHandler(this.picExportExcel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(133, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(149, 38);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(35, 185);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // rbtnAllDataList
            // 
            this.rbtnAllDataList.AutoSize = true;
            this.rbtnAllDataList.Checked = true;
            this.rbtnAllDataList.Location = new System.Drawing.Point(69, 5);
            this.rbtnAllDataList.Margin = new System.Windows.Forms.Padding(3, 5, 10, 3);
            this.rbtnAllDataList.Name = "rbtnAllDataList";
            this.rbtnAllDataList.Size = new System.Drawing.Size(95, 16);
            this.rbtnAllDataList.TabIndex = 0;
            this.rbtnAllDataList.TabStop = true;
            this.rbtnAllDataList.Text = "所有数据列表";
            this.rbtnAllDataList.UseVisualStyleBackColor = true;
            this.rbtnAllDataList.CheckedChanged += new System.EventHandler(this.rbtnAllDataList_CheckedChanged);
            // 
            // rbtnAlarmDataList
            // 
            this.rbtnAlarmDataList.AutoSize = true;
            this.rbtnAlarmDataList.Location = new System.Drawing.Point(10, 5);
            this.rbtnAlarmDataList.Margin = new System.Windows.Forms.Padding(10, 5, 3, 3);
            this.rbtnAlarmDataList.Name = "rbtnAlarmDataList";
            this.rbtnAlarmDataList.Size = new System.Drawing.Size(95, 16);
            this.rbtnAlarmDataList.TabIndex = 1;
            this.rbtnAlarmDataList.Text = "报警数据列表";
            this.rbtnAlarmDataList.UseVisualStyleBackColor = true;
            this.rbtnAlarmDataList.CheckedChanged += new System.EventHandler(this.rbtnAlarmDataList_CheckedChanged);
            // 
            // tlpDataType
            // 
            this.tlpDataType.ColumnCount = 2;
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDataType.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tlpDataType.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpDataType.Location = new System.Drawing.Point(35, 141);
            this.tlpDataType.Name = "tlpDataType";
            this.tlpDataType.RowCount = 1;
            this.tlpDataType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDataType.Size = new System.Drawing.Size(348, 32);
            this.tlpDataType.TabIndex = 5;
            this.tlpDataType.Visible = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.rbtnAlarmDataList);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(174, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(174, 32);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbtnAllDataList);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(174, 32);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // ExportFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(429, 261);
            this.Controls.Add(this.tlpDataType);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.picExportExcel);
            this.Controls.Add(this.picExportElt);
            this.Controls.Add(this.picExportPDF);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportFormat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExportFormat";
            this.Load += new System.EventHandler(this.ExportFormat_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picExportPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportElt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tlpDataType.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picExportPDF;
        private System.Windows.Forms.PictureBox picExportElt;
        private System.Windows.Forms.PictureBox picExportExcel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rbtnAllDataList;
        private System.Windows.Forms.RadioButton rbtnAlarmDataList;
        private System.Windows.Forms.TableLayoutPanel tlpDataType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
