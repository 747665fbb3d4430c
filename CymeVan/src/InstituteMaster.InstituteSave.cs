/*
 * Adds, edits and soft-deletes institute records, fills cascading department and designation
 * pickers, and checks the license when the form loads. Saving reads lblInstitutTask to choose the
 * branch. Create inserts a new row; update rewrites the row whose id the grid's edit button stored
 * in InstId. A leading comma-joined CRC string is built from the field values and stored with the
 * row. A hard-coded login whose OrgId is 0 picks an organization per institute, while every other
 * user is scoped to their own OrgId. Each database handler calls DbConnecton to prepare the shared
 * connection and closes it after its command runs.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        /// <summary>
        /// The checks run in a fixed order and the first one that fails shows a warning and
        /// returns. Once the form passes, the field values are turned into a CRC string and the
        /// create or update branch runs. Any exception is written through LogError with the method
        /// name and line and is then swallowed, so a failed save shows no dialog and leaves the
        /// panel open.
        /// </summary>
        private void btnSaveInst_Click(object sender, EventArgs e)
        {
            try
            {
                // Because the conditions are joined with &&, this warning only appears when the
                // name, all three combos, the email and the phone are all empty at once.
                // SelectedIndex <= 0 counts the placeholder row at index 0 as unselected. A form
                // with only some fields blank falls through to the field-by-field checks below.
                if (String.IsNullOrWhiteSpace(txtInstituteNameNew.Text) && cmbCountry.SelectedIndex <= 0 && cmbState.SelectedIndex <= 0 && cmbCity.SelectedIndex <= 0 && String.IsNullOrWhiteSpace(txtEmail.Text) && String.IsNullOrWhiteSpace(txtPhoneNew.Text))
                {
                    String message = "Fill all the required field.";
                    String caption = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // IsNullOrWhiteSpace already covers the null and empty cases, so a name made only
                // of spaces is rejected here.
                if (string.IsNullOrEmpty(txtInstituteNameNew.Text) || string.IsNullOrWhiteSpace(txtInstituteNameNew.Text))
                {
                    String message = "Please enter the institute name .";
                    String caption = "Enter Institute Name";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // A SelectedValue of "0" is the placeholder row. When Text is empty or
                // SelectedIndex is -1, the || stops before SelectedValue.ToString() runs, so that
                // call is only reached with a real selection.
                if ((String.IsNullOrEmpty(cmbCountry.Text) || cmbCountry.SelectedIndex == -1) || cmbCountry.SelectedValue.ToString() == "0")
                {
                    String message = "Please select the country.";

                    String caption = "Select Country";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // Same rule as for the country. State and city are separate combos, and each one
                // is checked on its own.
                if ((String.IsNullOrEmpty(cmbState.Text) || cmbState.SelectedIndex == -1) || cmbState.SelectedValue.ToString() == "0")
                {
                    String message = "Please select the state.";

                    String caption = "Select State";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // Same rule again. After this check, all three location combos hold
                // non-placeholder values that are read with ToString() further down.
                if ((String.IsNullOrEmpty(cmbCity.Text) || cmbCity.SelectedIndex == -1) || cmbCity.SelectedValue.ToString() == "0")
                {
                    String message = "Please select the city.";

                    String caption = "Select City";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // The branch is entered for blank text or any address that MailAddress rejects,
                // and MailAddress also rejects an empty string.
                if (txtEmail.Text == "" || String.IsNullOrEmpty(txtEmail.Text) || String.IsNullOrWhiteSpace(txtEmail.Text) || !IsValidEmailAddress(txtEmail.Text))
                {
                    // bool.ToString() yields "True" or "False", so the string compare matches an
                    // invalid address. Each rejected address is parsed twice, once in the
                    // condition and once here, and IsValidEmailAddress logs each failure.
                    var isEmail = IsValidEmailAddress(txtEmail.Text).ToString();

                    if (isEmail == "False")
                    {
                        String message = "Please enter the valid email.";

                        String caption = "Valid Email";

                        MessageBoxButtons buttons = MessageBoxButtons.OK;

                        MessageBoxIcon icon = MessageBoxIcon.Warning;

                        MessageBox.Show(message, caption, buttons, icon);

                        return;

                    }

                }

                // Phone is the last required text field. Mobile, alternative number, address, pin
                // code and website are saved as typed, with no checks.
                if (string.IsNullOrEmpty(txtPhoneNew.Text) || string.IsNullOrWhiteSpace(txtPhoneNew.Text))
                {

                    String message = "Please enter the phone number.";

                    String caption = "Enter phone number";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;

                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }
                // The organization is only required for the hard-coded login with OrgId 0. For
                // that login, a null SelectedValue and the placeholder id 0 both count as missing.
                if (LogUserId == "Obvitra" && OrgId == 0 && (cmbOraganization.SelectedValue == null || cmbOraganization.SelectedValue.ToString() == "0"))
                {
                    String message = "Please select the organization.";
                    String caption = "Select Organization";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(message, caption, buttons, icon);
                    return;
                }

                // This label text picks the branch below. The grid's edit button sets it to
                // "Update Existing Institute". Any text that matches neither branch makes the
                // click do nothing after validation passes.
                var Task = lblInstitutTask.Text;
                // The timestamp is formatted once and then used both as a CRC input and as the
                // stored CreatedDate or UpdatedDate. This keeps the checksum and the column built
                // from the same string.
                var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                var InstName = txtInstituteNameNew.Text;
                var Phone = txtPhoneNew.Text;
                var Mob = txtMobNew.Text;
                var Altno = txtAltNoNew.Text;
                var Add = txtAddNew.Text;
                var Email = txtEmail.Text;
                // The combo ids are turned into strings for the CRC, so an id of 5 becomes "5".
                // The SQL parameters below get the raw SelectedValue objects instead.
                var Cnt = cmbCountry.SelectedValue.ToString();
                var St = cmbState.SelectedValue.ToString();
                var Ct = cmbCity.SelectedValue.ToString();
                var Pin = txtPinCode.Text;
                var Website = txtWebsite.Text;
                // The Obvitra login with OrgId 0 picks the organization from the combo box. Every
                // other user is pinned to their own OrgId. The same rule decides the @OrgId
                // parameter below, so the checksum and the stored column come from the same
                // source.
                var OrgI = LogUserId == "Obvitra" && OrgId == 0 ? cmbOraganization.SelectedValue.ToString() : OrgId.ToString();
                var Cby = LogUserId;
                var Created = date;
                // On create, the three update-audit slots of the checksum are computed from empty
                // strings, because no update has happened yet.
                var Uby = "";
                var Updated = "";
                var Deleted = "";

                // Each field gets its own CrcUtility.CalculateCRC value. These values are only
                // combined into the comma-joined string below.
                string Encrpt_InstName = CrcUtility.CalculateCRC(InstName);
                string Encrpt_Phone = CrcUtility.CalculateCRC(Phone);
                string Encrpt_Mob = CrcUtility.CalculateCRC(Mob);
                string Encrpt_Altno = CrcUtility.CalculateCRC(Altno);
                string Encrpt_Add = CrcUtility.CalculateCRC(Add);
                string Encrpt_Email = CrcUtility.CalculateCRC(Email);
                string Encrpt_Cnt = CrcUtility.CalculateCRC(Cnt);
                string Encrpt_St = CrcUtility.CalculateCRC(St);
                string Encrpt_Ct = CrcUtility.CalculateCRC(Ct);
                string Encrpt_Pin = CrcUtility.CalculateCRC(Pin);
                string Encrpt_Website = CrcUtility.CalculateCRC(Website);
                string Encrpt_Cby = CrcUtility.CalculateCRC(Cby);
                string Encrpt_Created = CrcUtility.CalculateCRC(Created);
                string Encrpt_OrgId = CrcUtility.CalculateCRC(OrgI);
                string Encrpt_CreatedIP = CrcUtility.CalculateCRC(ipAddress);
                string Encrpt_Uby = CrcUtility.CalculateCRC(Uby);
                string Encrpt_Updated = CrcUtility.CalculateCRC(Updated);
                string Encrpt_UpdatedIP = CrcUtility.CalculateCRC(Deleted);

                // The 18 entries are positional: the 17 insert columns other than Logo and CRC,
                // plus the unused update-date slot. Reordering them changes the stored string.
                // Slots 12 to 15 hold creator, created date, organization and created IP. Slots 16
                // to 18 hold the update user, date and IP.
                string CRC = string.Join(",", new[]
                {
                                Encrpt_InstName,
                                Encrpt_Phone,
                                Encrpt_Mob,
                                Encrpt_Altno,
                                Encrpt_Add,
                                Encrpt_Email,
                                Encrpt_Cnt,
                                Encrpt_St,
                                Encrpt_Ct,
                                Encrpt_Pin,
                                Encrpt_Website,
                                Encrpt_Cby,
                                Encrpt_Created,
                                Encrpt_OrgId,
                                Encrpt_CreatedIP,
                                Encrpt_Uby,
                                Encrpt_Updated,
                                Encrpt_UpdatedIP
                            });

                // Create branch. It checks for a duplicate, optionally reads the logo file,
                // inserts the row, and then refreshes the screen.
                if (Task == "Create New Institute")
                {

                    DbConnecton();
                    // The name match ignores case and is limited to the target organization and to
                    // live rows. For example, "ABC College" and "abc college" in the same
                    // organization collide. The same name in another organization, or a name
                    // matching only a soft-deleted row, is allowed.
                    string checkQuery = @"SELECT COUNT(*) FROM Institute_Master 
                                                WHERE LOWER(Name) = LOWER(@Name) 
                                                AND OrganizationId = @OrgId
                                                AND DEleteStatus = 0";

                    System.Data.Common.DbCommand checkCmd = _dbManager.CreateCommand(checkQuery, connection);
                    AddParameter(checkCmd, "@Name", txtInstituteNameNew.Text);
                    AddParameter(checkCmd, "@OrgId", OrgI);

                    var checkResult = checkCmd.ExecuteScalar();
                    // Convert.ToInt32 accepts the Int64 that SQLite returns for COUNT(*) as well
                    // as the Int32 from SQL Server.
                    int existingCount = Convert.ToInt32(checkResult);

                    if (existingCount > 0)
                    {
                        string existMsg = "Institute already exists for this organization.";
                        string existCap = "Already Exist";
                        MessageBoxButtons existBtnOK = MessageBoxButtons.OK;
                        MessageBoxIcon existIcon = MessageBoxIcon.Warning;

                        MessageBox.Show(existMsg, existCap, existBtnOK, existIcon);
                        return;
                    }
                    // The logo is read fully into memory only when LogoPath is set. Otherwise
                    // imageData stays null and becomes DBNull further down.
                    byte[] imageData = null;
                    if (!string.IsNullOrEmpty(LogoPath))
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(LogoPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                        imageData = br.ReadBytes((int)fs.Length);
                    }
                    string query;
                    // Both statements insert the same 17 columns. SQLite binds the byte array as a
                    // blob directly. The other provider wraps @logo in CASE and CONVERT to
                    // varbinary(max), so a NULL logo stays NULL.
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {

                        query = @"insert into Institute_Master (Name,Phone,Mobile,AlternativeNo,Address,Email,
                                                                       CountryId,StateId,CityId,
                                                                       PinCode,WebSite,Logo,Createdby,CreatedDate,
                                                                       OrganizationId,Created_IP_Last,CRC)
                                                                values(@InstName,@Phone,@MobNo,@Altno,@Address,@Email,
                                                                       @cnt,@st,@ct,@Pin,
                                                                       @Website,@logo,@Cby,@Created,@OrgId,
                                                                       @Created_IP_Last,@CRC)";
                    }
                    else
                    {
                        query = @"insert into Institute_Master (Name,Phone,Mobile,AlternativeNo,
                                                                       Address,Email,CountryId,StateId,CityId,
                                                                       PinCode,WebSite,Logo,Createdby,CreatedDate,
                                                                       OrganizationId,Created_IP_Last,CRC)
                                                                values(@InstName,@Phone,@MobNo,@Altno,@Address,@Email,
                                                                       @cnt,@st,@ct,@Pin,@Website,
                                            CASE WHEN @logo IS NOT NULL THEN CONVERT(varbinary(max), @logo) ELSE NULL END,
                                                                       @Cby,@Created,@OrgId,@Created_IP_Last,@CRC)";
                    }

                    System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                    AddParameter(cmd, "@InstName", txtInstituteNameNew.Text);
                    AddParameter(cmd, "@Phone", txtPhoneNew.Text);
                    AddParameter(cmd, "@MobNo", txtMobNew.Text);
                    AddParameter(cmd, "@Altno", txtAltNoNew.Text);
                    AddParameter(cmd, "@Address", txtAddNew.Text);
                    AddParameter(cmd, "@Email", txtEmail.Text);
                    AddParameter(cmd, "@cnt", cmbCountry.SelectedValue);
                    AddParameter(cmd, "@st", cmbState.SelectedValue);
                    AddParameter(cmd, "@ct", cmbCity.SelectedValue);
                    AddParameter(cmd, "@Pin", txtPinCode.Text);
                    AddParameter(cmd, "@Website", txtWebsite.Text);
                    // The cast to object lets ?? choose between a byte array and DBNull.Value.
                    // Without it, the two operands have no common type.
                    AddParameter(cmd, "@logo", (object)imageData ?? DBNull.Value);
                    AddParameter(cmd, "@Cby", LogUserId);
                    AddParameter(cmd, "@Created", date);
                    // This is the same organization rule used to build OrgI. The raw combo value
                    // or the int OrgId is bound here, while the checksum used its string form.
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        AddParameter(cmd, "@OrgId", cmbOraganization.SelectedValue);
                    }
                    else
                    {
                        AddParameter(cmd, "@OrgId", OrgId);
                    }

                    AddParameter(cmd, "@Created_IP_Last", ipAddress);
                    AddParameter(cmd, "@CRC", CRC);

                    // The insert runs on the connection prepared by DbConnecton, and that
                    // connection is closed right after.
                    cmd.ExecuteNonQuery();
                    connection.Close();

                    String msg = "New institute created.";
                    String cap = "Created";
                    MessageBoxButtons btnOK = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Information;

                    // The activity log entry is written only when the dialog result is OK.
                    DialogResult info = MessageBox.Show(msg, cap, btnOK, icon);
                    if (info == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Institute Master", LogUserId);
                    }
                    // LogoPath is cleared so the next save does not reuse this file. The panel and
                    // overlay are hidden, the grid and institute combo are reloaded, and the input
                    // panel is cleared.
                    LogoPath = "";
                    panelInstitute.Visible = false;
                    HideOverlay();

                    GetInstitute();
                    FillInstituteCmb();
                    Clearpanel1();
                }
                else if (Task == "Update Existing Institute")
                {
                    // The update branch opens the connection itself if DbConnecton left it closed.
                    DbConnecton();
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    // Inid != @Inid leaves out the row being edited, so saving without changing
                    // the name passes. Renaming to the name of another live institute in the same
                    // organization is refused.
                    string checkQuery = @"SELECT COUNT(*) FROM Institute_Master 
                                                WHERE LOWER(Name) = LOWER(@Name) 
                                                AND Inid != @Inid
                                                AND OrganizationId = @OrgId
                                                AND DEleteStatus = 0";

                    System.Data.Common.DbCommand checkCmd = _dbManager.CreateCommand(checkQuery, connection);
                    AddParameter(checkCmd, "@Name", txtInstituteNameNew.Text);
                    AddParameter(checkCmd, "@Inid", InstId);
                    AddParameter(checkCmd, "@OrgId", OrgI);

                    var checkResult = checkCmd.ExecuteScalar();
                    int existingCount = Convert.ToInt32(checkResult);

                    if (existingCount > 0)
                    {
                        string existMsg = "Institute already exists for this organization.";
                        string existCap = "Already Exist";
                        MessageBoxButtons existBtnOK = MessageBoxButtons.OK;
                        MessageBoxIcon existIcon = MessageBoxIcon.Warning;

                        MessageBox.Show(existMsg, existCap, existBtnOK, existIcon);
                        return;
                    }

                    // The stored creation audit values are read back so the new checksum keeps the
                    // creation slots from the original insert. If no live row matches InstId, all
                    // three stay null and are passed to CalculateCRC as null.
                    string selectQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM Institute_Master 
                                          WHERE Inid = @Inid AND DeleteStatus = 0";

                    string dbUby = null;
                    string dbUpdated = null;
                    string dbUpdatedIP = null;

                    using (var Cmd = _dbManager.CreateCommand(selectQuery, connection))
                    {
                        AddParameter(Cmd, "@Inid", InstId);
                        using (var reader = _dbManager.CreateDataReader(Cmd))
                        {
                            if (reader.Read())
                            {
                                // GetString expects text columns. A NULL column becomes an empty
                                // string instead.
                                dbUby = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                dbUpdated = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                dbUpdatedIP = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                            }
                        }
                    }

                    string Encrpt_db_Uby = CrcUtility.CalculateCRC(dbUby);
                    string Encrpt_db_Updated = CrcUtility.CalculateCRC(dbUpdated);
                    string Encrpt_db_UpdatedIP = CrcUtility.CalculateCRC(dbUpdatedIP);

                    // Slots 12, 13 and 15 take the stored Createdby, CreatedDate and
                    // Created_IP_Last. Slots 16, 17 and 18 take the current user, timestamp and
                    // IP. This matches the insert layout: creation data where the insert put it,
                    // update data in the update slots.
                    string UpdateCRC = string.Join(",", new[]
                    {
                                          Encrpt_InstName,
                                          Encrpt_Phone,
                                          Encrpt_Mob,
                                          Encrpt_Altno,
                                          Encrpt_Add,
                                          Encrpt_Email,
                                          Encrpt_Cnt,
                                          Encrpt_St,
                                          Encrpt_Ct,
                                          Encrpt_Pin,
                                          Encrpt_Website,
                                          Encrpt_db_Uby,
                                          Encrpt_db_Updated,
                                          Encrpt_OrgId,
                                          Encrpt_db_UpdatedIP,
                                          Encrpt_Cby,
                                          Encrpt_Created,
                                          Encrpt_CreatedIP
                                      });

                    // Convert image to byte array if LogoPath is provided
                    byte[] imageData = null;
                    // A new logo file is read only if one was chosen for this edit.
                    if (!string.IsNullOrEmpty(LogoPath))
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(LogoPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                        imageData = br.ReadBytes((int)fs.Length);
                    }

                    string query = @"update Institute_Master set Name =@InstName ,Phone=@Phone,Mobile=@MobNo,
                                                        AlternativeNo=@Altno,
                                                        Address=@Address,Email=@Email,CountryId=@cnt ,StateId= @st, CityId=@ct,
                                                        PinCode=@Pin ,
                                                        WebSite=@Website,UpdatedBy=@Uby,UpdatedDate=@Updated,
                                                        Updated_IP_Last=@Updated_IP_Last,OrganizationId=@OrgId,CRC=@CRC ";

                    // The Logo assignment is appended only when a new file was chosen, so editing
                    // without picking a logo keeps the stored image. The @Logo parameter is added
                    // under the same condition further down.
                    if (!string.IsNullOrEmpty(LogoPath))
                    {
                        query += " ,Logo=@Logo ";
                    }

                    // The WHERE clause is appended last so that it follows the optional Logo
                    // assignment.
                    query += " where Inid=@Inid";

                    System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                    AddParameter(cmd, "@InstName", txtInstituteNameNew.Text);
                    AddParameter(cmd, "@Phone", txtPhoneNew.Text);
                    AddParameter(cmd, "@MobNo", txtMobNew.Text);
                    AddParameter(cmd, "@Altno", txtAltNoNew.Text);
                    AddParameter(cmd, "@Address", txtAddNew.Text);
                    AddParameter(cmd, "@Email", txtEmail.Text);
                    AddParameter(cmd, "@cnt", cmbCountry.SelectedValue);
                    AddParameter(cmd, "@st", cmbState.SelectedValue);
                    AddParameter(cmd, "@ct", cmbCity.SelectedValue);
                    AddParameter(cmd, "@Pin", txtPinCode.Text);
                    AddParameter(cmd, "@Website", txtWebsite.Text);
                    // The current user, time and IP fill the Updated columns. The same three
                    // values sit in checksum slots 16 to 18.
                    AddParameter(cmd, "@Uby", LogUserId);
                    AddParameter(cmd, "@Updated", date);
                    AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        AddParameter(cmd, "@OrgId", cmbOraganization.SelectedValue);
                    }
                    else
                    {
                        AddParameter(cmd, "@OrgId", OrgId);
                    }

                    if (!string.IsNullOrEmpty(LogoPath))
                    {
                        AddParameter(cmd, "@Logo", imageData);
                    }

                    AddParameter(cmd, "@CRC", UpdateCRC);
                    // InstId is the id the grid's edit button stored. It is both the target of the
                    // update and the row excluded from the duplicate check.
                    AddParameter(cmd, "@Inid", InstId);
                    cmd.ExecuteNonQuery();
                    connection.Close();

                    String msg = "Institute update successfully.";
                    String cap = "Update";
                    MessageBoxButtons btnOK = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Information;

                    DialogResult info = MessageBox.Show(msg, cap, btnOK, icon);
                    if (info == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Institute Master", LogUserId);
                    }

                    // After the update, the form is reset and refreshed in the same way as after a
                    // create.
                    LogoPath = "";
                    panelInstitute.Visible = false;
                    HideOverlay();

                    GetInstitute();
                    FillInstituteCmb();
                    Clearpanel1();
                }
            }
            catch (Exception ex)
            {
               string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
               int lineNumber = GetCurrentLineNumber();
               LogError(ex.Message, methodName, FormName, lineNumber);
               return;
            }
        }

        /// <summary>
        /// Resets the search box, unbinds the grid and removes its columns, and hides the edit
        /// panel and the not-verified button and count.
        /// </summary>
        private void btnClearInstitute_Click(object sender, EventArgs e)
        {
            try
            {
                txtInstituteName.Text = "";
                dgvInstitute.DataSource = null;
                dgvInstitute.Columns.Clear();
                panelInstitute.Visible = false;
                btnNotVerifiedInst.Visible = false;
                lblNotVerifiedInstCount.Visible = false;
            }
            catch (Exception ex)
            {
               string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
               int lineNumber = GetCurrentLineNumber();
               LogError(ex.Message, methodName, FormName, lineNumber);
               return;
            }
        }

        /// <summary>
        /// The grid's two button columns are told apart by column name. Each action first checks
        /// the matching role right and stops with an Access Denied warning if it is missing.
        /// </summary>
        private void dgvInstitute_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvInstitute.Columns[e.ColumnIndex].Name == "RmvInstitute")
                {
                    bool hasRight1 = roleRightManager.CheckRight(RightsFormName, "Delete");
                    if (!hasRight1)
                    {
                        MessageBox.Show(
                            $"You do not have permission to delete entries in the {RightsSubMenu} module.",
                            "Access Denied",
                             MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                        return;
                    }

                    // The id comes from the clicked row's ID cell. Nothing is changed unless the
                    // user answers Yes.
                    Int32 Id = Convert.ToInt32(dgvInstitute.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this institute?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        DbConnecton();
                        // This is a soft delete. The row stays in the table with DeleteStatus set
                        // to 1 and the deleter's audit fields filled. The DeleteStatus = 0 filters
                        // in this code then skip it, including the duplicate-name checks.
                        String query = @"update Institute_Master set DeleteStatus=1,
                                               DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where Inid =@Inid";

                        System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                        AddParameter(cmd, "@Dby", LogUserId);
                        AddParameter(cmd, "@Deleted", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                        AddParameter(cmd, "@Inid", Id);
                        cmd.ExecuteNonQuery();
                        connection.Close();

                        String msg = "Institute deleted successfully.";
                        String cap = "Deleted";
                        MessageBoxButtons btnOK = MessageBoxButtons.OK;
                        MessageBoxIcon icon = MessageBoxIcon.Information;

                        DialogResult info = MessageBox.Show(msg, cap, btnOK, icon);
                        if (info == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Institute Master", LogUserId);
                        }

                        // The grid and institute combo are reloaded so the deleted institute
                        // disappears from both.
                        GetInstitute();
                        FillInstituteCmb();
                    }

                }

                if (dgvInstitute.Columns[e.ColumnIndex].Name == "UpdateInstitute")
                {
                    bool hasRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasRight)
                    {
                        MessageBox.Show(
                            $"You do not have permission to update existing entries in the {RightsSubMenu} module.",
                            "Access Denied",
                             MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                        return;
                    }

                    // InstId is kept on the form so the save handler's update branch knows which
                    // row to rewrite.
                    InstId = Convert.ToInt32(dgvInstitute.Rows[e.RowIndex].Cells["ID"].Value.ToString());

                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        // The combos are set through Text using the display names shown in the
                        // grid, not ids. For the hard-coded login, the organization is also
                        // restored.
                        cmbOraganization.Text = dgvInstitute.Rows[e.RowIndex].Cells["Organization Name"].Value.ToString();
                    }
                    txtInstituteNameNew.Text = dgvInstitute.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                    txtAddNew.Text = dgvInstitute.Rows[e.RowIndex].Cells["Address"].Value.ToString();
                    txtPhoneNew.Text = dgvInstitute.Rows[e.RowIndex].Cells["Phone"].Value.ToString();
                    txtMobNew.Text = dgvInstitute.Rows[e.RowIndex].Cells["Mobile"].Value.ToString();
                    txtAltNoNew.Text = dgvInstitute.Rows[e.RowIndex].Cells["Alternative No."].Value.ToString();
                    txtEmail.Text = dgvInstitute.Rows[e.RowIndex].Cells["Email"].Value.ToString();

                    cmbCountry.Text = dgvInstitute.Rows[e.RowIndex].Cells["Country"].Value.ToString();
                    cmbState.Text = dgvInstitute.Rows[e.RowIndex].Cells["State"].Value.ToString();
                    cmbCity.Text = dgvInstitute.Rows[e.RowIndex].Cells["City"].Value.ToString();
                    txtPinCode.Text = dgvInstitute.Rows[e.RowIndex].Cells["PinCode"].Value.ToString();
                    txtWebsite.Text = dgvInstitute.Rows[e.RowIndex].Cells["WebSite"].Value.ToString();

                    // The stored logo is shown for preview. LogoPath is not set here, so saving
                    // without choosing a new file leaves the Logo column alone.
                    LoadImage("select Logo from Institute_Master where Inid =" + InstId);
                    pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;

                    // This label text makes the next save run the update branch.
                    lblInstitutTask.Text = ("Update Existing Institute");
                    // Any previous overlay reference is dropped, so a fresh overlay is always
                    // created, added to Controls and brought to the front.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    this.ShowOverlay();
                    panelInstitute.Visible = true;

                    // The panel is placed at (25, 25) and moved to child index 0, which puts it
                    // above the overlay added just before.
                    panelInstitute.Location = new System.Drawing.Point(25, 25);
                    Controls.Add(panelInstitute);
                    this.Controls.SetChildIndex(panelInstitute, 0);
                }


            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return;
            }
        }

        /// <summary>
        /// Cascades the institute chosen in the designation section into that section's department
        /// combo. A placeholder row with id 0 is added first.
        /// </summary>
        private void cmbInstDesgNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query;
                // The Obvitra login with OrgId 0 sees departments across all organizations.
                // Everyone else is also filtered by OrganizationId. @OrgId is added in both cases,
                // but only the filtered query uses it.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select DPid,DPName from Inst_Department_Master 
                                        where DeleteStatus=0 
                                        and InstId=@InstId";
                }
                else
                {
                    query = @"select DPid,DPName from Inst_Department_Master 
                                        where DeleteStatus=0 
                                        and InstId=@InstId 
                                        and OrganizationId=@OrgId";
                }
                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@InstId", cmbInstDesgNew.SelectedValue);
                AddParameter(cmd, "@OrgId", OrgId);

                System.Data.Common.DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // The placeholder is inserted at index 0 with id 0, the same value the save checks
                // treat as nothing selected.
                DataRow row = dt.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt.Rows.InsertAt(row, 0);
                // DisplayMember and ValueMember are set after DataSource and point at the DPName
                // and DPid columns of the query.
                cmbDeptDesgNew.DataSource = dt;
                cmbDeptDesgNew.DisplayMember = "DPName";
                cmbDeptDesgNew.ValueMember = "DPid";
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return;
            }
        }

        private void gbRole_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same cascade for the role section: the institute chosen there fills cmbDeptRoleNew. The
        /// hard-coded login sees departments from every organization.
        /// </summary>
        private void cmbInstRoleNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select DPid,DPName 
                                            from Inst_Department_Master 
                                            where DeleteStatus=0 
                                            and InstId=@InstId";
                }
                else
                {
                    query = @"select DPid,DPName 
                                            from Inst_Department_Master 
                                            where DeleteStatus=0 
                                            and InstId=@InstId 
                                            and OrganizationId=@OrgId";
                }

                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@InstId", cmbInstRoleNew.SelectedValue);
                AddParameter(cmd, "@OrgId", OrgId);

                System.Data.Common.DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                DataRow row = dt.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt.Rows.InsertAt(row, 0);
                cmbDeptRoleNew.DataSource = dt;
                cmbDeptRoleNew.DisplayMember = "DPName";
                cmbDeptRoleNew.ValueMember = "DPid";
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return;
            }
        }

        /// <summary>
        /// Designations are read from Inst_Designation_Master. The institute comes from the role
        /// section's institute combo and the department from its department combo.
        /// </summary>
        private void cmbDeptRoleNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query;
                // Designations are narrowed by both the selected institute and the selected
                // department, and by organization for users other than Obvitra with OrgId 0.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select Did,DName 
                                        from Inst_Designation_Master 
                                        where DeleteStatus=0 
                                        and InstId=@InstId 
                                        and DeptId =@DeptId";
                }
                else
                {
                    query = @"select Did,DName 
                                        from Inst_Designation_Master 
                                        where DeleteStatus=0 
                                        and InstId=@InstId 
                                        and DeptId =@DeptId 
                                        and OrganizationId=@OrgId";
                }

                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@InstId", cmbInstRoleNew.SelectedValue);
                AddParameter(cmd, "@DeptId", cmbDeptRoleNew.SelectedValue);
                AddParameter(cmd, "@OrgId", OrgId);

                System.Data.Common.DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // A placeholder row with id 0 is placed first, as in the other pickers, so an
                // untouched combo reads as 0.
                DataRow row = dt.NewRow();

                row[0] = 0;
                row[1] = "--Select--";
                dt.Rows.InsertAt(row, 0);
                cmbDesigRoleNew.DataSource = dt;
                cmbDesigRoleNew.DisplayMember = "DName";
                cmbDesigRoleNew.ValueMember = "Did";
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return;
            }
        }

        /// <summary>
        /// Fills the organization picker with a leading placeholder whose id is 0. It is only
        /// called for the Obvitra login with OrgId 0, who picks an organization per institute.
        /// </summary>
        private void FillOrganization()
        {
            try
            {
                DbConnecton();
                // Only organizations that are not soft-deleted are offered. Oid becomes the value
                // that save binds as @OrgId.
                string query = @"select Oid, OrgName 
                 from Organization_Details 
                 where DeleteStatus = 0";

                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                System.Data.Common.DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                DataRow row = dt.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt.Rows.InsertAt(row, 0);
                cmbOraganization.DataSource = dt;
                cmbOraganization.DisplayMember = "OrgName";
                cmbOraganization.ValueMember = "Oid";
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return;
            }
        }

        /// <summary>
        /// The hidden controls are revealed only for the hard-coded login, and the grids are loaded
        /// synchronously. The license check then runs on a thread-pool task, so the form stays
        /// usable while it is pending. On failure, the license is deactivated, a warning is shown,
        /// resources are released and the application exits.
        /// </summary>
        private async void InstituteMaster_Load(object sender, EventArgs e)
        {
            // Only the Obvitra login with OrgId 0 gets the organization picker and the create and
            // import buttons.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                label36.Visible = true;
                label39.Visible = true;
                cmbOraganization.Visible = true;
                FillOrganization();
                btnCreateNewInstitute.Visible = true;
                btnImpInst.Visible = true;
            }
            // Institutes, departments, designations and roles are all loaded before the license
            // check starts.
            GetInstitute();
            GetDepartment();
            GetDesignation();
            GetRole();

            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();

                if (isValid)
                {
                }
                else
                {
                    // The flag is raised before PerformClick, so it is already set when the
                    // deactivate button's handler runs.
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        public bool IsValidEmailAddress(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return true;
            }
            catch (Exception ex)
            {
               string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
               int lineNumber = GetCurrentLineNumber();
               LogError(ex.Message, methodName, FormName, lineNumber);
               return false;
            }
        }

        private void dgvInstitute_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
