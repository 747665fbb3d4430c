/*
 * Drives a Windows Forms screen for institute master data, covering departments, designations and
 * roles, and implements the designation search and the toggle for the create-designation panel.
 * The form holds one database connection in a field. Each query method first calls DbConnecton to
 * replace that connection when it is missing, closed or broken, and then builds its command
 * through DatabaseConnectionManager. Every handler catches its own exceptions and passes them to
 * LogError, which inserts a row into ErrorDetails over the same connection. Before a handler
 * creates or lists entries, roleRightManager checks the user's rights. The designation search
 * recomputes a CRC string for each row, compares it with the stored one, and colours rows that do
 * not match.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;


namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        private ActivityLogger _activityLogger;
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        private System.Data.Common.DbConnection connection;
        private RoleRightManager roleRightManager = new RoleRightManager();
        private int DesgId;
        private int DeptId;
        private int RoleId;
        private int InstId;
        private System.Drawing.Image logo;
        private string LogoPath;
        private int DepartmentId;
        private bool disposed = false;

        /// <summary>
        /// Starts at 0 and is not changed by the code here.
        /// </summary>
        private int InstituteId = 0;
        /// <summary>
        /// OrgId and LogUserId are copied from Login once, when the form is constructed, so the
        /// form does not see later changes to Login. OrgId 0 combined with one fixed user id
        /// selects the unrestricted query branch in GetDesignation.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        /// <summary>
        /// Key passed to roleRightManager.CheckRight for the Create and View checks. RightsSubMenu
        /// only fills in the text of the access-denied messages.
        /// </summary>
        private string RightsFormName = "Master Entry - Institute";
        private string RightsSubMenu = "Institute";
        /// <summary>
        /// Written into the FormName column of every ErrorDetails row that this form logs.
        /// </summary>
        private const string FormName = "InstituteMaster";

        /// <summary>
        /// Count of rows in each section whose recomputed CRC does not match the stored CRC column.
        /// GetDesignation resets the designation counter and rebuilds it on every search.
        /// </summary>
        private int notVerifiedDesgCount = 0;
        private int notVerifiedDeptCount = 0;
        private int notVerifiedRoleCount = 0;
        private int notVerifiedInstCount = 0;

        private LicenseAPI licenseApi = new LicenseAPI();

        /// <summary>
        /// The order of these steps matters. The logger must exist before ipAddress is read, and
        /// LogError stamps ipAddress on every error row. The manager must exist before the first
        /// connection is requested. The grids are styled before any data is bound, so the row
        /// template height applies to every row they later get. The combo boxes are filled last
        /// because they query through the connection.
        /// </summary>
        public InstituteMaster()
        {
            InitializeComponent(); // Initialize UI components
            CreateOverlayPanel();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            // Apply styling to the DataGridView
            SetDataGridViewStyle(dgvInstitute);
            SetDataGridViewStyle(dgvDepartment);
            SetDataGridViewStyle(dgvDesignation);
            SetDataGridViewStyle(dgvRole);
            FillInstituteCmb();
            FillCountryCmb();          
        }

        /// <summary>
        /// Can be called more than once: the disposed flag turns every call after the first into a
        /// no-op. DbConnecton calls it on its exit path.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        // Close is called only on an open connection. Dispose is then called in
                        // every case.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close(); // Close connection
                        }
                        connection.Dispose(); // Dispose connection properly
                    }
                }
                catch (Exception ex)
                {
                    string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    // LogError swallows its own failures, so logging here cannot raise a second
                    // exception out of the dispose path.
                    LogError("Error while disposing resources:: " + ex.ToString(), eventName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally, so a Close or Dispose that throws still marks the form as
                    // disposed and the work is not retried.
                    disposed = true; // Mark as disposed
                }
            }
        }

        /// <summary>
        /// Applies the same header and cell fonts, centred alignment, 30-pixel rows and both
        /// scrollbars to any grid. RowTemplate only affects rows created afterwards, which is why
        /// the constructor calls this before binding.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            // Set header style
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Set cell style
            dataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Set row height
            dataGridView.RowTemplate.Height = 30;

            // Enable scrollbars
            dataGridView.ScrollBars = ScrollBars.Both;
        }

        #region Database Connection
        /// <summary>
        /// Every query method calls this first. It swaps in a fresh connection from the manager
        /// only when the current one is null, Closed or Broken, and leaves an open connection in
        /// use as it is.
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
            catch (Exception e)
            {
                // Any other failure is shown to the user with the full exception text, followed by
                // an offer to quit. If the user answers No, the method returns and the caller goes
                // on with whatever connection the field holds.
                string message = "Something wrong with database please contact Obvitra Pvt. Ltd.." + e;
                string caption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string strMessage = "Are you sure you want to exit the application?";
                    string strTitle = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    if (MessageBox.Show(strMessage, strTitle, buttons1, icon) == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a stack trace with file information and skips its own frame (the constructor
        /// argument 1), so frame 0 is the caller. It returns the source line of the call inside the
        /// caller's catch block. When no symbol file is available, GetFileLineNumber returns 0.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace st = new StackTrace(1, true);
            StackFrame frame = st.GetFrame(0);
            return frame.GetFileLineNumber();
        }
        #endregion

        #region Error Logging
        /// <summary>
        /// A null value is stored as DBNull.Value so the provider sends SQL NULL; a plain null
        /// would leave the parameter without a value. Parameters are added in call order, not
        /// matched against the query text.
        /// </summary>
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            System.Data.Common.DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Writes one ErrorDetails row with the current local time, the fixed severity 16 and state
        /// 1, the caller's event name, form and line, and the machine's IP. It then closes the
        /// shared connection, so the next query method depends on DbConnecton to replace it.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (System.Data.Common.DbCommand command = _dbManager.CreateCommand(query, connection))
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
        #endregion

        #region Fill Combobox
        /// <summary>
        /// Loads countries that are not soft-deleted, ordered by name, into cmbCountry. Cid is the
        /// value and CName the displayed text.
        /// </summary>
        private void FillCountryCmb()
        {
            try
            {
                DbConnecton();
                string query = @"select CM.Cid,CM.CName from Country_Master CM
                                        where CM.DeleteStatus=0
                                        order by CM.CName";

                var cmn = _dbManager.CreateCommand(query, connection);
                var adapter = _dbManager.CreateDataAdapter(cmn);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                // Builds a placeholder row by column position, Cid first and CName second, to
                // match the select list, and inserts it at index 0. For example, if three
                // countries are returned the combo box holds four items, and SelectedValue 0 means
                // no country has been chosen.
                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbCountry.DataSource = dt;
                cmbCountry.DisplayMember = "CName";
                cmbCountry.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// The account with OrgId 0 and the fixed user id gets the institute combo box and can pick
        /// any institute. Every other user sees a read-only label instead.
        /// </summary>
        private void ShowStaticDesgInstitute()
        {
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstDesgNew.Focus();
                cmbInstDesgNew.Visible = true;
            }
            else
            {
                lblinstitute2.Visible = true;
                // The label takes the text of the entry at index 1, skipping the entry at index 0.
                // With one item or none it reports that no institute is available.
                if (cmbInstDesgNew.Items.Count > 1)
                {
                    cmbInstDesgNew.SelectedIndex = 1;
                    lblinstitute2.Text = cmbInstDesgNew.Text.ToString();
                }
                else
                {
                    lblinstitute2.Text = "No institute available";
                }
            }
        }
        #endregion

        #region Designation

        /// <summary>
        /// Opens the create panel if it is hidden and closes it if it is shown. The permission
        /// check runs before the toggle, so a user without Create rights cannot open or close the
        /// panel through this button.
        /// </summary>
        private void btnCreateNewDesignation_Click(object sender, EventArgs e)
        {
            try
            {
                bool right = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!right)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (panelDesignation.Visible)
                {
                    panelDesignation.Visible = false;
                }
                else
                {
                    // Setting the entry controls to 0 and an empty name means every opening starts
                    // from the placeholder selections.
                    cmbInstDesgNew.SelectedValue = 0;
                    cmbDeptDesgNew.SelectedValue = 0;
                    txtDesgNew.Text = "";
                    // Drops the reference to any earlier overlay and always builds a new one. The
                    // new overlay is added to the form and brought to the front before the panel
                    // is placed above it.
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

                    panelDesignation.Visible = true;
                    panelDesignation.Location = new Point(25, 25);
                    // Child index 0 is the top of the z-order, so the panel is drawn above the
                    // overlay that was brought to the front just before.
                    this.Controls.Add(panelDesignation);
                    this.Controls.SetChildIndex(panelDesignation, 0);
                    lblTaskDesignation.Text = "Create New Designation";
                    // Runs after the combo box has been reset to 0, so for non-global users the
                    // label logic can still move the selection to index 1.
                    ShowStaticDesgInstitute();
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
        /// Removing all columns, including the two button columns, brings the column count below
        /// the threshold in GetDesignation. The next search therefore inserts the Update and Delete
        /// buttons again.
        /// </summary>
        private void btnClearDesignation_Click(object sender, EventArgs e)
        {
            try
            {
                txtDesgnation.Text = "";
                dgvDesignation.DataSource = null;
                dgvDesignation.Columns.Clear();
                panelDesignation.Visible = false;
                btnNotVerifiedDESG.Visible = false;
                lblNotVerifiedDESGCount.Visible = false;
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Searches designations, checks each row's CRC, binds the result to dgvDesignation, and
        /// shows the count of rows that failed the check. The count is reset first, so it reflects
        /// only the current search.
        /// </summary>
        private void GetDesignation()
        {
            notVerifiedDesgCount = 0;
            try
            {
                //Rights Checking
                bool right = roleRightManager.CheckRight(RightsFormName, "View");
                if (!right)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DbConnecton();
                string query;
                // The global account (OrgId 0 and the fixed user id) sees every designation that
                // is not soft-deleted, across all organizations.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select DISTINCT IDM.Did as [ID],
                                                    IM.Name [Institute Name],
                                                    IDPM.DPName [Department Name],
                                                    IDM.DName [Designation Name],
                                                    IDM.DeptId,
                                                    IDM.InstId,IDM.OrganizationId,
                                                    IDM.CreatedBy,IDM.CreatedDate,
                                                    IDM.UpdatedBy,IDM.UpdatedDate,
                                                    IDM.Created_IP_Last,IDM.Updated_IP_Last,IDM.CRC
                                            from Inst_Designation_Master IDM
                                            left join Institute_Master IM on IM.Inid = IDM.InstId
                                            left join Inst_Department_Master IDPM on IDPM.DPid = IDM.DeptId
                                            WHERE IDPM.DeleteStatus=0
                                              AND IM.DeleteStatus=0
                                              AND IDM.DeleteStatus = 0";
                }
                else
                {
                    // All other users see only designations whose institute is linked to a
                    // UserMaster row with their email, and every joined table must belong to their
                    // organization. DISTINCT merges the duplicates produced when several
                    // UserMaster rows share one institute.
                    query = @"select DISTINCT IDM.Did as [ID],
                                            IM.Name [Institute Name],
                                            IDPM.DPName [Department Name],
                                            IDM.DName [Designation Name],
                                            IDM.DeptId,
                                            IDM.InstId,IDM.OrganizationId,
                                            IDM.CreatedBy,IDM.CreatedDate,
                                            IDM.UpdatedBy,IDM.UpdatedDate,
                                            IDM.Created_IP_Last,IDM.Updated_IP_Last,IDM.CRC
                                            from Inst_Designation_Master IDM
                                            left join Institute_Master IM on IM.Inid = IDM.InstId
                                            left join Inst_Department_Master IDPM on IDPM.DPid = IDM.DeptId
                                            LEFT JOIN UserMaster UM ON UM.InstituteId = IDM.InstId
                                            WHERE IDPM.DeleteStatus=0 
                                            AND UM.DeleteStatus=0
                                            AND IM.DeleteStatus=0
                                            AND IDM.DeleteStatus = 0 
                                            AND IDM.OrganizationId = @OrgId
                                            AND UM.OrganizationId = @OrgId
                                            AND IM.OrganizationId = @OrgId
                                            and IDPM.OrganizationId = @OrgId
                                            AND UM.Email = @LogUserId";
                }

                // The name filter is applied whenever the search box has any text. It is appended
                // as a parameterised LIKE with wildcards on both sides, so typing "Prof" matches
                // any designation name containing "Prof".
                bool filterByName = !string.IsNullOrEmpty(txtDesgnation.Text) || !string.IsNullOrWhiteSpace(txtDesgnation.Text);
                if (filterByName)
                {
                    query = query + " and IDM.DName like @DName ";
                }

                var cmn = _dbManager.CreateCommand(query, connection);
                // @OrgId and @LogUserId are added for both query texts, although only the
                // restricted query refers to them.
                AddParameter(cmn, "@OrgId", OrgId);
                AddParameter(cmn, "@LogUserId", LogUserId);
                if (filterByName)
                {
                    AddParameter(cmn, "@DName", "%" + txtDesgnation.Text + "%");
                }
                var adapter = _dbManager.CreateDataAdapter(cmn);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    // This column is added before the table is bound. The grid picks it up through
                    // the binding, and the loop below reads it from each grid row.
                    dt.Columns.Add("IsVerified", typeof(string));
                    dgvDesignation.DataSource = dt;

                    // Each stored field is turned into text (a database NULL becomes empty text,
                    // and dates use the current culture's format), then hashed by CrcUtility. The
                    // ten hashes are joined with commas and compared with the CRC column as exact
                    // strings.
                    foreach (DataRow row in dt.Rows)
                    {
                        string DName = row["Designation Name"].ToString();
                        string DeptId = row["DeptId"].ToString();
                        string CreatedBy = row["CreatedBy"].ToString();
                        string CreatedDate = row["CreatedDate"].ToString();
                        string InstId = row["InstId"].ToString();
                        string OrganizationId = row["OrganizationId"].ToString();
                        string Created_IP_Last = row["Created_IP_Last"].ToString();
                        string UpdatedBy = row["UpdatedBy"].ToString();
                        string UpdatedDate = row["UpdatedDate"].ToString();
                        string Updated_IP_Last = row["Updated_IP_Last"].ToString();
                        string CRC = row["CRC"].ToString();

                        string DName1 = CrcUtility.CalculateCRC(DName);
                        string DeptId1 = CrcUtility.CalculateCRC(DeptId);
                        string CreatedBy1 = CrcUtility.CalculateCRC(CreatedBy);
                        string CreatedDate1 = CrcUtility.CalculateCRC(CreatedDate);
                        string InstId1 = CrcUtility.CalculateCRC(InstId);
                        string OrganizationId1 = CrcUtility.CalculateCRC(OrganizationId);
                        string Created_IP_Last1 = CrcUtility.CalculateCRC(Created_IP_Last);
                        string UpdatedBy1 = CrcUtility.CalculateCRC(UpdatedBy);
                        string UpdatedDate1 = CrcUtility.CalculateCRC(UpdatedDate);
                        string Updated_IP_Last1 = CrcUtility.CalculateCRC(Updated_IP_Last);

                        // The join order (name, DeptId, InstId, CreatedBy, CreatedDate,
                        // OrganizationId, then the creation IP, UpdatedBy, UpdatedDate and update
                        // IP) is not the declaration order above. The stored value only matches
                        // when the writer used this exact order and the same text forms.
                        string CRC1 = string.Join(",", new string[] { DName1, DeptId1, InstId1, CreatedBy1, CreatedDate1, OrganizationId1, Created_IP_Last1, UpdatedBy1, UpdatedDate1, Updated_IP_Last1 });

                        if (CRC1 == CRC)
                        {
                            row["IsVerified"] = "Verified";
                        }
                        else
                        {
                            // For example, if three rows come back and one of them has an edited
                            // name, the recomputed string differs, that row is marked Not
                            // Verified, and the counter ends at 1.
                            row["IsVerified"] = "Not Verified";
                            notVerifiedDesgCount = notVerifiedDesgCount + 1;
                        }
                    }

                    // Runs after the loop over the table so every IsVerified cell is filled. The
                    // grid rows are bound to the same table, so their cells show the values just
                    // written.
                    foreach (DataGridViewRow row in dgvDesignation.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                    }

                    lblNotVerifiedDESGCount.Text = notVerifiedDesgCount.ToString();

                    // The button and label for unverified rows appear only when at least one row
                    // failed the check.
                    if (notVerifiedDesgCount > 0)
                    {
                        btnNotVerifiedDESG.Visible = true;
                        lblNotVerifiedDESGCount.Visible = true;
                    }
                    else
                    {
                        btnNotVerifiedDESG.Visible = false;
                        lblNotVerifiedDESGCount.Visible = false;
                    }

                    // The bound table has 14 query columns plus IsVerified, 15 in total. After the
                    // two button columns are inserted the grid has 17, so later searches skip this
                    // block and do not add the buttons twice, until the clear button removes all
                    // columns.
                    if (dgvDesignation.Columns.Count <= 15)
                    {
                        DataGridViewButtonColumn buttonColumnInst = new DataGridViewButtonColumn();
                        buttonColumnInst.HeaderText = "Update";
                        buttonColumnInst.Text = "Update"; // Set the text to be displayed on the button
                        buttonColumnInst.UseColumnTextForButtonValue = true; // Use the same text for all rows
                        buttonColumnInst.Width = 80;
                        buttonColumnInst.Name = "UpdateDesg";
                        // The button columns are placed at positions 0 and 1 and are identified by
                        // the names UpdateDesg and RmvDesg.
                        dgvDesignation.Columns.Insert(0, buttonColumnInst); //Add a ButtonColumn to the DataGridView
                        DataGridViewButtonColumn buttonColumnInst1 = new DataGridViewButtonColumn();
                        buttonColumnInst1.HeaderText = "Delete";
                        buttonColumnInst1.Text = "Delete"; // Set the text to be displayed on the button
                        buttonColumnInst1.UseColumnTextForButtonValue = true; // Use the same text for all rows
                        buttonColumnInst1.Width = 80;
                        buttonColumnInst1.Name = "RmvDesg";
                        dgvDesignation.Columns.Insert(1, buttonColumnInst1);
                    }

                    dgvDesignation.AutoResizeColumns();

                    dgvDesignation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    // Only the institute, department and designation names and the two button
                    // columns stay visible. The ids, audit fields, CRC and verification text are
                    // kept in the table but hidden.
                    if (dgvDesignation.Columns.Contains("ID"))
                    {
                        dgvDesignation.Columns["ID"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("DeptId"))
                    {
                        dgvDesignation.Columns["DeptId"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("InstId"))
                    {
                        dgvDesignation.Columns["InstId"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("OrganizationId"))
                    {
                        dgvDesignation.Columns["OrganizationId"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("CreatedBy"))
                    {
                        dgvDesignation.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("CreatedDate"))
                    {
                        dgvDesignation.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("UpdatedBy"))
                    {
                        dgvDesignation.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("UpdatedDate"))
                    {
                        dgvDesignation.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("Created_IP_Last"))
                    {
                        dgvDesignation.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvDesignation.Columns["Updated_IP_Last"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("CRC"))
                    {
                        dgvDesignation.Columns["CRC"].Visible = false;
                    }
                    if (dgvDesignation.Columns.Contains("IsVerified"))
                    {
                        dgvDesignation.Columns["IsVerified"].Visible = false;
                    }
                }
                else
                {
                    // When nothing matches, a warning is shown and the grid is not rebound.
                    string message = "There is no record found.";
                    string caption = "No Records";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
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
        /// The activity entry is written only if the grid holds rows after the search.
        /// </summary>
        private void btnViewDesignation_Click(object sender, EventArgs e)
        {
            notVerifiedDesgCount = 0;
            panelDesignation.Visible = false;
            GetDesignation();
            if (dgvDesignation.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "Institute Master(Designation)", LogUserId);
            }
        }
        #endregion

        /// <summary>
        /// The fields below hold the controls for the form's four sections: institute, department,
        /// designation and role. Each section has a search box, a result grid and a hidden entry
        /// panel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The create handler replaces this overlay every time it opens a panel, so the field
        /// always refers to the latest overlay.
        /// </summary>
        private System.Windows.Forms.Panel overlayPanel;
        private System.Windows.Forms.GroupBox gbDesgnation;
        private System.Windows.Forms.Button btnClearDesignation;
        private System.Windows.Forms.Panel panelDesignation;
        private System.Windows.Forms.Button btnCloseDesignation;
        private System.Windows.Forms.Button btnSaveDesignation;
        private System.Windows.Forms.TextBox txtDesgNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCreateNewDesignation;
        private System.Windows.Forms.Button btnViewDesignation;
        private System.Windows.Forms.TextBox txtDesgnation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvDesignation;
        private System.Windows.Forms.GroupBox gbDepartment;
        private System.Windows.Forms.Button btnClearDepartment;
        private System.Windows.Forms.Panel panelDepartment;
        private System.Windows.Forms.Label lblTaskDepartment;
        private System.Windows.Forms.Button btnCloseDepartment;
        private System.Windows.Forms.Button btnSaveDepartment;
        private System.Windows.Forms.TextBox txtNewDept;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCreateNewDepartment;
        private System.Windows.Forms.Button btnViewDepartment;
        private System.Windows.Forms.TextBox txtDepartment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dgvDepartment;
        private System.Windows.Forms.Label lblTaskDesignation;
        private System.Windows.Forms.DataGridView dgvRole;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtRole;
        private System.Windows.Forms.Button btnViewRole;
        private System.Windows.Forms.Button btnCreateNewRole;
        private System.Windows.Forms.Panel panelRole;
        private System.Windows.Forms.Label lblTaskRole;
        private System.Windows.Forms.Button btnCloseRole;
        private System.Windows.Forms.Button btnSaveRole;
        private System.Windows.Forms.TextBox txtRoleNew;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnClearRole;
        private System.Windows.Forms.GroupBox gbRole;
        private System.Windows.Forms.DataGridView dgvInstitute;
        private System.Windows.Forms.TextBox txtInstituteName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnClearInstitute;
        private System.Windows.Forms.Button btnCreateNewInstitute;
        private System.Windows.Forms.Button btnViewInstitue;
        private System.Windows.Forms.Panel panelInstitute;
        private System.Windows.Forms.Label lblInstitutTask;
        private System.Windows.Forms.TextBox txtInstituteNameNew;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtMobNew;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPhoneNew;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtAltNoNew;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtAddNew;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnCloseInst;
        private System.Windows.Forms.Button btnSaveInst;
        private System.Windows.Forms.PictureBox pbInstitute;
        /// <summary>
        /// These entry combo boxes use 0 as the placeholder value that the create handler selects
        /// when it resets the panel.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInstDept_New;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbDeptDesgNew;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbInstDesgNew;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbDesigRoleNew;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbDeptRoleNew;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbInstRoleNew;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Loaded by FillCountryCmb with the placeholder row at index 0.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCountry;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbCity;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Button btnExpDesg;
        private System.Windows.Forms.Button btnImpDesg;
        private System.Windows.Forms.Button btnExpDep;
        private System.Windows.Forms.Button btnImpDep;
        private System.Windows.Forms.Button btnExpRole;
        private System.Windows.Forms.Button btnImpRole;
        private System.Windows.Forms.Button btnExpInst;
        private System.Windows.Forms.Button btnImpInst;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbOraganization;
        private System.Windows.Forms.Button btnCloseDesignation1;
        private System.Windows.Forms.Button btnCloseDepartment1;
        private System.Windows.Forms.Button btnCloseRole1;
        private System.Windows.Forms.Button btnCloseInst1;
        /// <summary>
        /// These label and button pairs for unverified rows stay hidden unless the matching
        /// section's not-verified counter is greater than 0 after a search.
        /// </summary>
        private System.Windows.Forms.Label lblNotVerifiedDESGCount;
        private System.Windows.Forms.Button btnNotVerifiedDESG;
        private System.Windows.Forms.Label lblNotVerifiedROLECount;
        private System.Windows.Forms.Button btnNotVerifiedROLE;
        private System.Windows.Forms.Label lblNotVerifiedInstCount;
        private System.Windows.Forms.Button btnNotVerifiedInst;
        private System.Windows.Forms.Label lblNotVerifiedDeptCount;
        private System.Windows.Forms.Button btnNotVerifiedDept;
        /// <summary>
        /// Shown in place of the institute combo box for users other than the global account. It
        /// holds the text of the combo box entry at index 1, or the no-institute message.
        /// </summary>
        private System.Windows.Forms.Label lblinstitute2;
        private System.Windows.Forms.Label lblinstitute1;
        private System.Windows.Forms.Label lblinstitute3;
    }
}
