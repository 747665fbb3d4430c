namespace CymeVan
{
    partial class ResultReports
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
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.IndivisualStudentWiseReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnClear1 = new System.Windows.Forms.Button();
            this.btnShowReport1 = new System.Windows.Forms.Button();
            this.dtpToExam = new System.Windows.Forms.DateTimePicker();
            this.cmbBarcode1 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.dtpFromExam = new System.Windows.Forms.DateTimePicker();
            this.cmbBatchid1 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbPaperSeries = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbInstituteName = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.cmbRollNo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.CmbStudName = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClear2 = new System.Windows.Forms.Button();
            this.btnShowReport2 = new System.Windows.Forms.Button();
            this.dtpToExam2 = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.dtpFromExam2 = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbBarcode2 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbPaperSeries2 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbBatchid2 = new System.Windows.Forms.ComboBox();
            this.CmbStudName2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInstituteName2 = new System.Windows.Forms.ComboBox();
            this.lblinstitute2 = new System.Windows.Forms.Label();
            this.cmbRollNo2 = new System.Windows.Forms.ComboBox();
            this.FinalResultReport = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnClear3 = new System.Windows.Forms.Button();
            this.btnShowReport3 = new System.Windows.Forms.Button();
            this.cmbExam2 = new System.Windows.Forms.ComboBox();
            this.dtpToExam3 = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.CmbStudName3 = new System.Windows.Forms.ComboBox();
            this.dtpFromExam3 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBatchid3 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbInstituteName3 = new System.Windows.Forms.ComboBox();
            this.lblinstitute3 = new System.Windows.Forms.Label();
            this.cmbRollNo3 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbExam3 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.AbsentStudentReport = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.IndivisualStudentWiseReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.FinalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.AbsentStudentReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.tabControl1.SuspendLayout();
            this.IndivisualStudentWiseReport.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.FinalResultReport.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.AbsentStudentReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.IndivisualStudentWiseReport);
            this.tabControl1.Controls.Add(this.FinalResultReport);
            this.tabControl1.Controls.Add(this.AbsentStudentReport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1467, 753);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // IndivisualStudentWiseReport
            // 
            this.IndivisualStudentWiseReport.Controls.Add(this.tableLayoutPanel1);
            this.IndivisualStudentWiseReport.Controls.Add(this.IndivisualStudentWiseReportViewer);
            this.IndivisualStudentWiseReport.Location = new System.Drawing.Point(4, 25);
            this.IndivisualStudentWiseReport.Name = "IndivisualStudentWiseReport";
            this.IndivisualStudentWiseReport.Padding = new System.Windows.Forms.Padding(3);
            this.IndivisualStudentWiseReport.Size = new System.Drawing.Size(1459, 724);
            this.IndivisualStudentWiseReport.TabIndex = 0;
            this.IndivisualStudentWiseReport.Text = "Indivisual Student Wise Report";
            this.IndivisualStudentWiseReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1453, 112);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnClear1);
            this.groupBox2.Controls.Add(this.btnShowReport1);
            this.groupBox2.Controls.Add(this.dtpToExam);
            this.groupBox2.Controls.Add(this.cmbBarcode1);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.dtpFromExam);
            this.groupBox2.Controls.Add(this.cmbBatchid1);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.cmbPaperSeries);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.cmbInstituteName);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lblinstitute);
            this.groupBox2.Controls.Add(this.cmbRollNo);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbExam);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.CmbStudName);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1447, 106);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Student Result ";
            // 
            // btnClear1
            // 
            this.btnClear1.BackgroundImage = global::CymeVan.Properties.Resources.btn_Clear1;
            this.btnClear1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClear1.Location = new System.Drawing.Point(1121, 60);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(40, 28);
            this.btnClear1.TabIndex = 68;
            this.btnClear1.UseVisualStyleBackColor = true;
            this.btnClear1.Click += new System.EventHandler(this.btnClear1_Click);
            // 
            // btnShowReport1
            // 
            this.btnShowReport1.BackgroundImage = global::CymeVan.Properties.Resources.btn_Search1;
            this.btnShowReport1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowReport1.Location = new System.Drawing.Point(1070, 60);
            this.btnShowReport1.Name = "btnShowReport1";
            this.btnShowReport1.Size = new System.Drawing.Size(40, 28);
            this.btnShowReport1.TabIndex = 67;
            this.btnShowReport1.UseVisualStyleBackColor = true;
            this.btnShowReport1.Click += new System.EventHandler(this.btnShowReport1_Click);
            // 
            // dtpToExam
            // 
            this.dtpToExam.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpToExam.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpToExam.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpToExam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam.Location = new System.Drawing.Point(865, 63);
            this.dtpToExam.Name = "dtpToExam";
            this.dtpToExam.Size = new System.Drawing.Size(105, 23);
            this.dtpToExam.TabIndex = 66;
            // 
            // cmbBarcode1
            // 
            this.cmbBarcode1.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBarcode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBarcode1.FormattingEnabled = true;
            this.cmbBarcode1.Location = new System.Drawing.Point(1121, 28);
            this.cmbBarcode1.Name = "cmbBarcode1";
            this.cmbBarcode1.Size = new System.Drawing.Size(231, 24);
            this.cmbBarcode1.TabIndex = 58;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(1012, 34);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(116, 15);
            this.label23.TabIndex = 57;
            this.label23.Text = "Barcode No/Sr No";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.Location = new System.Drawing.Point(783, 66);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 15);
            this.label29.TabIndex = 52;
            this.label29.Text = "Exam Date";
            // 
            // dtpFromExam
            // 
            this.dtpFromExam.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpFromExam.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpFromExam.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpFromExam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam.Location = new System.Drawing.Point(686, 63);
            this.dtpFromExam.Name = "dtpFromExam";
            this.dtpFromExam.Size = new System.Drawing.Size(97, 23);
            this.dtpFromExam.TabIndex = 65;
            // 
            // cmbBatchid1
            // 
            this.cmbBatchid1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBatchid1.Location = new System.Drawing.Point(671, 27);
            this.cmbBatchid1.Name = "cmbBatchid1";
            this.cmbBatchid1.Size = new System.Drawing.Size(231, 24);
            this.cmbBatchid1.TabIndex = 60;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Location = new System.Drawing.Point(597, 34);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(73, 15);
            this.label30.TabIndex = 54;
            this.label30.Text = "College RNo";
            // 
            // cmbPaperSeries
            // 
            this.cmbPaperSeries.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPaperSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbPaperSeries.FormattingEnabled = true;
            this.cmbPaperSeries.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries.Location = new System.Drawing.Point(1121, 61);
            this.cmbPaperSeries.Name = "cmbPaperSeries";
            this.cmbPaperSeries.Size = new System.Drawing.Size(231, 25);
            this.cmbPaperSeries.TabIndex = 56;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(1012, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 15);
            this.label13.TabIndex = 55;
            this.label13.Text = "Paper Series";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInstituteName
            // 
            this.cmbInstituteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbInstituteName.FormattingEnabled = true;
            this.cmbInstituteName.Location = new System.Drawing.Point(158, 32);
            this.cmbInstituteName.Name = "cmbInstituteName";
            this.cmbInstituteName.Size = new System.Drawing.Size(348, 25);
            this.cmbInstituteName.TabIndex = 49;
            this.cmbInstituteName.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(7, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 15);
            this.label5.TabIndex = 50;
            this.label5.Text = "College Institution";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblinstitute
            // 
            this.lblinstitute.AutoSize = true;
            this.lblinstitute.Location = new System.Drawing.Point(181, 32);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(0, 13);
            this.lblinstitute.TabIndex = 48;
            this.lblinstitute.Visible = false;
            // 
            // cmbRollNo
            // 
            this.cmbRollNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRollNo.FormattingEnabled = true;
            this.cmbRollNo.Location = new System.Drawing.Point(158, 63);
            this.cmbRollNo.Name = "cmbRollNo";
            this.cmbRollNo.Size = new System.Drawing.Size(348, 25);
            this.cmbRollNo.TabIndex = 52;
            this.cmbRollNo.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(7, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 15);
            this.label6.TabIndex = 53;
            this.label6.Text = "Roll No";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbExam
            // 
            this.cmbExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Location = new System.Drawing.Point(864, 28);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(142, 25);
            this.cmbExam.TabIndex = 59;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(783, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 15);
            this.label7.TabIndex = 59;
            this.label7.Text = "Exam";
            // 
            // CmbStudName
            // 
            this.CmbStudName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.CmbStudName.FormattingEnabled = true;
            this.CmbStudName.Location = new System.Drawing.Point(156, 94);
            this.CmbStudName.Name = "CmbStudName";
            this.CmbStudName.SelectedIndexChanged += new System.EventHandler(this.CmbStudName_SelectedIndexChanged);
            this.CmbStudName.Size = new System.Drawing.Size(582, 25);
            this.CmbStudName.TabIndex = 58;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(5, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 15);
            this.label8.TabIndex = 59;
            this.label8.Text = "Student Name";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(596, 31);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 15);
            this.label12.TabIndex = 62;
            this.label12.Text = "Batch Id";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.Location = new System.Drawing.Point(860, 99);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 15);
            this.label26.TabIndex = 64;
            this.label26.Text = "(* Mandatory Filter)";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1453, 112);
            this.tableLayoutPanel2.TabIndex = 20;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClear2);
            this.groupBox1.Controls.Add(this.btnShowReport2);
            this.groupBox1.Controls.Add(this.dtpToExam2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.dtpFromExam2);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.cmbBarcode2);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cmbPaperSeries2);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.cmbBatchid2);
            this.groupBox1.Controls.Add(this.CmbStudName2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbInstituteName2);
            this.groupBox1.Controls.Add(this.lblinstitute2);
            this.groupBox1.Controls.Add(this.cmbRollNo2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1447, 106);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Final Result Report ";
            // 
            // btnClear2
            // 
            this.btnClear2.BackgroundImage = global::CymeVan.Properties.Resources.btn_Clear1;
            this.btnClear2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClear2.Location = new System.Drawing.Point(926, 63);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.Size = new System.Drawing.Size(40, 28);
            this.btnClear2.TabIndex = 71;
            this.btnClear2.UseVisualStyleBackColor = true;
            this.btnClear2.Click += new System.EventHandler(this.btnClear2_Click);
            // 
            // btnShowReport2
            // 
            this.btnShowReport2.BackgroundImage = global::CymeVan.Properties.Resources.btn_Search1;
            this.btnShowReport2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowReport2.Location = new System.Drawing.Point(872, 63);
            this.btnShowReport2.Name = "btnShowReport2";
            this.btnShowReport2.Size = new System.Drawing.Size(40, 28);
            this.btnShowReport2.TabIndex = 70;
            this.btnShowReport2.UseVisualStyleBackColor = true;
            this.btnShowReport2.Click += new System.EventHandler(this.btnShowReport2_Click);
            // 
            // dtpToExam2
            // 
            this.dtpToExam2.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpToExam2.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpToExam2.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpToExam2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam2.Location = new System.Drawing.Point(692, 63);
            this.dtpToExam2.Name = "dtpToExam2";
            this.dtpToExam2.Size = new System.Drawing.Size(105, 23);
            this.dtpToExam2.TabIndex = 67;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(610, 65);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 15);
            this.label14.TabIndex = 66;
            this.label14.Text = "Exam Date";
            // 
            // dtpFromExam2
            // 
            this.dtpFromExam2.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpFromExam2.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpFromExam2.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpFromExam2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam2.Location = new System.Drawing.Point(508, 63);
            this.dtpFromExam2.Name = "dtpFromExam2";
            this.dtpFromExam2.Size = new System.Drawing.Size(97, 23);
            this.dtpFromExam2.TabIndex = 65;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label15.Location = new System.Drawing.Point(462, 64);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 15);
            this.label15.TabIndex = 59;
            this.label15.Text = "Sheet";
            // 
            // cmbBarcode2
            // 
            this.cmbBarcode2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBarcode2.FormattingEnabled = true;
            this.cmbBarcode2.Location = new System.Drawing.Point(1124, 29);
            this.cmbBarcode2.Name = "cmbBarcode2";
            this.cmbBarcode2.Size = new System.Drawing.Size(244, 25);
            this.cmbBarcode2.TabIndex = 57;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(1016, 34);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 15);
            this.label16.TabIndex = 56;
            this.label16.Text = "Barcode No/Sr No";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPaperSeries2
            // 
            this.cmbPaperSeries2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbPaperSeries2.FormattingEnabled = true;
            this.cmbPaperSeries2.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries2.Location = new System.Drawing.Point(1124, 62);
            this.cmbPaperSeries2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmbPaperSeries2.Name = "cmbPaperSeries2";
            this.cmbPaperSeries2.Size = new System.Drawing.Size(244, 25);
            this.cmbPaperSeries2.TabIndex = 55;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(1016, 66);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 15);
            this.label17.TabIndex = 54;
            this.label17.Text = "Paper Series";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBatchid2
            // 
            this.cmbBatchid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBatchid2.Location = new System.Drawing.Point(682, 32);
            this.cmbBatchid2.Name = "cmbBatchid2";
            this.cmbBatchid2.Size = new System.Drawing.Size(216, 25);
            this.cmbBatchid2.TabIndex = 61;
            // 
            // CmbStudName2
            // 
            this.CmbStudName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.CmbStudName2.FormattingEnabled = true;
            this.CmbStudName2.Location = new System.Drawing.Point(146, 94);
            this.CmbStudName2.Name = "CmbStudName2";
            this.CmbStudName2.SelectedIndexChanged += new System.EventHandler(this.CmbStudName2_SelectedIndexChanged);
            this.CmbStudName2.Size = new System.Drawing.Size(1068, 25);
            this.CmbStudName2.TabIndex = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(-1, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 15);
            this.label1.TabIndex = 61;
            this.label1.Text = "Student Name *";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(599, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 15);
            this.label4.TabIndex = 55;
            this.label4.Text = "Batch Id *";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(7, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 15);
            this.label2.TabIndex = 58;
            this.label2.Text = "College_Institution *";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInstituteName2
            // 
            this.cmbInstituteName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbInstituteName2.FormattingEnabled = true;
            this.cmbInstituteName2.Location = new System.Drawing.Point(192, 29);
            this.cmbInstituteName2.Name = "cmbInstituteName2";
            this.cmbInstituteName2.Size = new System.Drawing.Size(361, 25);
            this.cmbInstituteName2.TabIndex = 59;
            this.cmbInstituteName2.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName2_SelectedIndexChanged);
            // 
            // lblinstitute2
            // 
            this.lblinstitute2.AutoSize = true;
            this.lblinstitute2.Location = new System.Drawing.Point(194, 29);
            this.lblinstitute2.Name = "lblinstitute2";
            this.lblinstitute2.Size = new System.Drawing.Size(0, 13);
            this.lblinstitute2.TabIndex = 63;
            this.lblinstitute2.Visible = false;
            // 
            // cmbRollNo2
            // 
            this.cmbRollNo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRollNo2.FormattingEnabled = true;
            this.cmbRollNo2.Location = new System.Drawing.Point(192, 63);
            this.cmbRollNo2.Name = "cmbRollNo2";
            this.cmbRollNo2.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo2_SelectedIndexChanged);
            this.cmbRollNo2.Size = new System.Drawing.Size(257, 25);
            this.cmbRollNo2.TabIndex = 62;
            // 
            // FinalResultReport
            // 
            this.FinalResultReport.Controls.Add(this.tableLayoutPanel2);
            this.FinalResultReport.Controls.Add(this.FinalReportViewer);
            this.FinalResultReport.Location = new System.Drawing.Point(4, 25);
            this.FinalResultReport.Name = "FinalResultReport";
            this.FinalResultReport.Padding = new System.Windows.Forms.Padding(3);
            this.FinalResultReport.Size = new System.Drawing.Size(1459, 724);
            this.FinalResultReport.TabIndex = 1;
            this.FinalResultReport.Text = "Final Result Report";
            this.FinalResultReport.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1453, 112);
            this.tableLayoutPanel3.TabIndex = 20;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnClear3);
            this.groupBox3.Controls.Add(this.btnShowReport3);
            this.groupBox1.Controls.Add(this.cmbExam2);
            this.groupBox3.Controls.Add(this.dtpToExam3);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.CmbStudName3);
            this.groupBox3.Controls.Add(this.dtpFromExam3);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cmbBatchid3);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.cmbInstituteName3);
            this.groupBox3.Controls.Add(this.lblinstitute3);
            this.groupBox3.Controls.Add(this.cmbRollNo3);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cmbExam3);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1447, 106);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Mass Result Report ";
            // 
            // btnClear3
            // 
            this.btnClear3.BackgroundImage = global::CymeVan.Properties.Resources.btn_Clear1;
            this.btnClear3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClear3.Location = new System.Drawing.Point(1055, 61);
            this.btnClear3.Name = "btnClear3";
            this.btnClear3.Size = new System.Drawing.Size(40, 28);
            this.btnClear3.TabIndex = 65;
            this.btnClear3.UseVisualStyleBackColor = true;
            this.btnClear3.Click += new System.EventHandler(this.btnClear3_Click);
            // 
            // btnShowReport3
            // 
            this.btnShowReport3.BackgroundImage = global::CymeVan.Properties.Resources.btn_Search1;
            this.btnShowReport3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowReport3.Location = new System.Drawing.Point(1003, 61);
            this.btnShowReport3.Name = "btnShowReport3";
            this.btnShowReport3.Size = new System.Drawing.Size(40, 28);
            this.btnShowReport3.TabIndex = 64;
            this.btnShowReport3.UseVisualStyleBackColor = true;
            this.btnShowReport3.Click += new System.EventHandler(this.btnShowReport3_Click);
            // 
            // cmbExam2
            // 
            this.cmbExam2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbExam2.FormattingEnabled = true;
            this.cmbExam2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbExam2.Location = new System.Drawing.Point(846, 29);
            this.cmbExam2.Name = "cmbExam2";
            this.cmbExam2.Size = new System.Drawing.Size(244, 25);
            this.cmbExam2.TabIndex = 66;
            // 
            // dtpToExam3
            // 
            this.dtpToExam3.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpToExam3.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpToExam3.CustomFormat = "dd-MM-yyyy";
            this.dtpToExam3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpToExam3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToExam3.Location = new System.Drawing.Point(852, 61);
            this.dtpToExam3.Name = "dtpToExam3";
            this.dtpToExam3.Size = new System.Drawing.Size(105, 23);
            this.dtpToExam3.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(768, 63);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 15);
            this.label20.TabIndex = 56;
            this.label20.Text = "Exam Date";
            // 
            // CmbStudName3
            // 
            this.CmbStudName3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.CmbStudName3.FormattingEnabled = true;
            this.CmbStudName3.Location = new System.Drawing.Point(140, 94);
            this.CmbStudName3.Name = "CmbStudName3";
            this.CmbStudName3.SelectedIndexChanged += new System.EventHandler(this.CmbStudName3_SelectedIndexChanged);
            this.CmbStudName3.Size = new System.Drawing.Size(682, 25);
            this.CmbStudName3.TabIndex = 65;
            // 
            // dtpFromExam3
            // 
            this.dtpFromExam3.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpFromExam3.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtpFromExam3.CustomFormat = "dd-MM-yyyy";
            this.dtpFromExam3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dtpFromExam3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromExam3.Location = new System.Drawing.Point(662, 61);
            this.dtpFromExam3.Name = "dtpFromExam3";
            this.dtpFromExam3.Size = new System.Drawing.Size(100, 23);
            this.dtpFromExam3.TabIndex = 59;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(5, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 15);
            this.label3.TabIndex = 62;
            this.label3.Text = "Student Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBatchid3
            // 
            this.cmbBatchid3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBatchid3.Location = new System.Drawing.Point(662, 29);
            this.cmbBatchid3.Name = "cmbBatchid3";
            this.cmbBatchid3.Size = new System.Drawing.Size(175, 25);
            this.cmbBatchid3.TabIndex = 61;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Location = new System.Drawing.Point(596, 31);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(73, 15);
            this.label21.TabIndex = 57;
            this.label21.Text = "Batch Id";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(7, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(126, 15);
            this.label9.TabIndex = 58;
            this.label9.Text = "College Institution";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(7, 63);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 15);
            this.label10.TabIndex = 60;
            this.label10.Text = "Roll No";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInstituteName3
            // 
            this.cmbInstituteName3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbInstituteName3.FormattingEnabled = true;
            this.cmbInstituteName3.Location = new System.Drawing.Point(140, 31);
            this.cmbInstituteName3.Name = "cmbInstituteName3";
            this.cmbInstituteName3.Size = new System.Drawing.Size(420, 25);
            this.cmbInstituteName3.TabIndex = 59;
            this.cmbInstituteName3.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName3_SelectedIndexChanged);
            // 
            // lblinstitute3
            // 
            this.lblinstitute3.AutoSize = true;
            this.lblinstitute3.Location = new System.Drawing.Point(146, 31);
            this.lblinstitute3.Name = "lblinstitute3";
            this.lblinstitute3.Size = new System.Drawing.Size(0, 13);
            this.lblinstitute3.TabIndex = 63;
            this.lblinstitute3.Visible = false;
            // 
            // cmbRollNo3
            // 
            this.cmbRollNo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRollNo3.FormattingEnabled = true;
            this.cmbRollNo3.Location = new System.Drawing.Point(140, 61);
            this.cmbRollNo3.Name = "cmbRollNo3";
            this.cmbRollNo3.SelectedIndexChanged += new System.EventHandler(this.cmbRollNo3_SelectedIndexChanged);
            this.cmbRollNo3.Size = new System.Drawing.Size(302, 25);
            this.cmbRollNo3.TabIndex = 63;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(783, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 15);
            this.label11.TabIndex = 60;
            this.label11.Text = "College ";
            // 
            // cmbExam3
            // 
            this.cmbExam3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbExam3.FormattingEnabled = true;
            this.cmbExam3.Location = new System.Drawing.Point(850, 29);
            this.cmbExam3.Name = "cmbExam3";
            this.cmbExam3.Size = new System.Drawing.Size(244, 25);
            this.cmbExam3.TabIndex = 67;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(769, 32);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 15);
            this.label18.TabIndex = 61;
            this.label18.Text = "Exam Id";
            // 
            // AbsentStudentReport
            // 
            this.AbsentStudentReport.Controls.Add(this.tableLayoutPanel3);
            this.AbsentStudentReport.Controls.Add(this.label19);
            this.AbsentStudentReport.Controls.Add(this.AbsentStudentReportViewer);
            this.AbsentStudentReport.Location = new System.Drawing.Point(4, 25);
            this.AbsentStudentReport.Name = "AbsentStudentReport";
            this.AbsentStudentReport.Size = new System.Drawing.Size(1467, 724);
            this.AbsentStudentReport.TabIndex = 2;
            this.AbsentStudentReport.Text = "Absent_Student_Report";
            this.AbsentStudentReport.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(581, 227);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(227, 16);
            this.label19.TabIndex = 1;
            this.label19.Text = "Working On Absent Student Report.";
            // 
            // IndivisualStudentWiseReportViewer
            // 
            this.IndivisualStudentWiseReportViewer.AutoSize = true;
            this.IndivisualStudentWiseReportViewer.BackColor = System.Drawing.Color.Transparent;
            this.IndivisualStudentWiseReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IndivisualStudentWiseReportViewer.Location = new System.Drawing.Point(3, 3);
            this.IndivisualStudentWiseReportViewer.Name = "IndivisualStudentWiseReportViewer";
            this.IndivisualStudentWiseReportViewer.ShowRefreshButton = false;
            this.IndivisualStudentWiseReportViewer.Size = new System.Drawing.Size(1453, 718);
            this.IndivisualStudentWiseReportViewer.TabIndex = 1;
            // 
            // FinalReportViewer
            // 
            this.FinalReportViewer.AutoSize = true;
            this.FinalReportViewer.BackColor = System.Drawing.Color.Transparent;
            this.FinalReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FinalReportViewer.Location = new System.Drawing.Point(3, 3);
            this.FinalReportViewer.Name = "FinalReportViewer";
            this.FinalReportViewer.ShowCloseButton = false;
            this.FinalReportViewer.ShowCopyButton = false;
            this.FinalReportViewer.ShowGotoPageButton = false;
            this.FinalReportViewer.ShowGroupTreeButton = false;
            this.FinalReportViewer.ShowLogo = false;
            this.FinalReportViewer.ShowParameterPanelButton = false;
            this.FinalReportViewer.ShowPrintButton = false;
            this.FinalReportViewer.ShowRefreshButton = false;
            this.FinalReportViewer.ShowTextSearchButton = false;
            this.FinalReportViewer.Size = new System.Drawing.Size(1453, 718);
            this.FinalReportViewer.TabIndex = 1;
            // 
            // AbsentStudentReportViewer
            // 
            this.AbsentStudentReportViewer.BackColor = System.Drawing.Color.Transparent;
            this.AbsentStudentReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AbsentStudentReportViewer.Location = new System.Drawing.Point(0, 0);
            this.AbsentStudentReportViewer.Name = "AbsentStudentReportViewer";
            this.AbsentStudentReportViewer.ShowCloseButton = false;
            this.AbsentStudentReportViewer.ShowCopyButton = false;
            this.AbsentStudentReportViewer.ShowGroupTreeButton = false;
            this.AbsentStudentReportViewer.ShowParameterPanelButton = false;
            this.AbsentStudentReportViewer.ShowProgress = false;
            this.AbsentStudentReportViewer.Size = new System.Drawing.Size(1467, 724);
            this.AbsentStudentReportViewer.TabIndex = 0;
            // 
            // ResultReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1467, 753);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Location = new System.Drawing.Point(100, 0);
            this.Name = "ResultReports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RESULT REPORTS";
            this.Load += new System.EventHandler(this.ResultReports_Load);
            this.tabControl1.ResumeLayout(false);
            this.IndivisualStudentWiseReport.ResumeLayout(false);
            this.IndivisualStudentWiseReport.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.FinalResultReport.ResumeLayout(false);
            this.FinalResultReport.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.AbsentStudentReport.ResumeLayout(false);
            this.AbsentStudentReport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage IndivisualStudentWiseReport;
        private System.Windows.Forms.TabPage FinalResultReport;
        private System.Windows.Forms.TabPage AbsentStudentReport;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnShowReport1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbInstituteName;
        private System.Windows.Forms.ComboBox cmbRollNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbExam;
        private System.Windows.Forms.ComboBox CmbStudName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnShowReport2;
        private System.Windows.Forms.ComboBox CmbStudName2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbInstituteName2;
        private System.Windows.Forms.ComboBox cmbRollNo2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnShowReport3;
        private System.Windows.Forms.ComboBox CmbStudName3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbInstituteName3;
        private System.Windows.Forms.ComboBox cmbRollNo3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbExam3;
        private System.Windows.Forms.Button btnClear1;
        private System.Windows.Forms.Button btnClear2;
        private System.Windows.Forms.Button btnClear3;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer IndivisualStudentWiseReportViewer;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer FinalReportViewer;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer AbsentStudentReportViewer;
        private System.Windows.Forms.ComboBox cmbBatchid1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbBatchid2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbBatchid3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblinstitute;
        private System.Windows.Forms.Label lblinstitute2;
        private System.Windows.Forms.Label lblinstitute3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbPaperSeries;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbPaperSeries2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbBarcode1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbBarcode2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbExam2;
        private System.Windows.Forms.DateTimePicker dtpToExam;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker dtpFromExam;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpToExam2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dtpFromExam2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpToExam3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpFromExam3;
        private System.Windows.Forms.Label label21;
    }
}
