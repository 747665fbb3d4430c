/*
 * Runs the role-and-rights panel of the user form. Opening the Role tab loads the lookup lists and
 * the saved role rights. The institute, department, designation and role combo boxes are chained,
 * so each selection reloads the next list from its master table, narrowed by the form's OrgId
 * unless the login is the hard-coded super user. Saving looks up the chosen institute's
 * organization, turns each grid row into four 0/1 right flags, and updates the matching
 * RoleRight_Master rows for the chosen user along with a comma-joined string of CrcUtility
 * checksums. Every method except closeandcleardata logs exceptions through LogError and does not
 * rethrow them.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Data.Common;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Sets the five selection combo boxes back to the "--Select--" text; it resets the same
        /// controls as ClearRoleRightPanel, in a different order and without the try/catch.
        /// </summary>
        private void closeandcleardata()
        {
            cmbUser.Text = "--Select--";
            cmbInstitute.Text = "--Select--";
            cmbDepartment.Text = "--Select--";
            cmbDesig.Text = "--Select--";
            cmbRole.Text = "--Select--";
        }

        /// <summary>
        /// Acts only when the newly selected tab is named "Role"; switching to any other tab does
        /// nothing here, and a null SelectedTab throws, which the catch block logs.
        /// </summary>
        private void tabcUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabcUser.SelectedTab.Name == "Role")
                {
                    // The four lookup lists and the role-right grid are reloaded every time the
                    // Role tab is entered, so selections made earlier on this tab are replaced.
                    FillInstitute();
                    FillUser();
                    FillDepartment();
                    FillDesignation();
                    FillRole();
                    LoadRoleRight();

                    // Show the combo box for the super user
                    if (UserIDLogin == "Obvitra" && OrgId == 0)
                    {
                        // Only the "Obvitra" login with OrgId 0 may choose among all institutes.
                        // Everyone else gets a read-only label.
                        cmbInstitute_S.Focus();
                        cmbInstitute_S.Visible = true;
                    }
                    // Otherwise show the label with the combo box value
                    else
                    {
                        lblinstitute_S.Visible = true;
                        // With more than one item in the list, the item at index 1 is selected and
                        // its display text is copied into the read-only label; with zero or one
                        // item the label gets a fixed message instead.
                        if (cmbInstitute_S.Items.Count > 1)
                        {
                            cmbInstitute_S.SelectedIndex = 1;
                            lblinstitute_S.Text = cmbInstitute_S.Text.ToString();
                        }
                        else
                        {
                            lblinstitute_S.Text = "No institute available";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The method name from reflection, the form name and a line number from
                // GetCurrentLineNumber go to LogError; the exception is swallowed, so the tab
                // still switches.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }

        /// <summary>
        /// Refills cmbDepartment with the departments of the chosen institute. This is the first
        /// link of the chain institute → department → designation → role, where each handler reads
        /// the SelectedValue of the combos above it.
        /// </summary>
        private void cmbInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                 // DbConnecton prepares the shared connection field that the command below runs
                 // on.
                 DbConnecton();
               string query;
                // Determine query based on user role and organization ID
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    // The super-user query has no organization filter, so departments of every
                    // organization under the institute are listed.
                    query = @"select DPid,DPName from Inst_Department_Master 
                                         where DeleteStatus=0 and InstId=@InstId";
                }
                else
                {
                    query = @"select DPid,DPName from Inst_Department_Master 
                                         where DeleteStatus=0 and InstId=@InstId and OrganizationId=@OrgId ";
                }

                // Create the command and add parameters
                var command = _dbManager.CreateCommand(query, connection);
                // SelectedValue is passed as-is, so before a value member is bound it may not be a
                // plain id.
                AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                // @OrgId is added in both branches even though only the narrowed query refers to
                // it.
                AddParameter(command, "@OrgId", OrgId);

                // Use the DataAdapter to fill the DataTable
                var adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                // DbDataAdapter.Fill opens a closed connection itself and returns it to its
                // earlier state afterwards, so this works whether or not DbConnecton opened it.
                adapter.Fill(dt);

                // Insert a "Select" option at the 0 position
                DataRow newRow = dt.NewRow();
                // Column 0 is DPid and column 1 is DPName, so the placeholder row has id 0 and
                // text "--Select--", and the save handler's SelectedIndex <= 0 test treats index 0
                // as "nothing chosen".
                newRow[0] = 0; // Unique identifier for "Select"
                newRow[1] = "--Select--"; // Value to be displayed in the ComboBox

                // Insert the new row at the 0 position
                dt.Rows.InsertAt(newRow, 0);

                // Assign the DataTable with the new row to the ComboBox DataSource
                cmbDepartment.DataSource = dt;
                // Display and value members are set after DataSource, so "DPName" is what the user
                // sees and SelectedValue becomes the DPid of the chosen row.
                cmbDepartment.DisplayMember = "DPName";
                cmbDepartment.ValueMember = "DPid";

                // Closed explicitly because the connection is a shared field that the next handler
                // reuses.
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }

        /// <summary>
        /// Second link of the chain: lists designations that match both the chosen institute and
        /// the chosen department, with a "--Select--" row of id 0 at the top.
        /// </summary>
        private void cmbDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query;
                // Determine query based on user role and organization ID
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    // Like the department query, the super-user form drops only the OrganizationId
                    // condition; InstId and DeptId still apply.
                    query = @"select Did,DName from Inst_Designation_Master
                                        where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId";
                }
                else
                {
                    query = @"select Did,DName from Inst_Designation_Master
                                        where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and OrganizationId=@OrgId";
                }

                // Create the command and add parameters
                var command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                // With the placeholder selected, @DeptId is 0, so the list normally holds only the
                // "--Select--" row.
                AddParameter(command, "@DeptId", cmbDepartment.SelectedValue);
                AddParameter(command, "@OrgId", OrgId);

                // Use the DataAdapter to fill the DataTable
                var adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                // Insert a "Select" option at the 0 position
                DataRow newRow = dt.NewRow();
                newRow[0] = 0; // Unique identifier for "Select"
                newRow[1] = "--Select--"; // Value to be displayed in the ComboBox

                // Insert the new row at the 0 position
                dt.Rows.InsertAt(newRow, 0);

                // Assign the DataTable with the new row to the ComboBox DataSource
                cmbDesig.DataSource = dt;
                cmbDesig.DisplayMember = "DName";
                cmbDesig.ValueMember = "Did";

                // Close the connection
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }

        /// <summary>
        /// Last link of the chain: fills cmbRole with roles that match institute, department and
        /// designation together, using the same placeholder-at-zero pattern.
        /// </summary>
        private void cmbDesig_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query;
                // Determine query based on user role and organization ID
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select Rid,RName from Inst_Role_Master
                                   where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and DesgId=@DesgId";
                }
                else
                {
                    query = @"select Rid,RName from Inst_Role_Master
                                   where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and DesgId=@DesgId and OrganizationId=@OrgId";
                }

                // Create the command and add parameters
                var command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(command, "@DeptId", cmbDepartment.SelectedValue);
                // All three upstream selections must match, so changing the institute or
                // department without re-picking the designation filters roles by a stale
                // combination.
                AddParameter(command, "@DesgId", cmbDesig.SelectedValue);
                AddParameter(command, "@OrgId", OrgId);

                // Use the DataAdapter to fill the DataTable
                var adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                // Insert a "Select" option at the 0 position
                DataRow newRow = dt.NewRow();
                newRow[0] = 0; // Unique identifier for "Select"
                newRow[1] = "--Select--"; // Value to be displayed in the ComboBox

                // Insert the new row at the 0 position
                dt.Rows.InsertAt(newRow, 0);

                // Assign the DataTable with the new row to the ComboBox DataSource
                cmbRole.DataSource = dt;
                cmbRole.DisplayMember = "RName";
                cmbRole.ValueMember = "Rid";

                // Close the connection
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }

        /// <summary>
        /// Saves the grid of per-form rights for the selected user. Order: selection check,
        /// validation by rolerightsaveoperation, organization lookup, shared values and checksums,
        /// then the create or update branch chosen by lblRoleRightTask.
        /// </summary>
        private void btnSaveRoleRights_Click(object sender, EventArgs e)
        {
            try
            {
                // The single & operators are plain boolean ANDs here, so the warning fires only
                // when every one of the five combos sits at index 0 or below (-1 means no
                // selection).
                if (cmbUser.SelectedIndex <= 0 & cmbInstitute.SelectedIndex <= 0 & cmbDepartment.SelectedIndex <= 0 & cmbDesig.SelectedIndex <= 0 & cmbRole.SelectedIndex <= 0)
                {
                    ShowWarning("Please fill in all the required fields.", "Missing Information");
                    return;
                }

                // Validation
                if (!rolerightsaveoperation.SaveRoleRightsSave(cmbInstitute, cmbDepartment, cmbDesig, cmbRole, cmbUser))
                {
                    // Nothing is written when SaveRoleRightsSave returns false; any message to the
                    // user comes from that method.
                    return;
                }

                // Perform save operation
                DbConnecton();
                // Opened only if it is not already open, because ExecuteScalar, unlike the
                // adapter, needs an open connection.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // Convert.ToInt32 throws on a non-numeric SelectedValue, and the outer catch logs
                // that.
                int institutekeyid = Convert.ToInt32(cmbInstitute.SelectedValue);
                string marksheetQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                var marksheetCommand = _dbManager.CreateCommand(marksheetQuery, connection);
                AddParameter(marksheetCommand, "@Inid", institutekeyid);
                // ExecuteScalar returns the first column of the first row; when the institute id
                // matches no row it returns null, and the next line maps that to organization id
                // 0.
                object result = marksheetCommand.ExecuteScalar();
                int getorganizationid = result != null ? Convert.ToInt32(result) : 0;
                if (connection.State != ConnectionState.Closed) { connection.Close(); }

                // The connection is set up again before the write phase because it was closed
                // straight after the lookup.
                DbConnecton();

                // This second call passes the same arguments as the validation call above, and its
                // return value is ignored.
                rolerightsaveoperation.SaveRoleRightsSave(cmbInstitute, cmbDepartment, cmbDesig, cmbRole, cmbUser);

                // These are the parameters to be passed for database pushing
                string createdDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The label text picks the branch below; any text other than the two task strings
                // writes nothing and shows no message.
                string task = lblRoleRightTask.Text;
                // The checkbox becomes 1 or 0; that number is saved in Administrator, and its
                // checksum is the last entry of every CRC string.
                int administrator = chkAdministrator.Checked ? 1 : 0;
                // SelectedValue.ToString() throws on a null selection, so all five combos need
                // bound values by this point.
                string val15 = cmbUser.SelectedValue.ToString();
                string val16 = cmbRole.SelectedValue.ToString();
                string val17 = cmbDesig.SelectedValue.ToString();
                string val18 = cmbDepartment.SelectedValue.ToString();
                string val19 = cmbInstitute.SelectedValue.ToString();
                string val21 = getorganizationid.ToString();
                string val22 = UserIDLogin;
                string val23 = createdDateTime;
                // val24 to val26 are the updated-by, updated-date and updated-IP values; the
                // create branch writes these empty strings, and their checksums fill positions 14
                // to 16 of its CRC string.
                string val24 = "";
                string val25 = "";
                string val26 = "";
                // Each value is checksummed on its own through CrcUtility; the create and update
                // branches join these per-value strings in different orders.
                string val27 = CrcUtility.CalculateCRC(administrator.ToString());
                string val28 = CrcUtility.CalculateCRC(val15);
                string val29 = CrcUtility.CalculateCRC(val16);
                string val30 = CrcUtility.CalculateCRC(val17);
                string val31 = CrcUtility.CalculateCRC(val18);
                string val32 = CrcUtility.CalculateCRC(val19);
                string val33 = CrcUtility.CalculateCRC(val22);
                string val34 = CrcUtility.CalculateCRC(val23);
                string val35 = CrcUtility.CalculateCRC(val21);
                // ipAddress is a form field; its checksum sits in both CRC strings, while the raw
                // value goes to Created_IP_Last on create or Updated_IP_Last on update.
                string val36 = CrcUtility.CalculateCRC(ipAddress);
                string val37 = CrcUtility.CalculateCRC(val24);
                string val38 = CrcUtility.CalculateCRC(val25);
                string val39 = CrcUtility.CalculateCRC(val26);


                // The create branch also issues UPDATE, not INSERT, so only rows already stored
                // for this user and form name, with DeleteStatus 0, change; a grid row with no
                // match changes nothing.
                if (task == "Create New Role")
                {
                    DbConnecton();

                    // Save details to Role Right Master
                    if (dgvShowRoleRightsForm.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in dgvShowRoleRightsForm.Rows)
                        {
                            // Cell 0 holds the form name that, together with the user id, picks
                            // the row to update; a null cell becomes an empty string.
                            string val10 = row.Cells[0].Value?.ToString() ?? string.Empty;
                            // Cells 1 to 4 are the view, create, update and delete checkboxes.
                            // DBNull or false gives 0, true gives 1, and a null value also gives 0
                            // because Convert.ToBoolean(null) returns false.
                            int val11 = row.Cells[1].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[1].Value) ? 0 : 1;
                            int val12 = row.Cells[2].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[2].Value) ? 0 : 1;
                            int val13 = row.Cells[3].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[3].Value) ? 0 : 1;
                            int val14 = row.Cells[4].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[4].Value) ? 0 : 1;

                            // The four right flags are checksummed per row, while the user, role,
                            // institute and other checksums are computed once and shared by all
                            // rows.
                            string viewRightHash = CrcUtility.CalculateCRC(val11.ToString());
                            string createRightHash = CrcUtility.CalculateCRC(val12.ToString());
                            string updateRightHash = CrcUtility.CalculateCRC(val13.ToString());
                            string deleteRightHash = CrcUtility.CalculateCRC(val14.ToString());

                            // The create-branch CRC is 17 comma-joined checksums: the four right
                            // flags, user, role, designation, department, institute, login,
                            // timestamp, organization, IP, the three empty update fields, then
                            // administrator.
                            string mergedData = string.Join(",", viewRightHash, createRightHash, updateRightHash, deleteRightHash, val28, val29, val30, val31, val32, val33, val34, val35,
                                val36, val37, val38, val39, val27);

                            // Besides the rights and the organization chain, this statement
                            // overwrites the created-by, created-date and created-IP columns and
                            // empties the three updated columns.
                            string query = @"UPDATE RoleRight_Master 
                                    SET View_Right = @VR, Create_Right = @CR, Update_Right = @UR, Delete_Right = @DR, 
                                        RoleId = @RoleId, DesignationId = @DesignationId, DepartmentId = @DepartmentId,InstituteId = @InstituteId,
                                        Createdby = @Createdby,CreatedDate = @CreatedDate,Created_IP_Last = @Created_IP_Last,
                                        OrganizationId = @OrganizationId,CRC = @CRC, Administrator = @Administrator,
                                        UpdatedBy = @Uby,UpdatedDate = @Updated,Updated_IP_Last = @Updated_IP_Last
                                    WHERE UserId = @UserId AND Form_Names = @FormName AND DeleteStatus = 0";



                            // Create command and add parameters
                            using (var command = _dbManager.CreateCommand(query, connection))
                            {
                                // The user id is read from the combo on every row, so every row of
                                // the grid updates rights for the same user.
                                AddParameter(command, "@UserId", cmbUser.SelectedValue);
                                AddParameter(command, "@FormName", val10);
                                AddParameter(command, "@VR", val11);
                                AddParameter(command, "@CR", val12);
                                AddParameter(command, "@UR", val13);
                                AddParameter(command, "@DR", val14);
                                AddParameter(command, "@RoleId", cmbRole.SelectedValue);
                                AddParameter(command, "@DesignationId", cmbDesig.SelectedValue);
                                AddParameter(command, "@DepartmentId", cmbDepartment.SelectedValue);
                                AddParameter(command, "@InstituteId", cmbInstitute.SelectedValue);
                                AddParameter(command, "@Createdby", UserIDLogin);
                                // The timestamp is the string formatted once above (four-digit
                                // year, 24-hour clock), so every row saved in one click carries
                                // the same value.
                                AddParameter(command, "@CreatedDate", createdDateTime);
                                AddParameter(command, "@Created_IP_Last", ipAddress);
                                AddParameter(command, "@OrganizationId", getorganizationid);
                                AddParameter(command, "@CRC", mergedData);
                                AddParameter(command, "@Administrator", administrator);
                                AddParameter(command, "@Uby", val24);
                                AddParameter(command, "@Updated", val25);
                                AddParameter(command, "@Updated_IP_Last", val26);

                                // The number of affected rows is ignored, so a form name with no
                                // stored row still counts as saved.
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    // The success message is shown after the loop even when the grid had no rows
                    // and nothing was written.
                    connection.Close();

                    string message = "New RoleRight created.";
                    string caption = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult dialogResult = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                    // The activity log entry is written only when the message box returns OK.
                    if (dialogResult == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "User Master - Role & Rights", UserIDLogin);
                    }

                    // After a save the selections are cleared, the panel and overlay are hidden,
                    // and the role-right list is reloaded so it shows the new values.
                    ClearRoleRightPanel();
                    panelRoleRight.Visible = false;
                    HideOverlay();
                    LoadRoleRight();
                }
                else if (task == "Update Existing Role")
                {
                    // The update branch keeps the stored creation details, stamps the updated
                    // columns with the current login, time and IP, and folds the creation details
                    // into the CRC.
                    DbConnecton();

                    if (dgvShowRoleRightsForm.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in dgvShowRoleRightsForm.Rows)
                        {
                            // Each row's form name and four flags are read exactly as in the
                            // create branch: 1 only for a true, non-null cell.
                            string val10 = row.Cells[0].Value?.ToString() ?? string.Empty;
                            int val11 = row.Cells[1].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[1].Value) ? 0 : 1;
                            int val12 = row.Cells[2].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[2].Value) ? 0 : 1;
                            int val13 = row.Cells[3].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[3].Value) ? 0 : 1;
                            int val14 = row.Cells[4].Value == DBNull.Value || !Convert.ToBoolean(row.Cells[4].Value) ? 0 : 1;

                            // Fetch existing CreatedBy, CreatedDate, and Created_IP_Last from the database were only rightsetting is updated.
                            string fetchQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM RoleRight_Master 
                                          WHERE UserId = @UserId AND Form_Names = @FormName AND DeleteStatus = 0";

                            // All three stay null when no stored row matches, and each null is
                            // then checksummed as an empty string.
                            string createdBy = null, createdDate = null, createdIp = null;

                            using (var fetchCommand = _dbManager.CreateCommand(fetchQuery, connection))
                            {
                                AddParameter(fetchCommand, "@UserId", cmbUser.SelectedValue);
                                AddParameter(fetchCommand, "@FormName", val10);

                                using (var reader = _dbManager.CreateDataReader(fetchCommand))
                                {
                                    // Only the first matching row is read; the reader is disposed
                                    // before the update runs on the same connection.
                                    if (reader.Read())
                                    {
                                        // GetString expects a string column; a DBNull column value
                                        // is kept as null instead.
                                        createdBy = reader[0] != DBNull.Value ? reader.GetString(0) : null;
                                        createdDate = reader[1] != DBNull.Value ? reader.GetString(1) : null;
                                        createdIp = reader[2] != DBNull.Value ? reader.GetString(2) : null;
                                    }
                                }
                            }

                            // Calculate CRC hashes using the existing or updated data
                            string viewRightHash = CrcUtility.CalculateCRC(createdBy ?? string.Empty);
                            string createRightHash = CrcUtility.CalculateCRC(createdDate ?? string.Empty);
                            string updateRightHash = CrcUtility.CalculateCRC(createdIp ?? string.Empty);
                            // In this branch the variable names do not match what they hash:
                            // deleteRightHash, createRightValueHash, updateRightValueHash and
                            // deleteRightValueHash hold the view, create, update and delete flags,
                            // while viewRightHash, createRightHash and updateRightHash hold the
                            // stored created-by, created-date and created-IP values.
                            string deleteRightHash = CrcUtility.CalculateCRC(val11.ToString() ?? string.Empty);
                            string createRightValueHash = CrcUtility.CalculateCRC(val12.ToString() ?? string.Empty);
                            string updateRightValueHash = CrcUtility.CalculateCRC(val13.ToString() ?? string.Empty);
                            string deleteRightValueHash = CrcUtility.CalculateCRC(val14.ToString() ?? string.Empty);

                            // Merge all the hashed values into one string
                            string mergedData = string.Join(",", deleteRightHash, createRightValueHash, updateRightValueHash, deleteRightValueHash, val28, val29, val30, val31, val32, viewRightHash, createRightHash, val35,
                                updateRightHash, val33, val34, val36, val27);

                            // Update the existing record with the new CRC hash
                            string query = @"UPDATE RoleRight_Master 
                                    SET View_Right = @VR, Create_Right = @CR, Update_Right = @UR, Delete_Right = @DR, 
                                        RoleId = @RoleId, DesignationId = @DesignationId, DepartmentId = @DepartmentId,InstituteId = @InstituteId,
                                        UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last,
                                        OrganizationId = @OrganizationId,CRC = @CRC, Administrator = @Administrator
                                    WHERE UserId = @UserId AND Form_Names = @FormName AND DeleteStatus = 0";



                            // This update leaves the Createdby, CreatedDate and Created_IP_Last
                            // columns untouched, so the values read above stay in the table and
                            // appear only inside the CRC.
                            using (var command = _dbManager.CreateCommand(query, connection))
                            {
                                AddParameter(command, "@UserId", cmbUser.SelectedValue);
                                AddParameter(command, "@FormName", val10);
                                AddParameter(command, "@VR", val11);
                                AddParameter(command, "@CR", val12);
                                AddParameter(command, "@UR", val13);
                                AddParameter(command, "@DR", val14);
                                AddParameter(command, "@RoleId", cmbRole.SelectedValue);
                                AddParameter(command, "@DesignationId", cmbDesig.SelectedValue);
                                AddParameter(command, "@DepartmentId", cmbDepartment.SelectedValue);
                                AddParameter(command, "@InstituteId", cmbInstitute.SelectedValue);
                                // The current login, timestamp and IP are written as the last
                                // updater of every row saved in this click.
                                AddParameter(command, "@Uby", UserIDLogin);
                                AddParameter(command, "@Updated", createdDateTime);
                                AddParameter(command, "@Updated_IP_Last", ipAddress);
                                AddParameter(command, "@OrganizationId", getorganizationid);
                                AddParameter(command, "@CRC", mergedData);
                                AddParameter(command, "@Administrator", administrator);

                                // Execute the update command
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    // As in the create branch, the message below shows even if no grid row matched
                    // a stored record.
                    connection.Close();


                    string message = "Role Right update successfully.";
                    string caption = "Update";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;

                    // Same closing sequence as the create branch, but the activity log action is
                    // "Update".
                    DialogResult dialogResult = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                    if (dialogResult == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "User Master - Role & Rights", UserIDLogin);
                    }

                    ClearRoleRightPanel();
                    panelRoleRight.Visible = false;
                    HideOverlay();
                    LoadRoleRight();
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }

        /// <summary>
        /// Sets the five selection combos back to "--Select--" after a save; only the visible text
        /// is set, and any exception is logged.
        /// </summary>
        private void ClearRoleRightPanel()
        {
            try
            {
                cmbInstitute.Text = "--Select--";
                cmbDepartment.Text = "--Select--";
                cmbDesig.Text = "--Select--";
                cmbRole.Text = "--Select--";
                cmbUser.Text = "--Select--";
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the save that called this method still goes on
                // to hide the panel and reload the list.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, errorLine);
            }
        }
    }
}
