namespace CymeVan
{
    partial class InstituteMaster
    {

        /// <summary>
        /// Creates the controls declared in InstituteMaster.cs and wires the handlers of its parts.
        /// Dispose stays in the existing part.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelInstitute = new System.Windows.Forms.Panel();
            this.lblInstitutTask = new System.Windows.Forms.Label();
            this.btnCloseInst1 = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbOraganization = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.txtInstituteNameNew = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtPhoneNew = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtMobNew = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtAltNoNew = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtAddNew = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbCity = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.btnSaveInst = new System.Windows.Forms.Button();
            this.btnCloseInst = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pbInstitute = new System.Windows.Forms.PictureBox();
            this.panelDepartment = new System.Windows.Forms.Panel();
            this.lblTaskDepartment = new System.Windows.Forms.Label();
            this.btnCloseDepartment1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbInstDept_New = new System.Windows.Forms.ComboBox();
            this.lblinstitute1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.txtNewDept = new System.Windows.Forms.TextBox();
            this.btnSaveDepartment = new System.Windows.Forms.Button();
            this.btnCloseDepartment = new System.Windows.Forms.Button();
            this.panelDesignation = new System.Windows.Forms.Panel();
            this.lblTaskDesignation = new System.Windows.Forms.Label();
            this.btnCloseDesignation1 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.cmbInstDesgNew = new System.Windows.Forms.ComboBox();
            this.lblinstitute2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.cmbDeptDesgNew = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtDesgNew = new System.Windows.Forms.TextBox();
            this.btnSaveDesignation = new System.Windows.Forms.Button();
            this.btnCloseDesignation = new System.Windows.Forms.Button();
            this.panelRole = new System.Windows.Forms.Panel();
            this.lblTaskRole = new System.Windows.Forms.Label();
            this.btnCloseRole1 = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.cmbInstRoleNew = new System.Windows.Forms.ComboBox();
            this.lblinstitute3 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbDeptRoleNew = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbDesigRoleNew = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRoleNew = new System.Windows.Forms.TextBox();
            this.btnSaveRole = new System.Windows.Forms.Button();
            this.btnCloseRole = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtInstituteName = new System.Windows.Forms.TextBox();
            this.btnViewInstitue = new System.Windows.Forms.Button();
            this.btnCreateNewInstitute = new System.Windows.Forms.Button();
            this.btnClearInstitute = new System.Windows.Forms.Button();
            this.btnExpInst = new System.Windows.Forms.Button();
            this.btnImpInst = new System.Windows.Forms.Button();
            this.btnNotVerifiedInst = new System.Windows.Forms.Button();
            this.lblNotVerifiedInstCount = new System.Windows.Forms.Label();
            this.dgvInstitute = new System.Windows.Forms.DataGridView();
            this.gbDepartment = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDepartment = new System.Windows.Forms.TextBox();
            this.btnViewDepartment = new System.Windows.Forms.Button();
            this.btnCreateNewDepartment = new System.Windows.Forms.Button();
            this.btnClearDepartment = new System.Windows.Forms.Button();
            this.btnExpDep = new System.Windows.Forms.Button();
            this.btnImpDep = new System.Windows.Forms.Button();
            this.btnNotVerifiedDept = new System.Windows.Forms.Button();
            this.lblNotVerifiedDeptCount = new System.Windows.Forms.Label();
            this.dgvDepartment = new System.Windows.Forms.DataGridView();
            this.gbDesgnation = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDesgnation = new System.Windows.Forms.TextBox();
            this.btnViewDesignation = new System.Windows.Forms.Button();
            this.btnCreateNewDesignation = new System.Windows.Forms.Button();
            this.btnClearDesignation = new System.Windows.Forms.Button();
            this.btnExpDesg = new System.Windows.Forms.Button();
            this.btnImpDesg = new System.Windows.Forms.Button();
            this.btnNotVerifiedDESG = new System.Windows.Forms.Button();
            this.lblNotVerifiedDESGCount = new System.Windows.Forms.Label();
            this.dgvDesignation = new System.Windows.Forms.DataGridView();
            this.gbRole = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRole = new System.Windows.Forms.TextBox();
            this.btnViewRole = new System.Windows.Forms.Button();
            this.btnCreateNewRole = new System.Windows.Forms.Button();
            this.btnClearRole = new System.Windows.Forms.Button();
            this.btnExpRole = new System.Windows.Forms.Button();
            this.btnImpRole = new System.Windows.Forms.Button();
            this.btnNotVerifiedROLE = new System.Windows.Forms.Button();
            this.lblNotVerifiedROLECount = new System.Windows.Forms.Label();
            this.dgvRole = new System.Windows.Forms.DataGridView();
            this.panelInstitute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstitute)).BeginInit();
            this.panelDepartment.SuspendLayout();
            this.panelDesignation.SuspendLayout();
            this.panelRole.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstitute)).BeginInit();
            this.gbDepartment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartment)).BeginInit();
            this.gbDesgnation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDesignation)).BeginInit();
            this.gbRole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRole)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInstitute
            // 
            this.panelInstitute.Controls.Add(this.lblInstitutTask);
            this.panelInstitute.Controls.Add(this.btnCloseInst1);
            this.panelInstitute.Controls.Add(this.label36);
            this.panelInstitute.Controls.Add(this.label39);
            this.panelInstitute.Controls.Add(this.cmbOraganization);
            this.panelInstitute.Controls.Add(this.label14);
            this.panelInstitute.Controls.Add(this.label32);
            this.panelInstitute.Controls.Add(this.txtInstituteNameNew);
            this.panelInstitute.Controls.Add(this.label15);
            this.panelInstitute.Controls.Add(this.label33);
            this.panelInstitute.Controls.Add(this.txtPhoneNew);
            this.panelInstitute.Controls.Add(this.label16);
            this.panelInstitute.Controls.Add(this.label34);
            this.panelInstitute.Controls.Add(this.txtMobNew);
            this.panelInstitute.Controls.Add(this.label17);
            this.panelInstitute.Controls.Add(this.txtAltNoNew);
            this.panelInstitute.Controls.Add(this.label18);
            this.panelInstitute.Controls.Add(this.label35);
            this.panelInstitute.Controls.Add(this.txtAddNew);
            this.panelInstitute.Controls.Add(this.label19);
            this.panelInstitute.Controls.Add(this.label37);
            this.panelInstitute.Controls.Add(this.txtEmail);
            this.panelInstitute.Controls.Add(this.label26);
            this.panelInstitute.Controls.Add(this.label38);
            this.panelInstitute.Controls.Add(this.cmbCountry);
            this.panelInstitute.Controls.Add(this.label27);
            this.panelInstitute.Controls.Add(this.label40);
            this.panelInstitute.Controls.Add(this.cmbState);
            this.panelInstitute.Controls.Add(this.label28);
            this.panelInstitute.Controls.Add(this.label41);
            this.panelInstitute.Controls.Add(this.cmbCity);
            this.panelInstitute.Controls.Add(this.label29);
            this.panelInstitute.Controls.Add(this.label42);
            this.panelInstitute.Controls.Add(this.txtPinCode);
            this.panelInstitute.Controls.Add(this.label30);
            this.panelInstitute.Controls.Add(this.txtWebsite);
            this.panelInstitute.Controls.Add(this.btnSaveInst);
            this.panelInstitute.Controls.Add(this.btnCloseInst);
            this.panelInstitute.Controls.Add(this.label31);
            this.panelInstitute.Controls.Add(this.pbLogo);
            this.panelInstitute.Controls.Add(this.btnBrowse);
            this.panelInstitute.Controls.Add(this.pbInstitute);
            this.panelInstitute.Location = new System.Drawing.Point(25, 25);
            this.panelInstitute.Name = "panelInstitute";
            this.panelInstitute.Size = new System.Drawing.Size(900, 640);
            this.panelInstitute.TabIndex = 0;
            this.panelInstitute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInstitute.BackColor = System.Drawing.Color.White;
            this.panelInstitute.Visible = false;
            // 
            // lblInstitutTask
            // 
            this.lblInstitutTask.Location = new System.Drawing.Point(20, 15);
            this.lblInstitutTask.Name = "lblInstitutTask";
            this.lblInstitutTask.TabIndex = 0;
            this.lblInstitutTask.Text = "Create New Institute";
            this.lblInstitutTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblInstitutTask.AutoSize = true;
            // 
            // btnCloseInst1
            // 
            this.btnCloseInst1.Location = new System.Drawing.Point(860, 5);
            this.btnCloseInst1.Name = "btnCloseInst1";
            this.btnCloseInst1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseInst1.TabIndex = 1;
            this.btnCloseInst1.Text = "X";
            this.btnCloseInst1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseInst1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseInst1.Click += new System.EventHandler(this.btnCloseInst1_Click);
            this.btnCloseInst1.MouseHover += new System.EventHandler(this.btnCloseInst1_MouseHover);
            this.btnCloseInst1.MouseLeave += new System.EventHandler(this.btnCloseInst1_MouseLeave);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(20, 63);
            this.label36.Name = "label36";
            this.label36.TabIndex = 2;
            this.label36.Text = "Organization";
            this.label36.Visible = false;
            this.label36.AutoSize = true;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(150, 60);
            this.label39.Name = "label39";
            this.label39.TabIndex = 3;
            this.label39.Text = "*";
            this.label39.Visible = false;
            this.label39.ForeColor = System.Drawing.Color.Red;
            this.label39.AutoSize = true;
            // 
            // cmbOraganization
            // 
            this.cmbOraganization.Location = new System.Drawing.Point(170, 60);
            this.cmbOraganization.Name = "cmbOraganization";
            this.cmbOraganization.Size = new System.Drawing.Size(300, 24);
            this.cmbOraganization.TabIndex = 4;
            this.cmbOraganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOraganization.Visible = false;
            this.cmbOraganization.FormattingEnabled = true;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(20, 103);
            this.label14.Name = "label14";
            this.label14.TabIndex = 5;
            this.label14.Text = "Institute Name";
            this.label14.AutoSize = true;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(150, 100);
            this.label32.Name = "label32";
            this.label32.TabIndex = 6;
            this.label32.Text = "*";
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.AutoSize = true;
            // 
            // txtInstituteNameNew
            // 
            this.txtInstituteNameNew.Location = new System.Drawing.Point(170, 100);
            this.txtInstituteNameNew.Name = "txtInstituteNameNew";
            this.txtInstituteNameNew.Size = new System.Drawing.Size(300, 22);
            this.txtInstituteNameNew.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 143);
            this.label15.Name = "label15";
            this.label15.TabIndex = 8;
            this.label15.Text = "Phone";
            this.label15.AutoSize = true;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(150, 140);
            this.label33.Name = "label33";
            this.label33.TabIndex = 9;
            this.label33.Text = "*";
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.AutoSize = true;
            // 
            // txtPhoneNew
            // 
            this.txtPhoneNew.Location = new System.Drawing.Point(170, 140);
            this.txtPhoneNew.Name = "txtPhoneNew";
            this.txtPhoneNew.Size = new System.Drawing.Size(300, 22);
            this.txtPhoneNew.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(20, 183);
            this.label16.Name = "label16";
            this.label16.TabIndex = 11;
            this.label16.Text = "Mobile";
            this.label16.AutoSize = true;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(150, 180);
            this.label34.Name = "label34";
            this.label34.TabIndex = 12;
            this.label34.Text = "*";
            this.label34.ForeColor = System.Drawing.Color.Red;
            this.label34.AutoSize = true;
            // 
            // txtMobNew
            // 
            this.txtMobNew.Location = new System.Drawing.Point(170, 180);
            this.txtMobNew.Name = "txtMobNew";
            this.txtMobNew.Size = new System.Drawing.Size(300, 22);
            this.txtMobNew.TabIndex = 13;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(20, 223);
            this.label17.Name = "label17";
            this.label17.TabIndex = 14;
            this.label17.Text = "Alternative No";
            this.label17.AutoSize = true;
            // 
            // txtAltNoNew
            // 
            this.txtAltNoNew.Location = new System.Drawing.Point(170, 220);
            this.txtAltNoNew.Name = "txtAltNoNew";
            this.txtAltNoNew.Size = new System.Drawing.Size(300, 22);
            this.txtAltNoNew.TabIndex = 15;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(20, 263);
            this.label18.Name = "label18";
            this.label18.TabIndex = 16;
            this.label18.Text = "Address";
            this.label18.AutoSize = true;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(150, 260);
            this.label35.Name = "label35";
            this.label35.TabIndex = 17;
            this.label35.Text = "*";
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.AutoSize = true;
            // 
            // txtAddNew
            // 
            this.txtAddNew.Location = new System.Drawing.Point(170, 260);
            this.txtAddNew.Name = "txtAddNew";
            this.txtAddNew.Size = new System.Drawing.Size(300, 22);
            this.txtAddNew.TabIndex = 18;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(20, 303);
            this.label19.Name = "label19";
            this.label19.TabIndex = 19;
            this.label19.Text = "Email";
            this.label19.AutoSize = true;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(150, 300);
            this.label37.Name = "label37";
            this.label37.TabIndex = 20;
            this.label37.Text = "*";
            this.label37.ForeColor = System.Drawing.Color.Red;
            this.label37.AutoSize = true;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(170, 300);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 22);
            this.txtEmail.TabIndex = 21;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(20, 343);
            this.label26.Name = "label26";
            this.label26.TabIndex = 22;
            this.label26.Text = "Country";
            this.label26.AutoSize = true;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(150, 340);
            this.label38.Name = "label38";
            this.label38.TabIndex = 23;
            this.label38.Text = "*";
            this.label38.ForeColor = System.Drawing.Color.Red;
            this.label38.AutoSize = true;
            // 
            // cmbCountry
            // 
            this.cmbCountry.Location = new System.Drawing.Point(170, 340);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(300, 24);
            this.cmbCountry.TabIndex = 24;
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(20, 383);
            this.label27.Name = "label27";
            this.label27.TabIndex = 25;
            this.label27.Text = "State";
            this.label27.AutoSize = true;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(150, 380);
            this.label40.Name = "label40";
            this.label40.TabIndex = 26;
            this.label40.Text = "*";
            this.label40.ForeColor = System.Drawing.Color.Red;
            this.label40.AutoSize = true;
            // 
            // cmbState
            // 
            this.cmbState.Location = new System.Drawing.Point(170, 380);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(300, 24);
            this.cmbState.TabIndex = 27;
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.FormattingEnabled = true;
            this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(20, 423);
            this.label28.Name = "label28";
            this.label28.TabIndex = 28;
            this.label28.Text = "City";
            this.label28.AutoSize = true;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(150, 420);
            this.label41.Name = "label41";
            this.label41.TabIndex = 29;
            this.label41.Text = "*";
            this.label41.ForeColor = System.Drawing.Color.Red;
            this.label41.AutoSize = true;
            // 
            // cmbCity
            // 
            this.cmbCity.Location = new System.Drawing.Point(170, 420);
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Size = new System.Drawing.Size(300, 24);
            this.cmbCity.TabIndex = 30;
            this.cmbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCity.FormattingEnabled = true;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(20, 463);
            this.label29.Name = "label29";
            this.label29.TabIndex = 31;
            this.label29.Text = "Pin Code";
            this.label29.AutoSize = true;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(150, 460);
            this.label42.Name = "label42";
            this.label42.TabIndex = 32;
            this.label42.Text = "*";
            this.label42.ForeColor = System.Drawing.Color.Red;
            this.label42.AutoSize = true;
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(170, 460);
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(300, 22);
            this.txtPinCode.TabIndex = 33;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(20, 503);
            this.label30.Name = "label30";
            this.label30.TabIndex = 34;
            this.label30.Text = "Website";
            this.label30.AutoSize = true;
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(170, 500);
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(300, 22);
            this.txtWebsite.TabIndex = 35;
            // 
            // btnSaveInst
            // 
            this.btnSaveInst.Location = new System.Drawing.Point(170, 550);
            this.btnSaveInst.Name = "btnSaveInst";
            this.btnSaveInst.Size = new System.Drawing.Size(100, 30);
            this.btnSaveInst.TabIndex = 36;
            this.btnSaveInst.Text = "Save";
            this.btnSaveInst.UseVisualStyleBackColor = true;
            this.btnSaveInst.Click += new System.EventHandler(this.btnSaveInst_Click);
            // 
            // btnCloseInst
            // 
            this.btnCloseInst.Location = new System.Drawing.Point(280, 550);
            this.btnCloseInst.Name = "btnCloseInst";
            this.btnCloseInst.Size = new System.Drawing.Size(100, 30);
            this.btnCloseInst.TabIndex = 37;
            this.btnCloseInst.Text = "Close";
            this.btnCloseInst.UseVisualStyleBackColor = true;
            this.btnCloseInst.Click += new System.EventHandler(this.btnCloseInst_Click);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(520, 63);
            this.label31.Name = "label31";
            this.label31.TabIndex = 38;
            this.label31.Text = "Logo";
            this.label31.AutoSize = true;
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new System.Drawing.Point(520, 90);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(200, 200);
            this.pbLogo.TabIndex = 39;
            this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabStop = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(520, 300);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 30);
            this.btnBrowse.TabIndex = 40;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // pbInstitute
            // 
            this.pbInstitute.Location = new System.Drawing.Point(800, 60);
            this.pbInstitute.Name = "pbInstitute";
            this.pbInstitute.Size = new System.Drawing.Size(64, 64);
            this.pbInstitute.TabIndex = 41;
            this.pbInstitute.TabStop = false;
            // 
            // panelDepartment
            // 
            this.panelDepartment.Controls.Add(this.lblTaskDepartment);
            this.panelDepartment.Controls.Add(this.btnCloseDepartment1);
            this.panelDepartment.Controls.Add(this.label6);
            this.panelDepartment.Controls.Add(this.label43);
            this.panelDepartment.Controls.Add(this.cmbInstDept_New);
            this.panelDepartment.Controls.Add(this.lblinstitute1);
            this.panelDepartment.Controls.Add(this.label4);
            this.panelDepartment.Controls.Add(this.label44);
            this.panelDepartment.Controls.Add(this.txtNewDept);
            this.panelDepartment.Controls.Add(this.btnSaveDepartment);
            this.panelDepartment.Controls.Add(this.btnCloseDepartment);
            this.panelDepartment.Location = new System.Drawing.Point(25, 25);
            this.panelDepartment.Name = "panelDepartment";
            this.panelDepartment.Size = new System.Drawing.Size(520, 240);
            this.panelDepartment.TabIndex = 1;
            this.panelDepartment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDepartment.BackColor = System.Drawing.Color.White;
            this.panelDepartment.Visible = false;
            // 
            // lblTaskDepartment
            // 
            this.lblTaskDepartment.Location = new System.Drawing.Point(20, 15);
            this.lblTaskDepartment.Name = "lblTaskDepartment";
            this.lblTaskDepartment.TabIndex = 0;
            this.lblTaskDepartment.Text = "Create New Department";
            this.lblTaskDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskDepartment.AutoSize = true;
            // 
            // btnCloseDepartment1
            // 
            this.btnCloseDepartment1.Location = new System.Drawing.Point(480, 5);
            this.btnCloseDepartment1.Name = "btnCloseDepartment1";
            this.btnCloseDepartment1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseDepartment1.TabIndex = 1;
            this.btnCloseDepartment1.Text = "X";
            this.btnCloseDepartment1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseDepartment1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseDepartment1.Click += new System.EventHandler(this.btnCloseDepartment1_Click);
            this.btnCloseDepartment1.MouseHover += new System.EventHandler(this.btnCloseDepartment1_MouseHover);
            this.btnCloseDepartment1.MouseLeave += new System.EventHandler(this.btnCloseDepartment1_MouseLeave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 63);
            this.label6.Name = "label6";
            this.label6.TabIndex = 2;
            this.label6.Text = "Institute";
            this.label6.AutoSize = true;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(150, 60);
            this.label43.Name = "label43";
            this.label43.TabIndex = 3;
            this.label43.Text = "*";
            this.label43.ForeColor = System.Drawing.Color.Red;
            this.label43.AutoSize = true;
            // 
            // cmbInstDept_New
            // 
            this.cmbInstDept_New.Location = new System.Drawing.Point(170, 60);
            this.cmbInstDept_New.Name = "cmbInstDept_New";
            this.cmbInstDept_New.Size = new System.Drawing.Size(300, 24);
            this.cmbInstDept_New.TabIndex = 4;
            this.cmbInstDept_New.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstDept_New.FormattingEnabled = true;
            this.cmbInstDept_New.Visible = false;
            // 
            // lblinstitute1
            // 
            this.lblinstitute1.Location = new System.Drawing.Point(170, 63);
            this.lblinstitute1.Name = "lblinstitute1";
            this.lblinstitute1.TabIndex = 5;
            this.lblinstitute1.Text = "Institute";
            this.lblinstitute1.Visible = false;
            this.lblinstitute1.AutoSize = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 103);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Department Name";
            this.label4.AutoSize = true;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(150, 100);
            this.label44.Name = "label44";
            this.label44.TabIndex = 7;
            this.label44.Text = "*";
            this.label44.ForeColor = System.Drawing.Color.Red;
            this.label44.AutoSize = true;
            // 
            // txtNewDept
            // 
            this.txtNewDept.Location = new System.Drawing.Point(170, 100);
            this.txtNewDept.Name = "txtNewDept";
            this.txtNewDept.Size = new System.Drawing.Size(300, 22);
            this.txtNewDept.TabIndex = 8;
            // 
            // btnSaveDepartment
            // 
            this.btnSaveDepartment.Location = new System.Drawing.Point(170, 150);
            this.btnSaveDepartment.Name = "btnSaveDepartment";
            this.btnSaveDepartment.Size = new System.Drawing.Size(100, 30);
            this.btnSaveDepartment.TabIndex = 9;
            this.btnSaveDepartment.Text = "Save";
            this.btnSaveDepartment.UseVisualStyleBackColor = true;
            this.btnSaveDepartment.Click += new System.EventHandler(this.btnSaveDepartment_Click);
            // 
            // btnCloseDepartment
            // 
            this.btnCloseDepartment.Location = new System.Drawing.Point(280, 150);
            this.btnCloseDepartment.Name = "btnCloseDepartment";
            this.btnCloseDepartment.Size = new System.Drawing.Size(100, 30);
            this.btnCloseDepartment.TabIndex = 10;
            this.btnCloseDepartment.Text = "Close";
            this.btnCloseDepartment.UseVisualStyleBackColor = true;
            this.btnCloseDepartment.Click += new System.EventHandler(this.btnCloseDepartment_Click);
            // 
            // panelDesignation
            // 
            this.panelDesignation.Controls.Add(this.lblTaskDesignation);
            this.panelDesignation.Controls.Add(this.btnCloseDesignation1);
            this.panelDesignation.Controls.Add(this.label13);
            this.panelDesignation.Controls.Add(this.label45);
            this.panelDesignation.Controls.Add(this.cmbInstDesgNew);
            this.panelDesignation.Controls.Add(this.lblinstitute2);
            this.panelDesignation.Controls.Add(this.label12);
            this.panelDesignation.Controls.Add(this.label46);
            this.panelDesignation.Controls.Add(this.cmbDeptDesgNew);
            this.panelDesignation.Controls.Add(this.label2);
            this.panelDesignation.Controls.Add(this.label47);
            this.panelDesignation.Controls.Add(this.txtDesgNew);
            this.panelDesignation.Controls.Add(this.btnSaveDesignation);
            this.panelDesignation.Controls.Add(this.btnCloseDesignation);
            this.panelDesignation.Location = new System.Drawing.Point(25, 25);
            this.panelDesignation.Name = "panelDesignation";
            this.panelDesignation.Size = new System.Drawing.Size(520, 280);
            this.panelDesignation.TabIndex = 2;
            this.panelDesignation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDesignation.BackColor = System.Drawing.Color.White;
            this.panelDesignation.Visible = false;
            // 
            // lblTaskDesignation
            // 
            this.lblTaskDesignation.Location = new System.Drawing.Point(20, 15);
            this.lblTaskDesignation.Name = "lblTaskDesignation";
            this.lblTaskDesignation.TabIndex = 0;
            this.lblTaskDesignation.Text = "Create New Designation";
            this.lblTaskDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskDesignation.AutoSize = true;
            // 
            // btnCloseDesignation1
            // 
            this.btnCloseDesignation1.Location = new System.Drawing.Point(480, 5);
            this.btnCloseDesignation1.Name = "btnCloseDesignation1";
            this.btnCloseDesignation1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseDesignation1.TabIndex = 1;
            this.btnCloseDesignation1.Text = "X";
            this.btnCloseDesignation1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseDesignation1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseDesignation1.Click += new System.EventHandler(this.btnCloseDesignation1_Click);
            this.btnCloseDesignation1.MouseHover += new System.EventHandler(this.btnCloseDesignation1_MouseHover);
            this.btnCloseDesignation1.MouseLeave += new System.EventHandler(this.btnCloseDesignation1_MouseLeave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(20, 63);
            this.label13.Name = "label13";
            this.label13.TabIndex = 2;
            this.label13.Text = "Institute";
            this.label13.AutoSize = true;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(150, 60);
            this.label45.Name = "label45";
            this.label45.TabIndex = 3;
            this.label45.Text = "*";
            this.label45.ForeColor = System.Drawing.Color.Red;
            this.label45.AutoSize = true;
            // 
            // cmbInstDesgNew
            // 
            this.cmbInstDesgNew.Location = new System.Drawing.Point(170, 60);
            this.cmbInstDesgNew.Name = "cmbInstDesgNew";
            this.cmbInstDesgNew.Size = new System.Drawing.Size(300, 24);
            this.cmbInstDesgNew.TabIndex = 4;
            this.cmbInstDesgNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstDesgNew.FormattingEnabled = true;
            this.cmbInstDesgNew.Visible = false;
            this.cmbInstDesgNew.SelectedIndexChanged += new System.EventHandler(this.cmbInstDesgNew_SelectedIndexChanged);
            // 
            // lblinstitute2
            // 
            this.lblinstitute2.Location = new System.Drawing.Point(170, 63);
            this.lblinstitute2.Name = "lblinstitute2";
            this.lblinstitute2.TabIndex = 5;
            this.lblinstitute2.Text = "Institute";
            this.lblinstitute2.Visible = false;
            this.lblinstitute2.AutoSize = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(20, 103);
            this.label12.Name = "label12";
            this.label12.TabIndex = 6;
            this.label12.Text = "Department";
            this.label12.AutoSize = true;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(150, 100);
            this.label46.Name = "label46";
            this.label46.TabIndex = 7;
            this.label46.Text = "*";
            this.label46.ForeColor = System.Drawing.Color.Red;
            this.label46.AutoSize = true;
            // 
            // cmbDeptDesgNew
            // 
            this.cmbDeptDesgNew.Location = new System.Drawing.Point(170, 100);
            this.cmbDeptDesgNew.Name = "cmbDeptDesgNew";
            this.cmbDeptDesgNew.Size = new System.Drawing.Size(300, 24);
            this.cmbDeptDesgNew.TabIndex = 8;
            this.cmbDeptDesgNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeptDesgNew.FormattingEnabled = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 143);
            this.label2.Name = "label2";
            this.label2.TabIndex = 9;
            this.label2.Text = "Designation Name";
            this.label2.AutoSize = true;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(150, 140);
            this.label47.Name = "label47";
            this.label47.TabIndex = 10;
            this.label47.Text = "*";
            this.label47.ForeColor = System.Drawing.Color.Red;
            this.label47.AutoSize = true;
            // 
            // txtDesgNew
            // 
            this.txtDesgNew.Location = new System.Drawing.Point(170, 140);
            this.txtDesgNew.Name = "txtDesgNew";
            this.txtDesgNew.Size = new System.Drawing.Size(300, 22);
            this.txtDesgNew.TabIndex = 11;
            // 
            // btnSaveDesignation
            // 
            this.btnSaveDesignation.Location = new System.Drawing.Point(170, 190);
            this.btnSaveDesignation.Name = "btnSaveDesignation";
            this.btnSaveDesignation.Size = new System.Drawing.Size(100, 30);
            this.btnSaveDesignation.TabIndex = 12;
            this.btnSaveDesignation.Text = "Save";
            this.btnSaveDesignation.UseVisualStyleBackColor = true;
            this.btnSaveDesignation.Click += new System.EventHandler(this.btnSaveDesignation_Click);
            // 
            // btnCloseDesignation
            // 
            this.btnCloseDesignation.Location = new System.Drawing.Point(280, 190);
            this.btnCloseDesignation.Name = "btnCloseDesignation";
            this.btnCloseDesignation.Size = new System.Drawing.Size(100, 30);
            this.btnCloseDesignation.TabIndex = 13;
            this.btnCloseDesignation.Text = "Close";
            this.btnCloseDesignation.UseVisualStyleBackColor = true;
            this.btnCloseDesignation.Click += new System.EventHandler(this.btnCloseDesignation_Click);
            // 
            // panelRole
            // 
            this.panelRole.Controls.Add(this.lblTaskRole);
            this.panelRole.Controls.Add(this.btnCloseRole1);
            this.panelRole.Controls.Add(this.label25);
            this.panelRole.Controls.Add(this.label48);
            this.panelRole.Controls.Add(this.cmbInstRoleNew);
            this.panelRole.Controls.Add(this.lblinstitute3);
            this.panelRole.Controls.Add(this.label24);
            this.panelRole.Controls.Add(this.cmbDeptRoleNew);
            this.panelRole.Controls.Add(this.label23);
            this.panelRole.Controls.Add(this.cmbDesigRoleNew);
            this.panelRole.Controls.Add(this.label7);
            this.panelRole.Controls.Add(this.txtRoleNew);
            this.panelRole.Controls.Add(this.btnSaveRole);
            this.panelRole.Controls.Add(this.btnCloseRole);
            this.panelRole.Location = new System.Drawing.Point(25, 25);
            this.panelRole.Name = "panelRole";
            this.panelRole.Size = new System.Drawing.Size(520, 320);
            this.panelRole.TabIndex = 3;
            this.panelRole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRole.BackColor = System.Drawing.Color.White;
            this.panelRole.Visible = false;
            // 
            // lblTaskRole
            // 
            this.lblTaskRole.Location = new System.Drawing.Point(20, 15);
            this.lblTaskRole.Name = "lblTaskRole";
            this.lblTaskRole.TabIndex = 0;
            this.lblTaskRole.Text = "Create New Role";
            this.lblTaskRole.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskRole.AutoSize = true;
            // 
            // btnCloseRole1
            // 
            this.btnCloseRole1.Location = new System.Drawing.Point(480, 5);
            this.btnCloseRole1.Name = "btnCloseRole1";
            this.btnCloseRole1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseRole1.TabIndex = 1;
            this.btnCloseRole1.Text = "X";
            this.btnCloseRole1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseRole1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseRole1.Click += new System.EventHandler(this.btnCloseRole1_Click);
            this.btnCloseRole1.MouseHover += new System.EventHandler(this.btnCloseRole1_MouseHover);
            this.btnCloseRole1.MouseLeave += new System.EventHandler(this.btnCloseRole1_MouseLeave);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(20, 63);
            this.label25.Name = "label25";
            this.label25.TabIndex = 2;
            this.label25.Text = "Institute";
            this.label25.AutoSize = true;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(150, 60);
            this.label48.Name = "label48";
            this.label48.TabIndex = 3;
            this.label48.Text = "*";
            this.label48.ForeColor = System.Drawing.Color.Red;
            this.label48.AutoSize = true;
            // 
            // cmbInstRoleNew
            // 
            this.cmbInstRoleNew.Location = new System.Drawing.Point(170, 60);
            this.cmbInstRoleNew.Name = "cmbInstRoleNew";
            this.cmbInstRoleNew.Size = new System.Drawing.Size(300, 24);
            this.cmbInstRoleNew.TabIndex = 4;
            this.cmbInstRoleNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstRoleNew.FormattingEnabled = true;
            this.cmbInstRoleNew.Visible = false;
            this.cmbInstRoleNew.SelectedIndexChanged += new System.EventHandler(this.cmbInstRoleNew_SelectedIndexChanged);
            // 
            // lblinstitute3
            // 
            this.lblinstitute3.Location = new System.Drawing.Point(170, 63);
            this.lblinstitute3.Name = "lblinstitute3";
            this.lblinstitute3.TabIndex = 5;
            this.lblinstitute3.Text = "Institute";
            this.lblinstitute3.Visible = false;
            this.lblinstitute3.AutoSize = true;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(20, 103);
            this.label24.Name = "label24";
            this.label24.TabIndex = 6;
            this.label24.Text = "Department";
            this.label24.AutoSize = true;
            // 
            // cmbDeptRoleNew
            // 
            this.cmbDeptRoleNew.Location = new System.Drawing.Point(170, 100);
            this.cmbDeptRoleNew.Name = "cmbDeptRoleNew";
            this.cmbDeptRoleNew.Size = new System.Drawing.Size(300, 24);
            this.cmbDeptRoleNew.TabIndex = 7;
            this.cmbDeptRoleNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeptRoleNew.FormattingEnabled = true;
            this.cmbDeptRoleNew.SelectedIndexChanged += new System.EventHandler(this.cmbDeptRoleNew_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(20, 143);
            this.label23.Name = "label23";
            this.label23.TabIndex = 8;
            this.label23.Text = "Designation";
            this.label23.AutoSize = true;
            // 
            // cmbDesigRoleNew
            // 
            this.cmbDesigRoleNew.Location = new System.Drawing.Point(170, 140);
            this.cmbDesigRoleNew.Name = "cmbDesigRoleNew";
            this.cmbDesigRoleNew.Size = new System.Drawing.Size(300, 24);
            this.cmbDesigRoleNew.TabIndex = 9;
            this.cmbDesigRoleNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesigRoleNew.FormattingEnabled = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 183);
            this.label7.Name = "label7";
            this.label7.TabIndex = 10;
            this.label7.Text = "Role Name";
            this.label7.AutoSize = true;
            // 
            // txtRoleNew
            // 
            this.txtRoleNew.Location = new System.Drawing.Point(170, 180);
            this.txtRoleNew.Name = "txtRoleNew";
            this.txtRoleNew.Size = new System.Drawing.Size(300, 22);
            this.txtRoleNew.TabIndex = 11;
            // 
            // btnSaveRole
            // 
            this.btnSaveRole.Location = new System.Drawing.Point(170, 230);
            this.btnSaveRole.Name = "btnSaveRole";
            this.btnSaveRole.Size = new System.Drawing.Size(100, 30);
            this.btnSaveRole.TabIndex = 12;
            this.btnSaveRole.Text = "Save";
            this.btnSaveRole.UseVisualStyleBackColor = true;
            this.btnSaveRole.Click += new System.EventHandler(this.btnSaveRole_Click);
            // 
            // btnCloseRole
            // 
            this.btnCloseRole.Location = new System.Drawing.Point(280, 230);
            this.btnCloseRole.Name = "btnCloseRole";
            this.btnCloseRole.Size = new System.Drawing.Size(100, 30);
            this.btnCloseRole.TabIndex = 13;
            this.btnCloseRole.Text = "Close";
            this.btnCloseRole.UseVisualStyleBackColor = true;
            this.btnCloseRole.Click += new System.EventHandler(this.btnCloseRole_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtInstituteName);
            this.groupBox1.Controls.Add(this.btnViewInstitue);
            this.groupBox1.Controls.Add(this.btnCreateNewInstitute);
            this.groupBox1.Controls.Add(this.btnClearInstitute);
            this.groupBox1.Controls.Add(this.btnExpInst);
            this.groupBox1.Controls.Add(this.btnImpInst);
            this.groupBox1.Controls.Add(this.btnNotVerifiedInst);
            this.groupBox1.Controls.Add(this.lblNotVerifiedInstCount);
            this.groupBox1.Controls.Add(this.dgvInstitute);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(630, 430);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.Text = "Institute";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 31);
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            this.label10.Text = "Institute Name";
            this.label10.AutoSize = true;
            // 
            // txtInstituteName
            // 
            this.txtInstituteName.Location = new System.Drawing.Point(140, 28);
            this.txtInstituteName.Name = "txtInstituteName";
            this.txtInstituteName.Size = new System.Drawing.Size(300, 22);
            this.txtInstituteName.TabIndex = 1;
            // 
            // btnViewInstitue
            // 
            this.btnViewInstitue.Location = new System.Drawing.Point(10, 65);
            this.btnViewInstitue.Name = "btnViewInstitue";
            this.btnViewInstitue.Size = new System.Drawing.Size(80, 30);
            this.btnViewInstitue.TabIndex = 2;
            this.btnViewInstitue.Text = "View";
            this.btnViewInstitue.UseVisualStyleBackColor = true;
            this.btnViewInstitue.Click += new System.EventHandler(this.btnViewInstitue_Click);
            // 
            // btnCreateNewInstitute
            // 
            this.btnCreateNewInstitute.Location = new System.Drawing.Point(95, 65);
            this.btnCreateNewInstitute.Name = "btnCreateNewInstitute";
            this.btnCreateNewInstitute.Size = new System.Drawing.Size(80, 30);
            this.btnCreateNewInstitute.TabIndex = 3;
            this.btnCreateNewInstitute.Text = "New";
            this.btnCreateNewInstitute.Visible = false;
            this.btnCreateNewInstitute.UseVisualStyleBackColor = true;
            this.btnCreateNewInstitute.Click += new System.EventHandler(this.btnCreateNewInstitute_Click);
            // 
            // btnClearInstitute
            // 
            this.btnClearInstitute.Location = new System.Drawing.Point(180, 65);
            this.btnClearInstitute.Name = "btnClearInstitute";
            this.btnClearInstitute.Size = new System.Drawing.Size(80, 30);
            this.btnClearInstitute.TabIndex = 4;
            this.btnClearInstitute.Text = "Clear";
            this.btnClearInstitute.UseVisualStyleBackColor = true;
            this.btnClearInstitute.Click += new System.EventHandler(this.btnClearInstitute_Click);
            // 
            // btnExpInst
            // 
            this.btnExpInst.Location = new System.Drawing.Point(265, 65);
            this.btnExpInst.Name = "btnExpInst";
            this.btnExpInst.Size = new System.Drawing.Size(80, 30);
            this.btnExpInst.TabIndex = 5;
            this.btnExpInst.Text = "Export";
            this.btnExpInst.UseVisualStyleBackColor = true;
            this.btnExpInst.Click += new System.EventHandler(this.btnExpInst_Click);
            // 
            // btnImpInst
            // 
            this.btnImpInst.Location = new System.Drawing.Point(350, 65);
            this.btnImpInst.Name = "btnImpInst";
            this.btnImpInst.Size = new System.Drawing.Size(80, 30);
            this.btnImpInst.TabIndex = 6;
            this.btnImpInst.Text = "Import";
            this.btnImpInst.Visible = false;
            this.btnImpInst.UseVisualStyleBackColor = true;
            this.btnImpInst.Click += new System.EventHandler(this.btnImpInst_Click);
            // 
            // btnNotVerifiedInst
            // 
            this.btnNotVerifiedInst.Location = new System.Drawing.Point(445, 65);
            this.btnNotVerifiedInst.Name = "btnNotVerifiedInst";
            this.btnNotVerifiedInst.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedInst.TabIndex = 7;
            this.btnNotVerifiedInst.Text = "Not Verified";
            this.btnNotVerifiedInst.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedInst.Visible = false;
            this.btnNotVerifiedInst.UseVisualStyleBackColor = true;
            this.btnNotVerifiedInst.Click += new System.EventHandler(this.btnNotVerifiedInst_Click);
            // 
            // lblNotVerifiedInstCount
            // 
            this.lblNotVerifiedInstCount.Location = new System.Drawing.Point(560, 72);
            this.lblNotVerifiedInstCount.Name = "lblNotVerifiedInstCount";
            this.lblNotVerifiedInstCount.TabIndex = 8;
            this.lblNotVerifiedInstCount.Text = "0";
            this.lblNotVerifiedInstCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedInstCount.Visible = false;
            this.lblNotVerifiedInstCount.AutoSize = true;
            // 
            // dgvInstitute
            // 
            this.dgvInstitute.Location = new System.Drawing.Point(10, 105);
            this.dgvInstitute.Name = "dgvInstitute";
            this.dgvInstitute.Size = new System.Drawing.Size(610, 315);
            this.dgvInstitute.TabIndex = 9;
            this.dgvInstitute.AllowUserToAddRows = false;
            this.dgvInstitute.AllowUserToDeleteRows = false;
            this.dgvInstitute.ReadOnly = true;
            this.dgvInstitute.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInstitute.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInstitute_CellContentClick);
            this.dgvInstitute.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInstitute_CellClick);
            // 
            // gbDepartment
            // 
            this.gbDepartment.Controls.Add(this.label5);
            this.gbDepartment.Controls.Add(this.txtDepartment);
            this.gbDepartment.Controls.Add(this.btnViewDepartment);
            this.gbDepartment.Controls.Add(this.btnCreateNewDepartment);
            this.gbDepartment.Controls.Add(this.btnClearDepartment);
            this.gbDepartment.Controls.Add(this.btnExpDep);
            this.gbDepartment.Controls.Add(this.btnImpDep);
            this.gbDepartment.Controls.Add(this.btnNotVerifiedDept);
            this.gbDepartment.Controls.Add(this.lblNotVerifiedDeptCount);
            this.gbDepartment.Controls.Add(this.dgvDepartment);
            this.gbDepartment.Location = new System.Drawing.Point(650, 10);
            this.gbDepartment.Name = "gbDepartment";
            this.gbDepartment.Size = new System.Drawing.Size(630, 430);
            this.gbDepartment.TabIndex = 5;
            this.gbDepartment.Text = "Department";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 31);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            this.label5.Text = "Department Name";
            this.label5.AutoSize = true;
            // 
            // txtDepartment
            // 
            this.txtDepartment.Location = new System.Drawing.Point(140, 28);
            this.txtDepartment.Name = "txtDepartment";
            this.txtDepartment.Size = new System.Drawing.Size(300, 22);
            this.txtDepartment.TabIndex = 1;
            // 
            // btnViewDepartment
            // 
            this.btnViewDepartment.Location = new System.Drawing.Point(10, 65);
            this.btnViewDepartment.Name = "btnViewDepartment";
            this.btnViewDepartment.Size = new System.Drawing.Size(80, 30);
            this.btnViewDepartment.TabIndex = 2;
            this.btnViewDepartment.Text = "View";
            this.btnViewDepartment.UseVisualStyleBackColor = true;
            this.btnViewDepartment.Click += new System.EventHandler(this.btnViewDepartment_Click);
            // 
            // btnCreateNewDepartment
            // 
            this.btnCreateNewDepartment.Location = new System.Drawing.Point(95, 65);
            this.btnCreateNewDepartment.Name = "btnCreateNewDepartment";
            this.btnCreateNewDepartment.Size = new System.Drawing.Size(80, 30);
            this.btnCreateNewDepartment.TabIndex = 3;
            this.btnCreateNewDepartment.Text = "New";
            this.btnCreateNewDepartment.UseVisualStyleBackColor = true;
            this.btnCreateNewDepartment.Click += new System.EventHandler(this.btnCreateNewDepartment_Click);
            // 
            // btnClearDepartment
            // 
            this.btnClearDepartment.Location = new System.Drawing.Point(180, 65);
            this.btnClearDepartment.Name = "btnClearDepartment";
            this.btnClearDepartment.Size = new System.Drawing.Size(80, 30);
            this.btnClearDepartment.TabIndex = 4;
            this.btnClearDepartment.Text = "Clear";
            this.btnClearDepartment.UseVisualStyleBackColor = true;
            this.btnClearDepartment.Click += new System.EventHandler(this.btnClearDepartment_Click);
            // 
            // btnExpDep
            // 
            this.btnExpDep.Location = new System.Drawing.Point(265, 65);
            this.btnExpDep.Name = "btnExpDep";
            this.btnExpDep.Size = new System.Drawing.Size(80, 30);
            this.btnExpDep.TabIndex = 5;
            this.btnExpDep.Text = "Export";
            this.btnExpDep.UseVisualStyleBackColor = true;
            this.btnExpDep.Click += new System.EventHandler(this.btnExpDep_Click);
            // 
            // btnImpDep
            // 
            this.btnImpDep.Location = new System.Drawing.Point(350, 65);
            this.btnImpDep.Name = "btnImpDep";
            this.btnImpDep.Size = new System.Drawing.Size(80, 30);
            this.btnImpDep.TabIndex = 6;
            this.btnImpDep.Text = "Import";
            this.btnImpDep.UseVisualStyleBackColor = true;
            this.btnImpDep.Click += new System.EventHandler(this.btnImpDep_Click);
            // 
            // btnNotVerifiedDept
            // 
            this.btnNotVerifiedDept.Location = new System.Drawing.Point(445, 65);
            this.btnNotVerifiedDept.Name = "btnNotVerifiedDept";
            this.btnNotVerifiedDept.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedDept.TabIndex = 7;
            this.btnNotVerifiedDept.Text = "Not Verified";
            this.btnNotVerifiedDept.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedDept.Visible = false;
            this.btnNotVerifiedDept.UseVisualStyleBackColor = true;
            this.btnNotVerifiedDept.Click += new System.EventHandler(this.btnNotVerifiedDept_Click);
            // 
            // lblNotVerifiedDeptCount
            // 
            this.lblNotVerifiedDeptCount.Location = new System.Drawing.Point(560, 72);
            this.lblNotVerifiedDeptCount.Name = "lblNotVerifiedDeptCount";
            this.lblNotVerifiedDeptCount.TabIndex = 8;
            this.lblNotVerifiedDeptCount.Text = "0";
            this.lblNotVerifiedDeptCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedDeptCount.Visible = false;
            this.lblNotVerifiedDeptCount.AutoSize = true;
            // 
            // dgvDepartment
            // 
            this.dgvDepartment.Location = new System.Drawing.Point(10, 105);
            this.dgvDepartment.Name = "dgvDepartment";
            this.dgvDepartment.Size = new System.Drawing.Size(610, 315);
            this.dgvDepartment.TabIndex = 9;
            this.dgvDepartment.AllowUserToAddRows = false;
            this.dgvDepartment.AllowUserToDeleteRows = false;
            this.dgvDepartment.ReadOnly = true;
            this.dgvDepartment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDepartment.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepartment_CellClick);
            this.dgvDepartment.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDepartment_CellContentClick);
            // 
            // gbDesgnation
            // 
            this.gbDesgnation.Controls.Add(this.label1);
            this.gbDesgnation.Controls.Add(this.txtDesgnation);
            this.gbDesgnation.Controls.Add(this.btnViewDesignation);
            this.gbDesgnation.Controls.Add(this.btnCreateNewDesignation);
            this.gbDesgnation.Controls.Add(this.btnClearDesignation);
            this.gbDesgnation.Controls.Add(this.btnExpDesg);
            this.gbDesgnation.Controls.Add(this.btnImpDesg);
            this.gbDesgnation.Controls.Add(this.btnNotVerifiedDESG);
            this.gbDesgnation.Controls.Add(this.lblNotVerifiedDESGCount);
            this.gbDesgnation.Controls.Add(this.dgvDesignation);
            this.gbDesgnation.Location = new System.Drawing.Point(10, 450);
            this.gbDesgnation.Name = "gbDesgnation";
            this.gbDesgnation.Size = new System.Drawing.Size(630, 430);
            this.gbDesgnation.TabIndex = 6;
            this.gbDesgnation.Text = "Designation";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Designation Name";
            this.label1.AutoSize = true;
            // 
            // txtDesgnation
            // 
            this.txtDesgnation.Location = new System.Drawing.Point(140, 28);
            this.txtDesgnation.Name = "txtDesgnation";
            this.txtDesgnation.Size = new System.Drawing.Size(300, 22);
            this.txtDesgnation.TabIndex = 1;
            // 
            // btnViewDesignation
            // 
            this.btnViewDesignation.Location = new System.Drawing.Point(10, 65);
            this.btnViewDesignation.Name = "btnViewDesignation";
            this.btnViewDesignation.Size = new System.Drawing.Size(80, 30);
            this.btnViewDesignation.TabIndex = 2;
            this.btnViewDesignation.Text = "View";
            this.btnViewDesignation.UseVisualStyleBackColor = true;
            this.btnViewDesignation.Click += new System.EventHandler(this.btnViewDesignation_Click);
            // 
            // btnCreateNewDesignation
            // 
            this.btnCreateNewDesignation.Location = new System.Drawing.Point(95, 65);
            this.btnCreateNewDesignation.Name = "btnCreateNewDesignation";
            this.btnCreateNewDesignation.Size = new System.Drawing.Size(80, 30);
            this.btnCreateNewDesignation.TabIndex = 3;
            this.btnCreateNewDesignation.Text = "New";
            this.btnCreateNewDesignation.UseVisualStyleBackColor = true;
            this.btnCreateNewDesignation.Click += new System.EventHandler(this.btnCreateNewDesignation_Click);
            // 
            // btnClearDesignation
            // 
            this.btnClearDesignation.Location = new System.Drawing.Point(180, 65);
            this.btnClearDesignation.Name = "btnClearDesignation";
            this.btnClearDesignation.Size = new System.Drawing.Size(80, 30);
            this.btnClearDesignation.TabIndex = 4;
            this.btnClearDesignation.Text = "Clear";
            this.btnClearDesignation.UseVisualStyleBackColor = true;
            this.btnClearDesignation.Click += new System.EventHandler(this.btnClearDesignation_Click);
            // 
            // btnExpDesg
            // 
            this.btnExpDesg.Location = new System.Drawing.Point(265, 65);
            this.btnExpDesg.Name = "btnExpDesg";
            this.btnExpDesg.Size = new System.Drawing.Size(80, 30);
            this.btnExpDesg.TabIndex = 5;
            this.btnExpDesg.Text = "Export";
            this.btnExpDesg.UseVisualStyleBackColor = true;
            this.btnExpDesg.Click += new System.EventHandler(this.btnExpDesg_Click);
            // 
            // btnImpDesg
            // 
            this.btnImpDesg.Location = new System.Drawing.Point(350, 65);
            this.btnImpDesg.Name = "btnImpDesg";
            this.btnImpDesg.Size = new System.Drawing.Size(80, 30);
            this.btnImpDesg.TabIndex = 6;
            this.btnImpDesg.Text = "Import";
            this.btnImpDesg.UseVisualStyleBackColor = true;
            this.btnImpDesg.Click += new System.EventHandler(this.btnImpDesg_Click);
            // 
            // btnNotVerifiedDESG
            // 
            this.btnNotVerifiedDESG.Location = new System.Drawing.Point(445, 65);
            this.btnNotVerifiedDESG.Name = "btnNotVerifiedDESG";
            this.btnNotVerifiedDESG.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedDESG.TabIndex = 7;
            this.btnNotVerifiedDESG.Text = "Not Verified";
            this.btnNotVerifiedDESG.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedDESG.Visible = false;
            this.btnNotVerifiedDESG.UseVisualStyleBackColor = true;
            this.btnNotVerifiedDESG.Click += new System.EventHandler(this.btnNotVerifiedDESG_Click);
            // 
            // lblNotVerifiedDESGCount
            // 
            this.lblNotVerifiedDESGCount.Location = new System.Drawing.Point(560, 72);
            this.lblNotVerifiedDESGCount.Name = "lblNotVerifiedDESGCount";
            this.lblNotVerifiedDESGCount.TabIndex = 8;
            this.lblNotVerifiedDESGCount.Text = "0";
            this.lblNotVerifiedDESGCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedDESGCount.Visible = false;
            this.lblNotVerifiedDESGCount.AutoSize = true;
            // 
            // dgvDesignation
            // 
            this.dgvDesignation.Location = new System.Drawing.Point(10, 105);
            this.dgvDesignation.Name = "dgvDesignation";
            this.dgvDesignation.Size = new System.Drawing.Size(610, 315);
            this.dgvDesignation.TabIndex = 9;
            this.dgvDesignation.AllowUserToAddRows = false;
            this.dgvDesignation.AllowUserToDeleteRows = false;
            this.dgvDesignation.ReadOnly = true;
            this.dgvDesignation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDesignation.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDesignation_CellClick);
            this.dgvDesignation.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDesignation_CellContentClick);
            // 
            // gbRole
            // 
            this.gbRole.Controls.Add(this.label8);
            this.gbRole.Controls.Add(this.txtRole);
            this.gbRole.Controls.Add(this.btnViewRole);
            this.gbRole.Controls.Add(this.btnCreateNewRole);
            this.gbRole.Controls.Add(this.btnClearRole);
            this.gbRole.Controls.Add(this.btnExpRole);
            this.gbRole.Controls.Add(this.btnImpRole);
            this.gbRole.Controls.Add(this.btnNotVerifiedROLE);
            this.gbRole.Controls.Add(this.lblNotVerifiedROLECount);
            this.gbRole.Controls.Add(this.dgvRole);
            this.gbRole.Location = new System.Drawing.Point(650, 450);
            this.gbRole.Name = "gbRole";
            this.gbRole.Size = new System.Drawing.Size(630, 430);
            this.gbRole.TabIndex = 7;
            this.gbRole.Text = "Role";
            this.gbRole.Enter += new System.EventHandler(this.gbRole_Enter);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 31);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            this.label8.Text = "Role Name";
            this.label8.AutoSize = true;
            // 
            // txtRole
            // 
            this.txtRole.Location = new System.Drawing.Point(140, 28);
            this.txtRole.Name = "txtRole";
            this.txtRole.Size = new System.Drawing.Size(300, 22);
            this.txtRole.TabIndex = 1;
            // 
            // btnViewRole
            // 
            this.btnViewRole.Location = new System.Drawing.Point(10, 65);
            this.btnViewRole.Name = "btnViewRole";
            this.btnViewRole.Size = new System.Drawing.Size(80, 30);
            this.btnViewRole.TabIndex = 2;
            this.btnViewRole.Text = "View";
            this.btnViewRole.UseVisualStyleBackColor = true;
            this.btnViewRole.Click += new System.EventHandler(this.btnViewRole_Click);
            // 
            // btnCreateNewRole
            // 
            this.btnCreateNewRole.Location = new System.Drawing.Point(95, 65);
            this.btnCreateNewRole.Name = "btnCreateNewRole";
            this.btnCreateNewRole.Size = new System.Drawing.Size(80, 30);
            this.btnCreateNewRole.TabIndex = 3;
            this.btnCreateNewRole.Text = "New";
            this.btnCreateNewRole.UseVisualStyleBackColor = true;
            this.btnCreateNewRole.Click += new System.EventHandler(this.btnCreateNewRole_Click);
            // 
            // btnClearRole
            // 
            this.btnClearRole.Location = new System.Drawing.Point(180, 65);
            this.btnClearRole.Name = "btnClearRole";
            this.btnClearRole.Size = new System.Drawing.Size(80, 30);
            this.btnClearRole.TabIndex = 4;
            this.btnClearRole.Text = "Clear";
            this.btnClearRole.UseVisualStyleBackColor = true;
            this.btnClearRole.Click += new System.EventHandler(this.btnClearRole_Click);
            // 
            // btnExpRole
            // 
            this.btnExpRole.Location = new System.Drawing.Point(265, 65);
            this.btnExpRole.Name = "btnExpRole";
            this.btnExpRole.Size = new System.Drawing.Size(80, 30);
            this.btnExpRole.TabIndex = 5;
            this.btnExpRole.Text = "Export";
            this.btnExpRole.UseVisualStyleBackColor = true;
            this.btnExpRole.Click += new System.EventHandler(this.btnExpRole_Click);
            // 
            // btnImpRole
            // 
            this.btnImpRole.Location = new System.Drawing.Point(350, 65);
            this.btnImpRole.Name = "btnImpRole";
            this.btnImpRole.Size = new System.Drawing.Size(80, 30);
            this.btnImpRole.TabIndex = 6;
            this.btnImpRole.Text = "Import";
            this.btnImpRole.UseVisualStyleBackColor = true;
            this.btnImpRole.Click += new System.EventHandler(this.btnImpRole_Click);
            // 
            // btnNotVerifiedROLE
            // 
            this.btnNotVerifiedROLE.Location = new System.Drawing.Point(445, 65);
            this.btnNotVerifiedROLE.Name = "btnNotVerifiedROLE";
            this.btnNotVerifiedROLE.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedROLE.TabIndex = 7;
            this.btnNotVerifiedROLE.Text = "Not Verified";
            this.btnNotVerifiedROLE.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedROLE.Visible = false;
            this.btnNotVerifiedROLE.UseVisualStyleBackColor = true;
            this.btnNotVerifiedROLE.Click += new System.EventHandler(this.btnNotVerifiedROLE_Click);
            // 
            // lblNotVerifiedROLECount
            // 
            this.lblNotVerifiedROLECount.Location = new System.Drawing.Point(560, 72);
            this.lblNotVerifiedROLECount.Name = "lblNotVerifiedROLECount";
            this.lblNotVerifiedROLECount.TabIndex = 8;
            this.lblNotVerifiedROLECount.Text = "0";
            this.lblNotVerifiedROLECount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedROLECount.Visible = false;
            this.lblNotVerifiedROLECount.AutoSize = true;
            // 
            // dgvRole
            // 
            this.dgvRole.Location = new System.Drawing.Point(10, 105);
            this.dgvRole.Name = "dgvRole";
            this.dgvRole.Size = new System.Drawing.Size(610, 315);
            this.dgvRole.TabIndex = 9;
            this.dgvRole.AllowUserToAddRows = false;
            this.dgvRole.AllowUserToDeleteRows = false;
            this.dgvRole.ReadOnly = true;
            this.dgvRole.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRole.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRole_CellContentClick);
            // 
            // InstituteMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1290, 900);
            this.Controls.Add(this.panelInstitute);
            this.Controls.Add(this.panelDepartment);
            this.Controls.Add(this.panelDesignation);
            this.Controls.Add(this.panelRole);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDepartment);
            this.Controls.Add(this.gbDesgnation);
            this.Controls.Add(this.gbRole);
            this.Name = "InstituteMaster";
            this.Text = "Institute Master";
            this.Load += new System.EventHandler(this.InstituteMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRole)).EndInit();
            this.gbRole.ResumeLayout(false);
            this.gbRole.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDesignation)).EndInit();
            this.gbDesgnation.ResumeLayout(false);
            this.gbDesgnation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepartment)).EndInit();
            this.gbDepartment.ResumeLayout(false);
            this.gbDepartment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstitute)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelRole.ResumeLayout(false);
            this.panelRole.PerformLayout();
            this.panelDesignation.ResumeLayout(false);
            this.panelDesignation.PerformLayout();
            this.panelDepartment.ResumeLayout(false);
            this.panelDepartment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstitute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panelInstitute.ResumeLayout(false);
            this.panelInstitute.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
