/*
 * Handles the city section of a country/state/city master form: it validates and saves new or
 * edited cities, lists them with an integrity check, and soft-deletes them from the grid. It also
 * loads the form, fills an organization picker and exports the country grid to CSV.
 * btnSaveCT_Click stores each city row with a comma-joined string of per-field CRCs. GetCity
 * recomputes that string from every fetched row and flags rows whose stored value differs. The
 * grid's Update button fills the shared edit panel, stores the row id in Ctid and sets
 * lblCityTask, which btnSaveCT_Click reads to choose between INSERT and UPDATE; every save or
 * delete ends by calling GetCity to rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class Contry_State_City : Form
    {
        /// <summary>
        /// Saves the edit panel as a new City_Master row or as an update of the row whose id is in
        /// Ctid, depending on the exact text of lblCityTask. Any other label text still runs
        /// validation and the country lookups but writes nothing. Exceptions are passed only to
        /// LogError, never shown, so a failed save leaves the panel and its inputs as they were.
        /// </summary>
        private void btnSaveCT_Click(object sender, EventArgs e)
        {
            try
            {

                // The combined warning appears only when country, state and city are all missing.
                // If only some are missing, the single checks below report the first gap in the
                // order country, state, city. A SelectedValue of "0" counts as no selection,
                // matching a placeholder row whose value is 0.
                if ((string.IsNullOrEmpty(cmbCountryNewCT.Text) || cmbCountryNewCT.SelectedIndex == -1 || cmbCountryNewCT.SelectedValue.ToString() == "0")&&
                    (string.IsNullOrEmpty(cmbStateNewCT.Text) || cmbStateNewCT.SelectedIndex == -1 || cmbStateNewCT.SelectedValue.ToString() == "0") &&
                    (string.IsNullOrEmpty(txtCityNew.Text) || string.IsNullOrWhiteSpace(txtCityNew.Text)))
                {
                    string message74654 = "Fill all the required field.";
                    string title211654 = "Missing Information";
                    MessageBoxButtons buttons621654 = MessageBoxButtons.OK;
                    MessageBox.Show(message74654, title211654, buttons621654, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(cmbCountryNewCT.Text) || cmbCountryNewCT.SelectedIndex == -1 || cmbCountryNewCT.SelectedValue.ToString() == "0")
                {
                    string message74656 = "Please select country.";
                    string title211656 = "Select Country";
                    MessageBoxButtons buttons621656 = MessageBoxButtons.OK;
                    MessageBox.Show(message74656, title211656, buttons621656, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(cmbStateNewCT.Text) || cmbStateNewCT.SelectedIndex == -1 || cmbStateNewCT.SelectedValue.ToString() == "0")
                {
                    string message74658 = "Please select state.";
                    string title211658 = "Select State";
                    MessageBoxButtons buttons621658 = MessageBoxButtons.OK;
                    MessageBox.Show(message74658, title211658, buttons621658, MessageBoxIcon.Warning);
                    return;
                }
                // IsNullOrWhiteSpace alone already covers empty text, so a name made only of
                // spaces is rejected. Any other text is stored exactly as typed, without trimming.
                if (string.IsNullOrEmpty(txtCityNew.Text) || string.IsNullOrWhiteSpace(txtCityNew.Text))
                {
                    string message746328 = "Please enter the city name.";
                    string title21168 = "Enter City Name";
                    MessageBoxButtons buttons62162 = MessageBoxButtons.OK;
                    MessageBox.Show(message746328, title21168, buttons62162, MessageBoxIcon.Warning);
                    return;
                }
                string Ntask = lblCityTask.Text;
                // The same formatted text goes into CreatedDate or UpdatedDate and into the CRC,
                // so the hash is taken over exactly what is written: 19 characters, year-month-day
                // then hours:minutes:seconds in 24-hour form.
                string currentTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // InstituteId is refreshed on every save because the institute rule further down
                // may write it into InstId and hash it.
                InstituteId = GetInstIdForUser();
                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                // OrganizationId and InstId are both read from the selected country's row, so a
                // city takes them from its country. A missing or NULL OrganizationId becomes 0. A
                // missing InstId stays DBNull.Value, so that column would be written as NULL.
                int countryId = Convert.ToInt32(cmbCountryNewCT.SelectedValue);
                string orgCategoryQuery541 = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";

                DbCommand orgCategoryCommand541 = _dbManager.CreateCommand(orgCategoryQuery541, connection);
                AddParameter(orgCategoryCommand541, "@CountryId", countryId);

                object orgresult = orgCategoryCommand541.ExecuteScalar();
                int OrganizationIdget = (orgresult != null && orgresult != DBNull.Value) ? Convert.ToInt32(orgresult) : 0;

                string directoryImgPath = "SELECT InstId FROM Country_Master WHERE Cid = @CountryId";

                DbCommand directoryImgCommand = _dbManager.CreateCommand(directoryImgPath, connection);
                AddParameter(directoryImgCommand, "@CountryId", countryId);

                object result = directoryImgCommand.ExecuteScalar();
                object InstituteIdget = (result == null || result == DBNull.Value) ? DBNull.Value : result.ToString();
                // The connection is closed here because both save branches call DbConnecton again
                // before running their own commands.
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                // UpdatedBy, UpdatedDate and Updated_IP_Last are empty for a new row, so their CRC
                // slots hash empty text. GetCity reads NULL columns as empty text too, which lets
                // a freshly created row verify.
                string fieldName19 = "CityName";
                string fieldValue19 = txtCityNew.Text;
                string fieldName20 = "StateId";
                string fieldValue20 = cmbStateNewCT.SelectedValue.ToString();
                string fieldName21 = "CountryId";
                string fieldValue21 = countryId.ToString();
                string fieldName22 = "OrganizationId";
                string fieldValue22 = OrganizationIdget.ToString();
                string fieldName25 = "Createdby";
                string fieldValue25 = LogUserId;
                string fieldName26 = "CreatedDate";
                string fieldValue26 = currentTime;
                string fieldName27 = "UpdatedBy";
                string fieldValue27 = "";
                string fieldName28 = "UpdatedDate";
                string fieldValue28 = "";
                string fieldName29 = "Updated_IP_Last";
                string fieldValue29 = "";

                // Each field is hashed on its own. The hashes are joined later instead of hashing
                // one concatenated string, so a value's position in the list matters.
                string CRC19 = CrcUtility.CalculateCRC(fieldValue19);
                string CRC20 = CrcUtility.CalculateCRC(fieldValue20);
                string CRC21 = CrcUtility.CalculateCRC(fieldValue21);
                string CRC22;

                // The institute value hashed here must follow the same rule as the @InstituteId
                // and @InstId parameters below, or the stored CRC would not match the stored
                // InstId. When the country has no InstId, InstituteIdget is DBNull.Value, whose
                // ToString() is empty text. That is also what GetCity reads from a NULL column.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    CRC22 = CrcUtility.CalculateCRC(InstituteId.ToString());
                }
                else
                {
                    CRC22 = CrcUtility.CalculateCRC(InstituteIdget.ToString());
                }
                string CRC25 = CrcUtility.CalculateCRC(fieldValue25);
                string CRC26 = CrcUtility.CalculateCRC(fieldValue26);
                string CRC27 = CrcUtility.CalculateCRC(fieldValue22);
                string CRC29 = CrcUtility.CalculateCRC(ipAddress);
                string CRC30 = CrcUtility.CalculateCRC(fieldValue27);
                string CRC31 = CrcUtility.CalculateCRC(fieldValue28);
                string CRC32 = CrcUtility.CalculateCRC(fieldValue29);


                // Eleven hashes in fixed order: name, state, country, institute, created by,
                // created date, organization, created IP, updated by, updated date, updated IP.
                // GetCity joins its recomputed values in this same order. Swapping any two slots
                // on either side would make every new row show as Not Verified.
                string combinedCRC = string.Join(",", CRC19, CRC20, CRC21, CRC22, CRC25, CRC26, CRC27, CRC29, CRC30, CRC31, CRC32);

                // The label text must equal one of these two strings exactly; the grid's Update
                // button sets the second one.
                if (Ntask == "Create New City")
                {
                    DbConnecton();
                    string addStateQuery = @"insert into City_Master(CName,StateId,CountryId,
                                                               Createdby,CreatedDate,InstId,OrganizationId,Created_IP_Last,CRC) 
                                        VALUES(@CityName,@Stid,@CntId,@Cby,@Created,@InstituteId,@OrgId,@Created_IP_Last,@CRC)";

                    DbCommand insertCommand = _dbManager.CreateCommand(addStateQuery, connection);

                    // The parameters take the raw SelectedValue objects, while the CRCs above used
                    // their ToString() forms. Both describe the same selection, so the stored
                    // columns and the hashed text line up.
                    AddParameter(insertCommand, "@CityName", txtCityNew.Text);
                    AddParameter(insertCommand, "@Stid", cmbStateNewCT.SelectedValue);
                    AddParameter(insertCommand, "@CntId", cmbCountryNewCT.SelectedValue);
                    AddParameter(insertCommand, "@Cby", LogUserId);
                    AddParameter(insertCommand, "@Created", currentTime);
                    // The same user and OrgId test as the CRC choice: one hard-coded user id, or
                    // an OrgId of 0, stores the country's InstId; any other user stores their own
                    // institute id.
                    if (LogUserId != "Obvitra" && OrgId != 0)
                    {
                        AddParameter(insertCommand, "@InstituteId", InstituteId);
                    }
                    else
                    {
                        AddParameter(insertCommand, "@InstituteId", InstituteIdget);
                    }
                    AddParameter(insertCommand, "@OrgId", OrganizationIdget);
                    AddParameter(insertCommand, "@Created_IP_Last", ipAddress);
                    AddParameter(insertCommand, "@CRC", combinedCRC);
                    insertCommand.ExecuteNonQuery();

                    connection.Close();

                    string message66555 = "New city created.";
                    string title200555 = "Created";
                    MessageBoxButtons buttons61855 = MessageBoxButtons.OK;
                    // The Save activity is logged only once the confirmation returns OK.
                    DialogResult result6215555 = MessageBox.Show(message66555, title200555, buttons61855, MessageBoxIcon.Information);
                    if (result6215555 == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Demography - City Master", LogUserId);
                    }

                    // Only the city name box is cleared; the country and state selections stay for
                    // the next entry. GetCity then reapplies the current search filters.
                    panelCity.Visible = false;
                    txtCityNew.Text = "";
                    HideOverlay();
                    GetCity();
                }
                else if (Ntask == "Update Existing City")
                {
                    DbConnecton();
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    // Fetch the original creation values to rebuild the CRC
                    string fetchExistingValuesQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM City_Master 
                                          WHERE Cid = @Cid AND DeleteStatus = 0";

                    string existingCby = null;
                    string existingCreatedDate = null;
                    string existingipadress = null;

                    using (DbCommand fetchCommand = _dbManager.CreateCommand(fetchExistingValuesQuery, connection))
                    {
                        AddParameter(fetchCommand, "@Cid", Ctid);
                        using (DbDataReader reader = _dbManager.CreateDataReader(fetchCommand))
                        {
                            if (reader.Read())
                            {
                                // GetString needs these columns to come back as text. NULL columns
                                // become empty text, so they hash the same way GetCity treats
                                // them.
                                existingCby = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                existingCreatedDate = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                existingipadress = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;

                            }
                        }
                    }

                    // Fall back to empty values when the record was not found
                    string fieldName23 = "CreatedBy";
                    string fieldValue23 = existingCby ?? string.Empty;
                    string fieldName24 = "CreatedDate";
                    string fieldValue24 = existingCreatedDate ?? string.Empty;
                    string fieldName1122 = "Created_IP_Last";
                    string fieldValue1122 = existingipadress ?? string.Empty;

                    // Creation fields are hashed from the stored row rather than the form, because
                    // the UPDATE leaves Createdby, CreatedDate and Created_IP_Last unchanged. The
                    // combined string keeps GetCity's order: name, state, country, institute,
                    // created by, created date, organization, created IP. The updated-by,
                    // updated-date and updated-IP slots take LogUserId, currentTime and ipAddress,
                    // the values written below.
                    string CRC23 = CrcUtility.CalculateCRC(fieldValue23);
                    string CRC24 = CrcUtility.CalculateCRC(fieldValue24);
                    string CRC26111 = CrcUtility.CalculateCRC(fieldValue1122);

                    // Combine the CRC hashes
                    string combinedCRCUpdate = string.Join(",", CRC19, CRC20, CRC21, CRC22, CRC23, CRC24, CRC27, CRC26111, CRC25, CRC26, CRC29);

                    // Update the database record
                    string addStateQueryUpdate = @"update City_Master set CName=@CityName,StateId=@StId,CountryId=@CntId
                                           ,UpdatedBy=@Uby,UpdatedDate=@Updated,InstId=@InstId,OrganizationId=@OrgId,
                                            Updated_IP_Last=@Updated_IP_Last,CRC=@CRC where Cid=@Cid";

                    // The row is matched by Cid alone, using the Ctid stored when the grid's
                    // Update button was clicked. The CRC is replaced together with the data so the
                    // row verifies after the edit.
                    DbCommand insertCommandUpdate = _dbManager.CreateCommand(addStateQueryUpdate, connection);

                    AddParameter(insertCommandUpdate, "@CityName", txtCityNew.Text);
                    AddParameter(insertCommandUpdate, "@StId", cmbStateNewCT.SelectedValue);
                    AddParameter(insertCommandUpdate, "@CntId", cmbCountryNewCT.SelectedValue);
                    AddParameter(insertCommandUpdate, "@Uby", LogUserId);
                    AddParameter(insertCommandUpdate, "@Updated", currentTime);
                    // Same institute rule as the CRC choice above, so the stored InstId and its
                    // hash agree.
                    if (LogUserId != "Obvitra" && OrgId != 0)
                    {
                        AddParameter(insertCommandUpdate, "@InstId", InstituteId);
                    }
                    else
                    {
                        AddParameter(insertCommandUpdate, "@InstId", InstituteIdget);
                    }
                    AddParameter(insertCommandUpdate, "@OrgId", OrganizationIdget);
                    AddParameter(insertCommandUpdate, "@Updated_IP_Last", ipAddress);
                    AddParameter(insertCommandUpdate, "@CRC", combinedCRCUpdate);
                    AddParameter(insertCommandUpdate, "@Cid", Ctid);

                    insertCommandUpdate.ExecuteNonQuery();

                    connection.Close();

                    // Log the activity
                    string message747992 = "City update successfully.";
                    string title211992 = "Update";
                    MessageBoxButtons buttons621992 = MessageBoxButtons.OK;
                    DialogResult result6211992 = MessageBox.Show(message747992, title211992, buttons621992, MessageBoxIcon.Information);
                    // The Update activity is logged only once the confirmation returns OK.
                    if (result6211992 == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Demography - City Master", LogUserId);
                    }

                    panelCity.Visible = false;
                    txtCityNew.Text = "";
                    HideOverlay();
                    GetCity();
                }
            }
            catch (System.Exception ex)
            {
                // The method name and a line number are logged with the message; nothing is shown
                // to the user.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Runs the city search built from the filter controls, binds the result to dgvCity,
        /// rechecks each row's CRC and returns the table. It returns null, without querying, when
        /// the user lacks View rights. If an exception is logged it returns the table as filled so
        /// far. notVerifiedCityCount is reset at the start and ends as the number of rows whose CRC
        /// differs.
        /// </summary>
        private DataTable GetCity()
        {
            notVerifiedCityCount = 0;
            DataTable dtbl = new DataTable();
            try
            {
                bool hasPermission = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasPermission)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.",
                        "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                DbConnecton();
                // Left joins keep a city whose state or country is missing or soft-deleted; the
                // name columns are then NULL and show as blank. Only cities with DeleteStatus = 0
                // are listed.
                string searchQry = "select CIM.Cid as [ID],\r\n" +
                                    "COM.CName as [Country Name],\r\n" +
                                    "STM.SName as [State Name],\r\n" +
                                    "CIM.CName as [City Name],\r\n" +
                                     "CIM.StateId,\r\n" +
                                    "CIM.CountryId,\r\n" +
                                    "CIM.InstId,CIM.OrganizationId,\r\n" +
                                    "CIM.CreatedBy,CIM.CreatedDate,\r\n" +
                                    "CIM.UpdatedBy,CIM.UpdatedDate,\r\n" +
                                    "CIM.Created_IP_Last,\r\n" +
                                    "CIM.Updated_IP_Last,CIM.CRC\r\n" +
                                    "from City_Master CIM\r\n" +
                                    "left join State_Master STM on  STM.Sid = CIM.StateId \r\n" +
                                    "AND STM.DeleteStatus=0\r\n" +
                                    "left join Country_Master COM on COM.Cid =CIM.CountryId \r\n" +
                                    "AND COM.DeleteStatus=0\r\n" +
                                    "where CIM.DeleteStatus=0";
                bool filterCountry = false;
                bool filterState = false;
                bool filterCity = false;
                // Each filter is added only for a real selection. An empty box, no selected index
                // or the value "0" leaves that filter out, and the matching parameter is added
                // below only when its flag is set.
                if (!(string.IsNullOrEmpty(cmbCountryCT.Text)) && cmbCountryCT.SelectedIndex != -1 && !(cmbCountryCT.SelectedValue.ToString() == "0"))
                {
                    searchQry += " and CIM.CountryId = @CountryId";
                    filterCountry = true;
                }
                if (!(string.IsNullOrEmpty(cmbStateCT.Text)) && cmbStateCT.SelectedIndex != -1 && !(cmbStateCT.SelectedValue.ToString() == "0"))
                {
                    searchQry += " and CIM.StateId = @StateId";
                    filterState = true;
                }
                // Any non-empty city text, even spaces only, adds a LIKE filter. The text is
                // wrapped in % wildcards, so typing "pur" matches every name containing "pur".
                if (!(string.IsNullOrEmpty(txtCity.Text)) || !(string.IsNullOrWhiteSpace(txtCity.Text)))
                {
                    searchQry += " and CIM.CName like @CityName ";
                    filterCity = true;
                }
                // ORDER BY is appended after every optional filter so the WHERE clause stays
                // whole.
                searchQry += " order by CIM.CName ";

                DbCommand cmd = _dbManager.CreateCommand(searchQry, connection);
                if (filterCountry)
                {
                    AddParameter(cmd, "@CountryId", cmbCountryCT.SelectedValue);
                }
                if (filterState)
                {
                    AddParameter(cmd, "@StateId", cmbStateCT.SelectedValue);
                }
                if (filterCity)
                {
                    AddParameter(cmd, "@CityName", "%" + txtCity.Text + "%");
                }
                DbDataAdapter sda = _dbManager.CreateDataAdapter(cmd);

                sda.Fill(dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    // The column is added before the table is bound, so the grid picks it up
                    // through the binding. The grid loop below then reads it by name.
                    dtbl.Columns.Add("IsVerified", typeof(string));
                    dgvCity.DataSource = dtbl;
                    foreach (DataRow row in dtbl.Rows)
                    {
                        // Every value is read through ToString(), so NULL columns become empty
                        // strings. This matches the empty strings hashed for the unset updated
                        // fields of a new row.
                        string fieldna19 = row["City Name"].ToString();
                        string fieldvl19 = row["StateId"].ToString();
                        string fieldna20 = row["CountryId"].ToString();
                        string fieldna21 = row["Createdby"].ToString();
                        string fieldvl21 = row["CreatedDate"].ToString();
                        string fieldvl22 = row["InstId"].ToString();
                        string fieldna22 = row["OrganizationId"].ToString();
                        string fieldvl24 = row["Created_IP_Last"].ToString();
                        string fieldvl25 = row["UpdatedBy"].ToString();
                        string fieldna25 = row["UpdatedDate"].ToString();
                        string fieldvl26 = row["Updated_IP_Last"].ToString();
                        string fieldna26 = row["CRC"].ToString();

                        string CRc19 = CrcUtility.CalculateCRC(fieldna19);
                        string CRc20 = CrcUtility.CalculateCRC(fieldvl19);
                        string CRc21 = CrcUtility.CalculateCRC(fieldna20);
                        string CRc22 = CrcUtility.CalculateCRC(fieldna21);
                        string CRc23 = CrcUtility.CalculateCRC(fieldvl21);
                        string CRc26 = CrcUtility.CalculateCRC(fieldvl22);
                        string CRc27 = CrcUtility.CalculateCRC(fieldna22);
                        string CRc30 = CrcUtility.CalculateCRC(fieldvl24);
                        string CRc31 = CrcUtility.CalculateCRC(fieldvl25);
                        string CRc32 = CrcUtility.CalculateCRC(fieldna25);
                        string CRc33 = CrcUtility.CalculateCRC(fieldvl26);

                        // The institute hash CRc26 is placed fourth, ahead of CRc22 and CRc23, so
                        // the sequence matches the save order: name, state, country, institute,
                        // created by, created date, organization, created IP, updated by, updated
                        // date, updated IP.
                        string combinedCRC3246 = string.Join(",", CRc19, CRc20, CRc21, CRc26, CRc22, CRc23, CRc27, CRc30, CRc31, CRc32, CRc33);

                        // Rows with no stored CRC get no IsVerified value and are neither counted
                        // nor coloured.
                        if (fieldna26 != null && fieldna26 != "")
                        {
                            if (combinedCRC3246 == fieldna26)
                            {
                                row["IsVerified"] = "Verified";
                            }
                            else
                            {
                                row["IsVerified"] = "Not Verified";
                                notVerifiedCityCount++;
                            }
                        }
                    }

                    // This runs after binding, so every grid row reflects a table row. An unset
                    // IsVerified cell gives empty text and keeps the default colours; only Not
                    // Verified rows turn red with white text.
                    foreach (DataGridViewRow row in dgvCity.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                    }
                    // The Not Verified button and its count are shown only when at least one row
                    // failed the check.
                    lblNotVerifiedCTCount.Text = notVerifiedCityCount.ToString();
                    btnNotVerifiedCT.Visible = notVerifiedCityCount > 0;
                    lblNotVerifiedCTCount.Visible = notVerifiedCityCount > 0;
                    // The bound table has 16 columns: 15 selected plus IsVerified. Update and
                    // Delete buttons are added only while that count has not grown, and inserting
                    // them at positions 0 and 1 raises it to 18, so later refreshes skip this.
                    // btnClearCity_Click clears every column, which lets the buttons be added
                    // again on the next search.
                    if (dgvCity.Columns.Count <= 16)
                    {
                        DataGridViewButtonColumn updateButtonColumnCT = new DataGridViewButtonColumn();
                        updateButtonColumnCT.HeaderText = "Update";
                        updateButtonColumnCT.Text = "Update";
                        updateButtonColumnCT.UseColumnTextForButtonValue = true;
                        updateButtonColumnCT.Width = 80;
                        updateButtonColumnCT.Name = "UpdateCity";
                        dgvCity.Columns.Insert(0, updateButtonColumnCT);

                        DataGridViewButtonColumn deletebutton = new DataGridViewButtonColumn();
                        deletebutton.HeaderText = "Delete";
                        deletebutton.Text = "Delete";
                        deletebutton.UseColumnTextForButtonValue = true;
                        deletebutton.Width = 80;
                        deletebutton.Name = "RmvCity";
                        dgvCity.Columns.Insert(1, deletebutton);
                    }

                    dgvCity.AutoResizeColumns();
                    dgvCity.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                }
                else
                {
                    // An empty result is bound without adding IsVerified or button columns, and
                    // the Not Verified count and button keep their earlier state.
                    dgvCity.DataSource = dtbl;
                }
                // Technical and audit columns are hidden for both empty and filled results. Each
                // one is checked first because it may not exist, for example when GetCity returned
                // early or the grid was cleared.
                if (dgvCity.Columns.Contains("ID"))
                    dgvCity.Columns["ID"].Visible = false;
                if (dgvCity.Columns.Contains("StateId"))
                    dgvCity.Columns["StateId"].Visible = false;
                if (dgvCity.Columns.Contains("CountryId"))
                    dgvCity.Columns["CountryId"].Visible = false;
                if (dgvCity.Columns.Contains("InstId"))
                    dgvCity.Columns["InstId"].Visible = false;
                if (dgvCity.Columns.Contains("OrganizationId"))
                    dgvCity.Columns["OrganizationId"].Visible = false;
                if (dgvCity.Columns.Contains("CreatedBy"))
                    dgvCity.Columns["CreatedBy"].Visible = false;
                if (dgvCity.Columns.Contains("CreatedDate"))
                    dgvCity.Columns["CreatedDate"].Visible = false;
                if (dgvCity.Columns.Contains("UpdatedBy"))
                    dgvCity.Columns["UpdatedBy"].Visible = false;
                if (dgvCity.Columns.Contains("UpdatedDate"))
                    dgvCity.Columns["UpdatedDate"].Visible = false;
                if (dgvCity.Columns.Contains("Created_IP_Last"))
                    dgvCity.Columns["Created_IP_Last"].Visible = false;
                if (dgvCity.Columns.Contains("Updated_IP_Last"))
                    dgvCity.Columns["Updated_IP_Last"].Visible = false;
                if (dgvCity.Columns.Contains("CRC"))
                    dgvCity.Columns["CRC"].Visible = false;
                if (dgvCity.Columns.Contains("IsVerified"))
                    dgvCity.Columns["IsVerified"].Visible = false;

            }
            catch (System.Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            return dtbl;
        }
        /// <summary>
        /// Runs the search and reports the outcome. A null table means the rights check failed and
        /// a message was already shown. An empty table gets a No Records warning, and only a
        /// non-empty result is logged as a Search activity.
        /// </summary>
        private void btnViewCT_Click(object sender, EventArgs e)
        {
            notVerifiedCityCount = 0;
            DataTable searchdt = GetCity();
            panelCity.Visible = false;
            HideOverlay();
            if (searchdt == null)
            {
                return;
            }
            if (searchdt.Rows.Count == 0)
            {
                string message6217 = "No records found for the specified criteria.";
                string title2006 = "No Records Found";
                MessageBoxButtons buttons6216 = MessageBoxButtons.OK;
                MessageBox.Show(message6217, title2006, buttons6216, MessageBoxIcon.Warning);
            }
            else
            {
                _activityLogger.LogActivity("Search", "Demography - City Master", LogUserId);
            }
        }

        /// <summary>
        /// Handles both grid buttons. Each action checks its own right (Delete or Update) before
        /// doing anything, and the clicked row is found through its hidden ID cell.
        /// </summary>
        private void dgvCity_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvCity.Columns[e.ColumnIndex].Name == "RmvCity")
                {
                    bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!hasPermission)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.",
                            "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The ID column stays in the grid but is hidden by GetCity, so the row key is
                    // still available here.
                    int Ctidrm = Convert.ToInt32(dgvCity.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    string currentTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    DbConnecton();
                    // OrganizationId is read back and written unchanged in the delete update. The
                    // query runs before the confirmation, so it runs even when the user answers
                    // No.
                    string orgCategoryQuery541 = "SELECT OrganizationId FROM City_Master WHERE Cid = @Ctid";

                    DbCommand orgCategoryCommand541 = _dbManager.CreateCommand(orgCategoryQuery541, connection);
                    AddParameter(orgCategoryCommand541, "@Ctid", Ctidrm);

                    object orgresult = orgCategoryCommand541.ExecuteScalar();
                    int OrganizationIdget = (orgresult != null && orgresult != DBNull.Value) ? Convert.ToInt32(orgresult) : 0;

                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this city?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        DbConnecton();
                        // This is a soft delete: DeleteStatus = 1 plus deletion audit fields. The
                        // CRC is not recomputed, and because GetCity lists only DeleteStatus = 0
                        // the row disappears from the grid and is never checked again.
                        string sqlQuerygetCntvyjcfy = @"update City_Master set DeleteStatus=1,UpdatedBy=@Uby,UpdatedDate=@Updated,
                                           DeletedBy=@Dby,DeletedDate=@Deleted,OrganizationId=@OrgId,Deleted_IP_Last=@Deleted_IP_Last  where Cid = @Cid";

                        DbCommand cmdg = _dbManager.CreateCommand(sqlQuerygetCntvyjcfy, connection);
                        AddParameter(cmdg, "@Uby", LogUserId);
                        AddParameter(cmdg, "@Updated", currentTime);
                        AddParameter(cmdg, "@Dby", LogUserId);
                        AddParameter(cmdg, "@Deleted", currentTime);
                        AddParameter(cmdg, "@OrgId", OrganizationIdget);
                        AddParameter(cmdg, "@Deleted_IP_Last", ipAddress);
                        AddParameter(cmdg, "@Cid", Ctidrm);
                        cmdg.ExecuteNonQuery();
                        connection.Close();
                        string message32587 = "City deleted successfully.";
                        string title200 = "Deleted";
                        MessageBoxButtons buttons6233 = MessageBoxButtons.OK;
                        DialogResult result6215 = MessageBox.Show(message32587, title200, buttons6233, MessageBoxIcon.Information);
                        if (result6215 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Demography - City Master", LogUserId);
                        }
                        GetCity();
                    }
                }
                if (dgvCity.Columns[e.ColumnIndex].Name == "UpdateCity")
                {
                    bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasPermission)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.",
                            "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Ctid is state shared with btnSaveCT_Click; the update branch there uses it
                    // as the WHERE key.
                    Ctid = Convert.ToInt32(dgvCity.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtCityNew.Text = dgvCity.Rows[e.RowIndex].Cells["City Name"].Value.ToString();
                    // The combos are set by display text from the grid, so the country and state
                    // names in the row must match items in those combos for a selection to be
                    // made.
                    cmbCountryNewCT.Text = dgvCity.Rows[e.RowIndex].Cells["Country Name"].Value.ToString();
                    cmbStateNewCT.Text = dgvCity.Rows[e.RowIndex].Cells["State Name"].Value.ToString();
                    lblCityTask.Text = "Update Existing City";
                    // Together these checks drop any earlier reference and create a new overlay
                    // panel on every Update click, then bring it to the front.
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
                    // Setting the panel's child index to 0 puts it in front of the overlay that
                    // was just added.
                    panelCity.Location = new Point(25, 25);
                    this.Controls.Add(panelCity);
                    this.Controls.SetChildIndex(panelCity, 0);
                }
            }
            catch (System.Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Resets the search controls and empties the grid. Clearing all columns removes the Update
        /// and Delete button columns, so GetCity's column count check adds them again on the next
        /// search.
        /// </summary>
        private void btnClearCity_Click(object sender, EventArgs e)
        {
            try
            {
                txtCity.Text = "";
                // A SelectedValue of 0 selects a placeholder row valued 0, which GetCity treats as
                // no filter.
                cmbCountryCT.SelectedValue = 0;
                dgvCity.DataSource = null;
                dgvCity.Columns.Clear();
                cmbStateCT.SelectedValue = 0;
                panelCity.Visible = false;
                btnNotVerifiedCT.Visible = false;
                lblNotVerifiedCTCount.Visible = false;
            }
            catch (System.Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Binds cmbOraganization to every organization with DeleteStatus = 0, with a "--Select--"
        /// row valued 0 inserted first. Index 0 is Oid and index 1 is OrgName, following the SELECT
        /// order.
        /// </summary>
        private void FillOrganization()
        {
            try
            {
                DbConnecton();
                string fillOrganization = @"select Oid, OrgName 
                 from Organization_Details 
                 where DeleteStatus = 0";

                DbCommand fillOrganizationCommand = _dbManager.CreateCommand(fillOrganization, connection);
                DbDataAdapter fillOrganizationAdapter = _dbManager.CreateDataAdapter(fillOrganizationCommand);

                DataTable institutesTable = new DataTable();
                fillOrganizationAdapter.Fill(institutesTable);

                DataRow selectRow = institutesTable.NewRow();
                selectRow[0] = 0;
                selectRow[1] = "--Select--";
                institutesTable.Rows.InsertAt(selectRow, 0);

                cmbOraganization.DataSource = institutesTable;
                cmbOraganization.DisplayMember = "OrgName";
                cmbOraganization.ValueMember = "Oid";
                connection.Close();
            }
            catch (System.Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Fills the lists, then checks the license on a background task. A failed check clicks the
        /// deactivate button with isProgrammaticClick set, warns the user, disposes resources and
        /// exits the application.
        /// </summary>
        private async void Contry_State_City_Load(object sender, EventArgs e)
        {
            // The organization picker and its labels appear only for one hard-coded user id when
            // OrgId is 0.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                label18.Visible = true;
                label19.Visible = true;
                cmbOraganization.Visible = true;
                FillOrganization();
            }
            // GetCountries and GetState run before GetCity; GetCity's filters read the country and
            // state combos.
            GetCountries();
            GetState();
            GetCity();
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                }
                else
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Exports the table bound to the country grid, dgvCountry, not the city grid. Export is
        /// allowed with the View right, and the export is logged as a Country Master activity.
        /// </summary>
        private void btnExpCountry_Click(object sender, EventArgs e)
        {
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasPermission)
            {
                MessageBox.Show("You do not have permission to export data from the " + RightsSubMenu + " module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Get the DataTable from the DataGridView
                DataTable dataTable = dgvCountry.DataSource as DataTable;

                // The cast gives null when nothing is bound or when the source is not a DataTable,
                // so both cases produce the same warning.
                if (dataTable == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Create a SaveFileDialog instance
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Set filter options and default extension
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";

                DialogResult result = saveFileDialog.ShowDialog();

                // If the user selects a file location and clicks 'Save'
                if (result == DialogResult.OK)
                {
                    // Get the selected file path
                    string filePath = saveFileDialog.FileName;

                    // Define columns to exclude
                    List<string> excludedColumns = new List<string>
                {
                    "ID","InstId","OrganizationId","CreatedBy","CreatedDate","UpdatedBy","UpdatedDate","Created_IP_Last", "Updated_IP_Last", "CRC", "IsVerified"
                };

                    // Write the DataTable to the CSV file
                    using (StreamWriter sw = new StreamWriter(filePath))
                    {
                        // Write CSV header (column headers), excluding specified columns
                        bool firstColumn = true;
                        // The columns in excludedColumns are skipped. firstColumn makes a comma
                        // appear only between written cells, so skipping ID at the start leaves no
                        // leading comma. For example, the header begins "Country Name" rather than
                        // ",Country Name".
                        for (int i = 0; i < dataTable.Columns.Count; i++)
                        {
                            string columnName = dataTable.Columns[i].ColumnName;
                            if (!excludedColumns.Contains(columnName))
                            {
                                if (!firstColumn)
                                {
                                    sw.Write(",");
                                }
                                WriteCSVCell(sw, columnName);
                                firstColumn = false;
                            }
                        }
                        sw.WriteLine();

                        // Write data rows, excluding specified columns
                        foreach (DataRow row in dataTable.Rows)
                        {
                            // firstColumn is reset for every row so each line starts without a
                            // comma, the same way as the header.
                            firstColumn = true;
                            for (int i = 0; i < dataTable.Columns.Count; i++)
                            {
                                string columnName = dataTable.Columns[i].ColumnName;
                                if (!excludedColumns.Contains(columnName))
                                {
                                    if (!firstColumn)
                                    {
                                        sw.Write(",");
                                    }
                                    // NULL cells become empty text through ToString(), giving an
                                    // empty field between commas.
                                    WriteCSVCell(sw, row[i].ToString());
                                    firstColumn = false;
                                }
                            }
                            sw.WriteLine();
                        }
                    }

                    // Show confirmation message using MessageBox
                    DialogResult result5236 = MessageBox.Show("The Country data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The Export activity is logged only once the confirmation returns OK.
                    if (result5236 == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Demography - Country Master", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The whole exception text is logged, stack trace included, not just its message.
                LogError("An Error Occurred: " + ex, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Quotes a value only when it contains a comma or a double quote, doubling any inner
        /// quotes. For example, a"b,c is written as "a""b,c" and plain text is written unchanged.
        /// </summary>
        private void WriteCSVCell(StreamWriter writer, string value)
        {
            bool containsSeparatorOrQuote = value.Contains(",") || value.Contains("\"");
            if (containsSeparatorOrQuote)
            {
                value = "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            writer.Write(value);
        }

    }
}
