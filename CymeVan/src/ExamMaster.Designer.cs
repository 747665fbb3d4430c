namespace CymeVan
{
    partial class ExamMaster
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSearch = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbInstitute_S = new System.Windows.Forms.ComboBox();
            this.lblinstitute_S = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbExam_S = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nudNofQue_S = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.nudOPQue_S = new System.Windows.Forms.NumericUpDown();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnNotVerifiedExam = new System.Windows.Forms.Button();
            this.lblNotVerifiedExamCount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvExamMaster = new System.Windows.Forms.DataGridView();
            this.panelExam = new System.Windows.Forms.Panel();
            this.lblTaskExam = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbInstitute = new System.Windows.Forms.ComboBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtExamName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nudNoOfQue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudOptionPerQue = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbQueMarkType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTotalMarks = new System.Windows.Forms.TextBox();
            this.chkNegMark = new System.Windows.Forms.CheckBox();
            this.chkMulti = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cmbAnsBlockSize = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.panelShowPaperseriesDropdown = new System.Windows.Forms.Panel();
            this.chkUseExistTemp = new System.Windows.Forms.CheckBox();
            this.ddlTemp = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label53 = new System.Windows.Forms.Label();
            this.dtpExam = new System.Windows.Forms.DateTimePicker();
            this.label52 = new System.Windows.Forms.Label();
            this.txtinstruction = new System.Windows.Forms.TextBox();
            this.gbOpAnIW = new System.Windows.Forms.GroupBox();
            this.dgvAnswerInWords = new System.Windows.Forms.DataGridView();
            this.gbSection = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSectionName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbQueFrom = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbToQuetion = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNegRemark = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTotMarkPerSection = new System.Windows.Forms.TextBox();
            this.btnAddInList = new System.Windows.Forms.Button();
            this.dgvSection = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SectionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromQue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToQue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NegMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalQue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotMarkPerSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Update = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Remove = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTotalQue = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTotalMark_Section = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label70 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.CaptureRollNumberRows = new System.Windows.Forms.TextBox();
            this.CaptureRollNumberCoulmns = new System.Windows.Forms.TextBox();
            this.MarkTypeCRN = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.SubjectCodeRows = new System.Windows.Forms.TextBox();
            this.SubjectCodeColumns = new System.Windows.Forms.TextBox();
            this.MarkTypeSC = new System.Windows.Forms.ComboBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.PaperTypeRows = new System.Windows.Forms.TextBox();
            this.PaperTypeColumn = new System.Windows.Forms.TextBox();
            this.MarkTypePT = new System.Windows.Forms.ComboBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.MarkTypeOMRSB = new System.Windows.Forms.ComboBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.MoNoRows = new System.Windows.Forms.TextBox();
            this.MoNoColumns = new System.Windows.Forms.TextBox();
            this.MarkTypeMN = new System.Windows.Forms.ComboBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.Other1Rows = new System.Windows.Forms.TextBox();
            this.Other1Columns = new System.Windows.Forms.TextBox();
            this.MarkTypeO1 = new System.Windows.Forms.ComboBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.Other2Rows = new System.Windows.Forms.TextBox();
            this.Other2Columns = new System.Windows.Forms.TextBox();
            this.MarkTypeO2 = new System.Windows.Forms.ComboBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.Other3Rows = new System.Windows.Forms.TextBox();
            this.Other3Columns = new System.Windows.Forms.TextBox();
            this.MarkTypeO3 = new System.Windows.Forms.ComboBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.Other4Rows = new System.Windows.Forms.TextBox();
            this.Other4Columns = new System.Windows.Forms.TextBox();
            this.MarkTypeO4 = new System.Windows.Forms.ComboBox();
            this.dgvOtherDetailsCapRollNoValue = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsSubCodeValue = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsPaperTypeValue = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOMRBarCodeValue = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOther1Value = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOther2Value = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOther3Value = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOther4Value = new System.Windows.Forms.DataGridView();
            this.dgvOtherDetailsOther5Value = new System.Windows.Forms.DataGridView();
            this.label50 = new System.Windows.Forms.Label();
            this.cmbBarcodeLang = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.grpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNofQue_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOPQue_S)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExamMaster)).BeginInit();
            this.panelExam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfQue)).BeginInit();
            this.panelShowPaperseriesDropdown.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbOpAnIW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerInWords)).BeginInit();
            this.gbSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSection)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsCapRollNoValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsSubCodeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsPaperTypeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOMRBarCodeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther1Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther2Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther3Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther4Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther5Value)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.label9);
            this.grpSearch.Controls.Add(this.cmbInstitute_S);
            this.grpSearch.Controls.Add(this.lblinstitute_S);
            this.grpSearch.Controls.Add(this.label12);
            this.grpSearch.Controls.Add(this.cmbExam_S);
            this.grpSearch.Controls.Add(this.label10);
            this.grpSearch.Controls.Add(this.nudNofQue_S);
            this.grpSearch.Controls.Add(this.label11);
            this.grpSearch.Controls.Add(this.nudOPQue_S);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.btnClear);
            this.grpSearch.Text = "Search";
            this.grpSearch.Location = new System.Drawing.Point(7, 4);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(940, 65);
            // 
            // label9
            // 
            this.label9.Text = "Institute :";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 27);
            this.label9.Name = "label9";
            // 
            // cmbInstitute_S
            // 
            this.cmbInstitute_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute_S.FormattingEnabled = true;
            this.cmbInstitute_S.Location = new System.Drawing.Point(70, 23);
            this.cmbInstitute_S.Name = "cmbInstitute_S";
            this.cmbInstitute_S.Size = new System.Drawing.Size(180, 23);
            this.cmbInstitute_S.TabIndex = 0;
            // 
            // lblinstitute_S
            // 
            this.lblinstitute_S.Text = "";
            this.lblinstitute_S.AutoSize = true;
            this.lblinstitute_S.Visible = false;
            this.lblinstitute_S.Location = new System.Drawing.Point(70, 27);
            this.lblinstitute_S.Name = "lblinstitute_S";
            // 
            // label12
            // 
            this.label12.Text = "Exam :";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(258, 27);
            this.label12.Name = "label12";
            // 
            // cmbExam_S
            // 
            this.cmbExam_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExam_S.FormattingEnabled = true;
            this.cmbExam_S.Location = new System.Drawing.Point(305, 23);
            this.cmbExam_S.Name = "cmbExam_S";
            this.cmbExam_S.Size = new System.Drawing.Size(150, 23);
            this.cmbExam_S.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.Text = "Questions :";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(462, 27);
            this.label10.Name = "label10";
            // 
            // nudNofQue_S
            // 
            this.nudNofQue_S.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudNofQue_S.Location = new System.Drawing.Point(530, 24);
            this.nudNofQue_S.Name = "nudNofQue_S";
            this.nudNofQue_S.Size = new System.Drawing.Size(55, 23);
            this.nudNofQue_S.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.Text = "Options :";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(612, 27);
            this.label11.Name = "label11";
            // 
            // nudOPQue_S
            // 
            this.nudOPQue_S.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudOPQue_S.Location = new System.Drawing.Point(668, 24);
            this.nudOPQue_S.Name = "nudOPQue_S";
            this.nudOPQue_S.Size = new System.Drawing.Size(50, 23);
            this.nudOPQue_S.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Location = new System.Drawing.Point(735, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(90, 30);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Location = new System.Drawing.Point(835, 20);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 30);
            this.btnClear.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.btnCreateNew, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnImport, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExport, 2, 0);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(955, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(320, 36);
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(100, 30);
            this.btnCreateNew.TabIndex = 0;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnImport
            // 
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 30);
            this.btnImport.TabIndex = 1;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 30);
            this.btnExport.TabIndex = 2;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnNotVerifiedExam
            // 
            this.btnNotVerifiedExam.Text = "Not Verified";
            this.btnNotVerifiedExam.UseVisualStyleBackColor = true;
            this.btnNotVerifiedExam.Visible = false;
            this.btnNotVerifiedExam.Location = new System.Drawing.Point(955, 50);
            this.btnNotVerifiedExam.Name = "btnNotVerifiedExam";
            this.btnNotVerifiedExam.Size = new System.Drawing.Size(110, 28);
            this.btnNotVerifiedExam.TabIndex = 0;
            this.btnNotVerifiedExam.Click += new System.EventHandler(this.btnNotVerifiedExam_Click);
            // 
            // lblNotVerifiedExamCount
            // 
            this.lblNotVerifiedExamCount.Text = "0";
            this.lblNotVerifiedExamCount.AutoSize = true;
            this.lblNotVerifiedExamCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedExamCount.Visible = false;
            this.lblNotVerifiedExamCount.Location = new System.Drawing.Point(1070, 56);
            this.lblNotVerifiedExamCount.Name = "lblNotVerifiedExamCount";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvExamMaster);
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(7, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1270, 570);
            // 
            // dgvExamMaster
            // 
            this.dgvExamMaster.AllowUserToAddRows = false;
            this.dgvExamMaster.AllowUserToDeleteRows = false;
            this.dgvExamMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExamMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExamMaster.ReadOnly = true;
            this.dgvExamMaster.Name = "dgvExamMaster";
            this.dgvExamMaster.TabIndex = 0;
            this.dgvExamMaster.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExamMaster_CellContentClick);
            this.dgvExamMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvExamMaster_KeyDown);
            // 
            // panelExam
            // 
            this.panelExam.Controls.Add(this.lblTaskExam);
            this.panelExam.Controls.Add(this.pictureBox1);
            this.panelExam.Controls.Add(this.btnClose1);
            this.panelExam.Controls.Add(this.label4);
            this.panelExam.Controls.Add(this.cmbInstitute);
            this.panelExam.Controls.Add(this.lblinstitute);
            this.panelExam.Controls.Add(this.label1);
            this.panelExam.Controls.Add(this.txtExamName);
            this.panelExam.Controls.Add(this.label2);
            this.panelExam.Controls.Add(this.nudNoOfQue);
            this.panelExam.Controls.Add(this.label3);
            this.panelExam.Controls.Add(this.nudOptionPerQue);
            this.panelExam.Controls.Add(this.label14);
            this.panelExam.Controls.Add(this.cmbQueMarkType);
            this.panelExam.Controls.Add(this.label15);
            this.panelExam.Controls.Add(this.txtTotalMarks);
            this.panelExam.Controls.Add(this.chkNegMark);
            this.panelExam.Controls.Add(this.chkMulti);
            this.panelExam.Controls.Add(this.label46);
            this.panelExam.Controls.Add(this.cmbAnsBlockSize);
            this.panelExam.Controls.Add(this.label47);
            this.panelExam.Controls.Add(this.panelShowPaperseriesDropdown);
            this.panelExam.Controls.Add(this.chkUseExistTemp);
            this.panelExam.Controls.Add(this.ddlTemp);
            this.panelExam.Controls.Add(this.tableLayoutPanel3);
            this.panelExam.Controls.Add(this.gbOpAnIW);
            this.panelExam.Controls.Add(this.gbSection);
            this.panelExam.Controls.Add(this.groupBox1);
            this.panelExam.Controls.Add(this.btnSave);
            this.panelExam.Controls.Add(this.btnClose);
            this.panelExam.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExam.Visible = false;
            this.panelExam.Location = new System.Drawing.Point(7, 4);
            this.panelExam.Name = "panelExam";
            this.panelExam.Size = new System.Drawing.Size(1270, 650);
            // 
            // lblTaskExam
            // 
            this.lblTaskExam.Text = "Task";
            this.lblTaskExam.AutoSize = true;
            this.lblTaskExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblTaskExam.Location = new System.Drawing.Point(10, 8);
            this.lblTaskExam.Name = "lblTaskExam";
            // 
            // pictureBox1
            // 
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Location = new System.Drawing.Point(1195, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            // 
            // btnClose1
            // 
            this.btnClose1.Text = "X";
            this.btnClose1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnClose1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose1.Location = new System.Drawing.Point(1232, 3);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(30, 28);
            this.btnClose1.TabIndex = 0;
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            this.btnClose1.MouseHover += new System.EventHandler(this.btnClose1_MouseHover);
            this.btnClose1.MouseLeave += new System.EventHandler(this.btnClose1_MouseLeave);
            // 
            // label4
            // 
            this.label4.Text = "Institute :";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 44);
            this.label4.Name = "label4";
            // 
            // cmbInstitute
            // 
            this.cmbInstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute.FormattingEnabled = true;
            this.cmbInstitute.Visible = false;
            this.cmbInstitute.Location = new System.Drawing.Point(160, 40);
            this.cmbInstitute.Name = "cmbInstitute";
            this.cmbInstitute.Size = new System.Drawing.Size(250, 23);
            this.cmbInstitute.TabIndex = 1;
            // 
            // lblinstitute
            // 
            this.lblinstitute.Text = "";
            this.lblinstitute.AutoSize = true;
            this.lblinstitute.Visible = false;
            this.lblinstitute.Location = new System.Drawing.Point(160, 44);
            this.lblinstitute.Name = "lblinstitute";
            // 
            // label1
            // 
            this.label1.Text = "Exam Name :";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 74);
            this.label1.Name = "label1";
            // 
            // txtExamName
            // 
            this.txtExamName.Location = new System.Drawing.Point(160, 70);
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new System.Drawing.Size(250, 23);
            this.txtExamName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Text = "No. of Questions :";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 104);
            this.label2.Name = "label2";
            // 
            // nudNoOfQue
            // 
            this.nudNoOfQue.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudNoOfQue.Location = new System.Drawing.Point(160, 100);
            this.nudNoOfQue.Name = "nudNoOfQue";
            this.nudNoOfQue.Size = new System.Drawing.Size(100, 23);
            this.nudNoOfQue.TabIndex = 3;
            this.nudNoOfQue.ValueChanged += new System.EventHandler(this.nudNoOfQue_ValueChanged);
            // 
            // label3
            // 
            this.label3.Text = "Option Per Question :";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 134);
            this.label3.Name = "label3";
            // 
            // nudOptionPerQue
            // 
            this.nudOptionPerQue.Location = new System.Drawing.Point(160, 130);
            this.nudOptionPerQue.Name = "nudOptionPerQue";
            this.nudOptionPerQue.Size = new System.Drawing.Size(100, 23);
            this.nudOptionPerQue.TabIndex = 4;
            this.nudOptionPerQue.TextChanged += new System.EventHandler(this.nudOptionPerQue_TextChanged);
            // 
            // label14
            // 
            this.label14.Text = "Mark Type :";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 164);
            this.label14.Name = "label14";
            // 
            // cmbQueMarkType
            // 
            this.cmbQueMarkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQueMarkType.FormattingEnabled = true;
            this.cmbQueMarkType.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.cmbQueMarkType.Location = new System.Drawing.Point(160, 160);
            this.cmbQueMarkType.Name = "cmbQueMarkType";
            this.cmbQueMarkType.Size = new System.Drawing.Size(250, 23);
            this.cmbQueMarkType.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.Text = "Total Marks :";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 194);
            this.label15.Name = "label15";
            // 
            // txtTotalMarks
            // 
            this.txtTotalMarks.Location = new System.Drawing.Point(160, 190);
            this.txtTotalMarks.Name = "txtTotalMarks";
            this.txtTotalMarks.Size = new System.Drawing.Size(100, 23);
            this.txtTotalMarks.TabIndex = 6;
            // 
            // chkNegMark
            // 
            this.chkNegMark.Text = "Negative Marking";
            this.chkNegMark.AutoSize = true;
            this.chkNegMark.UseVisualStyleBackColor = true;
            this.chkNegMark.Location = new System.Drawing.Point(10, 220);
            this.chkNegMark.Name = "chkNegMark";
            this.chkNegMark.TabIndex = 7;
            // 
            // chkMulti
            // 
            this.chkMulti.Text = "Multi Attempt";
            this.chkMulti.AutoSize = true;
            this.chkMulti.UseVisualStyleBackColor = true;
            this.chkMulti.Location = new System.Drawing.Point(160, 220);
            this.chkMulti.Name = "chkMulti";
            this.chkMulti.TabIndex = 8;
            // 
            // label46
            // 
            this.label46.Text = "Answer Block Size :";
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(10, 254);
            this.label46.Name = "label46";
            // 
            // cmbAnsBlockSize
            // 
            this.cmbAnsBlockSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnsBlockSize.FormattingEnabled = true;
            this.cmbAnsBlockSize.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "40",
            "50"});
            this.cmbAnsBlockSize.Location = new System.Drawing.Point(160, 250);
            this.cmbAnsBlockSize.Name = "cmbAnsBlockSize";
            this.cmbAnsBlockSize.Size = new System.Drawing.Size(100, 23);
            this.cmbAnsBlockSize.TabIndex = 9;
            // 
            // label47
            // 
            this.label47.Text = "Paper Series :";
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 284);
            this.label47.Name = "label47";
            // 
            // panelShowPaperseriesDropdown
            // 
            this.panelShowPaperseriesDropdown.Location = new System.Drawing.Point(160, 280);
            this.panelShowPaperseriesDropdown.Name = "panelShowPaperseriesDropdown";
            this.panelShowPaperseriesDropdown.Size = new System.Drawing.Size(250, 26);
            // 
            // chkUseExistTemp
            // 
            this.chkUseExistTemp.Text = "Use Existing Template";
            this.chkUseExistTemp.AutoSize = true;
            this.chkUseExistTemp.UseVisualStyleBackColor = true;
            this.chkUseExistTemp.Location = new System.Drawing.Point(10, 310);
            this.chkUseExistTemp.Name = "chkUseExistTemp";
            this.chkUseExistTemp.TabIndex = 10;
            // 
            // ddlTemp
            // 
            this.ddlTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTemp.FormattingEnabled = true;
            this.ddlTemp.Location = new System.Drawing.Point(160, 310);
            this.ddlTemp.Name = "ddlTemp";
            this.ddlTemp.Size = new System.Drawing.Size(250, 23);
            this.ddlTemp.TabIndex = 11;
            this.ddlTemp.SelectedIndexChanged += new System.EventHandler(this.ddlTemp_SelectedIndexChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Controls.Add(this.label53, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.dtpExam, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label52, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtinstruction, 1, 1);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(10, 340);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Size = new System.Drawing.Size(400, 95);
            // 
            // label53
            // 
            this.label53.Text = "Exam Date :";
            this.label53.AutoSize = true;
            this.label53.Name = "label53";
            // 
            // dtpExam
            // 
            this.dtpExam.CustomFormat = "dd-MM-yyyy";
            this.dtpExam.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpExam.Name = "dtpExam";
            this.dtpExam.Size = new System.Drawing.Size(200, 23);
            this.dtpExam.TabIndex = 0;
            // 
            // label52
            // 
            this.label52.Text = "Instructions :";
            this.label52.AutoSize = true;
            this.label52.Name = "label52";
            // 
            // txtinstruction
            // 
            this.txtinstruction.Multiline = true;
            this.txtinstruction.Name = "txtinstruction";
            this.txtinstruction.Size = new System.Drawing.Size(250, 60);
            this.txtinstruction.TabIndex = 1;
            // 
            // gbOpAnIW
            // 
            this.gbOpAnIW.Controls.Add(this.dgvAnswerInWords);
            this.gbOpAnIW.Text = "Options (Answer In Words)";
            this.gbOpAnIW.Location = new System.Drawing.Point(10, 440);
            this.gbOpAnIW.Name = "gbOpAnIW";
            this.gbOpAnIW.Size = new System.Drawing.Size(400, 80);
            // 
            // dgvAnswerInWords
            // 
            this.dgvAnswerInWords.AllowUserToAddRows = false;
            this.dgvAnswerInWords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswerInWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAnswerInWords.RowHeadersVisible = false;
            this.dgvAnswerInWords.Name = "dgvAnswerInWords";
            this.dgvAnswerInWords.TabIndex = 0;
            // 
            // gbSection
            // 
            this.gbSection.Controls.Add(this.label5);
            this.gbSection.Controls.Add(this.txtSectionName);
            this.gbSection.Controls.Add(this.label6);
            this.gbSection.Controls.Add(this.cmbQueFrom);
            this.gbSection.Controls.Add(this.label7);
            this.gbSection.Controls.Add(this.cmbToQuetion);
            this.gbSection.Controls.Add(this.label13);
            this.gbSection.Controls.Add(this.txtNegRemark);
            this.gbSection.Controls.Add(this.label16);
            this.gbSection.Controls.Add(this.txtTotMarkPerSection);
            this.gbSection.Controls.Add(this.btnAddInList);
            this.gbSection.Controls.Add(this.dgvSection);
            this.gbSection.Controls.Add(this.label18);
            this.gbSection.Controls.Add(this.label8);
            this.gbSection.Controls.Add(this.txtTotalQue);
            this.gbSection.Controls.Add(this.label17);
            this.gbSection.Controls.Add(this.txtTotalMark_Section);
            this.gbSection.Text = "Sections";
            this.gbSection.Location = new System.Drawing.Point(420, 35);
            this.gbSection.Name = "gbSection";
            this.gbSection.Size = new System.Drawing.Size(420, 565);
            // 
            // label5
            // 
            this.label5.Text = "Section Name :";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 26);
            this.label5.Name = "label5";
            // 
            // txtSectionName
            // 
            this.txtSectionName.Location = new System.Drawing.Point(140, 22);
            this.txtSectionName.Name = "txtSectionName";
            this.txtSectionName.Size = new System.Drawing.Size(200, 23);
            this.txtSectionName.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Text = "From :";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 56);
            this.label6.Name = "label6";
            // 
            // cmbQueFrom
            // 
            this.cmbQueFrom.FormattingEnabled = true;
            this.cmbQueFrom.Location = new System.Drawing.Point(140, 52);
            this.cmbQueFrom.Name = "cmbQueFrom";
            this.cmbQueFrom.Size = new System.Drawing.Size(80, 23);
            this.cmbQueFrom.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Text = "To :";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(230, 56);
            this.label7.Name = "label7";
            // 
            // cmbToQuetion
            // 
            this.cmbToQuetion.FormattingEnabled = true;
            this.cmbToQuetion.Location = new System.Drawing.Point(260, 52);
            this.cmbToQuetion.Name = "cmbToQuetion";
            this.cmbToQuetion.Size = new System.Drawing.Size(80, 23);
            this.cmbToQuetion.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.Text = "Negative Marks :";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 86);
            this.label13.Name = "label13";
            // 
            // txtNegRemark
            // 
            this.txtNegRemark.Location = new System.Drawing.Point(140, 82);
            this.txtNegRemark.Name = "txtNegRemark";
            this.txtNegRemark.Size = new System.Drawing.Size(80, 23);
            this.txtNegRemark.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.Text = "Marks Per Section :";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 116);
            this.label16.Name = "label16";
            // 
            // txtTotMarkPerSection
            // 
            this.txtTotMarkPerSection.Location = new System.Drawing.Point(140, 112);
            this.txtTotMarkPerSection.Name = "txtTotMarkPerSection";
            this.txtTotMarkPerSection.Size = new System.Drawing.Size(80, 23);
            this.txtTotMarkPerSection.TabIndex = 4;
            // 
            // btnAddInList
            // 
            this.btnAddInList.Text = "Add";
            this.btnAddInList.UseVisualStyleBackColor = true;
            this.btnAddInList.Location = new System.Drawing.Point(300, 110);
            this.btnAddInList.Name = "btnAddInList";
            this.btnAddInList.Size = new System.Drawing.Size(90, 28);
            this.btnAddInList.TabIndex = 5;
            this.btnAddInList.Click += new System.EventHandler(this.btnAddInList_Click);
            // 
            // dgvSection
            // 
            this.dgvSection.AllowUserToAddRows = false;
            this.dgvSection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSection.RowHeadersVisible = false;
            this.dgvSection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.SectionName,
            this.FromQue,
            this.ToQue,
            this.NegMark,
            this.TotalQue,
            this.TotMarkPerSection,
            this.Update,
            this.Remove});
            this.dgvSection.Location = new System.Drawing.Point(10, 147);
            this.dgvSection.Name = "dgvSection";
            this.dgvSection.Size = new System.Drawing.Size(400, 320);
            this.dgvSection.TabIndex = 6;
            this.dgvSection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSection_CellContentClick);
            this.dgvSection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSection_KeyDown);
            // 
            // No
            // 
            this.No.HeaderText = "No";
            this.No.Name = "No";
            // 
            // SectionName
            // 
            this.SectionName.HeaderText = "Section Name";
            this.SectionName.Name = "SectionName";
            // 
            // FromQue
            // 
            this.FromQue.HeaderText = "From";
            this.FromQue.Name = "FromQue";
            // 
            // ToQue
            // 
            this.ToQue.HeaderText = "To";
            this.ToQue.Name = "ToQue";
            // 
            // NegMark
            // 
            this.NegMark.HeaderText = "Negative Marks";
            this.NegMark.Name = "NegMark";
            // 
            // TotalQue
            // 
            this.TotalQue.HeaderText = "Total Questions";
            this.TotalQue.Name = "TotalQue";
            // 
            // TotMarkPerSection
            // 
            this.TotMarkPerSection.HeaderText = "Marks Per Section";
            this.TotMarkPerSection.Name = "TotMarkPerSection";
            // 
            // Update
            // 
            this.Update.HeaderText = "Update";
            this.Update.Name = "Update";
            // 
            // Remove
            // 
            this.Remove.HeaderText = "Remove";
            this.Remove.Text = "Remove";
            this.Remove.UseColumnTextForButtonValue = true;
            this.Remove.Name = "Remove";
            // 
            // label18
            // 
            this.label18.Text = "Sections total";
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(10, 481);
            this.label18.Name = "label18";
            // 
            // label8
            // 
            this.label8.Text = "Total Questions :";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 506);
            this.label8.Name = "label8";
            // 
            // txtTotalQue
            // 
            this.txtTotalQue.ReadOnly = true;
            this.txtTotalQue.Location = new System.Drawing.Point(140, 502);
            this.txtTotalQue.Name = "txtTotalQue";
            this.txtTotalQue.Size = new System.Drawing.Size(80, 23);
            this.txtTotalQue.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.Text = "Total Marks :";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 536);
            this.label17.Name = "label17";
            // 
            // txtTotalMark_Section
            // 
            this.txtTotalMark_Section.ReadOnly = true;
            this.txtTotalMark_Section.Location = new System.Drawing.Point(140, 532);
            this.txtTotalMark_Section.Name = "txtTotalMark_Section";
            this.txtTotalMark_Section.Size = new System.Drawing.Size(80, 23);
            this.txtTotalMark_Section.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsCapRollNoValue);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsSubCodeValue);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsPaperTypeValue);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOMRBarCodeValue);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOther1Value);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOther2Value);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOther3Value);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOther4Value);
            this.groupBox1.Controls.Add(this.dgvOtherDetailsOther5Value);
            this.groupBox1.Controls.Add(this.label50);
            this.groupBox1.Controls.Add(this.cmbBarcodeLang);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this.label48);
            this.groupBox1.Controls.Add(this.label49);
            this.groupBox1.Controls.Add(this.label51);
            this.groupBox1.Text = "Other Details";
            this.groupBox1.Location = new System.Drawing.Point(850, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(412, 565);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Controls.Add(this.label70, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label28, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label29, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label30, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label31, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBox1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label19, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.CaptureRollNumberRows, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.CaptureRollNumberCoulmns, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeCRN, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBox2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label20, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.SubjectCodeRows, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.SubjectCodeColumns, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeSC, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.checkBox3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label21, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.PaperTypeRows, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.PaperTypeColumn, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypePT, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.checkBox4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.label22, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label32, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.label33, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeOMRSB, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.checkBox5, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.label23, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.MoNoRows, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.MoNoColumns, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeMN, 4, 5);
            this.tableLayoutPanel2.Controls.Add(this.checkBox6, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.label24, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.Other1Rows, 2, 6);
            this.tableLayoutPanel2.Controls.Add(this.Other1Columns, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeO1, 4, 6);
            this.tableLayoutPanel2.Controls.Add(this.checkBox7, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.label25, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.Other2Rows, 2, 7);
            this.tableLayoutPanel2.Controls.Add(this.Other2Columns, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeO2, 4, 7);
            this.tableLayoutPanel2.Controls.Add(this.checkBox8, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.label26, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.Other3Rows, 2, 8);
            this.tableLayoutPanel2.Controls.Add(this.Other3Columns, 3, 8);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeO3, 4, 8);
            this.tableLayoutPanel2.Controls.Add(this.checkBox9, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.label27, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.Other4Rows, 2, 9);
            this.tableLayoutPanel2.Controls.Add(this.Other4Columns, 3, 9);
            this.tableLayoutPanel2.Controls.Add(this.MarkTypeO4, 4, 9);
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.RowCount = 10;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 20);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(402, 330);
            // 
            // label70
            // 
            this.label70.Text = "";
            this.label70.AutoSize = true;
            this.label70.Name = "label70";
            // 
            // label28
            // 
            this.label28.Text = "Field";
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            // 
            // label29
            // 
            this.label29.Text = "Rows";
            this.label29.AutoSize = true;
            this.label29.Name = "label29";
            // 
            // label30
            // 
            this.label30.Text = "Columns";
            this.label30.AutoSize = true;
            this.label30.Name = "label30";
            // 
            // label31
            // 
            this.label31.Text = "Mark Type";
            this.label31.AutoSize = true;
            this.label31.Name = "label31";
            // 
            // checkBox1
            // 
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(20, 20);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label19
            // 
            this.label19.Text = "Capture Roll No";
            this.label19.AutoSize = true;
            this.label19.Name = "label19";
            // 
            // CaptureRollNumberRows
            // 
            this.CaptureRollNumberRows.Enabled = false;
            this.CaptureRollNumberRows.Name = "CaptureRollNumberRows";
            this.CaptureRollNumberRows.Size = new System.Drawing.Size(60, 23);
            this.CaptureRollNumberRows.TabIndex = 1;
            this.CaptureRollNumberRows.TextChanged += new System.EventHandler(this.CaptureRollNumberRows_TextChanged);
            this.CaptureRollNumberRows.Click += new System.EventHandler(this.CaptureRollNumberRows_Click);
            this.CaptureRollNumberRows.Leave += new System.EventHandler(this.CaptureRollNumberRows_Leave);
            // 
            // CaptureRollNumberCoulmns
            // 
            this.CaptureRollNumberCoulmns.Enabled = false;
            this.CaptureRollNumberCoulmns.Name = "CaptureRollNumberCoulmns";
            this.CaptureRollNumberCoulmns.Size = new System.Drawing.Size(60, 23);
            this.CaptureRollNumberCoulmns.TabIndex = 2;
            this.CaptureRollNumberCoulmns.TextChanged += new System.EventHandler(this.CaptureRollNumberCoulmns_TextChanged);
            this.CaptureRollNumberCoulmns.Click += new System.EventHandler(this.CaptureRollNumberCoulmns_Click);
            this.CaptureRollNumberCoulmns.Enter += new System.EventHandler(this.CaptureRollNumberCoulmns_Enter);
            this.CaptureRollNumberCoulmns.Leave += new System.EventHandler(this.CaptureRollNumberCoulmns_Leave);
            // 
            // MarkTypeCRN
            // 
            this.MarkTypeCRN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeCRN.Enabled = false;
            this.MarkTypeCRN.FormattingEnabled = true;
            this.MarkTypeCRN.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeCRN.Name = "MarkTypeCRN";
            this.MarkTypeCRN.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeCRN.TabIndex = 3;
            // 
            // checkBox2
            // 
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(20, 20);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Text = "Subject Code";
            this.label20.AutoSize = true;
            this.label20.Name = "label20";
            // 
            // SubjectCodeRows
            // 
            this.SubjectCodeRows.Enabled = false;
            this.SubjectCodeRows.Name = "SubjectCodeRows";
            this.SubjectCodeRows.Size = new System.Drawing.Size(60, 23);
            this.SubjectCodeRows.TabIndex = 5;
            this.SubjectCodeRows.TextChanged += new System.EventHandler(this.SubjectCodeRows_TextChanged);
            this.SubjectCodeRows.Click += new System.EventHandler(this.SubjectCodeRows_Click);
            this.SubjectCodeRows.Enter += new System.EventHandler(this.SubjectCodeRows_Enter);
            this.SubjectCodeRows.Leave += new System.EventHandler(this.SubjectCodeRows_Leave);
            // 
            // SubjectCodeColumns
            // 
            this.SubjectCodeColumns.Enabled = false;
            this.SubjectCodeColumns.Name = "SubjectCodeColumns";
            this.SubjectCodeColumns.Size = new System.Drawing.Size(60, 23);
            this.SubjectCodeColumns.TabIndex = 6;
            this.SubjectCodeColumns.TextChanged += new System.EventHandler(this.SubjectCodeColumns_TextChanged);
            this.SubjectCodeColumns.Click += new System.EventHandler(this.SubjectCodeColumns_Click);
            this.SubjectCodeColumns.Enter += new System.EventHandler(this.SubjectCodeColumns_Enter);
            this.SubjectCodeColumns.Leave += new System.EventHandler(this.SubjectCodeColumns_Leave);
            // 
            // MarkTypeSC
            // 
            this.MarkTypeSC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeSC.Enabled = false;
            this.MarkTypeSC.FormattingEnabled = true;
            this.MarkTypeSC.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeSC.Name = "MarkTypeSC";
            this.MarkTypeSC.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeSC.TabIndex = 7;
            // 
            // checkBox3
            // 
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(20, 20);
            this.checkBox3.TabIndex = 8;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // label21
            // 
            this.label21.Text = "Paper Type";
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            // 
            // PaperTypeRows
            // 
            this.PaperTypeRows.Enabled = false;
            this.PaperTypeRows.Name = "PaperTypeRows";
            this.PaperTypeRows.Size = new System.Drawing.Size(60, 23);
            this.PaperTypeRows.TabIndex = 9;
            this.PaperTypeRows.TextChanged += new System.EventHandler(this.PaperTypeRows_TextChanged);
            this.PaperTypeRows.Click += new System.EventHandler(this.PaperTypeRows_Click);
            this.PaperTypeRows.Enter += new System.EventHandler(this.PaperTypeRows_Enter);
            this.PaperTypeRows.Leave += new System.EventHandler(this.PaperTypeRows_Leave);
            // 
            // PaperTypeColumn
            // 
            this.PaperTypeColumn.Enabled = false;
            this.PaperTypeColumn.Name = "PaperTypeColumn";
            this.PaperTypeColumn.Size = new System.Drawing.Size(60, 23);
            this.PaperTypeColumn.TabIndex = 10;
            this.PaperTypeColumn.TextChanged += new System.EventHandler(this.PaperTypeColumn_TextChanged);
            this.PaperTypeColumn.Click += new System.EventHandler(this.PaperTypeColumn_Click);
            this.PaperTypeColumn.Enter += new System.EventHandler(this.PaperTypeColumn_Enter);
            this.PaperTypeColumn.Leave += new System.EventHandler(this.PaperTypeColumn_Leave);
            // 
            // MarkTypePT
            // 
            this.MarkTypePT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypePT.Enabled = false;
            this.MarkTypePT.FormattingEnabled = true;
            this.MarkTypePT.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypePT.Name = "MarkTypePT";
            this.MarkTypePT.Size = new System.Drawing.Size(140, 23);
            this.MarkTypePT.TabIndex = 11;
            // 
            // checkBox4
            // 
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(20, 20);
            this.checkBox4.TabIndex = 12;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // label22
            // 
            this.label22.Text = "Barcode";
            this.label22.AutoSize = true;
            this.label22.Name = "label22";
            // 
            // label32
            // 
            this.label32.Text = "-";
            this.label32.AutoSize = true;
            this.label32.Name = "label32";
            // 
            // label33
            // 
            this.label33.Text = "-";
            this.label33.AutoSize = true;
            this.label33.Name = "label33";
            // 
            // MarkTypeOMRSB
            // 
            this.MarkTypeOMRSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeOMRSB.Enabled = false;
            this.MarkTypeOMRSB.FormattingEnabled = true;
            this.MarkTypeOMRSB.Items.AddRange(new object[] {
            "1D - Horizontal",
            "1D - Vertical",
            "2D"});
            this.MarkTypeOMRSB.Name = "MarkTypeOMRSB";
            this.MarkTypeOMRSB.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeOMRSB.TabIndex = 13;
            this.MarkTypeOMRSB.SelectedIndexChanged += new System.EventHandler(this.MarkTypeOMRSB_SelectedIndexChanged);
            // 
            // checkBox5
            // 
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(20, 20);
            this.checkBox5.TabIndex = 14;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // label23
            // 
            this.label23.Text = "Mobile Number";
            this.label23.AutoSize = true;
            this.label23.Name = "label23";
            // 
            // MoNoRows
            // 
            this.MoNoRows.Enabled = false;
            this.MoNoRows.Name = "MoNoRows";
            this.MoNoRows.Size = new System.Drawing.Size(60, 23);
            this.MoNoRows.TabIndex = 15;
            this.MoNoRows.TextChanged += new System.EventHandler(this.Other1Rows_TextChanged);
            this.MoNoRows.Click += new System.EventHandler(this.Other1Rows_Click);
            this.MoNoRows.Enter += new System.EventHandler(this.Other1Rows_Enter);
            this.MoNoRows.Leave += new System.EventHandler(this.Other1Rows_Leave);
            // 
            // MoNoColumns
            // 
            this.MoNoColumns.Enabled = false;
            this.MoNoColumns.Name = "MoNoColumns";
            this.MoNoColumns.Size = new System.Drawing.Size(60, 23);
            this.MoNoColumns.TabIndex = 16;
            this.MoNoColumns.TextChanged += new System.EventHandler(this.Other1Columns_TextChanged);
            this.MoNoColumns.Click += new System.EventHandler(this.Other1Columns_Click);
            this.MoNoColumns.Enter += new System.EventHandler(this.Other1Columns_Enter);
            this.MoNoColumns.Leave += new System.EventHandler(this.Other1Columns_Leave);
            // 
            // MarkTypeMN
            // 
            this.MarkTypeMN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeMN.Enabled = false;
            this.MarkTypeMN.FormattingEnabled = true;
            this.MarkTypeMN.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeMN.Name = "MarkTypeMN";
            this.MarkTypeMN.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeMN.TabIndex = 17;
            // 
            // checkBox6
            // 
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(20, 20);
            this.checkBox6.TabIndex = 18;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // label24
            // 
            this.label24.Text = "Other 1";
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            // 
            // Other1Rows
            // 
            this.Other1Rows.Enabled = false;
            this.Other1Rows.Name = "Other1Rows";
            this.Other1Rows.Size = new System.Drawing.Size(60, 23);
            this.Other1Rows.TabIndex = 19;
            this.Other1Rows.TextChanged += new System.EventHandler(this.Other2Rows_TextChanged);
            this.Other1Rows.Click += new System.EventHandler(this.Other2Rows_Click);
            this.Other1Rows.Enter += new System.EventHandler(this.Other2Rows_Enter);
            this.Other1Rows.Leave += new System.EventHandler(this.Other2Rows_Leave);
            // 
            // Other1Columns
            // 
            this.Other1Columns.Enabled = false;
            this.Other1Columns.Name = "Other1Columns";
            this.Other1Columns.Size = new System.Drawing.Size(60, 23);
            this.Other1Columns.TabIndex = 20;
            this.Other1Columns.TextChanged += new System.EventHandler(this.Other2Columns_TextChanged);
            this.Other1Columns.Click += new System.EventHandler(this.Other2Columns_Click);
            this.Other1Columns.Enter += new System.EventHandler(this.Other2Columns_Enter);
            this.Other1Columns.Leave += new System.EventHandler(this.Other2Columns_Leave);
            // 
            // MarkTypeO1
            // 
            this.MarkTypeO1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeO1.Enabled = false;
            this.MarkTypeO1.FormattingEnabled = true;
            this.MarkTypeO1.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeO1.Name = "MarkTypeO1";
            this.MarkTypeO1.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeO1.TabIndex = 21;
            // 
            // checkBox7
            // 
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(20, 20);
            this.checkBox7.TabIndex = 22;
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
            // 
            // label25
            // 
            this.label25.Text = "Other 2";
            this.label25.AutoSize = true;
            this.label25.Name = "label25";
            // 
            // Other2Rows
            // 
            this.Other2Rows.Enabled = false;
            this.Other2Rows.Name = "Other2Rows";
            this.Other2Rows.Size = new System.Drawing.Size(60, 23);
            this.Other2Rows.TabIndex = 23;
            this.Other2Rows.TextChanged += new System.EventHandler(this.Other3Rows_TextChanged);
            this.Other2Rows.Click += new System.EventHandler(this.Other3Rows_Click);
            this.Other2Rows.Enter += new System.EventHandler(this.Other3Rows_Enter);
            this.Other2Rows.Leave += new System.EventHandler(this.Other3Rows_Leave);
            // 
            // Other2Columns
            // 
            this.Other2Columns.Enabled = false;
            this.Other2Columns.Name = "Other2Columns";
            this.Other2Columns.Size = new System.Drawing.Size(60, 23);
            this.Other2Columns.TabIndex = 24;
            this.Other2Columns.TextChanged += new System.EventHandler(this.Other3Columns_TextChanged);
            this.Other2Columns.Click += new System.EventHandler(this.Other3Columns_Click);
            this.Other2Columns.Enter += new System.EventHandler(this.Other3Columns_Enter);
            this.Other2Columns.Leave += new System.EventHandler(this.Other3Columns_Leave);
            // 
            // MarkTypeO2
            // 
            this.MarkTypeO2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeO2.Enabled = false;
            this.MarkTypeO2.FormattingEnabled = true;
            this.MarkTypeO2.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeO2.Name = "MarkTypeO2";
            this.MarkTypeO2.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeO2.TabIndex = 25;
            // 
            // checkBox8
            // 
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(20, 20);
            this.checkBox8.TabIndex = 26;
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
            // 
            // label26
            // 
            this.label26.Text = "Other 3";
            this.label26.AutoSize = true;
            this.label26.Name = "label26";
            // 
            // Other3Rows
            // 
            this.Other3Rows.Enabled = false;
            this.Other3Rows.Name = "Other3Rows";
            this.Other3Rows.Size = new System.Drawing.Size(60, 23);
            this.Other3Rows.TabIndex = 27;
            this.Other3Rows.TextChanged += new System.EventHandler(this.Other4Rows_TextChanged);
            this.Other3Rows.Click += new System.EventHandler(this.Other4Rows_Click);
            this.Other3Rows.Enter += new System.EventHandler(this.Other4Rows_Enter);
            this.Other3Rows.Leave += new System.EventHandler(this.Other4Rows_Leave);
            // 
            // Other3Columns
            // 
            this.Other3Columns.Enabled = false;
            this.Other3Columns.Name = "Other3Columns";
            this.Other3Columns.Size = new System.Drawing.Size(60, 23);
            this.Other3Columns.TabIndex = 28;
            this.Other3Columns.TextChanged += new System.EventHandler(this.Other4Columns_TextChanged);
            this.Other3Columns.Click += new System.EventHandler(this.Other4Columns_Click);
            this.Other3Columns.Enter += new System.EventHandler(this.Other4Columns_Enter);
            this.Other3Columns.Leave += new System.EventHandler(this.Other4Columns_Leave);
            // 
            // MarkTypeO3
            // 
            this.MarkTypeO3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeO3.Enabled = false;
            this.MarkTypeO3.FormattingEnabled = true;
            this.MarkTypeO3.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeO3.Name = "MarkTypeO3";
            this.MarkTypeO3.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeO3.TabIndex = 29;
            // 
            // checkBox9
            // 
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(20, 20);
            this.checkBox9.TabIndex = 30;
            this.checkBox9.CheckedChanged += new System.EventHandler(this.checkBox9_CheckedChanged);
            // 
            // label27
            // 
            this.label27.Text = "Other 4";
            this.label27.AutoSize = true;
            this.label27.Name = "label27";
            // 
            // Other4Rows
            // 
            this.Other4Rows.Enabled = false;
            this.Other4Rows.Name = "Other4Rows";
            this.Other4Rows.Size = new System.Drawing.Size(60, 23);
            this.Other4Rows.TabIndex = 31;
            this.Other4Rows.TextChanged += new System.EventHandler(this.Other5Rows_TextChanged);
            this.Other4Rows.Click += new System.EventHandler(this.Other5Rows_Click);
            this.Other4Rows.Enter += new System.EventHandler(this.Other5Rows_Enter);
            this.Other4Rows.Leave += new System.EventHandler(this.Other5Rows_Leave);
            // 
            // Other4Columns
            // 
            this.Other4Columns.Enabled = false;
            this.Other4Columns.Name = "Other4Columns";
            this.Other4Columns.Size = new System.Drawing.Size(60, 23);
            this.Other4Columns.TabIndex = 32;
            this.Other4Columns.TextChanged += new System.EventHandler(this.Other5Columns_TextChanged);
            this.Other4Columns.Click += new System.EventHandler(this.Other5Columns_Click);
            this.Other4Columns.Enter += new System.EventHandler(this.Other5Columns_Enter);
            this.Other4Columns.Leave += new System.EventHandler(this.Other5Columns_Leave);
            // 
            // MarkTypeO4
            // 
            this.MarkTypeO4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MarkTypeO4.Enabled = false;
            this.MarkTypeO4.FormattingEnabled = true;
            this.MarkTypeO4.Items.AddRange(new object[] {
            "Circle",
            "Rounded Rectangle"});
            this.MarkTypeO4.Name = "MarkTypeO4";
            this.MarkTypeO4.Size = new System.Drawing.Size(140, 23);
            this.MarkTypeO4.TabIndex = 33;
            // 
            // dgvOtherDetailsCapRollNoValue
            // 
            this.dgvOtherDetailsCapRollNoValue.AllowUserToAddRows = false;
            this.dgvOtherDetailsCapRollNoValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsCapRollNoValue.RowHeadersVisible = false;
            this.dgvOtherDetailsCapRollNoValue.Visible = false;
            this.dgvOtherDetailsCapRollNoValue.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsCapRollNoValue.Name = "dgvOtherDetailsCapRollNoValue";
            this.dgvOtherDetailsCapRollNoValue.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsCapRollNoValue.TabIndex = 0;
            // 
            // dgvOtherDetailsSubCodeValue
            // 
            this.dgvOtherDetailsSubCodeValue.AllowUserToAddRows = false;
            this.dgvOtherDetailsSubCodeValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsSubCodeValue.RowHeadersVisible = false;
            this.dgvOtherDetailsSubCodeValue.Visible = false;
            this.dgvOtherDetailsSubCodeValue.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsSubCodeValue.Name = "dgvOtherDetailsSubCodeValue";
            this.dgvOtherDetailsSubCodeValue.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsSubCodeValue.TabIndex = 1;
            // 
            // dgvOtherDetailsPaperTypeValue
            // 
            this.dgvOtherDetailsPaperTypeValue.AllowUserToAddRows = false;
            this.dgvOtherDetailsPaperTypeValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsPaperTypeValue.RowHeadersVisible = false;
            this.dgvOtherDetailsPaperTypeValue.Visible = false;
            this.dgvOtherDetailsPaperTypeValue.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsPaperTypeValue.Name = "dgvOtherDetailsPaperTypeValue";
            this.dgvOtherDetailsPaperTypeValue.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsPaperTypeValue.TabIndex = 2;
            // 
            // dgvOtherDetailsOMRBarCodeValue
            // 
            this.dgvOtherDetailsOMRBarCodeValue.AllowUserToAddRows = false;
            this.dgvOtherDetailsOMRBarCodeValue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOMRBarCodeValue.RowHeadersVisible = false;
            this.dgvOtherDetailsOMRBarCodeValue.Visible = false;
            this.dgvOtherDetailsOMRBarCodeValue.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOMRBarCodeValue.Name = "dgvOtherDetailsOMRBarCodeValue";
            this.dgvOtherDetailsOMRBarCodeValue.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOMRBarCodeValue.TabIndex = 3;
            // 
            // dgvOtherDetailsOther1Value
            // 
            this.dgvOtherDetailsOther1Value.AllowUserToAddRows = false;
            this.dgvOtherDetailsOther1Value.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOther1Value.RowHeadersVisible = false;
            this.dgvOtherDetailsOther1Value.Visible = false;
            this.dgvOtherDetailsOther1Value.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOther1Value.Name = "dgvOtherDetailsOther1Value";
            this.dgvOtherDetailsOther1Value.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOther1Value.TabIndex = 4;
            // 
            // dgvOtherDetailsOther2Value
            // 
            this.dgvOtherDetailsOther2Value.AllowUserToAddRows = false;
            this.dgvOtherDetailsOther2Value.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOther2Value.RowHeadersVisible = false;
            this.dgvOtherDetailsOther2Value.Visible = false;
            this.dgvOtherDetailsOther2Value.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOther2Value.Name = "dgvOtherDetailsOther2Value";
            this.dgvOtherDetailsOther2Value.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOther2Value.TabIndex = 5;
            // 
            // dgvOtherDetailsOther3Value
            // 
            this.dgvOtherDetailsOther3Value.AllowUserToAddRows = false;
            this.dgvOtherDetailsOther3Value.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOther3Value.RowHeadersVisible = false;
            this.dgvOtherDetailsOther3Value.Visible = false;
            this.dgvOtherDetailsOther3Value.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOther3Value.Name = "dgvOtherDetailsOther3Value";
            this.dgvOtherDetailsOther3Value.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOther3Value.TabIndex = 6;
            // 
            // dgvOtherDetailsOther4Value
            // 
            this.dgvOtherDetailsOther4Value.AllowUserToAddRows = false;
            this.dgvOtherDetailsOther4Value.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOther4Value.RowHeadersVisible = false;
            this.dgvOtherDetailsOther4Value.Visible = false;
            this.dgvOtherDetailsOther4Value.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOther4Value.Name = "dgvOtherDetailsOther4Value";
            this.dgvOtherDetailsOther4Value.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOther4Value.TabIndex = 7;
            // 
            // dgvOtherDetailsOther5Value
            // 
            this.dgvOtherDetailsOther5Value.AllowUserToAddRows = false;
            this.dgvOtherDetailsOther5Value.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOtherDetailsOther5Value.RowHeadersVisible = false;
            this.dgvOtherDetailsOther5Value.Visible = false;
            this.dgvOtherDetailsOther5Value.Location = new System.Drawing.Point(5, 355);
            this.dgvOtherDetailsOther5Value.Name = "dgvOtherDetailsOther5Value";
            this.dgvOtherDetailsOther5Value.Size = new System.Drawing.Size(402, 170);
            this.dgvOtherDetailsOther5Value.TabIndex = 8;
            // 
            // label50
            // 
            this.label50.Text = "Barcode :";
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(8, 535);
            this.label50.Name = "label50";
            // 
            // cmbBarcodeLang
            // 
            this.cmbBarcodeLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarcodeLang.Enabled = false;
            this.cmbBarcodeLang.FormattingEnabled = true;
            this.cmbBarcodeLang.Location = new System.Drawing.Point(80, 531);
            this.cmbBarcodeLang.Name = "cmbBarcodeLang";
            this.cmbBarcodeLang.Size = new System.Drawing.Size(200, 23);
            this.cmbBarcodeLang.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Location = new System.Drawing.Point(1060, 608);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 32);
            this.btnSave.TabIndex = 12;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(1165, 608);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 32);
            this.btnClose.TabIndex = 13;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label34
            // 
            this.label34.Text = "";
            this.label34.AutoSize = true;
            this.label34.Visible = false;
            this.label34.Name = "label34";
            // 
            // label35
            // 
            this.label35.Text = "";
            this.label35.AutoSize = true;
            this.label35.Visible = false;
            this.label35.Name = "label35";
            // 
            // label36
            // 
            this.label36.Text = "";
            this.label36.AutoSize = true;
            this.label36.Visible = false;
            this.label36.Name = "label36";
            // 
            // label37
            // 
            this.label37.Text = "";
            this.label37.AutoSize = true;
            this.label37.Visible = false;
            this.label37.Name = "label37";
            // 
            // label38
            // 
            this.label38.Text = "";
            this.label38.AutoSize = true;
            this.label38.Visible = false;
            this.label38.Name = "label38";
            // 
            // label39
            // 
            this.label39.Text = "";
            this.label39.AutoSize = true;
            this.label39.Visible = false;
            this.label39.Name = "label39";
            // 
            // label40
            // 
            this.label40.Text = "";
            this.label40.AutoSize = true;
            this.label40.Visible = false;
            this.label40.Name = "label40";
            // 
            // label41
            // 
            this.label41.Text = "";
            this.label41.AutoSize = true;
            this.label41.Visible = false;
            this.label41.Name = "label41";
            // 
            // label42
            // 
            this.label42.Text = "";
            this.label42.AutoSize = true;
            this.label42.Visible = false;
            this.label42.Name = "label42";
            // 
            // label43
            // 
            this.label43.Text = "";
            this.label43.AutoSize = true;
            this.label43.Visible = false;
            this.label43.Name = "label43";
            // 
            // label44
            // 
            this.label44.Text = "";
            this.label44.AutoSize = true;
            this.label44.Visible = false;
            this.label44.Name = "label44";
            // 
            // label45
            // 
            this.label45.Text = "";
            this.label45.AutoSize = true;
            this.label45.Visible = false;
            this.label45.Name = "label45";
            // 
            // label48
            // 
            this.label48.Text = "";
            this.label48.AutoSize = true;
            this.label48.Visible = false;
            this.label48.Name = "label48";
            // 
            // label49
            // 
            this.label49.Text = "";
            this.label49.AutoSize = true;
            this.label49.Visible = false;
            this.label49.Name = "label49";
            // 
            // label51
            // 
            this.label51.Text = "";
            this.label51.AutoSize = true;
            this.label51.Visible = false;
            this.label51.Name = "label51";
            // 
            // ExamMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnNotVerifiedExam);
            this.Controls.Add(this.lblNotVerifiedExamCount);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelExam);
            this.Name = "ExamMaster";
            this.Text = "Exam Master";
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther5Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther4Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther3Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther2Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOther1Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsOMRBarCodeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsPaperTypeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsSubCodeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOtherDetailsCapRollNoValue)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSection)).EndInit();
            this.gbSection.ResumeLayout(false);
            this.gbSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerInWords)).EndInit();
            this.gbOpAnIW.ResumeLayout(false);
            this.gbOpAnIW.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panelShowPaperseriesDropdown.ResumeLayout(false);
            this.panelShowPaperseriesDropdown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNoOfQue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelExam.ResumeLayout(false);
            this.panelExam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExamMaster)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOPQue_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNofQue_S)).EndInit();
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
