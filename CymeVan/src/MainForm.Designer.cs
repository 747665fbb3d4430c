namespace CymeVan
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip_IOS = new System.Windows.Forms.MenuStrip();
            this.menuMasterEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.CountryStateCity = new System.Windows.Forms.ToolStripMenuItem();
            this.InstituteMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.UserMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.studentRegistrationTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGenerateExam = new System.Windows.Forms.ToolStripMenuItem();
            this.ExamMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.GenExam = new System.Windows.Forms.ToolStripMenuItem();
            this.ExamQueBank = new System.Windows.Forms.ToolStripMenuItem();
            this.templateSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOMR = new System.Windows.Forms.ToolStripMenuItem();
            this.resultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.InstituteReports = new System.Windows.Forms.ToolStripMenuItem();
            this.CandidateReports = new System.Windows.Forms.ToolStripMenuItem();
            this.ExamReports = new System.Windows.Forms.ToolStripMenuItem();
            this.ResultReports = new System.Windows.Forms.ToolStripMenuItem();
            this.questionPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSystemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.organizationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activityLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.termsAndConditionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eULAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.privacyPolicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.stOmrStatus = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.UserName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.OrgName = new System.Windows.Forms.ToolStripStatusLabel();
            this.BtnAcquire = new System.Windows.Forms.Button();
            this.ribbonPanel2 = new System.Windows.Forms.RibbonPanel();
            this.ribbonPanel3 = new System.Windows.Forms.RibbonPanel();
            this.ribbonTab1 = new System.Windows.Forms.RibbonTab();
            this.ribbonTab2 = new System.Windows.Forms.RibbonTab();
            this.ribbonTab3 = new System.Windows.Forms.RibbonTab();
            this.panelInstMas = new System.Windows.Forms.RibbonPanel();
            this.btnInstMas = new System.Windows.Forms.RibbonButton();
            this.panelUserMas = new System.Windows.Forms.RibbonPanel();
            this.btnUserMas = new System.Windows.Forms.RibbonButton();
            this.panelCanReg = new System.Windows.Forms.RibbonPanel();
            this.btnCanReg = new System.Windows.Forms.RibbonButton();
            this.TabNewExam = new System.Windows.Forms.RibbonTab();
            this.TabNewTemp = new System.Windows.Forms.RibbonTab();
            this.TabOMR = new System.Windows.Forms.RibbonTab();
            this.TabRes = new System.Windows.Forms.RibbonTab();
            this.TabRep = new System.Windows.Forms.RibbonTab();
            this.ribbonMenus = new System.Windows.Forms.Ribbon();
            this.TabMasEnt = new System.Windows.Forms.RibbonTab();
            this.panelConStCt = new System.Windows.Forms.RibbonPanel();
            this.btnConStCt = new System.Windows.Forms.RibbonButton();
            this.TabExam = new System.Windows.Forms.RibbonTab();
            this.PanExaMas = new System.Windows.Forms.RibbonPanel();
            this.btnExaMas = new System.Windows.Forms.RibbonButton();
            this.PanGenAnsKey = new System.Windows.Forms.RibbonPanel();
            this.btnGenAnsKey = new System.Windows.Forms.RibbonButton();
            this.PanExaQueBank = new System.Windows.Forms.RibbonPanel();
            this.btnExaQueBank = new System.Windows.Forms.RibbonButton();
            this.TabTempSet = new System.Windows.Forms.RibbonTab();
            this.TabScanOMR = new System.Windows.Forms.RibbonTab();
            this.TabResult = new System.Windows.Forms.RibbonTab();
            this.TabReports = new System.Windows.Forms.RibbonTab();
            this.PanIntRep = new System.Windows.Forms.RibbonPanel();
            this.btnIntRep = new System.Windows.Forms.RibbonButton();
            this.PanCanRep = new System.Windows.Forms.RibbonPanel();
            this.btnCanRep = new System.Windows.Forms.RibbonButton();
            this.PanExaRep = new System.Windows.Forms.RibbonPanel();
            this.btnExaRep = new System.Windows.Forms.RibbonButton();
            this.PanResRep = new System.Windows.Forms.RibbonPanel();
            this.btnResRep = new System.Windows.Forms.RibbonButton();
            this.PanQuePaperRep = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton6 = new System.Windows.Forms.RibbonButton();
            this.TabSysSet = new System.Windows.Forms.RibbonTab();
            this.PanelOrganization = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton3 = new System.Windows.Forms.RibbonButton();
            this.PanelActivity = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton4 = new System.Windows.Forms.RibbonButton();
            this.PanelDatabase = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton5 = new System.Windows.Forms.RibbonButton();
            this.PanelChangePass = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton10 = new System.Windows.Forms.RibbonButton();
            this.TabHelp = new System.Windows.Forms.RibbonTab();
            this.TabbAbout = new System.Windows.Forms.RibbonTab();
            this.PanTermsandcondition = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton7 = new System.Windows.Forms.RibbonButton();
            this.PanEUAL = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton8 = new System.Windows.Forms.RibbonButton();
            this.PanPripo = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton9 = new System.Windows.Forms.RibbonButton();
            this.TabExit = new System.Windows.Forms.RibbonTab();
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton2 = new System.Windows.Forms.RibbonButton();
            this.lblTitalDB = new System.Windows.Forms.Label();
            this.lblDBName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip_IOS.SuspendLayout();
            this.stOmrStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip_IOS
            // 
            this.menuStrip_IOS.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip_IOS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMasterEntry,
            this.menuGenerateExam,
            this.templateSettingToolStripMenuItem,
            this.menuOMR,
            this.resultToolStripMenuItem,
            this.menuReport,
            this.menuSystemSetting,
            this.menuAbout,
            this.menuExit});
            this.menuStrip_IOS.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_IOS.Name = "menuStrip_IOS";
            this.menuStrip_IOS.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip_IOS.TabIndex = 1;
            this.menuStrip_IOS.Visible = false;
            // 
            // menuMasterEntry
            // 
            this.menuMasterEntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CountryStateCity,
            this.InstituteMaster,
            this.UserMaster,
            this.studentRegistrationTSMI});
            this.menuMasterEntry.Name = "menuMasterEntry";
            this.menuMasterEntry.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.M;
            this.menuMasterEntry.Size = new System.Drawing.Size(85, 20);
            this.menuMasterEntry.Text = "&Master Entry";
            this.menuMasterEntry.ToolTipText = "Alt+M";
            // 
            // CountryStateCity
            // 
            this.CountryStateCity.Name = "CountryStateCity";
            this.CountryStateCity.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D;
            this.CountryStateCity.ShowShortcutKeys = false;
            this.CountryStateCity.Size = new System.Drawing.Size(187, 22);
            this.CountryStateCity.Text = "&Demography";
            this.CountryStateCity.ToolTipText = "Alt+D";
            this.CountryStateCity.Click += new System.EventHandler(this.CountryStateCity_Click);
            // 
            // InstituteMaster
            // 
            this.InstituteMaster.Name = "InstituteMaster";
            this.InstituteMaster.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I;
            this.InstituteMaster.ShowShortcutKeys = false;
            this.InstituteMaster.Size = new System.Drawing.Size(187, 22);
            this.InstituteMaster.Text = "&Institute Master";
            this.InstituteMaster.ToolTipText = "Alt+I";
            this.InstituteMaster.Click += new System.EventHandler(this.InstituteMaster_Click);
            // 
            // UserMaster
            // 
            this.UserMaster.Name = "UserMaster";
            this.UserMaster.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.U;
            this.UserMaster.ShowShortcutKeys = false;
            this.UserMaster.Size = new System.Drawing.Size(187, 22);
            this.UserMaster.Text = "&User Master";
            this.UserMaster.ToolTipText = "Alt+U";
            this.UserMaster.Click += new System.EventHandler(this.UserMaster_Click);
            // 
            // studentRegistrationTSMI
            // 
            this.studentRegistrationTSMI.Name = "studentRegistrationTSMI";
            this.studentRegistrationTSMI.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.studentRegistrationTSMI.ShowShortcutKeys = false;
            this.studentRegistrationTSMI.Size = new System.Drawing.Size(187, 22);
            this.studentRegistrationTSMI.Text = "&Candidate Registration";
            this.studentRegistrationTSMI.ToolTipText = "Alt+C";
            this.studentRegistrationTSMI.Click += new System.EventHandler(this.studentRegistrationTSMI_Click);
            // 
            // menuGenerateExam
            // 
            this.menuGenerateExam.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExamMaster,
            this.GenExam,
            this.ExamQueBank});
            this.menuGenerateExam.Name = "menuGenerateExam";
            this.menuGenerateExam.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.menuGenerateExam.Size = new System.Drawing.Size(48, 20);
            this.menuGenerateExam.Text = "&Exam";
            this.menuGenerateExam.ToolTipText = "Alt+E";
            // 
            // ExamMaster
            // 
            this.ExamMaster.Name = "ExamMaster";
            this.ExamMaster.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X;
            this.ExamMaster.ShowShortcutKeys = false;
            this.ExamMaster.Size = new System.Drawing.Size(178, 22);
            this.ExamMaster.Text = "E&xam Master";
            this.ExamMaster.ToolTipText = "Alt+X";
            this.ExamMaster.Click += new System.EventHandler(this.ExamMaster_Click);
            // 
            // GenExam
            // 
            this.GenExam.Name = "GenExam";
            this.GenExam.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.K;
            this.GenExam.ShowShortcutKeys = false;
            this.GenExam.Size = new System.Drawing.Size(178, 22);
            this.GenExam.Text = "Generate Answer &Key";
            this.GenExam.ToolTipText = "Alt+K";
            this.GenExam.Click += new System.EventHandler(this.GenExam_Click);
            // 
            // ExamQueBank
            // 
            this.ExamQueBank.Name = "ExamQueBank";
            this.ExamQueBank.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Q;
            this.ExamQueBank.ShowShortcutKeys = false;
            this.ExamQueBank.Size = new System.Drawing.Size(178, 22);
            this.ExamQueBank.Text = "Exam &Question Bank";
            this.ExamQueBank.ToolTipText = "Alt+Q";
            this.ExamQueBank.Click += new System.EventHandler(this.ExamQueBank_Click);
            // 
            // templateSettingToolStripMenuItem
            // 
            this.templateSettingToolStripMenuItem.Name = "templateSettingToolStripMenuItem";
            this.templateSettingToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T;
            this.templateSettingToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
            this.templateSettingToolStripMenuItem.Text = "&Template Setting";
            this.templateSettingToolStripMenuItem.ToolTipText = "Alt+T";
            this.templateSettingToolStripMenuItem.Click += new System.EventHandler(this.templateSettingToolStripMenuItem_Click);
            // 
            // menuOMR
            // 
            this.menuOMR.Name = "menuOMR";
            this.menuOMR.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
            this.menuOMR.Size = new System.Drawing.Size(68, 20);
            this.menuOMR.Text = "&Scanning";
            this.menuOMR.ToolTipText = "Alt+S";
            this.menuOMR.Click += new System.EventHandler(this.menuOMR_Click);
            // 
            // resultToolStripMenuItem
            // 
            this.resultToolStripMenuItem.Name = "resultToolStripMenuItem";
            this.resultToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R;
            this.resultToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.resultToolStripMenuItem.Text = "&Result";
            this.resultToolStripMenuItem.ToolTipText = "Alt+R";
            this.resultToolStripMenuItem.Click += new System.EventHandler(this.resultToolStripMenuItem_Click);
            // 
            // menuReport
            // 
            this.menuReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InstituteReports,
            this.CandidateReports,
            this.ExamReports,
            this.ResultReports,
            this.questionPaper});
            this.menuReport.Name = "menuReport";
            this.menuReport.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P;
            this.menuReport.Size = new System.Drawing.Size(59, 20);
            this.menuReport.Text = "Re&ports";
            this.menuReport.ToolTipText = "Alt+P";
            // 
            // InstituteReports
            // 
            this.InstituteReports.Name = "InstituteReports";
            this.InstituteReports.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N;
            this.InstituteReports.ShowShortcutKeys = false;
            this.InstituteReports.Size = new System.Drawing.Size(164, 22);
            this.InstituteReports.Text = "I&nstitute Reports";
            this.InstituteReports.ToolTipText = "Alt+N";
            this.InstituteReports.Click += new System.EventHandler(this.InstituteReports_Click);
            // 
            // CandidateReports
            // 
            this.CandidateReports.Name = "CandidateReports";
            this.CandidateReports.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.CandidateReports.ShowShortcutKeys = false;
            this.CandidateReports.Size = new System.Drawing.Size(164, 22);
            this.CandidateReports.Text = "&Candidate Reports";
            this.CandidateReports.ToolTipText = "Ctrl+Alt+C";
            this.CandidateReports.Click += new System.EventHandler(this.CandidateReports_Click);
            // 
            // ExamReports
            // 
            this.ExamReports.Name = "ExamReports";
            this.ExamReports.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X;
            this.ExamReports.ShowShortcutKeys = false;
            this.ExamReports.Size = new System.Drawing.Size(164, 22);
            this.ExamReports.Text = "E&xam Reports";
            this.ExamReports.ToolTipText = "Ctrl+Alt+X";
            this.ExamReports.Click += new System.EventHandler(this.ExamReports_Click);
            // 
            // ResultReports
            // 
            this.ResultReports.Name = "ResultReports";
            this.ResultReports.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L;
            this.ResultReports.ShowShortcutKeys = false;
            this.ResultReports.Size = new System.Drawing.Size(164, 22);
            this.ResultReports.Text = "Resu&lt Reports";
            this.ResultReports.ToolTipText = "Alt+L";
            this.ResultReports.Click += new System.EventHandler(this.ResultReports_Click);
            // 
            // questionPaper
            // 
            this.questionPaper.Name = "questionPaper";
            this.questionPaper.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Q;
            this.questionPaper.ShowShortcutKeys = false;
            this.questionPaper.Size = new System.Drawing.Size(164, 22);
            this.questionPaper.Text = "&Question Paper";
            this.questionPaper.ToolTipText = "Ctrl+Alt+Q";
            this.questionPaper.Click += new System.EventHandler(this.questionPaper_Click);
            // 
            // menuSystemSetting
            // 
            this.menuSystemSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.organizationToolStripMenuItem,
            this.activityLogToolStripMenuItem,
            this.databaseToolStripMenuItem});
            this.menuSystemSetting.Name = "menuSystemSetting";
            this.menuSystemSetting.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
            this.menuSystemSetting.Size = new System.Drawing.Size(97, 20);
            this.menuSystemSetting.Text = "&System Setting";
            this.menuSystemSetting.ToolTipText = "Ctrl+Alt+S";
            // 
            // organizationToolStripMenuItem
            // 
            this.organizationToolStripMenuItem.Name = "organizationToolStripMenuItem";
            this.organizationToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O;
            this.organizationToolStripMenuItem.ShowShortcutKeys = false;
            this.organizationToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.organizationToolStripMenuItem.Text = "&Organization";
            this.organizationToolStripMenuItem.ToolTipText = "Ctrl+Alt+O";
            this.organizationToolStripMenuItem.Click += new System.EventHandler(this.organizationToolStripMenuItem_Click);
            // 
            // activityLogToolStripMenuItem
            // 
            this.activityLogToolStripMenuItem.Name = "activityLogToolStripMenuItem";
            this.activityLogToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A;
            this.activityLogToolStripMenuItem.ShowShortcutKeys = false;
            this.activityLogToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.activityLogToolStripMenuItem.Text = "&Activity Log";
            this.activityLogToolStripMenuItem.ToolTipText = "Alt+A";
            this.activityLogToolStripMenuItem.Click += new System.EventHandler(this.activityLogToolStripMenuItem_Click);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D;
            this.databaseToolStripMenuItem.ShowShortcutKeys = false;
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.databaseToolStripMenuItem.Text = "&Database";
            this.databaseToolStripMenuItem.ToolTipText = "Ctrl+Alt+D";
            this.databaseToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.termsAndConditionsToolStripMenuItem,
            this.eULAToolStripMenuItem,
            this.privacyPolicyToolStripMenuItem});
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B;
            this.menuAbout.ShowShortcutKeys = false;
            this.menuAbout.Size = new System.Drawing.Size(52, 20);
            this.menuAbout.Text = "A&bout";
            this.menuAbout.ToolTipText = "Alt+B";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // termsAndConditionsToolStripMenuItem
            // 
            this.termsAndConditionsToolStripMenuItem.Name = "termsAndConditionsToolStripMenuItem";
            this.termsAndConditionsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T;
            this.termsAndConditionsToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.termsAndConditionsToolStripMenuItem.Text = "&Terms and Conditions";
            this.termsAndConditionsToolStripMenuItem.ToolTipText = "Ctrl+Alt+T";
            this.termsAndConditionsToolStripMenuItem.Click += new System.EventHandler(this.termsAndConditionsToolStripMenuItem_Click);
            // 
            // eULAToolStripMenuItem
            // 
            this.eULAToolStripMenuItem.Name = "eULAToolStripMenuItem";
            this.eULAToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L;
            this.eULAToolStripMenuItem.ShowShortcutKeys = false;
            this.eULAToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.eULAToolStripMenuItem.Text = "EU&LA";
            this.eULAToolStripMenuItem.ToolTipText = "Ctrl+Alt+L";
            this.eULAToolStripMenuItem.Click += new System.EventHandler(this.eULAToolStripMenuItem_Click);
            // 
            // privacyPolicyToolStripMenuItem
            // 
            this.privacyPolicyToolStripMenuItem.Name = "privacyPolicyToolStripMenuItem";
            this.privacyPolicyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O;
            this.privacyPolicyToolStripMenuItem.ShowShortcutKeys = false;
            this.privacyPolicyToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.privacyPolicyToolStripMenuItem.Text = "Privacy P&olicy";
            this.privacyPolicyToolStripMenuItem.ToolTipText = "Alt+O";
            this.privacyPolicyToolStripMenuItem.Click += new System.EventHandler(this.privacyPolicyToolStripMenuItem_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.menuExit.Size = new System.Drawing.Size(38, 20);
            this.menuExit.Text = "&Exit";
            this.menuExit.ToolTipText = "Ctrl+Alt+E";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // stOmrStatus
            // 
            this.stOmrStatus.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.stOmrStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stOmrStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.UserName,
            this.toolStripStatusLabel1,
            this.OrgName});
            this.stOmrStatus.Location = new System.Drawing.Point(0, 538);
            this.stOmrStatus.Name = "stOmrStatus";
            this.stOmrStatus.Size = new System.Drawing.Size(1008, 23);
            this.stOmrStatus.TabIndex = 3;
            this.stOmrStatus.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(103, 18);
            this.toolStripStatusLabel2.Text = "User Name :";
            // 
            // UserName
            // 
            this.UserName.BackColor = System.Drawing.SystemColors.Control;
            this.UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(114, 18);
            this.toolStripStatusLabel1.Text = "Organization :";
            // 
            // OrgName
            // 
            this.OrgName.BackColor = System.Drawing.SystemColors.Control;
            this.OrgName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrgName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OrgName.Name = "OrgName";
            this.OrgName.Size = new System.Drawing.Size(0, 18);
            // 
            // BtnAcquire
            // 
            this.BtnAcquire.Location = new System.Drawing.Point(621, 538);
            this.BtnAcquire.Name = "BtnAcquire";
            this.BtnAcquire.Size = new System.Drawing.Size(203, 23);
            this.BtnAcquire.TabIndex = 5;
            this.BtnAcquire.Text = "Scan Images";
            this.BtnAcquire.UseVisualStyleBackColor = true;
            this.BtnAcquire.Visible = false;
            this.BtnAcquire.Click += new System.EventHandler(this.BtnAcquire_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Text = null;
            // 
            // ribbonPanel3
            // 
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Text = null;
            // 
            // ribbonTab1
            // 
            this.ribbonTab1.Name = "ribbonTab1";
            this.ribbonTab1.Text = null;
            // 
            // ribbonTab2
            // 
            this.ribbonTab2.Name = "ribbonTab2";
            this.ribbonTab2.Text = null;
            // 
            // ribbonTab3
            // 
            this.ribbonTab3.Name = "ribbonTab3";
            this.ribbonTab3.Text = null;
            // 
            // panelInstMas
            // 
            this.panelInstMas.ButtonMoreVisible = false;
            this.panelInstMas.Items.Add(this.btnInstMas);
            this.panelInstMas.Name = "panelInstMas";
            this.panelInstMas.Text = "Institute";
            this.panelInstMas.Click += new System.EventHandler(this.panelInstMas_Click);
            // 
            // btnInstMas
            // 
            this.btnInstMas.AltKey = "I";
            this.btnInstMas.Image = ((System.Drawing.Image)(resources.GetObject("btnInstMas.Image")));
            this.btnInstMas.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnInstMas.LargeImage")));
            this.btnInstMas.Name = "btnInstMas";
            this.btnInstMas.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnInstMas.SmallImage")));
            this.btnInstMas.Text = "";
            this.btnInstMas.ToolTip = "Alt+I";
            // 
            // panelUserMas
            // 
            this.panelUserMas.ButtonMoreVisible = false;
            this.panelUserMas.Items.Add(this.btnUserMas);
            this.panelUserMas.Name = "panelUserMas";
            this.panelUserMas.Text = "User";
            this.panelUserMas.Click += new System.EventHandler(this.panelUserMas_Click);
            // 
            // btnUserMas
            // 
            this.btnUserMas.AltKey = "U";
            this.btnUserMas.Image = ((System.Drawing.Image)(resources.GetObject("btnUserMas.Image")));
            this.btnUserMas.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnUserMas.LargeImage")));
            this.btnUserMas.Name = "btnUserMas";
            this.btnUserMas.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnUserMas.SmallImage")));
            this.btnUserMas.Text = "";
            this.btnUserMas.ToolTip = "Alt+U";
            // 
            // panelCanReg
            // 
            this.panelCanReg.ButtonMoreVisible = false;
            this.panelCanReg.Items.Add(this.btnCanReg);
            this.panelCanReg.Name = "panelCanReg";
            this.panelCanReg.Text = "Candidate";
            this.panelCanReg.Click += new System.EventHandler(this.panelCanReg_Click);
            // 
            // btnCanReg
            // 
            this.btnCanReg.AltKey = "C";
            this.btnCanReg.Image = ((System.Drawing.Image)(resources.GetObject("btnCanReg.Image")));
            this.btnCanReg.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnCanReg.LargeImage")));
            this.btnCanReg.Name = "btnCanReg";
            this.btnCanReg.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnCanReg.SmallImage")));
            this.btnCanReg.Text = "";
            this.btnCanReg.ToolTip = "Alt+C";
            // 
            // TabNewExam
            // 
            this.TabNewExam.Name = "TabNewExam";
            this.TabNewExam.Text = null;
            // 
            // TabNewTemp
            // 
            this.TabNewTemp.Name = "TabNewTemp";
            this.TabNewTemp.Text = null;
            // 
            // TabOMR
            // 
            this.TabOMR.Name = "TabOMR";
            this.TabOMR.Text = null;
            // 
            // TabRes
            // 
            this.TabRes.Name = "TabRes";
            this.TabRes.Text = null;
            // 
            // TabRep
            // 
            this.TabRep.Name = "TabRep";
            this.TabRep.Text = null;
            // 
            // ribbonMenus
            // 
            this.ribbonMenus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ribbonMenus.Location = new System.Drawing.Point(0, 0);
            this.ribbonMenus.Margin = new System.Windows.Forms.Padding(0);
            this.ribbonMenus.Minimized = false;
            this.ribbonMenus.Name = "ribbonMenus";
            this.ribbonMenus.OrbDropDown.BorderRoundness = 8;
            this.ribbonMenus.OrbDropDown.Location = new System.Drawing.Point(0, 0);
            this.ribbonMenus.OrbDropDown.Name = "";
            this.ribbonMenus.OrbDropDown.Size = new System.Drawing.Size(0, 72);
            this.ribbonMenus.OrbDropDown.TabIndex = 0;
            this.ribbonMenus.OrbImage = global::CymeVan.Properties.Resources.logo3;
            this.ribbonMenus.QuickAccessToolbar.TextAlignment = System.Windows.Forms.RibbonItem.RibbonItemTextAlignment.Right;
            this.ribbonMenus.QuickAccessToolbar.Visible = false;
            this.ribbonMenus.RibbonTabFont = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonMenus.Size = new System.Drawing.Size(1008, 98);
            this.ribbonMenus.TabIndex = 0;
            this.ribbonMenus.Tabs.Add(this.TabMasEnt);
            this.ribbonMenus.Tabs.Add(this.TabExam);
            this.ribbonMenus.Tabs.Add(this.TabTempSet);
            this.ribbonMenus.Tabs.Add(this.TabScanOMR);
            this.ribbonMenus.Tabs.Add(this.TabResult);
            this.ribbonMenus.Tabs.Add(this.TabReports);
            this.ribbonMenus.Tabs.Add(this.TabSysSet);
            this.ribbonMenus.Tabs.Add(this.TabHelp);
            this.ribbonMenus.Tabs.Add(this.TabbAbout);
            this.ribbonMenus.Tabs.Add(this.TabExit);
            this.ribbonMenus.ActiveTabChanged += new System.EventHandler(this.ribbonMenus_ActiveTabChanged);
            this.ribbonMenus.Click += new System.EventHandler(this.ribbonMenus_Click);
            // 
            // TabMasEnt
            // 
            this.TabMasEnt.AltKey = "M";
            this.TabMasEnt.Name = "TabMasEnt";
            this.TabMasEnt.Panels.Add(this.panelConStCt);
            this.TabMasEnt.Panels.Add(this.panelInstMas);
            this.TabMasEnt.Panels.Add(this.panelUserMas);
            this.TabMasEnt.Panels.Add(this.panelCanReg);
            this.TabMasEnt.Text = "&Master Entry";
            this.TabMasEnt.ToolTip = "Alt+M";
            // 
            // panelConStCt
            // 
            this.panelConStCt.ButtonMoreVisible = false;
            this.panelConStCt.Items.Add(this.btnConStCt);
            this.panelConStCt.Name = "panelConStCt";
            this.panelConStCt.Text = "Demography";
            this.panelConStCt.Click += new System.EventHandler(this.panelConStCt_Click);
            // 
            // btnConStCt
            // 
            this.btnConStCt.AltKey = "D";
            this.btnConStCt.Image = ((System.Drawing.Image)(resources.GetObject("btnConStCt.Image")));
            this.btnConStCt.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnConStCt.LargeImage")));
            this.btnConStCt.Name = "btnConStCt";
            this.btnConStCt.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnConStCt.SmallImage")));
            this.btnConStCt.Text = "";
            this.btnConStCt.ToolTip = "Alt+D";
            // 
            // TabExam
            // 
            this.TabExam.AltKey = "E";
            this.TabExam.Name = "TabExam";
            this.TabExam.Panels.Add(this.PanExaMas);
            this.TabExam.Panels.Add(this.PanGenAnsKey);
            this.TabExam.Panels.Add(this.PanExaQueBank);
            this.TabExam.Text = "&Exam";
            this.TabExam.ToolTip = "Alt+E";
            // 
            // PanExaMas
            // 
            this.PanExaMas.ButtonMoreVisible = false;
            this.PanExaMas.Items.Add(this.btnExaMas);
            this.PanExaMas.Name = "PanExaMas";
            this.PanExaMas.Text = "Exams";
            this.PanExaMas.Click += new System.EventHandler(this.PanExaMas_Click);
            // 
            // btnExaMas
            // 
            this.btnExaMas.AltKey = "X";
            this.btnExaMas.Image = ((System.Drawing.Image)(resources.GetObject("btnExaMas.Image")));
            this.btnExaMas.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnExaMas.LargeImage")));
            this.btnExaMas.Name = "btnExaMas";
            this.btnExaMas.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnExaMas.SmallImage")));
            this.btnExaMas.Text = "";
            this.btnExaMas.ToolTip = "Alt+X";
            // 
            // PanGenAnsKey
            // 
            this.PanGenAnsKey.ButtonMoreVisible = false;
            this.PanGenAnsKey.Items.Add(this.btnGenAnsKey);
            this.PanGenAnsKey.Name = "PanGenAnsKey";
            this.PanGenAnsKey.Text = "Answer Key";
            this.PanGenAnsKey.Click += new System.EventHandler(this.PanGenAnsKey_Click);
            // 
            // btnGenAnsKey
            // 
            this.btnGenAnsKey.AltKey = "K";
            this.btnGenAnsKey.Image = ((System.Drawing.Image)(resources.GetObject("btnGenAnsKey.Image")));
            this.btnGenAnsKey.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnGenAnsKey.LargeImage")));
            this.btnGenAnsKey.Name = "btnGenAnsKey";
            this.btnGenAnsKey.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnGenAnsKey.SmallImage")));
            this.btnGenAnsKey.Text = "";
            this.btnGenAnsKey.ToolTip = "Alt+K";
            // 
            // PanExaQueBank
            // 
            this.PanExaQueBank.ButtonMoreVisible = false;
            this.PanExaQueBank.Items.Add(this.btnExaQueBank);
            this.PanExaQueBank.Name = "PanExaQueBank";
            this.PanExaQueBank.Text = "Question Bank";
            this.PanExaQueBank.Click += new System.EventHandler(this.PanExaQueBank_Click);
            // 
            // btnExaQueBank
            // 
            this.btnExaQueBank.AltKey = "Q";
            this.btnExaQueBank.Image = ((System.Drawing.Image)(resources.GetObject("btnExaQueBank.Image")));
            this.btnExaQueBank.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnExaQueBank.LargeImage")));
            this.btnExaQueBank.Name = "btnExaQueBank";
            this.btnExaQueBank.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnExaQueBank.SmallImage")));
            this.btnExaQueBank.Text = "";
            this.btnExaQueBank.ToolTip = "Alt+Q";
            // 
            // TabTempSet
            // 
            this.TabTempSet.AltKey = "T";
            this.TabTempSet.Name = "TabTempSet";
            this.TabTempSet.Text = "&Template Setting";
            this.TabTempSet.ToolTip = "Alt+T";
            // 
            // TabScanOMR
            // 
            this.TabScanOMR.AltKey = "S";
            this.TabScanOMR.Name = "TabScanOMR";
            this.TabScanOMR.Text = "&Scanning";
            this.TabScanOMR.ToolTip = "Alt+S";
            // 
            // TabResult
            // 
            this.TabResult.AltKey = "R";
            this.TabResult.Name = "TabResult";
            this.TabResult.Text = "&Result";
            this.TabResult.ToolTip = "Alt+R";
            // 
            // TabReports
            // 
            this.TabReports.AltKey = "p";
            this.TabReports.Name = "TabReports";
            this.TabReports.Panels.Add(this.PanIntRep);
            this.TabReports.Panels.Add(this.PanCanRep);
            this.TabReports.Panels.Add(this.PanExaRep);
            this.TabReports.Panels.Add(this.PanResRep);
            this.TabReports.Panels.Add(this.PanQuePaperRep);
            this.TabReports.Text = "&Reports";
            this.TabReports.ToolTip = "Alt+P";
            // 
            // PanIntRep
            // 
            this.PanIntRep.ButtonMoreVisible = false;
            this.PanIntRep.Items.Add(this.btnIntRep);
            this.PanIntRep.Name = "PanIntRep";
            this.PanIntRep.Text = "Institute";
            this.PanIntRep.Click += new System.EventHandler(this.PanIntRep_Click);
            // 
            // btnIntRep
            // 
            this.btnIntRep.AltKey = "N";
            this.btnIntRep.Image = ((System.Drawing.Image)(resources.GetObject("btnIntRep.Image")));
            this.btnIntRep.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnIntRep.LargeImage")));
            this.btnIntRep.Name = "btnIntRep";
            this.btnIntRep.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnIntRep.SmallImage")));
            this.btnIntRep.Text = "";
            this.btnIntRep.ToolTip = "Alt+N";
            // 
            // PanCanRep
            // 
            this.PanCanRep.ButtonMoreVisible = false;
            this.PanCanRep.Items.Add(this.btnCanRep);
            this.PanCanRep.Name = "PanCanRep";
            this.PanCanRep.Text = "Candidates";
            this.PanCanRep.Click += new System.EventHandler(this.PanCanRep_Click);
            // 
            // btnCanRep
            // 
            this.btnCanRep.Image = ((System.Drawing.Image)(resources.GetObject("btnCanRep.Image")));
            this.btnCanRep.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnCanRep.LargeImage")));
            this.btnCanRep.Name = "btnCanRep";
            this.btnCanRep.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnCanRep.SmallImage")));
            this.btnCanRep.ToolTip = "Ctrl+Alt+C";
            // 
            // PanExaRep
            // 
            this.PanExaRep.ButtonMoreVisible = false;
            this.PanExaRep.Items.Add(this.btnExaRep);
            this.PanExaRep.Name = "PanExaRep";
            this.PanExaRep.Text = "Exams";
            this.PanExaRep.Click += new System.EventHandler(this.PanExaRep_Click);
            // 
            // btnExaRep
            // 
            this.btnExaRep.AltKey = "Ctrl+Alt+X";
            this.btnExaRep.Image = ((System.Drawing.Image)(resources.GetObject("btnExaRep.Image")));
            this.btnExaRep.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnExaRep.LargeImage")));
            this.btnExaRep.Name = "btnExaRep";
            this.btnExaRep.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnExaRep.SmallImage")));
            this.btnExaRep.Text = "";
            this.btnExaRep.ToolTip = "Ctrl+Alt+X";
            // 
            // PanResRep
            // 
            this.PanResRep.ButtonMoreVisible = false;
            this.PanResRep.Items.Add(this.btnResRep);
            this.PanResRep.Name = "PanResRep";
            this.PanResRep.Text = "Results";
            this.PanResRep.Click += new System.EventHandler(this.PanResRep_Click);
            // 
            // btnResRep
            // 
            this.btnResRep.AltKey = "L";
            this.btnResRep.Image = ((System.Drawing.Image)(resources.GetObject("btnResRep.Image")));
            this.btnResRep.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnResRep.LargeImage")));
            this.btnResRep.Name = "btnResRep";
            this.btnResRep.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnResRep.SmallImage")));
            this.btnResRep.Text = "";
            this.btnResRep.ToolTip = "Alt+L";
            // 
            // PanQuePaperRep
            // 
            this.PanQuePaperRep.ButtonMoreVisible = false;
            this.PanQuePaperRep.Items.Add(this.ribbonButton6);
            this.PanQuePaperRep.Name = "PanQuePaperRep";
            this.PanQuePaperRep.Text = "Question Paper";
            this.PanQuePaperRep.Click += new System.EventHandler(this.PanQuePaperRep_Click);
            // 
            // ribbonButton6
            // 
            this.ribbonButton6.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.Image")));
            this.ribbonButton6.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.LargeImage")));
            this.ribbonButton6.Name = "ribbonButton6";
            this.ribbonButton6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.SmallImage")));
            this.ribbonButton6.ToolTip = "Ctrl+Alt+Q";
            // 
            // TabSysSet
            // 
            this.TabSysSet.AltKey = "S";
            this.TabSysSet.Name = "TabSysSet";
            this.TabSysSet.Panels.Add(this.PanelOrganization);
            this.TabSysSet.Panels.Add(this.PanelActivity);
            this.TabSysSet.Panels.Add(this.PanelDatabase);
            this.TabSysSet.Panels.Add(this.PanelChangePass);
            this.TabSysSet.Text = "&System Setting";
            this.TabSysSet.ToolTip = "Ctrl+Alt+S";
            // 
            // PanelOrganization
            // 
            this.PanelOrganization.ButtonMoreVisible = false;
            this.PanelOrganization.Items.Add(this.ribbonButton3);
            this.PanelOrganization.Name = "PanelOrganization";
            this.PanelOrganization.Text = "Organization";
            this.PanelOrganization.Click += new System.EventHandler(this.PanelOrganization_Click);
            // 
            // ribbonButton3
            // 
            this.ribbonButton3.AltKey = "Ctrl+Alt+O";
            this.ribbonButton3.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.Image")));
            this.ribbonButton3.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.LargeImage")));
            this.ribbonButton3.Name = "ribbonButton3";
            this.ribbonButton3.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.SmallImage")));
            this.ribbonButton3.Text = "";
            this.ribbonButton3.ToolTip = "Ctrl+Alt+O";
            // 
            // PanelActivity
            // 
            this.PanelActivity.ButtonMoreVisible = false;
            this.PanelActivity.Items.Add(this.ribbonButton4);
            this.PanelActivity.Name = "PanelActivity";
            this.PanelActivity.Text = "Activity Log";
            this.PanelActivity.Click += new System.EventHandler(this.PanelActivity_Click);
            // 
            // ribbonButton4
            // 
            this.ribbonButton4.AltKey = "A";
            this.ribbonButton4.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.Image")));
            this.ribbonButton4.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.LargeImage")));
            this.ribbonButton4.Name = "ribbonButton4";
            this.ribbonButton4.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.SmallImage")));
            this.ribbonButton4.Text = "";
            this.ribbonButton4.ToolTip = "Alt+A";
            // 
            // PanelDatabase
            // 
            this.PanelDatabase.ButtonMoreVisible = false;
            this.PanelDatabase.Items.Add(this.ribbonButton5);
            this.PanelDatabase.Name = "PanelDatabase";
            this.PanelDatabase.Text = "Database";
            this.PanelDatabase.Click += new System.EventHandler(this.PanelDatabase_Click);
            // 
            // ribbonButton5
            // 
            this.ribbonButton5.AltKey = "Ctrl+Alt+D";
            this.ribbonButton5.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton5.Image")));
            this.ribbonButton5.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton5.LargeImage")));
            this.ribbonButton5.Name = "ribbonButton5";
            this.ribbonButton5.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton5.SmallImage")));
            this.ribbonButton5.Text = "";
            this.ribbonButton5.ToolTip = "Ctrl+Alt+D";
            // 
            // PanelChangePass
            // 
            this.PanelChangePass.ButtonMoreVisible = false;
            this.PanelChangePass.Items.Add(this.ribbonButton10);
            this.PanelChangePass.Name = "PanelChangePass";
            this.PanelChangePass.Text = "Change Password";
            this.PanelChangePass.Click += new System.EventHandler(this.PanelChangePass_Click);
            // 
            // ribbonButton10
            // 
            this.ribbonButton10.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton10.Image")));
            this.ribbonButton10.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton10.LargeImage")));
            this.ribbonButton10.Name = "ribbonButton10";
            this.ribbonButton10.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton10.SmallImage")));
            // 
            // TabHelp
            // 
            this.TabHelp.AltKey = "H";
            this.TabHelp.Name = "TabHelp";
            this.TabHelp.Text = "&Help";
            this.TabHelp.ToolTip = "Alt+H";
            // 
            // TabbAbout
            // 
            this.TabbAbout.AltKey = "";
            this.TabbAbout.Name = "TabbAbout";
            this.TabbAbout.Panels.Add(this.PanTermsandcondition);
            this.TabbAbout.Panels.Add(this.PanEUAL);
            this.TabbAbout.Panels.Add(this.PanPripo);
            this.TabbAbout.Text = "A&bout";
            this.TabbAbout.ToolTip = "Alt+B";
            // 
            // PanTermsandcondition
            // 
            this.PanTermsandcondition.ButtonMoreVisible = false;
            this.PanTermsandcondition.Items.Add(this.ribbonButton7);
            this.PanTermsandcondition.Name = "PanTermsandcondition";
            this.PanTermsandcondition.Text = "Terms and Condition";
            this.PanTermsandcondition.Click += new System.EventHandler(this.PanTermsandcondition_Click);
            // 
            // ribbonButton7
            // 
            this.ribbonButton7.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton7.Image")));
            this.ribbonButton7.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton7.LargeImage")));
            this.ribbonButton7.Name = "ribbonButton7";
            this.ribbonButton7.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton7.SmallImage")));
            this.ribbonButton7.ToolTip = "Ctrl+Alt+T";
            // 
            // PanEUAL
            // 
            this.PanEUAL.ButtonMoreVisible = false;
            this.PanEUAL.Items.Add(this.ribbonButton8);
            this.PanEUAL.Name = "PanEUAL";
            this.PanEUAL.Text = "EULA";
            this.PanEUAL.Click += new System.EventHandler(this.PanEUAL_Click);
            // 
            // ribbonButton8
            // 
            this.ribbonButton8.AltKey = "";
            this.ribbonButton8.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton8.Image")));
            this.ribbonButton8.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton8.LargeImage")));
            this.ribbonButton8.Name = "ribbonButton8";
            this.ribbonButton8.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton8.SmallImage")));
            this.ribbonButton8.ToolTip = "Ctrl+Alt+L";
            // 
            // PanPripo
            // 
            this.PanPripo.ButtonMoreVisible = false;
            this.PanPripo.Items.Add(this.ribbonButton9);
            this.PanPripo.Name = "PanPripo";
            this.PanPripo.Text = "Privacy Policy";
            this.PanPripo.Click += new System.EventHandler(this.PanPripo_Click);
            // 
            // ribbonButton9
            // 
            this.ribbonButton9.AltKey = "";
            this.ribbonButton9.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton9.Image")));
            this.ribbonButton9.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton9.LargeImage")));
            this.ribbonButton9.Name = "ribbonButton9";
            this.ribbonButton9.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton9.SmallImage")));
            this.ribbonButton9.ToolTip = "Alt+O";
            // 
            // TabExit
            // 
            this.TabExit.AltKey = "E";
            this.TabExit.Name = "TabExit";
            this.TabExit.Text = "&Exit";
            this.TabExit.ToolTip = "Ctrl+Alt+E";
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
            this.ribbonButton1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.LargeImage")));
            this.ribbonButton1.Name = "ribbonButton1";
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.Image")));
            this.ribbonButton2.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.LargeImage")));
            this.ribbonButton2.Name = "ribbonButton2";
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            // 
            // lblTitalDB
            // 
            this.lblTitalDB.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitalDB.AutoSize = true;
            this.lblTitalDB.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTitalDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitalDB.Location = new System.Drawing.Point(634, 541);
            this.lblTitalDB.Name = "lblTitalDB";
            this.lblTitalDB.Size = new System.Drawing.Size(203, 18);
            this.lblTitalDB.TabIndex = 6;
            this.lblTitalDB.Text = "Connected Data Source : ";
            // 
            // lblDBName
            // 
            this.lblDBName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblDBName.AutoSize = true;
            this.lblDBName.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblDBName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDBName.Location = new System.Drawing.Point(838, 541);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(73, 18);
            this.lblDBName.TabIndex = 7;
            this.lblDBName.Text = "DS Name";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(621, 543);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Not AutoSize: under Mono an AutoSize MDI parent leaves its MdiClient at 1x1, hiding every child form.
            this.AutoSize = false;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblDBName);
            this.Controls.Add(this.lblTitalDB);
            this.Controls.Add(this.ribbonMenus);
            this.Controls.Add(this.BtnAcquire);
            this.Controls.Add(this.stOmrStatus);
            this.Controls.Add(this.menuStrip_IOS);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip_IOS;
            this.Name = "MainForm";
            this.Text = "Obvitra OMR System";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip_IOS.ResumeLayout(false);
            this.menuStrip_IOS.PerformLayout();
            this.stOmrStatus.ResumeLayout(false);
            this.stOmrStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip_IOS;
        private System.Windows.Forms.ToolStripMenuItem menuMasterEntry;
        private System.Windows.Forms.ToolStripMenuItem studentRegistrationTSMI;
        private System.Windows.Forms.ToolStripMenuItem menuGenerateExam;
        private System.Windows.Forms.ToolStripMenuItem menuOMR;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripMenuItem CandidateReports;
        private System.Windows.Forms.ToolStripMenuItem ExamReports;
        private System.Windows.Forms.ToolStripMenuItem ResultReports;
        private System.Windows.Forms.ToolStripMenuItem menuSystemSetting;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem CountryStateCity;
        private System.Windows.Forms.ToolStripMenuItem InstituteMaster;
        private System.Windows.Forms.ToolStripMenuItem UserMaster;
        private System.Windows.Forms.StatusStrip stOmrStatus;
        public System.Windows.Forms.ToolStripStatusLabel UserName;
        private System.Windows.Forms.ToolStripStatusLabel OrgName;
        private System.Windows.Forms.ToolStripMenuItem GenExam;
        private System.Windows.Forms.ToolStripMenuItem ExamQueBank;
        private System.Windows.Forms.ToolStripMenuItem ExamMaster;
        private System.Windows.Forms.ToolStripMenuItem templateSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InstituteReports;
        private System.Windows.Forms.Button BtnAcquire;
        private System.Windows.Forms.ToolStripMenuItem resultToolStripMenuItem;
        private System.Windows.Forms.RibbonPanel ribbonPanel2;
        private System.Windows.Forms.RibbonPanel ribbonPanel3;
        private System.Windows.Forms.RibbonTab ribbonTab1;
        private System.Windows.Forms.RibbonTab ribbonTab2;
        private System.Windows.Forms.RibbonTab ribbonTab3;
        private System.Windows.Forms.RibbonTab TabNewExam;
        private System.Windows.Forms.RibbonTab TabNewTemp;
        private System.Windows.Forms.RibbonTab TabOMR;
        private System.Windows.Forms.RibbonTab TabRes;
        private System.Windows.Forms.RibbonTab TabRep;
        private System.Windows.Forms.RibbonButton ribbonButton1;
        private System.Windows.Forms.RibbonButton ribbonButton2;
        private System.Windows.Forms.RibbonTab TabMasEnt;
        private System.Windows.Forms.RibbonTab TabExam;
        private System.Windows.Forms.RibbonTab TabScanOMR;
        private System.Windows.Forms.RibbonTab TabResult;
        private System.Windows.Forms.RibbonTab TabReports;
        private System.Windows.Forms.RibbonTab TabSysSet;
        private System.Windows.Forms.RibbonTab TabExit;
        private System.Windows.Forms.RibbonPanel panelInstMas;
        private System.Windows.Forms.RibbonPanel panelUserMas;
        private System.Windows.Forms.RibbonPanel panelCanReg;
        private System.Windows.Forms.RibbonPanel PanExaMas;
        private System.Windows.Forms.RibbonPanel PanGenAnsKey;
        private System.Windows.Forms.RibbonPanel PanExaQueBank;
        private System.Windows.Forms.RibbonPanel PanIntRep;
        private System.Windows.Forms.RibbonPanel PanCanRep;
        private System.Windows.Forms.RibbonPanel PanExaRep;
        private System.Windows.Forms.RibbonPanel PanResRep;
        private System.Windows.Forms.RibbonButton btnInstMas;
        private System.Windows.Forms.RibbonButton btnUserMas;
        private System.Windows.Forms.RibbonPanel panelConStCt;
        private System.Windows.Forms.RibbonButton btnConStCt;
        private System.Windows.Forms.RibbonButton btnCanReg;
        private System.Windows.Forms.RibbonButton btnExaMas;
        private System.Windows.Forms.RibbonButton btnGenAnsKey;
        private System.Windows.Forms.RibbonButton btnExaQueBank;
        private System.Windows.Forms.RibbonButton btnIntRep;
        private System.Windows.Forms.RibbonButton btnCanRep;
        private System.Windows.Forms.RibbonButton btnExaRep;
        private System.Windows.Forms.RibbonButton btnResRep;
        private System.Windows.Forms.RibbonPanel PanelOrganization;
        private System.Windows.Forms.RibbonPanel PanelActivity;
        private System.Windows.Forms.RibbonButton ribbonButton3;
        private System.Windows.Forms.RibbonPanel PanelDatabase;
        private System.Windows.Forms.ToolStripMenuItem organizationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activityLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.RibbonButton ribbonButton4;
        private System.Windows.Forms.RibbonButton ribbonButton5;
        private System.Windows.Forms.Label lblTitalDB;
        public System.Windows.Forms.Label lblDBName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem questionPaper;
        private System.Windows.Forms.RibbonPanel PanQuePaperRep;
        private System.Windows.Forms.RibbonButton ribbonButton6;
        private System.Windows.Forms.RibbonTab TabHelp;
        private System.Windows.Forms.ToolStripMenuItem termsAndConditionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eULAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem privacyPolicyToolStripMenuItem;
        private System.Windows.Forms.RibbonTab TabbAbout;
        private System.Windows.Forms.RibbonPanel PanEUAL;
        private System.Windows.Forms.RibbonPanel PanPripo;
        private System.Windows.Forms.RibbonPanel PanTermsandcondition;
        private System.Windows.Forms.RibbonButton ribbonButton7;
        private System.Windows.Forms.RibbonButton ribbonButton8;
        private System.Windows.Forms.RibbonButton ribbonButton9;
        private System.Windows.Forms.RibbonTab TabTempSet;
        private System.Windows.Forms.Ribbon ribbonMenus;
        private System.Windows.Forms.RibbonPanel PanelChangePass;
        private System.Windows.Forms.RibbonButton ribbonButton10;
    }
}
