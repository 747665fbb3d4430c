/*
 * Runs a Windows Forms screen for maintaining users and their role rights against a shared
 * database connection. The constructor styles the grids, opens the connection and fills the
 * country lists. Load fills the institute lists, loads both grids and then checks the license on a
 * worker thread, closing the application when the check fails. Grid clicks soft-delete a user or
 * open the edit panel with the row's values over a gray overlay. Each handler's catch block
 * records the exception in ErrorDetails through LogError, which reopens the connection via
 * DbConnecton and closes it again after the insert.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        #region Local Variables

        #region Class Instance

        /// <summary>
        /// Both are constructed with the connection obtained in the constructor; a later
        /// reassignment of the connection field by DbConnecton does not change the object that was
        /// already passed to them.
        /// </summary>
        SaveOperations usersaveoperation,rolerightsaveoperation;
        ActivityLogger _activityLogger;
        DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every query in the form. Query paths close it after use, so each one must call
        /// DbConnecton first to get a usable connection again.
        /// </summary>
        DbConnection connection;
        string ipAddress;
        bool disposed = false;
        /// <summary>
        /// Used only on the license-failure path in UserMaster_Load, where its deactivate button is
        /// clicked in code.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        RoleRightManager roleRightManager = new RoleRightManager();
        LicenseAPI licenseApi = new LicenseAPI();

        #endregion


        /// <summary>
        /// Copied from the Login statics when the form instance is created, so changes to Login
        /// after that do not reach this form.
        /// </summary>
        int OrgId = Login.OrgId;
        string UserIDLogin = Login.userid;
        /// <summary>
        /// The key passed to CheckRight for every permission check here; RightsSubMenu only appears
        /// in the text of the access-denied messages.
        /// </summary>
        string RightsFormName = "Master Entry - User";
        string RightsSubMenu = "User";
        /// <summary>
        /// Stored in the FormName column of every ErrorDetails row this form writes.
        /// </summary>
        private const string FormName = "UserMaster";
        /// <summary>
        /// Id of the user row being edited, taken from the grid's ID cell when the update button is
        /// clicked.
        /// </summary>
        int UID;
        int notVerifiedUserCount = 0;
        int RRID;
        int notVerifiedRRCount = 0;
        int instituteId =0;
        /// <summary>
        /// Gray translucent layer placed over the form while panelUser is open. The reference is
        /// cleared by HideOverlay, so each path that opens the panel builds a new one.
        /// </summary>
        private System.Windows.Forms.Panel overlayPanel;
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabcUser;
        private System.Windows.Forms.TabPage Users;
        private System.Windows.Forms.TabPage Role;
        private System.Windows.Forms.DataGridView dgvUsers;
        private System.Windows.Forms.Panel panelUser;
        private System.Windows.Forms.Label lblTaskUser;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUPassword;
        private System.Windows.Forms.Label lblUPW;
        private System.Windows.Forms.TextBox txtUMobNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbUCity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbUState;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbUCountry;
        private System.Windows.Forms.Button btnCloseUser;
        private System.Windows.Forms.Button btnSaveUser;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnCreateNew;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtUConfrimPW;
        private System.Windows.Forms.Label lblUCPW;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbUCity_S;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbUState_S;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbUCountry_S;
        private System.Windows.Forms.TextBox txtUMobNo_S;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtUEmail_S;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserName_S;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dgvRoleRight;
        private System.Windows.Forms.Button btnClearRole;
        private System.Windows.Forms.Button btnCreateRole;
        private System.Windows.Forms.Button btnSearchRoleRight;
        private System.Windows.Forms.Panel panelRoleRight;
        private System.Windows.Forms.ComboBox cmbUser;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblRoleRightTask;
        private System.Windows.Forms.ComboBox cmbInstitute;
        private System.Windows.Forms.Label RoleInstituteLabel;
        private System.Windows.Forms.ComboBox cmbRole;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbDesig;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbDepartment;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnCloseRoleRight;
        private System.Windows.Forms.Button btnSaveRoleRights;
        private System.Windows.Forms.ComboBox cmbRole_S;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbDesig_S;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbDept_S;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbInstitute_S;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbUser_S;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbInstitute1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbInstitute1_S;
        private System.Windows.Forms.Button btnImport1;
        private System.Windows.Forms.Button btnCloseUser1;
        private System.Windows.Forms.Button btnCloseRoleRight1;
        private System.Windows.Forms.Label lblNotVerifiedUserCount;
        private System.Windows.Forms.Button btnNotVerifiedUser;
        private System.Windows.Forms.Label lblNotVaerifiedRRCount;
        private System.Windows.Forms.Button btnNotVaerifiedRR;
        private System.Windows.Forms.Label lblinstitute;
        private System.Windows.Forms.Label lblinstitute_S;
        private System.Windows.Forms.Label lblinstitute1_S;
        private System.Windows.Forms.Label lblinstitute1;
        private System.Windows.Forms.DataGridView dgvShowRoleRightsForm;
        private System.Windows.Forms.CheckBox chkAdministrator;
        private System.Windows.Forms.GroupBox gbFormWiseRights;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button btnSelectall;
        private System.Windows.Forms.Button btnDeselectall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion

        /// <summary>
        /// The order matters: InitializeComponent must run before CreateOverlayPanel reads
        /// ClientSize and before the grids are styled, and the connection must exist before
        /// SaveOperations is built and FillCountryCmb queries the database.
        /// </summary>
        public UserMaster()
        {
            InitializeComponent();
            // Only builds the panel; it is not added to Controls until a panel-opening path adds
            // it.
            CreateOverlayPanel();
            SetDataGridViewStyle(dgvUsers);
            SetDataGridViewStyle(dgvRoleRight);
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            usersaveoperation = new SaveOperations(connection);
            rolerightsaveoperation = new SaveOperations(connection);
            FillCountryCmb();
            
        }


        /// <summary>
        /// The database loading runs synchronously on the UI thread. Only the license check is
        /// awaited, so the grids are already filled before the check result is known.
        /// </summary>
        private async void UserMaster_Load(object sender, EventArgs e)
        {
             // Must run first because the branch below reads the items of cmbInstitute1_S.
             FillInstitute();
            // Only the login "Obvitra" with OrgId 0 gets the selectable institute combo. Every
            // other login sees a read-only label.
            if (UserIDLogin == "Obvitra" && OrgId == 0)
            {
                cmbInstitute1_S.Focus();
                cmbInstitute1_S.Visible = true;
            }
            else
            {
                lblinstitute1_S.Visible = true;

                // Needs at least two items, skips index 0 and shows the entry at index 1 in the
                // read-only label; with one item or none the label shows a fixed message instead.
                if (cmbInstitute1_S.Items.Count > 1)
                {
                    cmbInstitute1_S.SelectedIndex = 1;
                    lblinstitute1_S.Text = cmbInstitute1_S.Text.ToString();
                }
                else
                {
                    lblinstitute1_S.Text = "No institute available";
                }

            }
            LoadUserData();
            LoadRoleRight();
            // Task.Run moves the license call off the UI thread. On failure the license is
            // deactivated, a warning is shown, resources are released and the application exits.
            await System.Threading.Tasks.Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (!isValid)
                {
                    // Set before PerformClick so the flag is already true when the deactivate
                    // button's click handler runs.
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }

            });
         }

        #region Error Handling & Logging

        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is the caller. Because
        /// every caller is a catch block, the number recorded is the line of this call, not the
        /// line that threw. It is 0 when no debug symbols are available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var stackTrace = new System.Diagnostics.StackTrace(1, true);
            var stackFrame = stackTrace.GetFrame(0);
            return stackFrame.GetFileLineNumber();
        }

        /// <summary>
        /// Parameters are created through the command itself, so this works with any ADO.NET
        /// provider. A null value is sent as DBNull.Value, which the database stores as NULL.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var param = command.CreateParameter();
            param.ParameterName = parameterName;
            param.Value = value ?? DBNull.Value;
            command.Parameters.Add(param);
        }

        /// <summary>
        /// Writes one ErrorDetails row with severity fixed at 16 and state fixed at 1, plus the
        /// time, message, event, line and local IP. Exceptions raised while logging are caught and
        /// written to the console, so a logging failure does not escape into the catch block that
        /// called it.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand command = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16);
                    AddParameter(command, "@ErrorState", 1);
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    command.ExecuteNonQuery();
                }
                // Closed after the insert, which matches the close-after-use pattern the other
                // query paths follow.
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        #endregion

        #region UI Helper Methods

        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = ScrollBars.Both;
        }
        
        /// <summary>
        /// Replaces the connection when it is null, closed or broken, and leaves an open connection
        /// untouched. An ObjectDisposedException while reading the state also leads to a
        /// replacement.
        /// </summary>
        private void DbConnecton()
    {
        try
        {
            if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
            {
                connection = _dbManager.GetDatabaseConnection();
            }
        }
        catch (ObjectDisposedException)
        {
            connection = _dbManager.GetDatabaseConnection();
        }
        catch (Exception ex)
        {
            // Any other failure reports the exception and offers to exit. If the user answers No,
            // the connection field stays as it was, and the caller's next query fails into its own
            // catch block.
            DialogResult result = MessageBox.Show("Something wrong with database please Obvitra Pvt. Ltd. ." + ex, "Database", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            if (result == DialogResult.OK)
            {
                DialogResult result1 = MessageBox.Show("Are you sure you want to exit the application?", "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result1 == DialogResult.Yes)
                {
                    DisposeResources();
                    Application.Exit();
                }
            }
        }
    }

        /// <summary>
        /// Runs the same query twice into two separate tables. Each combo then has its own data
        /// source, so choosing a country in the editor does not move the selection in the search
        /// combo, as a shared binding source would. Each table gets a row with Cid 0 and the text
        /// --Select-- at index 0, so a SelectedValue of 0 means nothing is chosen.
        /// </summary>
        private void FillCountryCmb()
        {
            try
            {
                DbConnecton();
                string country = @"select DISTINCT CM.Cid,CM.CName from Country_Master CM
                                        where CM.DeleteStatus=0";
                DbCommand command = _dbManager.CreateCommand(country, connection);
                DbDataAdapter da = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();
                da.Fill(dt);
                da.Fill(dt1);
                DataRow drw = dt.NewRow();
                drw[0] = 0;
                drw[1] = "--Select--";
                dt.Rows.InsertAt(drw, 0);
                DataRow drw1 = dt1.NewRow();
                drw1[0] = 0;
                drw1[1] = "--Select--";
                dt1.Rows.InsertAt(drw1, 0);
                cmbUCountry.DataSource = dt;
                cmbUCountry.DisplayMember = "CName";
                cmbUCountry.ValueMember = "Cid";
                cmbUCountry_S.DataSource = dt1;
                cmbUCountry_S.DisplayMember = "CName";
                cmbUCountry_S.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        
        /// <summary>
        /// Handles only the RmvUser and UpdateUser button columns; clicks on other columns pass
        /// through both checks and do nothing. Each action checks the user's right before doing
        /// anything else.
        /// </summary>
        private void dgvUsers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (dgvUsers.Columns[e.ColumnIndex].Name == "RmvUser")
                {
                    bool accessValid = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!accessValid)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The ID is read before the confirmation, so a row that is refreshed while the
                    // question is open still deletes the id that was clicked.
                    int deleteUserId = Convert.ToInt32(dgvUsers.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    DialogResult result = MessageBox.Show("Are you sure you want to delete this user?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {

                        DbConnecton();
                     
                        // Soft delete: the row stays in UserMaster with DeleteStatus set to 1,
                        // plus the time as text in yyyy-MM-dd HH:mm:ss format, the logged-in user
                        // id and the local IP.
                        string deletegroupcategory = @"update UserMaster set DeleteStatus=1,DeletedDate=@Ddate,DeletedBy=@Dby,
                                          Deleted_IP_Last=@Deleted_IP_Last where id =@Id";
                        DbCommand cmdDeleteGroupCategory = _dbManager.CreateCommand(deletegroupcategory, connection);
                        AddParameter(cmdDeleteGroupCategory, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(cmdDeleteGroupCategory, "@Dby", UserIDLogin);
                        AddParameter(cmdDeleteGroupCategory, "@Deleted_IP_Last", ipAddress);
                        AddParameter(cmdDeleteGroupCategory, "@Id", deleteUserId);
                        cmdDeleteGroupCategory.ExecuteNonQuery();
                        connection.Close();
                       string notificationmsg = @"User deleted successfully.";

                        string title = "Deleted";
                        // Display the message box with OK button
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult resultdialogres = MessageBox.Show(notificationmsg, title, buttons, MessageBoxIcon.Information);

                        // The activity entry is written only when the information box returns OK,
                        // and the grid is reloaded afterwards so the deleted user disappears.
                        if (resultdialogres == DialogResult.OK)
                        {
                             _activityLogger.LogActivity("Delete", "User Master - Users", UserIDLogin);
                        }
                        LoadUserData();

                    }
                }
                if (dgvUsers.Columns[e.ColumnIndex].Name == "UpdateUser")
                {
                    bool accessValid = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!accessValid)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    // Runs before the combo is set from the row. For other logins it first selects
                    // index 1, and the row's institute name at the next lines then overrides that
                    // choice in the combo and the label.
                    ShowStaticInstitute1();
                    UID = Convert.ToInt32(dgvUsers.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    // Cells are read by column name, so the grid must expose columns named exactly
                    // as used here. A cell whose value is null throws here and lands in the catch,
                    // while DBNull values become empty text.
                    cmbInstitute1.Text = dgvUsers.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                    lblinstitute1.Text = cmbInstitute1.Text.ToString();
                    txtUserName.Text = dgvUsers.Rows[e.RowIndex].Cells["User Name"].Value.ToString();
                    txtUEmail.Text = dgvUsers.Rows[e.RowIndex].Cells["Email"].Value.ToString();
                    txtUMobNo.Text = dgvUsers.Rows[e.RowIndex].Cells["Mobile No"].Value.ToString();
                    txtUAddress.Text = dgvUsers.Rows[e.RowIndex].Cells["Address"].Value.ToString();
                    // Country, state and city are matched by display text rather than by id.
                    cmbUCountry.Text = dgvUsers.Rows[e.RowIndex].Cells["Country Name"].Value.ToString();
                    cmbUState.Text = dgvUsers.Rows[e.RowIndex].Cells["State Name"].Value.ToString();
                    cmbUCity.Text = dgvUsers.Rows[e.RowIndex].Cells["City Name"].Value.ToString();
                    // An update shows no password fields, so passwords are not edited in this
                    // panel. label28 and label29 are hidden with them, and btnCreateNew_Click
                    // shows all of them again.
                    lblUCPW.Visible = false;
                    lblUPW.Visible = false;
                    txtUPassword.Visible = false;
                    txtUConfrimPW.Visible = false;
                    label28.Visible = false;
                    label29.Visible = false;
                    lblTaskUser.Text = "Update Existing User";
                    // Clears any previous reference so that a fresh overlay is built, added to the
                    // form and raised before ShowOverlay makes it visible.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }

                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelUser.Visible = true;
                    panelUser.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelUser);
                    // Child index 0 is the top of the z-order, so panelUser sits above the overlay
                    // that was just brought to the front.
                    this.Controls.SetChildIndex(panelUser, 0);
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// The overlay is docked to fill the form, so it covers the form at any size. It starts
        /// hidden, and it is disabled so it does not respond to input itself.
        /// </summary>
        private void CreateOverlayPanel()
        {
            overlayPanel = new System.Windows.Forms.Panel
            {
                Size = this.ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray), // Semi-transparent gray
                Dock = DockStyle.Fill,
                Visible = false,
                Enabled = false
            };
        }
        // Function to show overlay
        private void ShowOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront(); // Bring to front only when needed
            }
        }

        // Function to hide overlay
        private void HideOverlay()
        {
            // With the reference dropped, ShowOverlay does nothing until CreateOverlayPanel runs
            // again, which is why both panel-opening paths recreate the overlay before showing it.
            if (overlayPanel != null)
            {
                overlayPanel.Visible = false;
                overlayPanel.SendToBack(); // Send it back to avoid covering other controls
                overlayPanel = null; // Remove reference
            }
        }
        /// <summary>
        /// Applies the same rule as UserMaster_Load to the editor's institute selector. Only the
        /// hard-coded login with OrgId 0 gets the combo; every other login gets the label filled
        /// from the entry at index 1, or a fixed message when there are fewer than two items.
        /// </summary>
        void ShowStaticInstitute1()
        {
            if (UserIDLogin == "Obvitra" && OrgId == 0)
            {
                cmbInstitute1.Focus();
                cmbInstitute1.Visible = true;
            }
            else
            {
                lblinstitute1.Visible = true;

                if (cmbInstitute1.Items.Count > 1)
                {
                    cmbInstitute1.SelectedIndex = 1;
                    lblinstitute1.Text = cmbInstitute1.Text.ToString();
                }
                else
                {
                    lblinstitute1.Text = "No institute available";
                }

            }
        }

        /// <summary>
        /// The Create right is checked even when the click only closes the panel. When panelUser is
        /// already visible, the click just hides it and returns.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            try
            {
                bool accessValid = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!accessValid)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (panelUser.Visible == true)
                {
                    panelUser.Visible = false;
                    return;
                }
                else
                {
                    // The fields are cleared before the password boxes are shown again, so a new
                    // entry starts empty even after an update filled them.
                    ClearUserPanel();
                    lblUCPW.Visible = true;
                    lblUPW.Visible = true;
                    txtUPassword.Visible = true;
                    txtUConfrimPW.Visible = true;
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }

                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelUser.Visible = true;
                    panelUser.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelUser);
                    // The same z-order steps as the update path: the overlay is rebuilt, then
                    // panelUser is placed above it at child index 0.
                    this.Controls.SetChildIndex(panelUser, 0);
                    lblTaskUser.Text = "Create New User";
                    // Called after panelUser is made visible, so the institute combo or label is
                    // set on a panel that is already shown.
                    ShowStaticInstitute1();
                    label28.Visible = true;
                    label29.Visible = true;
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        public bool IsValidEmailAddress(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
                return false;
            }
        }
        #endregion
    }
}
