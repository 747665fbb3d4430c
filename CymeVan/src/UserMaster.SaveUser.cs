/*
 * Saves the user panel as a new UserMaster row or as an update to an existing one, and fills the
 * state and city lists that depend on the country and state chosen. The label text picks the mode.
 * The save handler first looks up the selected institute's organization and builds a comma-joined
 * string of per-field CRCs. It then checks for a duplicate email and writes the row on the shared
 * connection. A new user also gets one zero-rights RoleRight_Master row per form or submenu
 * through InsertRoleRights, which uses that same open connection. Choosing a country or state
 * reloads the next combo with a "--Select--" row at index 0, which the save checks treat as no
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Handles the save button for both modes. The organization lookup and the create-order CRC
        /// string are built before the mode is chosen. If the label text matches neither mode
        /// string, the handler does nothing after the lookup.
        /// </summary>
        private void btnSaveUser_Click(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                // Opening only when the connection is not already open matters because calling
                // Open on an open DbConnection throws InvalidOperationException. This check and
                // the one before the second Open keep that from happening.
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                // Get OrganizationId from Institute_Master based on selected InstituteId
                int instituteId = Convert.ToInt32(cmbInstitute1.SelectedValue);
                string orgQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                DbCommand orgCmd = _dbManager.CreateCommand(orgQuery, connection);
                AddParameter(orgCmd, "@Inid", instituteId);
                // ExecuteScalar returns null when the query yields no row. An institute missing
                // from Institute_Master therefore gives OrganizationId 0, and that 0 is stored on
                // the user and on every rights row.
                object result = orgCmd.ExecuteScalar();
                int OrganizationId = result != null ? Convert.ToInt32(result) : 0;

                if (connection.State != ConnectionState.Closed)
                    connection.Close();

                DbConnecton();
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                // One timestamp serves the whole save. Its "yyyy-MM-dd HH:mm:ss" text goes into
                // the CRC and into the @Created or @Updated parameter, so the stored date text and
                // the checksummed text are identical.
                DateTime date = DateTime.Now;
                string title = lblTaskUser.Text;
                string instid = cmbInstitute1.SelectedValue.ToString();
                string uname = txtUserName.Text.ToString();
                string email = txtUEmail.Text.ToString();
                string password = txtUPassword.Text.ToString();
                string mobileno = txtUMobNo.Text.ToString();
                string address = txtUAddress.Text.ToString();
                string country = cmbUCountry.SelectedValue.ToString();
                string state = cmbUState.SelectedValue.ToString();
                string city = cmbUCity.SelectedValue.ToString();
                string orgId = OrganizationId.ToString();
                string createdBy = UserIDLogin;
                string createddate = date.ToString("yyyy-MM-dd HH:mm:ss");
                // These three are left empty so the create CRC still has slots 14 to 16 for the
                // update and delete fields that a new row does not yet have. This keeps the joined
                // string at 16 entries.
                string updatedby = String.Empty;
                string updateddate = String.Empty;
                string deletestatus = String.Empty;

                // Each field is checksummed on its own. The letters B to Q fix each field's
                // position in the joined string, and the update branch reuses some of these same
                // values by letter.
                string crcB = CrcUtility.CalculateCRC(instid);
                string crcC = CrcUtility.CalculateCRC(uname);
                string crcD = CrcUtility.CalculateCRC(email);
                string crcE = CrcUtility.CalculateCRC(password);
                string crcF = CrcUtility.CalculateCRC(mobileno);
                string crcG = CrcUtility.CalculateCRC(address);
                string crcH = CrcUtility.CalculateCRC(country);
                string crcI = CrcUtility.CalculateCRC(state);
                string crcJ = CrcUtility.CalculateCRC(city);
                string crcK = CrcUtility.CalculateCRC(createdBy);
                string crcL = CrcUtility.CalculateCRC(createddate);
                string crcM = CrcUtility.CalculateCRC(orgId);
                string crcN = CrcUtility.CalculateCRC(ipAddress);
                string crcO = CrcUtility.CalculateCRC(updatedby);
                string crcP = CrcUtility.CalculateCRC(updateddate);
                string crcQ = CrcUtility.CalculateCRC(deletestatus);

                // On create the order is: institute, name, email, password, mobile, address,
                // country, state, city, creator, created date, organization, IP, and then the
                // three empty update and delete slots.
                string combinedCrcString = string.Join(",", crcB, crcC, crcD, crcE, crcF, crcG, crcH, crcI, crcJ,
                                                               crcK, crcL, crcM, crcN, crcO, crcP, crcQ);

                // The comparison is exact and case-sensitive, so the label must hold these strings
                // character for character to reach either branch.
                if (title == "Create New User")
                {
                    // SelectedIndex <= 0 counts both the "--Select--" placeholder at index 0 and
                    // -1 (nothing selected) as unfilled.
                    if (cmbInstitute1.SelectedIndex <= 0 &
                        string.IsNullOrWhiteSpace(txtUserName.Text) &
                        string.IsNullOrWhiteSpace(txtUEmail.Text) &
                        string.IsNullOrWhiteSpace(txtUMobNo.Text) &
                        string.IsNullOrWhiteSpace(txtUPassword.Text) &
                        string.IsNullOrWhiteSpace(txtUConfrimPW.Text) &
                        cmbUCountry.SelectedIndex <= 0 &
                        cmbUState.SelectedIndex <= 0 &
                        cmbUCity.SelectedIndex <= 0)
                    {
                        ShowWarning("Please fill in all the required fields.", "Missing Information");
                        return;
                    }

                    // UserMasterSave receives the panel's controls and the OrgId field. A false
                    // result ends the handler before any query runs or any row is written.
                    bool isValideUser = usersaveoperation.UserMasterSave(cmbInstitute1, txtUserName, txtUEmail, lblTaskUser, cmbUCountry,
                                         cmbUState, cmbUCity, txtUConfrimPW, txtUPassword, txtUMobNo, OrgId);

                    if (!isValideUser) return;

                    bool isValide = usersaveoperation.UserMasterSave(cmbInstitute1, txtUserName, txtUEmail, lblTaskUser, cmbUCountry,
                                         cmbUState, cmbUCity, txtUConfrimPW, txtUPassword, txtUMobNo, OrgId);

                    // On create, the duplicate check counts only live rows (DeleteStatus = 0) in
                    // the selected institute. The same address on a deleted row or in another
                    // institute does not block the insert.
                    string emailQuery = "SELECT COUNT(*) FROM UserMaster WHERE Email = @Email AND DeleteStatus = 0 AND InstituteId = @InstId";
                    DbCommand emailCmd = _dbManager.CreateCommand(emailQuery, connection);
                    AddParameter(emailCmd, "@Email", txtUEmail.Text);
                    AddParameter(emailCmd, "@InstId", cmbInstitute1.SelectedValue);
                    int emailCount = Convert.ToInt32(emailCmd.ExecuteScalar());

                    if (emailCount > 0)
                    {
                        MessageBox.Show("Email address already exists. Please choose a different email.",
                                        "Already Exist",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        return; // <-- Stop further execution if duplicate found
                    }

                    DbConnecton();

                    // Only the listed columns are set. UpdatedBy, UpdatedDate, Updated_IP_Last and
                    // DeleteStatus are not supplied by this insert. The CRC column receives the
                    // create-order string built above.
                    string strsavedatas = "insert into UserMaster (InstituteId,Name,Email,Password,MobileNo,Address,\r\n" +
                                                                  "CountryId,StateId,CityId,CreatedDate,Createdby,\r\n" +
                                                                  "OrganizationId,Created_IP_Last,CRC)\r\n" +
                                          "values(@InstId,@UName,@Email,@PW,@MobNo,@Add,@cnt,@st,@ct,@Created,\r\n" +
                                                 "@Cby,@OrgID,@Created_IP_Last,@CRC)";
                    DbCommand instCmd3 = _dbManager.CreateCommand(strsavedatas, connection);

                    AddParameter(instCmd3, "@InstId", cmbInstitute1.SelectedValue);
                    AddParameter(instCmd3, "@UName", txtUserName.Text);
                    AddParameter(instCmd3, "@Email", txtUEmail.Text);
                    AddParameter(instCmd3, "@PW", txtUPassword.Text);
                    AddParameter(instCmd3, "@MobNo", txtUMobNo.Text);
                    AddParameter(instCmd3, "@Add", txtUAddress.Text);
                    AddParameter(instCmd3, "@cnt", cmbUCountry.SelectedValue);
                    AddParameter(instCmd3, "@st", cmbUState.SelectedValue);
                    AddParameter(instCmd3, "@ct", cmbUCity.SelectedValue);
                    // This uses the same date value and format as createddate, so slot 11 of the
                    // CRC matches the stored CreatedDate text.
                    AddParameter(instCmd3, "@Created", date.ToString("yyyy-MM-dd HH:mm:ss"));
                    AddParameter(instCmd3, "@Cby", UserIDLogin);
                    AddParameter(instCmd3, "@OrgID", OrganizationId);
                    AddParameter(instCmd3, "@Created_IP_Last", ipAddress);
                    AddParameter(instCmd3, "@CRC", combinedCrcString);

                    instCmd3.ExecuteNonQuery();

                    int Uid = 0;
                    // The new user's id is read back as the highest id in UserMaster, on the same
                    // connection, and passed to InsertRoleRights. Uid stays 0 only when the reader
                    // reports no rows.
                    string liveiddetails = "SELECT MAX(id) AS id FROM UserMaster";
                    DbCommand instCmdlif = _dbManager.CreateCommand(liveiddetails, connection);
                    DbDataReader instListlif = _dbManager.CreateDataReader(instCmdlif);
                    
                    if (instListlif.HasRows)
                    {
                        instListlif.Read();
                        Uid = Convert.ToInt32(instListlif["id"].ToString());
                        instListlif.Close();
                    }
                    else
                    {
                        instListlif.Close();
                    }

                    // InsertRoleRights runs its inserts on this connection as it is, so it must be
                    // called before the Close below.
                    InsertRoleRights(Uid, OrganizationId);

                    connection.Close();
                    const string message = "New User created.";
                    const string caption = "Created";
                    var result1 = MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // The user row and rights rows are already written at this point. Only the
                    // activity log entry waits on the confirmation box returning OK.
                    if (result1 == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "User Master - Users", UserIDLogin);
                    }

                    // The panel is hidden, the overlay removed and the fields reset, and then
                    // LoadUserData runs. The update branch ends with the same four calls in the
                    // same order.
                    panelUser.Visible = false;
                    HideOverlay();
                    ClearUserPanel();
                    LoadUserData();
                }
                else if (title == "Update Existing User")
                {
                    // The password and confirm boxes are not checked here, because the update
                    // statement below never writes the Password column.
                    if (cmbInstitute1.SelectedIndex <= 0 &
                        string.IsNullOrWhiteSpace(txtUserName.Text) &
                        string.IsNullOrWhiteSpace(txtUEmail.Text) &
                        string.IsNullOrWhiteSpace(txtUMobNo.Text) &
                        cmbUCountry.SelectedIndex <= 0 &
                        cmbUState.SelectedIndex <= 0 &
                        cmbUCity.SelectedIndex <= 0)
                    {
                        ShowWarning("Please fill in all the required fields.", "Missing Information");
                        return;
                    }

                    bool isValideUser = usersaveoperation.UserMasterSave(cmbInstitute1, txtUserName, txtUEmail, lblTaskUser, cmbUCountry,
                                         cmbUState, cmbUCity, txtUConfrimPW, txtUPassword, txtUMobNo, OrgId);

                    if (!isValideUser) return;

                    bool isValide = usersaveoperation.UserMasterSave(cmbInstitute1, txtUserName, txtUEmail, lblTaskUser, cmbUCountry,
                                         cmbUState, cmbUCity, txtUConfrimPW, txtUPassword, txtUMobNo, OrgId);

                    // On update, the duplicate check leaves out the user's own row (UID). Unlike
                    // the create check, it counts rows from every institute and deleted rows as
                    // well.
                    string emailQuery = "SELECT COUNT(*) FROM UserMaster WHERE Email = @Email AND id <> @Uid";
                    DbCommand emailCmd = _dbManager.CreateCommand(emailQuery, connection);
                    AddParameter(emailCmd, "@Email", txtUEmail.Text);
                    AddParameter(emailCmd, "@Uid", UID);
                    int emailCount = Convert.ToInt32(emailCmd.ExecuteScalar());

                    if (emailCount > 0)
                    {
                        ShowWarning("Email address already exists. Please choose a different email.","Duplicate Email" );
                        return; // <-- Stop further execution if duplicate found
                    }

                    DbConnecton();

                    // This reads the stored creation audit fields and password of the user being
                    // edited, so the new CRC can carry them over. Only a live row (DeleteStatus =
                    // 0) is read; if none is found, all four values stay null.
                    string liveiddetails = "SELECT Createdby,CreatedDate,Created_IP_Last,Password \r\n" +
                                           "FROM UserMaster \r\n" +
                                           "WHERE id = @id AND DeleteStatus = 0";

                    string CreatedBy_b = null, Created_Date_b = null, Created_IP_Last_b = null, Password_b=null;

                    using (DbCommand cmd = _dbManager.CreateCommand(liveiddetails, connection))
                    {
                        AddParameter(cmd, "@id", UID);

                        using (DbDataReader reader = _dbManager.CreateDataReader(cmd))
                        {
                            if (reader.Read())
                            {
                                // NULL audit columns become empty strings before checksumming.
                                // Password is kept as null here and is coalesced to empty at
                                // crcBB6.
                                CreatedBy_b = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                Created_Date_b = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                Created_IP_Last_b = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                                Password_b = reader[3] != DBNull.Value ? reader.GetString(3) : null;
                            }
                        }
                    }

                    string crcBB3 = CrcUtility.CalculateCRC(CreatedBy_b);
                    string crcBB4 = CrcUtility.CalculateCRC(Created_Date_b);
                    string crcBB5 = CrcUtility.CalculateCRC(Created_IP_Last_b);
                    string crcBB6 = CrcUtility.CalculateCRC(Password_b ?? string.Empty);

                    // The update CRC also has 16 entries. Slots 1 to 3 and 5 to 9 come from the
                    // form, as on create. Slot 4 is the stored password's CRC, since the password
                    // box is not saved. Slots 10 to 13 are the stored creator, stored created
                    // date, organization and stored created IP. Slots 14 to 16 are the current
                    // user, the current time and the current IP, matching UpdatedBy, UpdatedDate
                    // and Updated_IP_Last.
                    string combinedCrcString1 = string.Join(",", crcB, crcC, crcD, crcBB6,crcF, crcG, crcH, crcI, crcJ,
                                                                  crcBB3, crcBB4,crcM, crcBB5, crcK,crcL,crcN);

                    // Password, Createdby, CreatedDate and Created_IP_Last are not in the SET
                    // list. They keep their stored values, which are the same values read back
                    // above for the CRC.
                    string strsavedatas = "update UserMaster set InstituteId=@InstId,Name=@UName,\r\n" +
                                                                 "Email=@Email,MobileNo=@MobNo,Address=@Add,\r\n" +
                                                                 "CountryId=@cnt,StateId=@st,CityId=@ct,OrganizationId=@OrgId,\r\n" +
                                                                 "UpdatedDate=@Updated,UpdatedBy=@Uby,\r\n" +
                                                                 "Updated_IP_Last=@Updated_IP_Last,CRC=@CRC\r\n" +
                                               "where id=@Uid ";

                    DbCommand instCmd3 = _dbManager.CreateCommand(strsavedatas, connection);
                    AddParameter(instCmd3, "@InstId", cmbInstitute1.SelectedValue);
                    AddParameter(instCmd3, "@Uid", UID);
                    AddParameter(instCmd3, "@UName", txtUserName.Text);
                    AddParameter(instCmd3, "@Email", txtUEmail.Text);
                    AddParameter(instCmd3, "@MobNo", txtUMobNo.Text);
                    AddParameter(instCmd3, "@Add", txtUAddress.Text);
                    AddParameter(instCmd3, "@cnt", cmbUCountry.SelectedValue);
                    AddParameter(instCmd3, "@st", cmbUState.SelectedValue);
                    AddParameter(instCmd3, "@ct", cmbUCity.SelectedValue);
                    AddParameter(instCmd3, "@OrgId", OrganizationId);
                    // This is the same text as createddate, and therefore as crcL in slot 15. The
                    // stored UpdatedDate matches the checksummed value.
                    AddParameter(instCmd3, "@Updated",  date.ToString("yyyy-MM-dd HH:mm:ss"));
                    AddParameter(instCmd3, "@Uby", UserIDLogin);
                    AddParameter(instCmd3, "@Updated_IP_Last", ipAddress);
                    AddParameter(instCmd3, "@CRC", combinedCrcString1);

                    instCmd3.ExecuteNonQuery();

                    if (connection.State != ConnectionState.Closed)
                        connection.Close();

                    const string message1 = "User update successfully.";
                    const string caption1 = "Update";
                    var result2 = MessageBox.Show(message1, caption1, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (result2 == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "User Master - Users", UserIDLogin);
                    }

                    panelUser.Visible = false;
                    HideOverlay();
                    ClearUserPanel();
                    LoadUserData();
                }
            }
            catch (Exception ex)
            {
                // A SQL Server unique-key violation on dbo.UserMaster is reported to the user as a
                // duplicate email instead of being logged. The match depends on both English
                // message fragments appearing in the exception text.
                if (ex.Message.Contains("Violation of UNIQUE KEY constraint") &&ex.Message.Contains("Cannot insert duplicate key in object 'dbo.UserMaster'"))
                {
                    MessageBox.Show("Email address already exists. Please choose a different email.",
                        "Already Exist",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return; // <-- Stop further execution if duplicate found
                }
                // Any other failure is logged with this handler's name, FormName and the line from
                // GetCurrentLineNumber. Nothing is shown from here.
                string method_name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line_num = GetCurrentLineNumber();
                LogError(ex.Message, method_name, FormName, line_num);
            }
        }
        /// <summary>
        /// Seeds RoleRight_Master for one user with every right flag, RoleId, DesignationId and
        /// DepartmentId set to 0. The institute comes from cmbInstitute1 and the organization from
        /// the caller. A form with submenus gets one row per submenu, and a form without them gets
        /// one row under its own name. No Open or Close happens here, so the caller must pass
        /// control with connection already open.
        /// </summary>
        private void InsertRoleRights(int userId, int organizationid)
        {
            FormNames forms = new FormNames();
            List<FormWithSubmenus> formsWithSubmenus = forms.GetFormsWithSubmenus();

            foreach (FormWithSubmenus formItem in formsWithSubmenus)
            {
                // A null or empty submenu list falls through to the else branch, which writes a
                // single row named after the form.
                if (formItem.SubmenuNames != null && formItem.SubmenuNames.Count > 0)
                {
                    foreach (string submenuName in formItem.SubmenuNames)
                    {
                        // For example, a form "Reports" with submenus "Daily" and "Monthly" gives
                        // rows "Reports - Daily" and "Reports - Monthly". No plain "Reports" row
                        // is written in that case.
                        string formName = formItem.FormName + " - " + submenuName;
                        string Rightssave = @"
                    INSERT INTO RoleRight_Master(View_Right, Create_Right, Update_Right, Delete_Right,
                                                 UserId, RoleId, DesignationId,
                                                 DepartmentId, InstituteId, OrganizationId,
                                                 CreatedBy, CreatedDate, Created_IP_Last, Form_Names)
                    VALUES(@ViewRight, @CreateRight, @UpdateRight, @DeleteRight,
                            @UserId, @RoleId, @DesignationId, @DepartmentId, @InstituteId,
                            @OrganizationId, @CreatedBy, @CreatedDate, @Created_IP_Last, @FormName)";

                        using (DbCommand checkCmd = _dbManager.CreateCommand(Rightssave, connection))
                        {
                            AddParameter(checkCmd, "@ViewRight", 0);
                            AddParameter(checkCmd, "@CreateRight", 0);
                            AddParameter(checkCmd, "@UpdateRight", 0);
                            AddParameter(checkCmd, "@DeleteRight", 0);
                            AddParameter(checkCmd, "@UserId", userId);
                            AddParameter(checkCmd, "@RoleId", 0);
                            AddParameter(checkCmd, "@DesignationId", 0);
                            AddParameter(checkCmd, "@DepartmentId", 0);
                            AddParameter(checkCmd, "@InstituteId", cmbInstitute1.SelectedValue);
                            AddParameter(checkCmd, "@OrganizationId", organizationid);
                            AddParameter(checkCmd, "@CreatedBy", UserIDLogin);
                            // The timestamp is taken separately for each row. Rows inserted across
                            // a second boundary can therefore carry different CreatedDate text.
                            AddParameter(checkCmd, "@CreatedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            AddParameter(checkCmd, "@Created_IP_Last", ipAddress);
                            AddParameter(checkCmd, "@FormName", formName);
                            checkCmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // This is the same statement and parameters as the submenu case. Form_Names
                    // here is the bare form name.
                    string Rightssave = @"
                INSERT INTO RoleRight_Master(View_Right, Create_Right, Update_Right, Delete_Right,
                                             UserId, RoleId, DesignationId,
                                             DepartmentId, InstituteId, OrganizationId,
                                             CreatedBy, CreatedDate, Created_IP_Last, Form_Names)
                VALUES(@ViewRight, @CreateRight, @UpdateRight, @DeleteRight,
                        @UserId, @RoleId, @DesignationId, @DepartmentId, @InstituteId,
                        @OrganizationId, @CreatedBy, @CreatedDate, @Created_IP_Last, @FormName)";

                    using (DbCommand checkCmd = _dbManager.CreateCommand(Rightssave, connection))
                    {
                        AddParameter(checkCmd, "@ViewRight", 0);
                        AddParameter(checkCmd, "@CreateRight", 0);
                        AddParameter(checkCmd, "@UpdateRight", 0);
                        AddParameter(checkCmd, "@DeleteRight", 0);
                        AddParameter(checkCmd, "@UserId", userId);
                        AddParameter(checkCmd, "@RoleId", 0);
                        AddParameter(checkCmd, "@DesignationId", 0);
                        AddParameter(checkCmd, "@DepartmentId", 0);
                        AddParameter(checkCmd, "@InstituteId", cmbInstitute1.SelectedValue);
                        AddParameter(checkCmd, "@OrganizationId", organizationid);
                        AddParameter(checkCmd, "@CreatedBy", UserIDLogin);
                        AddParameter(checkCmd, "@CreatedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(checkCmd, "@Created_IP_Last", ipAddress);
                        AddParameter(checkCmd, "@FormName", formItem.FormName);
                        checkCmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Shared box with an OK button and a warning icon, used for the missing-field and
        /// duplicate-email messages.
        /// </summary>
        private void ShowWarning(string message, string title)
        {
            var captionResult1 = MessageBoxButtons.OK;
            MessageBox.Show(message, title, captionResult1, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Reloads cmbUState with the live states of the selected country. DbDataAdapter.Fill opens
        /// a closed connection itself and returns it to its prior state, so no explicit Open is
        /// needed here.
        /// </summary>
        private void cmbUCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                DbConnecton();
                string strsavedata = "select Sid,SName from State_Master \r\n" +
                                           "where DeleteStatus=0\r\n" +
                                           "and Country_id=@CountryId";

                DbCommand cmdstate = _dbManager.CreateCommand(strsavedata,connection);
                AddParameter(cmdstate, "@CountryId", cmbUCountry.SelectedValue);

                DbDataAdapter data = _dbManager.CreateDataAdapter(cmdstate);
                DataTable sdtstate = new DataTable();
                data.Fill(sdtstate);
                // The placeholder is inserted after Fill, so "--Select--" with id 0 always sits at
                // index 0 ahead of the real states. The save checks read index 0 as no choice.
                DataRow row = sdtstate.NewRow();
                row[0] = 0; row[1] = "--Select--";
                sdtstate.Rows.InsertAt(row, 0);
                // Rebinding resets the state selection. That can raise
                // cmbUState_SelectedIndexChanged and so refresh the city list as well.
                cmbUState.DataSource = sdtstate;
                cmbUState.DisplayMember = "SName";
                cmbUState.ValueMember = "Sid";
            }
            catch (Exception ex)
            {
                string method_name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line_num = GetCurrentLineNumber();
                LogError(ex.Message, method_name, FormName, line_num);
            }
        }

        /// <summary>
        /// Reloads cmbUCity with live cities matching both the selected country and state, using
        /// the same Fill behaviour and placeholder row as the state list.
        /// </summary>
        private void cmbUState_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string strsavedata = "select Cid,CName from City_Master \r\n" +
                                           "where DeleteStatus=0\r\n" +
                                           "and CountryId=@CountryId and StateId =@StateId";

                DbCommand cmdcity = _dbManager.CreateCommand(strsavedata,connection);
                AddParameter(cmdcity, "@CountryId", cmbUCountry.SelectedValue);
                AddParameter(cmdcity, "@StateId", cmbUState.SelectedValue);
                AddParameter(cmdcity, "OrgId", OrgId);
                DbDataAdapter data = _dbManager.CreateDataAdapter(cmdcity);

                DataTable sdtcity = new DataTable();
                data.Fill(sdtcity);
                // As with states, the id 0 "--Select--" row goes first, so an untouched city combo
                // fails the SelectedIndex <= 0 check on save.
                DataRow row = sdtcity.NewRow();
                row[0] = 0; row[1] = "--Select--";
                sdtcity.Rows.InsertAt(row, 0);
                cmbUCity.DataSource = sdtcity;
                cmbUCity.DisplayMember = "CName";
                cmbUCity.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string method_name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line_num = GetCurrentLineNumber();
                LogError(ex.Message, method_name, FormName, line_num);
            }
        }
        /// <summary>
        /// Resets the panel after a save. Setting a bound combo's Text to "--Select--" selects the
        /// placeholder row where the list contains it. The state and city lists themselves are not
        /// reloaded here.
        /// </summary>
        private void ClearUserPanel()
        {
            try
            {
                cmbInstitute1.Text = "--Select--";
                txtUserName.Text = "";
                txtUEmail.Text = "";
                txtUMobNo.Text = "";
                txtUPassword.Text = "";
                txtUConfrimPW.Text = "";
                txtUAddress.Text = "";
                cmbUCountry.Text = "--Select--";
                cmbUState.Text = "--Select--";
                cmbUCity.Text = "--Select--";
            }
            catch (Exception ex)
            {
                string method_name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int line_num = GetCurrentLineNumber();
                LogError(ex.Message, method_name, FormName, line_num);
            }
        }
    }
}
