namespace CymeVan
{
    partial class Contry_State_City
    {

        /// <summary>
        /// Creates the controls declared in Contry_State_City.cs and wires the handlers of its parts.
        /// Dispose stays in the existing part.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCountry = new System.Windows.Forms.Panel();
            this.lblTaskCountry = new System.Windows.Forms.Label();
            this.btnCloseCountry1 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbOraganization = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCntNew = new System.Windows.Forms.TextBox();
            this.btnSaveCountry = new System.Windows.Forms.Button();
            this.btnCloseCountry = new System.Windows.Forms.Button();
            this.panelState = new System.Windows.Forms.Panel();
            this.lblTaskState = new System.Windows.Forms.Label();
            this.btnCloseState1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbCountry_StateNew = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtStateNew = new System.Windows.Forms.TextBox();
            this.btnStateSave = new System.Windows.Forms.Button();
            this.btnCloseState = new System.Windows.Forms.Button();
            this.panelCity = new System.Windows.Forms.Panel();
            this.lblCityTask = new System.Windows.Forms.Label();
            this.btnCancelCT1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbCountryNewCT = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbStateNewCT = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtCityNew = new System.Windows.Forms.TextBox();
            this.btnSaveCT = new System.Windows.Forms.Button();
            this.btnCancelCT = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbCountry = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.btnViewCountry = new System.Windows.Forms.Button();
            this.btnCreateNewCountry = new System.Windows.Forms.Button();
            this.btnClearCountry = new System.Windows.Forms.Button();
            this.btnExpCountry = new System.Windows.Forms.Button();
            this.btnImpCountry = new System.Windows.Forms.Button();
            this.btnNotVerified = new System.Windows.Forms.Button();
            this.lblNotVerifiedCountryCount = new System.Windows.Forms.Label();
            this.dgvCountry = new System.Windows.Forms.DataGridView();
            this.gbState = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCountry_St = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.btnViewSt = new System.Windows.Forms.Button();
            this.btnCreateNewST = new System.Windows.Forms.Button();
            this.btnClearST = new System.Windows.Forms.Button();
            this.btnExpState = new System.Windows.Forms.Button();
            this.btnImpState = new System.Windows.Forms.Button();
            this.btnNotVerifiedST = new System.Windows.Forms.Button();
            this.lblNotVerifiedSTCount = new System.Windows.Forms.Label();
            this.dgvState = new System.Windows.Forms.DataGridView();
            this.gbCity = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbCountryCT = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbStateCT = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.btnViewCT = new System.Windows.Forms.Button();
            this.btnCreateNewCT = new System.Windows.Forms.Button();
            this.btnClearCity = new System.Windows.Forms.Button();
            this.btnExpCity = new System.Windows.Forms.Button();
            this.btnImpCity = new System.Windows.Forms.Button();
            this.btnNotVerifiedCT = new System.Windows.Forms.Button();
            this.lblNotVerifiedCTCount = new System.Windows.Forms.Label();
            this.dgvCity = new System.Windows.Forms.DataGridView();
            this.panelCountry.SuspendLayout();
            this.panelState.SuspendLayout();
            this.panelCity.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbCountry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountry)).BeginInit();
            this.gbState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvState)).BeginInit();
            this.gbCity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCity)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCountry
            // 
            this.panelCountry.Controls.Add(this.lblTaskCountry);
            this.panelCountry.Controls.Add(this.btnCloseCountry1);
            this.panelCountry.Controls.Add(this.label18);
            this.panelCountry.Controls.Add(this.label19);
            this.panelCountry.Controls.Add(this.cmbOraganization);
            this.panelCountry.Controls.Add(this.label2);
            this.panelCountry.Controls.Add(this.label13);
            this.panelCountry.Controls.Add(this.txtCntNew);
            this.panelCountry.Controls.Add(this.btnSaveCountry);
            this.panelCountry.Controls.Add(this.btnCloseCountry);
            this.panelCountry.Location = new System.Drawing.Point(25, 25);
            this.panelCountry.Name = "panelCountry";
            this.panelCountry.Size = new System.Drawing.Size(520, 240);
            this.panelCountry.TabIndex = 0;
            this.panelCountry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCountry.BackColor = System.Drawing.Color.White;
            this.panelCountry.Visible = false;
            // 
            // lblTaskCountry
            // 
            this.lblTaskCountry.Location = new System.Drawing.Point(20, 15);
            this.lblTaskCountry.Name = "lblTaskCountry";
            this.lblTaskCountry.TabIndex = 0;
            this.lblTaskCountry.Text = "Create New Country";
            this.lblTaskCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskCountry.AutoSize = true;
            // 
            // btnCloseCountry1
            // 
            this.btnCloseCountry1.Location = new System.Drawing.Point(480, 5);
            this.btnCloseCountry1.Name = "btnCloseCountry1";
            this.btnCloseCountry1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseCountry1.TabIndex = 1;
            this.btnCloseCountry1.Text = "X";
            this.btnCloseCountry1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseCountry1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseCountry1.Click += new System.EventHandler(this.btnCloseCountry1_Click);
            this.btnCloseCountry1.MouseHover += new System.EventHandler(this.btnCloseCountry1_MouseHover);
            this.btnCloseCountry1.MouseLeave += new System.EventHandler(this.btnCloseCountry1_MouseLeave);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(20, 63);
            this.label18.Name = "label18";
            this.label18.TabIndex = 2;
            this.label18.Text = "Organization";
            this.label18.Visible = false;
            this.label18.AutoSize = true;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(140, 60);
            this.label19.Name = "label19";
            this.label19.TabIndex = 3;
            this.label19.Text = "*";
            this.label19.Visible = false;
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.AutoSize = true;
            // 
            // cmbOraganization
            // 
            this.cmbOraganization.Location = new System.Drawing.Point(160, 60);
            this.cmbOraganization.Name = "cmbOraganization";
            this.cmbOraganization.Size = new System.Drawing.Size(300, 24);
            this.cmbOraganization.TabIndex = 4;
            this.cmbOraganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOraganization.Visible = false;
            this.cmbOraganization.FormattingEnabled = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 103);
            this.label2.Name = "label2";
            this.label2.TabIndex = 5;
            this.label2.Text = "Country Name";
            this.label2.AutoSize = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(140, 100);
            this.label13.Name = "label13";
            this.label13.TabIndex = 6;
            this.label13.Text = "*";
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.AutoSize = true;
            // 
            // txtCntNew
            // 
            this.txtCntNew.Location = new System.Drawing.Point(160, 100);
            this.txtCntNew.Name = "txtCntNew";
            this.txtCntNew.Size = new System.Drawing.Size(300, 22);
            this.txtCntNew.TabIndex = 7;
            // 
            // btnSaveCountry
            // 
            this.btnSaveCountry.Location = new System.Drawing.Point(160, 150);
            this.btnSaveCountry.Name = "btnSaveCountry";
            this.btnSaveCountry.Size = new System.Drawing.Size(100, 30);
            this.btnSaveCountry.TabIndex = 8;
            this.btnSaveCountry.Text = "Save";
            this.btnSaveCountry.UseVisualStyleBackColor = true;
            this.btnSaveCountry.Click += new System.EventHandler(this.btnSaveCountry_Click);
            // 
            // btnCloseCountry
            // 
            this.btnCloseCountry.Location = new System.Drawing.Point(270, 150);
            this.btnCloseCountry.Name = "btnCloseCountry";
            this.btnCloseCountry.Size = new System.Drawing.Size(100, 30);
            this.btnCloseCountry.TabIndex = 9;
            this.btnCloseCountry.Text = "Close";
            this.btnCloseCountry.UseVisualStyleBackColor = true;
            this.btnCloseCountry.Click += new System.EventHandler(this.btnCloseCountry_Click);
            // 
            // panelState
            // 
            this.panelState.Controls.Add(this.lblTaskState);
            this.panelState.Controls.Add(this.btnCloseState1);
            this.panelState.Controls.Add(this.label6);
            this.panelState.Controls.Add(this.label14);
            this.panelState.Controls.Add(this.cmbCountry_StateNew);
            this.panelState.Controls.Add(this.label5);
            this.panelState.Controls.Add(this.label15);
            this.panelState.Controls.Add(this.txtStateNew);
            this.panelState.Controls.Add(this.btnStateSave);
            this.panelState.Controls.Add(this.btnCloseState);
            this.panelState.Location = new System.Drawing.Point(25, 25);
            this.panelState.Name = "panelState";
            this.panelState.Size = new System.Drawing.Size(520, 240);
            this.panelState.TabIndex = 1;
            this.panelState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelState.BackColor = System.Drawing.Color.White;
            this.panelState.Visible = false;
            // 
            // lblTaskState
            // 
            this.lblTaskState.Location = new System.Drawing.Point(20, 15);
            this.lblTaskState.Name = "lblTaskState";
            this.lblTaskState.TabIndex = 0;
            this.lblTaskState.Text = "Create New State";
            this.lblTaskState.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTaskState.AutoSize = true;
            // 
            // btnCloseState1
            // 
            this.btnCloseState1.Location = new System.Drawing.Point(480, 5);
            this.btnCloseState1.Name = "btnCloseState1";
            this.btnCloseState1.Size = new System.Drawing.Size(30, 30);
            this.btnCloseState1.TabIndex = 1;
            this.btnCloseState1.Text = "X";
            this.btnCloseState1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCloseState1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseState1.Click += new System.EventHandler(this.btnCloseState1_Click);
            this.btnCloseState1.MouseHover += new System.EventHandler(this.btnCloseState1_MouseHover);
            this.btnCloseState1.MouseLeave += new System.EventHandler(this.btnCloseState1_MouseLeave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 63);
            this.label6.Name = "label6";
            this.label6.TabIndex = 2;
            this.label6.Text = "Country";
            this.label6.AutoSize = true;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(140, 60);
            this.label14.Name = "label14";
            this.label14.TabIndex = 3;
            this.label14.Text = "*";
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.AutoSize = true;
            // 
            // cmbCountry_StateNew
            // 
            this.cmbCountry_StateNew.Location = new System.Drawing.Point(160, 60);
            this.cmbCountry_StateNew.Name = "cmbCountry_StateNew";
            this.cmbCountry_StateNew.Size = new System.Drawing.Size(300, 24);
            this.cmbCountry_StateNew.TabIndex = 4;
            this.cmbCountry_StateNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry_StateNew.FormattingEnabled = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 103);
            this.label5.Name = "label5";
            this.label5.TabIndex = 5;
            this.label5.Text = "State Name";
            this.label5.AutoSize = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(140, 100);
            this.label15.Name = "label15";
            this.label15.TabIndex = 6;
            this.label15.Text = "*";
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.AutoSize = true;
            // 
            // txtStateNew
            // 
            this.txtStateNew.Location = new System.Drawing.Point(160, 100);
            this.txtStateNew.Name = "txtStateNew";
            this.txtStateNew.Size = new System.Drawing.Size(300, 22);
            this.txtStateNew.TabIndex = 7;
            // 
            // btnStateSave
            // 
            this.btnStateSave.Location = new System.Drawing.Point(160, 150);
            this.btnStateSave.Name = "btnStateSave";
            this.btnStateSave.Size = new System.Drawing.Size(100, 30);
            this.btnStateSave.TabIndex = 8;
            this.btnStateSave.Text = "Save";
            this.btnStateSave.UseVisualStyleBackColor = true;
            this.btnStateSave.Click += new System.EventHandler(this.btnStateSave_Click);
            // 
            // btnCloseState
            // 
            this.btnCloseState.Location = new System.Drawing.Point(270, 150);
            this.btnCloseState.Name = "btnCloseState";
            this.btnCloseState.Size = new System.Drawing.Size(100, 30);
            this.btnCloseState.TabIndex = 9;
            this.btnCloseState.Text = "Close";
            this.btnCloseState.UseVisualStyleBackColor = true;
            this.btnCloseState.Click += new System.EventHandler(this.btnCloseState_Click);
            // 
            // panelCity
            // 
            this.panelCity.Controls.Add(this.lblCityTask);
            this.panelCity.Controls.Add(this.btnCancelCT1);
            this.panelCity.Controls.Add(this.label10);
            this.panelCity.Controls.Add(this.label16);
            this.panelCity.Controls.Add(this.cmbCountryNewCT);
            this.panelCity.Controls.Add(this.label11);
            this.panelCity.Controls.Add(this.label17);
            this.panelCity.Controls.Add(this.cmbStateNewCT);
            this.panelCity.Controls.Add(this.label12);
            this.panelCity.Controls.Add(this.label47);
            this.panelCity.Controls.Add(this.txtCityNew);
            this.panelCity.Controls.Add(this.btnSaveCT);
            this.panelCity.Controls.Add(this.btnCancelCT);
            this.panelCity.Location = new System.Drawing.Point(25, 25);
            this.panelCity.Name = "panelCity";
            this.panelCity.Size = new System.Drawing.Size(520, 280);
            this.panelCity.TabIndex = 2;
            this.panelCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCity.BackColor = System.Drawing.Color.White;
            this.panelCity.Visible = false;
            // 
            // lblCityTask
            // 
            this.lblCityTask.Location = new System.Drawing.Point(20, 15);
            this.lblCityTask.Name = "lblCityTask";
            this.lblCityTask.TabIndex = 0;
            this.lblCityTask.Text = "Create New City";
            this.lblCityTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCityTask.AutoSize = true;
            // 
            // btnCancelCT1
            // 
            this.btnCancelCT1.Location = new System.Drawing.Point(480, 5);
            this.btnCancelCT1.Name = "btnCancelCT1";
            this.btnCancelCT1.Size = new System.Drawing.Size(30, 30);
            this.btnCancelCT1.TabIndex = 1;
            this.btnCancelCT1.Text = "X";
            this.btnCancelCT1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnCancelCT1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelCT1.Click += new System.EventHandler(this.btnCancelCT1_Click);
            this.btnCancelCT1.MouseHover += new System.EventHandler(this.btnCancelCT1_MouseHover);
            this.btnCancelCT1.MouseLeave += new System.EventHandler(this.btnCancelCT1_MouseLeave);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(20, 63);
            this.label10.Name = "label10";
            this.label10.TabIndex = 2;
            this.label10.Text = "Country";
            this.label10.AutoSize = true;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(140, 60);
            this.label16.Name = "label16";
            this.label16.TabIndex = 3;
            this.label16.Text = "*";
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.AutoSize = true;
            // 
            // cmbCountryNewCT
            // 
            this.cmbCountryNewCT.Location = new System.Drawing.Point(160, 60);
            this.cmbCountryNewCT.Name = "cmbCountryNewCT";
            this.cmbCountryNewCT.Size = new System.Drawing.Size(300, 24);
            this.cmbCountryNewCT.TabIndex = 4;
            this.cmbCountryNewCT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountryNewCT.FormattingEnabled = true;
            this.cmbCountryNewCT.SelectedIndexChanged += new System.EventHandler(this.cmbCountryNewCT_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(20, 103);
            this.label11.Name = "label11";
            this.label11.TabIndex = 5;
            this.label11.Text = "State";
            this.label11.AutoSize = true;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(140, 100);
            this.label17.Name = "label17";
            this.label17.TabIndex = 6;
            this.label17.Text = "*";
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.AutoSize = true;
            // 
            // cmbStateNewCT
            // 
            this.cmbStateNewCT.Location = new System.Drawing.Point(160, 100);
            this.cmbStateNewCT.Name = "cmbStateNewCT";
            this.cmbStateNewCT.Size = new System.Drawing.Size(300, 24);
            this.cmbStateNewCT.TabIndex = 7;
            this.cmbStateNewCT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStateNewCT.FormattingEnabled = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(20, 143);
            this.label12.Name = "label12";
            this.label12.TabIndex = 8;
            this.label12.Text = "City Name";
            this.label12.AutoSize = true;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(140, 140);
            this.label47.Name = "label47";
            this.label47.TabIndex = 9;
            this.label47.Text = "*";
            this.label47.ForeColor = System.Drawing.Color.Red;
            this.label47.AutoSize = true;
            // 
            // txtCityNew
            // 
            this.txtCityNew.Location = new System.Drawing.Point(160, 140);
            this.txtCityNew.Name = "txtCityNew";
            this.txtCityNew.Size = new System.Drawing.Size(300, 22);
            this.txtCityNew.TabIndex = 10;
            // 
            // btnSaveCT
            // 
            this.btnSaveCT.Location = new System.Drawing.Point(160, 190);
            this.btnSaveCT.Name = "btnSaveCT";
            this.btnSaveCT.Size = new System.Drawing.Size(100, 30);
            this.btnSaveCT.TabIndex = 11;
            this.btnSaveCT.Text = "Save";
            this.btnSaveCT.UseVisualStyleBackColor = true;
            this.btnSaveCT.Click += new System.EventHandler(this.btnSaveCT_Click);
            // 
            // btnCancelCT
            // 
            this.btnCancelCT.Location = new System.Drawing.Point(270, 190);
            this.btnCancelCT.Name = "btnCancelCT";
            this.btnCancelCT.Size = new System.Drawing.Size(100, 30);
            this.btnCancelCT.TabIndex = 12;
            this.btnCancelCT.Text = "Close";
            this.btnCancelCT.UseVisualStyleBackColor = true;
            this.btnCancelCT.Click += new System.EventHandler(this.btnCancelCT_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.gbCountry, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbState, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbCity, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // gbCountry
            // 
            this.gbCountry.Controls.Add(this.label1);
            this.gbCountry.Controls.Add(this.txtCountry);
            this.gbCountry.Controls.Add(this.btnViewCountry);
            this.gbCountry.Controls.Add(this.btnCreateNewCountry);
            this.gbCountry.Controls.Add(this.btnClearCountry);
            this.gbCountry.Controls.Add(this.btnExpCountry);
            this.gbCountry.Controls.Add(this.btnImpCountry);
            this.gbCountry.Controls.Add(this.btnNotVerified);
            this.gbCountry.Controls.Add(this.lblNotVerifiedCountryCount);
            this.gbCountry.Controls.Add(this.dgvCountry);
            this.gbCountry.Name = "gbCountry";
            this.gbCountry.TabIndex = 0;
            this.gbCountry.Text = "Country";
            this.gbCountry.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Country Name";
            this.label1.AutoSize = true;
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(120, 28);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(280, 22);
            this.txtCountry.TabIndex = 1;
            // 
            // btnViewCountry
            // 
            this.btnViewCountry.Location = new System.Drawing.Point(10, 133);
            this.btnViewCountry.Name = "btnViewCountry";
            this.btnViewCountry.Size = new System.Drawing.Size(75, 30);
            this.btnViewCountry.TabIndex = 2;
            this.btnViewCountry.Text = "View";
            this.btnViewCountry.UseVisualStyleBackColor = true;
            this.btnViewCountry.Click += new System.EventHandler(this.btnViewCountry_Click);
            // 
            // btnCreateNewCountry
            // 
            this.btnCreateNewCountry.Location = new System.Drawing.Point(90, 133);
            this.btnCreateNewCountry.Name = "btnCreateNewCountry";
            this.btnCreateNewCountry.Size = new System.Drawing.Size(75, 30);
            this.btnCreateNewCountry.TabIndex = 3;
            this.btnCreateNewCountry.Text = "New";
            this.btnCreateNewCountry.UseVisualStyleBackColor = true;
            this.btnCreateNewCountry.Click += new System.EventHandler(this.btnCreateNewCountry_Click);
            // 
            // btnClearCountry
            // 
            this.btnClearCountry.Location = new System.Drawing.Point(170, 133);
            this.btnClearCountry.Name = "btnClearCountry";
            this.btnClearCountry.Size = new System.Drawing.Size(75, 30);
            this.btnClearCountry.TabIndex = 4;
            this.btnClearCountry.Text = "Clear";
            this.btnClearCountry.UseVisualStyleBackColor = true;
            this.btnClearCountry.Click += new System.EventHandler(this.btnClearCountry_Click);
            // 
            // btnExpCountry
            // 
            this.btnExpCountry.Location = new System.Drawing.Point(250, 133);
            this.btnExpCountry.Name = "btnExpCountry";
            this.btnExpCountry.Size = new System.Drawing.Size(75, 30);
            this.btnExpCountry.TabIndex = 5;
            this.btnExpCountry.Text = "Export";
            this.btnExpCountry.UseVisualStyleBackColor = true;
            this.btnExpCountry.Click += new System.EventHandler(this.btnExpCountry_Click);
            // 
            // btnImpCountry
            // 
            this.btnImpCountry.Location = new System.Drawing.Point(330, 133);
            this.btnImpCountry.Name = "btnImpCountry";
            this.btnImpCountry.Size = new System.Drawing.Size(75, 30);
            this.btnImpCountry.TabIndex = 6;
            this.btnImpCountry.Text = "Import";
            this.btnImpCountry.UseVisualStyleBackColor = true;
            this.btnImpCountry.Click += new System.EventHandler(this.btnImpCountry_Click);
            // 
            // btnNotVerified
            // 
            this.btnNotVerified.Location = new System.Drawing.Point(10, 168);
            this.btnNotVerified.Name = "btnNotVerified";
            this.btnNotVerified.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerified.TabIndex = 7;
            this.btnNotVerified.Text = "Not Verified";
            this.btnNotVerified.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerified.Visible = false;
            this.btnNotVerified.UseVisualStyleBackColor = true;
            this.btnNotVerified.Click += new System.EventHandler(this.btnNotVerified_Click);
            // 
            // lblNotVerifiedCountryCount
            // 
            this.lblNotVerifiedCountryCount.Location = new System.Drawing.Point(125, 175);
            this.lblNotVerifiedCountryCount.Name = "lblNotVerifiedCountryCount";
            this.lblNotVerifiedCountryCount.TabIndex = 8;
            this.lblNotVerifiedCountryCount.Text = "0";
            this.lblNotVerifiedCountryCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedCountryCount.Visible = false;
            this.lblNotVerifiedCountryCount.AutoSize = true;
            // 
            // dgvCountry
            // 
            this.dgvCountry.Location = new System.Drawing.Point(10, 208);
            this.dgvCountry.Name = "dgvCountry";
            this.dgvCountry.Size = new System.Drawing.Size(400, 480);
            this.dgvCountry.TabIndex = 9;
            this.dgvCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCountry.AllowUserToAddRows = false;
            this.dgvCountry.AllowUserToDeleteRows = false;
            this.dgvCountry.ReadOnly = true;
            this.dgvCountry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCountry.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCountry_CellContentClick);
            // 
            // gbState
            // 
            this.gbState.Controls.Add(this.label4);
            this.gbState.Controls.Add(this.cmbCountry_St);
            this.gbState.Controls.Add(this.label3);
            this.gbState.Controls.Add(this.txtState);
            this.gbState.Controls.Add(this.btnViewSt);
            this.gbState.Controls.Add(this.btnCreateNewST);
            this.gbState.Controls.Add(this.btnClearST);
            this.gbState.Controls.Add(this.btnExpState);
            this.gbState.Controls.Add(this.btnImpState);
            this.gbState.Controls.Add(this.btnNotVerifiedST);
            this.gbState.Controls.Add(this.lblNotVerifiedSTCount);
            this.gbState.Controls.Add(this.dgvState);
            this.gbState.Name = "gbState";
            this.gbState.TabIndex = 1;
            this.gbState.Text = "State";
            this.gbState.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 31);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = "Country";
            this.label4.AutoSize = true;
            // 
            // cmbCountry_St
            // 
            this.cmbCountry_St.Location = new System.Drawing.Point(120, 28);
            this.cmbCountry_St.Name = "cmbCountry_St";
            this.cmbCountry_St.Size = new System.Drawing.Size(280, 24);
            this.cmbCountry_St.TabIndex = 1;
            this.cmbCountry_St.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry_St.FormattingEnabled = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 66);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "State Name";
            this.label3.AutoSize = true;
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(120, 63);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(280, 22);
            this.txtState.TabIndex = 3;
            // 
            // btnViewSt
            // 
            this.btnViewSt.Location = new System.Drawing.Point(10, 133);
            this.btnViewSt.Name = "btnViewSt";
            this.btnViewSt.Size = new System.Drawing.Size(75, 30);
            this.btnViewSt.TabIndex = 4;
            this.btnViewSt.Text = "View";
            this.btnViewSt.UseVisualStyleBackColor = true;
            this.btnViewSt.Click += new System.EventHandler(this.btnViewSt_Click);
            // 
            // btnCreateNewST
            // 
            this.btnCreateNewST.Location = new System.Drawing.Point(90, 133);
            this.btnCreateNewST.Name = "btnCreateNewST";
            this.btnCreateNewST.Size = new System.Drawing.Size(75, 30);
            this.btnCreateNewST.TabIndex = 5;
            this.btnCreateNewST.Text = "New";
            this.btnCreateNewST.UseVisualStyleBackColor = true;
            this.btnCreateNewST.Click += new System.EventHandler(this.btnCreateNewST_Click);
            // 
            // btnClearST
            // 
            this.btnClearST.Location = new System.Drawing.Point(170, 133);
            this.btnClearST.Name = "btnClearST";
            this.btnClearST.Size = new System.Drawing.Size(75, 30);
            this.btnClearST.TabIndex = 6;
            this.btnClearST.Text = "Clear";
            this.btnClearST.UseVisualStyleBackColor = true;
            this.btnClearST.Click += new System.EventHandler(this.btnClearST_Click);
            // 
            // btnExpState
            // 
            this.btnExpState.Location = new System.Drawing.Point(250, 133);
            this.btnExpState.Name = "btnExpState";
            this.btnExpState.Size = new System.Drawing.Size(75, 30);
            this.btnExpState.TabIndex = 7;
            this.btnExpState.Text = "Export";
            this.btnExpState.UseVisualStyleBackColor = true;
            this.btnExpState.Click += new System.EventHandler(this.btnExpState_Click);
            // 
            // btnImpState
            // 
            this.btnImpState.Location = new System.Drawing.Point(330, 133);
            this.btnImpState.Name = "btnImpState";
            this.btnImpState.Size = new System.Drawing.Size(75, 30);
            this.btnImpState.TabIndex = 8;
            this.btnImpState.Text = "Import";
            this.btnImpState.UseVisualStyleBackColor = true;
            this.btnImpState.Click += new System.EventHandler(this.btnImpState_Click);
            // 
            // btnNotVerifiedST
            // 
            this.btnNotVerifiedST.Location = new System.Drawing.Point(10, 168);
            this.btnNotVerifiedST.Name = "btnNotVerifiedST";
            this.btnNotVerifiedST.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedST.TabIndex = 9;
            this.btnNotVerifiedST.Text = "Not Verified";
            this.btnNotVerifiedST.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedST.Visible = false;
            this.btnNotVerifiedST.UseVisualStyleBackColor = true;
            this.btnNotVerifiedST.Click += new System.EventHandler(this.btnNotVerifiedST_Click);
            // 
            // lblNotVerifiedSTCount
            // 
            this.lblNotVerifiedSTCount.Location = new System.Drawing.Point(125, 175);
            this.lblNotVerifiedSTCount.Name = "lblNotVerifiedSTCount";
            this.lblNotVerifiedSTCount.TabIndex = 10;
            this.lblNotVerifiedSTCount.Text = "0";
            this.lblNotVerifiedSTCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedSTCount.Visible = false;
            this.lblNotVerifiedSTCount.AutoSize = true;
            // 
            // dgvState
            // 
            this.dgvState.Location = new System.Drawing.Point(10, 208);
            this.dgvState.Name = "dgvState";
            this.dgvState.Size = new System.Drawing.Size(400, 480);
            this.dgvState.TabIndex = 11;
            this.dgvState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvState.AllowUserToAddRows = false;
            this.dgvState.AllowUserToDeleteRows = false;
            this.dgvState.ReadOnly = true;
            this.dgvState.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvState.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvState_CellContentClick);
            // 
            // gbCity
            // 
            this.gbCity.Controls.Add(this.label7);
            this.gbCity.Controls.Add(this.cmbCountryCT);
            this.gbCity.Controls.Add(this.label9);
            this.gbCity.Controls.Add(this.cmbStateCT);
            this.gbCity.Controls.Add(this.label8);
            this.gbCity.Controls.Add(this.txtCity);
            this.gbCity.Controls.Add(this.btnViewCT);
            this.gbCity.Controls.Add(this.btnCreateNewCT);
            this.gbCity.Controls.Add(this.btnClearCity);
            this.gbCity.Controls.Add(this.btnExpCity);
            this.gbCity.Controls.Add(this.btnImpCity);
            this.gbCity.Controls.Add(this.btnNotVerifiedCT);
            this.gbCity.Controls.Add(this.lblNotVerifiedCTCount);
            this.gbCity.Controls.Add(this.dgvCity);
            this.gbCity.Name = "gbCity";
            this.gbCity.TabIndex = 2;
            this.gbCity.Text = "City";
            this.gbCity.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 31);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Country";
            this.label7.AutoSize = true;
            // 
            // cmbCountryCT
            // 
            this.cmbCountryCT.Location = new System.Drawing.Point(120, 28);
            this.cmbCountryCT.Name = "cmbCountryCT";
            this.cmbCountryCT.Size = new System.Drawing.Size(280, 24);
            this.cmbCountryCT.TabIndex = 1;
            this.cmbCountryCT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountryCT.FormattingEnabled = true;
            this.cmbCountryCT.SelectedIndexChanged += new System.EventHandler(this.cmbCountryCT_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 66);
            this.label9.Name = "label9";
            this.label9.TabIndex = 2;
            this.label9.Text = "State";
            this.label9.AutoSize = true;
            // 
            // cmbStateCT
            // 
            this.cmbStateCT.Location = new System.Drawing.Point(120, 63);
            this.cmbStateCT.Name = "cmbStateCT";
            this.cmbStateCT.Size = new System.Drawing.Size(280, 24);
            this.cmbStateCT.TabIndex = 3;
            this.cmbStateCT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStateCT.FormattingEnabled = true;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 101);
            this.label8.Name = "label8";
            this.label8.TabIndex = 4;
            this.label8.Text = "City Name";
            this.label8.AutoSize = true;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(120, 98);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(280, 22);
            this.txtCity.TabIndex = 5;
            // 
            // btnViewCT
            // 
            this.btnViewCT.Location = new System.Drawing.Point(10, 133);
            this.btnViewCT.Name = "btnViewCT";
            this.btnViewCT.Size = new System.Drawing.Size(75, 30);
            this.btnViewCT.TabIndex = 6;
            this.btnViewCT.Text = "View";
            this.btnViewCT.UseVisualStyleBackColor = true;
            this.btnViewCT.Click += new System.EventHandler(this.btnViewCT_Click);
            // 
            // btnCreateNewCT
            // 
            this.btnCreateNewCT.Location = new System.Drawing.Point(90, 133);
            this.btnCreateNewCT.Name = "btnCreateNewCT";
            this.btnCreateNewCT.Size = new System.Drawing.Size(75, 30);
            this.btnCreateNewCT.TabIndex = 7;
            this.btnCreateNewCT.Text = "New";
            this.btnCreateNewCT.UseVisualStyleBackColor = true;
            this.btnCreateNewCT.Click += new System.EventHandler(this.btnCreateNewCT_Click);
            // 
            // btnClearCity
            // 
            this.btnClearCity.Location = new System.Drawing.Point(170, 133);
            this.btnClearCity.Name = "btnClearCity";
            this.btnClearCity.Size = new System.Drawing.Size(75, 30);
            this.btnClearCity.TabIndex = 8;
            this.btnClearCity.Text = "Clear";
            this.btnClearCity.UseVisualStyleBackColor = true;
            this.btnClearCity.Click += new System.EventHandler(this.btnClearCity_Click);
            // 
            // btnExpCity
            // 
            this.btnExpCity.Location = new System.Drawing.Point(250, 133);
            this.btnExpCity.Name = "btnExpCity";
            this.btnExpCity.Size = new System.Drawing.Size(75, 30);
            this.btnExpCity.TabIndex = 9;
            this.btnExpCity.Text = "Export";
            this.btnExpCity.UseVisualStyleBackColor = true;
            this.btnExpCity.Click += new System.EventHandler(this.btnExpCity_Click);
            // 
            // btnImpCity
            // 
            this.btnImpCity.Location = new System.Drawing.Point(330, 133);
            this.btnImpCity.Name = "btnImpCity";
            this.btnImpCity.Size = new System.Drawing.Size(75, 30);
            this.btnImpCity.TabIndex = 10;
            this.btnImpCity.Text = "Import";
            this.btnImpCity.UseVisualStyleBackColor = true;
            this.btnImpCity.Click += new System.EventHandler(this.btnImpCity_Click);
            // 
            // btnNotVerifiedCT
            // 
            this.btnNotVerifiedCT.Location = new System.Drawing.Point(10, 168);
            this.btnNotVerifiedCT.Name = "btnNotVerifiedCT";
            this.btnNotVerifiedCT.Size = new System.Drawing.Size(110, 30);
            this.btnNotVerifiedCT.TabIndex = 11;
            this.btnNotVerifiedCT.Text = "Not Verified";
            this.btnNotVerifiedCT.ForeColor = System.Drawing.Color.Red;
            this.btnNotVerifiedCT.Visible = false;
            this.btnNotVerifiedCT.UseVisualStyleBackColor = true;
            this.btnNotVerifiedCT.Click += new System.EventHandler(this.btnNotVerifiedCT_Click);
            // 
            // lblNotVerifiedCTCount
            // 
            this.lblNotVerifiedCTCount.Location = new System.Drawing.Point(125, 175);
            this.lblNotVerifiedCTCount.Name = "lblNotVerifiedCTCount";
            this.lblNotVerifiedCTCount.TabIndex = 12;
            this.lblNotVerifiedCTCount.Text = "0";
            this.lblNotVerifiedCTCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedCTCount.Visible = false;
            this.lblNotVerifiedCTCount.AutoSize = true;
            // 
            // dgvCity
            // 
            this.dgvCity.Location = new System.Drawing.Point(10, 208);
            this.dgvCity.Name = "dgvCity";
            this.dgvCity.Size = new System.Drawing.Size(400, 480);
            this.dgvCity.TabIndex = 13;
            this.dgvCity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCity.AllowUserToAddRows = false;
            this.dgvCity.AllowUserToDeleteRows = false;
            this.dgvCity.ReadOnly = true;
            this.dgvCity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCity.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCity_CellContentClick);
            // 
            // Contry_State_City
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1290, 760);
            this.Controls.Add(this.panelCountry);
            this.Controls.Add(this.panelState);
            this.Controls.Add(this.panelCity);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Contry_State_City";
            this.Text = "Demography";
            this.Load += new System.EventHandler(this.Contry_State_City_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCity)).EndInit();
            this.gbCity.ResumeLayout(false);
            this.gbCity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvState)).EndInit();
            this.gbState.ResumeLayout(false);
            this.gbState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountry)).EndInit();
            this.gbCountry.ResumeLayout(false);
            this.gbCountry.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelCity.ResumeLayout(false);
            this.panelCity.PerformLayout();
            this.panelState.ResumeLayout(false);
            this.panelState.PerformLayout();
            this.panelCountry.ResumeLayout(false);
            this.panelCountry.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
