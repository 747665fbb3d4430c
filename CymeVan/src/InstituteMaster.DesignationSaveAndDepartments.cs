/*
 * Handles the designation and department parts of the institute master form: saving a designation
 * as a new or an updated row, the designation grid's Delete and Update buttons, and loading,
 * filtering, checking and clearing the department grid. The save handler picks insert or update
 * from the text of lblTaskDesignation. The grid's Update button sets that text and the DesgId
 * field, so an update save relies on that click coming first. Each saved row gets a CRC string
 * built from per-field checksums, and the department load rebuilds such a string for every row to
 * flag rows whose stored CRC differs. Exceptions are written to the error log, not shown to the
 * user.
 */
using CrystalDecisions.Shared;
using CsvHelper.Configuration;
using CsvHelper;
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        /// <summary>
        /// Validates the popup fields, looks up the institute's organization, builds the CRC
        /// string, then inserts or updates the row in Inst_Designation_Master. Which of the two
        /// happens depends on the popup's task label. If that label holds neither task text, the
        /// method checks the input and builds the CRC but writes nothing.
        /// </summary>
        private void btnSaveDesignation_Click(object sender, EventArgs e)
        {
            // Any exception, including one from the database calls, ends in the catch below. The
            // popup then stays open and the user gets no message.
            try
            {
                #region Mandatory validation



                //validation
                if (cmbInstDesgNew.SelectedIndex <= 0
                & cmbDeptDesgNew.SelectedIndex <= 0
                & string.IsNullOrWhiteSpace(txtDesgNew.Text))
                {
                    // This combined warning is reached only when all three fields are empty at
                    // once. The single '&' needs every condition to be true. With one or two
                    // fields filled, the field checks below report the first one still missing.
                    string message = "Please fill in all the required fields.";
                    string title = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;

                }

                // SelectedIndex -1 means nothing is selected, and a SelectedValue of "0" is
                // treated as no institute chosen. So the placeholder entry never gets through to
                // the lookup below.
                if ((string.IsNullOrEmpty(cmbInstDesgNew.Text) || cmbInstDesgNew.SelectedIndex == -1)
                || cmbInstDesgNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select the institute.";
                    string title = "Select Institute";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }
                // Uses the same rule as the institute check: no selection, empty text or a value
                // of "0" counts as no department.
                if ((string.IsNullOrEmpty(cmbDeptDesgNew.Text) || cmbDeptDesgNew.SelectedIndex == -1)
                || cmbDeptDesgNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select the department.";
                    string title = "Select Department";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // Whitespace-only text also fails here, so a name made only of spaces is never
                // saved.
                if (string.IsNullOrEmpty(txtDesgNew.Text) || string.IsNullOrWhiteSpace(txtDesgNew.Text))
                {
                    string message = "Please enter the designation name.";
                    string title = "Enter Designation Name";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }
                #endregion


                //check the label text
                string check = lblTaskDesignation.Text;

                // One timestamp, in year-month-day 24-hour text form, feeds both the CreatedDate
                // or UpdatedDate column and its checksum. The stored value and the value inside
                // the CRC therefore match character for character.
                string currentDateTimeSql = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                #region get OrganizationId

                // DbConnecton is called before the connection is used. It is opened only if it is
                // not open already, so calling Open on an open connection is avoided.
                DbConnecton();
                if (!(connection.State == ConnectionState.Open))
                {
                    connection.Open();
                }

                // Convert.ToInt32 on the selected value gives the institute id (Inid) used both in
                // the lookup and in the insert.
                int InstId = Convert.ToInt32(cmbInstDesgNew.SelectedValue);



                string sqlOrgQuery = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";

                DbCommand cmdOrg = _dbManager.CreateCommand(sqlOrgQuery, connection);
                AddParameter(cmdOrg, "@Inid", InstId);

                object orgResult = cmdOrg.ExecuteScalar();
                // If no Institute_Master row matches, ExecuteScalar returns null and OrgId falls
                // back to 0, which is then saved and checksummed.
                int OrgId = orgResult != null ? Convert.ToInt32(orgResult) : 0;
                // The connection is closed after the lookup. Each branch below fetches it again
                // through DbConnecton.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                #endregion

                #region  Calculate crc
                // These are the raw values whose checksums make up the CRC. The three update and
                // delete slots are empty strings, so a new row's CRC still has all ten slots.
                string _DName = txtDesgNew.Text;
                string _DeptId = cmbDeptDesgNew.SelectedValue.ToString();
                string _OrgId = OrgId.ToString();
                string _Createdby = LogUserId;
                string _CreatedDate = currentDateTimeSql;
                string _UpdatedBy = "";
                string _UpdatedDate = "";
                string _DeletedDate = "";

                // Compute individual checksums
                string DName = CrcUtility.CalculateCRC(_DName);
                // Each field is checksummed on its own. The CRC column stores the list of
                // checksums, not one checksum of the whole row.
                string DeptId = CrcUtility.CalculateCRC(_DeptId);
                string InstId1 = CrcUtility.CalculateCRC(InstId.ToString());
                string Createdby = CrcUtility.CalculateCRC(_Createdby);
                string CreatedDate = CrcUtility.CalculateCRC(_CreatedDate);
                string OrgId1 = CrcUtility.CalculateCRC(_OrgId);
                // ipAddress is the same value saved in Created_IP_Last (or Updated_IP_Last on
                // update), so the checksum and the column agree.
                string Created_IP_Last = CrcUtility.CalculateCRC(ipAddress);
                string UpdatedBy = CrcUtility.CalculateCRC(_UpdatedBy);
                string UpdatedDate = CrcUtility.CalculateCRC(_UpdatedDate);
                string Deleted_at = CrcUtility.CalculateCRC(_DeletedDate);

                // The CRC is ten checksums joined by commas in a fixed order, giving nine commas.
                // Any reader that rebuilds it must use the same order and the same text form of
                // each value.
                string crc = string.Join(",", DName, DeptId, InstId1, Createdby, CreatedDate, OrgId1, Created_IP_Last, UpdatedBy, UpdatedDate, Deleted_at);

                #endregion


                // The branch is chosen by comparing the label text exactly, so changing either
                // task string here or where the label is set breaks the match.
                if (check == "Create New Designation")
                {
                    // The insert relies on DbConnecton to supply a usable connection, because no
                    // explicit Open happens in this branch.
                    DbConnecton();
                    string sql = @"insert into Inst_Designation_Master (DName,InstId,DeptId,Createdby,
                                                      CreatedDate,Created_IP_Last,OrganizationId,CRC)
                                              values (@DesName,@InstId,@DeptId,@Cby,@Created,@Created_IP_Last,@OrgId,@CRC)";
                    // All values go in as parameters, including the CRC built above. DeleteStatus
                    // is not set here, so the table's own default applies to it.
                    DbCommand com = _dbManager.CreateCommand(sql, connection);
                    AddParameter(com, "@DesName", txtDesgNew.Text);
                    AddParameter(com, "@InstId", InstId);
                    AddParameter(com, "@DeptId", cmbDeptDesgNew.SelectedValue);
                    AddParameter(com, "@Cby", LogUserId);
                    AddParameter(com, "@Created", currentDateTimeSql);
                    AddParameter(com, "@Created_IP_Last", ipAddress);
                    AddParameter(com, "@OrgId", OrgId);
                    // The stored CRC uses the ten-slot order above, with the update and delete
                    // slots holding checksums of empty strings.
                    AddParameter(com, "@CRC", crc);
                    com.ExecuteNonQuery();
                    connection.Close();


                    string message = "New designation created.";
                    string title = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    // The activity log entry is written only when the dialog returns OK, after the
                    // row has already been saved.
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Institute Master(Designation)", LogUserId);

                    }

                    // The popup is hidden and its name box cleared, then GetDesignation reloads
                    // the grid so the new row shows.
                    panelDesignation.Visible = false;
                    txtDesgNew.Text = "";
                    HideOverlay();
                    GetDesignation();

                }
                else if (check == "Update Existing Designation")
                {

                    // The connection is opened here because the reader below needs it open.
                    DbConnecton();
                    if (!(connection.State == ConnectionState.Open))
                    {
                        connection.Open();
                    }

                    #region  Varify Crc
                    // Reads the creation fields of the row being edited so they can go into the
                    // new CRC. A row already soft-deleted (DeleteStatus not 0) is not matched.
                    string selectSql = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM Inst_Designation_Master 
                                          WHERE Did = @Did AND DeleteStatus = 0";

                    // These stay null when no active row matches DesgId, and are then passed to
                    // CalculateCRC as null.
                    string DB_Createdby = null, DB_CreatedDate = null, DB_Created_IP_Last = null;

                    using (DbCommand selectCmd = _dbManager.CreateCommand(selectSql, connection))
                    {
                        AddParameter(selectCmd, "@Did", DesgId);

                        using (DbDataReader reader = _dbManager.CreateDataReader(selectCmd))
                        {
                            if (reader.Read())
                            {
                                // NULL columns become empty strings, so a missing value is
                                // checksummed the same way as an empty one.
                                DB_Createdby = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                DB_CreatedDate = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                DB_Created_IP_Last = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                            }
                        }
                    }



                    // Recalculate CRC for DB-stored Created values
                    string Createdby1 = CrcUtility.CalculateCRC(DB_Createdby);
                    // The creation values come from the database, not the form. The update
                    // therefore keeps the original author, time and IP inside the CRC.
                    string CreatedDate1 = CrcUtility.CalculateCRC(DB_CreatedDate);
                    string Created_IP_Last1 = CrcUtility.CalculateCRC(DB_Created_IP_Last);

                    // Final CRC string using recalculated Created values and the current user, date and IP
                    string updatedcrc = string.Join(",",
                        DName, DeptId, InstId1,       // immutable values
                        Createdby1, CreatedDate1, OrgId1, Created_IP_Last1,    // from DB
                        Createdby, CreatedDate, Created_IP_Last                 // current user, date and IP
                    );


                    #endregion


                    string sql = @"update Inst_Designation_Master set DName=@DesName,InstId=@InstId,DeptId=@DeptId,
                                                 UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last,
                                                OrganizationId=@OrgId,CRC = @CRC where Did =@DesId";
                    // DesgId is the field set by the grid's Update button. If no edit was started,
                    // this updates whichever id that field still holds.
                    DbCommand com = _dbManager.CreateCommand(sql, connection);
                    AddParameter(com, "@DesId", DesgId);
                    AddParameter(com, "@DesName", txtDesgNew.Text);
                    // Unlike the insert, the institute id here is passed as the raw SelectedValue,
                    // not the converted InstId.
                    AddParameter(com, "@InstId", cmbInstDesgNew.SelectedValue);
                    AddParameter(com, "@DeptId", cmbDeptDesgNew.SelectedValue);
                    AddParameter(com, "@Uby", LogUserId);
                    AddParameter(com, "@Updated", currentDateTimeSql);
                    AddParameter(com, "@Updated_IP_Last", ipAddress);
                    AddParameter(com, "@OrgId", OrgId);
                    // The stored CRC is replaced with the ten-slot string built above. That string
                    // uses the creation slots from the database and puts the current user, time
                    // and IP in the last three slots.
                    AddParameter(com, "@CRC", updatedcrc);
                    com.ExecuteNonQuery();
                    connection.Close();
                    string message = "Designation update successfully.";
                    string title = "Update";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    // As with create, the Update activity is logged only when the dialog returns
                    // OK.
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Institute Master(Designation)", LogUserId);

                    }
                    // The popup is closed and the grid reloaded. lblTaskDesignation keeps its
                    // text, so whatever reopens the popup must set it again.
                    panelDesignation.Visible = false;
                    txtDesgNew.Text = "";
                    HideOverlay();
                    GetDesignation();
                }
            }
            catch (Exception ex)
            {
                // Log only technical details for debugging
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // Only the message, method name, form name and line number are logged. The user
                // sees nothing, and the popup stays as it was.
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);
            }

        }
        /// <summary>
        /// Handles the two button columns of the designation grid by column name. A click on any
        /// other column does nothing.
        /// </summary>
        private void dgvDesignation_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The two name checks are separate ifs, but one cell belongs to only one column, so at
            // most one block runs per click.
            try
            {
                // Code for the Delete button column
                if (dgvDesignation.Columns[e.ColumnIndex].Name == "RmvDesg")
                {
                    // The permission check runs before the id is read or the user is asked, so a
                    // user without the Delete right is stopped right away.
                    bool roleRights = roleRightManager.CheckRight(RightsFormName, "Delete");

                    if (!roleRights)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    // The row id comes from the hidden "ID" column. Its text is converted to int,
                    // so an empty cell throws and ends in the catch.
                    int id = Convert.ToInt32(dgvDesignation.Rows[e.RowIndex].Cells["ID"].Value.ToString());

                    DialogResult result = MessageBox.Show("Are you sure you want to delete this designation?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {

                        DbConnecton();
                        // A soft delete: the row stays in the table with DeleteStatus set to 1,
                        // along with who deleted it, when and from which IP. The designation
                        // save's read only matches rows with DeleteStatus 0.
                        string sql = @"update Inst_Designation_Master set DeleteStatus=1,Deleted_IP_Last=@Deleted_IP_Last,
                                                DeletedBy=@Dby,DeletedDate=@Deleted where Did =@Id";
                        DbCommand com = _dbManager.CreateCommand(sql, connection);
                        AddParameter(com, "@Id", id);
                        AddParameter(com, "@Deleted_IP_Last", ipAddress);
                        AddParameter(com, "@Dby", LogUserId);
                        // The deletion time uses the same text format as the save handler's
                        // timestamps.
                        AddParameter(com, "@Deleted", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        com.ExecuteNonQuery();
                        connection.Close();
                        string message = "Designation deleted successfully.";
                        string title = "Deleted";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult result1 = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                        if (result1 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Institute Master(Designation)", LogUserId);

                        }

                        // The grid reloads even if the activity log entry was skipped.
                        GetDesignation();
                    }


                }



                // Code for the Update button column
                if (dgvDesignation.Columns[e.ColumnIndex].Name == "UpdateDesg")
                {
                    // Editing needs the Update right. Without it the popup never opens and DesgId
                    // keeps its old value.
                    bool roleRights = roleRightManager.CheckRight(RightsFormName, "Update");

                    if (!roleRights)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    // DesgId is the form-level id the save handler's update branch writes to, so
                    // it must be set before the popup is shown.
                    DesgId = Convert.ToInt32(dgvDesignation.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtDesgNew.Text = dgvDesignation.Rows[e.RowIndex].Cells["Designation Name"].Value.ToString();
                    // The combo boxes are set by display text, so an institute or department name
                    // that matches no item will not select it. The save checks on SelectedValue
                    // then decide what happens.
                    cmbInstDesgNew.Text = dgvDesignation.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                    cmbDeptDesgNew.Text = dgvDesignation.Rows[e.RowIndex].Cells["Department Name"].Value.ToString();

                    // This exact text makes btnSaveDesignation take its update branch.
                    lblTaskDesignation.Text = "Update Existing Designation";

                    #region Show Institute&Department static

                    // Shows the institute in its fixed, read-only form for this popup, the same
                    // way the department popup does.
                    ShowStaticDesgInstitute();


                    #endregion



                    if (overlayPanel != null)
                    {
                        // The old reference is dropped without being removed from Controls, so the
                        // check below always creates and adds a fresh overlay on top.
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
                    // The panel is placed near the top-left corner and given child index 0, the
                    // front of the z-order. That keeps it above the overlay just brought to front.
                    panelDesignation.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelDesignation);
                    this.Controls.SetChildIndex(panelDesignation, 0);


                }
            }
            catch (Exception ex)
            {
                // Log only technical details for debugging
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);
            }


        }


        #region Department

        /// <summary>
        /// Loads the department grid, flags each row whose stored CRC does not match one rebuilt
        /// from its columns, and shows how many rows failed. The count is reset first, so it only
        /// reflects the rows of this load.
        /// </summary>
        private void GetDepartment()
        {
            notVerifiedDeptCount = 0;
            try
            {
                // Without the View right the method returns before querying, and the grid keeps
                // whatever it showed before.
                bool roleRights = roleRightManager.CheckRight(RightsFormName, "View");

                if (!roleRights)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }


                DbConnecton();


                string getdept;


                // One hard-coded login with OrgId 0 sees departments of every organization. Every
                // other user sees only departments of institutes linked to their UserMaster row,
                // matched by email.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    getdept = @"select IDPM.DPid [ID],
                                            IM.Name [Institute Name], 
                                            IDPM.DPName [Department Name],
                                            IDPM.InstId,IDPM.OrganizationId,
                                            IDPM.CreatedBy,IDPM.CreatedDate,
                                            IDPM.UpdatedBy,IDPM.UpdatedDate,
                                            IDPM.Created_IP_Last,
									        IDPM.Updated_IP_Last,IDPM.CRC
                                            from Inst_Department_Master IDPM
                                            left join Institute_Master IM on IM.Inid = IDPM.InstId
                                            WHERE IDPM.DeleteStatus=0
                                            AND IM.DeleteStatus=0";
                }
                else
                {
                    // The inner effect of the UserMaster join is that a department shows only when
                    // a user record with this email exists for its institute in the same
                    // organization.
                    getdept = @"select IDPM.DPid [ID],
                                            IM.Name [Institute Name], 
                                            IDPM.DPName [Department Name],
                                            IDPM.InstId,IDPM.OrganizationId,
                                            IDPM.CreatedBy,IDPM.CreatedDate,
                                            IDPM.UpdatedBy,IDPM.UpdatedDate,
                                            IDPM.Created_IP_Last,
									        IDPM.Updated_IP_Last,IDPM.CRC
                                            from Inst_Department_Master IDPM
                                            left join Institute_Master IM on IM.Inid = IDPM.InstId
                                            LEFT JOIN UserMaster UM ON UM.InstituteId = IDPM.InstId
                                            WHERE IDPM.DeleteStatus=0 
                                            AND UM.DeleteStatus=0
                                            AND IM.DeleteStatus=0
                                            AND IDPM.OrganizationId=@OrgId
                                            AND UM.OrganizationId=@OrgId
                                            AND IM.OrganizationId=@OrgId
                                            AND UM.Email = @LogUserId";
                                 }

                // Any non-empty text adds the filter, even spaces only, because the first test
                // alone is already true for such text.
                if (!string.IsNullOrEmpty(txtDepartment.Text) || !string.IsNullOrWhiteSpace(txtDepartment.Text))
                {
                    // The clause starts with "and", so it extends the WHERE of either query.
                    getdept += " and IDPM.DPName like @DPName ";
                }

                DbCommand com = _dbManager.CreateCommand(getdept, connection);
                AddParameter(com, "@OrgId", OrgId);
                AddParameter(com, "@LogUserId", LogUserId);
                // The search text is wrapped in '%' for a contains match. For example "Acc"
                // becomes "%Acc%" and matches any department name containing "Acc".
                AddParameter(com, "@DPName", "%" + txtDepartment.Text + "%");
                DbDataAdapter da = _dbManager.CreateDataAdapter(com);
                DataTable dt = new DataTable();

                // Fill opens and closes the connection as needed, so no explicit Close follows.
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // The column is added before binding, so the grid picks it up through the bound
                    // table. The later loop over grid rows relies on every row already having a
                    // value.
                    dt.Columns.Add("IsVerified", typeof(string));
                    dgvDepartment.DataSource = dt;

                    foreach (DataRow row in dt.Rows)
                    {
                        string _DName = row["Department Name"].ToString();
                        // Column names are looked up in the DataTable, which matches them without
                        // regard to case. "Createdby" therefore finds the CreatedBy column.
                        string _Createdby = row["Createdby"].ToString();
                        string _CreatedDate = row["CreatedDate"].ToString();
                        string _InstId = row["InstId"].ToString();
                        string _OrgId = row["OrganizationId"].ToString();
                        string _Created_IP_Last = row["Created_IP_Last"].ToString();
                        string _UpdatedBy = row["UpdatedBy"].ToString();
                        string _UpdatedDate = row["UpdatedDate"].ToString();
                        string _Updated_IP_Last = row["Updated_IP_Last"].ToString();
                        string dbCrc = row["CRC"].ToString();

                        // Each field's checksum is rebuilt from its current value in the database,
                        // so an edit to any of these columns made outside this code changes the
                        // result.
                        string DName = CrcUtility.CalculateCRC(_DName);
                        string Createdby = CrcUtility.CalculateCRC(_Createdby);
                        string CreatedDate = CrcUtility.CalculateCRC(_CreatedDate);
                        string InstId = CrcUtility.CalculateCRC(_InstId);
                        string OrgId = CrcUtility.CalculateCRC(_OrgId);
                        string Created_IP_Last = CrcUtility.CalculateCRC(_Created_IP_Last);
                        string UpdatedBy = CrcUtility.CalculateCRC(_UpdatedBy);
                        string UpdatedDate = CrcUtility.CalculateCRC(_UpdatedDate);
                        string Updated_IP_Last = CrcUtility.CalculateCRC(_Updated_IP_Last);

                        // Nine checksums in a fixed order, joined by commas. A row counts as
                        // Verified only when this string equals the stored CRC exactly, so both
                        // the order and the text form of each value must match how the row was
                        // written.
                        string calculatedCrc = string.Join(",", DName, InstId, OrgId, Createdby, CreatedDate, Created_IP_Last, UpdatedBy, UpdatedDate, Updated_IP_Last);

                        if (calculatedCrc == dbCrc)
                        {
                            row["IsVerified"] = "Verified";

                        }
                        else
                        {
                            row["IsVerified"] = "Not Verified";
                            // For example, three mismatching rows leave the count at 3, which the
                            // label below shows and which also makes the button visible.
                            notVerifiedDeptCount++;

                        }

                    }

                    // Colors are applied through the grid rows after binding, because only grid
                    // rows carry a cell style. The check relies on each IsVerified value set in
                    // the loop above.
                    foreach (DataGridViewRow row in dgvDepartment.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                            row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                        }
                    }

                    // The label and the button appear only when at least one row failed, and are
                    // hidden on a clean load.
                    lblNotVerifiedDeptCount.Text = notVerifiedDeptCount.ToString();

                    btnNotVerifiedDept.Visible = notVerifiedDeptCount > 0;
                    lblNotVerifiedDeptCount.Visible = notVerifiedDeptCount > 0;

                    // The query returns twelve columns, and IsVerified makes thirteen. The two
                    // button columns raise the count to fifteen, so later loads skip adding them
                    // again until btnClearDepartment clears the columns.
                    if (!(dgvDepartment.Columns.Count > 13))
                    {
                        DataGridViewButtonColumn UpdateDept = new DataGridViewButtonColumn();
                        UpdateDept.HeaderText = "Update";
                        UpdateDept.Text = "Update";
                        UpdateDept.UseColumnTextForButtonValue = true;
                        UpdateDept.Width = 80;
                        UpdateDept.Name = "UpdateDept";
                        // Update is placed at index 0 and Delete at index 1, so both sit left of
                        // the data columns.
                        dgvDepartment.Columns.Insert(0, UpdateDept);

                        DataGridViewButtonColumn RmvDept1 = new DataGridViewButtonColumn();
                        RmvDept1.HeaderText = "Delete";
                        RmvDept1.Text = "Delete";
                        RmvDept1.UseColumnTextForButtonValue = true;
                        RmvDept1.Width = 80;
                        RmvDept1.Name = "RmvDept";
                        dgvDepartment.Columns.Insert(1, RmvDept1);

                    }

                    dgvDepartment.AutoResizeColumns();
                    dgvDepartment.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    // Everything except Institute Name, Department Name and the two buttons is
                    // hidden. The hidden values stay in the grid for the verification above and
                    // for the button handlers.
                    if (dgvDepartment.Columns.Contains("ID"))
                    {
                        dgvDepartment.Columns["ID"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("InstId"))
                    {
                        dgvDepartment.Columns["InstId"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("OrganizationId"))
                    {
                        dgvDepartment.Columns["OrganizationId"].Visible = false;
                    }


                    if (dgvDepartment.Columns.Contains("CreatedBy"))
                    {
                        dgvDepartment.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("CreatedDate"))
                    {
                        dgvDepartment.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("UpdatedBy"))
                    {
                        dgvDepartment.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("UpdatedDate"))
                    {
                        dgvDepartment.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("Created_IP_Last"))
                    {
                        dgvDepartment.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvDepartment.Columns["Updated_IP_Last"].Visible = false;
                    }

                    if (dgvDepartment.Columns.Contains("CRC"))
                    {
                        dgvDepartment.Columns["CRC"].Visible = false;
                    }
                    if (dgvDepartment.Columns.Contains("IsVerified"))
                    {
                        dgvDepartment.Columns["IsVerified"].Visible = false;
                    }
                   
                }

                else
                {
                    // With no rows the grid is not rebound, so it keeps its previous contents. The
                    // verification count label is not updated either.
                    string message = "There is no record found.";
                    string title = "No Records";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);

                }
            }
            catch (Exception ex)
            {
                // Log only technical details for debugging
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);
            }


        }

        /// <summary>
        /// Runs a fresh department search. The activity is logged only when the grid has rows
        /// afterwards.
        /// </summary>
        private void btnViewDepartment_Click(object sender, EventArgs e)
        {
            notVerifiedDeptCount = 0;
            // The popup is hidden before the reload so it does not stay over a refreshed grid.
            panelDepartment.Visible = false;

            GetDepartment();

            if (dgvDepartment.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "Institute Master(Department)", LogUserId);

            }
        }

        // To show the Static Institute in popup
        private void ShowStaticDeptInstitute1()
        {
            // The same hard-coded login with OrgId 0 picks from the full institute combo. Other
            // users get a fixed label instead.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                //for obvitra
                cmbInstDept_New.Focus();
                cmbInstDept_New.Visible = true;
            }
            else
            {
                //others than obvitra
                lblinstitute1.Visible = true;

                // Index 0 is skipped because the save checks treat index 0 or a value of "0" as no
                // choice. The first real entry at index 1 is selected and its text copied to the
                // label.
                if (cmbInstDept_New.Items.Count > 1)
                {
                    cmbInstDept_New.SelectedIndex = 1;
                    lblinstitute1.Text = cmbInstDept_New.Text.ToString();
                }
                else
                {
                    // With one item or none, only the label changes, and the combo keeps its
                    // current selection.
                    lblinstitute1.Text = "No institute available";
                }

            }
        }

        /// <summary>
        /// Toggles the department popup: a click while it is visible just hides it, and otherwise
        /// it resets the fields and opens it in create mode.
        /// </summary>
        private void btnCreateNewDepartment_Click(object sender, EventArgs e)
        {
            try
            {
                bool roleRights = roleRightManager.CheckRight(RightsFormName, "Create");

                if (!roleRights)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }


                if (panelDepartment.Visible)
                {
                    // Only the panel is hidden in this branch, and the overlay is left as it is.
                    panelDepartment.Visible = false;

                }
                else
                {
                    // The combo and name box are reset first. ShowStaticDeptInstitute1 below then
                    // reselects index 1 for users who get the fixed institute label.
                    cmbInstDept_New.SelectedValue = 0;
                    txtNewDept.Text = "";


                    if (overlayPanel != null)
                    {
                        // As in the designation edit, the old overlay reference is dropped and a
                        // new overlay is always created and added on top.
                        overlayPanel = null;
                    }

                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }

                    ShowOverlay();

                    panelDepartment.Visible = true;
                    panelDepartment.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelDepartment);
                    // Child index 0 puts the panel at the front, above the overlay added just
                    // before.
                    this.Controls.SetChildIndex(panelDepartment, 0);

                    // The task text tells the popup it is creating a department, not editing one.
                    lblTaskDepartment.Text = "Create New Department";

                    ShowStaticDeptInstitute1();

                }
            }
            catch (Exception ex)
            {
                // Log only technical details for debugging
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Resets the department search screen to its empty state.
        /// </summary>
        private void btnClearDepartment_Click(object sender, EventArgs e)
        {
            try
            {
                txtDepartment.Text = "";
                dgvDepartment.DataSource = null;
                // Clearing the columns also removes the two button columns, so the next
                // GetDepartment adds them again through its column-count check.
                dgvDepartment.Columns.Clear();
                panelDepartment.Visible = false;
                // The verification button and count are hidden. notVerifiedDeptCount itself is
                // reset on the next load, not here.
                btnNotVerifiedDept.Visible = false;
                lblNotVerifiedDeptCount.Visible = false;
            }
            catch (Exception ex)
            {
                // Log only technical details for debugging
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        #endregion
    }
}
