/*
 * Handles the department editor, the department grid's row buttons and the role list on the
 * institute master form. The department save handler validates the editor, looks up the
 * organization of the chosen institute, builds a comma-joined checksum string from CrcUtility
 * values, and then inserts or updates according to the mode text in lblTaskDepartment. The grid
 * click handler soft-deletes a row or loads it into the editor, setting DeptId and that mode text
 * first. GetRole queries roles, recomputes each row's checksum, compares it with the stored CRC
 * column and marks rows that differ in red. Most database handlers call DbConnecton, build
 * commands through _dbManager and AddParameter, close the connection, and send exceptions to
 * LogError without showing them to the user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Data.SqlClient;
using System.Data.Common;
using System.Reflection;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        /// <summary>
        /// Saves the department editor as a new row or as an update of the row whose DPid is in
        /// DeptId. The branch is chosen by exact string match on lblTaskDepartment; any other label
        /// text passes validation and the lookup, then does nothing more.
        /// </summary>
        private void btnSaveDepartment_Click(object sender, EventArgs e)
        {
            try
            {
                // First check catches a fully blank editor: index 0 is treated as the placeholder
                // entry, so 0 or -1 with an empty or whitespace name gives the general message. A
                // blank name with a chosen institute falls through to the name check below.
                if (cmbInstDept_New.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtNewDept.Text))
                {
                    string mandatoryMessage = "Please fill in all the required fields.";
                    string Mandatorytitle = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(mandatoryMessage, Mandatorytitle, buttons, MessageBoxIcon.Warning);
                    return;
                }
                // SelectedValue "0" is rejected as well as an empty text or no selection, so a
                // placeholder item whose value is 0 counts as no institute.
                if (cmbInstDept_New.Text == "" || cmbInstDept_New.SelectedIndex == -1 || cmbInstDept_New.SelectedValue.ToString() == "0")
                {
                    string Institutemessage = "Please select institute.";
                    string Institutetitle = "Select Institute";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(Institutemessage, Institutetitle, buttons, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(txtNewDept.Text) || string.IsNullOrWhiteSpace(txtNewDept.Text))
                {
                    string message = "Please enter the department name.";
                    string title = "Enter Department Name";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }


                // The mode text is set to "Update Existing Department" by the grid's update
                // button; the exact wording matters because it is compared below.
                string process = lblTaskDepartment.Text;

                // One timestamp is used for both the stored CreatedDate/UpdatedDate and the
                // checksum, so the two agree character for character.
                string currdatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // The combo's value is the institute's Inid, which keys the organization lookup
                // and is stored as InstId.
                int instselectedValue = Convert.ToInt32(cmbInstDept_New.SelectedValue);

                // Retrieve OrganizationId based on the selected instId
                string orgQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                var orgCommand = _dbManager.CreateCommand(orgQuery, connection);
                AddParameter(orgCommand, "@Inid", instselectedValue);
                object orgResult = orgCommand.ExecuteScalar();
                // No matching institute row gives a null scalar, which becomes organization 0;
                // that 0 is then stored and hashed as "0".
                int orgIdFromInst = orgResult != null ? Convert.ToInt32(orgResult) : 0;

                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }

                string name = txtNewDept.Text;
                string orgId = orgIdFromInst.ToString();
                string createdby = LogUserId;
                string createdDate = currdatetime;
                string updatedBy = "";
                string updated_ip_last = "";
                string updatedDate = "";
                // Dept arguments for CRC computation
                string deptNameCRC = CrcUtility.CalculateCRC(name);
                string instIdCRC = CrcUtility.CalculateCRC(instselectedValue.ToString());
                string orgIdCRC = CrcUtility.CalculateCRC(orgId);
                string createdbyCRC = CrcUtility.CalculateCRC(createdby);
                string createdDateCRC = CrcUtility.CalculateCRC(createdDate);
                // Although named like a plain value, this holds the checksum of the current IP,
                // not the IP itself.
                string createdip = CrcUtility.CalculateCRC(ipAddress);
                // The update fields are empty strings on creation, so their checksums are those of
                // "" and the new row's CRC still has nine parts.
                string updatedbyCRC = CrcUtility.CalculateCRC(updatedBy);
                string updated_ip_lastCRC = CrcUtility.CalculateCRC(updated_ip_last);
                string updatedDateCRC = CrcUtility.CalculateCRC(updatedDate);

                // Concatenate the arguments with commas
                string CRC = string.Join(",", deptNameCRC, instIdCRC, orgIdCRC, createdbyCRC, createdDateCRC, createdip, updatedbyCRC, updated_ip_lastCRC, updatedDateCRC);

                // Create branch: inserts the row with creator fields from the current user, time
                // and IP, and stores the nine-part CRC built above.
                if (process == "Create New Department")
                {
                    DbConnecton();
                    string query = @"insert into Inst_Department_Master (DPName,InstId,Createdby,
                                                     CreatedDate,Created_IP_Last,OrganizationId,CRC)
                                             values (@DeptName,@InstId,@Cby,@Created,@Created_IP_Last,@OrgId,@CRC)";
                    var command = _dbManager.CreateCommand(query, connection);
                    AddParameter(command, "@DeptName", txtNewDept.Text);
                    AddParameter(command, "@InstId", instselectedValue);
                    AddParameter(command, "@Cby", LogUserId);
                    AddParameter(command, "@Created", currdatetime.ToString());
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    AddParameter(command, "@OrgId", orgIdFromInst);
                    AddParameter(command, "@CRC", CRC);
                    command.ExecuteNonQuery();
                    connection.Close();

                    string message = "New department created.";
                    string title = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    // The activity log entry is written only after the confirmation box returns
                    // OK.
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Institute Master(Department)", LogUserId);
                    }
                    // Hides the editor, clears the name and reloads the grid so the new department
                    // appears.
                    panelDepartment.Visible = false;
                    txtNewDept.Text = "";
                    HideOverlay();
                    GetDepartment();
                }

                else if (process == "Update Existing Department")
                {
                    DbConnecton();

                    #region CRC verify
                    string dbCreatedBy = null;
                    string dbCreatedDate = null;
                    string dbCreated_IP_Last = null;

                    // Only a row not soft-deleted is read; if none matches, the three values stay
                    // null and are hashed as passed.
                    string previewQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM Inst_Department_Master 
                                          WHERE DPid = @DPid AND DeleteStatus = 0";

                    using (var previewCommand = _dbManager.CreateCommand(previewQuery, connection))
                    {
                        AddParameter(previewCommand, "@DPid", DeptId);

                        using (var reader = _dbManager.CreateDataReader(previewCommand))
                        {
                            if (reader.Read())
                            {
                                // Columns are read with GetString, so these fields are expected to
                                // be stored as text; a NULL becomes an empty string before
                                // hashing.
                                dbCreatedBy = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                dbCreatedDate = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                dbCreated_IP_Last = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                            }
                        }
                    }

                    string createdbyverify = CrcUtility.CalculateCRC(dbCreatedBy);
                    string createdDateverify = CrcUtility.CalculateCRC(dbCreatedDate);
                    string createdipverify = CrcUtility.CalculateCRC(dbCreated_IP_Last);

                    // Update CRC order: name, institute, organization, stored creator, stored
                    // created date, stored created IP, then the current user, current time and
                    // current IP as updater fields, all nine as checksums.
                    string CRCtoVerify = string.Join(",", deptNameCRC, instIdCRC, orgIdCRC, createdbyverify, createdDateverify, createdipverify, createdbyCRC, createdDateCRC, createdip);

                    #endregion

                    // DPid is taken from DeptId, set when the grid's update button was clicked;
                    // the other values go in as parameters.
                    string query = @"update Inst_Department_Master set DPName=@DeptName,InstId=@InstId,UpdatedBy=@Uby,
                                                         UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last,
                                                          OrganizationId=@OrgId,CRC = @CRC
                                                    where DPid =" + DeptId.ToString();
                    var command = _dbManager.CreateCommand(query, connection);
                    AddParameter(command, "@DeptName", txtNewDept.Text);
                    AddParameter(command, "@InstId", instselectedValue);
                    AddParameter(command, "@Uby", LogUserId);
                    AddParameter(command, "@Updated", currdatetime.ToString());
                    AddParameter(command, "@Updated_IP_Last", ipAddress);
                    AddParameter(command, "@OrgId", orgIdFromInst);
                    // The CRC column is replaced with the string rebuilt from stored creator
                    // values and the current update values.
                    AddParameter(command, "@CRC", CRCtoVerify);
                    command.ExecuteNonQuery();
                    connection.Close();

                    string message = "Department update successfully.";
                    string title = "Update";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Institute Master(Department)", LogUserId);
                    }
                    // Same teardown as creation: hide the editor, clear the name, remove the
                    // overlay, refresh the list.
                    panelDepartment.Visible = false;
                    txtNewDept.Text = "";
                    HideOverlay();
                    GetDepartment();

                }

            }

            catch (Exception exp)
            {
                // Failures are only logged with the method name, form name and a line number; the
                // user sees no message and the editor stays open.
                string source = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(exp.Message, source, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Closes the department editor without saving; its field contents are kept.
        /// </summary>
        private void btnCloseDepartment_Click(object sender, EventArgs e)
        {
            panelDepartment.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// Closes the designation editor without saving.
        /// </summary>
        private void btnCloseDesignation_Click(object sender, EventArgs e)
        {
            panelDesignation.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// Handles the grid's button columns by name: "RmvDept" soft-deletes after a rights check
        /// and a Yes/No prompt, "UpdateDept" opens the editor filled from the clicked row. Both
        /// checks are separate ifs on the column name, so clicks on other cells do nothing.
        /// </summary>
        private void dgvDepartment_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvDepartment.Columns[e.ColumnIndex].Name == "RmvDept")
                {
                    #region Role Rights Mgmt
                    // Permission is checked per click against RightsFormName before anything is
                    // read from the row.
                    bool hasDeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!hasDeleteRight)
                    {
                        MessageBox.Show($"You do not have permission to delete entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    #endregion Role Rights Mgmt
                    // The hidden "ID" column holds the DPid used as the row key.
                    int id = Convert.ToInt32(dgvDepartment.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    DialogResult result = MessageBox.Show("Are you sure you want to delete this department?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        DbConnecton();
                        // Delete is a soft delete: DeleteStatus becomes 1 with who, when and from
                        // which IP; the row stays in the table but the DeleteStatus = 0 filters
                        // elsewhere skip it.
                        string query = @"update Inst_Department_Master set DeleteStatus=1,
                                                DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where DPid =" + id.ToString();
                        var command = _dbManager.CreateCommand(query, connection);
                        AddParameter(command, "@Dby", LogUserId);
                        AddParameter(command, "@Deleted", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(command, "@Deleted_IP_Last", ipAddress);
                        command.ExecuteNonQuery();
                        connection.Close();
                        string message1 = "Department deleted successfully.";
                        string title1 = "Deleted";
                        MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                        DialogResult result1 = MessageBox.Show(message1, title1, buttons1, MessageBoxIcon.Information);
                        if (result1 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Institute Master(Department)", LogUserId);
                        }
                        // Reloads the grid so the deleted department disappears.
                        GetDepartment();
                    }
                }
                if (dgvDepartment.Columns[e.ColumnIndex].Name == "UpdateDept")
                {
                    #region Role Rights Mgmt
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasUpdateRight)
                    {
                        MessageBox.Show($"You do not have permission to update existing entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    #endregion Role Rights Mgmt
                    // DeptId is form state shared with btnSaveDepartment_Click; the update branch
                    // there writes to this DPid.
                    DeptId = Convert.ToInt32(dgvDepartment.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtNewDept.Text = dgvDepartment.Rows[e.RowIndex].Cells["Department Name"].Value.ToString();
                    // The institute is selected by matching the combo's display text to the grid's
                    // institute name, so the saved institute comes from whatever item that text
                    // selects.
                    cmbInstDept_New.Text = dgvDepartment.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();

                    // This exact text switches btnSaveDepartment_Click into its update branch.
                    lblTaskDepartment.Text = "Update Existing Department";
                    ShowStaticDeptInstitute1();

                    if (overlayPanel != null)
                    {
                        // The overlay reference is dropped so a new overlay panel is always built
                        // and brought to the front below.
                        overlayPanel = null;
                    }
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                   
                    ShowOverlay();

                    // The editor is placed at (25, 25) and moved to child index 0, the top of the
                    // z-order, so it sits above the overlay just added.
                    panelDepartment.Visible = true;
                    panelDepartment.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelDepartment);
                    this.Controls.SetChildIndex(panelDepartment, 0);
                }
            }
            catch (Exception exp)
            {
                string source = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(exp.Message, source, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads roles into dgvRole, checks each row's checksum, and adds the update/delete button
        /// columns once. It resets notVerifiedRoleCount first, so the count reflects only this
        /// load.
        /// </summary>
        private void GetRole()
        {
            notVerifiedRoleCount = 0;
            try
            {
                #region Role Rights Mgmt
                // Without the View right the method returns before querying, leaving the grid as
                // it was.
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewRight)
                {
                    MessageBox.Show($"You do not have permission to view data in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion Role Rights Mgmt
                DbConnecton();

                string query;
                // A fixed user id with OrgId 0 gets every non-deleted role; all other users get
                // roles limited to their organization and to institutes linked to their own
                // UserMaster row by email.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Admin Centre, no organization filter
                    query = @"select IRM.Rid [ID],
                                    IM.Name [Institute Name],
                                    IDPM.DPName [Department Name], 
                                    IDM.DName [Designation Name],
                                    IRM.RName [Role Name],
                                    IRM.InstId,
                                    IRM.DeptId,
                                    IRM.DesgId,
                                    IRM.OrganizationId,
                                    IRM.CreatedBy,IRM.CreatedDate,
                                    IRM.UpdatedBy,IRM.UpdatedDate,
                                    IRM.Created_IP_Last,
					IRM.Updated_IP_Last,IRM.CRC
                                    from Inst_Role_Master IRM
                                    left join Institute_Master IM on IM.Inid = IRM.InstId
                                    left join Inst_Department_Master IDPM on IDPM.DPid = IRM.DeptId
                                    left join Inst_Designation_Master IDM on IDM.Did = IRM.DesgId
                                    where IRM.DeleteStatus = 0 
                                    AND IDPM.DeleteStatus=0
                                    AND IM.DeleteStatus=0
                                    AND IDM.DeleteStatus = 0";
                }
                else
                {
                    // Regular users, filter by organization
                    query = @"select IRM.Rid [ID],
                                    IM.Name [Institute Name],
                                    IDPM.DPName [Department Name], 
                                    IDM.DName [Designation Name],
                                    IRM.RName [Role Name],
                                    IRM.InstId,
                                    IRM.DeptId,
                                    IRM.DesgId,
                                    IRM.OrganizationId,
                                    IRM.CreatedBy,IRM.CreatedDate,
                                    IRM.UpdatedBy,IRM.UpdatedDate,
                                    IRM.Created_IP_Last,
					IRM.Updated_IP_Last,IRM.CRC
                                    from Inst_Role_Master IRM
                                    left join Institute_Master IM on IM.Inid = IRM.InstId
                                    left join Inst_Department_Master IDPM on IDPM.DPid = IRM.DeptId
                                    left join Inst_Designation_Master IDM on IDM.Did = IRM.DesgId
                                    LEFT JOIN UserMaster UM ON UM.InstituteId = IRM.InstId
                                    where IRM.DeleteStatus = 0 
                                    AND IDPM.DeleteStatus=0 
                                    AND UM.DeleteStatus=0
                                    AND IM.DeleteStatus=0
                                    AND IDM.DeleteStatus = 0 
                                    and IRM.OrganizationId = @OrgId
                                    AND IDM.OrganizationId = @OrgId
                                    AND UM.OrganizationId = @OrgId
                                    AND IM.OrganizationId = @OrgId
                                    and IDPM.OrganizationId = @OrgId
                                    AND UM.Email = @LogUserId";
                }

                // Search filtering
                bool filterByRoleName = !string.IsNullOrEmpty(txtRole.Text) || !string.IsNullOrWhiteSpace(txtRole.Text);
                // When filtering, a LIKE clause on the role name is appended to whichever query
                // was chosen.
                if (filterByRoleName)
                {
                    query = query + " and IRM.RName like @RoleName ";
                }

                // Both @OrgId and @LogUserId are added in every case, even though the unfiltered
                // query does not reference them.
                var command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);
                if (filterByRoleName)
                {
                    // The text is wrapped in % for a contains match; for example "Lab" matches
                    // "Senior Lab Assistant". The check above is true for any non-empty text, so
                    // whitespace-only input also filters.
                    AddParameter(command, "@RoleName", "%" + txtRole.Text + "%");
                }
                var adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                // An empty result only shows a message; the grid, the not-verified label and the
                // button are left unchanged.
                if (dt.Rows.Count > 0)
                {

                    #region verify CRC
                    // The column is added before the table is bound to the grid, so the grid gains
                    // it as well. The colouring loop below reads it from the grid cells by name.
                    dt.Columns.Add("IsVerified", typeof(string));
                    dgvRole.DataSource = dt;
                    // Rebuilds each row's checksum from the DataTable values as strings and
                    // compares it with the stored CRC column.
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        string name = row["Role Name"].ToString();
                        string deptid = row["DeptId"].ToString();
                        string desgid = row["DesgId"].ToString();
                        string createdbyDB = row["Createdby"].ToString();
                        string createdDateDB = row["CreatedDate"].ToString();
                        string institeId = row["InstId"].ToString();
                        string orgId = row["OrganizationId"].ToString();
                        string createdip = row["Created_IP_Last"].ToString();
                        string updatedbyDB = row["UpdatedBy"].ToString();
                        string updatedDateDB = row["UpdatedDate"].ToString();
                        string updated_ip_lastDB = row["Updated_IP_Last"].ToString();
                        string CRCDB = row["CRC"].ToString();
                        string nameCRC = CrcUtility.CalculateCRC(name);
                        string deptidCRC = CrcUtility.CalculateCRC(deptid);
                        string desgidCRC = CrcUtility.CalculateCRC(desgid);
                        string createdbyDBCRC = CrcUtility.CalculateCRC(createdbyDB);
                        string createdDateDBCRC = CrcUtility.CalculateCRC(createdDateDB);
                        string institeIdCRC = CrcUtility.CalculateCRC(institeId);
                        string orgIdCRC = CrcUtility.CalculateCRC(orgId);
                        string createdipCRC = CrcUtility.CalculateCRC(createdip);
                        string updatedbyDBCRC = CrcUtility.CalculateCRC(updatedbyDB);
                        string updatedDateDBCRC = CrcUtility.CalculateCRC(updatedDateDB);
                        string updated_ip_lastCRC = CrcUtility.CalculateCRC(updated_ip_lastDB);

                        // Role CRC order is name, department, designation, institute, creator,
                        // created date, organization, created IP, updater, updated date, updated
                        // IP: eleven checksums. Changing a field outside the app, or storing it in
                        // a different text form, makes the string differ.
                        string CRCtoVerify = string.Join(",", nameCRC, deptidCRC, desgidCRC,
                                          institeIdCRC,
                                          createdbyDBCRC,
                                          createdDateDBCRC, orgIdCRC,
                                          createdipCRC, updatedbyDBCRC, updatedDateDBCRC, updated_ip_lastCRC);

                        if (CRCtoVerify == CRCDB)
                        {
                            row["IsVerified"] = "Verified";
                        }
                        else
                        {
                            row["IsVerified"] = "Not Verified";
                            // Each mismatch increments the form-level counter shown in
                            // lblNotVerifiedROLECount.
                            notVerifiedRoleCount++;
                        }
                    }
                    // Grid rows mirror the bound DataTable rows, so the IsVerified cell carries
                    // the result set just above.
                    foreach (DataGridViewRow row in dgvRole.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {

                            row.DefaultCellStyle.BackColor = Color.Red;
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                    }
                    lblNotVerifiedROLECount.Text = notVerifiedRoleCount.ToString();
                    // The not-verified button and count are shown only when at least one row
                    // failed.
                    btnNotVerifiedROLE.Visible = notVerifiedRoleCount > 0;
                    lblNotVerifiedROLECount.Visible = notVerifiedRoleCount > 0;

                    #endregion

                    // The query gives 16 columns plus IsVerified, so 17. Buttons are added only at
                    // that count. After insertion the grid has 19, and rebinding keeps the
                    // manually added columns, so later loads skip this block. btnClearRole_Click
                    // clears all columns, which brings the count back to 17 on the next load.
                    if (dgvRole.Columns.Count <= 17)
                    {
                        DataGridViewButtonColumn editButtonColumn = new DataGridViewButtonColumn();
                        editButtonColumn.HeaderText = "Update";
                        editButtonColumn.Text = "Update";
                        editButtonColumn.UseColumnTextForButtonValue = true;
                        editButtonColumn.Width = 80;
                        // The names "UpdateRole" and "RmvRole" identify the button columns in the
                        // grid's click handling, so renaming them changes which column triggers
                        // which action.
                        editButtonColumn.Name = "UpdateRole";
                        dgvRole.Columns.Insert(0, editButtonColumn);
                        DataGridViewButtonColumn removeButtonColumn = new DataGridViewButtonColumn();
                        removeButtonColumn.HeaderText = "Delete";
                        removeButtonColumn.Text = "Delete";
                        removeButtonColumn.UseColumnTextForButtonValue = true;
                        removeButtonColumn.Width = 80;
                        removeButtonColumn.Name = "RmvRole";
                        dgvRole.Columns.Insert(1, removeButtonColumn);
                    }

                    dgvRole.AutoResizeColumns();
                    dgvRole.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    // Key, audit, checksum and verification columns are hidden after binding. They
                    // stay in the data, and the red colouring above and the checksum stay
                    // available.
                    if (dgvRole.Columns.Contains("ID"))
                    {
                        dgvRole.Columns["ID"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("DesgId"))
                    {
                        dgvRole.Columns["DesgId"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("DeptId"))
                    {
                        dgvRole.Columns["DeptId"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("InstId"))
                    {
                        dgvRole.Columns["InstId"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("OrganizationId"))
                    {
                        dgvRole.Columns["OrganizationId"].Visible = false;
                    }

                    if (dgvRole.Columns.Contains("CreatedBy"))
                    {
                        dgvRole.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("CreatedDate"))
                    {
                        dgvRole.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("UpdatedBy"))
                    {
                        dgvRole.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("UpdatedDate"))
                    {
                        dgvRole.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("Created_IP_Last"))
                    {
                        dgvRole.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvRole.Columns["Updated_IP_Last"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("CRC"))
                    {
                        dgvRole.Columns["CRC"].Visible = false;
                    }
                    if (dgvRole.Columns.Contains("IsVerified"))
                    {
                        dgvRole.Columns["IsVerified"].Visible = false;
                    }
                }
                else
                {
                    string message = "There is no record found.";
                    string title = "No Records";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exp)
            {
                // Any query or binding failure is logged only; the grid keeps whatever it showed
                // before.
                string source = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(exp.Message, source, FormName, lineNumber);
            }

        }
        /// <summary>
        /// Closes the role editor, reloads the role grid and records a search in the activity log
        /// when the grid has rows.
        /// </summary>
        private void btnViewRole_Click(object sender, EventArgs e)
        {
            notVerifiedRoleCount = 0;
            panelRole.Visible = false;
            GetRole();
            if (dgvRole.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "Institute Master(Role)", LogUserId);
            }
        }

        /// <summary>
        /// Decides how the role editor shows the institute: the unrestricted user gets the editable
        /// combo. Everyone else gets a label showing the item at index 1, so index 0 is treated as
        /// a placeholder.
        /// </summary>
        private void ShowStaticRoleInstitute()
        {
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstRoleNew.Focus();
                cmbInstRoleNew.Visible = true;
            }
            else
            {
                lblinstitute3.Visible = true;
                // More than one item means at least one real institute after the placeholder;
                // otherwise a fixed message is shown.
                if (cmbInstRoleNew.Items.Count > 1)
                {
                    cmbInstRoleNew.SelectedIndex = 1;
                    lblinstitute3.Text = cmbInstRoleNew.Text.ToString();
                }
                else
                {
                    lblinstitute3.Text = "No institute available";
                }
            }
        }

        /// <summary>
        /// Toggles the role editor: if it is visible, a click hides it. Otherwise the combos and
        /// name are reset and the editor opens above a fresh overlay in create mode.
        /// </summary>
        private void btnCreateNewRole_Click(object sender, EventArgs e)
        {
            try
            {
                #region Role Rights Mgmt
                bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!hasCreateRight)
                {
                    MessageBox.Show($"You do not have permission to create new entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion Role Rights Mgmt
                if (panelRole.Visible)
                {
                    panelRole.Visible = false;
                }
                else
                {
                    // Setting SelectedValue to 0 chooses the combo item whose value is 0, clearing
                    // the previous institute, department and designation choice.
                    cmbInstRoleNew.SelectedValue = 0;
                    cmbDeptRoleNew.SelectedValue = 0;
                    cmbDesigRoleNew.SelectedValue = 0;

                    txtRoleNew.Text = "";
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
                    panelRole.Visible = true;
                    // Same placement as the department editor: position (25, 25) and child index 0
                    // so it is drawn above the overlay.
                    panelRole.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelRole);
                    this.Controls.SetChildIndex(panelRole, 0);
                    // The mode text is set before ShowStaticRoleInstitute, which may change the
                    // selected institute for users with an organization.
                    lblTaskRole.Text = "Create New Role";
                    ShowStaticRoleInstitute();
                }
            }
            catch (Exception exp)
            {
                string source = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(exp.Message, source, FormName, lineNumber);
            }

        }
        /// <summary>
        /// Resets the role search: clears the filter and unbinds the grid. Columns.Clear also
        /// removes the two button columns, so the next GetRole adds them again. It also hides the
        /// editor and the not-verified indicators.
        /// </summary>
        private void btnClearRole_Click(object sender, EventArgs e)
        {
            try
            {
                txtRole.Text = "";
                dgvRole.DataSource = null;
                dgvRole.Columns.Clear();
                panelRole.Visible = false;
                btnNotVerifiedROLE.Visible = false;
                lblNotVerifiedROLECount.Visible = false;
            }
            catch (Exception exp)
            {
                string source = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(exp.Message, source, FormName, lineNumber);
            }
        }
    }
}
