namespace CymeVan
{
    public partial class OMR : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Builds the form's layout; layout is suspended until all controls are configured, then
        /// resumed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OMR));
            dbScanOMR = new System.Windows.Forms.GroupBox();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            chksavans = new System.Windows.Forms.CheckBox();
            chkSaveimage = new System.Windows.Forms.CheckBox();
            chkDetMulAns = new System.Windows.Forms.CheckBox();
            chkEnrollNewStudent = new System.Windows.Forms.CheckBox();
            chkUseMobNasExN = new System.Windows.Forms.CheckBox();
            lblinstitute = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            cmbBooklate1 = new System.Windows.Forms.ComboBox();
            chkGenAnsKey = new System.Windows.Forms.CheckBox();
            label37 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label39 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            btnCreateTemplateName = new System.Windows.Forms.Button();
            label31 = new System.Windows.Forms.Label();
            txtTamplateName = new System.Windows.Forms.TextBox();
            label30 = new System.Windows.Forms.Label();
            RadioButtonNew = new System.Windows.Forms.RadioButton();
            label27 = new System.Windows.Forms.Label();
            RadioButtonExisting = new System.Windows.Forms.RadioButton();
            cmbTemplate = new System.Windows.Forms.ComboBox();
            label24 = new System.Windows.Forms.Label();
            rbtFolder = new System.Windows.Forms.RadioButton();
            btnSelectScanImagesFolder = new System.Windows.Forms.Button();
            GrpScannerSetting = new System.Windows.Forms.GroupBox();
            chkAutoCrop = new System.Windows.Forms.CheckBox();
            label33 = new System.Windows.Forms.Label();
            GrpCropMark = new System.Windows.Forms.GroupBox();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            txtY = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            txtX = new System.Windows.Forms.TextBox();
            label29 = new System.Windows.Forms.Label();
            chkColorDropOur = new System.Windows.Forms.CheckBox();
            chkCropOut = new System.Windows.Forms.CheckBox();
            label21 = new System.Windows.Forms.Label();
            btnScanImg = new System.Windows.Forms.Button();
            rbtnTWain = new System.Windows.Forms.RadioButton();
            chkDeskw = new System.Windows.Forms.CheckBox();
            cmbScanName = new System.Windows.Forms.ComboBox();
            chkADF = new System.Windows.Forms.CheckBox();
            rbtnWIA = new System.Windows.Forms.RadioButton();
            label2 = new System.Windows.Forms.Label();
            rbtScanner = new System.Windows.Forms.RadioButton();
            label12 = new System.Windows.Forms.Label();
            gbExamDetails = new System.Windows.Forms.GroupBox();
            txtNoOfSection = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            txtNegMarking = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            txtTotMark = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            txtOptPerQue = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            txtNoOfQue = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            cmbInstitute = new System.Windows.Forms.ComboBox();
            chkUseMsgbx = new System.Windows.Forms.CheckBox();
            chkEnonAbvAns = new System.Windows.Forms.CheckBox();
            chkValFormNo = new System.Windows.Forms.CheckBox();
            cmbExam = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            SheetPortionTB = new System.Windows.Forms.TextBox();
            NextButton = new System.Windows.Forms.Button();
            PrevButton = new System.Windows.Forms.Button();
            gbScanAnalysis = new System.Windows.Forms.GroupBox();
            txtBatch = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            gbOverAllMark = new System.Windows.Forms.GroupBox();
            label40 = new System.Windows.Forms.Label();
            txtTotalMultiAttemptMarks = new System.Windows.Forms.TextBox();
            label38 = new System.Windows.Forms.Label();
            txtPer = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            txtFinalMark = new System.Windows.Forms.TextBox();
            txtNagMark = new System.Windows.Forms.TextBox();
            txtPosMark = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            txtMA = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            txtNA = new System.Windows.Forms.TextBox();
            panel1 = new System.Windows.Forms.Panel();
            txtOMRBarCode = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            txtMoNum = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            txtSubCode = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            txtScannedBooklate = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            OMRSheetPortionImage = new System.Windows.Forms.Panel();
            txtRollNo = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            bgScanScreen = new System.Windows.Forms.GroupBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            OMRsheetCountTitle = new System.Windows.Forms.Label();
            ImageCountableProgressbar = new System.Windows.Forms.ProgressBar();
            ImagesCount = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            dbScanOMR.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            groupBox2.SuspendLayout();
            GrpScannerSetting.SuspendLayout();
            GrpCropMark.SuspendLayout();
            gbExamDetails.SuspendLayout();
            gbScanAnalysis.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            gbOverAllMark.SuspendLayout();
            bgScanScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbScanOMR
            // 
            dbScanOMR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            dbScanOMR.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dbScanOMR.Controls.Add(tableLayoutPanel4);
            dbScanOMR.Controls.Add(lblinstitute);
            dbScanOMR.Controls.Add(label23);
            dbScanOMR.Controls.Add(label19);
            dbScanOMR.Controls.Add(cmbBooklate1);
            dbScanOMR.Controls.Add(chkGenAnsKey);
            dbScanOMR.Controls.Add(label37);
            dbScanOMR.Controls.Add(label36);
            dbScanOMR.Controls.Add(groupBox2);
            dbScanOMR.Controls.Add(label24);
            dbScanOMR.Controls.Add(rbtFolder);
            dbScanOMR.Controls.Add(btnSelectScanImagesFolder);
            dbScanOMR.Controls.Add(GrpScannerSetting);
            dbScanOMR.Controls.Add(rbtScanner);
            dbScanOMR.Controls.Add(label12);
            dbScanOMR.Controls.Add(gbExamDetails);
            dbScanOMR.Controls.Add(cmbInstitute);
            dbScanOMR.Controls.Add(chkUseMsgbx);
            dbScanOMR.Controls.Add(chkEnonAbvAns);
            dbScanOMR.Controls.Add(chkValFormNo);
            dbScanOMR.Controls.Add(cmbExam);
            dbScanOMR.Controls.Add(label1);
            dbScanOMR.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            dbScanOMR.Location = new System.Drawing.Point(3, 3);
            dbScanOMR.Name = "dbScanOMR";
            tableLayoutPanel1.SetRowSpan(dbScanOMR, 2);
            dbScanOMR.Size = new System.Drawing.Size(270, 633);
            dbScanOMR.TabIndex = 0;
            dbScanOMR.TabStop = false;
            dbScanOMR.Text = "Scan Details";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            tableLayoutPanel4.Controls.Add(chksavans, 0, 0);
            tableLayoutPanel4.Controls.Add(chkSaveimage, 0, 1);
            tableLayoutPanel4.Controls.Add(chkDetMulAns, 0, 2);
            tableLayoutPanel4.Controls.Add(chkEnrollNewStudent, 0, 3);
            tableLayoutPanel4.Controls.Add(chkUseMobNasExN, 0, 4);
            tableLayoutPanel4.Location = new System.Drawing.Point(4, 534);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 5;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.97959f));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.02041f));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26f));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22f));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22f));
            tableLayoutPanel4.Size = new System.Drawing.Size(257, 120);
            tableLayoutPanel4.TabIndex = 5;
            // 
            // chksavans
            // 
            chksavans.Anchor = System.Windows.Forms.AnchorStyles.Left;
            chksavans.AutoSize = true;
            chksavans.Enabled = false;
            chksavans.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chksavans.Location = new System.Drawing.Point(3, 3);
            chksavans.Name = "chksavans";
            chksavans.Size = new System.Drawing.Size(228, 18);
            chksavans.TabIndex = 70;
            chksavans.Text = "Save True Answer For The Exam";
            chksavans.UseVisualStyleBackColor = true;
            // 
            // chkSaveimage
            // 
            chkSaveimage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            chkSaveimage.AutoSize = true;
            chkSaveimage.Enabled = false;
            chkSaveimage.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkSaveimage.Location = new System.Drawing.Point(3, 27);
            chkSaveimage.Name = "chkSaveimage";
            chkSaveimage.Size = new System.Drawing.Size(142, 18);
            chkSaveimage.TabIndex = 13;
            chkSaveimage.Text = "Save Scan Images";
            chkSaveimage.UseVisualStyleBackColor = true;
            // 
            // chkDetMulAns
            // 
            chkDetMulAns.Anchor = System.Windows.Forms.AnchorStyles.Left;
            chkDetMulAns.AutoSize = true;
            chkDetMulAns.Enabled = false;
            chkDetMulAns.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkDetMulAns.Location = new System.Drawing.Point(3, 53);
            chkDetMulAns.Name = "chkDetMulAns";
            chkDetMulAns.Size = new System.Drawing.Size(170, 18);
            chkDetMulAns.TabIndex = 11;
            chkDetMulAns.Text = "Detect Multiple Answer";
            chkDetMulAns.UseVisualStyleBackColor = true;
            // 
            // chkEnrollNewStudent
            // 
            chkEnrollNewStudent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            chkEnrollNewStudent.AutoSize = true;
            chkEnrollNewStudent.Enabled = false;
            chkEnrollNewStudent.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkEnrollNewStudent.Location = new System.Drawing.Point(3, 78);
            chkEnrollNewStudent.Name = "chkEnrollNewStudent";
            chkEnrollNewStudent.Size = new System.Drawing.Size(147, 16);
            chkEnrollNewStudent.TabIndex = 10;
            chkEnrollNewStudent.Text = "Enroll New Student";
            chkEnrollNewStudent.UseVisualStyleBackColor = true;
            // 
            // chkUseMobNasExN
            // 
            chkUseMobNasExN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            chkUseMobNasExN.AutoSize = true;
            chkUseMobNasExN.Enabled = false;
            chkUseMobNasExN.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkUseMobNasExN.Location = new System.Drawing.Point(3, 100);
            chkUseMobNasExN.Name = "chkUseMobNasExN";
            chkUseMobNasExN.Size = new System.Drawing.Size(245, 17);
            chkUseMobNasExN.TabIndex = 9;
            chkUseMobNasExN.Text = "Use Mobile Number As Roll Number";
            chkUseMobNasExN.UseVisualStyleBackColor = true;
            // 
            // lblinstitute
            // 
            lblinstitute.AutoSize = true;
            lblinstitute.Enabled = false;
            lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lblinstitute.Location = new System.Drawing.Point(76, 16);
            lblinstitute.Name = "lblinstitute";
            lblinstitute.Size = new System.Drawing.Size(106, 22);
            lblinstitute.TabIndex = 111;
            lblinstitute.Text = "institute name";
            lblinstitute.UseCompatibleTextRendering = true;
            lblinstitute.Visible = false;
            // 
            // label23
            // 
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label23.ForeColor = System.Drawing.Color.Red;
            label23.Location = new System.Drawing.Point(8, 199);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(10, 10);
            label23.TabIndex = 110;
            label23.Text = "*";
            label23.Visible = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label19.Location = new System.Drawing.Point(20, 198);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(76, 16);
            label19.TabIndex = 9;
            label19.Text = "Booklet  :";
            label19.Visible = false;
            // 
            // cmbBooklate1
            // 
            cmbBooklate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBooklate1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmbBooklate1.FormattingEnabled = true;
            cmbBooklate1.Location = new System.Drawing.Point(102, 196);
            cmbBooklate1.Name = "cmbBooklate1";
            cmbBooklate1.Size = new System.Drawing.Size(113, 23);
            cmbBooklate1.TabIndex = 4;
            cmbBooklate1.Visible = false;
            // 
            // chkGenAnsKey
            // 
            chkGenAnsKey.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkGenAnsKey.Location = new System.Drawing.Point(8, 175);
            chkGenAnsKey.Name = "chkGenAnsKey";
            chkGenAnsKey.Size = new System.Drawing.Size(186, 20);
            chkGenAnsKey.TabIndex = 3;
            chkGenAnsKey.Text = "Generate Answer Key";
            chkGenAnsKey.UseVisualStyleBackColor = true;
            chkGenAnsKey.Visible = false;
            chkGenAnsKey.CheckedChanged += new System.EventHandler(this.chkGenAnsKey_CheckedChanged);
            // 
            // label37
            // 
            label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label37.ForeColor = System.Drawing.Color.Red;
            label37.Location = new System.Drawing.Point(0, 47);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(10, 10);
            label37.TabIndex = 69;
            label37.Text = "*";
            // 
            // label36
            // 
            label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label36.ForeColor = System.Drawing.Color.Red;
            label36.Location = new System.Drawing.Point(-1, 19);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(10, 10);
            label36.TabIndex = 68;
            label36.Text = "*";
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            groupBox2.Controls.Add(label39);
            groupBox2.Controls.Add(label32);
            groupBox2.Controls.Add(btnCreateTemplateName);
            groupBox2.Controls.Add(label31);
            groupBox2.Controls.Add(txtTamplateName);
            groupBox2.Controls.Add(label30);
            groupBox2.Controls.Add(RadioButtonNew);
            groupBox2.Controls.Add(label27);
            groupBox2.Controls.Add(RadioButtonExisting);
            groupBox2.Controls.Add(cmbTemplate);
            groupBox2.Location = new System.Drawing.Point(5, 64);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(259, 112);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Template Settings";
            // 
            // label39
            // 
            label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label39.ForeColor = System.Drawing.Color.Red;
            label39.Location = new System.Drawing.Point(-2, 42);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(10, 13);
            label39.TabIndex = 68;
            label39.Text = "*";
            label39.Visible = false;
            // 
            // label32
            // 
            label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label32.ForeColor = System.Drawing.Color.Red;
            label32.Location = new System.Drawing.Point(-2, 65);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(10, 13);
            label32.TabIndex = 67;
            label32.Text = "*";
            label32.Visible = false;
            // 
            // btnCreateTemplateName
            // 
            btnCreateTemplateName.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnCreateTemplateName.Location = new System.Drawing.Point(5, 86);
            btnCreateTemplateName.Name = "btnCreateTemplateName";
            btnCreateTemplateName.Size = new System.Drawing.Size(248, 25);
            btnCreateTemplateName.TabIndex = 5;
            btnCreateTemplateName.Text = "Create Template";
            btnCreateTemplateName.UseVisualStyleBackColor = true;
            btnCreateTemplateName.Click += new System.EventHandler(this.btnCreateTemplateName_Click);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label31.Location = new System.Drawing.Point(7, 65);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(113, 14);
            label31.TabIndex = 37;
            label31.Text = "Template Name :";
            // 
            // txtTamplateName
            // 
            txtTamplateName.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtTamplateName.Location = new System.Drawing.Point(123, 62);
            txtTamplateName.Name = "txtTamplateName";
            txtTamplateName.Size = new System.Drawing.Size(130, 22);
            txtTamplateName.TabIndex = 4;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label30.Location = new System.Drawing.Point(7, 23);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(73, 14);
            label30.TabIndex = 33;
            label30.Text = "Template :";
            // 
            // RadioButtonNew
            // 
            RadioButtonNew.AutoSize = true;
            RadioButtonNew.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            RadioButtonNew.Location = new System.Drawing.Point(176, 19);
            RadioButtonNew.Name = "RadioButtonNew";
            RadioButtonNew.Size = new System.Drawing.Size(57, 18);
            RadioButtonNew.TabIndex = 2;
            RadioButtonNew.TabStop = true;
            RadioButtonNew.Text = "New ";
            RadioButtonNew.UseVisualStyleBackColor = true;
            RadioButtonNew.CheckedChanged += new System.EventHandler(this.RadioButtonNew_CheckedChanged);
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label27.Location = new System.Drawing.Point(7, 41);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(73, 14);
            label27.TabIndex = 28;
            label27.Text = "Template :";
            // 
            // RadioButtonExisting
            // 
            RadioButtonExisting.AutoSize = true;
            RadioButtonExisting.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            RadioButtonExisting.Location = new System.Drawing.Point(86, 19);
            RadioButtonExisting.Name = "RadioButtonExisting";
            RadioButtonExisting.Size = new System.Drawing.Size(74, 18);
            RadioButtonExisting.TabIndex = 1;
            RadioButtonExisting.TabStop = true;
            RadioButtonExisting.Text = "Existing";
            RadioButtonExisting.UseVisualStyleBackColor = true;
            RadioButtonExisting.CheckedChanged += new System.EventHandler(this.RadioButtonExisting_CheckedChanged);
            // 
            // cmbTemplate
            // 
            cmbTemplate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbTemplate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTemplate.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmbTemplate.FormattingEnabled = true;
            cmbTemplate.Location = new System.Drawing.Point(81, 38);
            cmbTemplate.Name = "cmbTemplate";
            cmbTemplate.Size = new System.Drawing.Size(172, 22);
            cmbTemplate.TabIndex = 3;
            cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label24.Location = new System.Drawing.Point(5, 312);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(67, 16);
            label24.TabIndex = 27;
            label24.Text = "Source :";
            // 
            // rbtFolder
            // 
            rbtFolder.AutoSize = true;
            rbtFolder.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            rbtFolder.Location = new System.Drawing.Point(169, 313);
            rbtFolder.Name = "rbtFolder";
            rbtFolder.Size = new System.Drawing.Size(64, 18);
            rbtFolder.TabIndex = 7;
            rbtFolder.TabStop = true;
            rbtFolder.Text = "Folder";
            rbtFolder.UseVisualStyleBackColor = true;
            rbtFolder.Visible = false;
            rbtFolder.CheckedChanged += new System.EventHandler(this.rbtFolder_CheckedChanged);
            // 
            // btnSelectScanImagesFolder
            // 
            btnSelectScanImagesFolder.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnSelectScanImagesFolder.Location = new System.Drawing.Point(5, 333);
            btnSelectScanImagesFolder.Name = "btnSelectScanImagesFolder";
            btnSelectScanImagesFolder.Size = new System.Drawing.Size(258, 25);
            btnSelectScanImagesFolder.TabIndex = 0;
            btnSelectScanImagesFolder.Text = "Select Scan Images Folder";
            btnSelectScanImagesFolder.UseVisualStyleBackColor = true;
            btnSelectScanImagesFolder.Visible = false;
            btnSelectScanImagesFolder.Click += new System.EventHandler(this.btnSelectScanImagesFolder_Click);
            // 
            // GrpScannerSetting
            // 
            GrpScannerSetting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            GrpScannerSetting.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            GrpScannerSetting.Controls.Add(chkAutoCrop);
            GrpScannerSetting.Controls.Add(label33);
            GrpScannerSetting.Controls.Add(GrpCropMark);
            GrpScannerSetting.Controls.Add(chkColorDropOur);
            GrpScannerSetting.Controls.Add(chkCropOut);
            GrpScannerSetting.Controls.Add(label21);
            GrpScannerSetting.Controls.Add(btnScanImg);
            GrpScannerSetting.Controls.Add(rbtnTWain);
            GrpScannerSetting.Controls.Add(chkDeskw);
            GrpScannerSetting.Controls.Add(cmbScanName);
            GrpScannerSetting.Controls.Add(chkADF);
            GrpScannerSetting.Controls.Add(rbtnWIA);
            GrpScannerSetting.Controls.Add(label2);
            GrpScannerSetting.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            GrpScannerSetting.Location = new System.Drawing.Point(6, 331);
            GrpScannerSetting.Name = "GrpScannerSetting";
            GrpScannerSetting.Size = new System.Drawing.Size(258, 204);
            GrpScannerSetting.TabIndex = 8;
            GrpScannerSetting.TabStop = false;
            GrpScannerSetting.Text = "Scanner Settings";
            GrpScannerSetting.Visible = false;
            // 
            // chkAutoCrop
            // 
            chkAutoCrop.AutoSize = true;
            chkAutoCrop.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkAutoCrop.Location = new System.Drawing.Point(70, 19);
            chkAutoCrop.Name = "chkAutoCrop";
            chkAutoCrop.Size = new System.Drawing.Size(93, 20);
            chkAutoCrop.TabIndex = 2;
            chkAutoCrop.Text = "Auto Crop";
            chkAutoCrop.UseVisualStyleBackColor = true;
            chkAutoCrop.CheckedChanged += new System.EventHandler(this.chkAutoCrop_CheckedChanged);
            // 
            // label33
            // 
            label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label33.ForeColor = System.Drawing.Color.Red;
            label33.Location = new System.Drawing.Point(1, 62);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(10, 13);
            label33.TabIndex = 68;
            label33.Text = "*";
            // 
            // GrpCropMark
            // 
            GrpCropMark.Controls.Add(label35);
            GrpCropMark.Controls.Add(label34);
            GrpCropMark.Controls.Add(txtY);
            GrpCropMark.Controls.Add(label28);
            GrpCropMark.Controls.Add(txtX);
            GrpCropMark.Controls.Add(label29);
            GrpCropMark.Location = new System.Drawing.Point(9, 133);
            GrpCropMark.Name = "GrpCropMark";
            GrpCropMark.Size = new System.Drawing.Size(238, 43);
            GrpCropMark.TabIndex = 9;
            GrpCropMark.TabStop = false;
            GrpCropMark.Text = "Crop Mark";
            // 
            // label35
            // 
            label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label35.ForeColor = System.Drawing.Color.Red;
            label35.Location = new System.Drawing.Point(-3, 24);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(10, 13);
            label35.TabIndex = 70;
            label35.Text = "*";
            label35.Visible = false;
            // 
            // label34
            // 
            label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label34.ForeColor = System.Drawing.Color.Red;
            label34.Location = new System.Drawing.Point(109, 24);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(10, 13);
            label34.TabIndex = 69;
            label34.Text = "*";
            label34.Visible = false;
            // 
            // txtY
            // 
            txtY.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtY.Location = new System.Drawing.Point(148, 20);
            txtY.Name = "txtY";
            txtY.Size = new System.Drawing.Size(75, 22);
            txtY.TabIndex = 1;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label28.Location = new System.Drawing.Point(119, 23);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(27, 14);
            label28.TabIndex = 34;
            label28.Text = "Y : ";
            // 
            // txtX
            // 
            txtX.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtX.Location = new System.Drawing.Point(36, 19);
            txtX.Name = "txtX";
            txtX.Size = new System.Drawing.Size(71, 22);
            txtX.TabIndex = 0;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label29.Location = new System.Drawing.Point(6, 23);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(28, 14);
            label29.TabIndex = 26;
            label29.Text = "X : ";
            // 
            // chkColorDropOur
            // 
            chkColorDropOur.AutoSize = true;
            chkColorDropOur.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkColorDropOur.Location = new System.Drawing.Point(98, 102);
            chkColorDropOur.Name = "chkColorDropOur";
            chkColorDropOur.Size = new System.Drawing.Size(81, 32);
            chkColorDropOur.TabIndex = 7;
            chkColorDropOur.Text = "   Color\r\n Dropout";
            chkColorDropOur.UseVisualStyleBackColor = true;
            // 
            // chkCropOut
            // 
            chkCropOut.AutoSize = true;
            chkCropOut.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkCropOut.Location = new System.Drawing.Point(11, 109);
            chkCropOut.Name = "chkCropOut";
            chkCropOut.Size = new System.Drawing.Size(83, 18);
            chkCropOut.TabIndex = 6;
            chkCropOut.Text = "Crop Out";
            chkCropOut.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label21.Location = new System.Drawing.Point(6, 42);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(116, 14);
            label21.TabIndex = 21;
            label21.Text = "Scanner Driver :";
            // 
            // btnScanImg
            // 
            btnScanImg.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnScanImg.Location = new System.Drawing.Point(5, 177);
            btnScanImg.Name = "btnScanImg";
            btnScanImg.Size = new System.Drawing.Size(247, 25);
            btnScanImg.TabIndex = 10;
            btnScanImg.Text = "Scan Image";
            btnScanImg.UseVisualStyleBackColor = true;
            btnScanImg.Click += new System.EventHandler(this.btnScanImg_Click);
            // 
            // rbtnTWain
            // 
            rbtnTWain.AutoSize = true;
            rbtnTWain.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            rbtnTWain.Location = new System.Drawing.Point(186, 40);
            rbtnTWain.Name = "rbtnTWain";
            rbtnTWain.Size = new System.Drawing.Size(67, 18);
            rbtnTWain.TabIndex = 4;
            rbtnTWain.TabStop = true;
            rbtnTWain.Text = "TWAIN";
            rbtnTWain.UseVisualStyleBackColor = true;
            rbtnTWain.CheckedChanged += new System.EventHandler(this.rbtnTWain_CheckedChanged);
            // 
            // chkDeskw
            // 
            chkDeskw.AutoSize = true;
            chkDeskw.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkDeskw.Location = new System.Drawing.Point(182, 109);
            chkDeskw.Name = "chkDeskw";
            chkDeskw.Size = new System.Drawing.Size(76, 18);
            chkDeskw.TabIndex = 8;
            chkDeskw.Text = "Deskew";
            chkDeskw.UseVisualStyleBackColor = true;
            // 
            // cmbScanName
            // 
            cmbScanName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbScanName.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmbScanName.FormattingEnabled = true;
            cmbScanName.Location = new System.Drawing.Point(7, 79);
            cmbScanName.Name = "cmbScanName";
            cmbScanName.Size = new System.Drawing.Size(246, 22);
            cmbScanName.TabIndex = 5;
            cmbScanName.SelectedIndexChanged += new System.EventHandler(this.cmbScanName_SelectedIndexChanged);
            // 
            // chkADF
            // 
            chkADF.AutoSize = true;
            chkADF.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkADF.Location = new System.Drawing.Point(9, 21);
            chkADF.Name = "chkADF";
            chkADF.Size = new System.Drawing.Size(50, 18);
            chkADF.TabIndex = 1;
            chkADF.Text = "ADF";
            chkADF.UseVisualStyleBackColor = true;
            // 
            // rbtnWIA
            // 
            rbtnWIA.AutoSize = true;
            rbtnWIA.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            rbtnWIA.Location = new System.Drawing.Point(122, 40);
            rbtnWIA.Name = "rbtnWIA";
            rbtnWIA.Size = new System.Drawing.Size(51, 18);
            rbtnWIA.TabIndex = 3;
            rbtnWIA.TabStop = true;
            rbtnWIA.Text = "WIA";
            rbtnWIA.UseVisualStyleBackColor = true;
            rbtnWIA.CheckedChanged += new System.EventHandler(this.rbtnWIA_CheckedChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label2.Location = new System.Drawing.Point(11, 61);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(112, 14);
            label2.TabIndex = 3;
            label2.Text = "Scanner Name :";
            // 
            // rbtScanner
            // 
            rbtScanner.AutoSize = true;
            rbtScanner.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            rbtScanner.Location = new System.Drawing.Point(79, 313);
            rbtScanner.Name = "rbtScanner";
            rbtScanner.Size = new System.Drawing.Size(76, 18);
            rbtScanner.TabIndex = 6;
            rbtScanner.TabStop = true;
            rbtScanner.Text = "Scanner";
            rbtScanner.UseVisualStyleBackColor = true;
            rbtScanner.CheckedChanged += new System.EventHandler(this.rbtScanner_CheckedChanged);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label12.Location = new System.Drawing.Point(7, 18);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(70, 14);
            label12.TabIndex = 18;
            label12.Text = "Institute :";
            // 
            // gbExamDetails
            // 
            gbExamDetails.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            gbExamDetails.Controls.Add(txtNoOfSection);
            gbExamDetails.Controls.Add(label17);
            gbExamDetails.Controls.Add(txtNegMarking);
            gbExamDetails.Controls.Add(label16);
            gbExamDetails.Controls.Add(txtTotMark);
            gbExamDetails.Controls.Add(label15);
            gbExamDetails.Controls.Add(txtOptPerQue);
            gbExamDetails.Controls.Add(label14);
            gbExamDetails.Controls.Add(txtNoOfQue);
            gbExamDetails.Controls.Add(label13);
            gbExamDetails.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            gbExamDetails.Location = new System.Drawing.Point(4, 222);
            gbExamDetails.Name = "gbExamDetails";
            gbExamDetails.Size = new System.Drawing.Size(262, 91);
            gbExamDetails.TabIndex = 5;
            gbExamDetails.TabStop = false;
            gbExamDetails.Text = "Exam Details";
            // 
            // txtNoOfSection
            // 
            txtNoOfSection.Enabled = false;
            txtNoOfSection.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtNoOfSection.Location = new System.Drawing.Point(209, 65);
            txtNoOfSection.Name = "txtNoOfSection";
            txtNoOfSection.ReadOnly = true;
            txtNoOfSection.Size = new System.Drawing.Size(50, 22);
            txtNoOfSection.TabIndex = 4;
            txtNoOfSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label17.Location = new System.Drawing.Point(144, 68);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(69, 14);
            label17.TabIndex = 8;
            label17.Text = "Tot. Sec. :";
            // 
            // txtNegMarking
            // 
            txtNegMarking.Enabled = false;
            txtNegMarking.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtNegMarking.Location = new System.Drawing.Point(98, 62);
            txtNegMarking.Name = "txtNegMarking";
            txtNegMarking.ReadOnly = true;
            txtNegMarking.Size = new System.Drawing.Size(45, 22);
            txtNegMarking.TabIndex = 3;
            txtNegMarking.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label16.Location = new System.Drawing.Point(0, 65);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(98, 14);
            label16.TabIndex = 6;
            label16.Text = "Neg. Marking :";
            // 
            // txtTotMark
            // 
            txtTotMark.Enabled = false;
            txtTotMark.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtTotMark.Location = new System.Drawing.Point(194, 39);
            txtTotMark.Name = "txtTotMark";
            txtTotMark.ReadOnly = true;
            txtTotMark.Size = new System.Drawing.Size(65, 22);
            txtTotMark.TabIndex = 2;
            txtTotMark.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label15.Location = new System.Drawing.Point(113, 41);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(80, 14);
            label15.TabIndex = 4;
            label15.Text = "Tot. Marks :";
            // 
            // txtOptPerQue
            // 
            txtOptPerQue.Enabled = false;
            txtOptPerQue.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtOptPerQue.Location = new System.Drawing.Point(63, 38);
            txtOptPerQue.Name = "txtOptPerQue";
            txtOptPerQue.ReadOnly = true;
            txtOptPerQue.Size = new System.Drawing.Size(50, 22);
            txtOptPerQue.TabIndex = 1;
            txtOptPerQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label14.Location = new System.Drawing.Point(1, 41);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(65, 14);
            label14.TabIndex = 2;
            label14.Text = "Options :";
            // 
            // txtNoOfQue
            // 
            txtNoOfQue.Enabled = false;
            txtNoOfQue.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtNoOfQue.Location = new System.Drawing.Point(100, 15);
            txtNoOfQue.Name = "txtNoOfQue";
            txtNoOfQue.ReadOnly = true;
            txtNoOfQue.Size = new System.Drawing.Size(159, 22);
            txtNoOfQue.TabIndex = 0;
            txtNoOfQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label13.Location = new System.Drawing.Point(3, 18);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(98, 14);
            label13.TabIndex = 0;
            label13.Text = "No. of Ques.  :";
            // 
            // cmbInstitute
            // 
            cmbInstitute.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbInstitute.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbInstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbInstitute.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmbInstitute.FormattingEnabled = true;
            cmbInstitute.Location = new System.Drawing.Point(79, 15);
            cmbInstitute.Name = "cmbInstitute";
            cmbInstitute.Size = new System.Drawing.Size(187, 22);
            cmbInstitute.TabIndex = 0;
            cmbInstitute.Visible = false;
            cmbInstitute.SelectedIndexChanged += new System.EventHandler(this.cmbInstitute_SelectedIndexChanged);
            // 
            // chkUseMsgbx
            // 
            chkUseMsgbx.AutoSize = true;
            chkUseMsgbx.Enabled = false;
            chkUseMsgbx.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkUseMsgbx.Location = new System.Drawing.Point(10, 665);
            chkUseMsgbx.Name = "chkUseMsgbx";
            chkUseMsgbx.Size = new System.Drawing.Size(137, 18);
            chkUseMsgbx.TabIndex = 14;
            chkUseMsgbx.Text = "Use Message Box";
            chkUseMsgbx.UseVisualStyleBackColor = true;
            chkUseMsgbx.Visible = false;
            // 
            // chkEnonAbvAns
            // 
            chkEnonAbvAns.AutoSize = true;
            chkEnonAbvAns.Enabled = false;
            chkEnonAbvAns.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkEnonAbvAns.Location = new System.Drawing.Point(10, 648);
            chkEnonAbvAns.Name = "chkEnonAbvAns";
            chkEnonAbvAns.Size = new System.Drawing.Size(228, 18);
            chkEnonAbvAns.TabIndex = 12;
            chkEnonAbvAns.Text = "Set \"E\" as non of above answer";
            chkEnonAbvAns.UseVisualStyleBackColor = true;
            chkEnonAbvAns.Visible = false;
            // 
            // chkValFormNo
            // 
            chkValFormNo.AutoSize = true;
            chkValFormNo.Enabled = false;
            chkValFormNo.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            chkValFormNo.Location = new System.Drawing.Point(10, 631);
            chkValFormNo.Name = "chkValFormNo";
            chkValFormNo.Size = new System.Drawing.Size(173, 18);
            chkValFormNo.TabIndex = 8;
            chkValFormNo.Text = "Validate Phone Number";
            chkValFormNo.UseVisualStyleBackColor = true;
            // 
            // cmbExam
            // 
            cmbExam.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbExam.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbExam.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmbExam.FormattingEnabled = true;
            cmbExam.Location = new System.Drawing.Point(79, 40);
            cmbExam.Name = "cmbExam";
            cmbExam.Size = new System.Drawing.Size(187, 22);
            cmbExam.TabIndex = 1;
            cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label1.Location = new System.Drawing.Point(9, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 14);
            label1.TabIndex = 0;
            label1.Text = " Exam :";
            // 
            // SheetPortionTB
            // 
            SheetPortionTB.BackColor = System.Drawing.Color.Black;
            SheetPortionTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            SheetPortionTB.Cursor = System.Windows.Forms.Cursors.Arrow;
            SheetPortionTB.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            SheetPortionTB.ForeColor = System.Drawing.Color.White;
            SheetPortionTB.Location = new System.Drawing.Point(27, 216);
            SheetPortionTB.Name = "SheetPortionTB";
            SheetPortionTB.ReadOnly = true;
            SheetPortionTB.Size = new System.Drawing.Size(313, 19);
            SheetPortionTB.TabIndex = 26;
            SheetPortionTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // NextButton
            // 
            NextButton.BackColor = System.Drawing.Color.Black;
            NextButton.FlatAppearance.BorderSize = 0;
            NextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            NextButton.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            NextButton.ForeColor = System.Drawing.Color.White;
            NextButton.Location = new System.Drawing.Point(340, 210);
            NextButton.Name = "NextButton";
            NextButton.Size = new System.Drawing.Size(23, 25);
            NextButton.TabIndex = 10;
            NextButton.Text = ">";
            NextButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            NextButton.UseVisualStyleBackColor = false;
            NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // PrevButton
            // 
            PrevButton.BackColor = System.Drawing.Color.Black;
            PrevButton.FlatAppearance.BorderSize = 0;
            PrevButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            PrevButton.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            PrevButton.ForeColor = System.Drawing.Color.White;
            PrevButton.Location = new System.Drawing.Point(4, 210);
            PrevButton.Name = "PrevButton";
            PrevButton.Size = new System.Drawing.Size(23, 25);
            PrevButton.TabIndex = 9;
            PrevButton.Text = "<";
            PrevButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            PrevButton.UseVisualStyleBackColor = false;
            PrevButton.Click += new System.EventHandler(this.PrevButton_Click);
            // 
            // gbScanAnalysis
            // 
            gbScanAnalysis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            gbScanAnalysis.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            gbScanAnalysis.Controls.Add(txtBatch);
            gbScanAnalysis.Controls.Add(label6);
            gbScanAnalysis.Controls.Add(tableLayoutPanel3);
            gbScanAnalysis.Controls.Add(panel1);
            gbScanAnalysis.Controls.Add(txtOMRBarCode);
            gbScanAnalysis.Controls.Add(label5);
            gbScanAnalysis.Controls.Add(txtMoNum);
            gbScanAnalysis.Controls.Add(label26);
            gbScanAnalysis.Controls.Add(txtSubCode);
            gbScanAnalysis.Controls.Add(SheetPortionTB);
            gbScanAnalysis.Controls.Add(label25);
            gbScanAnalysis.Controls.Add(label22);
            gbScanAnalysis.Controls.Add(NextButton);
            gbScanAnalysis.Controls.Add(PrevButton);
            gbScanAnalysis.Controls.Add(label18);
            gbScanAnalysis.Controls.Add(txtScannedBooklate);
            gbScanAnalysis.Controls.Add(label7);
            gbScanAnalysis.Controls.Add(OMRSheetPortionImage);
            gbScanAnalysis.Controls.Add(txtRollNo);
            gbScanAnalysis.Controls.Add(label4);
            gbScanAnalysis.Font = new System.Drawing.Font("Verdana", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            gbScanAnalysis.ForeColor = System.Drawing.Color.Black;
            gbScanAnalysis.Location = new System.Drawing.Point(910, 3);
            gbScanAnalysis.Name = "gbScanAnalysis";
            tableLayoutPanel1.SetRowSpan(gbScanAnalysis, 2);
            gbScanAnalysis.Size = new System.Drawing.Size(370, 633);
            gbScanAnalysis.TabIndex = 3;
            gbScanAnalysis.TabStop = false;
            gbScanAnalysis.Text = "Scan Analysis";
            // 
            // txtBatch
            // 
            txtBatch.Enabled = false;
            txtBatch.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtBatch.Location = new System.Drawing.Point(264, 66);
            txtBatch.Name = "txtBatch";
            txtBatch.ReadOnly = true;
            txtBatch.Size = new System.Drawing.Size(97, 21);
            txtBatch.TabIndex = 2;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label6.Location = new System.Drawing.Point(213, 69);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(44, 15);
            label6.TabIndex = 5;
            label6.Text = "Batch :";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            tableLayoutPanel3.Controls.Add(gbOverAllMark, 0, 0);
            tableLayoutPanel3.Location = new System.Drawing.Point(1, 533);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            tableLayoutPanel3.Size = new System.Drawing.Size(367, 100);
            tableLayoutPanel3.TabIndex = 5;
            // 
            // gbOverAllMark
            // 
            gbOverAllMark.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gbOverAllMark.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            gbOverAllMark.Controls.Add(label40);
            gbOverAllMark.Controls.Add(txtTotalMultiAttemptMarks);
            gbOverAllMark.Controls.Add(label38);
            gbOverAllMark.Controls.Add(txtPer);
            gbOverAllMark.Controls.Add(label11);
            gbOverAllMark.Controls.Add(label10);
            gbOverAllMark.Controls.Add(label20);
            gbOverAllMark.Controls.Add(txtFinalMark);
            gbOverAllMark.Controls.Add(txtNagMark);
            gbOverAllMark.Controls.Add(txtPosMark);
            gbOverAllMark.Controls.Add(label9);
            gbOverAllMark.Controls.Add(txtMA);
            gbOverAllMark.Controls.Add(label8);
            gbOverAllMark.Controls.Add(txtNA);
            gbOverAllMark.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            gbOverAllMark.Location = new System.Drawing.Point(3, 4);
            gbOverAllMark.Name = "gbOverAllMark";
            gbOverAllMark.Size = new System.Drawing.Size(361, 93);
            gbOverAllMark.TabIndex = 5;
            gbOverAllMark.TabStop = false;
            gbOverAllMark.Text = "Overall Marking";
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label40.Location = new System.Drawing.Point(238, 46);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(65, 15);
            label40.TabIndex = 16;
            label40.Text = "M.A. Marks";
            // 
            // txtTotalMultiAttemptMarks
            // 
            txtTotalMultiAttemptMarks.Enabled = false;
            txtTotalMultiAttemptMarks.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtTotalMultiAttemptMarks.Location = new System.Drawing.Point(304, 43);
            txtTotalMultiAttemptMarks.Name = "txtTotalMultiAttemptMarks";
            txtTotalMultiAttemptMarks.ReadOnly = true;
            txtTotalMultiAttemptMarks.Size = new System.Drawing.Size(51, 21);
            txtTotalMultiAttemptMarks.TabIndex = 15;
            txtTotalMultiAttemptMarks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label38.Location = new System.Drawing.Point(176, 71);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(70, 15);
            label38.TabIndex = 14;
            label38.Text = "Percentage";
            // 
            // txtPer
            // 
            txtPer.Enabled = false;
            txtPer.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtPer.Location = new System.Drawing.Point(274, 68);
            txtPer.Name = "txtPer";
            txtPer.ReadOnly = true;
            txtPer.Size = new System.Drawing.Size(81, 21);
            txtPer.TabIndex = 5;
            txtPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label11.Location = new System.Drawing.Point(121, 47);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(69, 15);
            label11.TabIndex = 10;
            label11.Text = "Neg. Marks";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label10.Location = new System.Drawing.Point(4, 46);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(68, 15);
            label10.TabIndex = 8;
            label10.Text = "Pos. Marks";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label20.Location = new System.Drawing.Point(4, 71);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(70, 15);
            label20.TabIndex = 12;
            label20.Text = "Final Marks";
            // 
            // txtFinalMark
            // 
            txtFinalMark.Enabled = false;
            txtFinalMark.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtFinalMark.Location = new System.Drawing.Point(91, 68);
            txtFinalMark.Name = "txtFinalMark";
            txtFinalMark.ReadOnly = true;
            txtFinalMark.Size = new System.Drawing.Size(81, 21);
            txtFinalMark.TabIndex = 4;
            txtFinalMark.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtNagMark
            // 
            txtNagMark.Enabled = false;
            txtNagMark.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtNagMark.Location = new System.Drawing.Point(190, 44);
            txtNagMark.Name = "txtNagMark";
            txtNagMark.ReadOnly = true;
            txtNagMark.Size = new System.Drawing.Size(48, 21);
            txtNagMark.TabIndex = 3;
            txtNagMark.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPosMark
            // 
            txtPosMark.Enabled = false;
            txtPosMark.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtPosMark.Location = new System.Drawing.Point(72, 44);
            txtPosMark.Name = "txtPosMark";
            txtPosMark.ReadOnly = true;
            txtPosMark.Size = new System.Drawing.Size(48, 21);
            txtPosMark.TabIndex = 2;
            txtPosMark.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label9.Location = new System.Drawing.Point(176, 23);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(87, 15);
            label9.TabIndex = 6;
            label9.Text = "Total M.A. Que.";
            // 
            // txtMA
            // 
            txtMA.Enabled = false;
            txtMA.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtMA.Location = new System.Drawing.Point(274, 20);
            txtMA.Name = "txtMA";
            txtMA.ReadOnly = true;
            txtMA.Size = new System.Drawing.Size(81, 21);
            txtMA.TabIndex = 1;
            txtMA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label8.Location = new System.Drawing.Point(4, 23);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(87, 15);
            label8.TabIndex = 4;
            label8.Text = "Total N.A. Que.";
            // 
            // txtNA
            // 
            txtNA.Enabled = false;
            txtNA.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtNA.Location = new System.Drawing.Point(91, 20);
            txtNA.Name = "txtNA";
            txtNA.ReadOnly = true;
            txtNA.Size = new System.Drawing.Size(81, 21);
            txtNA.TabIndex = 0;
            txtNA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Location = new System.Drawing.Point(5, 257);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(359, 275);
            panel1.TabIndex = 5;
            // 
            // txtOMRBarCode
            // 
            txtOMRBarCode.Enabled = false;
            txtOMRBarCode.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtOMRBarCode.Location = new System.Drawing.Point(91, 42);
            txtOMRBarCode.Name = "txtOMRBarCode";
            txtOMRBarCode.ReadOnly = true;
            txtOMRBarCode.Size = new System.Drawing.Size(270, 21);
            txtOMRBarCode.TabIndex = 31;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label5.Location = new System.Drawing.Point(4, 45);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(62, 15);
            label5.TabIndex = 32;
            label5.Text = "Barcode : ";
            // 
            // txtMoNum
            // 
            txtMoNum.Enabled = false;
            txtMoNum.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtMoNum.Location = new System.Drawing.Point(245, 90);
            txtMoNum.Name = "txtMoNum";
            txtMoNum.ReadOnly = true;
            txtMoNum.Size = new System.Drawing.Size(116, 21);
            txtMoNum.TabIndex = 29;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label26.Location = new System.Drawing.Point(145, 93);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(97, 15);
            label26.TabIndex = 30;
            label26.Text = "Mobile Number :";
            // 
            // txtSubCode
            // 
            txtSubCode.Enabled = false;
            txtSubCode.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtSubCode.Location = new System.Drawing.Point(91, 66);
            txtSubCode.Name = "txtSubCode";
            txtSubCode.ReadOnly = true;
            txtSubCode.Size = new System.Drawing.Size(116, 21);
            txtSubCode.TabIndex = 27;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label25.Location = new System.Drawing.Point(4, 70);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(87, 15);
            label25.TabIndex = 28;
            label25.Text = "Subject Code :";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label22.Location = new System.Drawing.Point(133, 113);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(105, 13);
            label22.TabIndex = 24;
            label22.Text = "Procced Image";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            label18.Location = new System.Drawing.Point(122, 239);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(121, 13);
            label18.TabIndex = 23;
            label18.Text = "Scanned Answers";
            // 
            // txtScannedBooklate
            // 
            txtScannedBooklate.Enabled = false;
            txtScannedBooklate.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtScannedBooklate.Location = new System.Drawing.Point(91, 90);
            txtScannedBooklate.Name = "txtScannedBooklate";
            txtScannedBooklate.ReadOnly = true;
            txtScannedBooklate.Size = new System.Drawing.Size(49, 21);
            txtScannedBooklate.TabIndex = 3;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label7.Location = new System.Drawing.Point(4, 93);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(74, 15);
            label7.TabIndex = 7;
            label7.Text = "Paper Type :";
            // 
            // OMRSheetPortionImage
            // 
            OMRSheetPortionImage.BackColor = System.Drawing.Color.Black;
            OMRSheetPortionImage.Location = new System.Drawing.Point(4, 129);
            OMRSheetPortionImage.Name = "OMRSheetPortionImage";
            OMRSheetPortionImage.Size = new System.Drawing.Size(359, 87);
            OMRSheetPortionImage.TabIndex = 24;
            // 
            // txtRollNo
            // 
            txtRollNo.Enabled = false;
            txtRollNo.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            txtRollNo.Location = new System.Drawing.Point(90, 18);
            txtRollNo.Name = "txtRollNo";
            txtRollNo.ReadOnly = true;
            txtRollNo.Size = new System.Drawing.Size(270, 21);
            txtRollNo.TabIndex = 0;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            label4.Location = new System.Drawing.Point(4, 21);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(83, 15);
            label4.TabIndex = 1;
            label4.Text = "Roll Number :";
            // 
            // bgScanScreen
            // 
            bgScanScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bgScanScreen.AutoSize = true;
            bgScanScreen.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            bgScanScreen.Controls.Add(pictureBox1);
            bgScanScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            bgScanScreen.Location = new System.Drawing.Point(279, 3);
            bgScanScreen.Name = "bgScanScreen";
            bgScanScreen.Size = new System.Drawing.Size(625, 597);
            bgScanScreen.TabIndex = 2;
            bgScanScreen.TabStop = false;
            bgScanScreen.Text = "Scanned Screen";
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBox1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            pictureBox1.Location = new System.Drawing.Point(3, 16);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(619, 581);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.Controls.Add(OMRsheetCountTitle, 0, 0);
            tableLayoutPanel2.Controls.Add(ImageCountableProgressbar, 2, 0);
            tableLayoutPanel2.Controls.Add(ImagesCount, 1, 0);
            tableLayoutPanel2.Location = new System.Drawing.Point(279, 606);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanel2.Size = new System.Drawing.Size(625, 30);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // OMRsheetCountTitle
            // 
            OMRsheetCountTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            OMRsheetCountTitle.AutoSize = true;
            OMRsheetCountTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            OMRsheetCountTitle.Location = new System.Drawing.Point(3, 6);
            OMRsheetCountTitle.Name = "OMRsheetCountTitle";
            OMRsheetCountTitle.Size = new System.Drawing.Size(203, 18);
            OMRsheetCountTitle.TabIndex = 1;
            OMRsheetCountTitle.Text = "Number of OMR Sheets : ";
            OMRsheetCountTitle.Visible = false;
            // 
            // ImageCountableProgressbar
            // 
            ImageCountableProgressbar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ImageCountableProgressbar.Location = new System.Drawing.Point(241, 3);
            ImageCountableProgressbar.Name = "ImageCountableProgressbar";
            ImageCountableProgressbar.Size = new System.Drawing.Size(381, 23);
            ImageCountableProgressbar.TabIndex = 3;
            ImageCountableProgressbar.Visible = false;
            // 
            // ImagesCount
            // 
            ImagesCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            ImagesCount.AutoSize = true;
            ImagesCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            ImagesCount.Location = new System.Drawing.Point(212, 6);
            ImagesCount.Name = "ImagesCount";
            ImagesCount.Size = new System.Drawing.Size(23, 18);
            ImagesCount.TabIndex = 2;
            ImagesCount.Text = "...";
            ImagesCount.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 1, 1);
            tableLayoutPanel1.Controls.Add(dbScanOMR, 0, 0);
            tableLayoutPanel1.Controls.Add(gbScanAnalysis, 2, 0);
            tableLayoutPanel1.Controls.Add(bgScanScreen, 1, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(-1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36f));
            tableLayoutPanel1.Size = new System.Drawing.Size(1283, 639);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // OMR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            // Not AutoSize: under Mono an AutoSize form with AutoScroll grows on every layout pass until X11 refuses it.
            this.AutoSize = false;
            this.ClientSize = new System.Drawing.Size(1284, 641);
            this.Controls.Add(tableLayoutPanel1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = FormName;
            this.Text = "Scanning";
            this.Load += new System.EventHandler(this.OMR_Load);
            dbScanOMR.ResumeLayout(false);
            dbScanOMR.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            GrpScannerSetting.ResumeLayout(false);
            GrpScannerSetting.PerformLayout();
            GrpCropMark.ResumeLayout(false);
            GrpCropMark.PerformLayout();
            gbExamDetails.ResumeLayout(false);
            gbExamDetails.PerformLayout();
            gbScanAnalysis.ResumeLayout(false);
            gbScanAnalysis.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            gbOverAllMark.ResumeLayout(false);
            gbOverAllMark.PerformLayout();
            bgScanScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
