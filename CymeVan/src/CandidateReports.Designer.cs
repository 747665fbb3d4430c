namespace CymeVan
{
    partial class CandidateReports
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CandidateReports));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.CandidateDetailsReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbBatchid = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnShowReport = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCandidateName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRollNo = new System.Windows.Forms.ComboBox();
            this.datepicRegDate1 = new System.Windows.Forms.DateTimePicker();
            this.CandidateReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbRegNo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAppNo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.CandidateDetailsReport.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.CandidateDetailsReport);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(-1, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1010, 564);
            this.tabControl1.TabIndex = 1;
            // 
            // CandidateDetailsReport
            // 
            this.CandidateDetailsReport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.CandidateDetailsReport.Controls.Add(this.tableLayoutPanel1);
            this.CandidateDetailsReport.Controls.Add(this.datepicRegDate1);
            this.CandidateDetailsReport.Controls.Add(this.CandidateReportViewer);
            this.CandidateDetailsReport.Controls.Add(this.label4);
            this.CandidateDetailsReport.Controls.Add(this.cmbRegNo);
            this.CandidateDetailsReport.Controls.Add(this.label3);
            this.CandidateDetailsReport.Controls.Add(this.cmbAppNo);
            this.CandidateDetailsReport.Controls.Add(this.label5);
            this.CandidateDetailsReport.Location = new System.Drawing.Point(4, 25);
            this.CandidateDetailsReport.Name = "CandidateDetailsReport";
            this.CandidateDetailsReport.Padding = new System.Windows.Forms.Padding(3);
            this.CandidateDetailsReport.Size = new System.Drawing.Size(1002, 535);
            this.CandidateDetailsReport.TabIndex = 0;
            this.CandidateDetailsReport.Text = "Candidate Details Report    ";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 76);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmbBatchid);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnShowReport);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbCandidateName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbRollNo);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(586, 70);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SEARCH";
            // 
            // cmbBatchid
            // 
            this.cmbBatchid.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBatchid.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBatchid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatchid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBatchid.FormattingEnabled = true;
            this.cmbBatchid.Location = new System.Drawing.Point(402, 12);
            this.cmbBatchid.Name = "cmbBatchid";
            this.cmbBatchid.Size = new System.Drawing.Size(181, 23);
            this.cmbBatchid.TabIndex = 2;
            this.cmbBatchid.SelectedIndexChanged += new System.EventHandler(this.cmbBatchid_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(330, 17);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(67, 16);
            this.label44.TabIndex = 85;
            this.label44.Text = "Batch ID : ";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(325, 39);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(122, 28);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnShowReport
            // 
            this.btnShowReport.Location = new System.Drawing.Point(461, 38);
            this.btnShowReport.Name = "btnShowReport";
            this.btnShowReport.Size = new System.Drawing.Size(122, 28);
            this.btnShowReport.TabIndex = 5;
            this.btnShowReport.Text = "Show Report";
            this.btnShowReport.UseVisualStyleBackColor = true;
            this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Candidate Name :  ";
            // 
            // cmbCandidateName
            // 
            this.cmbCandidateName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbCandidateName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCandidateName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCandidateName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCandidateName.FormattingEnabled = true;
            this.cmbCandidateName.Location = new System.Drawing.Point(136, 12);
            this.cmbCandidateName.Name = "cmbCandidateName";
            this.cmbCandidateName.Size = new System.Drawing.Size(181, 23);
            this.cmbCandidateName.TabIndex = 1;
            this.cmbCandidateName.SelectedIndexChanged += new System.EventHandler(this.cmbCandidateName_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(2, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Roll Number :  ";
            // 
            // cmbRollNo
            // 
            this.cmbRollNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbRollNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbRollNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRollNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRollNo.FormattingEnabled = true;
            this.cmbRollNo.Location = new System.Drawing.Point(136, 41);
            this.cmbRollNo.Name = "cmbRollNo";
            this.cmbRollNo.Size = new System.Drawing.Size(181, 23);
            this.cmbRollNo.TabIndex = 3;
            this.cmbRollNo.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo_SelectedIndexChanged);
            // 
            // datepicRegDate1
            // 
            this.datepicRegDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datepicRegDate1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datepicRegDate1.Location = new System.Drawing.Point(1293, 10);
            this.datepicRegDate1.Name = "datepicRegDate1";
            this.datepicRegDate1.Size = new System.Drawing.Size(144, 21);
            this.datepicRegDate1.TabIndex = 13;
            this.datepicRegDate1.Visible = false;
            // 
            // CandidateReportViewer
            // 
            this.CandidateReportViewer.ActiveViewIndex = -1;
            this.CandidateReportViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CandidateReportViewer.AutoScroll = true;
            this.CandidateReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CandidateReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.CandidateReportViewer.Location = new System.Drawing.Point(4, 84);
            this.CandidateReportViewer.Name = "CandidateReportViewer";
            this.CandidateReportViewer.Size = new System.Drawing.Size(992, 445);
            this.CandidateReportViewer.TabIndex = 6;
            this.CandidateReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.CandidateReportViewer.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(1149, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Application No. :  ";
            this.label4.Visible = false;
            // 
            // cmbRegNo
            // 
            this.cmbRegNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbRegNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbRegNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRegNo.FormattingEnabled = true;
            this.cmbRegNo.Location = new System.Drawing.Point(1284, 37);
            this.cmbRegNo.Name = "cmbRegNo";
            this.cmbRegNo.Size = new System.Drawing.Size(181, 23);
            this.cmbRegNo.TabIndex = 6;
            this.cmbRegNo.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(1149, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Registration No. :  ";
            this.label3.Visible = false;
            // 
            // cmbAppNo
            // 
            this.cmbAppNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbAppNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAppNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAppNo.FormattingEnabled = true;
            this.cmbAppNo.Location = new System.Drawing.Point(1273, 66);
            this.cmbAppNo.Name = "cmbAppNo";
            this.cmbAppNo.Size = new System.Drawing.Size(115, 23);
            this.cmbAppNo.TabIndex = 8;
            this.cmbAppNo.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(1152, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(138, 18);
            this.label5.TabIndex = 9;
            this.label5.Text = "Registration Date :  ";
            this.label5.Visible = false;
            // 
            // CandidateReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CandidateReports";
            this.Text = "Candidate Reports";
            this.Load += new System.EventHandler(this.CandidateReports_Load);
            this.tabControl1.ResumeLayout(false);
            this.CandidateDetailsReport.ResumeLayout(false);
            this.CandidateDetailsReport.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage CandidateDetailsReport;
        private System.Windows.Forms.DateTimePicker datepicRegDate1;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer CandidateReportViewer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbBatchid;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnShowReport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCandidateName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbRollNo;
        private System.Windows.Forms.ComboBox cmbRegNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbAppNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
