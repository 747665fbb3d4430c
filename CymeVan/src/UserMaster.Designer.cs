namespace CymeVan
{
    partial class UserMaster
    {

        /// <summary>
        /// Creates the controls declared in UserMaster.cs and wires the handlers of its parts.
        /// Dispose stays in the existing part.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabcUser = new System.Windows.Forms.TabControl();
            this.Users = new System.Windows.Forms.TabPage();
            this.Role = new System.Windows.Forms.TabPage();
            this.panelUser = new System.Windows.Forms.Panel();
            this.lblTaskUser = new System.Windows.Forms.Label();
            this.btnCloseUser1 = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbInstitute1 = new System.Windows.Forms.ComboBox();
            this.lblinstitute1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtUEmail = new System.Windows.Forms.TextBox();
            this.lblUPW = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtUPassword = new System.Windows.Forms.TextBox();
            this.lblUCPW = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtUConfrimPW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtUMobNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbUCountry = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbUState = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbUCity = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.btnSaveUser = new System.Windows.Forms.Button();
            this.btnCloseUser = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUserName_S = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUEmail_S = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtUMobNo_S = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbInstitute1_S = new System.Windows.Forms.ComboBox();
            this.lblinstitute1_S = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbUCountry_S = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbUState_S = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbUCity_S = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnNotVerifiedUser = new System.Windows.Forms.Button();
            this.lblNotVerifiedUserCount = new System.Windows.Forms.Label();
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.panelRoleRight = new System.Windows.Forms.Panel();
            this.lblRoleRightTask = new System.Windows.Forms.Label();
            this.btnCloseRoleRight1 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbUser = new System.Windows.Forms.ComboBox();
            this.RoleInstituteLabel = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbInstitute = new System.Windows.Forms.ComboBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbDepartment = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbDesig = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.cmbRole = new System.Windows.Forms.ComboBox();
            this.chkAdministrator = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.btnSaveRoleRights = new System.Windows.Forms.Button();
            this.btnCloseRoleRight = new System.Windows.Forms.Button();
            this.gbFormWiseRights = new System.Windows.Forms.GroupBox();
            this.btnSelectall = new System.Windows.Forms.Button();
            this.btnDeselectall = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvShowRoleRightsForm = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbUser_S = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbInstitute_S = new System.Windows.Forms.ComboBox();
            this.lblinstitute_S = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbDept_S = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbDesig_S = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbRole_S = new System.Windows.Forms.ComboBox();
            this.btnSearchRoleRight = new System.Windows.Forms.Button();
            this.btnClearRole = new System.Windows.Forms.Button();
            this.btnCreateRole = new System.Windows.Forms.Button();
            this.btnExport1 = new System.Windows.Forms.Button();
            this.btnImport1 = new System.Windows.Forms.Button();
            this.btnNotVaerifiedRR = new System.Windows.Forms.Button();
            this.lblNotVaerifiedRRCount = new System.Windows.Forms.Label();
            this.dgvRoleRight = new System.Windows.Forms.DataGridView();
            this.tabcUser.SuspendLayout();
            this.Users.SuspendLayout();
            this.Role.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.panelRoleRight.SuspendLayout();
            this.gbFormWiseRights.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowRoleRightsForm)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoleRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tabcUser
            // 
            this.tabcUser.Controls.Add(this.Users);
            this.tabcUser.Controls.Add(this.Role);
            this.tabcUser.Name = "tabcUser";
            this.tabcUser.TabIndex = 0;
            this.tabcUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcUser.SelectedIndex = 0;
            this.tabcUser.SelectedIndexChanged += new System.EventHandler(this.tabcUser_SelectedIndexChanged);
            // 
            // Users
            // 
            this.Users.Controls.Add(this.panelUser);
            this.Users.Controls.Add(this.groupBox2);
            this.Users.Controls.Add(this.dgvUsers);
            this.Users.Location = new System.Drawing.Point(4, 25);
            this.Users.Name = "Users";
            this.Users.Size = new System.Drawing.Size(1272, 731);
            this.Users.TabIndex = 0;
            this.Users.Text = "Users";
            this.Users.UseVisualStyleBackColor = true;
            // 
            // Role
            // 
            this.Role.Controls.Add(this.panelRoleRight);
            this.Role.Controls.Add(this.groupBox4);
            this.Role.Controls.Add(this.dgvRoleRight);
            this.Role.Location = new System.Drawing.Point(4, 25);
            this.Role.Name = "Role";
            this.Role.Size = new System.Drawing.Size(1272, 731);
            this.Role.TabIndex = 1;
            this.Role.Text = "Role and Rights";
            this.Role.UseVisualStyleBackColor = true;
            // 
            // panelUser
            // 
            this.panelUser.Controls.Add(this.lblTaskUser);
            this.panelUser.Controls.Add(this.btnCloseUser1);
            this.panelUser.Controls.Add(this.label38);
            this.panelUser.Controls.Add(this.cmbInstitute1);
            this.panelUser.Controls.Add(this.lblinstitute1);
            this.panelUser.Controls.Add(this.label1);
            this.panelUser.Controls.Add(this.label25);
            this.panelUser.Controls.Add(this.txtUserName);
            this.panelUser.Controls.Add(this.label2);
            this.panelUser.Controls.Add(this.label26);
            this.panelUser.Controls.Add(this.txtUEmail);
            this.panelUser.Controls.Add(this.lblUPW);
            this.panelUser.Controls.Add(this.label28);
            this.panelUser.Controls.Add(this.txtUPassword);
            this.panelUser.Controls.Add(this.lblUCPW);
            this.panelUser.Controls.Add(this.label29);
            this.panelUser.Controls.Add(this.txtUConfrimPW);
            this.panelUser.Controls.Add(this.label4);
            this.panelUser.Controls.Add(this.label27);
            this.panelUser.Controls.Add(this.txtUMobNo);
            this.panelUser.Controls.Add(this.label5);
            this.panelUser.Controls.Add(this.txtUAddress);
            this.panelUser.Controls.Add(this.label9);
            this.panelUser.Controls.Add(this.label30);
            this.panelUser.Controls.Add(this.cmbUCountry);
            this.panelUser.Controls.Add(this.label10);
            this.panelUser.Controls.Add(this.label31);
            this.panelUser.Controls.Add(this.cmbUState);
            this.panelUser.Controls.Add(this.label11);
            this.panelUser.Controls.Add(this.cmbUCity);
            this.panelUser.Controls.Add(this.label24);
            this.panelUser.Controls.Add(this.btnSaveUser);
            this.panelUser.Controls.Add(this.btnCloseUser);
            this.panelUser.Location = new System.Drawing.Point(25, 25);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(700, 560);
            this.panelUser.TabIndex = 0;
            this.panelUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelUser.BackColor = System.Drawing.Color.White;
            this.panelUser.Visible = false;
            // 
            // lblTaskUser
            // 
            this.lblTaskUser.Location = new System.Drawing.Point(20, 15);
            this.lblTaskUser.Name = "lblTaskUser";
            this.lblTaskUser.TabIndex = 0;
            this.lblTaskUser.Text = "Create New User";
            this.lblTaskUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskUser.AutoSize = true;
            // 
            // btnCloseUser1
            // 
            this.btnCloseUser1.Location = new System.Drawing.Point(660, 5);
            this.btnCloseUser1.Name = "btnCloseUser1";
            this.btnCloseUser1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseUser1.TabIndex = 1;
            this.btnCloseUser1.Text = "X";
            this.btnCloseUser1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseUser1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseUser1.Click += new System.EventHandler(this.btnCloseUser1_Click);
            this.btnCloseUser1.MouseHover += new System.EventHandler(this.btnCloseUser1_MouseHover);
            this.btnCloseUser1.MouseLeave += new System.EventHandler(this.btnCloseUser1_MouseLeave);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(20, 63);
            this.label38.Name = "label38";
            this.label38.TabIndex = 2;
            this.label38.Text = "Institute";
            this.label38.AutoSize = true;
            // 
            // cmbInstitute1
            // 
            this.cmbInstitute1.Location = new System.Drawing.Point(170, 60);
            this.cmbInstitute1.Name = "cmbInstitute1";
            this.cmbInstitute1.Size = new System.Drawing.Size(300, 24);
            this.cmbInstitute1.TabIndex = 3;
            this.cmbInstitute1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute1.Visible = false;
            this.cmbInstitute1.FormattingEnabled = true;
            // 
            // lblinstitute1
            // 
            this.lblinstitute1.Location = new System.Drawing.Point(170, 63);
            this.lblinstitute1.Name = "lblinstitute1";
            this.lblinstitute1.TabIndex = 4;
            this.lblinstitute1.Text = "Institute";
            this.lblinstitute1.Visible = false;
            this.lblinstitute1.AutoSize = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 103);
            this.label1.Name = "label1";
            this.label1.TabIndex = 5;
            this.label1.Text = "User Name";
            this.label1.AutoSize = true;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(150, 100);
            this.label25.Name = "label25";
            this.label25.TabIndex = 6;
            this.label25.Text = "*";
            this.label25.ForeColor = System.Drawing.Color.Red;
            this.label25.AutoSize = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(170, 100);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(300, 22);
            this.txtUserName.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 143);
            this.label2.Name = "label2";
            this.label2.TabIndex = 8;
            this.label2.Text = "Email";
            this.label2.AutoSize = true;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(150, 140);
            this.label26.Name = "label26";
            this.label26.TabIndex = 9;
            this.label26.Text = "*";
            this.label26.ForeColor = System.Drawing.Color.Red;
            this.label26.AutoSize = true;
            // 
            // txtUEmail
            // 
            this.txtUEmail.Location = new System.Drawing.Point(170, 140);
            this.txtUEmail.Name = "txtUEmail";
            this.txtUEmail.Size = new System.Drawing.Size(300, 22);
            this.txtUEmail.TabIndex = 10;
            // 
            // lblUPW
            // 
            this.lblUPW.Location = new System.Drawing.Point(20, 183);
            this.lblUPW.Name = "lblUPW";
            this.lblUPW.TabIndex = 11;
            this.lblUPW.Text = "Password";
            this.lblUPW.AutoSize = true;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(150, 180);
            this.label28.Name = "label28";
            this.label28.TabIndex = 12;
            this.label28.Text = "*";
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.AutoSize = true;
            // 
            // txtUPassword
            // 
            this.txtUPassword.Location = new System.Drawing.Point(170, 180);
            this.txtUPassword.Name = "txtUPassword";
            this.txtUPassword.Size = new System.Drawing.Size(300, 22);
            this.txtUPassword.TabIndex = 13;
            this.txtUPassword.UseSystemPasswordChar = true;
            // 
            // lblUCPW
            // 
            this.lblUCPW.Location = new System.Drawing.Point(20, 223);
            this.lblUCPW.Name = "lblUCPW";
            this.lblUCPW.TabIndex = 14;
            this.lblUCPW.Text = "Confirm Password";
            this.lblUCPW.AutoSize = true;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(150, 220);
            this.label29.Name = "label29";
            this.label29.TabIndex = 15;
            this.label29.Text = "*";
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.AutoSize = true;
            // 
            // txtUConfrimPW
            // 
            this.txtUConfrimPW.Location = new System.Drawing.Point(170, 220);
            this.txtUConfrimPW.Name = "txtUConfrimPW";
            this.txtUConfrimPW.Size = new System.Drawing.Size(300, 22);
            this.txtUConfrimPW.TabIndex = 16;
            this.txtUConfrimPW.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 263);
            this.label4.Name = "label4";
            this.label4.TabIndex = 17;
            this.label4.Text = "Mobile No";
            this.label4.AutoSize = true;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(150, 260);
            this.label27.Name = "label27";
            this.label27.TabIndex = 18;
            this.label27.Text = "*";
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.AutoSize = true;
            // 
            // txtUMobNo
            // 
            this.txtUMobNo.Location = new System.Drawing.Point(170, 260);
            this.txtUMobNo.Name = "txtUMobNo";
            this.txtUMobNo.Size = new System.Drawing.Size(300, 22);
            this.txtUMobNo.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 303);
            this.label5.Name = "label5";
            this.label5.TabIndex = 20;
            this.label5.Text = "Address";
            this.label5.AutoSize = true;
            // 
            // txtUAddress
            // 
            this.txtUAddress.Location = new System.Drawing.Point(170, 300);
            this.txtUAddress.Name = "txtUAddress";
            this.txtUAddress.Size = new System.Drawing.Size(300, 22);
            this.txtUAddress.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(20, 343);
            this.label9.Name = "label9";
            this.label9.TabIndex = 22;
            this.label9.Text = "Country";
            this.label9.AutoSize = true;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(150, 340);
            this.label30.Name = "label30";
            this.label30.TabIndex = 23;
            this.label30.Text = "*";
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.AutoSize = true;
            // 
            // cmbUCountry
            // 
            this.cmbUCountry.Location = new System.Drawing.Point(170, 340);
            this.cmbUCountry.Name = "cmbUCountry";
            this.cmbUCountry.Size = new System.Drawing.Size(300, 24);
            this.cmbUCountry.TabIndex = 24;
            this.cmbUCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUCountry.FormattingEnabled = true;
            this.cmbUCountry.SelectedIndexChanged += new System.EventHandler(this.cmbUCountry_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(20, 383);
            this.label10.Name = "label10";
            this.label10.TabIndex = 25;
            this.label10.Text = "State";
            this.label10.AutoSize = true;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(150, 380);
            this.label31.Name = "label31";
            this.label31.TabIndex = 26;
            this.label31.Text = "*";
            this.label31.ForeColor = System.Drawing.Color.Red;
            this.label31.AutoSize = true;
            // 
            // cmbUState
            // 
            this.cmbUState.Location = new System.Drawing.Point(170, 380);
            this.cmbUState.Name = "cmbUState";
            this.cmbUState.Size = new System.Drawing.Size(300, 24);
            this.cmbUState.TabIndex = 27;
            this.cmbUState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUState.FormattingEnabled = true;
            this.cmbUState.SelectedIndexChanged += new System.EventHandler(this.cmbUState_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(20, 423);
            this.label11.Name = "label11";
            this.label11.TabIndex = 28;
            this.label11.Text = "City";
            this.label11.AutoSize = true;
            // 
            // cmbUCity
            // 
            this.cmbUCity.Location = new System.Drawing.Point(170, 420);
            this.cmbUCity.Name = "cmbUCity";
            this.cmbUCity.Size = new System.Drawing.Size(300, 24);
            this.cmbUCity.TabIndex = 29;
            this.cmbUCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUCity.FormattingEnabled = true;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(20, 465);
            this.label24.Name = "label24";
            this.label24.TabIndex = 30;
            this.label24.Text = "Fields marked * are required.";
            this.label24.AutoSize = true;
            // 
            // btnSaveUser
            // 
            this.btnSaveUser.Location = new System.Drawing.Point(170, 500);
            this.btnSaveUser.Name = "btnSaveUser";
            this.btnSaveUser.Size = new System.Drawing.Size(100, 30);
            this.btnSaveUser.TabIndex = 31;
            this.btnSaveUser.Text = "Save";
            this.btnSaveUser.UseVisualStyleBackColor = true;
            this.btnSaveUser.Click += new System.EventHandler(this.btnSaveUser_Click);
            // 
            // btnCloseUser
            // 
            this.btnCloseUser.Location = new System.Drawing.Point(280, 500);
            this.btnCloseUser.Name = "btnCloseUser";
            this.btnCloseUser.Size = new System.Drawing.Size(100, 30);
            this.btnCloseUser.TabIndex = 32;
            this.btnCloseUser.Text = "Close";
            this.btnCloseUser.UseVisualStyleBackColor = true;
            this.btnCloseUser.Click += new System.EventHandler(this.btnCloseUser_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtUserName_S);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtUEmail_S);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtUMobNo_S);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.cmbInstitute1_S);
            this.groupBox2.Controls.Add(this.lblinstitute1_S);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.cmbUCountry_S);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.cmbUState_S);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cmbUCity_S);
            this.groupBox2.Controls.Add(this.btnSearch);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.btnCreateNew);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Controls.Add(this.btnImport);
            this.groupBox2.Controls.Add(this.btnNotVerifiedUser);
            this.groupBox2.Controls.Add(this.lblNotVerifiedUserCount);
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1245, 140);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "Search User";
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 33);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            this.label6.Text = "User Name";
            this.label6.AutoSize = true;
            // 
            // txtUserName_S
            // 
            this.txtUserName_S.Location = new System.Drawing.Point(110, 30);
            this.txtUserName_S.Name = "txtUserName_S";
            this.txtUserName_S.Size = new System.Drawing.Size(180, 22);
            this.txtUserName_S.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(310, 33);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "Email";
            this.label3.AutoSize = true;
            // 
            // txtUEmail_S
            // 
            this.txtUEmail_S.Location = new System.Drawing.Point(380, 30);
            this.txtUEmail_S.Name = "txtUEmail_S";
            this.txtUEmail_S.Size = new System.Drawing.Size(200, 22);
            this.txtUEmail_S.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(600, 33);
            this.label7.Name = "label7";
            this.label7.TabIndex = 4;
            this.label7.Text = "Mobile No";
            this.label7.AutoSize = true;
            // 
            // txtUMobNo_S
            // 
            this.txtUMobNo_S.Location = new System.Drawing.Point(690, 30);
            this.txtUMobNo_S.Name = "txtUMobNo_S";
            this.txtUMobNo_S.Size = new System.Drawing.Size(150, 22);
            this.txtUMobNo_S.TabIndex = 5;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(860, 33);
            this.label39.Name = "label39";
            this.label39.TabIndex = 6;
            this.label39.Text = "Institute";
            this.label39.AutoSize = true;
            // 
            // cmbInstitute1_S
            // 
            this.cmbInstitute1_S.Location = new System.Drawing.Point(940, 30);
            this.cmbInstitute1_S.Name = "cmbInstitute1_S";
            this.cmbInstitute1_S.Size = new System.Drawing.Size(250, 24);
            this.cmbInstitute1_S.TabIndex = 7;
            this.cmbInstitute1_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute1_S.Visible = false;
            this.cmbInstitute1_S.FormattingEnabled = true;
            // 
            // lblinstitute1_S
            // 
            this.lblinstitute1_S.Location = new System.Drawing.Point(940, 33);
            this.lblinstitute1_S.Name = "lblinstitute1_S";
            this.lblinstitute1_S.TabIndex = 8;
            this.lblinstitute1_S.Text = "Institute";
            this.lblinstitute1_S.Visible = false;
            this.lblinstitute1_S.AutoSize = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(15, 68);
            this.label13.Name = "label13";
            this.label13.TabIndex = 9;
            this.label13.Text = "Country";
            this.label13.AutoSize = true;
            // 
            // cmbUCountry_S
            // 
            this.cmbUCountry_S.Location = new System.Drawing.Point(110, 65);
            this.cmbUCountry_S.Name = "cmbUCountry_S";
            this.cmbUCountry_S.Size = new System.Drawing.Size(180, 24);
            this.cmbUCountry_S.TabIndex = 10;
            this.cmbUCountry_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUCountry_S.FormattingEnabled = true;
            this.cmbUCountry_S.SelectedIndexChanged += new System.EventHandler(this.cmbUCountry_S_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(310, 68);
            this.label12.Name = "label12";
            this.label12.TabIndex = 11;
            this.label12.Text = "State";
            this.label12.AutoSize = true;
            // 
            // cmbUState_S
            // 
            this.cmbUState_S.Location = new System.Drawing.Point(380, 65);
            this.cmbUState_S.Name = "cmbUState_S";
            this.cmbUState_S.Size = new System.Drawing.Size(200, 24);
            this.cmbUState_S.TabIndex = 12;
            this.cmbUState_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUState_S.FormattingEnabled = true;
            this.cmbUState_S.SelectedIndexChanged += new System.EventHandler(this.cmbUState_S_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(600, 68);
            this.label8.Name = "label8";
            this.label8.TabIndex = 13;
            this.label8.Text = "City";
            this.label8.AutoSize = true;
            // 
            // cmbUCity_S
            // 
            this.cmbUCity_S.Location = new System.Drawing.Point(690, 65);
            this.cmbUCity_S.Name = "cmbUCity_S";
            this.cmbUCity_S.Size = new System.Drawing.Size(150, 24);
            this.cmbUCity_S.TabIndex = 14;
            this.cmbUCity_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUCity_S.FormattingEnabled = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(15, 100);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 30);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(125, 100);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 30);
            this.btnClear.TabIndex = 16;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Location = new System.Drawing.Point(235, 100);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(100, 30);
            this.btnCreateNew.TabIndex = 17;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(345, 100);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 30);
            this.btnExport.TabIndex = 18;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(455, 100);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 30);
            this.btnImport.TabIndex = 19;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnNotVerifiedUser
            // 
            this.btnNotVerifiedUser.Location = new System.Drawing.Point(585, 100);
            this.btnNotVerifiedUser.Name = "btnNotVerifiedUser";
            this.btnNotVerifiedUser.Size = new System.Drawing.Size(120, 30);
            this.btnNotVerifiedUser.TabIndex = 20;
            this.btnNotVerifiedUser.Text = "Not Verified";
            this.btnNotVerifiedUser.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedUser.Visible = false;
            this.btnNotVerifiedUser.UseVisualStyleBackColor = true;
            this.btnNotVerifiedUser.Click += new System.EventHandler(this.btnNotVerifiedUser_Click);
            // 
            // lblNotVerifiedUserCount
            // 
            this.lblNotVerifiedUserCount.Location = new System.Drawing.Point(715, 107);
            this.lblNotVerifiedUserCount.Name = "lblNotVerifiedUserCount";
            this.lblNotVerifiedUserCount.TabIndex = 21;
            this.lblNotVerifiedUserCount.Text = "0";
            this.lblNotVerifiedUserCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedUserCount.Visible = false;
            this.lblNotVerifiedUserCount.AutoSize = true;
            // 
            // dgvUsers
            // 
            this.dgvUsers.Location = new System.Drawing.Point(10, 160);
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.Size = new System.Drawing.Size(1245, 560);
            this.dgvUsers.TabIndex = 2;
            this.dgvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellContentClick);
            // 
            // panelRoleRight
            // 
            this.panelRoleRight.Controls.Add(this.lblRoleRightTask);
            this.panelRoleRight.Controls.Add(this.btnCloseRoleRight1);
            this.panelRoleRight.Controls.Add(this.label14);
            this.panelRoleRight.Controls.Add(this.label32);
            this.panelRoleRight.Controls.Add(this.cmbUser);
            this.panelRoleRight.Controls.Add(this.RoleInstituteLabel);
            this.panelRoleRight.Controls.Add(this.label33);
            this.panelRoleRight.Controls.Add(this.cmbInstitute);
            this.panelRoleRight.Controls.Add(this.lblinstitute);
            this.panelRoleRight.Controls.Add(this.label15);
            this.panelRoleRight.Controls.Add(this.label34);
            this.panelRoleRight.Controls.Add(this.cmbDepartment);
            this.panelRoleRight.Controls.Add(this.label16);
            this.panelRoleRight.Controls.Add(this.label35);
            this.panelRoleRight.Controls.Add(this.cmbDesig);
            this.panelRoleRight.Controls.Add(this.label17);
            this.panelRoleRight.Controls.Add(this.label36);
            this.panelRoleRight.Controls.Add(this.cmbRole);
            this.panelRoleRight.Controls.Add(this.chkAdministrator);
            this.panelRoleRight.Controls.Add(this.label40);
            this.panelRoleRight.Controls.Add(this.btnSaveRoleRights);
            this.panelRoleRight.Controls.Add(this.btnCloseRoleRight);
            this.panelRoleRight.Controls.Add(this.gbFormWiseRights);
            this.panelRoleRight.Location = new System.Drawing.Point(25, 25);
            this.panelRoleRight.Name = "panelRoleRight";
            this.panelRoleRight.Size = new System.Drawing.Size(1200, 640);
            this.panelRoleRight.TabIndex = 0;
            this.panelRoleRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRoleRight.BackColor = System.Drawing.Color.White;
            this.panelRoleRight.Visible = false;
            // 
            // lblRoleRightTask
            // 
            this.lblRoleRightTask.Location = new System.Drawing.Point(20, 15);
            this.lblRoleRightTask.Name = "lblRoleRightTask";
            this.lblRoleRightTask.TabIndex = 0;
            this.lblRoleRightTask.Text = "Create New Role";
            this.lblRoleRightTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblRoleRightTask.AutoSize = true;
            // 
            // btnCloseRoleRight1
            // 
            this.btnCloseRoleRight1.Location = new System.Drawing.Point(1160, 5);
            this.btnCloseRoleRight1.Name = "btnCloseRoleRight1";
            this.btnCloseRoleRight1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseRoleRight1.TabIndex = 1;
            this.btnCloseRoleRight1.Text = "X";
            this.btnCloseRoleRight1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseRoleRight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseRoleRight1.Click += new System.EventHandler(this.btnCloseRoleRight1_Click);
            this.btnCloseRoleRight1.MouseHover += new System.EventHandler(this.btnCloseRoleRight1_MouseHover);
            this.btnCloseRoleRight1.MouseLeave += new System.EventHandler(this.btnCloseRoleRight1_MouseLeave);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(20, 63);
            this.label14.Name = "label14";
            this.label14.TabIndex = 2;
            this.label14.Text = "User";
            this.label14.AutoSize = true;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(130, 60);
            this.label32.Name = "label32";
            this.label32.TabIndex = 3;
            this.label32.Text = "*";
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.AutoSize = true;
            // 
            // cmbUser
            // 
            this.cmbUser.Location = new System.Drawing.Point(150, 60);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(300, 24);
            this.cmbUser.TabIndex = 4;
            this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
            // 
            // RoleInstituteLabel
            // 
            this.RoleInstituteLabel.Location = new System.Drawing.Point(20, 103);
            this.RoleInstituteLabel.Name = "RoleInstituteLabel";
            this.RoleInstituteLabel.TabIndex = 5;
            this.RoleInstituteLabel.Text = "Institute";
            this.RoleInstituteLabel.AutoSize = true;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(130, 100);
            this.label33.Name = "label33";
            this.label33.TabIndex = 6;
            this.label33.Text = "*";
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.AutoSize = true;
            // 
            // cmbInstitute
            // 
            this.cmbInstitute.Location = new System.Drawing.Point(150, 100);
            this.cmbInstitute.Name = "cmbInstitute";
            this.cmbInstitute.Size = new System.Drawing.Size(300, 24);
            this.cmbInstitute.TabIndex = 7;
            this.cmbInstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute.Visible = false;
            this.cmbInstitute.FormattingEnabled = true;
            this.cmbInstitute.SelectedIndexChanged += new System.EventHandler(this.cmbInstitute_SelectedIndexChanged);
            // 
            // lblinstitute
            // 
            this.lblinstitute.Location = new System.Drawing.Point(150, 103);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.TabIndex = 8;
            this.lblinstitute.Text = "Institute";
            this.lblinstitute.Visible = false;
            this.lblinstitute.AutoSize = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 143);
            this.label15.Name = "label15";
            this.label15.TabIndex = 9;
            this.label15.Text = "Department";
            this.label15.AutoSize = true;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(130, 140);
            this.label34.Name = "label34";
            this.label34.TabIndex = 10;
            this.label34.Text = "*";
            this.label34.ForeColor = System.Drawing.Color.Red;
            this.label34.AutoSize = true;
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Location = new System.Drawing.Point(150, 140);
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Size = new System.Drawing.Size(300, 24);
            this.cmbDepartment.TabIndex = 11;
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbDepartment_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(20, 183);
            this.label16.Name = "label16";
            this.label16.TabIndex = 12;
            this.label16.Text = "Designation";
            this.label16.AutoSize = true;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(130, 180);
            this.label35.Name = "label35";
            this.label35.TabIndex = 13;
            this.label35.Text = "*";
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.AutoSize = true;
            // 
            // cmbDesig
            // 
            this.cmbDesig.Location = new System.Drawing.Point(150, 180);
            this.cmbDesig.Name = "cmbDesig";
            this.cmbDesig.Size = new System.Drawing.Size(300, 24);
            this.cmbDesig.TabIndex = 14;
            this.cmbDesig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesig.FormattingEnabled = true;
            this.cmbDesig.SelectedIndexChanged += new System.EventHandler(this.cmbDesig_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(20, 223);
            this.label17.Name = "label17";
            this.label17.TabIndex = 15;
            this.label17.Text = "Role";
            this.label17.AutoSize = true;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(130, 220);
            this.label36.Name = "label36";
            this.label36.TabIndex = 16;
            this.label36.Text = "*";
            this.label36.ForeColor = System.Drawing.Color.Red;
            this.label36.AutoSize = true;
            // 
            // cmbRole
            // 
            this.cmbRole.Location = new System.Drawing.Point(150, 220);
            this.cmbRole.Name = "cmbRole";
            this.cmbRole.Size = new System.Drawing.Size(300, 24);
            this.cmbRole.TabIndex = 17;
            this.cmbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRole.FormattingEnabled = true;
            // 
            // chkAdministrator
            // 
            this.chkAdministrator.Location = new System.Drawing.Point(150, 260);
            this.chkAdministrator.Name = "chkAdministrator";
            this.chkAdministrator.Size = new System.Drawing.Size(150, 24);
            this.chkAdministrator.TabIndex = 18;
            this.chkAdministrator.Text = "Administrator";
            this.chkAdministrator.UseVisualStyleBackColor = true;
            this.chkAdministrator.CheckedChanged += new System.EventHandler(this.chkAdministrator_CheckedChanged);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(20, 300);
            this.label40.Name = "label40";
            this.label40.TabIndex = 19;
            this.label40.Text = "Fields marked * are required.";
            this.label40.AutoSize = true;
            // 
            // btnSaveRoleRights
            // 
            this.btnSaveRoleRights.Location = new System.Drawing.Point(150, 340);
            this.btnSaveRoleRights.Name = "btnSaveRoleRights";
            this.btnSaveRoleRights.Size = new System.Drawing.Size(100, 30);
            this.btnSaveRoleRights.TabIndex = 20;
            this.btnSaveRoleRights.Text = "Save";
            this.btnSaveRoleRights.UseVisualStyleBackColor = true;
            this.btnSaveRoleRights.Click += new System.EventHandler(this.btnSaveRoleRights_Click);
            // 
            // btnCloseRoleRight
            // 
            this.btnCloseRoleRight.Location = new System.Drawing.Point(260, 340);
            this.btnCloseRoleRight.Name = "btnCloseRoleRight";
            this.btnCloseRoleRight.Size = new System.Drawing.Size(100, 30);
            this.btnCloseRoleRight.TabIndex = 21;
            this.btnCloseRoleRight.Text = "Close";
            this.btnCloseRoleRight.UseVisualStyleBackColor = true;
            this.btnCloseRoleRight.Click += new System.EventHandler(this.btnCloseRoleRight_Click);
            // 
            // gbFormWiseRights
            // 
            this.gbFormWiseRights.Controls.Add(this.btnSelectall);
            this.gbFormWiseRights.Controls.Add(this.btnDeselectall);
            this.gbFormWiseRights.Controls.Add(this.label42);
            this.gbFormWiseRights.Controls.Add(this.tableLayoutPanel1);
            this.gbFormWiseRights.Location = new System.Drawing.Point(480, 50);
            this.gbFormWiseRights.Name = "gbFormWiseRights";
            this.gbFormWiseRights.Size = new System.Drawing.Size(700, 570);
            this.gbFormWiseRights.TabIndex = 22;
            this.gbFormWiseRights.Text = "Form Wise Rights";
            // 
            // btnSelectall
            // 
            this.btnSelectall.Location = new System.Drawing.Point(10, 25);
            this.btnSelectall.Name = "btnSelectall";
            this.btnSelectall.Size = new System.Drawing.Size(100, 30);
            this.btnSelectall.TabIndex = 0;
            this.btnSelectall.Text = "Select All";
            this.btnSelectall.UseVisualStyleBackColor = true;
            this.btnSelectall.Click += new System.EventHandler(this.btnSelectall_Click);
            // 
            // btnDeselectall
            // 
            this.btnDeselectall.Location = new System.Drawing.Point(120, 25);
            this.btnDeselectall.Name = "btnDeselectall";
            this.btnDeselectall.Size = new System.Drawing.Size(100, 30);
            this.btnDeselectall.TabIndex = 1;
            this.btnDeselectall.Text = "Deselect All";
            this.btnDeselectall.UseVisualStyleBackColor = true;
            this.btnDeselectall.Click += new System.EventHandler(this.btnDeselectall_Click);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(240, 32);
            this.label42.Name = "label42";
            this.label42.TabIndex = 2;
            this.label42.Text = "Tick the rights the user gets on each form.";
            this.label42.AutoSize = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.dgvShowRoleRightsForm, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 65);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(680, 495);
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // dgvShowRoleRightsForm
            // 
            this.dgvShowRoleRightsForm.Name = "dgvShowRoleRightsForm";
            this.dgvShowRoleRightsForm.TabIndex = 0;
            this.dgvShowRoleRightsForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShowRoleRightsForm.ReadOnly = false;
            this.dgvShowRoleRightsForm.AllowUserToAddRows = false;
            this.dgvShowRoleRightsForm.AllowUserToDeleteRows = false;
            this.dgvShowRoleRightsForm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowRoleRightsForm.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShowRoleRightsForm_CellContentClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.cmbUser_S);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.cmbInstitute_S);
            this.groupBox4.Controls.Add(this.lblinstitute_S);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.cmbDept_S);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.cmbDesig_S);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.cmbRole_S);
            this.groupBox4.Controls.Add(this.btnSearchRoleRight);
            this.groupBox4.Controls.Add(this.btnClearRole);
            this.groupBox4.Controls.Add(this.btnCreateRole);
            this.groupBox4.Controls.Add(this.btnExport1);
            this.groupBox4.Controls.Add(this.btnImport1);
            this.groupBox4.Controls.Add(this.btnNotVaerifiedRR);
            this.groupBox4.Controls.Add(this.lblNotVaerifiedRRCount);
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1245, 140);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "Search Role & Rights";
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(15, 33);
            this.label18.Name = "label18";
            this.label18.TabIndex = 0;
            this.label18.Text = "User";
            this.label18.AutoSize = true;
            // 
            // cmbUser_S
            // 
            this.cmbUser_S.Location = new System.Drawing.Point(110, 30);
            this.cmbUser_S.Name = "cmbUser_S";
            this.cmbUser_S.Size = new System.Drawing.Size(250, 24);
            this.cmbUser_S.TabIndex = 1;
            this.cmbUser_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser_S.FormattingEnabled = true;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(380, 33);
            this.label22.Name = "label22";
            this.label22.TabIndex = 2;
            this.label22.Text = "Institute";
            this.label22.AutoSize = true;
            // 
            // cmbInstitute_S
            // 
            this.cmbInstitute_S.Location = new System.Drawing.Point(470, 30);
            this.cmbInstitute_S.Name = "cmbInstitute_S";
            this.cmbInstitute_S.Size = new System.Drawing.Size(250, 24);
            this.cmbInstitute_S.TabIndex = 3;
            this.cmbInstitute_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitute_S.Visible = false;
            this.cmbInstitute_S.FormattingEnabled = true;
            this.cmbInstitute_S.SelectedIndexChanged += new System.EventHandler(this.cmbInstitute_S_SelectedIndexChanged);
            // 
            // lblinstitute_S
            // 
            this.lblinstitute_S.Location = new System.Drawing.Point(470, 33);
            this.lblinstitute_S.Name = "lblinstitute_S";
            this.lblinstitute_S.TabIndex = 4;
            this.lblinstitute_S.Text = "Institute";
            this.lblinstitute_S.Visible = false;
            this.lblinstitute_S.AutoSize = true;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(740, 33);
            this.label21.Name = "label21";
            this.label21.TabIndex = 5;
            this.label21.Text = "Department";
            this.label21.AutoSize = true;
            // 
            // cmbDept_S
            // 
            this.cmbDept_S.Location = new System.Drawing.Point(840, 30);
            this.cmbDept_S.Name = "cmbDept_S";
            this.cmbDept_S.Size = new System.Drawing.Size(200, 24);
            this.cmbDept_S.TabIndex = 6;
            this.cmbDept_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDept_S.FormattingEnabled = true;
            this.cmbDept_S.SelectedIndexChanged += new System.EventHandler(this.cmbDept_S_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(15, 68);
            this.label20.Name = "label20";
            this.label20.TabIndex = 7;
            this.label20.Text = "Designation";
            this.label20.AutoSize = true;
            // 
            // cmbDesig_S
            // 
            this.cmbDesig_S.Location = new System.Drawing.Point(110, 65);
            this.cmbDesig_S.Name = "cmbDesig_S";
            this.cmbDesig_S.Size = new System.Drawing.Size(250, 24);
            this.cmbDesig_S.TabIndex = 8;
            this.cmbDesig_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesig_S.FormattingEnabled = true;
            this.cmbDesig_S.SelectedIndexChanged += new System.EventHandler(this.cmbDesig_S_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(380, 68);
            this.label19.Name = "label19";
            this.label19.TabIndex = 9;
            this.label19.Text = "Role";
            this.label19.AutoSize = true;
            // 
            // cmbRole_S
            // 
            this.cmbRole_S.Location = new System.Drawing.Point(470, 65);
            this.cmbRole_S.Name = "cmbRole_S";
            this.cmbRole_S.Size = new System.Drawing.Size(250, 24);
            this.cmbRole_S.TabIndex = 10;
            this.cmbRole_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRole_S.FormattingEnabled = true;
            // 
            // btnSearchRoleRight
            // 
            this.btnSearchRoleRight.Location = new System.Drawing.Point(15, 100);
            this.btnSearchRoleRight.Name = "btnSearchRoleRight";
            this.btnSearchRoleRight.Size = new System.Drawing.Size(100, 30);
            this.btnSearchRoleRight.TabIndex = 11;
            this.btnSearchRoleRight.Text = "Search";
            this.btnSearchRoleRight.UseVisualStyleBackColor = true;
            this.btnSearchRoleRight.Click += new System.EventHandler(this.btnSearchRoleRight_Click);
            // 
            // btnClearRole
            // 
            this.btnClearRole.Location = new System.Drawing.Point(125, 100);
            this.btnClearRole.Name = "btnClearRole";
            this.btnClearRole.Size = new System.Drawing.Size(100, 30);
            this.btnClearRole.TabIndex = 12;
            this.btnClearRole.Text = "Clear";
            this.btnClearRole.UseVisualStyleBackColor = true;
            this.btnClearRole.Click += new System.EventHandler(this.btnClearRole_Click);
            // 
            // btnCreateRole
            // 
            this.btnCreateRole.Location = new System.Drawing.Point(235, 100);
            this.btnCreateRole.Name = "btnCreateRole";
            this.btnCreateRole.Size = new System.Drawing.Size(100, 30);
            this.btnCreateRole.TabIndex = 13;
            this.btnCreateRole.Text = "Create New";
            this.btnCreateRole.UseVisualStyleBackColor = true;
            this.btnCreateRole.Click += new System.EventHandler(this.btnCreateRole_Click);
            // 
            // btnExport1
            // 
            this.btnExport1.Location = new System.Drawing.Point(345, 100);
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.Size = new System.Drawing.Size(100, 30);
            this.btnExport1.TabIndex = 14;
            this.btnExport1.Text = "Export";
            this.btnExport1.UseVisualStyleBackColor = true;
            this.btnExport1.Click += new System.EventHandler(this.btnExport1_Click);
            // 
            // btnImport1
            // 
            this.btnImport1.Location = new System.Drawing.Point(455, 100);
            this.btnImport1.Name = "btnImport1";
            this.btnImport1.Size = new System.Drawing.Size(100, 30);
            this.btnImport1.TabIndex = 15;
            this.btnImport1.Text = "Import";
            this.btnImport1.UseVisualStyleBackColor = true;
            this.btnImport1.Click += new System.EventHandler(this.btnImport1_Click);
            // 
            // btnNotVaerifiedRR
            // 
            this.btnNotVaerifiedRR.Location = new System.Drawing.Point(585, 100);
            this.btnNotVaerifiedRR.Name = "btnNotVaerifiedRR";
            this.btnNotVaerifiedRR.Size = new System.Drawing.Size(120, 30);
            this.btnNotVaerifiedRR.TabIndex = 16;
            this.btnNotVaerifiedRR.Text = "Not Verified";
            this.btnNotVaerifiedRR.ForeColor = System.Drawing.Color.Red;
            this.btnNotVaerifiedRR.Visible = false;
            this.btnNotVaerifiedRR.UseVisualStyleBackColor = true;
            this.btnNotVaerifiedRR.Click += new System.EventHandler(this.btnNotVaerifiedRR_Click);
            // 
            // lblNotVaerifiedRRCount
            // 
            this.lblNotVaerifiedRRCount.Location = new System.Drawing.Point(715, 107);
            this.lblNotVaerifiedRRCount.Name = "lblNotVaerifiedRRCount";
            this.lblNotVaerifiedRRCount.TabIndex = 17;
            this.lblNotVaerifiedRRCount.Text = "0";
            this.lblNotVaerifiedRRCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVaerifiedRRCount.Visible = false;
            this.lblNotVaerifiedRRCount.AutoSize = true;
            // 
            // dgvRoleRight
            // 
            this.dgvRoleRight.Location = new System.Drawing.Point(10, 160);
            this.dgvRoleRight.Name = "dgvRoleRight";
            this.dgvRoleRight.Size = new System.Drawing.Size(1245, 560);
            this.dgvRoleRight.TabIndex = 2;
            this.dgvRoleRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRoleRight.AllowUserToAddRows = false;
            this.dgvRoleRight.AllowUserToDeleteRows = false;
            this.dgvRoleRight.ReadOnly = true;
            this.dgvRoleRight.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRoleRight.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRoleRight_CellContentClick);
            // 
            // UserMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.tabcUser);
            this.Name = "UserMaster";
            this.Text = "User Master";
            this.Load += new System.EventHandler(this.UserMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoleRight)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowRoleRightsForm)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbFormWiseRights.ResumeLayout(false);
            this.gbFormWiseRights.PerformLayout();
            this.panelRoleRight.ResumeLayout(false);
            this.panelRoleRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelUser.ResumeLayout(false);
            this.panelUser.PerformLayout();
            this.Role.ResumeLayout(false);
            this.Role.PerformLayout();
            this.Users.ResumeLayout(false);
            this.Users.PerformLayout();
            this.tabcUser.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
