/*
 * Handles the state and city screens of this form. It validates and saves a new or edited state,
 * lists states, soft-deletes a state or opens it for editing from the grid, clears the state
 * search, fills the state combo boxes when a country is picked, and shows or hides the new-city
 * panel. Each database step first calls DbConnecton, opens the shared connection only if it is
 * closed, and closes it after writing. The text of lblTaskState decides whether a save inserts or
 * updates. The Stid field, set by the grid's edit click, names the row that an update touches.
 * Inserts and updates store a comma-joined string of per-column CRC values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.Common;

namespace CymeVan
{
    public partial class Contry_State_City : Form
    {
        /// <summary>
        /// Runs in this order: check the inputs, read the chosen country's OrganizationId and
        /// InstId, build the CRC parts, then branch on the task label. If the label matches neither
        /// task string, the lookups still run but nothing is written.
        /// </summary>
        private void btnStateSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This fires only when both the country and the state name are missing, so the
                // user gets one combined message. The two branches below then catch each missing
                // field on its own. A selected value of "0" counts as no country, the same as an
                // empty or unselected combo.
                if ((string.IsNullOrEmpty(cmbCountry_StateNew.Text) || cmbCountry_StateNew.SelectedIndex == -1 || cmbCountry_StateNew.SelectedValue.ToString() == "0") &&
                (string.IsNullOrEmpty(txtStateNew.Text) || string.IsNullOrWhiteSpace(txtStateNew.Text)))
                {
                    string message = "Fill all the required fields.";
                    string caption = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
                    return;
                }
                else if (!(!string.IsNullOrEmpty(cmbCountry_StateNew.Text) && cmbCountry_StateNew.SelectedIndex != -1) || cmbCountry_StateNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select a country.";
                    string caption = "Select Country";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
                    return;
                }
                else if (string.IsNullOrEmpty(txtStateNew.Text) || string.IsNullOrWhiteSpace(txtStateNew.Text))
                {
                    string message = "Please enter the state name.";
                    string caption = "Enter State Name";

                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // The label text is read once, before any database work. It alone chooses between
                // the insert and update branches below. The grid's edit click sets it to "Update
                // Existing State".
                string task = lblTaskState.Text;
                // The timestamp is kept as text in a fixed 24-hour format. The same string is
                // written to the date column and fed to the CRC, so the stored value and its
                // checksum always agree.
                string createdAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // InstituteId is refreshed on every save because both branches may write it as the
                // row's institute.
                InstituteId = GetInstIdForUser();

                // The connection is prepared and then opened only if it isn't open yet. This
                // avoids opening a connection that an earlier step left open.
                DbConnecton();
                // Open the connection if it's not already open
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // The validation above guarantees a selected country whose value isn't 0 at this
                // point. The converted int is used for both lookups and for the duplicate checks.
                int CountryId = Convert.ToInt32(cmbCountry_StateNew.SelectedValue);
                string query1 = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";
                // Execute the query
                DbCommand command1 = _dbManager.CreateCommand(query1, connection);
                AddParameter(command1, "@CountryId", CountryId);
                // ExecuteScalar yields null when no country row matches and DBNull when the column
                // is empty. The next line maps both cases to 0.
                object result1 = command1.ExecuteScalar();

                // Get OrganizationId value
                int orgIdValue = (result1 != null && result1 != DBNull.Value) ? Convert.ToInt32(result1) : 0;

                // The same country row is read a second time for InstId. The result stays an
                // object so that DBNull can pass straight into the InstId parameter further down.
                string query = "SELECT InstId FROM Country_Master WHERE Cid = @CountryId";
                // Execute the query
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@CountryId", CountryId);
                object result = command.ExecuteScalar();

                // Get InstId value
                object InstId = result != null && result != DBNull.Value ? result.ToString() : DBNull.Value;

                // Close the connection if it was opened within this method
                if (connection.State != ConnectionState.Closed)
                {
                    // The connection is closed between the lookups and the write. Each branch
                    // below calls DbConnecton again and reopens it.
                    connection.Close();
                }

                // Groups the values that feed the CRC. Remarks, DBVersion and DBScript are
                // checksummed as given, but the insert below doesn't write them as columns.
                var columns = new
                {
                    StateName = txtStateNew.Text,
                    Country = CountryId,
                    OrganizationId = orgIdValue,
                    Createdby = LogUserId,
                    Created = createdAt,
                    Remarks = "",
                    DBVersion = "",
                    DBScript = ""
                };

                // Each field is checksummed on its own, and the insert CRC joins them in this
                // order: StateName, Country, InstId1, Createdby, Created, OrganizationId,
                // Created_IP_Last, Remarks, DBVersion, DBScript. Anyone checking a stored CRC must
                // split it on commas in that order.
                string StateName = CrcUtility.CalculateCRC(columns.StateName);
                string Country = CrcUtility.CalculateCRC(columns.Country.ToString());
                string OrganizationId = CrcUtility.CalculateCRC(orgIdValue.ToString());
                // Makes the same choice as the InstId parameters below: the user's InstituteId,
                // unless the login equals the special name or OrgId is 0, in which case the
                // country's InstId is used as text.
                string InstId1 = CrcUtility.CalculateCRC(LogUserId != "Obvitra" && OrgId != 0 ? InstituteId.ToString() : InstId.ToString());
                string Createdby = CrcUtility.CalculateCRC(columns.Createdby);
                string Created = CrcUtility.CalculateCRC(columns.Created);
                string Created_IP_Last = CrcUtility.CalculateCRC(ipAddress);
                string Remarks = CrcUtility.CalculateCRC(columns.Remarks);
                string DBVersion = CrcUtility.CalculateCRC(columns.DBVersion);
                string DBScript = CrcUtility.CalculateCRC(columns.DBScript);

                // Join the CRC values into a single comma-separated string
                string CRC = string.Join(",", StateName, Country, InstId1, Createdby, Created, OrganizationId, Created_IP_Last, Remarks, DBVersion, DBScript);


                // The insert branch checks for a duplicate, inserts the row, confirms, logs the
                // activity and refreshes the grid.
                if (task == "Create New State")
                {
                    DbConnecton();
                    // Open the connection if it's not already open
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    // The duplicate check covers only active rows in the same country. A
                    // soft-deleted state with the same name doesn't block a new one, and the same
                    // name in another country is allowed. The name is compared exactly as typed,
                    // without trimming.
                    string query2 = @"SELECT COUNT(*) FROM State_Master 
                                            WHERE SName = @StateName 
                                            AND Country_id = @CountryId
                                            AND DeleteStatus = 0";
                    DbCommand command2 = _dbManager.CreateCommand(query2, connection);
                    AddParameter(command2, "@StateName", txtStateNew.Text);
                    AddParameter(command2, "@CountryId", CountryId);
                    int count = Convert.ToInt32(command2.ExecuteScalar());
                    // A count above zero means an active state with this name already exists in
                    // the chosen country. The method then stops without inserting.
                    if (count > 0)
                    {
                        MessageBox.Show("The state already exists in the selected country.", "Duplicate Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        string insertQuery = @"insert into State_Master (SName,Country_id,Createdby,
                                                                  CreatedDate,InstId,OrganizationId,Created_IP_Last,CRC) 
                                                           VALUES (@StateName,@CntId,@Cby,@Created,@InstituteId,
                                                                    @OrgId,@Created_IP_Last,@CRC)";

                        DbCommand command3 = _dbManager.CreateCommand(insertQuery, connection);
                        AddParameter(command3, "@StateName", txtStateNew.Text);
                        // @CntId takes the combo's SelectedValue object directly, while the
                        // duplicate check used the converted int. Both come from the same
                        // selection.
                        AddParameter(command3, "@CntId", cmbCountry_StateNew.SelectedValue);
                        AddParameter(command3, "@Cby", LogUserId);
                        AddParameter(command3, "@Created", createdAt);
                        // The user's own institute is used unless the login is "Obvitra" or OrgId
                        // is 0. In that case the country's InstId is used, which may be DBNull.
                        if (LogUserId != "Obvitra" && OrgId != 0)
                        {
                            AddParameter(command3, "@InstituteId", InstituteId);
                        }
                        else
                        {
                            AddParameter(command3, "@InstituteId", InstId);
                        }
                        AddParameter(command3, "@OrgId", orgIdValue);
                        AddParameter(command3, "@Created_IP_Last", ipAddress);
                        AddParameter(command3, "@CRC", CRC);
                        // The insert runs on the connection opened at the start of this branch.
                        command3.ExecuteNonQuery();

                        // Close the connection if it was opened within this method
                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }
                        string message = "New State Created.";
                        string caption = "Created";

                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult result2 = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                        // The activity is logged only when the message box returns OK.
                        if (result2 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Save", "Demography - State Master", LogUserId);
                        }
                        // After saving, the panel is hidden, the name box is cleared, the overlay
                        // is removed, and GetState reloads the grid so the new row shows.
                        panelState.Visible = false;
                        txtStateNew.Text = "";
                        HideOverlay();
                        GetState();
                    }
                }
                else if (task == "Update Existing State")
                {
                    // The update branch targets the row held in the Stid field, which the grid's
                    // edit click sets. It keeps the original creation values inside the CRC.
                    DbConnecton();
                    // Open the connection if it's not already open
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    // Select Query
                    string selectQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM State_Master 
                                          WHERE Sid = @Sid AND DeleteStatus = 0";

                    // These stay null if no active row matches Stid. The ?? on the checksum lines
                    // then turns them into empty strings, so the CRC can still be built.
                    string createdBy = null, creDatetime = null, creIP = null;

                    using (DbCommand selectCommand = _dbManager.CreateCommand(selectQuery, connection))
                    {
                        AddParameter(selectCommand, "@Sid", Stid);

                        // Only the first row is read, since Sid picks a single state. GetString
                        // expects the three columns to hold text when they aren't null.
                        using (DbDataReader reader = _dbManager.CreateDataReader(selectCommand))
                        {
                            if (reader.Read())
                            {
                                // Get the values from the database
                                createdBy = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                creDatetime = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                creIP = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                            }


                        }
                    }

                    // Calculate the CRCs
                    string crcCreatedBy = CrcUtility.CalculateCRC(createdBy ?? string.Empty);
                    string crcCreatedDate = CrcUtility.CalculateCRC(creDatetime ?? string.Empty);
                    // In the update CRC, positions four, five and seven hold checksums of the
                    // stored creator, creation date and creation IP. Positions eight to ten hold
                    // the current user, time and IP where the insert CRC had Remarks, DBVersion
                    // and DBScript. The other positions use the new values.
                    string crcCreatedIP = CrcUtility.CalculateCRC(creIP ?? string.Empty);

                    // Join the CRCs to create the final CRC string for update
                    string updateCRC = string.Join(",", StateName, Country, InstId1, crcCreatedBy, crcCreatedDate, OrganizationId, crcCreatedIP, Createdby, Created, Created_IP_Last);


                    // Update Query
                    string query2 = @"SELECT COUNT(*) FROM State_Master 
                                            WHERE SName = @StateName 
                                            AND Country_id = @CountryId 
                                             AND Sid != @Stid
                                            AND DeleteStatus = 0";
                    // The duplicate check leaves out the row being edited (Sid != @Stid). This
                    // way, saving with an unchanged name doesn't report the state as a duplicate
                    // of itself.
                    DbCommand command2 = _dbManager.CreateCommand(query2, connection);
                    AddParameter(command2, "@StateName", txtStateNew.Text);
                    AddParameter(command2, "@CountryId", CountryId);
                    AddParameter(command2, "@Stid", Stid);
                    int count = Convert.ToInt32(command2.ExecuteScalar());

                    if (count > 0)
                    {
                        MessageBox.Show("The state already exists in the selected country.", "Duplicate Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return; 
                    }
                    // The WHERE clause uses Sid alone. InstId and OrganizationId are rewritten
                    // from the current country lookup, so moving a state to another country also
                    // moves it to that country's organization.
                    string updateQuery = @"update State_Master set SName=@StateName,Country_id=@CntId,UpdatedBy=@Uby,
                                   UpdatedDate=@Updated,InstId = @InstId,OrganizationId=@OrgId,Updated_IP_Last=@Updated_IP_Last,CRC = @CRC
                                           where Sid = @Stid";
                    DbCommand updateCommand = _dbManager.CreateCommand(updateQuery, connection);

                    AddParameter(updateCommand, "@StateName", txtStateNew.Text);
                    AddParameter(updateCommand, "@CntId", cmbCountry_StateNew.SelectedValue);
                    AddParameter(updateCommand, "@Uby", LogUserId);
                    AddParameter(updateCommand, "@Updated", createdAt);
                    if (LogUserId != "Obvitra" && OrgId != 0)
                    {
                        AddParameter(updateCommand, "@InstId", InstituteId);
                    }
                    else
                    {
                        AddParameter(updateCommand, "@InstId", InstId);
                    }
                    AddParameter(updateCommand, "@OrgId", orgIdValue);
                    AddParameter(updateCommand, "@Updated_IP_Last", ipAddress);
                    AddParameter(updateCommand, "@Stid", Stid);
                    AddParameter(updateCommand, "@CRC", updateCRC);

                    // The update uses the connection opened at the start of this branch. The close
                    // below runs only after it succeeds.
                    updateCommand.ExecuteNonQuery();

                    // Close the connection if it was opened within this method
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }
                    string message = "State updated successfully.";
                    string caption = "Update";

                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result2 = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                    if (result2 == DialogResult.OK)
                    {
                        // As with the insert, the update is logged only when the confirmation
                        // returns OK.
                        _activityLogger.LogActivity("Update", "Demography - State Master", LogUserId);
                    }
                    panelState.Visible = false;
                    txtStateNew.Text = "";
                    HideOverlay();
                    GetState();
                }

            }
            catch (Exception ex)
            {
                // The method name comes from reflection and the line from GetCurrentLineNumber,
                // and both go to LogError along with the form name. The exception isn't rethrown,
                // so the handler ends here.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Reloads the state grid and hides the edit panel and overlay. It warns when the result is
        /// empty and logs a search only when rows come back. This handler has no try block, so any
        /// exception from GetState isn't caught here.
        /// </summary>
        private void btnViewSt_Click(object sender, EventArgs e)
        {
            // The not-verified counter is reset before GetState runs.
            notVerifiedStateCount = 0;
            DataTable dt2 = GetState();
            panelState.Visible = false;
            HideOverlay();
            if (dt2.Rows.Count == 0)
            {
                string message2 = "No records found for the specified criteria.";
                string caption2 = "No Records Found";

                MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                MessageBox.Show(message2, caption2, buttons2, MessageBoxIcon.Warning);
            }
            else
            {
                _activityLogger.LogActivity("Search", "Demography - State Master", LogUserId);
            }
        }

        /// <summary>
        /// Handles grid clicks by column name: RmvState soft-deletes the row's state, and
        /// UpdateState loads the row into the edit panel. Each action checks its own permission
        /// first and stops with a warning if the permission is missing.
        /// </summary>
        private void dgvState_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (dgvState.Columns[e.ColumnIndex].Name == "RmvState")
                {
                    bool hasDeletePermission = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!hasDeletePermission)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // This local Stid hides the form field, so a delete doesn't change the row
                    // that a later update save would target.
                    int Stid = Convert.ToInt32(dgvState.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    string deletedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    DbConnecton();
                    // Reads the state's OrganizationId. The delete updates below are limited to
                    // that value, and a missing or null value becomes 0.
                    string query1 = "SELECT OrganizationId FROM State_Master WHERE Sid = @Stid";
                    // Execute the query
                    DbCommand command1 = _dbManager.CreateCommand(query1, connection);
                    AddParameter(command1, "@Stid", Stid);
                    object result1 = command1.ExecuteScalar();

                    // Get OrganizationId value
                    int orgIdValue = (result1 != null && result1 != DBNull.Value) ? Convert.ToInt32(result1) : 0;

                    // Counts the active cities under this state. If there are any, a stronger
                    // warning is shown and the delete also soft-deletes those cities.
                    string query2 = "select count(*) from City_Master where StateId = @Stid and DeleteStatus = 0";
                    DbCommand command2 = _dbManager.CreateCommand(query2, connection);
                    AddParameter(command2, "@Stid", Stid);
                    int count = Convert.ToInt32(command2.ExecuteScalar());
                    if (count > 0)
                    {
                        DialogResult res = MessageBox.Show("This State has associated cities. Deleting it will result in data loss. Are you sure you want to proceed?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            // A soft delete: DeleteStatus becomes 1, and the updated and deleted
                            // fields all get the same user and timestamp. The row itself stays in
                            // the table.
                            string query = @"update State_Master set DeleteStatus=1,UpdatedBy=@Uby,UpdatedDate=@Updated,
                               DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where Sid = @Stid and OrganizationId=@OrgId";
                            DbCommand command = _dbManager.CreateCommand(query, connection);

                            AddParameter(command, "@Uby", LogUserId);
                            AddParameter(command, "@Updated", deletedAt);
                            AddParameter(command, "@Dby", LogUserId);
                            AddParameter(command, "@Deleted", deletedAt);
                            AddParameter(command, "@OrgId", orgIdValue);
                            AddParameter(command, "@Stid", Stid);
                            AddParameter(command, "@Deleted_IP_Last", ipAddress);
                            command.ExecuteNonQuery();


                            //Deleting Cities
                            string query3 = @"update City_Master set DeleteStatus=1,UpdatedBy=@Uby,UpdatedDate=@Updated,
                             DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where StateId = @Stid and OrganizationId=@OrgId";
                            // Cities are matched by StateId and OrganizationId with no
                            // DeleteStatus filter. So cities deleted earlier also get their
                            // deleted fields overwritten with this timestamp.
                            DbCommand command3 = _dbManager.CreateCommand(query3, connection);

                            AddParameter(command3, "@Uby", LogUserId);
                            AddParameter(command3, "@Updated", deletedAt);
                            AddParameter(command3, "@Dby", LogUserId);
                            AddParameter(command3, "@Deleted", deletedAt);
                            AddParameter(command3, "@OrgId", orgIdValue);
                            AddParameter(command3, "@Stid", Stid);
                            AddParameter(command3, "@Deleted_IP_Last", ipAddress);
                            command3.ExecuteNonQuery();
                            // The connection is closed only after both the state and city updates
                            // have run.
                            connection.Close();

                            string message = "State and associated cities deleted successfully.";
                            string caption = "Deleted";

                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            DialogResult result2 = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                            if (result2 == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Delete", "Demography - State Master", LogUserId);
                            }
                            // Both the grid and the country combo are reloaded after the delete.
                            GetState();
                            FillCountryCmb();
                        }
                    }
                    else
                    {
                        // No active cities exist, so only the state row is soft-deleted, with the
                        // same fields and organization filter as above.
                        DialogResult res = MessageBox.Show("Are you sure you want to delete this state?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res != DialogResult.Yes)
                        {
                            return;
                        }
                        else
                        {
                            string query = @"update State_Master set DeleteStatus=1,UpdatedBy=@Uby,UpdatedDate=@Updated,
                                   DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where Sid = @Stid and OrganizationId=@OrgId";
                            DbCommand command = _dbManager.CreateCommand(query, connection);

                            AddParameter(command, "@Uby", LogUserId);
                            AddParameter(command, "@Updated", deletedAt);
                            AddParameter(command, "@Dby", LogUserId);
                            AddParameter(command, "@Deleted", deletedAt);
                            AddParameter(command, "@OrgId", orgIdValue);
                            AddParameter(command, "@Stid", Stid);
                            AddParameter(command, "@Deleted_IP_Last", ipAddress);
                            command.ExecuteNonQuery();
                            connection.Close();

                            string message = "State deleted successfully.";
                            string caption = "Deleted";

                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);

                            GetState();
                            FillCountryCmb();
                        }
                    }
                }

                if (dgvState.Columns[e.ColumnIndex].Name == "UpdateState")
                {
                    bool hasUpdatePermission = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasUpdatePermission)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Sets the form field, not a local, so the next save in update mode writes to
                    // this row.
                    Stid = Convert.ToInt32(dgvState.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtStateNew.Text = dgvState.Rows[e.RowIndex].Cells["State Name"].Value.ToString();
                    // The country combo is set through its display text. The matching item, and so
                    // its SelectedValue, follows from the country name shown in the grid.
                    cmbCountry_StateNew.Text =dgvState.Rows[e.RowIndex].Cells["Country Name"].Value.ToString();
                    // Switches the save button into update mode for this row.
                    lblTaskState.Text = "Update Existing State";
                    // Any existing overlay reference is dropped, so CreateOverlayPanel always
                    // builds a fresh overlay. That overlay is added to the form and brought to the
                    // front before the panel.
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
                    panelState.Visible = true;
                    // The panel is placed at 25,25 and then moved to child index 0, which draws it
                    // above the overlay just added.
                    panelState.Location = new Point(25, 25);

                    // Add the panel to the form and bring it to the front
                    this.Controls.Add(panelState);
                    this.Controls.SetChildIndex(panelState, 0); // Bring the panel to the front
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }

        }
       
        /// <summary>
        /// Resets the state search: it clears the name filter and country choice, removes the
        /// grid's data and columns so the next load rebuilds them, and hides the edit panel and the
        /// not-verified button and count.
        /// </summary>
        private void btnClearST_Click(object sender, EventArgs e)
        {
            try
            {
                txtState.Text = "";
                // Setting the value to 0 selects the placeholder item, if the combo has one with
                // that value.
                cmbCountry_St.SelectedValue = 0;
                dgvState.DataSource = null;
                dgvState.Columns.Clear();
                panelState.Visible = false;
                btnNotVerifiedST.Visible = false ;
                lblNotVerifiedSTCount.Visible = false ;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }
        }
        

     

        /// <summary>
        /// Refills the city-search state combo with the active states of the chosen country. A
        /// "--Select--" row with Sid 0 goes at the top. This runs on every selection change of the
        /// country combo.
        /// </summary>
        private void cmbCountryCT_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query1 = @"select Sid,SName 
                                from State_Master
                                where DeleteStatus=0
                                and Country_id=@CountryId";
                DbCommand cmd1 = _dbManager.CreateCommand(query1, connection);
                // The parameter receives SelectedValue as is, without converting it to int first.
                AddParameter(cmd1, "@CountryId", cmbCountryCT.SelectedValue);
                DbDataAdapter adapter1 = _dbManager.CreateDataAdapter(cmd1);
                DataTable dt1 = new DataTable();
                adapter1.Fill(dt1);
                // The placeholder row is inserted at index 0 so it shows first. Its column 0 fills
                // Sid and column 1 fills SName, matching the order in the select list.
                DataRow newRow1 = dt1.NewRow();
                newRow1[0] = 0;
                newRow1[1] = "--Select--";
                dt1.Rows.InsertAt(newRow1, 0);
                cmbStateCT.DataSource = dt1;
                cmbStateCT.DisplayMember = "SName";
                cmbStateCT.ValueMember = "Sid";

            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }
        }

        /// <summary>
        /// Does the same for the new-city panel. Picking a country there reloads that panel's state
        /// combo with the country's active states under a "--Select--" row.
        /// </summary>
        private void cmbCountryNewCT_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query1 = @"select Sid,SName from State_Master 
                                            where DeleteStatus=0
                                            and Country_id=@CountryId";
                DbCommand cmd1 = _dbManager.CreateCommand(query1, connection);
                AddParameter(cmd1, "@CountryId", cmbCountryNewCT.SelectedValue);
                DbDataAdapter adapter1 = _dbManager.CreateDataAdapter(cmd1);

                // Fill a new DataTable with data from the database
                DataTable dt1 = new DataTable();
                adapter1.Fill(dt1);

                // Insert a new row at index 0 for the ComboBox items
                DataRow newRow1 = dt1.NewRow();
                newRow1[0] = 0; // Set the appropriate value for the new row
                newRow1[1] = "--Select--"; // Set the display value for the new row
                dt1.Rows.InsertAt(newRow1, 0);

                // Set the data source and display member for cmbStateNewCT
                cmbStateNewCT.DataSource = dt1;
                cmbStateNewCT.DisplayMember = "SName";
                cmbStateNewCT.ValueMember = "Sid";
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }
        }

        /// <summary>
        /// Toggles the new-city panel. If the panel is open, it is hidden with its overlay. If not,
        /// and the user has create rights, the inputs are reset, a fresh overlay is built, and the
        /// panel opens in create mode.
        /// </summary>
        private void btnCreateNewCT_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasCreatePermission = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!hasCreatePermission)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (panelCity.Visible)
                {
                    panelCity.Visible = false;
                    HideOverlay();
                }
                else
                {
                    // The country is reset first. If that changes the selection, the country
                    // handler above refills the state list, and the state combo is then set to its
                    // placeholder.
                    cmbCountryNewCT.SelectedValue = 0;
                    cmbStateNewCT.SelectedValue = 0;
                    txtCityNew.Text = "";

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

                    panelCity.Visible = true;
                    panelCity.Location = new Point(25, 25);
                    this.Controls.Add(panelCity);
                    this.Controls.SetChildIndex(panelCity, 0); // Bring the panel to the front
                    // Sets the panel's task label to create mode each time the panel opens.
                    lblCityTask.Text = "Create New City";
                }


            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }

        }

        /// <summary>
        /// Hides the city panel and overlay without clearing the inputs. The create button resets
        /// them the next time it opens the panel.
        /// </summary>
        private void btnCancelCT_Click(object sender, EventArgs e)
        {
            panelCity.Visible = false;
            HideOverlay();
        }

      
    }
}
