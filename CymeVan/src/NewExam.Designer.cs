using System.Windows.Forms;

namespace CymeVan
{
    partial class NewExam
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewExam));
            this.dgvGenExam = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInstitute = new System.Windows.Forms.ComboBox();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNoOfQue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOptPerQue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNoOfSection = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSection = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFromQue = new System.Windows.Forms.TextBox();
            this.txtToQue = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTotQuePSection = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTotMarks = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTotMarkPerSection = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbExamSectionDetails = new System.Windows.Forms.GroupBox();
            this.lblNotVerifiedAnsKeyCount = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnNotVerifiedAnsKey = new System.Windows.Forms.Button();
            this.txtApluNegMark = new MetroFramework.Controls.MetroTextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.txtAplyMarksAll = new MetroFramework.Controls.MetroTextBox();
            this.txtTotMarkPerSec_dgv = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.gbExDt = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtBooklate = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbTask = new System.Windows.Forms.GroupBox();
            this.rbU = new MetroFramework.Controls.MetroRadioButton();
            this.rbC = new MetroFramework.Controls.MetroRadioButton();
            this.cmbBooklate = new System.Windows.Forms.ComboBox();
            this.lblBooklate = new System.Windows.Forms.Label();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenExam)).BeginInit();
            this.gbExamSectionDetails.SuspendLayout();
            this.gbExDt.SuspendLayout();
            this.gbTask.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGenExam
            // 
            this.dgvGenExam.AllowUserToAddRows = false;
            this.dgvGenExam.AllowUserToDeleteRows = false;
            this.dgvGenExam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGenExam.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGenExam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGenExam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGenExam.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGenExam.Location = new System.Drawing.Point(4, 42);
            this.dgvGenExam.Name = "dgvGenExam";
            this.dgvGenExam.Size = new System.Drawing.Size(1258, 301);
            this.dgvGenExam.TabIndex = 3;
            this.dgvGenExam.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGenExam_CellContentClick);
            this.dgvGenExam.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGenExam_CellEnter);
            this.dgvGenExam.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvGenExam_CellFormatting);
            this.dgvGenExam.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGenExam_CellValueChanged);
            this.dgvGenExam.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGenExam_EditingControlShowing);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Institute :";
            // 
            // cmbInstitute
            // 
            this.cmbInstitute.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInstitute.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbInstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstitute.FormattingEnabled = true;
            this.cmbInstitute.Location = new System.Drawing.Point(77, 79);
            this.cmbInstitute.Name = "cmbInstitute";
            this.cmbInstitute.Size = new System.Drawing.Size(250, 23);
            this.cmbInstitute.TabIndex = 1;
            this.cmbInstitute.Visible = false;
            this.cmbInstitute.SelectedIndexChanged += new System.EventHandler(this.cmbInstitute_SelectedIndexChanged);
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
            this.cmbExam.TabIndex = 2;
            this.cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(343, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Exam :";
            // 
            // txtNoOfQue
            // 
            this.txtNoOfQue.Enabled = false;
            this.txtNoOfQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoOfQue.Location = new System.Drawing.Point(127, 22);
            this.txtNoOfQue.Name = "txtNoOfQue";
            this.txtNoOfQue.ReadOnly = true;
            this.txtNoOfQue.Size = new System.Drawing.Size(62, 21);
            this.txtNoOfQue.TabIndex = 0;
            this.txtNoOfQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "No. of Question :";
            // 
            // txtOptPerQue
            // 
            this.txtOptPerQue.Enabled = false;
            this.txtOptPerQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOptPerQue.Location = new System.Drawing.Point(341, 21);
            this.txtOptPerQue.Name = "txtOptPerQue";
            this.txtOptPerQue.ReadOnly = true;
            this.txtOptPerQue.Size = new System.Drawing.Size(62, 21);
            this.txtOptPerQue.TabIndex = 1;
            this.txtOptPerQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(196, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "Options Per Question :";
            // 
            // txtNoOfSection
            // 
            this.txtNoOfSection.Enabled = false;
            this.txtNoOfSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoOfSection.Location = new System.Drawing.Point(1026, 19);
            this.txtNoOfSection.Name = "txtNoOfSection";
            this.txtNoOfSection.ReadOnly = true;
            this.txtNoOfSection.Size = new System.Drawing.Size(62, 21);
            this.txtNoOfSection.TabIndex = 4;
            this.txtNoOfSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(918, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 20;
            this.label5.Text = "No. of Sections :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(662, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 16);
            this.label6.TabIndex = 21;
            this.label6.Text = "Sections :";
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
            this.cmbSection.TabIndex = 3;
            this.cmbSection.SelectedIndexChanged += new System.EventHandler(this.cmbSection_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(16, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 16);
            this.label7.TabIndex = 23;
            this.label7.Text = "From Question :";
            // 
            // txtFromQue
            // 
            this.txtFromQue.Enabled = false;
            this.txtFromQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFromQue.Location = new System.Drawing.Point(128, 49);
            this.txtFromQue.Name = "txtFromQue";
            this.txtFromQue.ReadOnly = true;
            this.txtFromQue.Size = new System.Drawing.Size(62, 21);
            this.txtFromQue.TabIndex = 5;
            this.txtFromQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtToQue
            // 
            this.txtToQue.Enabled = false;
            this.txtToQue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtToQue.Location = new System.Drawing.Point(341, 45);
            this.txtToQue.Name = "txtToQue";
            this.txtToQue.ReadOnly = true;
            this.txtToQue.Size = new System.Drawing.Size(62, 21);
            this.txtToQue.TabIndex = 6;
            this.txtToQue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(196, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 16);
            this.label8.TabIndex = 25;
            this.label8.Text = "To Question :";
            // 
            // txtTotQuePSection
            // 
            this.txtTotQuePSection.Enabled = false;
            this.txtTotQuePSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotQuePSection.Location = new System.Drawing.Point(599, 48);
            this.txtTotQuePSection.Name = "txtTotQuePSection";
            this.txtTotQuePSection.ReadOnly = true;
            this.txtTotQuePSection.Size = new System.Drawing.Size(62, 21);
            this.txtTotQuePSection.TabIndex = 7;
            this.txtTotQuePSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(414, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(173, 16);
            this.label9.TabIndex = 27;
            this.label9.Text = "Total Question Per Section :";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel1.Location = new System.Drawing.Point(6, 17);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(277, 19);
            this.metroLabel1.TabIndex = 29;
            this.metroLabel1.Text = "Tick mark the true option for each question.";
            this.metroLabel1.UseCustomBackColor = true;
            this.metroLabel1.UseCustomForeColor = true;
            this.metroLabel1.UseStyleColors = true;
            // 
            // txtNegative
            // 
            this.txtNegative.Enabled = false;
            this.txtNegative.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNegative.Location = new System.Drawing.Point(840, 19);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.ReadOnly = true;
            this.txtNegative.Size = new System.Drawing.Size(62, 21);
            this.txtNegative.TabIndex = 3;
            this.txtNegative.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(677, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 16);
            this.label10.TabIndex = 31;
            this.label10.Text = "Negative Marking :";
            // 
            // txtTotMarks
            // 
            this.txtTotMarks.Enabled = false;
            this.txtTotMarks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotMarks.Location = new System.Drawing.Point(599, 21);
            this.txtTotMarks.Name = "txtTotMarks";
            this.txtTotMarks.ReadOnly = true;
            this.txtTotMarks.Size = new System.Drawing.Size(62, 21);
            this.txtTotMarks.TabIndex = 2;
            this.txtTotMarks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(414, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(85, 16);
            this.label11.TabIndex = 33;
            this.label11.Text = "Total Marks :";
            // 
            // txtTotMarkPerSection
            // 
            this.txtTotMarkPerSection.Enabled = false;
            this.txtTotMarkPerSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotMarkPerSection.Location = new System.Drawing.Point(840, 46);
            this.txtTotMarkPerSection.Name = "txtTotMarkPerSection";
            this.txtTotMarkPerSection.ReadOnly = true;
            this.txtTotMarkPerSection.Size = new System.Drawing.Size(62, 21);
            this.txtTotMarkPerSection.TabIndex = 8;
            this.txtTotMarkPerSection.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(677, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(157, 16);
            this.label12.TabIndex = 34;
            this.label12.Text = "Total Marks Per Section :";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(637, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Clear";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(531, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbExamSectionDetails
            // 
            this.gbExamSectionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbExamSectionDetails.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.gbExamSectionDetails.Controls.Add(this.lblNotVerifiedAnsKeyCount);
            this.gbExamSectionDetails.Controls.Add(this.btnExport);
            this.gbExamSectionDetails.Controls.Add(this.btnNotVerifiedAnsKey);
            this.gbExamSectionDetails.Controls.Add(this.txtApluNegMark);
            this.gbExamSectionDetails.Controls.Add(this.btnImport);
            this.gbExamSectionDetails.Controls.Add(this.txtAplyMarksAll);
            this.gbExamSectionDetails.Controls.Add(this.txtTotMarkPerSec_dgv);
            this.gbExamSectionDetails.Controls.Add(this.label13);
            this.gbExamSectionDetails.Controls.Add(this.dgvGenExam);
            this.gbExamSectionDetails.Controls.Add(this.metroLabel1);
            this.gbExamSectionDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbExamSectionDetails.Location = new System.Drawing.Point(8, 196);
            this.gbExamSectionDetails.Name = "gbExamSectionDetails";
            this.gbExamSectionDetails.Size = new System.Drawing.Size(1270, 348);
            this.gbExamSectionDetails.TabIndex = 6;
            this.gbExamSectionDetails.TabStop = false;
            this.gbExamSectionDetails.Text = "Questions Of Section";
            // 
            // lblNotVerifiedAnsKeyCount
            // 
            this.lblNotVerifiedAnsKeyCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotVerifiedAnsKeyCount.BackColor = System.Drawing.Color.Red;
            this.lblNotVerifiedAnsKeyCount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblNotVerifiedAnsKeyCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotVerifiedAnsKeyCount.ForeColor = System.Drawing.Color.Transparent;
            this.lblNotVerifiedAnsKeyCount.Location = new System.Drawing.Point(992, 17);
            this.lblNotVerifiedAnsKeyCount.Name = "lblNotVerifiedAnsKeyCount";
            this.lblNotVerifiedAnsKeyCount.Size = new System.Drawing.Size(61, 20);
            this.lblNotVerifiedAnsKeyCount.TabIndex = 121;
            this.lblNotVerifiedAnsKeyCount.Text = "NV Cnt";
            this.lblNotVerifiedAnsKeyCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNotVerifiedAnsKeyCount.Visible = false;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(1164, 15);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 25);
            this.btnExport.TabIndex = 115;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnNotVerifiedAnsKey
            // 
            this.btnNotVerifiedAnsKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNotVerifiedAnsKey.BackColor = System.Drawing.SystemColors.Control;
            this.btnNotVerifiedAnsKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotVerifiedAnsKey.Location = new System.Drawing.Point(887, 14);
            this.btnNotVerifiedAnsKey.Name = "btnNotVerifiedAnsKey";
            this.btnNotVerifiedAnsKey.Size = new System.Drawing.Size(100, 25);
            this.btnNotVerifiedAnsKey.TabIndex = 120;
            this.btnNotVerifiedAnsKey.Text = "Not Verified";
            this.btnNotVerifiedAnsKey.UseVisualStyleBackColor = false;
            this.btnNotVerifiedAnsKey.Visible = false;
            this.btnNotVerifiedAnsKey.Click += new System.EventHandler(this.btnNotVerifiedAnsKey_Click);
            // 
            // txtApluNegMark
            // 
            // 
            // 
            // 
            this.txtApluNegMark.CustomButton.AccessibleName = "btnAplyMarks";
            this.txtApluNegMark.CustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.txtApluNegMark.CustomButton.Image = null;
            this.txtApluNegMark.CustomButton.Location = new System.Drawing.Point(136, 1);
            this.txtApluNegMark.CustomButton.Name = "";
            this.txtApluNegMark.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txtApluNegMark.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtApluNegMark.CustomButton.TabIndex = 1;
            this.txtApluNegMark.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtApluNegMark.CustomButton.UseSelectable = true;
            this.txtApluNegMark.Lines = new string[0];
            this.txtApluNegMark.Location = new System.Drawing.Point(720, 15);
            this.txtApluNegMark.MaxLength = 32767;
            this.txtApluNegMark.Name = "txtApluNegMark";
            this.txtApluNegMark.PasswordChar = '\0';
            this.txtApluNegMark.WaterMark = "Apply To All Neg. Marks";
            this.txtApluNegMark.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtApluNegMark.SelectedText = "";
            this.txtApluNegMark.SelectionLength = 0;
            this.txtApluNegMark.SelectionStart = 0;
            this.txtApluNegMark.ShortcutsEnabled = true;
            this.txtApluNegMark.ShowButton = true;
            this.txtApluNegMark.ShowClearButton = true;
            this.txtApluNegMark.Size = new System.Drawing.Size(158, 23);
            this.txtApluNegMark.TabIndex = 1;
            this.txtApluNegMark.UseSelectable = true;
            this.txtApluNegMark.Visible = false;
            this.txtApluNegMark.WaterMark = "Apply To All Neg. Marks";
            this.txtApluNegMark.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtApluNegMark.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txtApluNegMark.ButtonClick += new MetroFramework.Controls.MetroTextBox.ButClick(this.txtApluNegMark_ButtonClick);
            this.txtApluNegMark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtApluNegMark_KeyPress);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.Location = new System.Drawing.Point(1058, 14);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 25);
            this.btnImport.TabIndex = 114;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // txtAplyMarksAll
            // 
            // 
            // 
            // 
            this.txtAplyMarksAll.CustomButton.AccessibleName = "btnAplyMarks";
            this.txtAplyMarksAll.CustomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.txtAplyMarksAll.CustomButton.Image = null;
            this.txtAplyMarksAll.CustomButton.Location = new System.Drawing.Point(109, 1);
            this.txtAplyMarksAll.CustomButton.Name = "";
            this.txtAplyMarksAll.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txtAplyMarksAll.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtAplyMarksAll.CustomButton.TabIndex = 1;
            this.txtAplyMarksAll.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtAplyMarksAll.CustomButton.UseSelectable = true;
            this.txtAplyMarksAll.Lines = new string[0];
            this.txtAplyMarksAll.Location = new System.Drawing.Point(580, 15);
            this.txtAplyMarksAll.MaxLength = 32767;
            this.txtAplyMarksAll.Name = "txtAplyMarksAll";
            this.txtAplyMarksAll.PasswordChar = '\0';
            this.txtAplyMarksAll.WaterMark = "Apply To All Marks";
            this.txtAplyMarksAll.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtAplyMarksAll.SelectedText = "";
            this.txtAplyMarksAll.SelectionLength = 0;
            this.txtAplyMarksAll.SelectionStart = 0;
            this.txtAplyMarksAll.ShortcutsEnabled = true;
            this.txtAplyMarksAll.ShowButton = true;
            this.txtAplyMarksAll.ShowClearButton = true;
            this.txtAplyMarksAll.Size = new System.Drawing.Size(131, 23);
            this.txtAplyMarksAll.TabIndex = 0;
            this.txtAplyMarksAll.UseSelectable = true;
            this.txtAplyMarksAll.Visible = false;
            this.txtAplyMarksAll.WaterMark = "Apply To All Marks";
            this.txtAplyMarksAll.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtAplyMarksAll.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txtAplyMarksAll.ButtonClick += new MetroFramework.Controls.MetroTextBox.ButClick(this.txtAplyMarksAll_ButtonClick);
            this.txtAplyMarksAll.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAplyMarksAll_KeyPress);
            // 
            // txtTotMarkPerSec_dgv
            // 
            this.txtTotMarkPerSec_dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotMarkPerSec_dgv.Enabled = false;
            this.txtTotMarkPerSec_dgv.Location = new System.Drawing.Point(449, 16);
            this.txtTotMarkPerSec_dgv.Name = "txtTotMarkPerSec_dgv";
            this.txtTotMarkPerSec_dgv.ReadOnly = true;
            this.txtTotMarkPerSec_dgv.Size = new System.Drawing.Size(62, 22);
            this.txtTotMarkPerSec_dgv.TabIndex = 2;
            this.txtTotMarkPerSec_dgv.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTotMarkPerSec_dgv.Visible = false;
            this.txtTotMarkPerSec_dgv.TextChanged += new System.EventHandler(this.txtTotMarkPerSec_dgv_TextChanged);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(289, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(157, 16);
            this.label13.TabIndex = 36;
            this.label13.Text = "Total Marks Per Section :";
            this.label13.Visible = false;
            // 
            // gbExDt
            // 
            this.gbExDt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbExDt.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.gbExDt.Controls.Add(this.label37);
            this.gbExDt.Controls.Add(this.txtBooklate);
            this.gbExDt.Controls.Add(this.label14);
            this.gbExDt.Controls.Add(this.txtFromQue);
            this.gbExDt.Controls.Add(this.txtToQue);
            this.gbExDt.Controls.Add(this.txtNoOfQue);
            this.gbExDt.Controls.Add(this.txtTotMarkPerSection);
            this.gbExDt.Controls.Add(this.label3);
            this.gbExDt.Controls.Add(this.label12);
            this.gbExDt.Controls.Add(this.label4);
            this.gbExDt.Controls.Add(this.txtTotMarks);
            this.gbExDt.Controls.Add(this.txtOptPerQue);
            this.gbExDt.Controls.Add(this.label11);
            this.gbExDt.Controls.Add(this.label5);
            this.gbExDt.Controls.Add(this.txtNegative);
            this.gbExDt.Controls.Add(this.txtNoOfSection);
            this.gbExDt.Controls.Add(this.label10);
            this.gbExDt.Controls.Add(this.label7);
            this.gbExDt.Controls.Add(this.txtTotQuePSection);
            this.gbExDt.Controls.Add(this.label8);
            this.gbExDt.Controls.Add(this.label9);
            this.gbExDt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbExDt.Location = new System.Drawing.Point(8, 111);
            this.gbExDt.Name = "gbExDt";
            this.gbExDt.Size = new System.Drawing.Size(1270, 79);
            this.gbExDt.TabIndex = 5;
            this.gbExDt.TabStop = false;
            this.gbExDt.Text = "Exam Details";
            this.gbExDt.Enter += new System.EventHandler(this.gbExDt_Enter);
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.Red;
            this.label37.Location = new System.Drawing.Point(908, 49);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(10, 10);
            this.label37.TabIndex = 109;
            this.label37.Text = "*";
            // 
            // txtBooklate
            // 
            this.txtBooklate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBooklate.Enabled = false;
            this.txtBooklate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBooklate.ForeColor = System.Drawing.Color.DarkRed;
            this.txtBooklate.Location = new System.Drawing.Point(1026, 45);
            this.txtBooklate.Name = "txtBooklate";
            this.txtBooklate.Size = new System.Drawing.Size(62, 21);
            this.txtBooklate.TabIndex = 9;
            this.txtBooklate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(918, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 16);
            this.label14.TabIndex = 39;
            this.label14.Text = "Booklet :";
            // 
            // gbTask
            // 
            this.gbTask.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.gbTask.Controls.Add(this.rbU);
            this.gbTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbTask.Location = new System.Drawing.Point(9, 27);
            this.gbTask.Name = "gbTask";
            this.gbTask.Size = new System.Drawing.Size(94, 45);
            this.gbTask.TabIndex = 0;
            this.gbTask.TabStop = false;
            this.gbTask.Text = "Task";
            // 
            // rbU
            // 
            this.rbU.AutoSize = true;
            this.rbU.BackColor = System.Drawing.Color.Transparent;
            this.rbU.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbU.Location = new System.Drawing.Point(13, 19);
            this.rbU.Name = "rbU";
            this.rbU.Size = new System.Drawing.Size(70, 19);
            this.rbU.TabIndex = 1;
            this.rbU.Text = "Update";
            this.rbU.UseCustomBackColor = true;
            this.rbU.UseSelectable = true;
            this.rbU.CheckedChanged += new System.EventHandler(this.rbU_CheckedChanged);
            // 
            // rbC
            // 
            this.rbC.AutoSize = true;
            this.rbC.BackColor = System.Drawing.Color.Transparent;
            this.rbC.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbC.Location = new System.Drawing.Point(238, 9);
            this.rbC.Name = "rbC";
            this.rbC.Size = new System.Drawing.Size(65, 19);
            this.rbC.TabIndex = 0;
            this.rbC.Text = "Create";
            this.rbC.UseCustomBackColor = true;
            this.rbC.UseSelectable = true;
            this.rbC.Visible = false;
            this.rbC.CheckedChanged += new System.EventHandler(this.rbC_CheckedChanged);
            // 
            // cmbBooklate
            // 
            this.cmbBooklate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBooklate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBooklate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBooklate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBooklate.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbBooklate.FormattingEnabled = true;
            this.cmbBooklate.Location = new System.Drawing.Point(990, 78);
            this.cmbBooklate.Name = "cmbBooklate";
            this.cmbBooklate.Size = new System.Drawing.Size(82, 23);
            this.cmbBooklate.TabIndex = 4;
            this.cmbBooklate.Visible = false;
            this.cmbBooklate.SelectedIndexChanged += new System.EventHandler(this.cmbBooklate_SelectedIndexChanged);
            // 
            // lblBooklate
            // 
            this.lblBooklate.AutoSize = true;
            this.lblBooklate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBooklate.Location = new System.Drawing.Point(920, 81);
            this.lblBooklate.Name = "lblBooklate";
            this.lblBooklate.Size = new System.Drawing.Size(60, 16);
            this.lblBooklate.TabIndex = 39;
            this.lblBooklate.Text = "Booklet :";
            this.lblBooklate.Visible = false;
            // 
            // metroLabel2
            // 
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.Location = new System.Drawing.Point(5, 5);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(179, 23);
            this.metroLabel2.TabIndex = 37;
            this.metroLabel2.Text = "GENERATE ANSWER KEY";
            this.metroLabel2.UseCustomBackColor = true;
            this.metroLabel2.UseCustomForeColor = true;
            this.metroLabel2.UseStyleColors = true;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(5, 87);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(10, 10);
            this.label15.TabIndex = 110;
            this.label15.Text = "*";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(333, 86);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(10, 10);
            this.label16.TabIndex = 111;
            this.label16.Text = "*";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(652, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(10, 10);
            this.label17.TabIndex = 112;
            this.label17.Text = "*";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(910, 83);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(10, 10);
            this.label18.TabIndex = 113;
            this.label18.Text = "*";
            // 
            // lblinstitute
            // 
            this.lblinstitute.Enabled = false;
            this.lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute.Location = new System.Drawing.Point(78, 73);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(259, 35);
            this.lblinstitute.TabIndex = 117;
            this.lblinstitute.Text = "institute name";
            this.lblinstitute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblinstitute.UseCompatibleTextRendering = true;
            this.lblinstitute.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(3, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(259, 30);
            this.lblStatus.TabIndex = 117;
            this.lblStatus.Text = "Please Wait . . . Loading Data . . .";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatus.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.progressBar1.Location = new System.Drawing.Point(6, 33);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(253, 25);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 116;
            this.progressBar1.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 544);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1269, 31);
            this.tableLayoutPanel1.TabIndex = 118;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.progressBar1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(511, 576);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(265, 61);
            this.tableLayoutPanel2.TabIndex = 119;
            // 
            // NewExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1284, 641);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblinstitute);
            this.Controls.Add(this.rbC);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cmbBooklate);
            this.Controls.Add(this.lblBooklate);
            this.Controls.Add(this.gbTask);
            this.Controls.Add(this.gbExamSectionDetails);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.gbExDt);
            this.Controls.Add(this.cmbInstitute);
            this.Controls.Add(this.cmbSection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbExam);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = FormName;
            this.Text = "Generate Answer Key";
            this.Load += new System.EventHandler(this.NewExam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGenExam)).EndInit();
            this.gbExamSectionDetails.ResumeLayout(false);
            this.gbExamSectionDetails.PerformLayout();
            this.gbExDt.ResumeLayout(false);
            this.gbExDt.PerformLayout();
            this.gbTask.ResumeLayout(false);
            this.gbTask.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DataGridView dgvGenExam;
        private Label label1;
        private ComboBox cmbInstitute;
        private ComboBox cmbExam;
        private Label label2;
        private TextBox txtNoOfQue;
        private Label label3;
        private TextBox txtOptPerQue;
        private Label label4;
        private TextBox txtNoOfSection;
        private Label label5;
        private Label label6;
        private ComboBox cmbSection;
        private Label label7;
        private TextBox txtFromQue;
        private TextBox txtToQue;
        private Label label8;
        private TextBox txtTotQuePSection;
        private Label label9;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private TextBox txtNegative;
        private Label label10;
        private TextBox txtTotMarks;
        private Label label11;
        private TextBox txtTotMarkPerSection;
        private Label label12;
        private GroupBox gbExamSectionDetails;
        private GroupBox gbExDt;
        private Button btnClose;
        private Button btnSave;
        private TextBox txtTotMarkPerSec_dgv;
        private Label label13;
        private MetroFramework.Controls.MetroTextBox txtAplyMarksAll;
        private MetroFramework.Controls.MetroTextBox txtApluNegMark;
        private Label label14;
        private TextBox txtBooklate;
        private GroupBox gbTask;
        private MetroFramework.Controls.MetroRadioButton rbU;
        private MetroFramework.Controls.MetroRadioButton rbC;
        private ComboBox cmbBooklate;
        private Label lblBooklate;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private Label label37;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Button btnExport;
        private Button btnImport;
        private Label lblinstitute;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Label lblStatus;
        private ProgressBar progressBar1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblNotVerifiedAnsKeyCount;
        private Button btnNotVerifiedAnsKey;
    }

}
