/*
 * Shows and maintains organization records. The top text boxes show the logged-in organization,
 * the grid lists rows from Organization_Details, and a hidden panel serves as the editor for both
 * create and update. Loading fills the text boxes before the grid, because every grid row copies
 * its license text from those boxes, and then checks the license in the background, exiting the
 * application if the check fails. Each grid row is verified by recomputing CRCs of eleven fields
 * and comparing their comma-joined string with the stored CRC column; mismatches are counted,
 * painted red and can be filtered. Create, update and soft delete write that same CRC layout back,
 * all through one shared connection field that DbConnecton refreshes and that each caller closes
 * after its statement; failures are logged to an ErrorDetails table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class SystemSetting : Form
    {
        /// <summary>
        /// Checks the current user's Create, View, Update and Delete rights against RightsFormName
        /// before the matching action runs.
        /// </summary>
        private RoleRightManager roleRightManager = new RoleRightManager();
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Local IP address, read once in the constructor. It is written into error rows and into
        /// the Created, Updated and Deleted IP columns, and on save it also becomes one of the CRC
        /// inputs.
        /// </summary>
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Single connection shared by every query in the form. DbConnecton replaces it when it is
        /// null, Closed or Broken, and each caller closes it after its statement, so the next call
        /// starts with a new connection from _dbManager.
        /// </summary>
        private System.Data.Common.DbConnection connection;
        /// <summary>
        /// Dimming layer shown behind the editor panel. A new one is created each time the editor
        /// opens, and HideOverlay sets the field to null.
        /// </summary>
        private Panel overlayPanel;

        /// <summary>
        /// Set once DisposeResources has run, even when closing the connection threw. A second
        /// call, from Dispose or from an exit path, then does nothing.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Organization id copied when the form is constructed. GetCurrentOrg uses this copy, while
        /// GetOrganization reads Login.OrgId directly.
        /// </summary>
        private int OrgLogid = Login.OrgId;
        /// <summary>
        /// User id written as CreatedBy, UpdatedBy and DeletedBy, and passed to every activity log
        /// entry.
        /// </summary>
        private string LogUserEmail = Login.userid;

        private LicenseAPI licenseApi = new LicenseAPI();

        /// <summary>
        /// Oid of the row whose Update button was last clicked. In update mode, btnOrgSave_Click
        /// uses it both to read the old audit fields and as the target of the UPDATE.
        /// </summary>
        private int OrgID;
        /// <summary>
        /// Key passed to CheckRight for every rights check; RightsSubMenu only appears in the
        /// access-denied messages.
        /// </summary>
        private string RightsFormName = "System Setting - Organization";
        private string RightsSubMenu = "Organization";

        /// <summary>
        /// Number of rows whose stored CRC did not match. Each GetOrganization call rebuilds it
        /// from zero, and it is shown in lblNotVerifiedOrgCount.
        /// </summary>
        private int notVerifiedOrgCount = 0;

        /// <summary>
        /// Form name written into each ErrorDetails row by LogError.
        /// </summary>
        private const string FormName = "SystemSetting";
        /// <summary>
        /// Activation form kept here only so the failed-license path in SystemSetting_Load can
        /// press its deactivate button.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();

        /// <summary>
        /// InitializeComponent must run first, because the overlay size and the grid styling use
        /// the designer's controls. The connection is requested here, but no query runs until the
        /// Load event.
        /// </summary>
        public SystemSetting()
        {
            InitializeComponent();
            CreateOverlayPanel();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();

            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();

            // Replaces the designer's 8.25 pt header and cell fonts with 10 pt bold headers and 9
            // pt cells, and sets 30-pixel rows.
            SetDataGridViewStyle(dgvOrgDetails);
        }

        /// <summary>
        /// Shows the placeholder in gray inside the box itself, so Text holds the watermark until
        /// the user types. Focusing clears the box only when Text equals the watermark exactly;
        /// leaving it restores the watermark when the box is blank or whitespace.
        /// </summary>
        private void SetWatermark(TextBox textBox, string watermark)
        {
            textBox.Text = watermark;
            textBox.ForeColor = Color.Gray;

            textBox.GotFocus += (s, e) =>
            {
                if (textBox.Text == watermark)
                {
                    textBox.Text = "";
                    textBox.ForeColor = Color.Black;
                }
            };
            textBox.LostFocus += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(textBox.Text))
                {
                    textBox.Text = watermark;
                    textBox.ForeColor = Color.Gray;
                }
            };
            // Covers a box emptied from code while another control has focus, a case neither focus
            // handler would see. A box that is focused and being edited is left blank.
            textBox.TextChanged += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(textBox.Text) && !textBox.Focused)
                {
                    textBox.Text = watermark;
                    textBox.ForeColor = Color.Gray;
                }
            };
        }

        /// <summary>
        /// Closes and disposes the shared connection once. It runs from the designer's Dispose and
        /// before Application.Exit on the license and database failure paths. Errors go to LogError
        /// instead of being thrown, so disposal of the form carries on.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        // Close is called only on an open connection; Dispose follows in either
                        // case.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex?.ToString(), methodName, FormName, lineNumber);
                }
                finally
                {
                    // Kept in finally so a failed close still marks the form as disposed and is
                    // not retried.
                    disposed = true;
                }
            }
        }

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
        /// Skipping one frame with file info makes frame 0 the calling method, so the result is the
        /// line of the call inside the caller's catch block. It is 0 when no line information is
        /// available, for example without debug symbols.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var stackTrace = new System.Diagnostics.StackTrace(1, true);
            var stackFrame = stackTrace.GetFrame(0);
            return stackFrame.GetFileLineNumber();
        }

        /// <summary>
        /// A C# null becomes DBNull.Value, so a missing value is stored as SQL NULL; an empty
        /// string is passed unchanged.
        /// </summary>
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Writes one ErrorDetails row with the current time, a fixed severity of 16 and state of
        /// 1, and the local IP. It uses the shared connection and closes it afterwards. A caller
        /// whose query failed while the connection was open therefore has that connection closed
        /// here. A failure of the logging itself is only written to the console, so catch blocks
        /// that call this do not throw again.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();

                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (var command = _dbManager.CreateCommand(query, connection))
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

                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the current connection unless it is null, Closed or Broken, in which case
        /// _dbManager supplies a new one.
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
                // If the connection object reports that it has been disposed, a new one is
                // requested as well.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the full exception text and then asks whether to exit.
                // Yes disposes the connection and ends the application; No returns to the caller
                // with the connection unchanged.
                string message = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex?.ToString();
                string caption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;
                result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);

                if (result == DialogResult.OK)
                {
                    string confirm = "Are you sure you want to exit the application?";
                    string title = "Confirm Exit";
                    MessageBoxButtons btn = MessageBoxButtons.YesNo;
                    MessageBoxIcon res = MessageBoxIcon.Question;
                    if (MessageBox.Show(confirm, title, btn, res) == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Text boxes are filled before the grid because GetOrganization copies their license text
        /// into every row. The license check then runs on a thread-pool task after the grid is
        /// shown.
        /// </summary>
        private async void SystemSetting_Load(object sender, EventArgs e)
        {
            GetCurrentOrg();
            GetOrganization();

            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                    // License is valid
                }
                else
                {
                    // Trigger the deactivate button
                    license.isProgrammaticClick = true;
                    // On a false result, the deactivate click is flagged as programmatic and the
                    // button on the activation form in the license field is pressed. The user is
                    // then warned, resources are released and the application exits.
                    license.btnDeactivatelicence.PerformClick();

                    MessageBox.Show(
                        "License verification failed. The system will now close. Please verify the license key properly before using the system.",
                        "Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// An alpha of 80 out of 255 makes the gray about 31 percent opaque, dimming the grid
        /// behind the editor. The panel starts hidden and disabled and is not added to Controls
        /// here; the code that opens the editor adds it.
        /// </summary>
        private void CreateOverlayPanel()
        {
            overlayPanel = new Panel
            {
                Size = ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray),
                Dock = DockStyle.Fill,
                Visible = false,
                Enabled = false
            };
        }

        /// <summary>
        /// Has no effect after HideOverlay has cleared the field.
        /// </summary>
        private void ShowOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Clearing the field after hiding means the next editor open builds and adds a new overlay
        /// instead of reusing this one.
        /// </summary>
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
        /// After the Create right check, this toggles the editor. If the panel is already visible,
        /// it hides the panel and the grid. Otherwise it clears the inputs, adds a new overlay,
        /// shows the panel on top, hides the list controls and sets the caption that later selects
        /// the insert branch of btnOrgSave_Click.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");

                if (!hasCreateRight)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (panelOrganization.Visible)
                {
                    panelOrganization.Visible = false;
                    dgvOrgDetails.Visible = false;
                }
                else
                {
                    ClearOrganizationPanel();

                    // Dropping any old reference makes the condition below true, so a fresh
                    // overlay is created and added on every open.
                    if (overlayPanel != null)
                        overlayPanel = null;
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelOrganization.Visible = true;
                    panelOrganization.Location = new Point(25, 25);
                    // Re-adding the panel and setting its child index to 0 puts it first in the
                    // z-order, above the overlay that was just brought to the front.
                    this.Controls.Add(panelOrganization);
                    this.Controls.SetChildIndex(panelOrganization, 0);


                    dgvOrgDetails.Visible = false;
                    btnCreateNew.Visible = false;
                    btnNotVerifiedOrg.Visible = false;
                    lblNotVerifiedOrgCount.Visible = false;

                    // btnOrgSave_Click compares this exact text to choose the insert branch, so
                    // the two strings must stay identical.
                    lblOrgTask.Text = "Create New Organization";
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Fills the read-only boxes from the non-deleted row whose Oid equals OrgLogid. License
        /// details and status come from LicenseAPI's static values, not from the table. If no row
        /// matches, the boxes keep whatever text they already had.
        /// </summary>
        private void GetCurrentOrg()
        {
            try
            {
                DbConnecton();
                string query = @"select Oid AS [ID],
                                        OrgName AS [Organization Name],
                                        Location,MobileNo AS [Mobile No],
                                        Email,
                                        SynchronizationLicense AS [Last Synchronization License] 
                                        from Organization_Details
                                  where DeleteStatus = 0 and Oid=" + OrgLogid.ToString();

                using (var cmd = _dbManager.CreateCommand(query, connection))
                using (var rdr = _dbManager.CreateDataReader(cmd))
                {
                    if (rdr.HasRows)
                    {
                        // Only the first matching row is read.
                        rdr.Read();
                        txtOrgName.Text = rdr["Organization Name"].ToString();
                        txtOrgLoc.Text = rdr["Location"].ToString();
                        txtOrgMobNo.Text = rdr["Mobile No"].ToString();
                        txtOrgEmail.Text = rdr["Email"].ToString();
                        txtOrgLicencseDetails.Text = LicenseAPI.LicenseDetails;
                        txtOrgLicenseStatus.Text = LicenseAPI.LicenseStatus;
                        txtOrgLastSync.Text = rdr["Last Synchronization License"].ToString();
                        rdr.Close();
                    }
                    else
                    {
                        rdr.Close();
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads organization rows into the grid, marks each as Verified or Not Verified by CRC,
        /// counts the failures, and adds button and license columns once. It needs GetCurrentOrg to
        /// have filled the license boxes first.
        /// </summary>
        private void GetOrganization()
        {
            // Reset before the rights check, so a denied user ends with a count of zero.
            notVerifiedOrgCount = 0;
            try
            {
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewRight)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DbConnecton();

                string query;
                // Only this user id together with OrgId 0 lists every non-deleted organization;
                // any other login sees only its own row.
                if (Login.userid == "Obvitra" && Login.OrgId == 0)
                {
                    query = @"SELECT Oid AS [ID],
                                        OrgName AS [Organization Name],
                                        Location,
                                        MobileNo AS [Mobile No],
                                        Email,
                                        SynchronizationLicense AS [Last Synchronization License],
                                        CreatedBy,CreatedDate,UpdatedBy,UpdatedDate,
										Created_IP_Last,Updated_IP_Last,CRC
                                    FROM 
                                        Organization_Details
                                    WHERE 
                                        DeleteStatus = 0";
                }
                else
                {
                    query = @"SELECT Oid AS [ID],
                                        OrgName AS [Organization Name],
                                        Location,
                                        MobileNo AS [Mobile No],
                                        Email,
                                        SynchronizationLicense AS [Last Synchronization License],
                                        CreatedBy,CreatedDate,UpdatedBy,UpdatedDate,
										Created_IP_Last,Updated_IP_Last,CRC
                                    FROM 
                                        Organization_Details
                                    WHERE DeleteStatus = 0
									  AND Oid = @OrgId";
                }

                using (var cmd = _dbManager.CreateCommand(query, connection))
                {
                    // Added for both queries, although the first one has no @OrgId placeholder.
                    AddParameter(cmd, "@OrgId", Login.OrgId);
                    using (var dataAdapter = _dbManager.CreateDataAdapter(cmd))
                    {
                        var dataTable = new DataTable();
                        dataAdapter.Fill(dataTable);
                        // Fill has already read every row, so the connection can close before the
                        // CRC loop runs.
                        connection.Close();

                        // The verification column is added before binding, so the grid has a
                        // column for it.
                        dataTable.Columns.Add("IsVerified", typeof(string));
                        dgvOrgDetails.DataSource = dataTable;

                        // With AllowUserToAddRows off in the designer, grid rows match table rows,
                        // so this is false only when no organization was returned.
                        if (dgvOrgDetails.Rows.Count > 0)
                        {

                            // Loop through all rows to calculate CRC and compare
                            foreach (DataRow row in dataTable.Rows)
                            {
                                // Fields are read in the order the save code hashes them: name,
                                // location, mobile, email, sync license, then created by, date and
                                // IP, then updated by, date and IP.
                                string orgName = row["Organization Name"].ToString();
                                string location = row["Location"].ToString();
                                string mobileNo = row["Mobile No"].ToString();
                                string email = row["Email"].ToString();
                                string syncLic = row["Last Synchronization License"].ToString();
                                string createdBy = row["CreatedBy"].ToString();
                                string createDate = row["CreatedDate"].ToString();
                                string createIP = row["Created_IP_Last"].ToString();
                                // ToString on a DBNull value gives an empty string, so an unset
                                // UpdatedBy, UpdatedDate or Updated_IP_Last hashes like the empty
                                // strings written into those positions on create.
                                string updatedBy = row["UpdatedBy"].ToString();
                                string updateDate = row["UpdatedDate"].ToString();
                                string updateIP = row["Updated_IP_Last"].ToString();
                                string crc = row["CRC"].ToString();

                                // Calculate CRC for each field
                                string nameCRC = CrcUtility.CalculateCRC(orgName);
                                string locationCRC = CrcUtility.CalculateCRC(location);
                                string mobileCRC = CrcUtility.CalculateCRC(mobileNo);
                                string emailCRC = CrcUtility.CalculateCRC(email);
                                string CRC20 = CrcUtility.CalculateCRC(syncLic);
                                string CRC21 = CrcUtility.CalculateCRC(createdBy);
                                string CRC22 = CrcUtility.CalculateCRC(createDate);
                                string CRC23 = CrcUtility.CalculateCRC(createIP);
                                string CRC24 = CrcUtility.CalculateCRC(updatedBy);
                                string CRC25 = CrcUtility.CalculateCRC(updateDate);
                                string CRC26 = CrcUtility.CalculateCRC(updateIP);

                                // Eleven CRC strings joined with commas give ten separators, and
                                // the result must equal the stored CRC character for character.
                                string concatenatedCRC = string.Join(",", new[] { nameCRC, locationCRC, mobileCRC, emailCRC, CRC20, CRC21, CRC22, CRC23, CRC24, CRC25, CRC26 });

                                // An empty stored CRC leaves IsVerified as DBNull. Such a row is
                                // neither counted nor painted.
                                if (crc != "")
                                {
                                    // Set the IsVerified column based on CRC comparison
                                    if (concatenatedCRC == crc)
                                    {
                                        row["IsVerified"] = "Verified";
                                    }
                                    else
                                    {
                                        row["IsVerified"] = "Not Verified";
                                        notVerifiedOrgCount++;
                                    }
                                }
                            }

                            // Apply formatting after the data source has been updated
                            foreach (DataGridViewRow row in dgvOrgDetails.Rows)
                            {
                                // DBNull.ToString gives an empty string, so unchecked rows are
                                // skipped without an exception.
                                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                                {
                                    row.DefaultCellStyle.BackColor = Color.Red; // Red background
                                    row.DefaultCellStyle.ForeColor = Color.White; // White text
                                }
                            }

                            lblNotVerifiedOrgCount.Text = notVerifiedOrgCount.ToString();
                            // The button and the badge appear only when at least one row failed; a
                            // count of zero hides them.
                            btnNotVerifiedOrg.Visible = notVerifiedOrgCount > 0;
                            lblNotVerifiedOrgCount.Visible = notVerifiedOrgCount > 0;


                            if (!(dgvOrgDetails.Columns.Count > 14))
                            {
                                DataGridViewButtonColumn updateColumn = new DataGridViewButtonColumn();
                                updateColumn.HeaderText = "Update";
                                updateColumn.Text = "Update";
                                updateColumn.UseColumnTextForButtonValue = true;
                                updateColumn.Width = 60;
                                updateColumn.Name = "UpdateOrg";
                                // Inserting at 0 and 1 puts Update and Delete first and shifts ID
                                // to index 2.
                                dgvOrgDetails.Columns.Insert(0, updateColumn);

                                DataGridViewButtonColumn deleteColumn = new DataGridViewButtonColumn();
                                deleteColumn.HeaderText = "Delete";
                                deleteColumn.Text = "Delete";
                                deleteColumn.UseColumnTextForButtonValue = true;
                                deleteColumn.Width = 60;
                                deleteColumn.Name = "RmvOrg";
                                dgvOrgDetails.Columns.Insert(1, deleteColumn);

                                DataGridViewTextBoxColumn licDetailsColumn = new DataGridViewTextBoxColumn
                                {
                                    HeaderText = "License Details",
                                    Name = "LicenseDetails",
                                    Width = 200
                                };
                                // With the two button columns in place, index 7 is right after
                                // Email. License Details and then License Status (index 8)
                                // therefore come before Last Synchronization License.
                                dgvOrgDetails.Columns.Insert(7, licDetailsColumn);

                                DataGridViewTextBoxColumn licStatusColumn = new DataGridViewTextBoxColumn
                                {
                                    HeaderText = "License Status",
                                    Name = "LicenseStatus",
                                    Width = 150
                                };
                                dgvOrgDetails.Columns.Insert(8, licStatusColumn);
                            }

                            // Every row gets the current organization's license text from the
                            // boxes filled by GetCurrentOrg. These unbound cells are refilled on
                            // each load, because binding does not populate them.
                            foreach (DataGridViewRow row in dgvOrgDetails.Rows)
                            {
                                if (!row.IsNewRow)
                                {
                                    row.Cells["LicenseDetails"].Value = txtOrgLicencseDetails.Text;
                                    row.Cells["LicenseStatus"].Value = txtOrgLicenseStatus.Text;
                                }
                            }

                            // Hide specified columns
                            if (dgvOrgDetails.Columns.Contains("CreatedBy"))
                                dgvOrgDetails.Columns["CreatedBy"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("CreatedDate"))
                                dgvOrgDetails.Columns["CreatedDate"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("UpdatedBy"))
                                dgvOrgDetails.Columns["UpdatedBy"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("UpdatedDate"))
                                dgvOrgDetails.Columns["UpdatedDate"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("Created_IP_Last"))
                                dgvOrgDetails.Columns["Created_IP_Last"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("Updated_IP_Last"))
                                dgvOrgDetails.Columns["Updated_IP_Last"].Visible = false;
                            if (dgvOrgDetails.Columns.Contains("CRC"))
                                dgvOrgDetails.Columns["CRC"].Visible = false;
                            // IsVerified stays in the table for filtering and coloring, but it is
                            // not shown.
                            if (dgvOrgDetails.Columns.Contains("IsVerified"))
                                dgvOrgDetails.Columns["IsVerified"].Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Empties the four editor inputs. It is called before the editor opens in create mode and
        /// after each successful save.
        /// </summary>
        private void ClearOrganizationPanel()
        {
            try
            {
                txtOrgName_N.Text = "";
                txtOrgLoc_N.Text = "";
                txtOrgMobNo_N.Text = "";
                txtOrgEmail_N.Text = "";
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void ShowWarning(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Accepts an optional leading plus sign, digits separated by hyphens, dots or spaces, and
        /// an optional bracketed group, and the value must end in a digit and be at least two
        /// characters long. For example, "98765-4321" passes; "9" fails because the tail needs one
        /// more character before its final digit, and "12345 " fails because of the trailing space.
        /// </summary>
        private bool IsValidPhoneNumber(string phoneNumber)
        {
            string pattern = @"^\+?(\d[\d-. ]+)?(\([\d-. ]+\))?[\d-. ]+\d$";
            // Ensure the phone number does not exceed 15 characters and matches the pattern
            return Regex.IsMatch(phoneNumber, pattern) && phoneNumber.Length <= 15;
        }

        /// <summary>
        /// Relies on MailAddress parsing: a string it rejects throws, and the exception is logged
        /// to ErrorDetails and returned as false. For example, "abc" fails because it has no @
        /// sign. Display-name forms that MailAddress accepts also pass.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return true;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return false;
            }
        }

        /// <summary>
        /// Validates the inputs and builds the eleven-part CRC, then branches on the caption:
        /// "Create New Organization" inserts, and "Update Existing Organization" updates the row in
        /// OrgID. Any other caption does nothing after validation. Both branches close the editor
        /// and reload the two views.
        /// </summary>
        private void btnOrgSave_Click(object sender, EventArgs e)
        {
            try
            {
                // When all four inputs are blank, one combined warning is shown. Otherwise the
                // first problem, checked in the order name, location, mobile presence, mobile
                // format, email presence, email format, stops the save.
                if (string.IsNullOrWhiteSpace(txtOrgName_N.Text) &&
                    string.IsNullOrWhiteSpace(txtOrgLoc_N.Text) &&
                    string.IsNullOrWhiteSpace(txtOrgMobNo_N.Text) &&
                    string.IsNullOrWhiteSpace(txtOrgEmail_N.Text))
                {
                    ShowWarning("Fill all the required fields.", "Missing Information");
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtOrgName_N.Text))
                {
                    ShowWarning("Please enter the organization name.", "Enter Organization Name");
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtOrgLoc_N.Text))
                {
                    ShowWarning("Please enter the organization location.", "Enter Organization Location");
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtOrgMobNo_N.Text))
                {
                    ShowWarning("Please enter the organization mobile number.", "Enter Organization Mobile Number");
                    return;
                }

                // Format is checked only after presence, so a blank number gets the more specific
                // message.
                if (!IsValidPhoneNumber(txtOrgMobNo_N.Text))
                {
                    ShowWarning("Please enter a valid mobile number.", "Invalid Mobile Number");
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtOrgEmail_N.Text))
                {
                    ShowWarning("Please enter the organization email.", "Enter Organization Email");
                    return;
                }

                if (!IsValidEmail(txtOrgEmail_N.Text))
                {
                    ShowWarning("Please enter a valid email address.", "Invalid Email");
                    return;
                }

                DateTime now = DateTime.Now;
                string task = lblOrgTask.Text;
                string orgName = txtOrgName_N.Text;
                string location = txtOrgLoc_N.Text;
                string mobileNo = txtOrgMobNo_N.Text;
                string email = txtOrgEmail_N.Text;
                // This single timestamp string becomes the initial SynchronizationLicense value
                // and the CreatedDate, and in update mode it is also written as UpdatedDate.
                string licenseDetails = now.ToString("yyyy-MM-dd HH:mm:ss");
                string createdBy = LogUserEmail;
                string createDate = now.ToString("yyyy-MM-dd HH:mm:ss");
                // Their CRCs fill positions 9 to 11, the slots that GetOrganization reads from
                // UpdatedBy, UpdatedDate and Updated_IP_Last; a new row leaves those unset, and
                // they read back as empty text.
                string deleteDate = "";
                string deleteby = "";
                string deleteIP = "";

                string CRC1 = CrcUtility.CalculateCRC(orgName);
                string CRC2 = CrcUtility.CalculateCRC(location);
                string CRC3 = CrcUtility.CalculateCRC(mobileNo);
                string CRC4 = CrcUtility.CalculateCRC(email);
                string CRC19 = CrcUtility.CalculateCRC(licenseDetails);
                string CRC20 = CrcUtility.CalculateCRC(createdBy);
                string CRC21 = CrcUtility.CalculateCRC(createDate);
                string CRC22 = CrcUtility.CalculateCRC(ipAddress);
                string CRC23 = CrcUtility.CalculateCRC(deleteDate);
                string CRC24 = CrcUtility.CalculateCRC(deleteby);
                string CRC25 = CrcUtility.CalculateCRC(deleteIP);

                // Order: name, location, mobile, email, sync, created by, created date, IP, then
                // the three empty values. This matches the verification order in GetOrganization
                // for a row that has never been updated.
                string concatenatedCRC = string.Join(",", new[] { CRC1, CRC2, CRC3, CRC4, CRC19, CRC20, CRC21, CRC22, CRC23, CRC24, CRC25 });

                // Exact string comparison with the caption set when the editor was opened.
                if (task == "Create New Organization")
                {
                    DbConnecton();
                    string query = @"insert into Organization_Details (OrgName,Location,MobileNo,Email,
                                                                                SynchronizationLicense,
                                                                                CreatedDate,Createdby,Created_IP_Last,CRC)
                                               values(@OrgName,@Loc,@Mob,@Email,@Sync,@Created,@Cby,@Created_IP_Last,@CRC)";

                    using (var cmd = _dbManager.CreateCommand(query, connection))
                    {
                        AddParameter(cmd, "@OrgName", orgName);
                        AddParameter(cmd, "@Loc", location);
                        AddParameter(cmd, "@Mob", mobileNo);
                        AddParameter(cmd, "@Email", email);
                        AddParameter(cmd, "@Sync", licenseDetails);
                        AddParameter(cmd, "@Created", createDate);
                        AddParameter(cmd, "@Cby", createdBy);
                        AddParameter(cmd, "@Created_IP_Last", ipAddress);
                        AddParameter(cmd, "@CRC", concatenatedCRC);
                        cmd.ExecuteNonQuery();
                    }

                    connection.Close();

                    string message = "New organization created.";
                    string title = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result;
                    // OK is the only button, so the activity entry is written as soon as the user
                    // dismisses the message.
                    result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);

                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Organization", LogUserEmail);
                    }

                    // Restores the list view and shows the Not Verified controls. GetOrganization
                    // then re-decides their visibility from the new count, provided rows exist.
                    ClearOrganizationPanel();
                    panelOrganization.Visible = false;
                    HideOverlay();
                    dgvOrgDetails.Visible = true;
                    btnCreateNew.Visible = true;
                    btnNotVerifiedOrg.Visible = true;
                    lblNotVerifiedOrgCount.Visible = true;

                    // GetCurrentOrg runs before GetOrganization so that the license text copied
                    // into the rows is current.
                    GetCurrentOrg();
                    GetOrganization();
                }
                else if (task == "Update Existing Organization")
                {
                    DbConnecton();
                    // CreatedBy, CreatedDate, Created_IP_Last and SynchronizationLicense are not
                    // changed by the update, so their stored values, not the editor's, go into the
                    // new CRC.
                    string getOldCrcQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last,SynchronizationLicense
                                          FROM Organization_Details 
                                          WHERE Oid = @OrgID AND DeleteStatus = 0";

                    string createdBy2 = null;
                    string createDate2 = null;
                    string createIP2 = null;
                    string lastSyncLic = null;

                    using (var cmd = _dbManager.CreateCommand(getOldCrcQuery, connection))
                    {
                        AddParameter(cmd, "@OrgID", OrgID);
                        using (var reader = _dbManager.CreateDataReader(cmd))
                        {
                            // If no non-deleted row matches OrgID, the four values stay null and
                            // are hashed as empty strings below.
                            if (reader.Read())
                            {
                                // Each column is read as text, and DBNull becomes an empty string.
                                createdBy2 = reader[0] != DBNull.Value ? reader.GetString(0) : string.Empty;
                                createDate2 = reader[1] != DBNull.Value ? reader.GetString(1) : string.Empty;
                                createIP2 = reader[2] != DBNull.Value ? reader.GetString(2) : string.Empty;
                                lastSyncLic = reader[3] != DBNull.Value ? reader.GetString(3) : string.Empty;
                            }
                        }
                    }

                    string CRC29 = CrcUtility.CalculateCRC(createdBy2 ?? string.Empty);
                    string CRC26 = CrcUtility.CalculateCRC(createDate2 ?? string.Empty);
                    string CRC27 = CrcUtility.CalculateCRC(createIP2 ?? string.Empty);
                    string CRC28 = CrcUtility.CalculateCRC(lastSyncLic ?? string.Empty);

                    // Order: the four edited fields, the stored sync license, created by, created
                    // date and created IP, then the current user, timestamp and IP in the updated
                    // slots. This lines up with GetOrganization's read order once the UPDATE below
                    // writes those same three values.
                    string concatenatedCRC2 = string.Join(",", new[] { CRC1, CRC2, CRC3, CRC4, CRC28, CRC29, CRC26, CRC27, CRC20, CRC21, CRC22 });

                    string updateQuery = @" Update Organization_Details
                                        set OrgName=@OrgName,Location=@Loc,MobileNo=@Mob,Email=@Email,
                                            UpdatedDate=@Updated,UpdatedBy=@Uby,Updated_IP_Last=@Updated_IP_Last,CRC = @CRC
                                      where Oid=@OrgId";

                    using (var cmd = _dbManager.CreateCommand(updateQuery, connection))
                    {
                        AddParameter(cmd, "@OrgId", OrgID);
                        AddParameter(cmd, "@OrgName", orgName);
                        AddParameter(cmd, "@Loc", location);
                        AddParameter(cmd, "@Mob", mobileNo);
                        AddParameter(cmd, "@Email", email);
                        // UpdatedDate receives the formatted timestamp computed before the branch.
                        AddParameter(cmd, "@Updated", createDate);
                        AddParameter(cmd, "@Uby", LogUserEmail);
                        AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                        AddParameter(cmd, "@CRC", concatenatedCRC2);
                        cmd.ExecuteNonQuery();
                    }

                    connection.Close();

                    string message = "Organization update successfully.";
                    string title = "Update";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result;
                    result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);

                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Organization", LogUserEmail);
                    }

                    ClearOrganizationPanel();
                    panelOrganization.Visible = false;
                    HideOverlay();
                    dgvOrgDetails.Visible = true;
                    btnCreateNew.Visible = true;
                    btnNotVerifiedOrg.Visible = true;
                    lblNotVerifiedOrgCount.Visible = true;

                    GetCurrentOrg();
                    GetOrganization();
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Closes the editor without saving and restores the list view. The reload resets the Not
        /// Verified controls to match the current data.
        /// </summary>
        private void btnOrgClose_Click(object sender, EventArgs e)
        {
            try
            {
                panelOrganization.Visible = false;
                HideOverlay();
                dgvOrgDetails.Visible = true;
                btnCreateNew.Visible = true;
                btnNotVerifiedOrg.Visible = true;
                lblNotVerifiedOrgCount.Visible = true;

                GetCurrentOrg();
                GetOrganization();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// One handler serves both button columns, matched by the Name set in GetOrganization;
        /// clicks in any other column match neither branch.
        /// </summary>
        private void dgvOrgDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvOrgDetails.Columns[e.ColumnIndex].Name == "RmvOrg")
                {
                    bool hasDeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");

                    if (!hasDeleteRight)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The row id comes from the bound Oid column, shown under the ID alias.
                    int id = Convert.ToInt32(dgvOrgDetails.Rows[e.RowIndex].Cells["ID"].Value.ToString());

                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this Organization?",
                   "Confirmation",
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.Yes)
                    {
                        DbConnecton();
                        // Soft delete: the row stays, but DeleteStatus = 1 hides it from every
                        // SELECT in this form, since all of them filter on DeleteStatus = 0.
                        string query = @"update Organization_Details set DeleteStatus=1,DeletedDate=@Ddate,DeletedBy=@Dby,
                                               Deleted_IP_Last=@Deleted_IP_Last where Oid =" + id.ToString();

                        using (var cmd = _dbManager.CreateCommand(query, connection))
                        {
                            AddParameter(cmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            AddParameter(cmd, "@Dby", LogUserEmail);
                            AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                            cmd.ExecuteNonQuery();
                        }

                        connection.Close();

                        string message = "Organization deleted successfully.";
                        string title = "Deleted";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult result;
                        result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);

                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Organization", LogUserEmail);
                        }

                        GetCurrentOrg();
                        GetOrganization();
                    }
                }
                if (dgvOrgDetails.Columns[e.ColumnIndex].Name == "UpdateOrg")
                {
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");

                    if (!hasUpdateRight)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Kept in the field so btnOrgSave_Click can target this row after the user
                    // edits the inputs.
                    OrgID = Convert.ToInt32(dgvOrgDetails.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtOrgName_N.Text = dgvOrgDetails.Rows[e.RowIndex].Cells["Organization Name"].Value.ToString();
                    txtOrgLoc_N.Text = dgvOrgDetails.Rows[e.RowIndex].Cells["Location"].Value.ToString();
                    txtOrgMobNo_N.Text = dgvOrgDetails.Rows[e.RowIndex].Cells["Mobile No"].Value.ToString();
                    txtOrgEmail_N.Text = dgvOrgDetails.Rows[e.RowIndex].Cells["Email"].Value.ToString();

                    // This caption sends the next save down the update branch.
                    lblOrgTask.Text = "Update Existing Organization";
                    if (overlayPanel != null)
                        overlayPanel = null;
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelOrganization.Visible = true;
                    panelOrganization.Location = new Point(25, 25);
                    this.Controls.Add(panelOrganization);
                    this.Controls.SetChildIndex(panelOrganization, 0);
                    dgvOrgDetails.Visible = false;
                    btnCreateNew.Visible = false;
                    btnNotVerifiedOrg.Visible = false;
                    lblNotVerifiedOrgCount.Visible = false;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Runs the same steps as btnOrgClose_Click, for the small close button in the panel's
        /// top-right corner.
        /// </summary>
        private void btnClose1_Click(object sender, EventArgs e)
        {
            try
            {
                panelOrganization.Visible = false;
                HideOverlay();
                dgvOrgDetails.Visible = true;
                btnCreateNew.Visible = true;
                btnNotVerifiedOrg.Visible = true;
                lblNotVerifiedOrgCount.Visible = true;

                GetCurrentOrg();
                GetOrganization();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Red hover look; MouseLeave restores the panel's background color and black text.
        /// </summary>
        private void btnClose1_MouseHover(object sender, EventArgs e)
        {
            btnClose1.BackColor = Color.Red;
            btnClose1.ForeColor = Color.White;
        }

        private void btnClose1_MouseLeave(object sender, EventArgs e)
        {
            btnClose1.BackColor = SystemColors.GradientInactiveCaption;
            btnClose1.ForeColor = Color.Black;
        }

        /// <summary>
        /// Replaces the grid's source with a copy holding only the rows marked Not Verified, each
        /// painted red. The unbound button columns stay in place. The full list comes back the next
        /// time GetOrganization runs, for example after a close button or a save.
        /// </summary>
        private void btnNotVerifiedOrg_Click(object sender, EventArgs e)
        {
            // Get the original DataTable
            DataTable originalTable = (DataTable)dgvOrgDetails.DataSource;

            // Create a new DataTable with the same structure
            DataTable filteredTable = originalTable.Clone();

            // Add only non-verified organizations to the new DataTable
            foreach (DataRow row in originalTable.Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    // Clone copies only the schema, including IsVerified, so each row is created
                    // with NewRow and filled from the original's ItemArray.
                    DataRow newRow = filteredTable.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    filteredTable.Rows.Add(newRow);
                }
            }

            // Update the DataGridView's DataSource
            dgvOrgDetails.DataSource = filteredTable;

            // Apply formatting after updating the DataSource
            foreach (DataGridViewRow row in dgvOrgDetails.Rows)
            {
                // Every remaining row is Not Verified, so each one receives the red style.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red; // Red background
                    row.DefaultCellStyle.ForeColor = Color.White; // White text
                }
            }
        }
    }
}
