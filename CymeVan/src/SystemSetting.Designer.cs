namespace CymeVan
{
    partial class SystemSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSetting));
            this.panelOrganization = new System.Windows.Forms.Panel();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.btnOrgClose = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.btnOrgSave = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.lblOrgTask = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtOrgEmail_N = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtOrgMobNo_N = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOrgLoc_N = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtOrgName_N = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.dgvOrgDetails = new System.Windows.Forms.DataGridView();
            this.txtOrgLastSync = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOrgLicenseStatus = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOrgLicencseDetails = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOrgEmail = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOrgMobNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtOrgLoc = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOrgName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblNotVerifiedOrgCount = new System.Windows.Forms.Label();
            this.btnNotVerifiedOrg = new System.Windows.Forms.Button();
            this.panelOrganization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOrganization
            // 
            this.panelOrganization.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelOrganization.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOrganization.Controls.Add(this.btnClose1);
            this.panelOrganization.Controls.Add(this.label23);
            this.panelOrganization.Controls.Add(this.btnOrgClose);
            this.panelOrganization.Controls.Add(this.label22);
            this.panelOrganization.Controls.Add(this.btnOrgSave);
            this.panelOrganization.Controls.Add(this.label21);
            this.panelOrganization.Controls.Add(this.lblOrgTask);
            this.panelOrganization.Controls.Add(this.label20);
            this.panelOrganization.Controls.Add(this.txtOrgEmail_N);
            this.panelOrganization.Controls.Add(this.label16);
            this.panelOrganization.Controls.Add(this.txtOrgMobNo_N);
            this.panelOrganization.Controls.Add(this.label17);
            this.panelOrganization.Controls.Add(this.txtOrgLoc_N);
            this.panelOrganization.Controls.Add(this.label18);
            this.panelOrganization.Controls.Add(this.txtOrgName_N);
            this.panelOrganization.Controls.Add(this.label19);
            this.panelOrganization.Location = new System.Drawing.Point(15, 6);
            this.panelOrganization.Name = "panelOrganization";
            this.panelOrganization.Size = new System.Drawing.Size(526, 243);
            this.panelOrganization.TabIndex = 11;
            this.panelOrganization.Visible = false;
            // 
            // btnClose1
            // 
            this.btnClose1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnClose1.FlatAppearance.BorderSize = 0;
            this.btnClose1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnClose1.Location = new System.Drawing.Point(500, 0);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(25, 25);
            this.btnClose1.TabIndex = 102;
            this.btnClose1.Text = "✖";
            this.btnClose1.UseVisualStyleBackColor = false;
            this.btnClose1.Click += new System.EventHandler(this.btnClose1_Click);
            this.btnClose1.MouseLeave += new System.EventHandler(this.btnClose1_MouseLeave);
            this.btnClose1.MouseHover += new System.EventHandler(this.btnClose1_MouseHover);
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(36, 75);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(10, 14);
            this.label23.TabIndex = 76;
            this.label23.Text = "*";
            // 
            // btnOrgClose
            // 
            this.btnOrgClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOrgClose.Location = new System.Drawing.Point(317, 199);
            this.btnOrgClose.Name = "btnOrgClose";
            this.btnOrgClose.Size = new System.Drawing.Size(87, 28);
            this.btnOrgClose.TabIndex = 7;
            this.btnOrgClose.Text = "Close";
            this.btnOrgClose.UseVisualStyleBackColor = true;
            this.btnOrgClose.Click += new System.EventHandler(this.btnOrgClose_Click);
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(36, 106);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(10, 14);
            this.label22.TabIndex = 75;
            this.label22.Text = "*";
            // 
            // btnOrgSave
            // 
            this.btnOrgSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOrgSave.Location = new System.Drawing.Point(220, 199);
            this.btnOrgSave.Name = "btnOrgSave";
            this.btnOrgSave.Size = new System.Drawing.Size(87, 28);
            this.btnOrgSave.TabIndex = 6;
            this.btnOrgSave.Text = "Save";
            this.btnOrgSave.UseVisualStyleBackColor = true;
            this.btnOrgSave.Click += new System.EventHandler(this.btnOrgSave_Click);
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Location = new System.Drawing.Point(36, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(10, 14);
            this.label21.TabIndex = 74;
            this.label21.Text = "*";
            // 
            // lblOrgTask
            // 
            this.lblOrgTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.lblOrgTask.Location = new System.Drawing.Point(-1, 24);
            this.lblOrgTask.Name = "lblOrgTask";
            this.lblOrgTask.Size = new System.Drawing.Size(526, 25);
            this.lblOrgTask.TabIndex = 28;
            this.lblOrgTask.Text = "Task";
            this.lblOrgTask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(36, 167);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(10, 14);
            this.label20.TabIndex = 73;
            this.label20.Text = "*";
            // 
            // txtOrgEmail_N
            // 
            this.txtOrgEmail_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgEmail_N.Location = new System.Drawing.Point(154, 163);
            this.txtOrgEmail_N.Name = "txtOrgEmail_N";
            this.txtOrgEmail_N.Size = new System.Drawing.Size(321, 22);
            this.txtOrgEmail_N.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label16.Location = new System.Drawing.Point(49, 166);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 16);
            this.label16.TabIndex = 20;
            this.label16.Text = "Email : ";
            // 
            // txtOrgMobNo_N
            // 
            this.txtOrgMobNo_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgMobNo_N.Location = new System.Drawing.Point(154, 134);
            this.txtOrgMobNo_N.MaxLength = 10;
            this.txtOrgMobNo_N.Name = "txtOrgMobNo_N";
            this.txtOrgMobNo_N.Size = new System.Drawing.Size(321, 22);
            this.txtOrgMobNo_N.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label17.Location = new System.Drawing.Point(49, 137);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 16);
            this.label17.TabIndex = 18;
            this.label17.Text = "Mobile No : ";
            // 
            // txtOrgLoc_N
            // 
            this.txtOrgLoc_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgLoc_N.Location = new System.Drawing.Point(154, 104);
            this.txtOrgLoc_N.Name = "txtOrgLoc_N";
            this.txtOrgLoc_N.Size = new System.Drawing.Size(321, 22);
            this.txtOrgLoc_N.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label18.Location = new System.Drawing.Point(49, 104);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 16);
            this.label18.TabIndex = 16;
            this.label18.Text = "Location : ";
            // 
            // txtOrgName_N
            // 
            this.txtOrgName_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgName_N.Location = new System.Drawing.Point(154, 74);
            this.txtOrgName_N.Name = "txtOrgName_N";
            this.txtOrgName_N.Size = new System.Drawing.Size(321, 22);
            this.txtOrgName_N.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label19.Location = new System.Drawing.Point(49, 74);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 16);
            this.label19.TabIndex = 14;
            this.label19.Text = "Name : ";
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCreateNew.Location = new System.Drawing.Point(136, 232);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(162, 28);
            this.btnCreateNew.TabIndex = 9;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // dgvOrgDetails
            // 
            this.dgvOrgDetails.AllowUserToAddRows = false;
            this.dgvOrgDetails.AllowUserToDeleteRows = false;
            this.dgvOrgDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrgDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrgDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrgDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrgDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrgDetails.Location = new System.Drawing.Point(0, 266);
            this.dgvOrgDetails.Name = "dgvOrgDetails";
            this.dgvOrgDetails.ReadOnly = true;
            this.dgvOrgDetails.Size = new System.Drawing.Size(1004, 291);
            this.dgvOrgDetails.TabIndex = 10;
            this.dgvOrgDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrgDetails_CellContentClick);
            // 
            // txtOrgLastSync
            // 
            this.txtOrgLastSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgLastSync.Location = new System.Drawing.Point(136, 201);
            this.txtOrgLastSync.Name = "txtOrgLastSync";
            this.txtOrgLastSync.ReadOnly = true;
            this.txtOrgLastSync.Size = new System.Drawing.Size(162, 22);
            this.txtOrgLastSync.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label12.Location = new System.Drawing.Point(12, 204);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(128, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "Last Sync License  : ";
            // 
            // txtOrgLicenseStatus
            // 
            this.txtOrgLicenseStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgLicenseStatus.Location = new System.Drawing.Point(136, 172);
            this.txtOrgLicenseStatus.Name = "txtOrgLicenseStatus";
            this.txtOrgLicenseStatus.ReadOnly = true;
            this.txtOrgLicenseStatus.Size = new System.Drawing.Size(321, 22);
            this.txtOrgLicenseStatus.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label11.Location = new System.Drawing.Point(12, 175);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(104, 16);
            this.label11.TabIndex = 10;
            this.label11.Text = "License Status : ";
            // 
            // txtOrgLicencseDetails
            // 
            this.txtOrgLicencseDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgLicencseDetails.Location = new System.Drawing.Point(136, 143);
            this.txtOrgLicencseDetails.Name = "txtOrgLicencseDetails";
            this.txtOrgLicencseDetails.ReadOnly = true;
            this.txtOrgLicencseDetails.Size = new System.Drawing.Size(321, 22);
            this.txtOrgLicencseDetails.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label10.Location = new System.Drawing.Point(12, 146);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(109, 16);
            this.label10.TabIndex = 8;
            this.label10.Text = "License Details : ";
            // 
            // txtOrgEmail
            // 
            this.txtOrgEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgEmail.Location = new System.Drawing.Point(136, 115);
            this.txtOrgEmail.Name = "txtOrgEmail";
            this.txtOrgEmail.ReadOnly = true;
            this.txtOrgEmail.Size = new System.Drawing.Size(321, 22);
            this.txtOrgEmail.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label9.Location = new System.Drawing.Point(12, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Email : ";
            // 
            // txtOrgMobNo
            // 
            this.txtOrgMobNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgMobNo.Location = new System.Drawing.Point(136, 88);
            this.txtOrgMobNo.Name = "txtOrgMobNo";
            this.txtOrgMobNo.ReadOnly = true;
            this.txtOrgMobNo.Size = new System.Drawing.Size(162, 22);
            this.txtOrgMobNo.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label8.Location = new System.Drawing.Point(12, 91);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Mobile No : ";
            // 
            // txtOrgLoc
            // 
            this.txtOrgLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgLoc.Location = new System.Drawing.Point(136, 36);
            this.txtOrgLoc.Multiline = true;
            this.txtOrgLoc.Name = "txtOrgLoc";
            this.txtOrgLoc.ReadOnly = true;
            this.txtOrgLoc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOrgLoc.Size = new System.Drawing.Size(397, 46);
            this.txtOrgLoc.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label7.Location = new System.Drawing.Point(12, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Location : ";
            // 
            // txtOrgName
            // 
            this.txtOrgName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtOrgName.Location = new System.Drawing.Point(136, 9);
            this.txtOrgName.Name = "txtOrgName";
            this.txtOrgName.ReadOnly = true;
            this.txtOrgName.Size = new System.Drawing.Size(397, 22);
            this.txtOrgName.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.Location = new System.Drawing.Point(12, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Name : ";
            // 
            // lblNotVerifiedOrgCount
            // 
            this.lblNotVerifiedOrgCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotVerifiedOrgCount.BackColor = System.Drawing.Color.Red;
            this.lblNotVerifiedOrgCount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblNotVerifiedOrgCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblNotVerifiedOrgCount.ForeColor = System.Drawing.Color.Transparent;
            this.lblNotVerifiedOrgCount.Location = new System.Drawing.Point(943, 235);
            this.lblNotVerifiedOrgCount.Name = "lblNotVerifiedOrgCount";
            this.lblNotVerifiedOrgCount.Size = new System.Drawing.Size(61, 23);
            this.lblNotVerifiedOrgCount.TabIndex = 113;
            this.lblNotVerifiedOrgCount.Text = "NV Cnt";
            this.lblNotVerifiedOrgCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNotVerifiedOrgCount.Visible = false;
            // 
            // btnNotVerifiedOrg
            // 
            this.btnNotVerifiedOrg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNotVerifiedOrg.BackColor = System.Drawing.SystemColors.Control;
            this.btnNotVerifiedOrg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNotVerifiedOrg.Location = new System.Drawing.Point(818, 232);
            this.btnNotVerifiedOrg.Name = "btnNotVerifiedOrg";
            this.btnNotVerifiedOrg.Size = new System.Drawing.Size(119, 28);
            this.btnNotVerifiedOrg.TabIndex = 112;
            this.btnNotVerifiedOrg.Text = "Not Verified";
            this.btnNotVerifiedOrg.UseVisualStyleBackColor = false;
            this.btnNotVerifiedOrg.Visible = false;
            this.btnNotVerifiedOrg.Click += new System.EventHandler(this.btnNotVerifiedOrg_Click);
            // 
            // SystemSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.panelOrganization);
            this.Controls.Add(this.btnCreateNew);
            this.Controls.Add(this.lblNotVerifiedOrgCount);
            this.Controls.Add(this.btnNotVerifiedOrg);
            this.Controls.Add(this.dgvOrgDetails);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOrgLastSync);
            this.Controls.Add(this.txtOrgName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOrgLicenseStatus);
            this.Controls.Add(this.txtOrgLoc);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtOrgLicencseDetails);
            this.Controls.Add(this.txtOrgMobNo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtOrgEmail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SystemSetting";
            this.Text = "Organization Details";
            this.Load += new System.EventHandler(this.SystemSetting_Load);
            this.panelOrganization.ResumeLayout(false);
            this.panelOrganization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrgDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtOrgLastSync;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtOrgLicenseStatus;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtOrgLicencseDetails;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrgEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtOrgMobNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtOrgLoc;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtOrgName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dgvOrgDetails;
        private System.Windows.Forms.Button btnCreateNew;
        private System.Windows.Forms.Panel panelOrganization;
        private System.Windows.Forms.TextBox txtOrgEmail_N;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtOrgMobNo_N;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrgLoc_N;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtOrgName_N;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblOrgTask;
        private System.Windows.Forms.Button btnOrgClose;
        private System.Windows.Forms.Button btnOrgSave;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnClose1;
        private System.Windows.Forms.Label lblNotVerifiedOrgCount;
        private System.Windows.Forms.Button btnNotVerifiedOrg;
    }
}
