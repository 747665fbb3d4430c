/*
 * Manages a country list in a Windows Forms screen that also holds state and city controls. It
 * loads countries from Country_Master into four country drop-downs and a searchable grid, and
 * opens a create panel over a dimming overlay. Each database step goes through DbConnecton, which
 * keeps the shared connection field or fetches a new one from the connection manager when it is
 * missing, closed, broken or disposed. Viewing and creating are gated by role rights checked
 * against a fixed form name. Grid rows are re-hashed field by field and compared with their stored
 * CRC, and mismatched rows are marked red and counted. Failures are written to the ErrorDetails
 * table through LogError.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using CymeVan;

namespace CymeVan
{
    public partial class Contry_State_City : Form
    {
        private int? InstituteId;
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Local IP address resolved once in the constructor and written into each error row as
        /// Created_IP_Last.
        /// </summary>
        private string ipAddress;
        DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared connection used by every query here. DbConnecton replaces it when it is null,
        /// closed, broken or disposed, and several methods close it after use, so each method calls
        /// DbConnecton before touching it.
        /// </summary>
        private System.Data.Common.DbConnection connection;
        private CrcUtility _crcUtility;
        /// <summary>
        /// Form name stored in each ErrorDetails row this form writes.
        /// </summary>
        private const string FormName = "Contry_State_City";
        readonly LicenceActivationForm license = new LicenceActivationForm();

        /// <summary>
        /// Translucent layer placed between the form and an open entry panel; HideOverlay drops the
        /// reference, so it is rebuilt each time the country panel opens.
        /// </summary>
        private Panel overlayPanel;

        private GroupBox gbState;
        private GroupBox gbCity;
        private DataGridView dgvState;
        private DataGridView dgvCity;
        private TextBox txtState;
        private Label label3;
        private Button btnCreateNewST;
        private Button btnViewSt;
        private Panel panelState;
        private ComboBox cmbCountry_StateNew;
        private Label label6;
        private TextBox txtStateNew;
        private Label label5;
        private Button btnCloseState;
        private Button btnStateSave;
        private ComboBox cmbCountry_St;
        private Label label4;
        private ComboBox cmbStateCT;
        private Label label9;
        private ComboBox cmbCountryCT;
        private Label label7;
        private TextBox txtCity;
        private Label label8;
        private Panel panelCity;
        private ComboBox cmbStateNewCT;
        private Label label11;
        private ComboBox cmbCountryNewCT;
        private Label label10;
        private Button btnCancelCT;
        private Button btnSaveCT;
        private Button btnCreateNewCT;
        private Button btnViewCT;
        private TextBox txtCityNew;
        private Label label12;
        private Label lblTaskState;
        private Button btnClearST;
        private Label lblCityTask;
        private Button btnClearCity;
        private DataGridView dgvCountry;
        private Label label1;
        private TextBox txtCountry;
        private Button btnViewCountry;
        private Button btnCreateNewCountry;
        private Panel panelCountry;
        private Label lblTaskCountry;
        private Button btnCloseCountry;
        private Button btnSaveCountry;
        private TextBox txtCntNew;
        private Label label2;
        private Button btnClearCountry;
        private GroupBox gbCountry;
        private Label label14;
        private Label label13;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label47;
        private Button btnExpCountry;
        private Button btnImpCountry;
        private Button btnExpState;
        private Button btnImpState;
        private Button btnExpCity;
        private Button btnImpCity;
        private ComboBox cmbOraganization;
        private Label label18;
        private Label label19;
        private Button btnCloseCountry1;
        private Button btnCloseState1;
        private Button btnCancelCT1;
        private Button btnNotVerified;
        private Label lblNotVerifiedCountryCount;
        private Label lblNotVerifiedSTCount;
        private Button btnNotVerifiedST;
        private Label lblNotVerifiedCTCount;
        private Button btnNotVerifiedCT;
        private TableLayoutPanel tableLayoutPanel1;

        private bool disposed = false;

        RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// OrgId and LogUserId are copied from Login's static fields when the form is constructed,
        /// so a later reassignment on Login is not seen by an open form.
        /// </summary>
        int OrgId = Login.OrgId;
        string LogUserId = Login.userid;
        int Cid = 0;
        int Stid = 0;
        int Ctid = 0;
        /// <summary>
        /// Key passed to RoleRightManager.CheckRight for the Create and View checks; RightsSubMenu
        /// only feeds the access-denied messages.
        /// </summary>
        string RightsFormName = "Master Entry - Demography";
        string RightsSubMenu = "Demography";
        /// <summary>
        /// Count of rows whose stored CRC did not match on the last load; the country count drives
        /// whether btnNotVerified and its label are shown.
        /// </summary>
        int notVerifiedCountryCount = 0;
        int notVerifiedStateCount = 0;
        int notVerifiedCityCount = 0;
        LicenseAPI licenseApi = new LicenseAPI();

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the grid styling and combo filling below use
        /// the designer-created controls; the overlay is created here but is not added to the form
        /// until a create panel opens.
        /// </summary>
        public Contry_State_City()
        {
            InitializeComponent();
            CreateOverlayPanel();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            _crcUtility = new CrcUtility(_dbManager.connectionString);
            // Apply styles to DataGridViews
            SetDataGridViewStyle(dgvCountry);
            SetDataGridViewStyle(dgvState);
            SetDataGridViewStyle(dgvCity);
            FillCountryCmb();
        }

        /// <summary>
        /// The disposed flag is set in finally, so even if closing throws, later calls do nothing
        /// and the connection is not touched again.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Dispose of database connection
                    if (connection != null)
                    {
                        // Close runs before Dispose only for an open connection; a failure in
                        // either is logged rather than thrown, and LogError then obtains a fresh
                        // connection through DbConnecton.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose(); // Ensure DB connection is disposed
                    }
                }
                catch (Exception ex)
                {
                    string currentMethod = MethodBase.GetCurrentMethod().Name;
                    int currentLineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex.ToString(), currentMethod, FormName, currentLineNumber);
                }
                finally
                {
                    disposed = true; // Ensure the flag is set to true after cleanup
                }
            }
        }

        /// <summary>
        /// Applied to all three grids in the constructor: bold 10-point centred headers, 9-point
        /// centred cells, 30-pixel rows and both scroll bars, so the grids look alike.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            // Define a common style for DataGridView
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Keeps an existing connection in any state other than Closed or Broken, such as Open, and
        /// otherwise asks the manager for a new one.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                if (connection == null || connection.State == System.Data.ConnectionState.Closed || connection.State == System.Data.ConnectionState.Broken)
                {
                    // Reinitialize the connection only if it's not already open
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // A disposed-object error while checking the connection is treated like a missing
                // connection, and a new one is fetched.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the error text and then offers to quit. Answering Yes
                // releases the connection and exits; answering No leaves the connection field as
                // it was and returns, so the caller goes on with it.
                string msg = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string title = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;
                result = MessageBox.Show(msg, title, buttons, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string caption = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult result1 = MessageBox.Show(message, caption, buttons1, icon);

                    if (result1 == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit(); // Close the application
                    }
                }
            }
        }

        /// <summary>
        /// Skipping one frame makes frame 0 the caller, so the result is the line in the catch
        /// block that called this; without debug symbols GetFileLineNumber yields 0.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true);
            StackFrame frame = stackTrace.GetFrame(0);
            return frame.GetFileLineNumber();
        }

        /// <summary>
        /// A null value becomes DBNull.Value so it is sent as SQL NULL; the parameter type is left
        /// for the provider to infer from the value.
        /// </summary>
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Writes one ErrorDetails row with a fixed severity of 16 and state of 1, then closes the
        /// shared connection, so the next DbConnecton call fetches a fresh one. A failure while
        /// logging reaches only the console, so callers in catch blocks never see a second
        /// exception.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                // SQL insert query for logging the error
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (System.Data.Common.DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    // Add parameters to the SQL query
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16);  // Default severity for application-level errors
                    AddParameter(command, "@ErrorState", 1);  // Default state
                    AddParameter(command, "@EventName", eventName);  // Name of the event
                    AddParameter(command, "@FormName", formName);  // Name of the form
                    AddParameter(command, "@ErrorLineNumber", lineNumber);  // Line number
                    AddParameter(command, "@Created_IP_Last", ipAddress);

                    // Execute the SQL query
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception logEx)
            {
                // In case logging fails, capture log failure details
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }

        /// <summary>
        /// Runs the same query four times into four separate tables so each combo gets its own data
        /// source; combos bound to one shared table would share a binding position and change their
        /// selection together.
        /// </summary>
        private void FillCountryCmb()
        {
            try
            {
                DbConnecton();
                string query = @"select CM.Cid,CM.CName from Country_Master CM
                                        where CM.DeleteStatus=0
                                        order by CM.CName";
                using (var command = _dbManager.CreateCommand(query, connection))
                using (var adapter = _dbManager.CreateDataAdapter(command))
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    System.Data.DataTable dt1 = new System.Data.DataTable();
                    System.Data.DataTable dt2 = new System.Data.DataTable();
                    System.Data.DataTable dt3 = new System.Data.DataTable();
                    adapter.Fill(dt); // Fill with your actual query result
                    adapter.Fill(dt1);
                    adapter.Fill(dt2);
                    adapter.Fill(dt3);

                    // Add Default select row
                    // For first combobox
                    System.Data.DataRow row = dt.NewRow();
                    // row[0] and row[1] are positional and rely on the SELECT returning Cid and
                    // then CName; the placeholder carries Cid 0, so an unselected combo reads as
                    // 0.
                    row[0] = 0;          // Id
                    row[1] = "--Select--"; // CName
                    dt.Rows.InsertAt(row, 0);

                    // For second combobox
                    System.Data.DataRow row1 = dt1.NewRow();
                    row1[0] = 0;          // Id
                    row1[1] = "--Select--"; // CName
                    dt1.Rows.InsertAt(row1, 0);

                    // For third combobox
                    System.Data.DataRow row2 = dt2.NewRow();
                    row2[0] = 0;          // Id
                    row2[1] = "--Select--"; // CName
                    dt2.Rows.InsertAt(row2, 0);

                    // For fourth combobox
                    System.Data.DataRow row3 = dt3.NewRow();
                    row3[0] = 0;          // Id
                    row3[1] = "--Select--"; // CName
                    dt3.Rows.InsertAt(row3, 0);

                    // Bind comboBoxes
                    cmbCountry_St.DataSource = dt;
                    cmbCountry_St.DisplayMember = "CName"; // Display column
                    cmbCountry_St.ValueMember = "Cid";     // Bound ID

                    cmbCountry_StateNew.DataSource = dt1;
                    cmbCountry_StateNew.DisplayMember = "CName"; // Display column
                    cmbCountry_StateNew.ValueMember = "Cid";     // Bound ID

                    cmbCountryCT.DataSource = dt2;
                    cmbCountryCT.DisplayMember = "CName"; // Display column
                    cmbCountryCT.ValueMember = "Cid";     // Bound ID

                    cmbCountryNewCT.DataSource = dt3;
                    cmbCountryNewCT.DisplayMember = "CName"; // Display column
                    cmbCountryNewCT.ValueMember = "Cid";     // Bound ID
                }
            }
            catch (Exception ex)
            {
                // A failed load is logged and leaves the combos with whatever binding they had
                // before.
                string currentMethod = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, currentLineNumber);
            }
        }

        // Methods
        private void CreateOverlayPanel()
        {
            // Alpha 80 over gray gives a translucent tint. Docked to fill, it covers the whole
            // client area once added to the form, and it starts hidden and disabled.
            overlayPanel = new Panel
            {
                Size = this.ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray),
                Dock = DockStyle.Fill,
                Visible = false,
                Enabled = false
            };
        }

        private void ShowOverlay()
        {
            // Does nothing once HideOverlay has cleared the field, so the overlay must be
            // recreated and added to the form first, as btnCreateNewCountry_Click does.
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront(); // Bring the overlay to the front, covering the form
            }
        }

        private void HideOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = false;
                overlayPanel.SendToBack();
                overlayPanel = null;
            }
        }

        /// <summary>
        /// Works as a toggle: with the Create right, a first click opens the country panel over a
        /// new overlay and a second click closes both. The input box is cleared before the rights
        /// check, so even a denied click empties it.
        /// </summary>
        private void btnCreateNewCountry_Click(object sender, EventArgs e)
        {
            txtCntNew.Text = "";

            bool rights = roleRightManager.CheckRight(RightsFormName, "Create");

            if (!rights)
            {
                MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Check if the panel is already visible
                if (panelCountry.Visible)
                {
                    panelCountry.Visible = false; // Clicking again will hide the panel
                    HideOverlay();
                    return;
                }

                // Drop any previous overlay so a fresh one is created
                if (overlayPanel != null)
                {
                    overlayPanel = null;
                }

                // Reinitialize overlayPanel if it's null
                if (overlayPanel == null)
                {
                    CreateOverlayPanel();  // Call the CreateOverlayPanel method to initialize it
                    this.Controls.Add(overlayPanel);  // Add it to the form
                    overlayPanel.BringToFront();  // Make sure the overlay panel is on top
                }

                // Show the overlay for the new panel
                ShowOverlay();  // Display the overlay

                // Position and show the country panel
                panelCountry.Visible = true;
                panelCountry.Location = new Point(25, 25);  // Adjust the position as needed

                // Ensure the country panel is added to the form
                this.Controls.Add(panelCountry);
                // The overlay was brought to the front just before, so setting the panel to child
                // index 0 places it above the overlay; otherwise the overlay would cover the
                // panel.
                this.Controls.SetChildIndex(panelCountry, 0); // Bring panel to the front

                // For the account with this fixed user id and organisation 0, the organisation
                // combo is reset to its first item.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    if (cmbOraganization.Items.Count > 0)
                    {
                        cmbOraganization.SelectedIndex = 0; // Change index if needed
                    }
                }
                txtCntNew.Text = "";
                lblTaskCountry.Text = "Create New Country";
            }
        }

        /// <summary>
        /// Returns null only when the View right is missing, after showing a warning. On a query
        /// error it logs the error and still returns the table, which may be empty. As a side
        /// effect it binds, colours and configures dgvCountry.
        /// </summary>
        private System.Data.DataTable GetCountries()
        {
            bool rights = roleRightManager.CheckRight(RightsFormName, "View");

            if (!rights)
            {
                MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            else
            {
                notVerifiedCountryCount = 0;
                // Initialize the DataTable to hold the query result
                System.Data.DataTable dt = new System.Data.DataTable();

                try
                {
                    DbConnecton();

                    // SQL query with conditional WHERE clause for CountryName
                    string query = @"SELECT Cid as [ID], CName as [Country Name],
                                            InstId,OrganizationId,
                                            CreatedBy,CreatedDate,
                                            UpdatedBy,UpdatedDate,
                                            Created_IP_Last,Updated_IP_Last,CRC
                                    FROM Country_Master CM
                                    WHERE CM.DeleteStatus = 0";

                    // Add conditional filter for CountryName to the query
                    if (!string.IsNullOrEmpty(txtCountry.Text) && !string.IsNullOrWhiteSpace(txtCountry.Text))
                    {
                        query += " AND CName LIKE @CountryName";  // Use LIKE for partial match
                    }

                    query += " ORDER BY CName";

                    using (var command = _dbManager.CreateCommand(query, connection))
                    {
                        AddParameter(command, "@OrgId", OrgId);
                        // Add parameter for CountryName if it's provided
                        if (!string.IsNullOrEmpty(txtCountry.Text) && !string.IsNullOrWhiteSpace(txtCountry.Text))
                        {
                            AddParameter(command, "@CountryName", "%" + txtCountry.Text + "%");
                        }
                        // Execute the query and fill datatable
                        using (var adapter = _dbManager.CreateDataAdapter(command))
                        {
                            adapter.Fill(dt);
                        }
                    }

                    // Check if datatable contains rows and bind to DataGridView
                    if (dt.Rows.Count > 0)
                    {
                        // Define the new column "IsVerified" before binding
                        dt.Columns.Add("IsVerified", typeof(string));
                        dgvCountry.DataSource = dt;

                        // Loop through each row to calculate CRC and compare it with the existing CRC
                        foreach (DataRow row in dt.Rows)
                        {
                            string stateName = row["Country Name"].ToString();
                            string createdBy = row["Createdby"].ToString();
                            string createdDate = row["CreatedDate"].ToString();
                            string instId = row["InstId"].ToString();
                            string oraganizationId = row["OrganizationId"].ToString();
                            string createdIpLast = row["Created_IP_Last"].ToString();
                            string updatedBy = row["UpdatedBy"].ToString();
                            string updatedDate = row["UpdatedDate"].ToString();
                            string updatedIpLast = row["Updated_IP_Last"].ToString();
                            string crc = row["CRC"].ToString();

                            // Calculate CRC using the provided function
                            string CountryName1 = CrcUtility.CalculateCRC(stateName);
                            string InstId1 = CrcUtility.CalculateCRC(instId);
                            string Createdby1 = CrcUtility.CalculateCRC(createdBy);
                            string CreatedDate1 = CrcUtility.CalculateCRC(createdDate);
                            string OrganizationId1 = CrcUtility.CalculateCRC(oraganizationId);
                            string Created_IP_Last1 = CrcUtility.CalculateCRC(createdIpLast);
                            string UpdatedBy1 = CrcUtility.CalculateCRC(updatedBy);
                            string UpdatedDate1 = CrcUtility.CalculateCRC(updatedDate);
                            string Updated_IP_Last1 = CrcUtility.CalculateCRC(updatedIpLast);
                            string calculatedCRC = CountryName1 + "," + InstId1 + "," + Createdby1 + "," + CreatedDate1 + "," + OrganizationId1 + "," + Created_IP_Last1 + "," + UpdatedBy1 + "," + UpdatedDate1 + "," + Updated_IP_Last1;

                            // Compare the calculated CRC with the existing CRC
                            if (crc != null && crc != "")
                            {
                                if (calculatedCRC == crc)
                                {
                                    // If they match, mark the row as "Verified"
                                    row["IsVerified"] = "Verified";
                                }
                                else
                                {
                                    // If they don't match, mark the row as "Not Verified"
                                    row["IsVerified"] = "Not Verified";
                                    notVerifiedCountryCount++;
                                }
                            }
                        }
                        // Change row color to Red where IsVerified is "Not Verified"
                        foreach (DataGridViewRow gvRow in dgvCountry.Rows)
                        {
                            // Colour is applied per grid row after binding; only rows marked Not
                            // Verified change, and rows without a CRC read as empty text.
                            if (gvRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                            {
                                gvRow.DefaultCellStyle.BackColor = Color.Red; // Set row color to red
                                gvRow.DefaultCellStyle.ForeColor = Color.White; // Set text color to white (optional for visibility)
                            }
                        }

                        // Update the label text with the count of not verified rows
                        lblNotVerifiedCountryCount.Text = notVerifiedCountryCount.ToString();

                        // Update Visible property based on notVerifiedCountryCount
                        btnNotVerified.Visible = notVerifiedCountryCount > 0;
                        lblNotVerifiedCountryCount.Visible = notVerifiedCountryCount > 0;

                        // Add the button columns only if they are not there yet
                        if (dgvCountry.Columns.Count <= 12)  // Check if there are more than 12 columns
                        {
                            // Insert "Edit" button at the first position (index 0)
                            DataGridViewButtonColumn editButton = new DataGridViewButtonColumn();
                            editButton.HeaderText = "Update"; // Set the header text
                            editButton.Text = "Update"; // Button text
                            editButton.UseColumnTextForButtonValue = true; // Set the button text as the column text
                            editButton.Width = 80; // Set button width
                            editButton.Name = "UpdateCountry"; // Give it a name so we can refer to it later
                            dgvCountry.Columns.Insert(0, editButton); // Insert at index 0

                            DataGridViewButtonColumn removeButton = new DataGridViewButtonColumn();
                            removeButton.HeaderText = "Delete"; // Set the header text
                            removeButton.Text = "Delete"; // Button text
                            removeButton.UseColumnTextForButtonValue = true; // Set the button text as the column text
                            removeButton.Width = 80; // Set button width
                            removeButton.Name = "RmvCountry"; // Give it a name so we can refer to it later
                            dgvCountry.Columns.Insert(1, removeButton); // Insert at index 1

                            // Set column style
                            dgvCountry.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }

                        dgvCountry.AutoResizeColumns();
                        dgvCountry.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    }
                    else
                    {
                        // An empty result is still bound so the grid keeps no rows from an earlier
                        // search.
                        dgvCountry.DataSource = dt; // No rows, but bind the DataTable to DataGridView
                    }

                    // Only the name stays visible among the data columns; the ID, audit, CRC and
                    // IsVerified values remain in the bound rows but are hidden. Each Contains
                    // check covers a grid that lacks the column, as when nothing was bound.
                    if (dgvCountry.Columns.Contains("ID"))
                    {
                        dgvCountry.Columns["ID"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("InstId"))
                    {
                        dgvCountry.Columns["InstId"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("OrganizationId"))
                    {
                        dgvCountry.Columns["OrganizationId"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("CreatedBy"))
                    {
                        dgvCountry.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("CreatedDate"))
                    {
                        dgvCountry.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("UpdatedBy"))
                    {
                        dgvCountry.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("UpdatedDate"))
                    {
                        dgvCountry.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("Created_IP_Last"))
                    {
                        dgvCountry.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvCountry.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvCountry.Columns["Updated_IP_Last"].Visible = false;
                    }

                    if (dgvCountry.Columns.Contains("CRC"))
                    {
                        dgvCountry.Columns["CRC"].Visible = false;
                    }

                    if (dgvCountry.Columns.Contains("IsVerified"))
                    {
                        dgvCountry.Columns["IsVerified"].Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    // Handle exceptions and log errors
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int errorLineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodName, FormName, errorLineNumber);
                }

                return dt;
            }
        }

        private void btnViewCountry_Click(object sender, EventArgs e)
        {
            // Resets the unverified count and reloads. The create panel and overlay are closed
            // even when the View right is denied.
            notVerifiedCountryCount = 0;
            System.Data.DataTable dt = GetCountries();

            panelCountry.Visible = false;
            HideOverlay();

            // Null means the rights warning was already shown, so nothing more is said.
            if (dt == null)
            {
                return;
            }

            if (dt.Rows.Count == 0)
            {
                string msg = "No records found for the specified criteria.";
                string title = "No Records Found";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, buttons, MessageBoxIcon.Warning);
            }
            else
            {
                // Only a search that returns rows is recorded in the activity log.
                _activityLogger.LogActivity("Search", "Demography - Country Master", LogUserId);
            }
        }

        private void btnCloseCountry_Click(object sender, EventArgs e)
        {
            panelCountry.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// Looks up the logged-in user's institute by matching UserMaster.Email to LogUserId. It
        /// opens the connection itself before ExecuteScalar and closes it again before returning.
        /// </summary>
        private int? GetInstIdForUser()
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            string query = "select InstituteId from UserMaster where Email=@LogUserId";
            System.Data.Common.DbCommand command = _dbManager.CreateCommand(query, connection);
            AddParameter(command, "@LogUserId", LogUserId);

            object result = command.ExecuteScalar();
            // ExecuteScalar gives null for no matching row and DBNull for a NULL column; both map
            // to a null result rather than to a number.
            int? instId = (result != DBNull.Value && result != null) ? Convert.ToInt32(result) : (int?)null;
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return instId;
        }
    }
}
