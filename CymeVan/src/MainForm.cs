/*
 * The main window hosts each workspace screen as a maximized MDI child: menu items, ribbon panels
 * and ribbon tab clicks build a new form and pass it to OpenForm, which closes the existing
 * children first. On load, for a signed-in user other than one fixed built-in name, with a nonzero
 * organization, the user's role rights set which ribbon panels and tabs are visible, and then the
 * Scanning or About screen opens. After that, a background licence check runs and can shut the
 * application down. Scanning goes through the Twain instance: BtnAcquire_Click registers the form
 * as an application message filter, PreFilterMessage handles the commands it reports, and
 * EndingScan removes the filter again. A database connection obtained in the constructor is shared
 * by the form and is released through DisposeResources, which the disposed flag turns into a no-op
 * after its first run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace CymeVan
{
    public partial class MainForm : Form, IMessageFilter
    {
        /// <summary>
        /// True only while this form is registered as an application message filter.
        /// BtnAcquire_Click sets it and EndingScan clears it, so the filter is never added or
        /// removed twice.
        /// </summary>
        private bool msgfilter = false;
        /// <summary>
        /// Holds Twain.Instance, which both constructors initialize with this form's window handle.
        /// BtnAcquire_Click starts acquisition through it, and PreFilterMessage passes every
        /// message to it.
        /// </summary>
        private Twain tw;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Obtained from _dbManager in the constructor. DisposeResources closes it if it is open
        /// and then disposes it, and nothing in this class obtains it again.
        /// </summary>
        private System.Data.Common.DbConnection connection;
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Counts transfer passes and goes up once per TransferReady command. For example, the
        /// second pass returning three images produces child windows titled ScanPass2_Pic1,
        /// ScanPass2_Pic2 and ScanPass2_Pic3.
        /// </summary>
        private int picnumber = 0;
        /// <summary>
        /// Set in the finally block of DisposeResources, so every later call returns at once, even
        /// if closing the connection threw.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Created along with the main form. It is used only when licence verification fails in
        /// MainForm_Load, where its deactivate button is clicked from code.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Field initializers copy these Login static values when the form is constructed, so later
        /// changes to Login are not seen here. LogUserId and LogUserName both come from
        /// Login.userid.
        /// </summary>
        private string LogUserId = Login.userid;
        private int currentUserId = Login.USERID;
        private string LogUserName = Login.userid;
        private string Organization = Login.OrgName;
        private LicenseAPI licenseApi = new LicenseAPI();
        /// <summary>
        /// A value of zero skips role filtering and the opening screen in MainForm_Load.
        /// </summary>
        private int oid = Login.OrgId;
        /// <summary>
        /// Required together with a granted right before the User panel is shown.
        /// </summary>
        private bool administrator = Login.isAdmin;
        /// <summary>
        /// Created in both constructors. LoadRoleRights must run before GetUserRights returns the
        /// rights for the current user.
        /// </summary>
        RoleRightManager roleRightManager;

        /// <summary>
        /// This overload does not create the MDI container or the status labels; only the
        /// parameterless constructor does. The argument itself is not read.
        /// </summary>
        public MainForm(bool showbutton)
        {
            // InitializeComponent must run first because the following lines use designer controls
            // such as BtnAcquire.
            InitializeComponent();
            tw = Twain.Instance;
            // Reading Handle creates the window handle if it does not exist yet, so Twain receives
            // a valid handle even before the form is shown.
            tw.Init(this.Handle);
            _dbManager = new DatabaseConnectionManager();
            _activityLogger = new ActivityLogger();
            connection = _dbManager.GetDatabaseConnection();
            BtnAcquire.Visible = true; // Show the "Scan Images" button
            roleRightManager = new RoleRightManager();
        }

        public MainForm()
        {
            // This is the constructor that sets up the form for MDI hosting and fills the status
            // labels.
            InitializeComponent();
            _dbManager = new DatabaseConnectionManager();
            _activityLogger = new ActivityLogger();
            // _dbManager must exist before FillStatusTab runs, because FillStatusTab reads its
            // dbSourceName.
            connection = _dbManager.GetDatabaseConnection();
            // Stops menus on MDI child forms from merging into this form's menu strip.
            menuStrip_IOS.AllowMerge = false;
            // OpenForm and the scan handler set MdiParent to this form, which WinForms rejects
            // with an exception unless the parent is an MDI container.
            this.IsMdiContainer = true;
            FillStatusTab();

            tw = Twain.Instance;
            // Retrieve the window handle
            IntPtr h = this.Handle;

            // The handle is read before Init, so the window exists when Twain is initialized.
            tw.Init(h);


            roleRightManager = new RoleRightManager();
        }

        private void FillStatusTab() //this method is use to fill "statusstrip" with username\etc..
        {
            // Appends to the label's current text instead of replacing it. The designer leaves
            // this label empty, so a user name "admin" displays as " admin". Calling this method
            // again would append the name a second time.
            UserName.Text = UserName.Text + " " + LogUserName;
            OrgName.Text = OrgName.Text + " " + Organization;
            // Replaces the designer placeholder "DS Name" with the data source name reported by
            // the connection manager.
            lblDBName.Text = _dbManager.dbSourceName;
        }

        /// <summary>
        /// This method is used when you click on the MainMenuStrip serring
        /// </summary>
        public void showsystemsetting()
        {
            // Reached only from the two Organization handlers, and only after the special login
            // dialog succeeds.
            SystemSetting objSystemSetting = new SystemSetting();
            OpenForm(objSystemSetting);
        }

        /// <summary>
        /// Open Forms with in form
        /// </summary>
        /// <param name="form"></param>
        public void OpenForm(Form form)
        {
            // MdiChildren returns an array, so closing children while looping over it does not
            // disturb the iteration.
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
                DisposeResources();
            }
            // The new form becomes the single maximized workspace child. BringToFront keeps it
            // above any other child windows.
            form.MdiParent = this;
            form.WindowState = FormWindowState.Maximized;
            form.Show();
            form.BringToFront();
        }

        /// <summary>
        /// Each handler builds a fresh form instance, so state left on an earlier screen of the
        /// same kind is not carried over.
        /// </summary>
        private void UserMaster_Click(object sender, EventArgs e)
        {
            OpenForm(new UserMaster());
        }

        private void CountryStateCity_Click(object sender, EventArgs e)
        {
            OpenForm(new Contry_State_City());
        }

        private void InstituteMaster_Click(object sender, EventArgs e)
        {
            OpenForm(new InstituteMaster());
        }

        private void studentRegistrationTSMI_Click(object sender, EventArgs e)
        {
            OpenForm(new CandidateMaster());
        }

        private void ExamMaster_Click(object sender, EventArgs e)
        {
            OpenForm(new ExamMaster());
        }

        private void GenExam_Click(object sender, EventArgs e)
        {
            OpenForm(new NewExam());
        }

        private void ExamQueBank_Click(object sender, EventArgs e)
        {
            OpenForm(new QuestionBankGenerater());
        }

        private void menuOMR_Click(object sender, EventArgs e)
        {
            OpenForm(new OMR());
        }

        private void resultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenForm(new Result());
        }

        private void InstituteReports_Click(object sender, EventArgs e)
        {
            OpenForm(new InstituteReports());
        }

        private void CandidateReports_Click(object sender, EventArgs e)
        {
            OpenForm(new CandidateReports());
        }

        private void ExamReports_Click(object sender, EventArgs e)
        {
            OpenForm(new ExamReports());
        }

        private void ResultReports_Click(object sender, EventArgs e)
        {
            OpenForm(new ResultReports());
        }

        private void questionPaper_Click(object sender, EventArgs e)
        {
            OpenForm(new QuestionPaperReports());
        }

        private void templateSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenForm(new TemplateSetting());
        }

        private void organizationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Children are closed and disposed here directly, not through OpenForm, because the
            // next step shows a modal dialog instead of a new child.
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
                childForm.Dispose();
            }

            Login login = new Login(false);
            // System settings open only when the dialog returns OK and its SpecialLogin is true.
            // Any other result leaves the workspace empty.
            if (login.ShowDialog() == DialogResult.OK && login.SpecialLogin)
            {
                showsystemsetting();
            }
        }

        private void activityLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenForm(new ActivityLog());
        }

        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenForm(new MultipleDatabaseConnection());
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            OpenForm(new About());
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            // Children are closed before the confirmation is shown, so answering No leaves the
            // main form with no open screen.
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
                childForm.Dispose();
            }

            var result = MessageBox.Show("Are you sure you want to exit the application?",
                                "Confirm Exit",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                DisposeResources();
                Application.Exit();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also runs after the exit handlers have already called DisposeResources; the disposed
            // flag makes this second call do nothing.
            DisposeResources();
            Application.Exit();
        }

        public void DisposeResources()
        {
            // Dispose of unmanaged resources or perform cleanup
            if (!disposed)
            {
                // Closes the connection only when its state is Open, then disposes it in every
                // case. Any exception is written to the console and not rethrown.
                try
                {
                    // Dispose of the connection resources
                    if (connection != null)
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Handle any exceptions during resource disposal
                    Console.WriteLine("Error while disposing resources: " + ex.Message);
                }
                finally
                {
                    disposed = true;
                }
            }

        }

        //Twain Functions
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Every message reaches Twain while the filter is installed. Returning false for Not
            // lets the message continue through normal dispatch, while returning true at the end
            // removes it from the queue.
            TwainCommand cmd = tw.PassMessage(ref m);
            if (cmd == TwainCommand.Not)
                return false;

            switch (cmd)
            {
                // The close request and close confirmation are handled the same way: the UI is
                // restored first, and then the source is closed.
                case TwainCommand.CloseRequest:
                    {
                        EndingScan();
                        tw.CloseSrc();
                        break;
                    }
                case TwainCommand.CloseOk:
                    {
                        EndingScan();
                        tw.CloseSrc();
                        break;
                    }
                // Device events are ignored but still consumed, because the method returns true
                // for them.
                case TwainCommand.DeviceEvent:
                    {
                        break;
                    }
                case TwainCommand.TransferReady:
                    {
                        // The images are transferred before the scan is ended and the source
                        // closed. Each entry in the list is an IntPtr handed to a PicForm.
                        ArrayList pics = tw.TransferPictures();
                        EndingScan();
                        tw.CloseSrc();

                        // The counter goes up once per transfer, even when the list is empty.
                        picnumber = picnumber + 1;

                        for (int i = 0; i < pics.Count; i++)
                        {
                            IntPtr img = (IntPtr)pics[i];
                            PicForm frmbmp = new PicForm(img);

                            // These windows are attached directly as MDI children rather than
                            // through OpenForm, so existing children stay open and several images
                            // can be shown side by side.
                            frmbmp.MdiParent = this;

                            frmbmp.Text = "ScanPass" + picnumber.ToString() + "_Pic" + (i + 1).ToString();
                            frmbmp.Show();
                        }
                        break;
                    }
            }
            return true;
        }

        void EndingScan()
        {
            // Does anything only while the filter is installed, so the repeated calls from the
            // close paths are harmless. It re-enables the form that BtnAcquire_Click disabled and
            // brings it back to the foreground.
            if (msgfilter)
            {
                Application.RemoveMessageFilter(this);
                msgfilter = false;
                this.Enabled = true;
                this.Activate();
            }
        }

        /// <summary>
        /// Installs this form as a message filter, disables the UI until the scan ends and starts the
        /// acquisition. The flag stops the filter from being added twice on repeated clicks.
        /// </summary>
        private void BtnAcquire_Click(object sender, EventArgs e)
        {
            if (!msgfilter)
            {
                this.Enabled = false;
                msgfilter = true;
                Application.AddMessageFilter(this);
                // Acquisition starts only after the filter is registered, so messages from the
                // source are caught from the first one onward.
                tw.Acquire();
            }
        }

        /// <summary>
        /// The ribbon panel handlers open the same forms as their matching menu items. The designer
        /// hides the menu strip, so these panels are the visible entry points.
        /// </summary>
        private void panelConStCt_Click(object sender, EventArgs e)
        {
            OpenForm(new Contry_State_City());
        }

        private void panelInstMas_Click(object sender, EventArgs e)
        {
            OpenForm(new InstituteMaster());
        }

        private void panelUserMas_Click(object sender, EventArgs e)
        {
            OpenForm(new UserMaster());
        }

        private void panelCanReg_Click(object sender, EventArgs e)
        {
            OpenForm(new CandidateMaster());
        }

        private void PanExaMas_Click(object sender, EventArgs e)
        {
            OpenForm(new ExamMaster());
        }

        private void PanGenAnsKey_Click(object sender, EventArgs e)
        {
            OpenForm(new NewExam());
        }

        private void PanExaQueBank_Click(object sender, EventArgs e)
        {
            OpenForm(new QuestionBankGenerater());
        }

        private void PanIntRep_Click(object sender, EventArgs e)
        {
            OpenForm(new InstituteReports());
        }

        private void PanCanRep_Click(object sender, EventArgs e)
        {
            OpenForm(new CandidateReports());
        }

        private void PanExaRep_Click(object sender, EventArgs e)
        {
            OpenForm(new ExamReports());
        }

        private void PanResRep_Click(object sender, EventArgs e)
        {
            OpenForm(new ResultReports());
        }

        private void ribbonMenus_ActiveTabChanged(object sender, EventArgs e)
        {
        }

        private void PanelOrganization_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
                childForm.Dispose();
            }

            // Uses the same special-login check as the Organization menu item before showing
            // system settings.
            Login login = new Login(false);
            if (login.ShowDialog() == DialogResult.OK && login.SpecialLogin)
            {
                showsystemsetting();
            }
        }

        private void PanelActivity_Click(object sender, EventArgs e)
        {
            OpenForm(new ActivityLog());
        }

        private void PanelDatabase_Click(object sender, EventArgs e)
        {
            OpenForm(new MultipleDatabaseConnection());
        }

        private void PanQuePaperRep_Click(object sender, EventArgs e)
        {
            OpenForm(new QuestionPaperReports());
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            // Users with the fixed built-in name, or with organization id zero, skip both the
            // rights filtering and the opening screen. They keep the designer's tab layout but
            // still go through the licence check below.
            if (LogUserName != "Obvitra")
            {
                if (oid != 0)
                {
                    // When the user id is not positive, rights are not applied, but the opening
                    // screen below is still chosen.
                    if (currentUserId > 0)
                    {
                        roleRightManager.LoadRoleRights(currentUserId);
                        var userRights = roleRightManager.GetUserRights();

                        // Each aggregate flag starts false, so a tab stays hidden unless at least
                        // one of its panels is granted. For example, rights holding only "Exam -
                        // Answer Key" with view access show PanGenAnsKey and TabExam, and hide the
                        // Master Entry, Reports and System Setting tabs.
                        bool masterEntryVisible = false;
                        bool ExamMainMenuVisible = false;
                        bool ReportsVisible = false;
                        bool SystemSettingVisible = false;

                        foreach (var roleRight in userRights)
                        {
                            // Any one of the four rights is enough to show the item.
                            bool hasRights = roleRight.ViewRight || roleRight.CreateRight || roleRight.UpdateRight || roleRight.DeleteRight;

                            // Form names must match exactly; unknown names are ignored. If a name
                            // appears twice, the last entry sets the panel's visibility, but the
                            // |= keeps the tab visible if any entry granted it.
                            switch (roleRight.FormName)
                            {
                                // Master Entry

                                case "Master Entry - Demography":
                                    panelConStCt.Visible = hasRights;
                                    masterEntryVisible |= hasRights;
                                    break;
                                case "Master Entry - Institute":
                                    panelInstMas.Visible = hasRights;
                                    masterEntryVisible |= hasRights;
                                    break;
                                case "Master Entry - User":
                                    // The User panel needs administrator status in addition to a
                                    // right.
                                    panelUserMas.Visible = administrator && hasRights; 
                                    masterEntryVisible |= administrator && hasRights;
                                    break;
                                case "Master Entry - Candidate":
                                    panelCanReg.Visible = hasRights;
                                    masterEntryVisible |= hasRights;
                                    break;

                                // Exam section

                                case "Exam - Exams":
                                    PanExaMas.Visible = hasRights;
                                    ExamMainMenuVisible |= hasRights;
                                    break;
                                case "Exam - Answer Key":
                                    PanGenAnsKey.Visible = hasRights;
                                    ExamMainMenuVisible |= hasRights;
                                    break;
                                case "Exam - Question Bank":
                                    PanExaQueBank.Visible = hasRights;
                                    ExamMainMenuVisible |= hasRights;
                                    break;

                                // Other 

                                case "Template Setting":
                                    // Template, Scanning and Result are tabs without panels, so
                                    // their visibility is set directly and no aggregate flag is
                                    // involved.
                                    TabTempSet.Visible = hasRights;
                                    break;
                                case "Scanning":
                                    TabScanOMR.Visible = hasRights;
                                    break;
                                case "Result":
                                    TabResult.Visible = hasRights;
                                    break;

                                // Reports

                                case "Reports - Institute":
                                    PanIntRep.Visible = hasRights;
                                    ReportsVisible |= hasRights;
                                    break;
                                case "Reports - Candidates":
                                    PanCanRep.Visible = hasRights;
                                    ReportsVisible |= hasRights;
                                    break;
                                case "Reports - Exams":
                                    PanExaRep.Visible = hasRights;
                                    ReportsVisible |= hasRights;
                                    break;
                                case "Reports - Results":
                                    PanResRep.Visible = hasRights;
                                    ReportsVisible |= hasRights;
                                    break;
                                case "Reports - Question Paper":
                                    PanQuePaperRep.Visible = hasRights;
                                    ReportsVisible |= hasRights;
                                    break;

                                // System Settings

                                case "System Setting - Organization":
                                    PanelOrganization.Visible = hasRights;
                                    SystemSettingVisible |= hasRights;
                                    break;
                                case "System Setting - Activity Log":
                                    PanelActivity.Visible = hasRights;
                                    SystemSettingVisible |= hasRights;
                                    break;
                                case "System Setting - Database":
                                    PanelDatabase.Visible = hasRights;
                                    SystemSettingVisible |= hasRights;
                                    break;

                            }
                        }

                        // Set tab visibility based on whether any child panel is visible
                        TabMasEnt.Visible = masterEntryVisible;
                        TabExam.Visible = ExamMainMenuVisible;
                        TabReports.Visible = ReportsVisible;
                        TabSysSet.Visible = SystemSettingVisible;
                    }

                    // When rights were not applied, TabScanOMR keeps its designer visibility, so
                    // the Scanning screen opens in that case too.
                    if (TabScanOMR.Visible == true)
                    {
                        // Set the active tab to "TabScanOMR" on load
                        ribbonMenus.ActiveTab = TabScanOMR;
                        OpenForm(new OMR());
                    }
                    else
                    {
                        // Set the active tab to "TabbAbout" on load
                        ribbonMenus.ActiveTab = TabbAbout;
                        OpenForm(new About());

                    }
                }
            }

            // Run license verification asynchronously
            await Task.Run(async () =>
            {
                // Runs on a thread-pool thread, after the opening screen is already shown. A true
                // result leaves everything as it is.
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                    // License key is verified; proceed with application initialization
                }
                else
                {
                    // The flag is set before PerformClick, so it is already true when the button's
                    // click handlers run.
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Exit the application
                    DisposeResources();
                    // The message is shown and resources are released before the exit is
                    // requested.
                    Application.Exit();
                }
            });
        }

        private void termsAndConditionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = "https://www.vendor.example/terms-and-conditions";
            // The page opens through Process.Start. The activity is logged with the user id only
            // after Start returns, so no entry is written if it throws.
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open Terms and Condition Site", "Terms and Condition", LogUserId);
        }

        private void eULAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = "https://www.vendor.example/eula-end-user-liscense-agreement";
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open EULA Site", "EULA", LogUserId);
        }

        private void privacyPolicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = "https://www.vendor.example/privacy-policy";
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open Privacy Policy Site", "Privacy Policy", LogUserId);
        }

        private void PanTermsandcondition_Click(object sender, EventArgs e)
        {
            // Same page and log entry as the matching About menu item.
            string url = "https://www.vendor.example/terms-and-conditions";
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open Terms and Condition Site", "Terms and Condition", LogUserId);
        }

        private void PanEUAL_Click(object sender, EventArgs e)
        {
            string url = "https://www.vendor.example/eula-end-user-liscense-agreement";
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open EULA Site", "EULA", LogUserId);
        }

        private void PanPripo_Click(object sender, EventArgs e)
        {
            string url = "https://www.vendor.example/privacy-policy";
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity("Open Privacy Policy Site", "Privacy Policy", LogUserId);
        }

        private void ribbonMenus_Click(object sender, EventArgs e)
        {
            // The tabs without panels have no panel click events, so the active tab at the time of
            // a ribbon click decides which screen opens.
            if (ribbonMenus.ActiveTab == TabTempSet)
            {
                // Open the appropriate form based on the active tab
                OpenForm(new TemplateSetting());
            }
            else if (ribbonMenus.ActiveTab == TabScanOMR)
            {
                // Open the appropriate form based on the active tab
                OpenForm(new OMR());
            }
             else if (ribbonMenus.ActiveTab == TabResult)
            {
                // Open the appropriate form based on the active tab
                OpenForm(new Result());
            }
            else if (ribbonMenus.ActiveTab == TabExit)
            {
                // Immediately close all child forms
                foreach (Form childForm in this.MdiChildren)
                {
                    // Same order as menuExit_Click: children are closed before asking, so a No
                    // answer leaves the workspace empty.
                    childForm.Close();
                    childForm.Dispose();
                }

                var result = MessageBox.Show("Are you sure you want to exit the application?",
                                    "Confirm Exit",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    DisposeResources();
                    Application.Exit();
                }

            }
            else if (ribbonMenus.ActiveTab == TabHelp)
            {
                // Close all child forms
                foreach (Form childForm in this.MdiChildren)
                {
                    // Children are closed even when the help file turns out to be missing.
                    childForm.Close();
                }

                // Construct the file path (use a relative path if the PDF is in the same directory as the application)
                string helpFileName = "OMR Help Documentations.pdf";
                // BaseDirectory makes the lookup independent of the process's current working
                // directory.
                string helpFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpFileName);

                // Check if the file exists
                if (System.IO.File.Exists(helpFilePath))
                {
                    // Try to launch the file using the default application.
                    // Be aware that System.Diagnostics.Process can throw exceptions.
                    try
                    {
                        System.Diagnostics.Process.Start(helpFilePath);
                        // The log entry is written only when the viewer was started without an
                        // exception.
                        _activityLogger.LogActivity("Open Help Document", "Help", LogUserId);
                    }
                    catch (Exception)
                    {
                        // If there's a problem opening the file (e.g., the PDF app isn't installed),
                        // inform the user with a MessageBox.
                        MessageBox.Show("The default PDF viewer application is not found or could not open the document. Please check your PDF viewer installation.",
                                        "Application Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // The message names the expected file so the user can see what the application
                    // directory should contain.
                    MessageBox.Show("The help document PDF file '" + helpFileName + "' was not found in the application directory.",
                                    "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (ribbonMenus.ActiveTab == TabbAbout)
            {
                OpenForm(new About());
            }
           
            else
            {
                // Immediately close all child forms
                foreach (Form childForm in this.MdiChildren)
                {
                    // Reached for the tabs that hold panels (Master Entry, Exam, Reports and
                    // System Setting), where a click on the ribbon closes and disposes every
                    // child.
                    childForm.Close();
                    childForm.Dispose();
                    DisposeResources();
                }
            }
        }
        private void PanelChangePass_Click(object sender, EventArgs e)
        {
            // Close any child forms.
            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
                childForm.Dispose();
            }

            // Show the Change Password form.
            ChangePassword changePasswordForm = new ChangePassword();
            // ShowDialog opens the form as a modal window outside the MDI workspace, and the
            // workspace stays empty after it closes.
            changePasswordForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit disposing path, while DisposeResources
            // runs on both paths because its flag keeps it from repeating.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            DisposeResources();
            base.Dispose(disposing);
        }
    }
}
