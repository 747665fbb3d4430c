namespace CymeVan
{
    partial class QuestionBankGenerater
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionBankGenerater));
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.btnSetBltJumb = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbInstitute = new System.Windows.Forms.ComboBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbSection = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbBooklate = new System.Windows.Forms.ComboBox();
            this.gbExDt = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNoOfQue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOptPerQue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTotMarks = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNoOfSection = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFromQue = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtToQue = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTotQuePSection = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotMarkPerSection = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBooklate = new System.Windows.Forms.TextBox();
            this.gbExamSectionDetails = new System.Windows.Forms.GroupBox();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.btnSaveBltJumb = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.dgvGenExamQue = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelQuestionEdit = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSrlNo = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtQueNo = new System.Windows.Forms.TextBox();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.BoldButton = new System.Windows.Forms.Button();
            this.BtnItalic = new System.Windows.Forms.Button();
            this.BtnUnderline = new System.Windows.Forms.Button();
            this.StrikethroughButton = new System.Windows.Forms.Button();
            this.ForeColourButton = new System.Windows.Forms.Button();
            this.BackColorButton = new System.Windows.Forms.Button();
            this.AlignLeftButton = new System.Windows.Forms.Button();
            this.AlignCenterButton = new System.Windows.Forms.Button();
            this.AlignRightButton = new System.Windows.Forms.Button();
            this.JustifyButton = new System.Windows.Forms.Button();
            this.btnInsertImagee = new System.Windows.Forms.Button();
            this.TableButton = new System.Windows.Forms.Button();
            this.BtnCut = new System.Windows.Forms.Button();
            this.BtnCopy = new System.Windows.Forms.Button();
            this.BtnPaste = new System.Windows.Forms.Button();
            this.BtnUndo = new System.Windows.Forms.Button();
            this.BtnRedo = new System.Windows.Forms.Button();
            this.FontFamilyCombo = new System.Windows.Forms.ComboBox();
            this.FontSizeCombo = new System.Windows.Forms.ComboBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.QuestiondRichTextBox = new System.Windows.Forms.RichTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.BoldButton1 = new System.Windows.Forms.Button();
            this.BtnItalic1 = new System.Windows.Forms.Button();
            this.BtnUnderline1 = new System.Windows.Forms.Button();
            this.StrikethroughButton1 = new System.Windows.Forms.Button();
            this.ForeColourButton1 = new System.Windows.Forms.Button();
            this.BackColorButton1 = new System.Windows.Forms.Button();
            this.AlignLeftButton1 = new System.Windows.Forms.Button();
            this.AlignCenterButton1 = new System.Windows.Forms.Button();
            this.AlignRightButton1 = new System.Windows.Forms.Button();
            this.JustifyButton1 = new System.Windows.Forms.Button();
            this.btnInsertImagee1 = new System.Windows.Forms.Button();
            this.TableButton1 = new System.Windows.Forms.Button();
            this.BtnCut1 = new System.Windows.Forms.Button();
            this.BtnCopy1 = new System.Windows.Forms.Button();
            this.BtnPaste1 = new System.Windows.Forms.Button();
            this.BtnUndo1 = new System.Windows.Forms.Button();
            this.BtnRedo1 = new System.Windows.Forms.Button();
            this.FontFamilyCombo1 = new System.Windows.Forms.ComboBox();
            this.FontSizeCombo1 = new System.Windows.Forms.ComboBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.OptionsRichTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.dgvAnswerQue = new System.Windows.Forms.DataGridView();
            this.btnSaveQue = new System.Windows.Forms.Button();
            this.btnCloseQue = new System.Windows.Forms.Button();
            this.InsertTablePanel = new System.Windows.Forms.Panel();
            this.BtnCancelTop = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.rowsTextBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.columnsTextBox = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.BtnCancelBottom = new System.Windows.Forms.Button();
            this.InsertTablePanel1 = new System.Windows.Forms.Panel();
            this.BtnCancelTop1 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.rowsTextBox1 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.columnsTextBox1 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.BtnOk1 = new System.Windows.Forms.Button();
            this.BtnCancelBottom1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.gbExDt.SuspendLayout();
            this.gbExamSectionDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelQuestionEdit.SuspendLayout();
            this.InsertTablePanel.SuspendLayout();
            this.InsertTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenExamQue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerQue)).BeginInit();
            this.SuspendLayout();
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.UseCustomBackColor = true;
            this.metroLabel2.UseCustomForeColor = true;
            this.metroLabel2.UseStyleColors = true;
            this.metroLabel2.Location = new System.Drawing.Point(5, 5);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(179, 23);
            this.metroLabel2.TabIndex = 0;
            this.metroLabel2.Text = "QUESTION BANK";
            // 
            // btnSetBltJumb
            // 
            this.btnSetBltJumb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetBltJumb.UseVisualStyleBackColor = true;
            this.btnSetBltJumb.Visible = false;
            this.btnSetBltJumb.Location = new System.Drawing.Point(924, 29);
            this.btnSetBltJumb.Name = "btnSetBltJumb";
            this.btnSetBltJumb.Size = new System.Drawing.Size(185, 30);
            this.btnSetBltJumb.TabIndex = 1;
            this.btnSetBltJumb.Text = "Set Booklet Jumbling";
            this.btnSetBltJumb.Click += new System.EventHandler(this.btnSetBltJumb_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Location = new System.Drawing.Point(924, 29);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 30);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 85);
            this.label1.Name = "label1";
            this.label1.TabIndex = 3;
            this.label1.Text = "Institute :";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Red;
            this.label31.Location = new System.Drawing.Point(5, 87);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(10, 10);
            this.label31.TabIndex = 4;
            this.label31.Text = "*";
            // 
            // cmbInstitute
            // 
            this.cmbInstitute.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInstitute.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbInstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstitute.FormattingEnabled = true;
            this.cmbInstitute.Visible = false;
            this.cmbInstitute.Location = new System.Drawing.Point(77, 79);
            this.cmbInstitute.Name = "cmbInstitute";
            this.cmbInstitute.Size = new System.Drawing.Size(250, 23);
            this.cmbInstitute.TabIndex = 5;
            this.cmbInstitute.SelectedIndexChanged += new System.EventHandler(this.cmbInstitute_SelectedIndexChanged);
            // 
            // lblinstitute
            // 
            this.lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblinstitute.Visible = false;
            this.lblinstitute.Location = new System.Drawing.Point(78, 73);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(259, 35);
            this.lblinstitute.TabIndex = 6;
            this.lblinstitute.Text = "institute name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(343, 85);
            this.label2.Name = "label2";
            this.label2.TabIndex = 7;
            this.label2.Text = "Exam :";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.Location = new System.Drawing.Point(333, 86);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(10, 10);
            this.label32.TabIndex = 8;
            this.label32.Text = "*";
            // 
            // cmbExam
            // 
            this.cmbExam.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbExam.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Location = new System.Drawing.Point(394, 80);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(253, 23);
            this.cmbExam.TabIndex = 9;
            this.cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(662, 82);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "Sections :";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.Location = new System.Drawing.Point(652, 84);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(10, 10);
            this.label33.TabIndex = 11;
            this.label33.Text = "*";
            // 
            // cmbSection
            // 
            this.cmbSection.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbSection.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSection.FormattingEnabled = true;
            this.cmbSection.Location = new System.Drawing.Point(728, 79);
            this.cmbSection.Name = "cmbSection";
            this.cmbSection.Size = new System.Drawing.Size(180, 23);
            this.cmbSection.TabIndex = 12;
            this.cmbSection.SelectedIndexChanged += new System.EventHandler(this.cmbSection_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(920, 81);
            this.label19.Name = "label19";
            this.label19.TabIndex = 13;
            this.label19.Text = "Booklet :";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Red;
            this.label34.Location = new System.Drawing.Point(910, 83);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(10, 10);
            this.label34.TabIndex = 14;
            this.label34.Text = "*";
            // 
            // cmbBooklate
            // 
            this.cmbBooklate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBooklate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBooklate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBooklate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBooklate.FormattingEnabled = true;
            this.cmbBooklate.Location = new System.Drawing.Point(990, 78);
            this.cmbBooklate.Name = "cmbBooklate";
            this.cmbBooklate.Size = new System.Drawing.Size(82, 23);
            this.cmbBooklate.TabIndex = 15;
            this.cmbBooklate.SelectedIndexChanged += new System.EventHandler(this.cmbBooklate_SelectedIndexChanged);
            // 
            // gbExDt
            // 
            this.gbExDt.Controls.Add(this.label3);
            this.gbExDt.Controls.Add(this.txtNoOfQue);
            this.gbExDt.Controls.Add(this.label4);
            this.gbExDt.Controls.Add(this.txtOptPerQue);
            this.gbExDt.Controls.Add(this.label5);
            this.gbExDt.Controls.Add(this.txtTotMarks);
            this.gbExDt.Controls.Add(this.label7);
            this.gbExDt.Controls.Add(this.txtNegative);
            this.gbExDt.Controls.Add(this.label8);
            this.gbExDt.Controls.Add(this.txtNoOfSection);
            this.gbExDt.Controls.Add(this.label9);
            this.gbExDt.Controls.Add(this.txtFromQue);
            this.gbExDt.Controls.Add(this.label10);
            this.gbExDt.Controls.Add(this.txtToQue);
            this.gbExDt.Controls.Add(this.label11);
            this.gbExDt.Controls.Add(this.txtTotQuePSection);
            this.gbExDt.Controls.Add(this.label12);
            this.gbExDt.Controls.Add(this.txtTotMarkPerSection);
            this.gbExDt.Controls.Add(this.label14);
            this.gbExDt.Controls.Add(this.txtBooklate);
            this.gbExDt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbExDt.Location = new System.Drawing.Point(8, 111);
            this.gbExDt.Name = "gbExDt";
            this.gbExDt.Size = new System.Drawing.Size(1270, 79);
            this.gbExDt.TabIndex = 16;
            this.gbExDt.Text = "Exam Details";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 24);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "No. of Question :";
            // 
            // txtNoOfQue
            // 
            this.txtNoOfQue.Enabled = false;
            this.txtNoOfQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoOfQue.ReadOnly = true;
            this.txtNoOfQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNoOfQue.Location = new System.Drawing.Point(127, 22);
            this.txtNoOfQue.Name = "txtNoOfQue";
            this.txtNoOfQue.Size = new System.Drawing.Size(62, 21);
            this.txtNoOfQue.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(196, 23);
            this.label4.Name = "label4";
            this.label4.TabIndex = 2;
            this.label4.Text = "Options Per Question :";
            // 
            // txtOptPerQue
            // 
            this.txtOptPerQue.Enabled = false;
            this.txtOptPerQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOptPerQue.ReadOnly = true;
            this.txtOptPerQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtOptPerQue.Location = new System.Drawing.Point(341, 21);
            this.txtOptPerQue.Name = "txtOptPerQue";
            this.txtOptPerQue.Size = new System.Drawing.Size(62, 21);
            this.txtOptPerQue.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(414, 23);
            this.label5.Name = "label5";
            this.label5.TabIndex = 4;
            this.label5.Text = "Total Marks :";
            // 
            // txtTotMarks
            // 
            this.txtTotMarks.Enabled = false;
            this.txtTotMarks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotMarks.ReadOnly = true;
            this.txtTotMarks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTotMarks.Location = new System.Drawing.Point(599, 21);
            this.txtTotMarks.Name = "txtTotMarks";
            this.txtTotMarks.Size = new System.Drawing.Size(62, 21);
            this.txtTotMarks.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(677, 22);
            this.label7.Name = "label7";
            this.label7.TabIndex = 6;
            this.label7.Text = "Negative Marking :";
            // 
            // txtNegative
            // 
            this.txtNegative.Enabled = false;
            this.txtNegative.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNegative.ReadOnly = true;
            this.txtNegative.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNegative.Location = new System.Drawing.Point(840, 19);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(62, 21);
            this.txtNegative.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(918, 21);
            this.label8.Name = "label8";
            this.label8.TabIndex = 8;
            this.label8.Text = "No. of Sections :";
            // 
            // txtNoOfSection
            // 
            this.txtNoOfSection.Enabled = false;
            this.txtNoOfSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoOfSection.ReadOnly = true;
            this.txtNoOfSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNoOfSection.Location = new System.Drawing.Point(1026, 19);
            this.txtNoOfSection.Name = "txtNoOfSection";
            this.txtNoOfSection.Size = new System.Drawing.Size(62, 21);
            this.txtNoOfSection.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(16, 51);
            this.label9.Name = "label9";
            this.label9.TabIndex = 10;
            this.label9.Text = "From Question :";
            // 
            // txtFromQue
            // 
            this.txtFromQue.Enabled = false;
            this.txtFromQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFromQue.ReadOnly = true;
            this.txtFromQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFromQue.Location = new System.Drawing.Point(128, 49);
            this.txtFromQue.Name = "txtFromQue";
            this.txtFromQue.Size = new System.Drawing.Size(62, 21);
            this.txtFromQue.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(196, 47);
            this.label10.Name = "label10";
            this.label10.TabIndex = 12;
            this.label10.Text = "To Question :";
            // 
            // txtToQue
            // 
            this.txtToQue.Enabled = false;
            this.txtToQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtToQue.ReadOnly = true;
            this.txtToQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtToQue.Location = new System.Drawing.Point(341, 45);
            this.txtToQue.Name = "txtToQue";
            this.txtToQue.Size = new System.Drawing.Size(62, 21);
            this.txtToQue.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(414, 50);
            this.label11.Name = "label11";
            this.label11.TabIndex = 14;
            this.label11.Text = "Total Question Per Section :";
            // 
            // txtTotQuePSection
            // 
            this.txtTotQuePSection.Enabled = false;
            this.txtTotQuePSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotQuePSection.ReadOnly = true;
            this.txtTotQuePSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTotQuePSection.Location = new System.Drawing.Point(599, 48);
            this.txtTotQuePSection.Name = "txtTotQuePSection";
            this.txtTotQuePSection.Size = new System.Drawing.Size(62, 21);
            this.txtTotQuePSection.TabIndex = 15;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(677, 48);
            this.label12.Name = "label12";
            this.label12.TabIndex = 16;
            this.label12.Text = "Total Marks Per Section :";
            // 
            // txtTotMarkPerSection
            // 
            this.txtTotMarkPerSection.Enabled = false;
            this.txtTotMarkPerSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotMarkPerSection.ReadOnly = true;
            this.txtTotMarkPerSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTotMarkPerSection.Location = new System.Drawing.Point(840, 46);
            this.txtTotMarkPerSection.Name = "txtTotMarkPerSection";
            this.txtTotMarkPerSection.Size = new System.Drawing.Size(62, 21);
            this.txtTotMarkPerSection.TabIndex = 17;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(918, 47);
            this.label14.Name = "label14";
            this.label14.TabIndex = 18;
            this.label14.Text = "Booklet :";
            // 
            // txtBooklate
            // 
            this.txtBooklate.Enabled = false;
            this.txtBooklate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBooklate.ReadOnly = true;
            this.txtBooklate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBooklate.Location = new System.Drawing.Point(1026, 45);
            this.txtBooklate.Name = "txtBooklate";
            this.txtBooklate.Size = new System.Drawing.Size(62, 21);
            this.txtBooklate.TabIndex = 19;
            // 
            // gbExamSectionDetails
            // 
            this.gbExamSectionDetails.Controls.Add(this.metroLabel1);
            this.gbExamSectionDetails.Controls.Add(this.btnSaveBltJumb);
            this.gbExamSectionDetails.Controls.Add(this.btnImport);
            this.gbExamSectionDetails.Controls.Add(this.btnExport);
            this.gbExamSectionDetails.Controls.Add(this.dgvGenExamQue);
            this.gbExamSectionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbExamSectionDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbExamSectionDetails.Location = new System.Drawing.Point(8, 196);
            this.gbExamSectionDetails.Name = "gbExamSectionDetails";
            this.gbExamSectionDetails.Size = new System.Drawing.Size(1270, 400);
            this.gbExamSectionDetails.TabIndex = 17;
            this.gbExamSectionDetails.Text = "Questions Of Section";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel1.UseCustomBackColor = true;
            this.metroLabel1.UseCustomForeColor = true;
            this.metroLabel1.UseStyleColors = true;
            this.metroLabel1.Location = new System.Drawing.Point(6, 17);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(400, 19);
            this.metroLabel1.TabIndex = 0;
            this.metroLabel1.Text = "Click Edit to set the question, its options and the answer.";
            // 
            // btnSaveBltJumb
            // 
            this.btnSaveBltJumb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveBltJumb.UseVisualStyleBackColor = true;
            this.btnSaveBltJumb.Visible = false;
            this.btnSaveBltJumb.Location = new System.Drawing.Point(900, 14);
            this.btnSaveBltJumb.Name = "btnSaveBltJumb";
            this.btnSaveBltJumb.Size = new System.Drawing.Size(150, 25);
            this.btnSaveBltJumb.TabIndex = 1;
            this.btnSaveBltJumb.Text = "Save Jumbling";
            this.btnSaveBltJumb.Click += new System.EventHandler(this.btnSaveBltJumb_Click);
            // 
            // btnImport
            // 
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Visible = false;
            this.btnImport.Location = new System.Drawing.Point(1058, 14);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 25);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Location = new System.Drawing.Point(1164, 14);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 25);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // dgvGenExamQue
            // 
            this.dgvGenExamQue.AllowUserToAddRows = false;
            this.dgvGenExamQue.AllowUserToDeleteRows = false;
            this.dgvGenExamQue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGenExamQue.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvGenExamQue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGenExamQue.RowHeadersVisible = false;
            this.dgvGenExamQue.Location = new System.Drawing.Point(4, 42);
            this.dgvGenExamQue.Name = "dgvGenExamQue";
            this.dgvGenExamQue.Size = new System.Drawing.Size(1258, 350);
            this.dgvGenExamQue.TabIndex = 4;
            this.dgvGenExamQue.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGenExamQue_CellContentClick);
            this.dgvGenExamQue.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGenExamQue_CellValueChanged);
            this.dgvGenExamQue.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGenExamQue_DataError);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(511, 600);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(265, 61);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatus.Visible = false;
            this.lblStatus.Location = new System.Drawing.Point(3, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(259, 30);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Please Wait . . . Importing Data . . .";
            // 
            // progressBar1
            // 
            this.progressBar1.Visible = false;
            this.progressBar1.Location = new System.Drawing.Point(6, 33);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(253, 25);
            this.progressBar1.TabIndex = 0;
            // 
            // panelQuestionEdit
            // 
            this.panelQuestionEdit.Controls.Add(this.label13);
            this.panelQuestionEdit.Controls.Add(this.label15);
            this.panelQuestionEdit.Controls.Add(this.txtSrlNo);
            this.panelQuestionEdit.Controls.Add(this.label16);
            this.panelQuestionEdit.Controls.Add(this.txtQueNo);
            this.panelQuestionEdit.Controls.Add(this.btnClose1);
            this.panelQuestionEdit.Controls.Add(this.label17);
            this.panelQuestionEdit.Controls.Add(this.label35);
            this.panelQuestionEdit.Controls.Add(this.BoldButton);
            this.panelQuestionEdit.Controls.Add(this.BtnItalic);
            this.panelQuestionEdit.Controls.Add(this.BtnUnderline);
            this.panelQuestionEdit.Controls.Add(this.StrikethroughButton);
            this.panelQuestionEdit.Controls.Add(this.ForeColourButton);
            this.panelQuestionEdit.Controls.Add(this.BackColorButton);
            this.panelQuestionEdit.Controls.Add(this.AlignLeftButton);
            this.panelQuestionEdit.Controls.Add(this.AlignCenterButton);
            this.panelQuestionEdit.Controls.Add(this.AlignRightButton);
            this.panelQuestionEdit.Controls.Add(this.JustifyButton);
            this.panelQuestionEdit.Controls.Add(this.btnInsertImagee);
            this.panelQuestionEdit.Controls.Add(this.TableButton);
            this.panelQuestionEdit.Controls.Add(this.BtnCut);
            this.panelQuestionEdit.Controls.Add(this.BtnCopy);
            this.panelQuestionEdit.Controls.Add(this.BtnPaste);
            this.panelQuestionEdit.Controls.Add(this.BtnUndo);
            this.panelQuestionEdit.Controls.Add(this.BtnRedo);
            this.panelQuestionEdit.Controls.Add(this.FontFamilyCombo);
            this.panelQuestionEdit.Controls.Add(this.FontSizeCombo);
            this.panelQuestionEdit.Controls.Add(this.richTextBox3);
            this.panelQuestionEdit.Controls.Add(this.QuestiondRichTextBox);
            this.panelQuestionEdit.Controls.Add(this.label20);
            this.panelQuestionEdit.Controls.Add(this.label36);
            this.panelQuestionEdit.Controls.Add(this.BoldButton1);
            this.panelQuestionEdit.Controls.Add(this.BtnItalic1);
            this.panelQuestionEdit.Controls.Add(this.BtnUnderline1);
            this.panelQuestionEdit.Controls.Add(this.StrikethroughButton1);
            this.panelQuestionEdit.Controls.Add(this.ForeColourButton1);
            this.panelQuestionEdit.Controls.Add(this.BackColorButton1);
            this.panelQuestionEdit.Controls.Add(this.AlignLeftButton1);
            this.panelQuestionEdit.Controls.Add(this.AlignCenterButton1);
            this.panelQuestionEdit.Controls.Add(this.AlignRightButton1);
            this.panelQuestionEdit.Controls.Add(this.JustifyButton1);
            this.panelQuestionEdit.Controls.Add(this.btnInsertImagee1);
            this.panelQuestionEdit.Controls.Add(this.TableButton1);
            this.panelQuestionEdit.Controls.Add(this.BtnCut1);
            this.panelQuestionEdit.Controls.Add(this.BtnCopy1);
            this.panelQuestionEdit.Controls.Add(this.BtnPaste1);
            this.panelQuestionEdit.Controls.Add(this.BtnUndo1);
            this.panelQuestionEdit.Controls.Add(this.BtnRedo1);
            this.panelQuestionEdit.Controls.Add(this.FontFamilyCombo1);
            this.panelQuestionEdit.Controls.Add(this.FontSizeCombo1);
            this.panelQuestionEdit.Controls.Add(this.richTextBox1);
            this.panelQuestionEdit.Controls.Add(this.OptionsRichTextBox1);
            this.panelQuestionEdit.Controls.Add(this.label18);
            this.panelQuestionEdit.Controls.Add(this.label37);
            this.panelQuestionEdit.Controls.Add(this.dgvAnswerQue);
            this.panelQuestionEdit.Controls.Add(this.btnSaveQue);
            this.panelQuestionEdit.Controls.Add(this.btnCloseQue);
            this.panelQuestionEdit.Controls.Add(this.InsertTablePanel);
            this.panelQuestionEdit.Controls.Add(this.InsertTablePanel1);
            this.panelQuestionEdit.BackColor = System.Drawing.Color.White;
            this.panelQuestionEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelQuestionEdit.Visible = false;
            this.panelQuestionEdit.Location = new System.Drawing.Point(5, 5);
            this.panelQuestionEdit.Name = "panelQuestionEdit";
            this.panelQuestionEdit.Size = new System.Drawing.Size(790, 600);
            this.panelQuestionEdit.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(10, 10);
            this.label13.Name = "label13";
            this.label13.TabIndex = 0;
            this.label13.Text = "Edit Question";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(260, 12);
            this.label15.Name = "label15";
            this.label15.TabIndex = 1;
            this.label15.Text = "Sr. No. :";
            // 
            // txtSrlNo
            // 
            this.txtSrlNo.Enabled = false;
            this.txtSrlNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSrlNo.Location = new System.Drawing.Point(325, 9);
            this.txtSrlNo.Name = "txtSrlNo";
            this.txtSrlNo.Size = new System.Drawing.Size(60, 21);
            this.txtSrlNo.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(400, 12);
            this.label16.Name = "label16";
            this.label16.TabIndex = 3;
            this.label16.Text = "Question No. :";
            // 
            // txtQueNo
            // 
            this.txtQueNo.Enabled = false;
            this.txtQueNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtQueNo.Location = new System.Drawing.Point(495, 9);
            this.txtQueNo.Name = "txtQueNo";
            this.txtQueNo.Size = new System.Drawing.Size(60, 21);
            this.txtQueNo.TabIndex = 4;
            // 
            // btnClose1
            // 
            this.btnClose1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnClose1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose1.UseVisualStyleBackColor = true;
            this.btnClose1.Location = new System.Drawing.Point(752, 3);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(32, 26);
            this.btnClose1.TabIndex = 5;
            this.btnClose1.Text = "X";
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            this.btnClose1.MouseHover += new System.EventHandler(this.btnClose1_MouseHover);
            this.btnClose1.MouseLeave += new System.EventHandler(this.btnClose1_MouseLeave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(19, 51);
            this.label17.Name = "label17";
            this.label17.TabIndex = 6;
            this.label17.Text = "Question :";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.Location = new System.Drawing.Point(85, 51);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(10, 10);
            this.label35.TabIndex = 7;
            this.label35.Text = "*";
            // 
            // BoldButton
            // 
            this.BoldButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BoldButton.UseVisualStyleBackColor = true;
            this.BoldButton.Location = new System.Drawing.Point(104, 48);
            this.BoldButton.Name = "BoldButton";
            this.BoldButton.Size = new System.Drawing.Size(26, 26);
            this.BoldButton.TabIndex = 8;
            this.BoldButton.Text = "B";
            this.BoldButton.Click += new System.EventHandler(this.BoldButton_Click);
            // 
            // BtnItalic
            // 
            this.BtnItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnItalic.UseVisualStyleBackColor = true;
            this.BtnItalic.Location = new System.Drawing.Point(131, 48);
            this.BtnItalic.Name = "BtnItalic";
            this.BtnItalic.Size = new System.Drawing.Size(26, 26);
            this.BtnItalic.TabIndex = 9;
            this.BtnItalic.Text = "I";
            this.BtnItalic.Click += new System.EventHandler(this.BtnItalic_Click);
            // 
            // BtnUnderline
            // 
            this.BtnUnderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnUnderline.UseVisualStyleBackColor = true;
            this.BtnUnderline.Location = new System.Drawing.Point(158, 48);
            this.BtnUnderline.Name = "BtnUnderline";
            this.BtnUnderline.Size = new System.Drawing.Size(26, 26);
            this.BtnUnderline.TabIndex = 10;
            this.BtnUnderline.Text = "U";
            this.BtnUnderline.Click += new System.EventHandler(this.BtnUnderline_Click);
            // 
            // StrikethroughButton
            // 
            this.StrikethroughButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StrikethroughButton.UseVisualStyleBackColor = true;
            this.StrikethroughButton.Location = new System.Drawing.Point(185, 48);
            this.StrikethroughButton.Name = "StrikethroughButton";
            this.StrikethroughButton.Size = new System.Drawing.Size(26, 26);
            this.StrikethroughButton.TabIndex = 11;
            this.StrikethroughButton.Text = "S";
            this.StrikethroughButton.Click += new System.EventHandler(this.StrikethroughButton_Click_1);
            // 
            // ForeColourButton
            // 
            this.ForeColourButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColourButton.UseVisualStyleBackColor = true;
            this.ForeColourButton.Location = new System.Drawing.Point(212, 48);
            this.ForeColourButton.Name = "ForeColourButton";
            this.ForeColourButton.Size = new System.Drawing.Size(26, 26);
            this.ForeColourButton.TabIndex = 12;
            this.ForeColourButton.Text = "A";
            this.ForeColourButton.Click += new System.EventHandler(this.ForeColourButton_Click);
            // 
            // BackColorButton
            // 
            this.BackColorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackColorButton.UseVisualStyleBackColor = true;
            this.BackColorButton.Location = new System.Drawing.Point(239, 48);
            this.BackColorButton.Name = "BackColorButton";
            this.BackColorButton.Size = new System.Drawing.Size(26, 26);
            this.BackColorButton.TabIndex = 13;
            this.BackColorButton.Text = "Bg";
            this.BackColorButton.Click += new System.EventHandler(this.BackColorButton_Click);
            // 
            // AlignLeftButton
            // 
            this.AlignLeftButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignLeftButton.UseVisualStyleBackColor = true;
            this.AlignLeftButton.Location = new System.Drawing.Point(274, 48);
            this.AlignLeftButton.Name = "AlignLeftButton";
            this.AlignLeftButton.Size = new System.Drawing.Size(26, 26);
            this.AlignLeftButton.TabIndex = 14;
            this.AlignLeftButton.Text = "L";
            this.AlignLeftButton.Click += new System.EventHandler(this.AlignLeftButton_Click);
            // 
            // AlignCenterButton
            // 
            this.AlignCenterButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignCenterButton.UseVisualStyleBackColor = true;
            this.AlignCenterButton.Location = new System.Drawing.Point(301, 48);
            this.AlignCenterButton.Name = "AlignCenterButton";
            this.AlignCenterButton.Size = new System.Drawing.Size(26, 26);
            this.AlignCenterButton.TabIndex = 15;
            this.AlignCenterButton.Text = "C";
            this.AlignCenterButton.Click += new System.EventHandler(this.AlignCenterButton_Click);
            // 
            // AlignRightButton
            // 
            this.AlignRightButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignRightButton.UseVisualStyleBackColor = true;
            this.AlignRightButton.Location = new System.Drawing.Point(328, 48);
            this.AlignRightButton.Name = "AlignRightButton";
            this.AlignRightButton.Size = new System.Drawing.Size(26, 26);
            this.AlignRightButton.TabIndex = 16;
            this.AlignRightButton.Text = "R";
            this.AlignRightButton.Click += new System.EventHandler(this.AlignRightButton_Click);
            // 
            // JustifyButton
            // 
            this.JustifyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.JustifyButton.UseVisualStyleBackColor = true;
            this.JustifyButton.Location = new System.Drawing.Point(355, 48);
            this.JustifyButton.Name = "JustifyButton";
            this.JustifyButton.Size = new System.Drawing.Size(26, 26);
            this.JustifyButton.TabIndex = 17;
            this.JustifyButton.Text = "J";
            this.JustifyButton.Click += new System.EventHandler(this.JustifyButton_Click);
            // 
            // btnInsertImagee
            // 
            this.btnInsertImagee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsertImagee.UseVisualStyleBackColor = true;
            this.btnInsertImagee.Location = new System.Drawing.Point(382, 48);
            this.btnInsertImagee.Name = "btnInsertImagee";
            this.btnInsertImagee.Size = new System.Drawing.Size(26, 26);
            this.btnInsertImagee.TabIndex = 18;
            this.btnInsertImagee.Text = "Im";
            this.btnInsertImagee.Click += new System.EventHandler(this.btnInsertImagee_Click);
            // 
            // TableButton
            // 
            this.TableButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableButton.UseVisualStyleBackColor = true;
            this.TableButton.Location = new System.Drawing.Point(409, 48);
            this.TableButton.Name = "TableButton";
            this.TableButton.Size = new System.Drawing.Size(26, 26);
            this.TableButton.TabIndex = 19;
            this.TableButton.Text = "Tb";
            // 
            // BtnCut
            // 
            this.BtnCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCut.UseVisualStyleBackColor = true;
            this.BtnCut.Location = new System.Drawing.Point(444, 48);
            this.BtnCut.Name = "BtnCut";
            this.BtnCut.Size = new System.Drawing.Size(26, 26);
            this.BtnCut.TabIndex = 20;
            this.BtnCut.Text = "Ct";
            this.BtnCut.Click += new System.EventHandler(this.BtnCut_Click);
            // 
            // BtnCopy
            // 
            this.BtnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCopy.UseVisualStyleBackColor = true;
            this.BtnCopy.Location = new System.Drawing.Point(471, 48);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(26, 26);
            this.BtnCopy.TabIndex = 21;
            this.BtnCopy.Text = "Cp";
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // BtnPaste
            // 
            this.BtnPaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnPaste.UseVisualStyleBackColor = true;
            this.BtnPaste.Location = new System.Drawing.Point(498, 48);
            this.BtnPaste.Name = "BtnPaste";
            this.BtnPaste.Size = new System.Drawing.Size(26, 26);
            this.BtnPaste.TabIndex = 22;
            this.BtnPaste.Text = "Pa";
            this.BtnPaste.Click += new System.EventHandler(this.BtnPaste_Click);
            // 
            // BtnUndo
            // 
            this.BtnUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnUndo.UseVisualStyleBackColor = true;
            this.BtnUndo.Location = new System.Drawing.Point(525, 48);
            this.BtnUndo.Name = "BtnUndo";
            this.BtnUndo.Size = new System.Drawing.Size(26, 26);
            this.BtnUndo.TabIndex = 23;
            this.BtnUndo.Text = "Un";
            this.BtnUndo.Click += new System.EventHandler(this.BtnUndo_Click);
            // 
            // BtnRedo
            // 
            this.BtnRedo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnRedo.UseVisualStyleBackColor = true;
            this.BtnRedo.Location = new System.Drawing.Point(552, 48);
            this.BtnRedo.Name = "BtnRedo";
            this.BtnRedo.Size = new System.Drawing.Size(26, 26);
            this.BtnRedo.TabIndex = 24;
            this.BtnRedo.Text = "Re";
            this.BtnRedo.Click += new System.EventHandler(this.BtnRedo_Click);
            // 
            // FontFamilyCombo
            // 
            this.FontFamilyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontFamilyCombo.FormattingEnabled = true;
            this.FontFamilyCombo.Location = new System.Drawing.Point(587, 50);
            this.FontFamilyCombo.Name = "FontFamilyCombo";
            this.FontFamilyCombo.Size = new System.Drawing.Size(118, 23);
            this.FontFamilyCombo.TabIndex = 25;
            this.FontFamilyCombo.SelectedIndexChanged += new System.EventHandler(this.FontFamilyCombo_SelectedIndexChanged);
            // 
            // FontSizeCombo
            // 
            this.FontSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontSizeCombo.FormattingEnabled = true;
            this.FontSizeCombo.Location = new System.Drawing.Point(709, 50);
            this.FontSizeCombo.Name = "FontSizeCombo";
            this.FontSizeCombo.Size = new System.Drawing.Size(50, 23);
            this.FontSizeCombo.TabIndex = 26;
            this.FontSizeCombo.SelectedIndexChanged += new System.EventHandler(this.FontSizeCombo_SelectedIndexChanged_1);
            // 
            // richTextBox3
            // 
            this.richTextBox3.BackColor = System.Drawing.Color.Gainsboro;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.TabStop = false;
            this.richTextBox3.Location = new System.Drawing.Point(100, 45);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.Size = new System.Drawing.Size(680, 32);
            this.richTextBox3.TabIndex = 27;
            // 
            // QuestiondRichTextBox
            // 
            this.QuestiondRichTextBox.Font = new System.Drawing.Font("Calibri", 12F);
            this.QuestiondRichTextBox.Location = new System.Drawing.Point(100, 80);
            this.QuestiondRichTextBox.Name = "QuestiondRichTextBox";
            this.QuestiondRichTextBox.Size = new System.Drawing.Size(680, 150);
            this.QuestiondRichTextBox.TabIndex = 28;
            this.QuestiondRichTextBox.SelectionChanged += new System.EventHandler(this.QuestiondRichTextBox_SelectionChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(19, 242);
            this.label20.Name = "label20";
            this.label20.TabIndex = 29;
            this.label20.Text = "Options :";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Red;
            this.label36.Location = new System.Drawing.Point(85, 242);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(10, 10);
            this.label36.TabIndex = 30;
            this.label36.Text = "*";
            // 
            // BoldButton1
            // 
            this.BoldButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BoldButton1.UseVisualStyleBackColor = true;
            this.BoldButton1.Location = new System.Drawing.Point(104, 240);
            this.BoldButton1.Name = "BoldButton1";
            this.BoldButton1.Size = new System.Drawing.Size(26, 26);
            this.BoldButton1.TabIndex = 31;
            this.BoldButton1.Text = "B";
            this.BoldButton1.Click += new System.EventHandler(this.BoldButton1_Click);
            // 
            // BtnItalic1
            // 
            this.BtnItalic1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnItalic1.UseVisualStyleBackColor = true;
            this.BtnItalic1.Location = new System.Drawing.Point(131, 240);
            this.BtnItalic1.Name = "BtnItalic1";
            this.BtnItalic1.Size = new System.Drawing.Size(26, 26);
            this.BtnItalic1.TabIndex = 32;
            this.BtnItalic1.Text = "I";
            this.BtnItalic1.Click += new System.EventHandler(this.BtnItalic1_Click);
            // 
            // BtnUnderline1
            // 
            this.BtnUnderline1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnUnderline1.UseVisualStyleBackColor = true;
            this.BtnUnderline1.Location = new System.Drawing.Point(158, 240);
            this.BtnUnderline1.Name = "BtnUnderline1";
            this.BtnUnderline1.Size = new System.Drawing.Size(26, 26);
            this.BtnUnderline1.TabIndex = 33;
            this.BtnUnderline1.Text = "U";
            this.BtnUnderline1.Click += new System.EventHandler(this.BtnUnderline1_Click);
            // 
            // StrikethroughButton1
            // 
            this.StrikethroughButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StrikethroughButton1.UseVisualStyleBackColor = true;
            this.StrikethroughButton1.Location = new System.Drawing.Point(185, 240);
            this.StrikethroughButton1.Name = "StrikethroughButton1";
            this.StrikethroughButton1.Size = new System.Drawing.Size(26, 26);
            this.StrikethroughButton1.TabIndex = 34;
            this.StrikethroughButton1.Text = "S";
            this.StrikethroughButton1.Click += new System.EventHandler(this.StrikethroughButton1_Click);
            // 
            // ForeColourButton1
            // 
            this.ForeColourButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColourButton1.UseVisualStyleBackColor = true;
            this.ForeColourButton1.Location = new System.Drawing.Point(212, 240);
            this.ForeColourButton1.Name = "ForeColourButton1";
            this.ForeColourButton1.Size = new System.Drawing.Size(26, 26);
            this.ForeColourButton1.TabIndex = 35;
            this.ForeColourButton1.Text = "A";
            this.ForeColourButton1.Click += new System.EventHandler(this.ForeColourButton1_Click);
            // 
            // BackColorButton1
            // 
            this.BackColorButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackColorButton1.UseVisualStyleBackColor = true;
            this.BackColorButton1.Location = new System.Drawing.Point(239, 240);
            this.BackColorButton1.Name = "BackColorButton1";
            this.BackColorButton1.Size = new System.Drawing.Size(26, 26);
            this.BackColorButton1.TabIndex = 36;
            this.BackColorButton1.Text = "Bg";
            this.BackColorButton1.Click += new System.EventHandler(this.BackColorButton1_Click);
            // 
            // AlignLeftButton1
            // 
            this.AlignLeftButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignLeftButton1.UseVisualStyleBackColor = true;
            this.AlignLeftButton1.Location = new System.Drawing.Point(274, 240);
            this.AlignLeftButton1.Name = "AlignLeftButton1";
            this.AlignLeftButton1.Size = new System.Drawing.Size(26, 26);
            this.AlignLeftButton1.TabIndex = 37;
            this.AlignLeftButton1.Text = "L";
            this.AlignLeftButton1.Click += new System.EventHandler(this.AlignLeftButton1_Click);
            // 
            // AlignCenterButton1
            // 
            this.AlignCenterButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignCenterButton1.UseVisualStyleBackColor = true;
            this.AlignCenterButton1.Location = new System.Drawing.Point(301, 240);
            this.AlignCenterButton1.Name = "AlignCenterButton1";
            this.AlignCenterButton1.Size = new System.Drawing.Size(26, 26);
            this.AlignCenterButton1.TabIndex = 38;
            this.AlignCenterButton1.Text = "C";
            this.AlignCenterButton1.Click += new System.EventHandler(this.AlignCenterButton1_Click);
            // 
            // AlignRightButton1
            // 
            this.AlignRightButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlignRightButton1.UseVisualStyleBackColor = true;
            this.AlignRightButton1.Location = new System.Drawing.Point(328, 240);
            this.AlignRightButton1.Name = "AlignRightButton1";
            this.AlignRightButton1.Size = new System.Drawing.Size(26, 26);
            this.AlignRightButton1.TabIndex = 39;
            this.AlignRightButton1.Text = "R";
            this.AlignRightButton1.Click += new System.EventHandler(this.AlignRightButton1_Click);
            // 
            // JustifyButton1
            // 
            this.JustifyButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.JustifyButton1.UseVisualStyleBackColor = true;
            this.JustifyButton1.Location = new System.Drawing.Point(355, 240);
            this.JustifyButton1.Name = "JustifyButton1";
            this.JustifyButton1.Size = new System.Drawing.Size(26, 26);
            this.JustifyButton1.TabIndex = 40;
            this.JustifyButton1.Text = "J";
            this.JustifyButton1.Click += new System.EventHandler(this.JustifyButton1_Click);
            // 
            // btnInsertImagee1
            // 
            this.btnInsertImagee1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInsertImagee1.UseVisualStyleBackColor = true;
            this.btnInsertImagee1.Location = new System.Drawing.Point(382, 240);
            this.btnInsertImagee1.Name = "btnInsertImagee1";
            this.btnInsertImagee1.Size = new System.Drawing.Size(26, 26);
            this.btnInsertImagee1.TabIndex = 41;
            this.btnInsertImagee1.Text = "Im";
            this.btnInsertImagee1.Click += new System.EventHandler(this.btnInsertImagee1_Click);
            // 
            // TableButton1
            // 
            this.TableButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableButton1.UseVisualStyleBackColor = true;
            this.TableButton1.Location = new System.Drawing.Point(409, 240);
            this.TableButton1.Name = "TableButton1";
            this.TableButton1.Size = new System.Drawing.Size(26, 26);
            this.TableButton1.TabIndex = 42;
            this.TableButton1.Text = "Tb";
            // 
            // BtnCut1
            // 
            this.BtnCut1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCut1.UseVisualStyleBackColor = true;
            this.BtnCut1.Location = new System.Drawing.Point(444, 240);
            this.BtnCut1.Name = "BtnCut1";
            this.BtnCut1.Size = new System.Drawing.Size(26, 26);
            this.BtnCut1.TabIndex = 43;
            this.BtnCut1.Text = "Ct";
            this.BtnCut1.Click += new System.EventHandler(this.BtnCut1_Click);
            // 
            // BtnCopy1
            // 
            this.BtnCopy1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCopy1.UseVisualStyleBackColor = true;
            this.BtnCopy1.Location = new System.Drawing.Point(471, 240);
            this.BtnCopy1.Name = "BtnCopy1";
            this.BtnCopy1.Size = new System.Drawing.Size(26, 26);
            this.BtnCopy1.TabIndex = 44;
            this.BtnCopy1.Text = "Cp";
            this.BtnCopy1.Click += new System.EventHandler(this.BtnCopy1_Click);
            // 
            // BtnPaste1
            // 
            this.BtnPaste1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnPaste1.UseVisualStyleBackColor = true;
            this.BtnPaste1.Location = new System.Drawing.Point(498, 240);
            this.BtnPaste1.Name = "BtnPaste1";
            this.BtnPaste1.Size = new System.Drawing.Size(26, 26);
            this.BtnPaste1.TabIndex = 45;
            this.BtnPaste1.Text = "Pa";
            this.BtnPaste1.Click += new System.EventHandler(this.BtnPaste1_Click);
            // 
            // BtnUndo1
            // 
            this.BtnUndo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnUndo1.UseVisualStyleBackColor = true;
            this.BtnUndo1.Location = new System.Drawing.Point(525, 240);
            this.BtnUndo1.Name = "BtnUndo1";
            this.BtnUndo1.Size = new System.Drawing.Size(26, 26);
            this.BtnUndo1.TabIndex = 46;
            this.BtnUndo1.Text = "Un";
            this.BtnUndo1.Click += new System.EventHandler(this.BtnUndo1_Click);
            // 
            // BtnRedo1
            // 
            this.BtnRedo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnRedo1.UseVisualStyleBackColor = true;
            this.BtnRedo1.Location = new System.Drawing.Point(552, 240);
            this.BtnRedo1.Name = "BtnRedo1";
            this.BtnRedo1.Size = new System.Drawing.Size(26, 26);
            this.BtnRedo1.TabIndex = 47;
            this.BtnRedo1.Text = "Re";
            this.BtnRedo1.Click += new System.EventHandler(this.BtnRedo1_Click);
            // 
            // FontFamilyCombo1
            // 
            this.FontFamilyCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontFamilyCombo1.FormattingEnabled = true;
            this.FontFamilyCombo1.Location = new System.Drawing.Point(587, 242);
            this.FontFamilyCombo1.Name = "FontFamilyCombo1";
            this.FontFamilyCombo1.Size = new System.Drawing.Size(118, 23);
            this.FontFamilyCombo1.TabIndex = 48;
            this.FontFamilyCombo1.SelectedIndexChanged += new System.EventHandler(this.FontFamilyCombo1_SelectedIndexChanged);
            // 
            // FontSizeCombo1
            // 
            this.FontSizeCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontSizeCombo1.FormattingEnabled = true;
            this.FontSizeCombo1.Location = new System.Drawing.Point(709, 242);
            this.FontSizeCombo1.Name = "FontSizeCombo1";
            this.FontSizeCombo1.Size = new System.Drawing.Size(50, 23);
            this.FontSizeCombo1.TabIndex = 49;
            this.FontSizeCombo1.SelectedIndexChanged += new System.EventHandler(this.FontSizeCombo1_SelectedIndexChanged);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Location = new System.Drawing.Point(100, 237);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(680, 32);
            this.richTextBox1.TabIndex = 50;
            // 
            // OptionsRichTextBox1
            // 
            this.OptionsRichTextBox1.Font = new System.Drawing.Font("Calibri", 12F);
            this.OptionsRichTextBox1.Location = new System.Drawing.Point(100, 272);
            this.OptionsRichTextBox1.Name = "OptionsRichTextBox1";
            this.OptionsRichTextBox1.Size = new System.Drawing.Size(680, 150);
            this.OptionsRichTextBox1.TabIndex = 51;
            this.OptionsRichTextBox1.SelectionChanged += new System.EventHandler(this.OptionsRichTextBox1_SelectionChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(19, 431);
            this.label18.Name = "label18";
            this.label18.TabIndex = 52;
            this.label18.Text = "Answer :";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Red;
            this.label37.Location = new System.Drawing.Point(85, 431);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(10, 10);
            this.label37.TabIndex = 53;
            this.label37.Text = "*";
            // 
            // dgvAnswerQue
            // 
            this.dgvAnswerQue.AllowUserToAddRows = false;
            this.dgvAnswerQue.AllowUserToDeleteRows = false;
            this.dgvAnswerQue.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAnswerQue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswerQue.RowHeadersVisible = false;
            this.dgvAnswerQue.Location = new System.Drawing.Point(100, 430);
            this.dgvAnswerQue.Name = "dgvAnswerQue";
            this.dgvAnswerQue.Size = new System.Drawing.Size(680, 120);
            this.dgvAnswerQue.TabIndex = 54;
            this.dgvAnswerQue.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswerQue_CellContentClick);
            // 
            // btnSaveQue
            // 
            this.btnSaveQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveQue.UseVisualStyleBackColor = true;
            this.btnSaveQue.Location = new System.Drawing.Point(270, 561);
            this.btnSaveQue.Name = "btnSaveQue";
            this.btnSaveQue.Size = new System.Drawing.Size(100, 30);
            this.btnSaveQue.TabIndex = 55;
            this.btnSaveQue.Text = "Save";
            this.btnSaveQue.Click += new System.EventHandler(this.btnSaveQue_Click);
            // 
            // btnCloseQue
            // 
            this.btnCloseQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseQue.UseVisualStyleBackColor = true;
            this.btnCloseQue.Location = new System.Drawing.Point(377, 561);
            this.btnCloseQue.Name = "btnCloseQue";
            this.btnCloseQue.Size = new System.Drawing.Size(100, 30);
            this.btnCloseQue.TabIndex = 56;
            this.btnCloseQue.Text = "Close";
            this.btnCloseQue.Click += new System.EventHandler(this.btnCloseQue_Click);
            // 
            // InsertTablePanel
            // 
            this.InsertTablePanel.Controls.Add(this.BtnCancelTop);
            this.InsertTablePanel.Controls.Add(this.label22);
            this.InsertTablePanel.Controls.Add(this.richTextBox2);
            this.InsertTablePanel.Controls.Add(this.label29);
            this.InsertTablePanel.Controls.Add(this.label23);
            this.InsertTablePanel.Controls.Add(this.rowsTextBox);
            this.InsertTablePanel.Controls.Add(this.label24);
            this.InsertTablePanel.Controls.Add(this.columnsTextBox);
            this.InsertTablePanel.Controls.Add(this.label25);
            this.InsertTablePanel.Controls.Add(this.BtnOk);
            this.InsertTablePanel.Controls.Add(this.BtnCancelBottom);
            this.InsertTablePanel.BackColor = System.Drawing.SystemColors.Window;
            this.InsertTablePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InsertTablePanel.Visible = false;
            this.InsertTablePanel.Location = new System.Drawing.Point(300, 80);
            this.InsertTablePanel.Name = "InsertTablePanel";
            this.InsertTablePanel.Size = new System.Drawing.Size(240, 150);
            this.InsertTablePanel.TabIndex = 57;
            // 
            // BtnCancelTop
            // 
            this.BtnCancelTop.BackColor = System.Drawing.SystemColors.Window;
            this.BtnCancelTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancelTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCancelTop.UseVisualStyleBackColor = true;
            this.BtnCancelTop.Location = new System.Drawing.Point(205, 2);
            this.BtnCancelTop.Name = "BtnCancelTop";
            this.BtnCancelTop.Size = new System.Drawing.Size(30, 24);
            this.BtnCancelTop.TabIndex = 0;
            this.BtnCancelTop.Text = "X";
            this.BtnCancelTop.Click += new System.EventHandler(this.BtnCancelTop_Click);
            this.BtnCancelTop.MouseHover += new System.EventHandler(this.BtnCancelTop_MouseHover);
            this.BtnCancelTop.MouseLeave += new System.EventHandler(this.BtnCancelTop_MouseLeave);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Gainsboro;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(8, 6);
            this.label22.Name = "label22";
            this.label22.TabIndex = 1;
            this.label22.Text = "Insert Table";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.Color.Gainsboro;
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.TabStop = false;
            this.richTextBox2.Location = new System.Drawing.Point(0, 0);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(238, 28);
            this.richTextBox2.TabIndex = 2;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(10, 34);
            this.label29.Name = "label29";
            this.label29.TabIndex = 3;
            this.label29.Text = "Enter the number of rows and columns.";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(20, 60);
            this.label23.Name = "label23";
            this.label23.TabIndex = 4;
            this.label23.Text = "Rows :";
            // 
            // rowsTextBox
            // 
            this.rowsTextBox.Location = new System.Drawing.Point(110, 57);
            this.rowsTextBox.Name = "rowsTextBox";
            this.rowsTextBox.Size = new System.Drawing.Size(80, 21);
            this.rowsTextBox.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(20, 88);
            this.label24.Name = "label24";
            this.label24.TabIndex = 6;
            this.label24.Text = "Columns :";
            // 
            // columnsTextBox
            // 
            this.columnsTextBox.Location = new System.Drawing.Point(110, 85);
            this.columnsTextBox.Name = "columnsTextBox";
            this.columnsTextBox.Size = new System.Drawing.Size(80, 21);
            this.columnsTextBox.TabIndex = 7;
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Location = new System.Drawing.Point(5, 114);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(228, 2);
            this.label25.TabIndex = 8;
            // 
            // BtnOk
            // 
            this.BtnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Location = new System.Drawing.Point(40, 119);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 26);
            this.BtnOk.TabIndex = 9;
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancelBottom
            // 
            this.BtnCancelBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCancelBottom.UseVisualStyleBackColor = true;
            this.BtnCancelBottom.Location = new System.Drawing.Point(125, 119);
            this.BtnCancelBottom.Name = "BtnCancelBottom";
            this.BtnCancelBottom.Size = new System.Drawing.Size(75, 26);
            this.BtnCancelBottom.TabIndex = 10;
            this.BtnCancelBottom.Text = "Cancel";
            this.BtnCancelBottom.Click += new System.EventHandler(this.BtnCancelBottom_Click);
            // 
            // InsertTablePanel1
            // 
            this.InsertTablePanel1.Controls.Add(this.BtnCancelTop1);
            this.InsertTablePanel1.Controls.Add(this.label21);
            this.InsertTablePanel1.Controls.Add(this.richTextBox4);
            this.InsertTablePanel1.Controls.Add(this.label30);
            this.InsertTablePanel1.Controls.Add(this.label26);
            this.InsertTablePanel1.Controls.Add(this.rowsTextBox1);
            this.InsertTablePanel1.Controls.Add(this.label27);
            this.InsertTablePanel1.Controls.Add(this.columnsTextBox1);
            this.InsertTablePanel1.Controls.Add(this.label28);
            this.InsertTablePanel1.Controls.Add(this.BtnOk1);
            this.InsertTablePanel1.Controls.Add(this.BtnCancelBottom1);
            this.InsertTablePanel1.BackColor = System.Drawing.SystemColors.Window;
            this.InsertTablePanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InsertTablePanel1.Visible = false;
            this.InsertTablePanel1.Location = new System.Drawing.Point(300, 272);
            this.InsertTablePanel1.Name = "InsertTablePanel1";
            this.InsertTablePanel1.Size = new System.Drawing.Size(240, 150);
            this.InsertTablePanel1.TabIndex = 58;
            // 
            // BtnCancelTop1
            // 
            this.BtnCancelTop1.BackColor = System.Drawing.SystemColors.Window;
            this.BtnCancelTop1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCancelTop1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCancelTop1.UseVisualStyleBackColor = true;
            this.BtnCancelTop1.Location = new System.Drawing.Point(205, 2);
            this.BtnCancelTop1.Name = "BtnCancelTop1";
            this.BtnCancelTop1.Size = new System.Drawing.Size(30, 24);
            this.BtnCancelTop1.TabIndex = 0;
            this.BtnCancelTop1.Text = "X";
            this.BtnCancelTop1.Click += new System.EventHandler(this.BtnCancelTop1_Click);
            this.BtnCancelTop1.MouseHover += new System.EventHandler(this.BtnCancelTop1_MouseHover);
            this.BtnCancelTop1.MouseLeave += new System.EventHandler(this.BtnCancelTop1_MouseLeave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Gainsboro;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(8, 6);
            this.label21.Name = "label21";
            this.label21.TabIndex = 1;
            this.label21.Text = "Insert Table";
            // 
            // richTextBox4
            // 
            this.richTextBox4.BackColor = System.Drawing.Color.Gainsboro;
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.TabStop = false;
            this.richTextBox4.Location = new System.Drawing.Point(0, 0);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.Size = new System.Drawing.Size(238, 28);
            this.richTextBox4.TabIndex = 2;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(10, 34);
            this.label30.Name = "label30";
            this.label30.TabIndex = 3;
            this.label30.Text = "Enter the number of rows and columns.";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(20, 60);
            this.label26.Name = "label26";
            this.label26.TabIndex = 4;
            this.label26.Text = "Rows :";
            // 
            // rowsTextBox1
            // 
            this.rowsTextBox1.Location = new System.Drawing.Point(110, 57);
            this.rowsTextBox1.Name = "rowsTextBox1";
            this.rowsTextBox1.Size = new System.Drawing.Size(80, 21);
            this.rowsTextBox1.TabIndex = 5;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(20, 88);
            this.label27.Name = "label27";
            this.label27.TabIndex = 6;
            this.label27.Text = "Columns :";
            // 
            // columnsTextBox1
            // 
            this.columnsTextBox1.Location = new System.Drawing.Point(110, 85);
            this.columnsTextBox1.Name = "columnsTextBox1";
            this.columnsTextBox1.Size = new System.Drawing.Size(80, 21);
            this.columnsTextBox1.TabIndex = 7;
            // 
            // label28
            // 
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Location = new System.Drawing.Point(5, 114);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(228, 2);
            this.label28.TabIndex = 8;
            // 
            // BtnOk1
            // 
            this.BtnOk1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnOk1.UseVisualStyleBackColor = true;
            this.BtnOk1.Location = new System.Drawing.Point(40, 119);
            this.BtnOk1.Name = "BtnOk1";
            this.BtnOk1.Size = new System.Drawing.Size(75, 26);
            this.BtnOk1.TabIndex = 9;
            this.BtnOk1.Text = "OK";
            this.BtnOk1.Click += new System.EventHandler(this.BtnOk1_Click);
            // 
            // BtnCancelBottom1
            // 
            this.BtnCancelBottom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCancelBottom1.UseVisualStyleBackColor = true;
            this.BtnCancelBottom1.Location = new System.Drawing.Point(125, 119);
            this.BtnCancelBottom1.Name = "BtnCancelBottom1";
            this.BtnCancelBottom1.Size = new System.Drawing.Size(75, 26);
            this.BtnCancelBottom1.TabIndex = 10;
            this.BtnCancelBottom1.Text = "Cancel";
            this.BtnCancelBottom1.Click += new System.EventHandler(this.BtnCancelBottom1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // QuestionBankGenerater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1284, 665);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.btnSetBltJumb);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.cmbInstitute);
            this.Controls.Add(this.lblinstitute);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.cmbExam);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.cmbSection);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.cmbBooklate);
            this.Controls.Add(this.gbExDt);
            this.Controls.Add(this.gbExamSectionDetails);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelQuestionEdit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = FormName;
            this.Text = "Question Bank";
            this.Load += new System.EventHandler(this.QuestionBankGenerater_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenExamQue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerQue)).EndInit();
            this.InsertTablePanel1.ResumeLayout(false);
            this.InsertTablePanel1.PerformLayout();
            this.InsertTablePanel.ResumeLayout(false);
            this.InsertTablePanel.PerformLayout();
            this.panelQuestionEdit.ResumeLayout(false);
            this.panelQuestionEdit.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbExamSectionDetails.ResumeLayout(false);
            this.gbExamSectionDetails.PerformLayout();
            this.gbExDt.ResumeLayout(false);
            this.gbExDt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
