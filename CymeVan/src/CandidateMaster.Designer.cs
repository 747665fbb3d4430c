namespace CymeVan
{
    partial class CandidateMaster
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label48 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.cmbInstitute_S = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtName_S = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbRollNo_S = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbBatchid_S = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbRegiNo_S = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbAppNo_S = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtEmail_S = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.txtPhoneMobile_S = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbCountry_S = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbState_S = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbCity_S = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbCast_S = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbCategory_S = new System.Windows.Forms.ComboBox();
            this.lblinstitute_S = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnNotVerifiedCan = new System.Windows.Forms.Button();
            this.lblNotVerifiedCanCount = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.dgvCandidate = new System.Windows.Forms.DataGridView();
            this.panelCandidate = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTaskCandidate = new System.Windows.Forms.Label();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.cmbInstitute = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.txtCandidatename = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.txtBatchid = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.txtRollNo = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtBarcodeNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.dtpDOB = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.txtPhoneNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMobileNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAlt_No = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.cmbCity = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCast = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtDisability = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtRegistrationNo = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.dtpRegistrationDate = new System.Windows.Forms.DateTimePicker();
            this.label36 = new System.Windows.Forms.Label();
            this.txtApplicationNo = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.dtpApplicationDate = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpSSE = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.dtpHSE = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpUG = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpPG = new System.Windows.Forms.DateTimePicker();
            this.label25 = new System.Windows.Forms.Label();
            this.txtQuali_1 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtQuali_2 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtQuali_3 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtQuali_4 = new System.Windows.Forms.TextBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pbPhoto = new System.Windows.Forms.PictureBox();
            this.btnBrowsePhoto = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.pbSign = new System.Windows.Forms.PictureBox();
            this.btnBrowseSign = new System.Windows.Forms.Button();
            this.btnSaveNew = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCandidate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSign)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panelCandidate.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(12, 9);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(300, 24);
            this.label48.TabIndex = 0;
            this.label48.Text = "Candidate Master";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this.cmbInstitute_S);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtName_S);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.cmbRollNo_S);
            this.groupBox1.Controls.Add(this.label47);
            this.groupBox1.Controls.Add(this.cmbBatchid_S);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.cmbRegiNo_S);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.cmbAppNo_S);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtEmail_S);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.txtPhoneMobile_S);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.cmbCountry_S);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.cmbState_S);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.cmbCity_S);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.cmbCast_S);
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Controls.Add(this.cmbCategory_S);
            this.groupBox1.Controls.Add(this.lblinstitute_S);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnCreateNew);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1260, 170);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Search Candidate";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(10, 28);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(130, 17);
            this.label45.TabIndex = 0;
            this.label45.Text = "Institute :";
            // 
            // cmbInstitute_S
            // 
            this.cmbInstitute_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstitute_S.FormattingEnabled = true;
            this.cmbInstitute_S.Location = new System.Drawing.Point(145, 25);
            this.cmbInstitute_S.Name = "cmbInstitute_S";
            this.cmbInstitute_S.Size = new System.Drawing.Size(165, 23);
            this.cmbInstitute_S.TabIndex = 1;
            this.cmbInstitute_S.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(320, 28);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(130, 17);
            this.label27.TabIndex = 2;
            this.label27.Text = "Candidate Name :";
            // 
            // txtName_S
            // 
            this.txtName_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName_S.Location = new System.Drawing.Point(455, 25);
            this.txtName_S.Name = "txtName_S";
            this.txtName_S.Size = new System.Drawing.Size(165, 23);
            this.txtName_S.TabIndex = 3;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(630, 28);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(130, 17);
            this.label28.TabIndex = 4;
            this.label28.Text = "Roll No. :";
            // 
            // cmbRollNo_S
            // 
            this.cmbRollNo_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRollNo_S.FormattingEnabled = true;
            this.cmbRollNo_S.Location = new System.Drawing.Point(765, 25);
            this.cmbRollNo_S.Name = "cmbRollNo_S";
            this.cmbRollNo_S.Size = new System.Drawing.Size(165, 23);
            this.cmbRollNo_S.TabIndex = 5;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(940, 28);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(130, 17);
            this.label47.TabIndex = 6;
            this.label47.Text = "Batch ID :";
            // 
            // cmbBatchid_S
            // 
            this.cmbBatchid_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBatchid_S.FormattingEnabled = true;
            this.cmbBatchid_S.Location = new System.Drawing.Point(1075, 25);
            this.cmbBatchid_S.Name = "cmbBatchid_S";
            this.cmbBatchid_S.Size = new System.Drawing.Size(165, 23);
            this.cmbBatchid_S.TabIndex = 7;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(10, 63);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(130, 17);
            this.label37.TabIndex = 8;
            this.label37.Text = "Registration No. :";
            // 
            // cmbRegiNo_S
            // 
            this.cmbRegiNo_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRegiNo_S.FormattingEnabled = true;
            this.cmbRegiNo_S.Location = new System.Drawing.Point(145, 60);
            this.cmbRegiNo_S.Name = "cmbRegiNo_S";
            this.cmbRegiNo_S.Size = new System.Drawing.Size(165, 23);
            this.cmbRegiNo_S.TabIndex = 9;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(320, 63);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(130, 17);
            this.label38.TabIndex = 10;
            this.label38.Text = "Application No. :";
            // 
            // cmbAppNo_S
            // 
            this.cmbAppNo_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAppNo_S.FormattingEnabled = true;
            this.cmbAppNo_S.Location = new System.Drawing.Point(455, 60);
            this.cmbAppNo_S.Name = "cmbAppNo_S";
            this.cmbAppNo_S.Size = new System.Drawing.Size(165, 23);
            this.cmbAppNo_S.TabIndex = 11;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(630, 63);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(130, 17);
            this.label30.TabIndex = 12;
            this.label30.Text = "Email :";
            // 
            // txtEmail_S
            // 
            this.txtEmail_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail_S.Location = new System.Drawing.Point(765, 60);
            this.txtEmail_S.Name = "txtEmail_S";
            this.txtEmail_S.Size = new System.Drawing.Size(165, 23);
            this.txtEmail_S.TabIndex = 13;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(940, 63);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(130, 17);
            this.label44.TabIndex = 14;
            this.label44.Text = "Phone/Mobile No. :";
            // 
            // txtPhoneMobile_S
            // 
            this.txtPhoneMobile_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhoneMobile_S.Location = new System.Drawing.Point(1075, 60);
            this.txtPhoneMobile_S.Name = "txtPhoneMobile_S";
            this.txtPhoneMobile_S.Size = new System.Drawing.Size(165, 23);
            this.txtPhoneMobile_S.TabIndex = 15;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(10, 98);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(130, 17);
            this.label41.TabIndex = 16;
            this.label41.Text = "Country :";
            // 
            // cmbCountry_S
            // 
            this.cmbCountry_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCountry_S.FormattingEnabled = true;
            this.cmbCountry_S.Location = new System.Drawing.Point(145, 95);
            this.cmbCountry_S.Name = "cmbCountry_S";
            this.cmbCountry_S.Size = new System.Drawing.Size(165, 23);
            this.cmbCountry_S.TabIndex = 17;
            this.cmbCountry_S.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_S_SelectedIndexChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(320, 98);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(130, 17);
            this.label40.TabIndex = 18;
            this.label40.Text = "State :";
            // 
            // cmbState_S
            // 
            this.cmbState_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbState_S.FormattingEnabled = true;
            this.cmbState_S.Location = new System.Drawing.Point(455, 95);
            this.cmbState_S.Name = "cmbState_S";
            this.cmbState_S.Size = new System.Drawing.Size(165, 23);
            this.cmbState_S.TabIndex = 19;
            this.cmbState_S.SelectedIndexChanged += new System.EventHandler(this.cmbState_S_SelectedIndexChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(630, 98);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(130, 17);
            this.label39.TabIndex = 20;
            this.label39.Text = "City :";
            // 
            // cmbCity_S
            // 
            this.cmbCity_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCity_S.FormattingEnabled = true;
            this.cmbCity_S.Location = new System.Drawing.Point(765, 95);
            this.cmbCity_S.Name = "cmbCity_S";
            this.cmbCity_S.Size = new System.Drawing.Size(165, 23);
            this.cmbCity_S.TabIndex = 21;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(940, 98);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(130, 17);
            this.label42.TabIndex = 22;
            this.label42.Text = "Cast :";
            // 
            // cmbCast_S
            // 
            this.cmbCast_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCast_S.FormattingEnabled = true;
            this.cmbCast_S.Location = new System.Drawing.Point(1075, 95);
            this.cmbCast_S.Name = "cmbCast_S";
            this.cmbCast_S.Size = new System.Drawing.Size(165, 23);
            this.cmbCast_S.TabIndex = 23;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(10, 133);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(130, 17);
            this.label43.TabIndex = 24;
            this.label43.Text = "Category :";
            // 
            // cmbCategory_S
            // 
            this.cmbCategory_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCategory_S.FormattingEnabled = true;
            this.cmbCategory_S.Location = new System.Drawing.Point(145, 130);
            this.cmbCategory_S.Name = "cmbCategory_S";
            this.cmbCategory_S.Size = new System.Drawing.Size(165, 23);
            this.cmbCategory_S.TabIndex = 25;
            // 
            // lblinstitute_S
            // 
            this.lblinstitute_S.AutoSize = true;
            this.lblinstitute_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute_S.Location = new System.Drawing.Point(145, 28);
            this.lblinstitute_S.Name = "lblinstitute_S";
            this.lblinstitute_S.Size = new System.Drawing.Size(165, 17);
            this.lblinstitute_S.TabIndex = 26;
            this.lblinstitute_S.Text = "Institute";
            this.lblinstitute_S.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(320, 128);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(110, 28);
            this.btnSearch.TabIndex = 27;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(440, 128);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(110, 28);
            this.btnClear.TabIndex = 28;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateNew.Location = new System.Drawing.Point(630, 128);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(160, 28);
            this.btnCreateNew.TabIndex = 29;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnImport
            // 
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.Location = new System.Drawing.Point(12, 216);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(120, 28);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import CSV";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(140, 216);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(120, 28);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "Export CSV";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnNotVerifiedCan
            // 
            this.btnNotVerifiedCan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotVerifiedCan.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedCan.Location = new System.Drawing.Point(268, 216);
            this.btnNotVerifiedCan.Name = "btnNotVerifiedCan";
            this.btnNotVerifiedCan.Size = new System.Drawing.Size(130, 28);
            this.btnNotVerifiedCan.TabIndex = 4;
            this.btnNotVerifiedCan.Text = "Not Verified";
            this.btnNotVerifiedCan.UseVisualStyleBackColor = true;
            this.btnNotVerifiedCan.Visible = false;
            this.btnNotVerifiedCan.Click += new System.EventHandler(this.btnNotVerifiedCan_Click);
            // 
            // lblNotVerifiedCanCount
            // 
            this.lblNotVerifiedCanCount.AutoSize = true;
            this.lblNotVerifiedCanCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotVerifiedCanCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedCanCount.Location = new System.Drawing.Point(404, 222);
            this.lblNotVerifiedCanCount.Name = "lblNotVerifiedCanCount";
            this.lblNotVerifiedCanCount.Size = new System.Drawing.Size(30, 17);
            this.lblNotVerifiedCanCount.TabIndex = 5;
            this.lblNotVerifiedCanCount.Text = "0";
            this.lblNotVerifiedCanCount.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(460, 219);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(250, 22);
            this.progressBar1.TabIndex = 6;
            this.progressBar1.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(720, 222);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(200, 17);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Importing, please wait...";
            this.lblStatus.Visible = false;
            // 
            // dgvCandidate
            // 
            this.dgvCandidate.AllowUserToAddRows = false;
            this.dgvCandidate.AllowUserToDeleteRows = false;
            this.dgvCandidate.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCandidate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCandidate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvCandidate.Location = new System.Drawing.Point(12, 250);
            this.dgvCandidate.Name = "dgvCandidate";
            this.dgvCandidate.Size = new System.Drawing.Size(1260, 450);
            this.dgvCandidate.TabIndex = 8;
            this.dgvCandidate.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCandidate_CellContentClick);
            // 
            // panelCandidate
            // 
            this.panelCandidate.Controls.Add(this.tableLayoutPanel1);
            this.panelCandidate.Controls.Add(this.label46);
            this.panelCandidate.Controls.Add(this.label49);
            this.panelCandidate.Controls.Add(this.cmbInstitute);
            this.panelCandidate.Controls.Add(this.label3);
            this.panelCandidate.Controls.Add(this.label50);
            this.panelCandidate.Controls.Add(this.txtCandidatename);
            this.panelCandidate.Controls.Add(this.label54);
            this.panelCandidate.Controls.Add(this.label51);
            this.panelCandidate.Controls.Add(this.txtBatchid);
            this.panelCandidate.Controls.Add(this.label26);
            this.panelCandidate.Controls.Add(this.label52);
            this.panelCandidate.Controls.Add(this.txtRollNo);
            this.panelCandidate.Controls.Add(this.label32);
            this.panelCandidate.Controls.Add(this.txtBarcodeNo);
            this.panelCandidate.Controls.Add(this.label4);
            this.panelCandidate.Controls.Add(this.label53);
            this.panelCandidate.Controls.Add(this.dtpDOB);
            this.panelCandidate.Controls.Add(this.label5);
            this.panelCandidate.Controls.Add(this.label62);
            this.panelCandidate.Controls.Add(this.txtPhoneNo);
            this.panelCandidate.Controls.Add(this.label6);
            this.panelCandidate.Controls.Add(this.txtMobileNo);
            this.panelCandidate.Controls.Add(this.label7);
            this.panelCandidate.Controls.Add(this.txtAlt_No);
            this.panelCandidate.Controls.Add(this.label12);
            this.panelCandidate.Controls.Add(this.label63);
            this.panelCandidate.Controls.Add(this.txtEmail);
            this.panelCandidate.Controls.Add(this.label8);
            this.panelCandidate.Controls.Add(this.txtAddress);
            this.panelCandidate.Controls.Add(this.label9);
            this.panelCandidate.Controls.Add(this.label64);
            this.panelCandidate.Controls.Add(this.cmbCountry);
            this.panelCandidate.Controls.Add(this.label10);
            this.panelCandidate.Controls.Add(this.label65);
            this.panelCandidate.Controls.Add(this.cmbState);
            this.panelCandidate.Controls.Add(this.label11);
            this.panelCandidate.Controls.Add(this.label66);
            this.panelCandidate.Controls.Add(this.cmbCity);
            this.panelCandidate.Controls.Add(this.label13);
            this.panelCandidate.Controls.Add(this.txtCast);
            this.panelCandidate.Controls.Add(this.label14);
            this.panelCandidate.Controls.Add(this.txtCategory);
            this.panelCandidate.Controls.Add(this.label15);
            this.panelCandidate.Controls.Add(this.txtDisability);
            this.panelCandidate.Controls.Add(this.label33);
            this.panelCandidate.Controls.Add(this.txtRegistrationNo);
            this.panelCandidate.Controls.Add(this.label34);
            this.panelCandidate.Controls.Add(this.dtpRegistrationDate);
            this.panelCandidate.Controls.Add(this.label36);
            this.panelCandidate.Controls.Add(this.txtApplicationNo);
            this.panelCandidate.Controls.Add(this.label35);
            this.panelCandidate.Controls.Add(this.dtpApplicationDate);
            this.panelCandidate.Controls.Add(this.label18);
            this.panelCandidate.Controls.Add(this.dtpSSE);
            this.panelCandidate.Controls.Add(this.label19);
            this.panelCandidate.Controls.Add(this.dtpHSE);
            this.panelCandidate.Controls.Add(this.label20);
            this.panelCandidate.Controls.Add(this.dtpUG);
            this.panelCandidate.Controls.Add(this.label21);
            this.panelCandidate.Controls.Add(this.dtpPG);
            this.panelCandidate.Controls.Add(this.label25);
            this.panelCandidate.Controls.Add(this.txtQuali_1);
            this.panelCandidate.Controls.Add(this.label24);
            this.panelCandidate.Controls.Add(this.txtQuali_2);
            this.panelCandidate.Controls.Add(this.label23);
            this.panelCandidate.Controls.Add(this.txtQuali_3);
            this.panelCandidate.Controls.Add(this.label22);
            this.panelCandidate.Controls.Add(this.txtQuali_4);
            this.panelCandidate.Controls.Add(this.lblinstitute);
            this.panelCandidate.Controls.Add(this.label16);
            this.panelCandidate.Controls.Add(this.pbPhoto);
            this.panelCandidate.Controls.Add(this.btnBrowsePhoto);
            this.panelCandidate.Controls.Add(this.label17);
            this.panelCandidate.Controls.Add(this.pbSign);
            this.panelCandidate.Controls.Add(this.btnBrowseSign);
            this.panelCandidate.Controls.Add(this.btnSaveNew);
            this.panelCandidate.Controls.Add(this.btnClose);
            this.panelCandidate.BackColor = System.Drawing.SystemColors.Control;
            this.panelCandidate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCandidate.Location = new System.Drawing.Point(25, 25);
            this.panelCandidate.Name = "panelCandidate";
            this.panelCandidate.Size = new System.Drawing.Size(1220, 640);
            this.panelCandidate.TabIndex = 9;
            this.panelCandidate.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Controls.Add(this.lblTaskCandidate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnClose1, 1, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1218, 40);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTaskCandidate
            // 
            this.lblTaskCandidate.AutoSize = true;
            this.lblTaskCandidate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblTaskCandidate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaskCandidate.Name = "lblTaskCandidate";
            this.lblTaskCandidate.TabIndex = 0;
            this.lblTaskCandidate.Text = "Create New Candidate";
            // 
            // btnClose1
            // 
            this.btnClose1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnClose1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnClose1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(34, 30);
            this.btnClose1.TabIndex = 1;
            this.btnClose1.Text = "X";
            this.btnClose1.UseVisualStyleBackColor = false;
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            this.btnClose1.MouseHover += new System.EventHandler(this.btnClose1_MouseHover);
            this.btnClose1.MouseLeave += new System.EventHandler(this.btnClose1_MouseLeave);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(10, 58);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(160, 17);
            this.label46.TabIndex = 1;
            this.label46.Text = "Institute :";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.Red;
            this.label49.Location = new System.Drawing.Point(170, 58);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(12, 17);
            this.label49.TabIndex = 2;
            this.label49.Text = "*";
            // 
            // cmbInstitute
            // 
            this.cmbInstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstitute.FormattingEnabled = true;
            this.cmbInstitute.Location = new System.Drawing.Point(185, 55);
            this.cmbInstitute.Name = "cmbInstitute";
            this.cmbInstitute.Size = new System.Drawing.Size(210, 23);
            this.cmbInstitute.TabIndex = 3;
            this.cmbInstitute.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(420, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Candidate Name :";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.Red;
            this.label50.Location = new System.Drawing.Point(580, 58);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(12, 17);
            this.label50.TabIndex = 5;
            this.label50.Text = "*";
            // 
            // txtCandidatename
            // 
            this.txtCandidatename.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCandidatename.Location = new System.Drawing.Point(595, 55);
            this.txtCandidatename.Name = "txtCandidatename";
            this.txtCandidatename.Size = new System.Drawing.Size(210, 23);
            this.txtCandidatename.TabIndex = 6;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(830, 58);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(160, 17);
            this.label54.TabIndex = 7;
            this.label54.Text = "Batch ID :";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.Red;
            this.label51.Location = new System.Drawing.Point(990, 58);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(12, 17);
            this.label51.TabIndex = 8;
            this.label51.Text = "*";
            // 
            // txtBatchid
            // 
            this.txtBatchid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatchid.Location = new System.Drawing.Point(1005, 55);
            this.txtBatchid.Name = "txtBatchid";
            this.txtBatchid.Size = new System.Drawing.Size(210, 23);
            this.txtBatchid.TabIndex = 9;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(10, 94);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(160, 17);
            this.label26.TabIndex = 10;
            this.label26.Text = "Roll No. :";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.ForeColor = System.Drawing.Color.Red;
            this.label52.Location = new System.Drawing.Point(170, 94);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(12, 17);
            this.label52.TabIndex = 11;
            this.label52.Text = "*";
            // 
            // txtRollNo
            // 
            this.txtRollNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRollNo.Location = new System.Drawing.Point(185, 91);
            this.txtRollNo.Name = "txtRollNo";
            this.txtRollNo.Size = new System.Drawing.Size(210, 23);
            this.txtRollNo.TabIndex = 12;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(420, 94);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(160, 17);
            this.label32.TabIndex = 13;
            this.label32.Text = "Barcode No. :";
            // 
            // txtBarcodeNo
            // 
            this.txtBarcodeNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBarcodeNo.Location = new System.Drawing.Point(595, 91);
            this.txtBarcodeNo.Name = "txtBarcodeNo";
            this.txtBarcodeNo.Size = new System.Drawing.Size(210, 23);
            this.txtBarcodeNo.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(830, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "Date of Birth :";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.ForeColor = System.Drawing.Color.Red;
            this.label53.Location = new System.Drawing.Point(990, 94);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(12, 17);
            this.label53.TabIndex = 16;
            this.label53.Text = "*";
            // 
            // dtpDOB
            // 
            this.dtpDOB.CustomFormat = "dd-MM-yyyy";
            this.dtpDOB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDOB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDOB.Location = new System.Drawing.Point(1005, 91);
            this.dtpDOB.Name = "dtpDOB";
            this.dtpDOB.Size = new System.Drawing.Size(210, 23);
            this.dtpDOB.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 17);
            this.label5.TabIndex = 18;
            this.label5.Text = "Phone No. :";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.ForeColor = System.Drawing.Color.Red;
            this.label62.Location = new System.Drawing.Point(170, 130);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(12, 17);
            this.label62.TabIndex = 19;
            this.label62.Text = "*";
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhoneNo.Location = new System.Drawing.Point(185, 127);
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(210, 23);
            this.txtPhoneNo.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(420, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 17);
            this.label6.TabIndex = 21;
            this.label6.Text = "Mobile No. :";
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMobileNo.Location = new System.Drawing.Point(595, 127);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.Size = new System.Drawing.Size(210, 23);
            this.txtMobileNo.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(830, 130);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 17);
            this.label7.TabIndex = 23;
            this.label7.Text = "Alternative No. :";
            // 
            // txtAlt_No
            // 
            this.txtAlt_No.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAlt_No.Location = new System.Drawing.Point(1005, 127);
            this.txtAlt_No.Name = "txtAlt_No";
            this.txtAlt_No.Size = new System.Drawing.Size(210, 23);
            this.txtAlt_No.TabIndex = 24;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(10, 166);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 17);
            this.label12.TabIndex = 25;
            this.label12.Text = "Email :";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.ForeColor = System.Drawing.Color.Red;
            this.label63.Location = new System.Drawing.Point(170, 166);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(12, 17);
            this.label63.TabIndex = 26;
            this.label63.Text = "*";
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail.Location = new System.Drawing.Point(185, 163);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(210, 23);
            this.txtEmail.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(420, 166);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 17);
            this.label8.TabIndex = 28;
            this.label8.Text = "Address :";
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new System.Drawing.Point(595, 163);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(210, 23);
            this.txtAddress.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(830, 166);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 17);
            this.label9.TabIndex = 30;
            this.label9.Text = "Country :";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.ForeColor = System.Drawing.Color.Red;
            this.label64.Location = new System.Drawing.Point(990, 166);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(12, 17);
            this.label64.TabIndex = 31;
            this.label64.Text = "*";
            // 
            // cmbCountry
            // 
            this.cmbCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(1005, 163);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(210, 23);
            this.cmbCountry.TabIndex = 32;
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(10, 202);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 17);
            this.label10.TabIndex = 33;
            this.label10.Text = "State :";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.ForeColor = System.Drawing.Color.Red;
            this.label65.Location = new System.Drawing.Point(170, 202);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(12, 17);
            this.label65.TabIndex = 34;
            this.label65.Text = "*";
            // 
            // cmbState
            // 
            this.cmbState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(185, 199);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(210, 23);
            this.cmbState.TabIndex = 35;
            this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(420, 202);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 17);
            this.label11.TabIndex = 36;
            this.label11.Text = "City :";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.ForeColor = System.Drawing.Color.Red;
            this.label66.Location = new System.Drawing.Point(580, 202);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(12, 17);
            this.label66.TabIndex = 37;
            this.label66.Text = "*";
            // 
            // cmbCity
            // 
            this.cmbCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCity.FormattingEnabled = true;
            this.cmbCity.Location = new System.Drawing.Point(595, 199);
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Size = new System.Drawing.Size(210, 23);
            this.cmbCity.TabIndex = 38;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(830, 202);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 17);
            this.label13.TabIndex = 39;
            this.label13.Text = "Cast :";
            // 
            // txtCast
            // 
            this.txtCast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCast.Location = new System.Drawing.Point(1005, 199);
            this.txtCast.Name = "txtCast";
            this.txtCast.Size = new System.Drawing.Size(210, 23);
            this.txtCast.TabIndex = 40;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(10, 238);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 17);
            this.label14.TabIndex = 41;
            this.label14.Text = "Category :";
            // 
            // txtCategory
            // 
            this.txtCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategory.Location = new System.Drawing.Point(185, 235);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(210, 23);
            this.txtCategory.TabIndex = 42;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(420, 238);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 17);
            this.label15.TabIndex = 43;
            this.label15.Text = "Disability :";
            // 
            // txtDisability
            // 
            this.txtDisability.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisability.Location = new System.Drawing.Point(595, 235);
            this.txtDisability.Name = "txtDisability";
            this.txtDisability.Size = new System.Drawing.Size(210, 23);
            this.txtDisability.TabIndex = 44;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(830, 238);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(160, 17);
            this.label33.TabIndex = 45;
            this.label33.Text = "Registration No. :";
            // 
            // txtRegistrationNo
            // 
            this.txtRegistrationNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRegistrationNo.Location = new System.Drawing.Point(1005, 235);
            this.txtRegistrationNo.Name = "txtRegistrationNo";
            this.txtRegistrationNo.Size = new System.Drawing.Size(210, 23);
            this.txtRegistrationNo.TabIndex = 46;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(10, 274);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(160, 17);
            this.label34.TabIndex = 47;
            this.label34.Text = "Date of Registration :";
            // 
            // dtpRegistrationDate
            // 
            this.dtpRegistrationDate.CustomFormat = "dd-MM-yyyy";
            this.dtpRegistrationDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpRegistrationDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRegistrationDate.Location = new System.Drawing.Point(185, 271);
            this.dtpRegistrationDate.Name = "dtpRegistrationDate";
            this.dtpRegistrationDate.Size = new System.Drawing.Size(210, 23);
            this.dtpRegistrationDate.TabIndex = 48;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(420, 274);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(160, 17);
            this.label36.TabIndex = 49;
            this.label36.Text = "Application No. :";
            // 
            // txtApplicationNo
            // 
            this.txtApplicationNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApplicationNo.Location = new System.Drawing.Point(595, 271);
            this.txtApplicationNo.Name = "txtApplicationNo";
            this.txtApplicationNo.Size = new System.Drawing.Size(210, 23);
            this.txtApplicationNo.TabIndex = 50;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(830, 274);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(160, 17);
            this.label35.TabIndex = 51;
            this.label35.Text = "Date of Application :";
            // 
            // dtpApplicationDate
            // 
            this.dtpApplicationDate.CustomFormat = "dd-MM-yyyy";
            this.dtpApplicationDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpApplicationDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpApplicationDate.Location = new System.Drawing.Point(1005, 271);
            this.dtpApplicationDate.Name = "dtpApplicationDate";
            this.dtpApplicationDate.Size = new System.Drawing.Size(210, 23);
            this.dtpApplicationDate.TabIndex = 52;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(10, 310);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 17);
            this.label18.TabIndex = 53;
            this.label18.Text = "Date of SSC :";
            // 
            // dtpSSE
            // 
            this.dtpSSE.CustomFormat = "dd-MM-yyyy";
            this.dtpSSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpSSE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSSE.Location = new System.Drawing.Point(185, 307);
            this.dtpSSE.Name = "dtpSSE";
            this.dtpSSE.Size = new System.Drawing.Size(210, 23);
            this.dtpSSE.TabIndex = 54;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(420, 310);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 17);
            this.label19.TabIndex = 55;
            this.label19.Text = "Date of HSC :";
            // 
            // dtpHSE
            // 
            this.dtpHSE.CustomFormat = "dd-MM-yyyy";
            this.dtpHSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpHSE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHSE.Location = new System.Drawing.Point(595, 307);
            this.dtpHSE.Name = "dtpHSE";
            this.dtpHSE.Size = new System.Drawing.Size(210, 23);
            this.dtpHSE.TabIndex = 56;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(830, 310);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 17);
            this.label20.TabIndex = 57;
            this.label20.Text = "Date of Graduation :";
            // 
            // dtpUG
            // 
            this.dtpUG.CustomFormat = "dd-MM-yyyy";
            this.dtpUG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpUG.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpUG.Location = new System.Drawing.Point(1005, 307);
            this.dtpUG.Name = "dtpUG";
            this.dtpUG.Size = new System.Drawing.Size(210, 23);
            this.dtpUG.TabIndex = 58;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(10, 346);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(160, 17);
            this.label21.TabIndex = 59;
            this.label21.Text = "Date of Post Graduation :";
            // 
            // dtpPG
            // 
            this.dtpPG.CustomFormat = "dd-MM-yyyy";
            this.dtpPG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpPG.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPG.Location = new System.Drawing.Point(185, 343);
            this.dtpPG.Name = "dtpPG";
            this.dtpPG.Size = new System.Drawing.Size(210, 23);
            this.dtpPG.TabIndex = 60;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(420, 346);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 17);
            this.label25.TabIndex = 61;
            this.label25.Text = "Qualification1 :";
            // 
            // txtQuali_1
            // 
            this.txtQuali_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuali_1.Location = new System.Drawing.Point(595, 343);
            this.txtQuali_1.Name = "txtQuali_1";
            this.txtQuali_1.Size = new System.Drawing.Size(210, 23);
            this.txtQuali_1.TabIndex = 62;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(830, 346);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 17);
            this.label24.TabIndex = 63;
            this.label24.Text = "Qualification2 :";
            // 
            // txtQuali_2
            // 
            this.txtQuali_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuali_2.Location = new System.Drawing.Point(1005, 343);
            this.txtQuali_2.Name = "txtQuali_2";
            this.txtQuali_2.Size = new System.Drawing.Size(210, 23);
            this.txtQuali_2.TabIndex = 64;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(10, 382);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 17);
            this.label23.TabIndex = 65;
            this.label23.Text = "Qualification3 :";
            // 
            // txtQuali_3
            // 
            this.txtQuali_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuali_3.Location = new System.Drawing.Point(185, 379);
            this.txtQuali_3.Name = "txtQuali_3";
            this.txtQuali_3.Size = new System.Drawing.Size(210, 23);
            this.txtQuali_3.TabIndex = 66;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(420, 382);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 17);
            this.label22.TabIndex = 67;
            this.label22.Text = "Qualification4 :";
            // 
            // txtQuali_4
            // 
            this.txtQuali_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuali_4.Location = new System.Drawing.Point(595, 379);
            this.txtQuali_4.Name = "txtQuali_4";
            this.txtQuali_4.Size = new System.Drawing.Size(210, 23);
            this.txtQuali_4.TabIndex = 68;
            // 
            // lblinstitute
            // 
            this.lblinstitute.AutoSize = true;
            this.lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute.Location = new System.Drawing.Point(185, 58);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(210, 17);
            this.lblinstitute.TabIndex = 69;
            this.lblinstitute.Text = "Institute";
            this.lblinstitute.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(10, 423);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 17);
            this.label16.TabIndex = 70;
            this.label16.Text = "Photo :";
            // 
            // pbPhoto
            // 
            this.pbPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPhoto.Location = new System.Drawing.Point(185, 420);
            this.pbPhoto.Name = "pbPhoto";
            this.pbPhoto.Size = new System.Drawing.Size(130, 120);
            this.pbPhoto.TabIndex = 71;
            // 
            // btnBrowsePhoto
            // 
            this.btnBrowsePhoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowsePhoto.Location = new System.Drawing.Point(320, 420);
            this.btnBrowsePhoto.Name = "btnBrowsePhoto";
            this.btnBrowsePhoto.Size = new System.Drawing.Size(90, 28);
            this.btnBrowsePhoto.TabIndex = 72;
            this.btnBrowsePhoto.Text = "Browse";
            this.btnBrowsePhoto.UseVisualStyleBackColor = true;
            this.btnBrowsePhoto.Click += new System.EventHandler(this.btnBrowsePhoto_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(420, 423);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(160, 17);
            this.label17.TabIndex = 73;
            this.label17.Text = "Signature :";
            // 
            // pbSign
            // 
            this.pbSign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSign.Location = new System.Drawing.Point(595, 420);
            this.pbSign.Name = "pbSign";
            this.pbSign.Size = new System.Drawing.Size(200, 80);
            this.pbSign.TabIndex = 74;
            // 
            // btnBrowseSign
            // 
            this.btnBrowseSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseSign.Location = new System.Drawing.Point(800, 420);
            this.btnBrowseSign.Name = "btnBrowseSign";
            this.btnBrowseSign.Size = new System.Drawing.Size(90, 28);
            this.btnBrowseSign.TabIndex = 75;
            this.btnBrowseSign.Text = "Browse";
            this.btnBrowseSign.UseVisualStyleBackColor = true;
            this.btnBrowseSign.Click += new System.EventHandler(this.btnBrowseSign_Click);
            // 
            // btnSaveNew
            // 
            this.btnSaveNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveNew.Location = new System.Drawing.Point(1005, 510);
            this.btnSaveNew.Name = "btnSaveNew";
            this.btnSaveNew.Size = new System.Drawing.Size(100, 30);
            this.btnSaveNew.TabIndex = 76;
            this.btnSaveNew.Text = "Save";
            this.btnSaveNew.UseVisualStyleBackColor = true;
            this.btnSaveNew.Click += new System.EventHandler(this.btnSaveNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(1115, 510);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 77;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // CandidateMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 712);
            this.Controls.Add(this.panelCandidate);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnNotVerifiedCan);
            this.Controls.Add(this.lblNotVerifiedCanCount);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.dgvCandidate);
            this.Name = "CandidateMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Candidate Master";
            this.Load += new System.EventHandler(this.CandidateMaster_Load);
            this.Resize += new System.EventHandler(this.CandidateMaster_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCandidate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSign)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelCandidate.ResumeLayout(false);
            this.panelCandidate.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
