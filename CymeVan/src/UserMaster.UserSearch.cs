/*
 * Loads and filters the user list for the grid, checks each row against its stored checksum, and
 * fills the lookup combo boxes used by the user and role-right panels. Every data method follows
 * the same path: call DbConnecton, build a query on the shared connection, fill a DataTable
 * through _dbManager, then bind it or scan it. A fixed login name together with OrgId 0 selects
 * unrestricted queries; any other login sees only rows of its own organization and of the
 * institute of the user whose Email equals UserIDLogin. Lookup tables get a "--Select--" row with
 * value 0 at index 0, and the search filters treat a selected value of "0" as no filter. Errors
 * are caught per method and passed to LogError with the method name and line number, and no
 * message is shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Runs the permission check, builds the search query from the filter controls, binds the
        /// result to dgvUsers, then marks each row Verified or Not Verified. It also adds the
        /// Update and Delete button columns and hides the internal columns. The order matters: the
        /// IsVerified column is added before binding, and the rows are marked before the grid rows
        /// are colored.
        /// </summary>
        private void LoadUserData()
        {
            // Reset at the start so the count shown later covers only this load, even when the
            // method is called without btnSearch_Click.
            notVerifiedUserCount = 0;
            try
            {
                // Checked before any database work. Without the right, the method returns and
                // leaves the grid and the count labels as they were.
                bool hasViewPermission = roleRightManager.CheckRight(RightsFormName, "View");

                if (!hasViewPermission)
                {
                    MessageBox.Show(
                        "You do not have permission to view data in the " + RightsSubMenu + " module.",
                        "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Prepares the shared connection that the command below uses; it is closed again
                // right after the fill.
                DbConnecton();

                string query;
                // The unrestricted query runs only when both conditions hold; a matching login
                // with a non-zero OrgId gets the scoped query.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    // The WHERE tests on COM, STM, CIM and IM DeleteStatus reject NULLs, so a user
                    // with no matching country, state, city or institute row is dropped even
                    // though the joins are LEFT JOINs.
                    query = @"SELECT DISTINCT UM.id as [ID],
                                   IM.Name as [Institute Name],
                                   UM.Name as [User Name],
                                   UM.Email,
                                   UM.Password,
                                   UM.MobileNo as [Mobile No],
                                   UM.Address,
                                   COM.CName as [Country Name],
                                   STM.SName as [State Name],
                                   CIM.CName as [City Name],
                                   UM.CityId,
                                    UM.CountryId,
                                    UM.StateId,
                                    UM.InstituteId,
                                    UM.OrganizationId,
                                    UM.CreatedBy,UM.CreatedDate,
                                    UM.UpdatedBy,UM.UpdatedDate,
                                    UM.Created_IP_Last,
								    UM.Updated_IP_Last,UM.CRC
                            FROM UserMaster UM
                            LEFT JOIN Country_Master COM ON COM.Cid = UM.CountryId
                            LEFT JOIN State_Master STM ON STM.Sid = UM.StateId
                            LEFT JOIN City_Master CIM ON CIM.Cid = UM.CityId
                            LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId
                            WHERE UM.DeleteStatus = 0
                              AND COM.DeleteStatus = 0
                              AND STM.DeleteStatus = 0
                              AND CIM.DeleteStatus = 0
                              AND IM.DeleteStatus = 0";
                }
                else
                {
                    // Scoped to @OrgId and to the InstituteId of the user whose Email equals
                    // @LogUserId. If no user has that email, the subquery yields NULL and no rows
                    // match.
                    query = @"SELECT UM.id as [ID],
                                   IM.Name as [Institute Name],
                                   UM.Name as [User Name],
                                   UM.Email,
                                   UM.Password,
                                   UM.MobileNo as [Mobile No],
                                   UM.Address,
                                   COM.CName as [Country Name],
                                   STM.SName as [State Name],
                                   CIM.CName as [City Name],
                                    UM.CityId,
                                    UM.CountryId,
                                    UM.StateId,
                                    UM.InstituteId,
                                    UM.OrganizationId,
                                    UM.CreatedBy,UM.CreatedDate,
                                    UM.UpdatedBy,UM.UpdatedDate,
                                    UM.Created_IP_Last,
								    UM.Updated_IP_Last,UM.CRC
                            FROM UserMaster UM
                            LEFT JOIN Country_Master COM ON COM.Cid = UM.CountryId
                            LEFT JOIN State_Master STM ON STM.Sid = UM.StateId
                            LEFT JOIN City_Master CIM ON CIM.Cid = UM.CityId
                            LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId
                            WHERE UM.DeleteStatus = 0
                              AND COM.DeleteStatus = 0
                              AND STM.DeleteStatus = 0
                              AND CIM.DeleteStatus = 0
                              AND IM.DeleteStatus = 0
                              AND UM.OrganizationId=@OrgId
                              AND UM.InstituteId = (
                                  SELECT InstituteId
                                  FROM UserMaster
                                  WHERE Email = @LogUserId
                              )";
                }

                // Collects the values for the optional filters. The typed text goes only into
                // parameter values, and the SQL fragments appended below are fixed strings.
                var filterParams = new Dictionary<string, object>();

                // The test passes for any non-empty text, including spaces only: for "  ",
                // IsNullOrEmpty is false, so the filter is applied with "%  %".
                if (!string.IsNullOrEmpty(txtUserName_S.Text) || !string.IsNullOrWhiteSpace(txtUserName_S.Text))
                {
                    // A partial match on the name: "ann" becomes "%ann%", which also matches
                    // "Joanna". The email and mobile filters below need an exact match.
                    query += " and UM.Name like @FilterUserName ";
                    filterParams["@FilterUserName"] = "%" + txtUserName_S.Text + "%";
                }

                if (!string.IsNullOrEmpty(txtUEmail_S.Text) || !string.IsNullOrWhiteSpace(txtUEmail_S.Text))
                {
                    query += " and UM.Email  = @FilterEmail ";
                    filterParams["@FilterEmail"] = txtUEmail_S.Text;
                }

                if (!string.IsNullOrEmpty(txtUMobNo_S.Text) || !string.IsNullOrWhiteSpace(txtUMobNo_S.Text))
                {
                    query += " and UM.MobileNo  = @FilterMobileNo ";
                    filterParams["@FilterMobileNo"] = txtUMobNo_S.Text;
                }

                // Skipped when nothing is selected or when the "--Select--" placeholder (value 0)
                // is selected, so choosing the placeholder means all institutes.
                if (!string.IsNullOrEmpty(cmbInstitute1_S.Text) && cmbInstitute1_S.SelectedIndex != -1 && cmbInstitute1_S.SelectedValue.ToString() != "0")
                {
                    query += " and UM.InstituteId = @FilterInstituteId ";
                    filterParams["@FilterInstituteId"] = cmbInstitute1_S.SelectedValue.ToString();
                }

                // The same placeholder rule applies to country, state and city. The state and city
                // lists come from the SelectedIndexChanged handlers below.
                if (!string.IsNullOrEmpty(cmbUCountry_S.Text) && cmbUCountry_S.SelectedIndex != -1 && cmbUCountry_S.SelectedValue.ToString() != "0")
                {
                    query += " and UM.CountryId = @FilterCountryId ";
                    filterParams["@FilterCountryId"] = cmbUCountry_S.SelectedValue.ToString();
                }

                if (!string.IsNullOrEmpty(cmbUState_S.Text) && cmbUState_S.SelectedIndex != -1 && cmbUState_S.SelectedValue.ToString() != "0")
                {
                    query += " and UM.StateId = @FilterStateId ";
                    filterParams["@FilterStateId"] = cmbUState_S.SelectedValue.ToString();
                }

                if (!string.IsNullOrEmpty(cmbUCity_S.Text) && cmbUCity_S.SelectedIndex != -1 && cmbUCity_S.SelectedValue.ToString() != "0")
                {
                    query += " and UM.CityId = @FilterCityId ";
                    filterParams["@FilterCityId"] = cmbUCity_S.SelectedValue.ToString();
                }

                // Appended last because every filter is added as an AND clause to the WHERE, and
                // ORDER BY has to follow all of them.
                query += " ORDER BY UM.Name";

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                // Each filter parameter is added under the same name used in its SQL fragment, so
                // each fragment and its value stay paired.
                foreach (var filterParam in filterParams)
                {
                    AddParameter(cmd, filterParam.Key, filterParam.Value);
                }
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                connection.Close();

                // An empty result shows the message in the else branch and does not touch the
                // grid's DataSource.
                if (dt.Rows.Count != 0)
                {
                    // Added before binding, so the grid gets this column too. That is why it can
                    // be styled below and hidden further down.
                    dt.Columns.Add("IsVerified", typeof(string));
                    // The grid is bound before the rows are marked. Because it is bound to dt, the
                    // IsVerified values set in the loop below show up in the grid rows that are
                    // colored later.
                    dgvUsers.DataSource = dt;

                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        // These 16 fields are the inputs to the checksum. The row ID and the
                        // display names from the joined tables are not part of it.
                        var instituteId = row["InstituteId"].ToString();
                        var userName   = row["User Name"].ToString();
                        var email      = row["Email"].ToString();
                        var pwd        = row["Password"].ToString();
                        var mobile     = row["Mobile No"].ToString();
                        // An empty or "0" mobile number is hashed as an empty string, so a stored
                        // 0 and a missing number give the same checksum.
                        if (string.IsNullOrEmpty(mobile) || mobile == "0") mobile = "";
                        var address    = row["Address"].ToString();
                        var countryId  = row["CountryId"].ToString();
                        var stateId    = row["StateId"].ToString();
                        var cityId     = row["CityId"].ToString();
                        // The DataTable column is named CreatedBy. The lookup still works because
                        // DataTable column lookup falls back to a case-insensitive match.
                        var createdBy  = row["Createdby"].ToString();
                        var createdDate= row["CreatedDate"].ToString();
                        var orgId      = row["OrganizationId"].ToString();
                        var createdIpLast = row["Created_IP_Last"].ToString();
                        var updatedBy  = row["UpdatedBy"].ToString();
                        var updatedDate= row["UpdatedDate"].ToString();
                        var updatedIpLast = row["Updated_IP_Last"].ToString();
                        var savedCrc   = row["CRC"].ToString();

                        // Each field gets its own CRC. The 16 values are then joined in a fixed
                        // order, so the stored CRC matches only if it was built from the same
                        // fields in the same order.
                        var c1  = CrcUtility.CalculateCRC(instituteId);
                        var c2  = CrcUtility.CalculateCRC(userName);
                        var c3  = CrcUtility.CalculateCRC(email);
                        var c4  = CrcUtility.CalculateCRC(pwd);
                        var c5  = CrcUtility.CalculateCRC(mobile);
                        var c6  = CrcUtility.CalculateCRC(address);
                        var c7  = CrcUtility.CalculateCRC(countryId);
                        var c8  = CrcUtility.CalculateCRC(stateId);
                        var c9  = CrcUtility.CalculateCRC(cityId);
                        var c10 = CrcUtility.CalculateCRC(createdBy);
                        var c11 = CrcUtility.CalculateCRC(createdDate);
                        var c12 = CrcUtility.CalculateCRC(orgId);
                        var c13 = CrcUtility.CalculateCRC(createdIpLast);
                        var c14 = CrcUtility.CalculateCRC(updatedBy);
                        var c15 = CrcUtility.CalculateCRC(updatedDate);
                        var c16 = CrcUtility.CalculateCRC(updatedIpLast);

                        // If the field CRCs came back as x1 through x16, the comparison string is
                        // "x1,x2,…,x16": values joined by commas with no spaces.
                        var combinedCrc = string.Join(",",new[]
                        {
                            c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16
                        });

                        // A row with an empty stored CRC keeps IsVerified unset. It is not counted
                        // and not colored, because its cell value converts to "" below.
                        if (savedCrc != "")
                        {
                            if (combinedCrc == savedCrc)
                            {
                                row["IsVerified"] = "Verified"; //CRC Ok 
                            }
                            else
                            {
                                row["IsVerified"] = "Not Verified";
                                // This count drives the label and the button shown after the loop.
                                notVerifiedUserCount++; // Not Verified

                            }
                        }
                    }

                    // Runs after the marking loop, since the grid rows read the IsVerified values
                    // that the loop wrote.
                    foreach (DataGridViewRow gridRow in dgvUsers.Rows)
                    {
                        if (gridRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            gridRow.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                            gridRow.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                        }
                    }

                    lblNotVerifiedUserCount.Text = notVerifiedUserCount.ToString();
                    // The button and the label appear only when at least one row failed the check,
                    // and are hidden again on a later load with no failures.
                    btnNotVerifiedUser.Visible = notVerifiedUserCount > 0;
                    lblNotVerifiedUserCount.Visible = notVerifiedUserCount > 0;



                    // The query returns 22 columns, and IsVerified makes 23. After the two button
                    // columns are inserted the count is 25, so later searches do not insert them
                    // again until btnClear_Click clears the columns.
                    if (dgvUsers.Columns.Count <= 23)
                    {
                        var col = new DataGridViewButtonColumn();
                        col.HeaderText = "Update";
                        col.Text = "Update";
                        col.UseColumnTextForButtonValue = true;
                        col.Width = 80;
                        col.Name = "UpdateUser";
                        // Inserted at positions 0 and 1, so Update and Delete are the first two
                        // columns, ahead of the data columns.
                        dgvUsers.Columns.Insert(0, col);

                        var _col = new DataGridViewButtonColumn();
                        _col.HeaderText = "Delete";
                        _col.Text = "Delete";
                        _col.UseColumnTextForButtonValue = true;
                        _col.Width = 80;
                        _col.Name = "RmvUser";
                        dgvUsers.Columns.Insert(1, _col);
                    }

                    // Each Contains guard keeps a missing column from throwing. IDs, password,
                    // audit fields, CRC and IsVerified stay in the table for other code but are
                    // not shown.
                    if (dgvUsers.Columns.Contains("ID")) dgvUsers.Columns["ID"].Visible = false;
                    if (dgvUsers.Columns.Contains("Password")) dgvUsers.Columns["Password"].Visible = false;
                    if (dgvUsers.Columns.Contains("CityId")) dgvUsers.Columns["CityId"].Visible = false;
                    if (dgvUsers.Columns.Contains("CountryId")) dgvUsers.Columns["CountryId"].Visible = false;
                    if (dgvUsers.Columns.Contains("StateId")) dgvUsers.Columns["StateId"].Visible = false;
                    if (dgvUsers.Columns.Contains("InstituteId")) dgvUsers.Columns["InstituteId"].Visible = false;
                    if (dgvUsers.Columns.Contains("OrganizationId")) dgvUsers.Columns["OrganizationId"].Visible = false;
                    if (dgvUsers.Columns.Contains("CreatedBy")) dgvUsers.Columns["CreatedBy"].Visible = false;
                    if (dgvUsers.Columns.Contains("CreatedDate")) dgvUsers.Columns["CreatedDate"].Visible = false;
                    if (dgvUsers.Columns.Contains("UpdatedBy")) dgvUsers.Columns["UpdatedBy"].Visible = false;
                    if (dgvUsers.Columns.Contains("UpdatedDate")) dgvUsers.Columns["UpdatedDate"].Visible = false;
                    if (dgvUsers.Columns.Contains("Created_IP_Last")) dgvUsers.Columns["Created_IP_Last"].Visible = false;
                    if (dgvUsers.Columns.Contains("Updated_IP_Last")) dgvUsers.Columns["Updated_IP_Last"].Visible = false;
                    if (dgvUsers.Columns.Contains("CRC")) dgvUsers.Columns["CRC"].Visible = false;
                    if (dgvUsers.Columns.Contains("IsVerified")) dgvUsers.Columns["IsVerified"].Visible = false;
                }
                else
                {
                    // The grid keeps whatever it showed before, because only a non-empty result is
                    // bound.
                    MessageBox.Show("No records found for the specified criteria.", "No Records Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and line number, and nothing is shown to
                // the user. The catch does not close the connection.
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Runs the search, then records a Search activity only when the grid has rows.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // LoadUserData also resets this counter, so clearing it here has the same effect.
            notVerifiedUserCount = 0;
            LoadUserData();
            if (dgvUsers.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "User Master - Users", UserIDLogin);
            }
        }

        /// <summary>
        /// Hides the user panel and removes the overlay shown behind it.
        /// </summary>
        private void btnCloseUser_Click(object sender, EventArgs e)
        {
            panelUser.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// Reloads the state filter list for the selected country, with the "--Select--" row (value
        /// 0) first.
        /// </summary>
        private void cmbUCountry_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();

                var query = @"select Sid,SName 
                                from State_Master 
                                where DeleteStatus=0
                                and Country_id=@CountryId";

                var cmd = _dbManager.CreateCommand(query, connection);
                // A null selection is sent as DBNull. Because the query compares with =, no states
                // come back in that case, and only the placeholder remains.
                AddParameter(cmd, "@CountryId", (object)cmbUCountry_S.SelectedValue?.ToString() ?? DBNull.Value);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                // The placeholder gets Sid 0, which LoadUserData treats as no state filter.
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // Assigning DataSource raises this combo's own SelectedIndexChanged, which in turn
                // reloads the city list.
                cmbUState_S.DataSource = dt;
                cmbUState_S.DisplayMember = "SName";
                cmbUState_S.ValueMember = "Sid";
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Reloads the city filter list for the selected country and state together, again starting
        /// with a value-0 placeholder.
        /// </summary>
        private void cmbUState_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();

                var query = @"select Cid,CName from City_Master 
                                where DeleteStatus=0
                                and CountryId=@CountryId and StateId =@StateId";

                var cmd = _dbManager.CreateCommand(query, connection);
                // Both the country and state selections are sent, so a city is listed only when
                // its CountryId and StateId both match.
                AddParameter(cmd, "@CountryId", (object)cmbUCountry_S.SelectedValue?.ToString() ?? DBNull.Value);
                AddParameter(cmd, "@StateId", (object)cmbUState_S.SelectedValue?.ToString() ?? DBNull.Value);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // The value-0 first row makes the city filter in LoadUserData inactive until a
                // real city is chosen.
                cmbUCity_S.DataSource = dt;
                cmbUCity_S.DisplayMember = "CName";
                cmbUCity_S.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Resets the search inputs, empties the grid, and hides the user panel and the
        /// not-verified indicators.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtUserName_S.Text = "";
                txtUEmail_S.Text = "";
                txtUMobNo_S.Text = "";
                // Setting Text to the placeholder label puts the combos back to the "--Select--"
                // entry when that entry is in their list.
                cmbUCountry_S.Text = "--Select--";
                cmbUState_S.Text = "--Select--";
                cmbUCity_S.Text = "--Select--";
                dgvUsers.DataSource = null;
                // Removes the Update and Delete button columns too, so the next LoadUserData sees
                // fewer than 24 columns and inserts them again.
                dgvUsers.Columns.Clear();
                cmbInstitute.SelectedIndex = 0;
                panelUser.Visible = false;
                btnNotVerifiedUser.Visible = false;
                lblNotVerifiedUserCount.Visible = false;
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Fills the four institute combo boxes from one query. The unrestricted login sees all
        /// non-deleted institutes; any other login sees only institutes linked to its own user row
        /// in its organization.
        /// </summary>
        private void FillInstitute()
        {
            try
            {
                DbConnecton();

                string query;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select DISTINCT IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   where IM.DeleteStatus = 0";
                }
                else
                {
                    // The join on UM.Email = @LogUserId limits the list to the institutes of the
                    // logged-in user's own rows.
                    query = @"select DISTINCT IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   LEFT JOIN UserMaster UM ON UM.InstituteId = IM.Inid
                                   where IM.DeleteStatus = 0
                                   and UM.DeleteStatus = 0
                                   and IM.OrganizationId = @OrgId
                                  and UM.OrganizationId = @OrgId
                                  AND UM.Email = @LogUserId
                                   order by IM.Name";
                }

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);

                // The same command is filled into four separate tables so that each combo binds to
                // its own list and keeps its own selection. Combos bound to one shared DataTable
                // on a form share a single position.
                var dt1 = new System.Data.DataTable();
                adapter.Fill(dt1);

                var dt2 = new System.Data.DataTable();
                adapter.Fill(dt2);

                var dt3 = new System.Data.DataTable();
                adapter.Fill(dt3);

                // Each table gets its own placeholder row with Inid 0 at index 0.
                // ShowStaticInstitute relies on this when it picks index 1.
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);

                System.Data.DataRow dr1 = dt1.NewRow();
                dr1[0] = 0;
                dr1[1] = "--Select--";
                dt1.Rows.InsertAt(dr1, 0);

                System.Data.DataRow dr2 = dt2.NewRow();
                dr2[0] = 0;
                dr2[1] = "--Select--";
                dt2.Rows.InsertAt(dr2, 0);

                System.Data.DataRow dr3 = dt3.NewRow();
                dr3[0] = 0;
                dr3[1] = "--Select--";
                dt3.Rows.InsertAt(dr3, 0);

                cmbInstitute.DataSource = dt;
                cmbInstitute.DisplayMember = "Name";
                cmbInstitute.ValueMember = "Inid";

                cmbInstitute_S.DataSource = dt1;
                cmbInstitute_S.DisplayMember = "Name";
                cmbInstitute_S.ValueMember = "Inid";

                cmbInstitute1.DataSource = dt2;
                cmbInstitute1.DisplayMember = "Name";
                cmbInstitute1.ValueMember = "Inid";

                cmbInstitute1_S.DataSource = dt3;
                cmbInstitute1_S.DisplayMember = "Name";
                cmbInstitute1_S.ValueMember = "Inid";

                connection.Close();
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Fills two user lists. cmbUser holds users whose RoleRight_Master row has RoleId,
        /// DesignationId and DepartmentId all 0. cmbUser_S holds every non-deleted user in scope.
        /// </summary>
        private void FillUser()
        {
            try
            {
                DbConnecton();

                string query;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    // The WHERE tests on RM turn the LEFT JOIN into a match requirement, so users
                    // with no RoleRight_Master row do not appear.
                    query = @"SELECT DISTINCT UM.id, UM.Email
                                                    FROM UserMaster UM
                                                    LEFT JOIN RoleRight_Master RM ON RM.UserId = UM.id
                                                    WHERE UM.DeleteStatus = 0 
                                                    AND RM.DeleteStatus = 0 
                                                    AND RM.RoleId = 0
                                                    AND RM.DesignationId = 0
                                                    AND RM.DepartmentId = 0";
                }
                else
                {
                    // Limited to the organization and to the institute of the user whose Email
                    // equals @LogUserId, as in the scoped user search.
                    query = @"SELECT DISTINCT UM.id, UM.Email
                                                    FROM UserMaster UM
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId

                                                    LEFT JOIN RoleRight_Master RM ON RM.UserId = UM.id
                                                    WHERE UM.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND RM.DeleteStatus = 0
                                                      AND UM.OrganizationId = @OrgId
                                                      AND IM.OrganizationId = @OrgId
                                                      AND RM.RoleId = 0
                                                      AND RM.DesignationId = 0
                                                      AND RM.DepartmentId = 0
                                                      AND UM.InstituteId = (
                                                          SELECT InstituteId
                                                          FROM UserMaster
                                                          WHERE Email = @LogUserId
                                                      )
                                                    ORDER BY UM.Email";
                }

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbUser.DataSource = dt;
                cmbUser.DisplayMember = "Email";
                cmbUser.ValueMember = "id";

                //filter

                string query2;
                // The second list uses the same scope rules without the RoleRight_Master
                // conditions.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query2 = @"SELECT DISTINCT UM.id, UM.Email 
                                                    FROM UserMaster UM
                                                    WHERE UM.DeleteStatus = 0";
                }
                else
                {
                    query2 = @"SELECT DISTINCT UM.id, UM.Email 
                               FROM UserMaster UM
                               LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId
                               WHERE UM.DeleteStatus = 0
                               AND IM.DeleteStatus = 0
                               AND UM.OrganizationId = @OrgId
                               AND IM.OrganizationId = @OrgId
                               AND UM.InstituteId = (
                                   SELECT InstituteId
                                   FROM UserMaster
                                   WHERE Email = @LogUserId
                               )
                               ORDER BY UM.Email";
                }

                // Runs on the same open connection as the first query, which is closed once both
                // lists are bound.
                var cmd1 = _dbManager.CreateCommand(query2, connection);
                AddParameter(cmd1, "@OrgId", OrgId);
                AddParameter(cmd1, "@LogUserId", UserIDLogin);
                var adapter1 = _dbManager.CreateDataAdapter(cmd1);
                var dt1 = new System.Data.DataTable();
                adapter1.Fill(dt1);
                System.Data.DataRow dr1 = dt1.NewRow();
                dr1[0] = 0;
                dr1[1] = "--Select--";
                dt1.Rows.InsertAt(dr1, 0);
                cmbUser_S.DataSource = dt1;
                cmbUser_S.DisplayMember = "Email";
                cmbUser_S.ValueMember = "id";
                connection.Close();
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Fills the department filter list. A scoped login sees only departments whose InstId
        /// matches one of its own user rows in its organization.
        /// </summary>
        private void FillDepartment()
        {
            try
            {
                DbConnecton();

                string query;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select DISTINCT IDM.DPid,IDM.DPName 
                                        from Inst_Department_Master IDM
                                        WHERE IDM.DeleteStatus=0";
                }
                else
                {
                    query = @"select DISTINCT IDM.DPid,IDM.DPName 
                                        from Inst_Department_Master IDM
                                        LEFT JOIN UserMaster UM ON UM.InstituteId = IDM.InstId
                                        WHERE IDM.DeleteStatus=0 
                                        AND UM.DeleteStatus=0
                                        AND IDM.OrganizationId=@OrgId
                                        AND UM.OrganizationId=@OrgId
                                        AND UM.Email = @LogUserId
                                        ORDER BY IDM.DPName";
                }

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbDept_S.DataSource = dt;
                cmbDept_S.DisplayMember = "DPName";
                cmbDept_S.ValueMember = "DPid";
                connection.Close();
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Fills the designation filter list with the same scoping rules as FillDepartment.
        /// </summary>
        private void FillDesignation()
        {
            try
            {
                DbConnecton();

                string query;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select DISTINCT IDM.Did,IDM.DName 
                                        from Inst_Designation_Master IDM
                                        WHERE IDM.DeleteStatus=0";
                }
                else
                {
                    query = @"select DISTINCT IDM.Did,IDM.DName 
                                        from Inst_Designation_Master IDM
                                        LEFT JOIN UserMaster UM ON UM.InstituteId = IDM.InstId
                                        WHERE IDM.DeleteStatus=0 
                                        AND UM.DeleteStatus=0
                                        AND IDM.OrganizationId=@OrgId
                                        AND UM.OrganizationId=@OrgId
                                        AND UM.Email = @LogUserId
                                        ORDER BY IDM.DName";
                }

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbDesig_S.DataSource = dt;
                cmbDesig_S.DisplayMember = "DName";
                cmbDesig_S.ValueMember = "Did";
                connection.Close();
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Fills the role filter list with the same scoping rules, ordered by role name.
        /// </summary>
        private void FillRole()
        {
            try
            {
                DbConnecton();

                string query;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    query = @"select DISTINCT IRM.Rid,IRM.RName 
                                from Inst_Role_Master IRM
                                WHERE IRM.DeleteStatus=0";
                }
                else
                {
                    query = @"select DISTINCT IRM.Rid,IRM.RName 
                                from Inst_Role_Master IRM
                                LEFT JOIN UserMaster UM ON UM.InstituteId = IRM.InstId
                                WHERE IRM.DeleteStatus=0 
                                AND UM.DeleteStatus=0
                                AND IRM.OrganizationId = @OrgId
                                AND UM.OrganizationId = @OrgId
                                AND UM.Email = @LogUserId
                                ORDER BY IRM.RName";
                }

                var cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", UserIDLogin);
                var adapter = _dbManager.CreateDataAdapter(cmd);
                var dt = new System.Data.DataTable();
                adapter.Fill(dt);
                System.Data.DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbRole_S.DataSource = dt;
                cmbRole_S.DisplayMember = "RName";
                cmbRole_S.ValueMember = "Rid";
                connection.Close();
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Decides how the institute appears on the role-right panel. The unrestricted login picks
        /// one from the combo; any other login gets a label showing its first institute.
        /// </summary>
        private void ShowStaticInstitute()
        {
            if (UserIDLogin == "Obvitra" && OrgId == 0)
            {
                // Super user
                cmbInstitute.Focus();
                // Only this branch makes the combo visible.
                cmbInstitute.Visible = true;
            }
            else
            {
                // Institute-specific user
                lblinstitute.Visible = true;

                // More than one item means at least one real institute after the placeholder that
                // FillInstitute inserts at index 0.
                if (cmbInstitute.Items.Count > 1)
                {
                    // Auto-select the first institute after the placeholder
                    cmbInstitute.SelectedIndex = 1;
                    // Reads the display text of the institute just selected at index 1.
                    lblinstitute.Text = cmbInstitute.Text;
                }
                else
                {
                    // Shown when the combo holds only the placeholder, or is empty.
                    lblinstitute.Text = "No institute available";
                }
            }
        }

        /// <summary>
        /// Toggles the role-right panel. The permission check runs first, and FillUser reloads the
        /// user lists on every click, even when the click only closes the panel.
        /// </summary>
        private void btnCreateRole_Click(object sender, EventArgs e)
        {
            bool hasCreatePermission = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasCreatePermission)
            {
                MessageBox.Show(
                    "You do not have permission to create new entries in the " + RightsSubMenu + " module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                FillUser();

                if (panelRoleRight.Visible)
                {
                    // Closing through this button hides only the panel; the overlay is left to
                    // btnCloseRoleRight_Click.
                    panelRoleRight.Visible = false;
                }
                else
                {
                    closeandcleardata();

                    // Clear any existing overlay to avoid reuse
                    if (overlayPanel != null)
                    {
                        // The overlay reference is dropped here, so the check below always passes
                        // and a new overlay is built and added each time the panel opens.
                        overlayPanel = null;
                    }

                    // Create the overlay panel
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        // Brought to front before the panel is added, so the panel, placed at
                        // child index 0 below, sits above the overlay.
                        overlayPanel.BringToFront();
                    }

                    // Show the overlay and role right panel
                    ShowOverlay();
                    panelRoleRight.Visible = true;
                    panelRoleRight.Location = new System.Drawing.Point(25, 25); // Add top margin
                    this.Controls.Add(panelRoleRight);
                    // Index 0 is the front of the z-order, so the panel is drawn on top of the
                    // overlay and the other controls.
                    this.Controls.SetChildIndex(panelRoleRight, 0);

                    lblRoleRightTask.Text = "Create New Role";

                    // Depends on FillInstitute having already bound cmbInstitute with its
                    // placeholder row.
                    ShowStaticInstitute();

                    // Each control gets a new 10-point bold font in its current font family.
                    gbFormWiseRights.Font = new System.Drawing.Font(gbFormWiseRights.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
                    btnSaveRoleRights.Font = new System.Drawing.Font(btnSaveRoleRights.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
                    btnCloseRoleRight.Font = new System.Drawing.Font(btnCloseRoleRight.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
                    chkAdministrator.Font = new System.Drawing.Font(chkAdministrator.Font.FontFamily, 10, System.Drawing.FontStyle.Bold);
                }
            }
            catch (Exception ex)
            {
                var funName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNo = GetCurrentLineNumber();
                LogError(ex.Message, funName, FormName, currentLineNo);
            }
        }

        /// <summary>
        /// Hides the role-right panel and the overlay shown behind it.
        /// </summary>
        private void btnCloseRoleRight_Click(object sender, EventArgs e)
        {
            panelRoleRight.Visible = false;
            HideOverlay();
        }
    }
}
