namespace CymeVan
{
    partial class ExamReports
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamReports));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ExamDetailsReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ExamWiseResultDetailsReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInstituteName = new System.Windows.Forms.ComboBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.cmbBatchid1 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbBarcode1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRollNo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CmbStudName = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbPaperSeries = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.dtpFromExam = new System.Windows.Forms.DateTimePicker();
            this.label27 = new System.Windows.Forms.Label();
            this.dtpToExam = new System.Windows.Forms.DateTimePicker();
            this.btnShowReport1 = new System.Windows.Forms.Button();
            this.btnClear1 = new System.Windows.Forms.Button();
            this.chkonereport = new System.Windows.Forms.CheckBox();
            this.ExamWiseResult = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ExamWiseResultReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbInstituteName2 = new System.Windows.Forms.ComboBox();
            this.lblinstitute2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbExam2 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbBatchid2 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbBarcode2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbRollNo2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CmbStudName2 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbPaperSeries2 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.dtpFromExam2 = new System.Windows.Forms.DateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.dtpToExam2 = new System.Windows.Forms.DateTimePicker();
            this.btnShowReport2 = new System.Windows.Forms.Button();
            this.btnClear2 = new System.Windows.Forms.Button();
            this.ExamWiseResultWithSection = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ExamWiseResultWithSectionReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbInstituteName3 = new System.Windows.Forms.ComboBox();
            this.lblinstitute3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbExam3 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbBatchid3 = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbBarcode3 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.CmbStudName3 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbPaperSeries3 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.dtpFromExam3 = new System.Windows.Forms.DateTimePicker();
            this.label31 = new System.Windows.Forms.Label();
            this.dtpToExam3 = new System.Windows.Forms.DateTimePicker();
            this.btnShowReport3 = new System.Windows.Forms.Button();
            this.btnClear3 = new System.Windows.Forms.Button();
            this.ExamWiseRankingReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ExamWiseRankingReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbInstituteName4 = new System.Windows.Forms.ComboBox();
            this.lblinstitute4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbExam4 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbBatchid4 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cmbBarcode4 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbRollNo4 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.CmbStudName4 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbPaperSeries4 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.dtpFromExam4 = new System.Windows.Forms.DateTimePicker();
            this.label33 = new System.Windows.Forms.Label();
            this.dtpToExam4 = new System.Windows.Forms.DateTimePicker();
            this.btnShowReport4 = new System.Windows.Forms.Button();
            this.btnClear4 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.ExamDetailsReport.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ExamWiseResult.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.ExamWiseResultWithSection.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.ExamWiseRankingReport.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.ExamDetailsReport);
            this.tabControl1.Controls.Add(this.ExamWiseResult);
            this.tabControl1.Controls.Add(this.ExamWiseResultWithSection);
            this.tabControl1.Controls.Add(this.ExamWiseRankingReport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1380, 753);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
            // 
            // ExamDetailsReport
            // 
            this.ExamDetailsReport.Controls.Add(this.ExamWiseResultDetailsReportViewer);
            this.ExamDetailsReport.Controls.Add(this.tableLayoutPanel1);
            this.ExamDetailsReport.Location = new System.Drawing.Point(4, 22);
            this.ExamDetailsReport.Name = "ExamDetailsReport";
            this.ExamDetailsReport.Padding = new System.Windows.Forms.Padding(3);
            this.ExamDetailsReport.Size = new System.Drawing.Size(1372, 727);
            this.ExamDetailsReport.TabIndex = 0;
            this.ExamDetailsReport.Text = "Exam Wise Result Details";
            this.ExamDetailsReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1366, 130);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbInstituteName);
            this.groupBox1.Controls.Add(this.lblinstitute);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbExam);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbRollNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.CmbStudName);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.cmbBatchid1);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cmbPaperSeries);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.cmbBarcode1);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.dtpFromExam);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.dtpToExam);
            this.groupBox1.Controls.Add(this.btnShowReport1);
            this.groupBox1.Controls.Add(this.btnClear1);
            this.groupBox1.Controls.Add(this.chkonereport);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1360, 124);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Exam Wise Result Details ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Institute";
            // 
            // cmbInstituteName
            // 
            this.cmbInstituteName.FormattingEnabled = true;
            this.cmbInstituteName.Location = new System.Drawing.Point(110, 25);
            this.cmbInstituteName.Name = "cmbInstituteName";
            this.cmbInstituteName.Size = new System.Drawing.Size(300, 24);
            this.cmbInstituteName.TabIndex = 2;
            this.cmbInstituteName.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName_SelectedIndexChanged);
            // 
            // lblinstitute
            // 
            this.lblinstitute.AutoSize = true;
            this.lblinstitute.Location = new System.Drawing.Point(110, 28);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.TabIndex = 3;
            this.lblinstitute.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(430, 28);
            this.label4.Name = "label4";
            this.label4.TabIndex = 4;
            this.label4.Text = "Exam";
            // 
            // cmbExam
            // 
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Location = new System.Drawing.Point(500, 25);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(250, 24);
            this.cmbExam.TabIndex = 5;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(770, 28);
            this.label44.Name = "label44";
            this.label44.TabIndex = 6;
            this.label44.Text = "Batch Id";
            // 
            // cmbBatchid1
            // 
            this.cmbBatchid1.FormattingEnabled = true;
            this.cmbBatchid1.Location = new System.Drawing.Point(850, 25);
            this.cmbBatchid1.Name = "cmbBatchid1";
            this.cmbBatchid1.Size = new System.Drawing.Size(150, 24);
            this.cmbBatchid1.TabIndex = 7;
            this.cmbBatchid1.SelectedIndexChanged += new System.EventHandler(this.cmbBatchid1_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(1020, 28);
            this.label23.Name = "label23";
            this.label23.TabIndex = 8;
            this.label23.Text = "Barcode No";
            // 
            // cmbBarcode1
            // 
            this.cmbBarcode1.FormattingEnabled = true;
            this.cmbBarcode1.Location = new System.Drawing.Point(1110, 25);
            this.cmbBarcode1.Name = "cmbBarcode1";
            this.cmbBarcode1.Size = new System.Drawing.Size(200, 24);
            this.cmbBarcode1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 60);
            this.label2.Name = "label2";
            this.label2.TabIndex = 10;
            this.label2.Text = "Roll No";
            // 
            // cmbRollNo
            // 
            this.cmbRollNo.FormattingEnabled = true;
            this.cmbRollNo.Location = new System.Drawing.Point(110, 57);
            this.cmbRollNo.Name = "cmbRollNo";
            this.cmbRollNo.Size = new System.Drawing.Size(150, 24);
            this.cmbRollNo.TabIndex = 11;
            this.cmbRollNo.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 60);
            this.label3.Name = "label3";
            this.label3.TabIndex = 12;
            this.label3.Text = "Student Name";
            // 
            // CmbStudName
            // 
            this.CmbStudName.FormattingEnabled = true;
            this.CmbStudName.Location = new System.Drawing.Point(380, 57);
            this.CmbStudName.Name = "CmbStudName";
            this.CmbStudName.Size = new System.Drawing.Size(250, 24);
            this.CmbStudName.TabIndex = 13;
            this.CmbStudName.SelectedIndexChanged += new System.EventHandler(this.CmbStudName_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(650, 60);
            this.label19.Name = "label19";
            this.label19.TabIndex = 14;
            this.label19.Text = "Paper Series";
            // 
            // cmbPaperSeries
            // 
            this.cmbPaperSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSeries.FormattingEnabled = true;
            this.cmbPaperSeries.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries.Location = new System.Drawing.Point(750, 57);
            this.cmbPaperSeries.Name = "cmbPaperSeries";
            this.cmbPaperSeries.Size = new System.Drawing.Size(80, 24);
            this.cmbPaperSeries.TabIndex = 15;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(850, 60);
            this.label28.Name = "label28";
            this.label28.TabIndex = 16;
            this.label28.Text = "From Date";
            // 
            // dtpFromExam
            // 
            this.dtpFromExam.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam.Location = new System.Drawing.Point(930, 57);
            this.dtpFromExam.Name = "dtpFromExam";
            this.dtpFromExam.ShowCheckBox = true;
            this.dtpFromExam.Size = new System.Drawing.Size(120, 22);
            this.dtpFromExam.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(1060, 60);
            this.label27.Name = "label27";
            this.label27.TabIndex = 18;
            this.label27.Text = "To Date";
            // 
            // dtpToExam
            // 
            this.dtpToExam.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam.Location = new System.Drawing.Point(1120, 57);
            this.dtpToExam.Name = "dtpToExam";
            this.dtpToExam.ShowCheckBox = true;
            this.dtpToExam.Size = new System.Drawing.Size(120, 22);
            this.dtpToExam.TabIndex = 19;
            // 
            // btnShowReport1
            // 
            this.btnShowReport1.Location = new System.Drawing.Point(1110, 90);
            this.btnShowReport1.Name = "btnShowReport1";
            this.btnShowReport1.Size = new System.Drawing.Size(110, 28);
            this.btnShowReport1.TabIndex = 20;
            this.btnShowReport1.Text = "Show Report";
            this.btnShowReport1.UseVisualStyleBackColor = true;
            this.btnShowReport1.Click += new System.EventHandler(this.btnShowReport1_Click);
            // 
            // btnClear1
            // 
            this.btnClear1.Location = new System.Drawing.Point(1230, 90);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(110, 28);
            this.btnClear1.TabIndex = 21;
            this.btnClear1.Text = "Clear";
            this.btnClear1.UseVisualStyleBackColor = true;
            this.btnClear1.Click += new System.EventHandler(this.btnClear1_Click);
            // 
            // chkonereport
            // 
            this.chkonereport.AutoSize = true;
            this.chkonereport.Location = new System.Drawing.Point(110, 94);
            this.chkonereport.Name = "chkonereport";
            this.chkonereport.TabIndex = 22;
            this.chkonereport.Text = "One Report";
            this.chkonereport.UseVisualStyleBackColor = true;
            // 
            // ExamWiseResultDetailsReportViewer
            // 
            this.ExamWiseResultDetailsReportViewer.ActiveViewIndex = -1;
            this.ExamWiseResultDetailsReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExamWiseResultDetailsReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExamWiseResultDetailsReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExamWiseResultDetailsReportViewer.Location = new System.Drawing.Point(3, 133);
            this.ExamWiseResultDetailsReportViewer.Name = "ExamWiseResultDetailsReportViewer";
            this.ExamWiseResultDetailsReportViewer.ShowCloseButton = false;
            this.ExamWiseResultDetailsReportViewer.ShowGroupTreeButton = false;
            this.ExamWiseResultDetailsReportViewer.ShowParameterPanelButton = false;
            this.ExamWiseResultDetailsReportViewer.ShowRefreshButton = false;
            this.ExamWiseResultDetailsReportViewer.Size = new System.Drawing.Size(1366, 591);
            this.ExamWiseResultDetailsReportViewer.TabIndex = 1;
            this.ExamWiseResultDetailsReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.ExamWiseResultDetailsReportViewer.Visible = false;
            // 
            // ExamWiseResult
            // 
            this.ExamWiseResult.Controls.Add(this.ExamWiseResultReportViewer);
            this.ExamWiseResult.Controls.Add(this.tableLayoutPanel2);
            this.ExamWiseResult.Location = new System.Drawing.Point(4, 22);
            this.ExamWiseResult.Name = "ExamWiseResult";
            this.ExamWiseResult.Padding = new System.Windows.Forms.Padding(3);
            this.ExamWiseResult.Size = new System.Drawing.Size(1372, 727);
            this.ExamWiseResult.TabIndex = 1;
            this.ExamWiseResult.Text = "Exam Wise Result";
            this.ExamWiseResult.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1366, 130);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbInstituteName2);
            this.groupBox2.Controls.Add(this.lblinstitute2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbExam2);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.cmbRollNo2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.CmbStudName2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.cmbBatchid2);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.cmbPaperSeries2);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.cmbBarcode2);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.dtpFromExam2);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.dtpToExam2);
            this.groupBox2.Controls.Add(this.btnShowReport2);
            this.groupBox2.Controls.Add(this.btnClear2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1360, 124);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Exam Wise Result ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 28);
            this.label6.Name = "label6";
            this.label6.TabIndex = 23;
            this.label6.Text = "Institute";
            // 
            // cmbInstituteName2
            // 
            this.cmbInstituteName2.FormattingEnabled = true;
            this.cmbInstituteName2.Location = new System.Drawing.Point(110, 25);
            this.cmbInstituteName2.Name = "cmbInstituteName2";
            this.cmbInstituteName2.Size = new System.Drawing.Size(300, 24);
            this.cmbInstituteName2.TabIndex = 24;
            this.cmbInstituteName2.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName2_SelectedIndexChanged);
            // 
            // lblinstitute2
            // 
            this.lblinstitute2.AutoSize = true;
            this.lblinstitute2.Location = new System.Drawing.Point(110, 28);
            this.lblinstitute2.Name = "lblinstitute2";
            this.lblinstitute2.TabIndex = 25;
            this.lblinstitute2.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(430, 28);
            this.label5.Name = "label5";
            this.label5.TabIndex = 26;
            this.label5.Text = "Exam";
            // 
            // cmbExam2
            // 
            this.cmbExam2.FormattingEnabled = true;
            this.cmbExam2.Location = new System.Drawing.Point(500, 25);
            this.cmbExam2.Name = "cmbExam2";
            this.cmbExam2.Size = new System.Drawing.Size(250, 24);
            this.cmbExam2.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(770, 28);
            this.label10.Name = "label10";
            this.label10.TabIndex = 28;
            this.label10.Text = "Batch Id";
            // 
            // cmbBatchid2
            // 
            this.cmbBatchid2.FormattingEnabled = true;
            this.cmbBatchid2.Location = new System.Drawing.Point(850, 25);
            this.cmbBatchid2.Name = "cmbBatchid2";
            this.cmbBatchid2.Size = new System.Drawing.Size(150, 24);
            this.cmbBatchid2.TabIndex = 29;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(1020, 28);
            this.label24.Name = "label24";
            this.label24.TabIndex = 30;
            this.label24.Text = "Barcode No";
            // 
            // cmbBarcode2
            // 
            this.cmbBarcode2.FormattingEnabled = true;
            this.cmbBarcode2.Location = new System.Drawing.Point(1110, 25);
            this.cmbBarcode2.Name = "cmbBarcode2";
            this.cmbBarcode2.Size = new System.Drawing.Size(200, 24);
            this.cmbBarcode2.TabIndex = 31;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 60);
            this.label7.Name = "label7";
            this.label7.TabIndex = 32;
            this.label7.Text = "Roll No";
            // 
            // cmbRollNo2
            // 
            this.cmbRollNo2.FormattingEnabled = true;
            this.cmbRollNo2.Location = new System.Drawing.Point(110, 57);
            this.cmbRollNo2.Name = "cmbRollNo2";
            this.cmbRollNo2.Size = new System.Drawing.Size(150, 24);
            this.cmbRollNo2.TabIndex = 33;
            this.cmbRollNo2.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo2_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(280, 60);
            this.label8.Name = "label8";
            this.label8.TabIndex = 34;
            this.label8.Text = "Student Name";
            // 
            // CmbStudName2
            // 
            this.CmbStudName2.FormattingEnabled = true;
            this.CmbStudName2.Location = new System.Drawing.Point(380, 57);
            this.CmbStudName2.Name = "CmbStudName2";
            this.CmbStudName2.Size = new System.Drawing.Size(250, 24);
            this.CmbStudName2.TabIndex = 35;
            this.CmbStudName2.SelectedIndexChanged += new System.EventHandler(this.CmbStudName2_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(650, 60);
            this.label20.Name = "label20";
            this.label20.TabIndex = 36;
            this.label20.Text = "Paper Series";
            // 
            // cmbPaperSeries2
            // 
            this.cmbPaperSeries2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSeries2.FormattingEnabled = true;
            this.cmbPaperSeries2.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries2.Location = new System.Drawing.Point(750, 57);
            this.cmbPaperSeries2.Name = "cmbPaperSeries2";
            this.cmbPaperSeries2.Size = new System.Drawing.Size(80, 24);
            this.cmbPaperSeries2.TabIndex = 37;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(850, 60);
            this.label30.Name = "label30";
            this.label30.TabIndex = 38;
            this.label30.Text = "From Date";
            // 
            // dtpFromExam2
            // 
            this.dtpFromExam2.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam2.Location = new System.Drawing.Point(930, 57);
            this.dtpFromExam2.Name = "dtpFromExam2";
            this.dtpFromExam2.ShowCheckBox = true;
            this.dtpFromExam2.Size = new System.Drawing.Size(120, 22);
            this.dtpFromExam2.TabIndex = 39;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(1060, 60);
            this.label29.Name = "label29";
            this.label29.TabIndex = 40;
            this.label29.Text = "To Date";
            // 
            // dtpToExam2
            // 
            this.dtpToExam2.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam2.Location = new System.Drawing.Point(1120, 57);
            this.dtpToExam2.Name = "dtpToExam2";
            this.dtpToExam2.ShowCheckBox = true;
            this.dtpToExam2.Size = new System.Drawing.Size(120, 22);
            this.dtpToExam2.TabIndex = 41;
            // 
            // btnShowReport2
            // 
            this.btnShowReport2.Location = new System.Drawing.Point(1110, 90);
            this.btnShowReport2.Name = "btnShowReport2";
            this.btnShowReport2.Size = new System.Drawing.Size(110, 28);
            this.btnShowReport2.TabIndex = 42;
            this.btnShowReport2.Text = "Show Report";
            this.btnShowReport2.UseVisualStyleBackColor = true;
            this.btnShowReport2.Click += new System.EventHandler(this.btnShowReport2_Click);
            // 
            // btnClear2
            // 
            this.btnClear2.Location = new System.Drawing.Point(1230, 90);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.Size = new System.Drawing.Size(110, 28);
            this.btnClear2.TabIndex = 43;
            this.btnClear2.Text = "Clear";
            this.btnClear2.UseVisualStyleBackColor = true;
            this.btnClear2.Click += new System.EventHandler(this.btnClear2_Click);
            // 
            // ExamWiseResultReportViewer
            // 
            this.ExamWiseResultReportViewer.ActiveViewIndex = -1;
            this.ExamWiseResultReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExamWiseResultReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExamWiseResultReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExamWiseResultReportViewer.Location = new System.Drawing.Point(3, 133);
            this.ExamWiseResultReportViewer.Name = "ExamWiseResultReportViewer";
            this.ExamWiseResultReportViewer.ShowCloseButton = false;
            this.ExamWiseResultReportViewer.ShowGroupTreeButton = false;
            this.ExamWiseResultReportViewer.ShowParameterPanelButton = false;
            this.ExamWiseResultReportViewer.ShowRefreshButton = false;
            this.ExamWiseResultReportViewer.Size = new System.Drawing.Size(1366, 591);
            this.ExamWiseResultReportViewer.TabIndex = 1;
            this.ExamWiseResultReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.ExamWiseResultReportViewer.Visible = false;
            // 
            // ExamWiseResultWithSection
            // 
            this.ExamWiseResultWithSection.Controls.Add(this.ExamWiseResultWithSectionReportViewer);
            this.ExamWiseResultWithSection.Controls.Add(this.tableLayoutPanel3);
            this.ExamWiseResultWithSection.Location = new System.Drawing.Point(4, 22);
            this.ExamWiseResultWithSection.Name = "ExamWiseResultWithSection";
            this.ExamWiseResultWithSection.Padding = new System.Windows.Forms.Padding(3);
            this.ExamWiseResultWithSection.Size = new System.Drawing.Size(1372, 727);
            this.ExamWiseResultWithSection.TabIndex = 2;
            this.ExamWiseResultWithSection.Text = "Exam Wise Result With Section";
            this.ExamWiseResultWithSection.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1366, 130);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cmbInstituteName3);
            this.groupBox3.Controls.Add(this.lblinstitute3);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cmbExam3);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.CmbStudName3);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.cmbBatchid3);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.cmbPaperSeries3);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.cmbBarcode3);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.dtpFromExam3);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.dtpToExam3);
            this.groupBox3.Controls.Add(this.btnShowReport3);
            this.groupBox3.Controls.Add(this.btnClear3);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1360, 124);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Exam Wise Result With Section ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 28);
            this.label11.Name = "label11";
            this.label11.TabIndex = 44;
            this.label11.Text = "Institute";
            // 
            // cmbInstituteName3
            // 
            this.cmbInstituteName3.FormattingEnabled = true;
            this.cmbInstituteName3.Location = new System.Drawing.Point(110, 25);
            this.cmbInstituteName3.Name = "cmbInstituteName3";
            this.cmbInstituteName3.Size = new System.Drawing.Size(300, 24);
            this.cmbInstituteName3.TabIndex = 45;
            this.cmbInstituteName3.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName3_SelectedIndexChanged);
            // 
            // lblinstitute3
            // 
            this.lblinstitute3.AutoSize = true;
            this.lblinstitute3.Location = new System.Drawing.Point(110, 28);
            this.lblinstitute3.Name = "lblinstitute3";
            this.lblinstitute3.TabIndex = 46;
            this.lblinstitute3.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(430, 28);
            this.label12.Name = "label12";
            this.label12.TabIndex = 47;
            this.label12.Text = "Exam";
            // 
            // cmbExam3
            // 
            this.cmbExam3.FormattingEnabled = true;
            this.cmbExam3.Location = new System.Drawing.Point(500, 25);
            this.cmbExam3.Name = "cmbExam3";
            this.cmbExam3.Size = new System.Drawing.Size(250, 24);
            this.cmbExam3.TabIndex = 48;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(770, 28);
            this.label17.Name = "label17";
            this.label17.TabIndex = 49;
            this.label17.Text = "Batch Id";
            // 
            // cmbBatchid3
            // 
            this.cmbBatchid3.FormattingEnabled = true;
            this.cmbBatchid3.Location = new System.Drawing.Point(850, 25);
            this.cmbBatchid3.Name = "cmbBatchid3";
            this.cmbBatchid3.Size = new System.Drawing.Size(150, 24);
            this.cmbBatchid3.TabIndex = 50;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(1020, 28);
            this.label25.Name = "label25";
            this.label25.TabIndex = 51;
            this.label25.Text = "Barcode No";
            // 
            // cmbBarcode3
            // 
            this.cmbBarcode3.FormattingEnabled = true;
            this.cmbBarcode3.Location = new System.Drawing.Point(1110, 25);
            this.cmbBarcode3.Name = "cmbBarcode3";
            this.cmbBarcode3.Size = new System.Drawing.Size(200, 24);
            this.cmbBarcode3.TabIndex = 52;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(280, 60);
            this.label16.Name = "label16";
            this.label16.TabIndex = 53;
            this.label16.Text = "Student Name";
            // 
            // CmbStudName3
            // 
            this.CmbStudName3.FormattingEnabled = true;
            this.CmbStudName3.Location = new System.Drawing.Point(380, 57);
            this.CmbStudName3.Name = "CmbStudName3";
            this.CmbStudName3.Size = new System.Drawing.Size(250, 24);
            this.CmbStudName3.TabIndex = 54;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(650, 60);
            this.label21.Name = "label21";
            this.label21.TabIndex = 55;
            this.label21.Text = "Paper Series";
            // 
            // cmbPaperSeries3
            // 
            this.cmbPaperSeries3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSeries3.FormattingEnabled = true;
            this.cmbPaperSeries3.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries3.Location = new System.Drawing.Point(750, 57);
            this.cmbPaperSeries3.Name = "cmbPaperSeries3";
            this.cmbPaperSeries3.Size = new System.Drawing.Size(80, 24);
            this.cmbPaperSeries3.TabIndex = 56;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(850, 60);
            this.label32.Name = "label32";
            this.label32.TabIndex = 57;
            this.label32.Text = "From Date";
            // 
            // dtpFromExam3
            // 
            this.dtpFromExam3.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam3.Location = new System.Drawing.Point(930, 57);
            this.dtpFromExam3.Name = "dtpFromExam3";
            this.dtpFromExam3.ShowCheckBox = true;
            this.dtpFromExam3.Size = new System.Drawing.Size(120, 22);
            this.dtpFromExam3.TabIndex = 58;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(1060, 60);
            this.label31.Name = "label31";
            this.label31.TabIndex = 59;
            this.label31.Text = "To Date";
            // 
            // dtpToExam3
            // 
            this.dtpToExam3.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam3.Location = new System.Drawing.Point(1120, 57);
            this.dtpToExam3.Name = "dtpToExam3";
            this.dtpToExam3.ShowCheckBox = true;
            this.dtpToExam3.Size = new System.Drawing.Size(120, 22);
            this.dtpToExam3.TabIndex = 60;
            // 
            // btnShowReport3
            // 
            this.btnShowReport3.Location = new System.Drawing.Point(1110, 90);
            this.btnShowReport3.Name = "btnShowReport3";
            this.btnShowReport3.Size = new System.Drawing.Size(110, 28);
            this.btnShowReport3.TabIndex = 61;
            this.btnShowReport3.Text = "Show Report";
            this.btnShowReport3.UseVisualStyleBackColor = true;
            this.btnShowReport3.Click += new System.EventHandler(this.btnShowReport3_Click);
            // 
            // btnClear3
            // 
            this.btnClear3.Location = new System.Drawing.Point(1230, 90);
            this.btnClear3.Name = "btnClear3";
            this.btnClear3.Size = new System.Drawing.Size(110, 28);
            this.btnClear3.TabIndex = 62;
            this.btnClear3.Text = "Clear";
            this.btnClear3.UseVisualStyleBackColor = true;
            this.btnClear3.Click += new System.EventHandler(this.btnClear3_Click);
            // 
            // ExamWiseResultWithSectionReportViewer
            // 
            this.ExamWiseResultWithSectionReportViewer.ActiveViewIndex = -1;
            this.ExamWiseResultWithSectionReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExamWiseResultWithSectionReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExamWiseResultWithSectionReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExamWiseResultWithSectionReportViewer.Location = new System.Drawing.Point(3, 133);
            this.ExamWiseResultWithSectionReportViewer.Name = "ExamWiseResultWithSectionReportViewer";
            this.ExamWiseResultWithSectionReportViewer.ShowCloseButton = false;
            this.ExamWiseResultWithSectionReportViewer.ShowGroupTreeButton = false;
            this.ExamWiseResultWithSectionReportViewer.ShowParameterPanelButton = false;
            this.ExamWiseResultWithSectionReportViewer.ShowRefreshButton = false;
            this.ExamWiseResultWithSectionReportViewer.Size = new System.Drawing.Size(1366, 591);
            this.ExamWiseResultWithSectionReportViewer.TabIndex = 1;
            this.ExamWiseResultWithSectionReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.ExamWiseResultWithSectionReportViewer.Visible = false;
            // 
            // ExamWiseRankingReport
            // 
            this.ExamWiseRankingReport.Controls.Add(this.ExamWiseRankingReportViewer);
            this.ExamWiseRankingReport.Controls.Add(this.tableLayoutPanel4);
            this.ExamWiseRankingReport.Location = new System.Drawing.Point(4, 22);
            this.ExamWiseRankingReport.Name = "ExamWiseRankingReport";
            this.ExamWiseRankingReport.Padding = new System.Windows.Forms.Padding(3);
            this.ExamWiseRankingReport.Size = new System.Drawing.Size(1372, 727);
            this.ExamWiseRankingReport.TabIndex = 3;
            this.ExamWiseRankingReport.Text = "Exam Wise Ranking";
            this.ExamWiseRankingReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox4, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1366, 130);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.cmbInstituteName4);
            this.groupBox4.Controls.Add(this.lblinstitute4);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.cmbExam4);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.cmbRollNo4);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.CmbStudName4);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.cmbBatchid4);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.cmbPaperSeries4);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.cmbBarcode4);
            this.groupBox4.Controls.Add(this.label34);
            this.groupBox4.Controls.Add(this.dtpFromExam4);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Controls.Add(this.dtpToExam4);
            this.groupBox4.Controls.Add(this.btnShowReport4);
            this.groupBox4.Controls.Add(this.btnClear4);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1360, 124);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " Exam Wise Ranking ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 28);
            this.label13.Name = "label13";
            this.label13.TabIndex = 63;
            this.label13.Text = "Institute";
            // 
            // cmbInstituteName4
            // 
            this.cmbInstituteName4.FormattingEnabled = true;
            this.cmbInstituteName4.Location = new System.Drawing.Point(110, 25);
            this.cmbInstituteName4.Name = "cmbInstituteName4";
            this.cmbInstituteName4.Size = new System.Drawing.Size(300, 24);
            this.cmbInstituteName4.TabIndex = 64;
            this.cmbInstituteName4.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName4_SelectedIndexChanged);
            // 
            // lblinstitute4
            // 
            this.lblinstitute4.AutoSize = true;
            this.lblinstitute4.Location = new System.Drawing.Point(110, 28);
            this.lblinstitute4.Name = "lblinstitute4";
            this.lblinstitute4.TabIndex = 65;
            this.lblinstitute4.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(430, 28);
            this.label9.Name = "label9";
            this.label9.TabIndex = 66;
            this.label9.Text = "Exam";
            // 
            // cmbExam4
            // 
            this.cmbExam4.FormattingEnabled = true;
            this.cmbExam4.Location = new System.Drawing.Point(500, 25);
            this.cmbExam4.Name = "cmbExam4";
            this.cmbExam4.Size = new System.Drawing.Size(250, 24);
            this.cmbExam4.TabIndex = 67;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(770, 28);
            this.label18.Name = "label18";
            this.label18.TabIndex = 68;
            this.label18.Text = "Batch Id";
            // 
            // cmbBatchid4
            // 
            this.cmbBatchid4.FormattingEnabled = true;
            this.cmbBatchid4.Location = new System.Drawing.Point(850, 25);
            this.cmbBatchid4.Name = "cmbBatchid4";
            this.cmbBatchid4.Size = new System.Drawing.Size(150, 24);
            this.cmbBatchid4.TabIndex = 69;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(1020, 28);
            this.label26.Name = "label26";
            this.label26.TabIndex = 70;
            this.label26.Text = "Barcode No";
            // 
            // cmbBarcode4
            // 
            this.cmbBarcode4.FormattingEnabled = true;
            this.cmbBarcode4.Location = new System.Drawing.Point(1110, 25);
            this.cmbBarcode4.Name = "cmbBarcode4";
            this.cmbBarcode4.Size = new System.Drawing.Size(200, 24);
            this.cmbBarcode4.TabIndex = 71;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 60);
            this.label14.Name = "label14";
            this.label14.TabIndex = 72;
            this.label14.Text = "Roll No";
            // 
            // cmbRollNo4
            // 
            this.cmbRollNo4.FormattingEnabled = true;
            this.cmbRollNo4.Location = new System.Drawing.Point(110, 57);
            this.cmbRollNo4.Name = "cmbRollNo4";
            this.cmbRollNo4.Size = new System.Drawing.Size(150, 24);
            this.cmbRollNo4.TabIndex = 73;
            this.cmbRollNo4.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo4_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(280, 60);
            this.label15.Name = "label15";
            this.label15.TabIndex = 74;
            this.label15.Text = "Student Name";
            // 
            // CmbStudName4
            // 
            this.CmbStudName4.FormattingEnabled = true;
            this.CmbStudName4.Location = new System.Drawing.Point(380, 57);
            this.CmbStudName4.Name = "CmbStudName4";
            this.CmbStudName4.Size = new System.Drawing.Size(250, 24);
            this.CmbStudName4.TabIndex = 75;
            this.CmbStudName4.SelectedIndexChanged += new System.EventHandler(this.CmbStudName4_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(650, 60);
            this.label22.Name = "label22";
            this.label22.TabIndex = 76;
            this.label22.Text = "Paper Series";
            // 
            // cmbPaperSeries4
            // 
            this.cmbPaperSeries4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSeries4.FormattingEnabled = true;
            this.cmbPaperSeries4.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries4.Location = new System.Drawing.Point(750, 57);
            this.cmbPaperSeries4.Name = "cmbPaperSeries4";
            this.cmbPaperSeries4.Size = new System.Drawing.Size(80, 24);
            this.cmbPaperSeries4.TabIndex = 77;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(850, 60);
            this.label34.Name = "label34";
            this.label34.TabIndex = 78;
            this.label34.Text = "From Date";
            // 
            // dtpFromExam4
            // 
            this.dtpFromExam4.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam4.Location = new System.Drawing.Point(930, 57);
            this.dtpFromExam4.Name = "dtpFromExam4";
            this.dtpFromExam4.ShowCheckBox = true;
            this.dtpFromExam4.Size = new System.Drawing.Size(120, 22);
            this.dtpFromExam4.TabIndex = 79;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(1060, 60);
            this.label33.Name = "label33";
            this.label33.TabIndex = 80;
            this.label33.Text = "To Date";
            // 
            // dtpToExam4
            // 
            this.dtpToExam4.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam4.Location = new System.Drawing.Point(1120, 57);
            this.dtpToExam4.Name = "dtpToExam4";
            this.dtpToExam4.ShowCheckBox = true;
            this.dtpToExam4.Size = new System.Drawing.Size(120, 22);
            this.dtpToExam4.TabIndex = 81;
            // 
            // btnShowReport4
            // 
            this.btnShowReport4.Location = new System.Drawing.Point(1110, 90);
            this.btnShowReport4.Name = "btnShowReport4";
            this.btnShowReport4.Size = new System.Drawing.Size(110, 28);
            this.btnShowReport4.TabIndex = 82;
            this.btnShowReport4.Text = "Show Report";
            this.btnShowReport4.UseVisualStyleBackColor = true;
            this.btnShowReport4.Click += new System.EventHandler(this.btnShowReport4_Click);
            // 
            // btnClear4
            // 
            this.btnClear4.Location = new System.Drawing.Point(1230, 90);
            this.btnClear4.Name = "btnClear4";
            this.btnClear4.Size = new System.Drawing.Size(110, 28);
            this.btnClear4.TabIndex = 83;
            this.btnClear4.Text = "Clear";
            this.btnClear4.UseVisualStyleBackColor = true;
            this.btnClear4.Click += new System.EventHandler(this.btnClear4_Click);
            // 
            // ExamWiseRankingReportViewer
            // 
            this.ExamWiseRankingReportViewer.ActiveViewIndex = -1;
            this.ExamWiseRankingReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ExamWiseRankingReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ExamWiseRankingReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExamWiseRankingReportViewer.Location = new System.Drawing.Point(3, 133);
            this.ExamWiseRankingReportViewer.Name = "ExamWiseRankingReportViewer";
            this.ExamWiseRankingReportViewer.ShowCloseButton = false;
            this.ExamWiseRankingReportViewer.ShowGroupTreeButton = false;
            this.ExamWiseRankingReportViewer.ShowParameterPanelButton = false;
            this.ExamWiseRankingReportViewer.ShowRefreshButton = false;
            this.ExamWiseRankingReportViewer.Size = new System.Drawing.Size(1366, 591);
            this.ExamWiseRankingReportViewer.TabIndex = 1;
            this.ExamWiseRankingReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.ExamWiseRankingReportViewer.Visible = false;
            // 
            // ExamReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1380, 753);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExamReports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EXAM REPORTS";
            this.Load += new System.EventHandler(this.ExamReports_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ExamWiseRankingReport.ResumeLayout(false);
            this.ExamWiseRankingReport.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ExamWiseResultWithSection.ResumeLayout(false);
            this.ExamWiseResultWithSection.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ExamWiseResult.ResumeLayout(false);
            this.ExamWiseResult.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ExamDetailsReport.ResumeLayout(false);
            this.ExamDetailsReport.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
