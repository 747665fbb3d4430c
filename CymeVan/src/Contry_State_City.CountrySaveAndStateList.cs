/*
 * Handles the country and state screens of a Windows Forms form. It saves a country from the
 * shared country panel, acts on the Delete and Update buttons in the country grid, clears the
 * country search, opens and closes the state panel, and loads the state list. One save handler
 * serves the country panel and picks insert or update from the caption of lblTaskCountry, so the
 * grid's Update click must first store Cid and set that caption before a save can update. Saves
 * write a comma-joined CRC of the field values, and GetState recomputes such a CRC for each state
 * row to flag rows whose values no longer match it. Database steps go through the shared
 * connection field and _dbManager, and errors are passed to LogError rather than shown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace CymeVan
{
    public partial class Contry_State_City : Form
    {
        #region Methods
        /// <summary>
        /// Saves the text in txtCntNew as a country, inserting or updating according to the caption
        /// of lblTaskCountry. For an update, dgvCountry_CellContentClick must already have set Cid.
        /// Each record gets a comma-joined CRC string built from its field values, which list
        /// loaders can recompute to spot rows whose values no longer match. Any exception is logged
        /// through LogError and not shown to the user.
        /// </summary>
        private void btnSaveCountry_Click(object sender, EventArgs e)
        {
            try
            {
                //verify that all the from's basic data is present.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Only the special login with OrgId 0 has to pick an organization, and both
                    // index -1 and index 0 count as no choice. When the organization and the name
                    // are both missing, one combined warning is shown instead of two.
                    if ((string.IsNullOrEmpty(cmbOraganization.Text) || cmbOraganization.SelectedIndex == -1 || cmbOraganization.SelectedIndex == 0) &&
                         (string.IsNullOrEmpty(txtCntNew.Text) || string.IsNullOrWhiteSpace(txtCntNew.Text)))
                    {
                        string message = "Fill all the required field.";
                        string title = "Missing Information";
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (string.IsNullOrEmpty(cmbOraganization.Text) || cmbOraganization.SelectedIndex == -1 || cmbOraganization.SelectedIndex == 0)
                    {
                        string message = "Please select organization.";
                        string title = "Select Organization";
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // A name that is empty or only whitespace stops the save for every user, after the
                // organization checks above.
                if (string.IsNullOrEmpty(txtCntNew.Text) || string.IsNullOrWhiteSpace(txtCntNew.Text))
                {
                    string message = "Please enter the country name first.";
                    string title = "Enter Country Name";

                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The caption is read once here and later decides between the insert branch and
                // the update branch; any other caption matches neither, so nothing is saved and no
                // message appears.
                string lblText = lblTaskCountry.Text;
                //first: get the current time.
                string currentDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                //Second:Get the Institute Id.
                InstituteId = GetInstIdForUser();
                //Third set all new values into variables to calcualte the CRC first time....
                string NewCntN = txtCntNew.Text;
                // The organization comes from the combo only for the special login with OrgId 0,
                // and every other user is tied to their own OrgId. The same choice is repeated
                // when the @OrgId parameter is bound.
                string NewOrgId = LogUserId == "Obvitra" && OrgId == 0 ? cmbOraganization.SelectedValue.ToString() : OrgId.ToString();
                string NewCby = LogUserId;
                string NewCrd = currentDateTime;
                // A new row has no updater, update date or deleter yet, so these slots are empty
                // strings and their CRCs are taken over empty text.
                string NewUby = "";
                string NewUpd = "";
                string NewDby = "";

                // Each field is hashed on its own string form, so the CRC depends on the exact
                // text: the date in the yyyy-MM-dd HH:mm:ss format above and the ids in their
                // ToString form.
                string NewCntN_crc = CrcUtility.CalculateCRC(NewCntN);
                string NewInslID_crc = CrcUtility.CalculateCRC(InstituteId.ToString());
                string NewCby_crc = CrcUtility.CalculateCRC(NewCby);
                string NewCrd_crc = CrcUtility.CalculateCRC(NewCrd);
                string NewOrgId_crc = CrcUtility.CalculateCRC(NewOrgId);
                string CreatedIP_crc = CrcUtility.CalculateCRC(ipAddress);
                string NewUby_crc = CrcUtility.CalculateCRC(NewUby);
                string NewUpd_crc = CrcUtility.CalculateCRC(NewUpd);
                string NewDby_crc = CrcUtility.CalculateCRC(NewDby);
                // The nine CRCs are joined with commas in a fixed order: name, institute id,
                // creator, created date, organization id, creator IP, then updater, update date
                // and deleter. A recomputed CRC matches this string only if it is built in the
                // same order from the same text.
                string combinedCrcNew = string.Join(",",
                                                        NewCntN_crc,
                                                        NewInslID_crc,
                                                        NewCby_crc,
                                                        NewCrd_crc,
                                                        NewOrgId_crc,
                                                        CreatedIP_crc,
                                                        NewUby_crc,
                                                        NewUpd_crc,
                                                        NewDby_crc);
                if (lblText == "Create New Country")
                {
                    // DbConnecton prepares the shared connection field, and the state check below
                    // opens it only if it is not already open.
                    DbConnecton();


                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    //Step 1: Check if the country already exists
                    string checkQuery = "SELECT COUNT(*) FROM Country_Master\r\n" +
                                          "WHERE LOWER(CName) = LOWER(@CntName) AND DeleteStatus = 0";
                    // The duplicate test lowers both sides, so 'india' and 'India' count as the
                    // same name. Rows with DeleteStatus 1 are ignored, so a deleted country's name
                    // can be used again.
                    DbCommand checkCommand = _dbManager.CreateCommand(checkQuery, connection);
                    AddParameter(checkCommand, "@CntName", txtCntNew.Text);

                    // COUNT(*) always returns one row, so ExecuteScalar yields a number. Returning
                    // here shows the warning but leaves the panel open, so the name can be
                    // corrected.
                    int checkCount = Convert.ToInt32(checkCommand.ExecuteScalar());
                    if (checkCount > 0)
                    {
                        MessageBox.Show("Country already exists.", "Duplicate Country", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Only the creation columns are written; the update and delete columns are not
                    // set by this insert, which matches the empty slots in the CRC.
                    string query = "INSERT INTO Country_Master (CName, Createdby, CreatedDate, InstId,\r\n" +
                                                              "OrganizationId, Created_IP_Last, CRC)\r\n" +
                                  "VALUES (@CntName, @Cby, @Created, @InstituteId, @OrgId, @Created_IP_Last, @CRC)";

                    DbCommand command = _dbManager.CreateCommand(query, connection);

                    AddParameter(command, "@CntName", txtCntNew.Text);
                    AddParameter(command, "@InstituteId", InstituteId);
                    AddParameter(command, "@Cby", LogUserId);
                    AddParameter(command, "@Created", currentDateTime);
                    AddParameter(command, "@OrgId", LogUserId == "Obvitra" && OrgId == 0 ? cmbOraganization.SelectedValue : OrgId);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    AddParameter(command, "@CRC", combinedCrcNew);
                    command.ExecuteNonQuery();
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }

                    // After the insert, the panel is hidden, the name box cleared and the overlay
                    // hidden, and then GetCountries and FillCountryCmb are called.
                    MessageBox.Show("New Country Created.", "Created", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The activity is logged only once the insert has run, since an exception
                    // earlier jumps straight to the catch block.
                    _activityLogger.LogActivity("Save", "Demography - Country Master", LogUserId);
                    panelCountry.Visible = false;
                    txtCntNew.Text = "";
                    HideOverlay();
                    GetCountries();
                    FillCountryCmb();
                }
                else if (lblText == "Update Existing Country")
                {
                    DbConnecton();


                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    //Step 1: Fetch old values first.(for calculating CRC)
                    string fetchQuery = "SELECT Createdby,CreatedDate,Created_IP_Last FROM Country_Master \r\n" +
                                         "WHERE Cid = @Cid \r\n" +
                                         "AND DeleteStatus = 0";
                    // The creator fields are not edited on this panel, so their stored values are
                    // read back to rebuild the CRC. They stay null if no undeleted row has this
                    // Cid.
                    string oldCreatedBy = null;
                    string oldCreatedDate = null;
                    string oldCreatedIPLast = null;
                    using (DbCommand fetchCommand = _dbManager.CreateCommand(fetchQuery, connection))
                    {
                        AddParameter(fetchCommand, "@Cid", Cid);

                        using (DbDataReader reader = _dbManager.CreateDataReader(fetchCommand))
                        {
                            if (reader.Read())
                            {
                                // A database NULL becomes null here and an empty string before
                                // hashing, so a missing value and an empty one give the same CRC.
                                oldCreatedBy = reader[0] != DBNull.Value ? reader.GetString(0) : null;
                                oldCreatedDate = reader[1] != DBNull.Value ? reader.GetString(1) : null;
                                oldCreatedIPLast = reader[2] != DBNull.Value ? reader.GetString(2) : null;

                            }
                        }
                    }
                    //calculating CRC on the fetched old data...

                    string oldCreatedBy_crc = CrcUtility.CalculateCRC(oldCreatedBy ?? string.Empty);
                    string oldCreatedDate_crc = CrcUtility.CalculateCRC(oldCreatedDate ?? string.Empty);
                    string oldCreatedIPLast_crc = CrcUtility.CalculateCRC(oldCreatedIPLast ?? string.Empty);

                    // This CRC reuses the new name, institute and organization CRCs and keeps the
                    // stored creator, created date and creator IP. The last three slots take the
                    // current user, time and IP, which are the values written below to UpdatedBy,
                    // UpdatedDate and Updated_IP_Last. The variable names say creator and created
                    // date, but in these positions they stand for the updater and the update time.
                    string oldCrcCombined = string.Join(",",
                                        NewCntN_crc,
                                        NewInslID_crc,
                                        oldCreatedBy_crc,
                                        oldCreatedDate_crc,
                                        NewOrgId_crc,
                                        oldCreatedIPLast_crc,
                                        NewCby_crc,
                                        NewCrd_crc,
                                        CreatedIP_crc);
                    //Step 3: Check if the Country already exists
                    string checkQuery = "SELECT COUNT(*) FROM Country_Master \r\n" +
                                          "WHERE CName = @CntName  \r\n" +
                                          "AND Cid != @Cid \r\n" +
                                          "AND DeleteStatus = 0";
                    // A country with the same name counts as a duplicate, but Cid != @Cid leaves
                    // out the row being edited, so saving a country under its unchanged name is
                    // allowed.
                    DbCommand checkCommand = _dbManager.CreateCommand(checkQuery, connection);
                    AddParameter(checkCommand, "@CntName", txtCntNew.Text);
                    AddParameter(checkCommand, "@Cid", Cid);

                    int checkCount = Convert.ToInt32(checkCommand.ExecuteScalar());
                    if (checkCount > 0)
                    {
                        MessageBox.Show("Country already exists.", "Duplicate Country", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    //now update the country table with CRC values.  
                    string query = "UPDATE Country_Master \r\n" +
                                      "SET CName = @CntName,\r\n" +
                                          "InstId = @InstId,\r\n" +
                                          "UpdatedBy = @Uby, \r\n" +
                                          "UpdatedDate = @Updated, \r\n" +
                                          "OrganizationId = @OrgId, \r\n" +
                                          "Updated_IP_Last = @Updated_IP_Last, \r\n" +
                                          "CRC = @CRC\r\n" +
                                      "WHERE Cid = @Cid";

                    DbCommand command = _dbManager.CreateCommand(query, connection);

                    AddParameter(command, "@CntName", txtCntNew.Text);
                    AddParameter(command, "@InstId", InstituteId);
                    AddParameter(command, "@Uby", LogUserId);
                    AddParameter(command, "@Updated", currentDateTime);
                    AddParameter(command, "@OrgId", LogUserId == "Obvitra" && OrgId == 0 ? cmbOraganization.SelectedValue : OrgId);
                    AddParameter(command, "@Updated_IP_Last", ipAddress);
                    AddParameter(command, "@Cid", Cid);
                    // The CRC bound here is the one built from the stored creator values and the
                    // current updater values; combinedCrcNew is used only by the insert branch.
                    AddParameter(command, "@CRC", oldCrcCombined);
                    command.ExecuteNonQuery();
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }

                    // A successful update follows the same reset-and-refresh sequence as the
                    // insert branch and is logged as an Update activity.
                    MessageBox.Show("Country updated successfully.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _activityLogger.LogActivity("Update", "Demography - Country Master", LogUserId);
                    panelCountry.Visible = false;
                    txtCntNew.Text = "";
                    HideOverlay();
                    GetCountries();
                    FillCountryCmb();
                }

            }
            catch (Exception ex)
            {
                // The error is only passed to LogError with the method name, FormName and the
                // result of GetCurrentLineNumber; no message box is shown here.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Handles clicks in the country grid's button columns, which are told apart by column
        /// name. RmvCountry marks the country deleted after a confirmation, and UpdateCountry loads
        /// the row into the shared country panel in update mode. Each action first checks the
        /// matching role right and stops with a warning if that right is missing.
        /// </summary>
        private void dgvCountry_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Get the current date and time
                string deletedDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The timestamp above is taken at the click, before any confirmation dialog. All
                // the delete statements share it, so the country and its states and cities carry
                // the same DeletedDate.
                if (dgvCountry.Columns[e.ColumnIndex].Name == "RmvCountry")
                {
                    //checking rolerights
                    bool hasDeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!hasDeleteRight)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DbConnecton();
                    // The row's hidden ID column holds the Cid. It is converted through its string
                    // form, so a non-numeric cell throws and the catch logs the error.
                    int CntId = Convert.ToInt32(dgvCountry.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    //get the OrgId from the Database
                    string selectOrgId = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";
                    var selectOrgIdQuery = _dbManager.CreateCommand(selectOrgId, connection);
                    AddParameter(selectOrgIdQuery, "@CountryId", CntId);

                    // The stored organization id is read back so that the soft delete writes the
                    // same value again; a missing row or a NULL yields 0.
                    object orgIdQuery = selectOrgIdQuery.ExecuteScalar();
                    int orgId = (orgIdQuery != null && orgIdQuery != DBNull.Value) ? Convert.ToInt32(orgIdQuery) : 0;


                    // Only undeleted states and cities are counted, and either count above zero
                    // switches to the stronger warning; for example, 0 states and 3 cities still
                    // counts as having children.
                    string query1 = "select count(*) from State_Master where Country_id = @Cid and DeleteStatus = 0";
                    var command1 = _dbManager.CreateCommand(query1, connection);
                    AddParameter(command1, "@Cid", CntId);
                    int value1 = Convert.ToInt32(command1.ExecuteScalar());

                    string query2 = "select count(*) from City_Master where CountryId = @Cid and DeleteStatus = 0";
                    var command2 = _dbManager.CreateCommand(query2, connection);
                    AddParameter(command2, "@Cid", CntId);
                    int value2 = Convert.ToInt32(command2.ExecuteScalar());

                    if (value1 > 0 || value2 > 0)
                    {
                        string message = "This country has associated states or cities. Deleting it will result in data loss. Are you sure you want to proceed?";
                        string title = "Confirmation";
                        DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            // The delete is soft: DeleteStatus is set to 1 and the user, time and
                            // IP are stamped, so the row stays in the table and queries that
                            // filter on DeleteStatus = 0 stop returning it.
                            string Query1 = @"update Country_Master set DeleteStatus=1,
                                     DeletedBy=@Dby,DeletedDate=@Deleted,OrganizationId=@OrgId,Deleted_IP_Last = @Deleted_IP_Last where Cid = @Cid";
                            var command = _dbManager.CreateCommand(Query1, connection);
                            AddParameter(command, "@Dby", LogUserId);
                            AddParameter(command, "@Deleted", deletedDateTime);
                            AddParameter(command, "@OrgId", orgId);
                            AddParameter(command, "@Cid", CntId);
                            AddParameter(command, "@Deleted_IP_Last", ipAddress);
                            command.ExecuteNonQuery();

                            // States and cities are matched by country id alone and marked deleted
                            // in the same way, each as its own statement after the country row.
                            string Query2 = @"update State_Master set DeleteStatus=1,
                             DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where Country_id = @Cid";
                            var Command2 = _dbManager.CreateCommand(Query2, connection);
                            AddParameter(Command2, "@Dby", LogUserId);
                            AddParameter(Command2, "@Deleted", deletedDateTime);
                            AddParameter(Command2, "@Cid", CntId);
                            AddParameter(Command2, "@Deleted_IP_Last", ipAddress);
                            Command2.ExecuteNonQuery();

                            string Query3 = @"update City_Master set DeleteStatus=1,
                             DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where CountryId = @Cid";
                            var Command3 = _dbManager.CreateCommand(Query3, connection);
                            AddParameter(Command3, "@Dby", LogUserId);
                            AddParameter(Command3, "@Deleted", deletedDateTime);
                            AddParameter(Command3, "@Cid", CntId);
                            AddParameter(Command3, "@Deleted_IP_Last", ipAddress);
                            Command3.ExecuteNonQuery();

                            connection.Close();
                            string message2 = "Country and associated State and cities deleted successfully.";
                            string title2 = "Deleted";
                            MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                            DialogResult result2 = MessageBox.Show(message2, title2, buttons2, MessageBoxIcon.Information);
                            if (result2 == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Delete", "Demography - Country Master", LogUserId);
                            }
                            GetCountries();
                            FillCountryCmb();
                        }
                    }
                    else
                    {
                        // With no undeleted states or cities, only the country row is updated,
                        // after a plain yes/no question.
                        DialogResult result = MessageBox.Show("Are you sure you want to delete this Country?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            string Query1 = @"update Country_Master set DeleteStatus=1,
                                     DeletedBy=@Dby,DeletedDate=@Deleted,OrganizationId=@OrgId,Deleted_IP_Last = @Deleted_IP_Last where Cid = @Cid";
                            var command = _dbManager.CreateCommand(Query1, connection);
                            AddParameter(command, "@Dby", LogUserId);
                            AddParameter(command, "@Deleted", deletedDateTime);
                            AddParameter(command, "@OrgId", orgId);
                            AddParameter(command, "@Cid", CntId);
                            AddParameter(command, "@Deleted_IP_Last", ipAddress);
                            command.ExecuteNonQuery();
                            connection.Close();
                            string message2 = "Country deleted successfully.";
                            string title2 = "Deleted";
                            MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                            DialogResult result2 = MessageBox.Show(message2, title2, buttons2, MessageBoxIcon.Information);
                            GetCountries();
                            FillCountryCmb();
                        }
                    }
                }
                // A column has only one name, so at most one of the two blocks runs per click.
                if (dgvCountry.Columns[e.ColumnIndex].Name == "UpdateCountry")
                {
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasUpdateRight)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Cid is a form field, and the update branch of btnSaveCountry_Click binds it
                    // to @Cid, so updating depends on this click having stored the row id.
                    Cid = Convert.ToInt32(dgvCountry.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    //special condition to set default selection for country
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        // For the special login with OrgId 0, the combo is moved to the country's
                        // stored organization so that a save keeps it unless the user picks
                        // another. Other users' saves use OrgId instead of the combo.
                        DbConnecton();

                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }
                        //get the OrgId from the Database
                        string selectOrgId = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";
                        var selectOrgIdQuery = _dbManager.CreateCommand(selectOrgId, connection);
                        AddParameter(selectOrgIdQuery, "@CountryId", Cid);

                        object orgIdQuery = selectOrgIdQuery.ExecuteScalar();
                        int orgId = (orgIdQuery != null && orgIdQuery != DBNull.Value) ? Convert.ToInt32(orgIdQuery) : 0;
                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }
                        // The id is given the type of the combo's id column, so it also matches
                        // where the database returns ids as 64-bit numbers.
                        cmbOraganization.SelectedValue = Convert.ChangeType(orgId, ((DataTable)cmbOraganization.DataSource).Columns[0].DataType);
                    }
                    if (cmbOraganization.SelectedValue != null)
                    {
                        cmbOraganization.Text = cmbOraganization.SelectedValue.ToString();
                    }

                    // The Country Name cell fills the name box, and the caption is set to the
                    // exact string that btnSaveCountry_Click compares against to choose its update
                    // branch.
                    txtCntNew.Text = dgvCountry.Rows[e.RowIndex].Cells["Country Name"].Value.ToString();
                    lblTaskCountry.Text = "Update Existing Country";

                    // The old overlay reference is dropped and a new overlay is always built,
                    // added to the form's controls and brought to the front before ShowOverlay.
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
                    panelCountry.Visible = true;
                    // The panel is placed at 25,25 and given child index 0, the top of the
                    // z-order, so it sits above the overlay that was just brought to the front.
                    panelCountry.Location = new Point(25, 25);
                    this.Controls.Add(panelCountry);
                    this.Controls.SetChildIndex(panelCountry, 0);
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
        /// Resets the country search. The filter text is cleared, the grid is unbound and loses all
        /// its columns, including any button columns added to it, and the panel and the
        /// not-verified indicators are hidden.
        /// </summary>
        private void btnClearCountry_Click(object sender, EventArgs e)
        {
            try
            {
                txtCountry.Text = "";
                dgvCountry.DataSource = null;
                dgvCountry.Columns.Clear();

                panelCountry.Visible = false;
                btnNotVerified.Visible = false;
                lblNotVerifiedCountryCount.Visible = false;

            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Toggles the state panel. A click while the panel is open closes it together with the
        /// overlay; otherwise the fields are reset, a new overlay is created and the panel is shown
        /// on top in create mode. The Create right is checked first, so without it the panel cannot
        /// be closed through this button either.
        /// </summary>
        private void btnCreateNewST_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!hasCreateRight)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (panelState.Visible == true)
                {
                    panelState.Visible = false;
                    HideOverlay();
                    return;
                }
                // Setting SelectedValue to 0 selects the entry whose value is 0, if there is one;
                // the country filter in GetState also treats the value 0 as no country.
                cmbCountry_StateNew.SelectedValue = 0;
                txtStateNew.Text = "";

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
                panelState.Location = new Point(25, 25);
                this.Controls.Add(panelState);
                this.Controls.SetChildIndex(panelState, 0);
                // The caption is set to the create text after the panel is shown, and the name box
                // is cleared a second time.
                lblTaskState.Text = "Create New State";
                txtStateNew.Text = "";
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Closes the state panel and the overlay, with no rights check and no try/catch.
        /// </summary>
        private void btnCloseState_Click(object sender, EventArgs e)
        {
            panelState.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// Loads undeleted states into dgvState, optionally filtered by name and by country, and
        /// flags each row whose stored CRC differs from one recomputed from the row's current
        /// values. As side effects, it binds the grid, sets the not-verified counter, button and
        /// label, adds the Update and Delete button columns once, and hides the bookkeeping
        /// columns. It returns null when the View right is missing and the table otherwise,
        /// including after a logged exception.
        /// </summary>
        private DataTable GetState()
        {
            // The counter is reset before anything else, so a missing right or a failure leaves it
            // at 0.
            notVerifiedStateCount = 0;

            DataTable dataTable = new DataTable();
            try
            {
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewRight)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }

                DbConnecton();

                // Because the WHERE clause tests CM.DeleteStatus, states whose country is deleted,
                // or whose Country_id matches no country, are left out even though the join is a
                // LEFT JOIN.
                string query = @"SELECT 
                                    ST.Sid as [ID],
                                    CM.CName as [Country Name],
                                    ST.SName as [State Name],
                                    ST.Country_id,
                                    ST.InstId,ST.OrganizationId,
                                    ST.Createdby,ST.CreatedDate,
                                    ST.UpdatedBy,ST.UpdatedDate,
                                    ST.Created_IP_Last,
									ST.Updated_IP_Last,ST.CRC
                                FROM 
                                    State_Master ST
                                LEFT JOIN 
                                    Country_Master CM ON CM.Cid = ST.Country_id
                                   WHERE CM.DeleteStatus =0 AND ST.DeleteStatus =0";
                string stateNameFilter = null;
                bool filterByCountry = false;
                // Any non-empty text adds the name filter, wrapped in % wildcards so it matches
                // anywhere in the name; for example, typing 'ar' matches a state named
                // 'Karnataka'.
                if (!string.IsNullOrEmpty(txtState.Text) || !string.IsNullOrWhiteSpace(txtState.Text))
                {
                    query = query + " and ST.SName like @SName ";
                    stateNameFilter = "%" + txtState.Text + "%";
                }
                // The country filter is added only when a real item is selected; the entry with
                // value 0 stands for all countries.
                if (!string.IsNullOrEmpty(cmbCountry_St.Text) && cmbCountry_St.SelectedIndex != -1 && cmbCountry_St.SelectedValue.ToString() != "0")
                {
                    query = query + " and ST.Country_id = @CountryId";
                    filterByCountry = true;
                }
                query = query +" order by ST.SName ";
                DbCommand command = _dbManager.CreateCommand(query, connection);
                // Each parameter is added under the same condition that appended its clause, so
                // the query and its parameters always agree.
                if (stateNameFilter != null)
                {
                    AddParameter(command, "@SName", stateNameFilter);
                }
                if (filterByCountry)
                {
                    AddParameter(command, "@CountryId", cmbCountry_St.SelectedValue);
                }
                // DbDataAdapter.Fill opens the connection if it is closed and restores that state
                // afterwards, so no explicit Open is needed here.
                DbDataAdapter oda = _dbManager.CreateDataAdapter(command);
                oda.Fill(dataTable);

                //now compare the CRC values and indetify the manual changes..
                if (dataTable.Rows.Count > 0)
                {
                    // IsVerified is added before the grid is bound, so the grid shows the new
                    // column, which is hidden further down.
                    // Add a new column to indicate verification status
                    dataTable.Columns.Add("IsVerified", typeof(string));
                    // Binding comes before the loop, so the status values written into the table
                    // below are already visible through the grid rows that the highlight loop
                    // reads.
                    dgvState.DataSource = dataTable;

                    foreach (DataRow row in dataTable.Rows)
                    {
                        //get the CRC from DataBase
                        // Access row values by column name
                        string Sname = row["State Name"].ToString();
                        // Each field is read through ToString, which turns a database NULL into an
                        // empty string, so a NULL and an empty value hash alike.
                        string Cntid = row["Country_id"].ToString();
                        string Crea = row["Createdby"].ToString();
                        string Crea_Dt = row["CreatedDate"].ToString();
                        string InsId = row["InstId"].ToString();
                        string OrgID = row["OrganizationId"].ToString();
                        string CreaIp = row["Created_IP_Last"].ToString();
                        string Upd = row["UpdatedBy"].ToString();
                        string Upd_Dt = row["UpdatedDate"].ToString();
                        string UpdIP = row["Updated_IP_Last"].ToString();
                        string OldCRC = row["CRC"].ToString();

                        //Set all values into variables to calcualte the CRC
                        string Sname_crc = CrcUtility.CalculateCRC(Sname);
                        string Cntid_crc = CrcUtility.CalculateCRC(Cntid);
                        string Crea_crc = CrcUtility.CalculateCRC(Crea);
                        string Crea_Dt_crc = CrcUtility.CalculateCRC(Crea_Dt);
                        string InsId_crc = CrcUtility.CalculateCRC(InsId);
                        string OrgId_crc = CrcUtility.CalculateCRC(OrgID);
                        string CreaIp_crc = CrcUtility.CalculateCRC(CreaIp);
                        string Upd_crc = CrcUtility.CalculateCRC(Upd);
                        string Upd_Dt_crc = CrcUtility.CalculateCRC(Upd_Dt);
                        string UpdIP_crc = CrcUtility.CalculateCRC(UpdIP);
                        // The ten CRCs are joined in this order: name, country id, institute id,
                        // creator, created date, organization id, creator IP, updater, update
                        // date, updater IP. A stored CRC matches only if it was built in the same
                        // order from the same text.
                        string combinedCrc = string.Join(",",
                                                            Sname_crc, Cntid_crc, InsId_crc, Crea_crc, Crea_Dt_crc, OrgId_crc, CreaIp_crc, Upd_crc, Upd_Dt_crc, UpdIP_crc);

                        // Rows with an empty or missing stored CRC get no status at all, so they
                        // are neither counted nor highlighted.
                        if (OldCRC != null && OldCRC != "")
                        {
                            if (combinedCrc == OldCRC)
                            {
                                row["IsVerified"] = "Verified";
                            }
                            else
                            {
                                // If the CRCs do not match, set IsVerified to "Not Verified"
                                row["IsVerified"] = "Not Verified";
                                // For example, if 3 of 40 rows differ, the counter ends at 3, and
                                // that number drives the label and button below.
                                notVerifiedStateCount++;
                            }
                        }
                    }

                    // Highlight rows where IsVerified is "Not Verified"
                    foreach (DataGridViewRow dgvRow in dgvState.Rows)
                    {
                        // Rows are matched by their status text; a row with no status reads as an
                        // empty string and keeps its normal colours.
                        if (dgvRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            dgvRow.DefaultCellStyle.BackColor = Color.Red; // Set row background color to red
                            dgvRow.DefaultCellStyle.ForeColor = Color.White; // Set text color to white
                        }
                    }
                    // Update the number of not verified rows to the label
                    lblNotVerifiedSTCount.Text = notVerifiedStateCount.ToString();
                    // The button and the label are shown only when at least one row failed the
                    // check.
                    btnNotVerifiedST.Visible = notVerifiedStateCount > 0;
                    lblNotVerifiedSTCount.Visible = notVerifiedStateCount > 0;


                    // The query yields 13 columns and IsVerified makes 14, so on the first load
                    // the two button columns are inserted at positions 0 and 1, giving 16. Later
                    // loads keep these unbound columns, so the count test skips adding them again.
                    if (dgvState.Columns.Count <= 14)
                    {
                        DataGridViewButtonColumn updateStateColumn = new DataGridViewButtonColumn();
                        updateStateColumn.HeaderText = "Update";
                        updateStateColumn.Text = "Update";
                        updateStateColumn.UseColumnTextForButtonValue = true;
                        updateStateColumn.Width = 80;
                        updateStateColumn.Name = "UpdateState";
                        dgvState.Columns.Insert(0, updateStateColumn);

                        DataGridViewButtonColumn removeStateColumn = new DataGridViewButtonColumn();
                        removeStateColumn.HeaderText = "Delete";
                        removeStateColumn.Text = "Delete";
                        removeStateColumn.UseColumnTextForButtonValue = true;
                        removeStateColumn.Width = 80;
                        removeStateColumn.Name = "RmvState";
                        dgvState.Columns.Insert(1, removeStateColumn);

                    }
                    // Column widths are fitted once and then kept fitted to all cells.
                    dgvState.AutoResizeColumns();
                    dgvState.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                }
                else
                {
                    // Bind the empty DataTable
                    dgvState.DataSource = dataTable;
                }

                // Hide the 'ID' & 'Country_id' columns
                if (dgvState.Columns.Contains("ID"))
                {
                    // The hiding runs for both empty and filled results, and each Contains check
                    // skips a column that is not present.
                    dgvState.Columns["ID"].Visible = false;
                }
                if (dgvState.Columns.Contains("Country_id"))
                {
                    dgvState.Columns["Country_id"].Visible = false;
                }
                //verification colums
                if (dgvState.Columns.Contains("InstId"))
                {
                    dgvState.Columns["InstId"].Visible = false;
                }
                if (dgvState.Columns.Contains("OrganizationId"))
                {
                    dgvState.Columns["OrganizationId"].Visible = false;
                }
                if (dgvState.Columns.Contains("CreatedBy"))
                {
                    dgvState.Columns["CreatedBy"].Visible = false;
                }
                if (dgvState.Columns.Contains("CreatedDate"))
                {
                    dgvState.Columns["CreatedDate"].Visible = false;
                }
                if (dgvState.Columns.Contains("UpdatedBy"))
                {
                    dgvState.Columns["UpdatedBy"].Visible = false;
                }
                if (dgvState.Columns.Contains("UpdatedDate"))
                {
                    dgvState.Columns["UpdatedDate"].Visible = false;
                }
                if (dgvState.Columns.Contains("Created_IP_Last"))
                {
                    dgvState.Columns["Created_IP_Last"].Visible = false;
                }
                if (dgvState.Columns.Contains("Updated_IP_Last"))
                {
                    dgvState.Columns["Updated_IP_Last"].Visible = false;
                }
                if (dgvState.Columns.Contains("CRC"))
                {
                    dgvState.Columns["CRC"].Visible = false;
                }
                if (dgvState.Columns.Contains("IsVerified"))
                {
                    dgvState.Columns["IsVerified"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            // The table is returned even when the catch ran, so it may then be empty; only a
            // missing View right returns null.
            return dataTable;
        }
        #endregion
    }
}
