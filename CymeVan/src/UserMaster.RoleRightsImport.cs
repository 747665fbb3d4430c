/*
 * Imports user role assignments from a CSV file into RoleRight_Master for the user-master form.
 * The click handler checks the Create right and validates the header row. For each data row it
 * resolves the user, institute, department, designation and role names to ids, re-checks that
 * chain, and updates the user's existing role-right rows with rights set by the Administrator flag
 * and a combined CRC string. The lookups share the form's connection field and the instituteId
 * field, which GetMasterId reads, so the institute must be resolved before the user.
 * InsertRoleRights1 writes one zero-rights row per form or submenu for a user, with zero role,
 * designation and department ids, a kind of row the import's existing-assignment check does not
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using MetroFramework;
using Newtonsoft.Json;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        #region Import Button
        /// <summary>
        /// Handles the import button. Each row is processed on its own, so a row that fails or is
        /// skipped shows a message and the loop moves on to the next line.
        /// </summary>
        private void btnImport1_Click(object sender, EventArgs e)
        {
            // instituteId is a shared field read by GetMasterId; it is zeroed here so a value left
            // over from earlier form activity does not carry into this import.
            if (instituteId != 0)
            {
                instituteId = 0;
            }
            // Importing requires the Create right on this form's rights entry; without it the user
            // is told and no file is opened.
            bool Create = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!Create)
            {
                MessageBox.Show("You do not have permission to import data from the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Only .csv files are offered; cancelling the dialog ends the handler without
                // reloading anything.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "CSV files (*.csv)|*.csv";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = ofd.FileName;
                    // The whole file is read at once; an empty file makes array[0] throw, and that
                    // exception lands in the outer catch and is logged rather than shown.
                    string[] array = File.ReadAllLines(filePath);
                    // The first line is the header row; names are split on commas and trimmed, so
                    // " Role " matches "Role".
                    string[] headers = array[0].Split(',').Select(h => h.Trim()).ToArray();
                    List<string> columnNames = new List<string>();
                    List<string> duplicateColumnNames = new List<string>();
                    List<string> missingColumns = new List<string>();
                    List<string> extraColumns = new List<string>();
                    List<string> blankColumns = new List<string>();
                    for (int i = 0; i < headers.Length; i++)
                        headers[i] = headers[i].Trim();
                    // Blank headers are reported by 1-based position; for example, the header
                    // "User Email,,Role" yields "Column 2".
                    for (int i = 0; i < headers.Length; i++)
                    {
                        if (string.IsNullOrEmpty(headers[i]))
                        {
                            blankColumns.Add($"Column {i + 1}");
                        }
                    }
                    // Every repeat after the first occurrence is recorded, so "Role,Role,Role"
                    // lists "Role, Role" as duplicates; Contains is case-sensitive, so "role" and
                    // "Role" do not count as duplicates.
                    foreach (var fd in headers)
                    {
                        if (columnNames.Contains(fd))
                        {
                            duplicateColumnNames.Add(fd);
                        }
                        else
                        {
                            columnNames.Add(fd);
                        }
                    }
                    // Headers are checked for presence and exact case only, not order. Each row is
                    // read below from the positions of these headers.
                    string[] expectedHeaders = { "User Email", "Institute", "Department", "Designation", "Role", "Administrator" };
                    bool CheckColumn = true;
                    // CheckColumn and missingColumns record any of the six required headers that
                    // are absent from the file.
                    foreach (string expected in expectedHeaders)
                    {
                        if (!headers.Contains(expected))
                        {
                            CheckColumn = false;
                            missingColumns.Add(expected);
                        }
                    }
                    // Any header outside the required set counts as extra, including a blank one,
                    // so a blank column appears in both the blank list and the extra list.
                    foreach (string header in headers)
                    {
                        if (!expectedHeaders.Contains(header))
                        {
                            extraColumns.Add(header);
                        }
                    }
                    // Any of the four header problems stops the whole import before a single row
                    // is read; the messages are gathered first so the user sees all of them in one
                    // box.
                    if (duplicateColumnNames.Count > 0 || CheckColumn == false || extraColumns.Count > 0 || blankColumns.Count > 0)
                    {
                        string errorMessage = "";

                        if (duplicateColumnNames.Count > 0)
                        {
                            errorMessage += "Duplicate column names found: " + string.Join(", ", duplicateColumnNames) + "\n\n";
                        }

                        if (missingColumns.Count > 0)
                        {
                            errorMessage += "The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumns) + "\n\n";
                        }

                        if (extraColumns.Count > 0)
                        {
                            errorMessage += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumns) + "\n\n";
                        }
                        if (blankColumns.Count > 0)
                        {
                            errorMessage += "The following columns are blank and will be ignored:\n" + string.Join(", ", blankColumns);
                        }

                        MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Starts true and is cleared by most skipped or failed rows, so the success
                    // message appears only when none of them occurred; rows skipped for having
                    // fewer than six fields or for an existing assignment leave it unchanged.
                    bool IsDataImported = true;
                    foreach (string line in array.Skip(1))
                    {
                        // Per-row try: an exception in one row is logged and the loop continues
                        // with the next line.
                        try
                        {
                            // Fields are split on every comma with no quote handling, so a quoted
                            // value containing a comma shifts the fields after it; at least six
                            // fields are required before indexing.
                            string[] data = line.Split(',');
                            if (data.Length < 6)
                            {
                                MessageBox.Show("Invalid CSV format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }
                            // Each field is read from the position of its header, so the columns
                            // may appear in any order in the file; each header has a single
                            // position because duplicates were rejected above. Only quote
                            // characters are trimmed from the ends, not spaces.
                            string useremail = data[Array.IndexOf(headers, "User Email")].Trim(new char[] { '\"', '\'' });
                            string instituteName = data[Array.IndexOf(headers, "Institute")].Trim(new char[] { '\"', '\'' });
                            string departmentName = data[Array.IndexOf(headers, "Department")].Trim(new char[] { '\"', '\'' });
                            string designationName = data[Array.IndexOf(headers, "Designation")].Trim(new char[] { '\"', '\'' });
                            string roleName = data[Array.IndexOf(headers, "Role")].Trim(new char[] { '\"', '\'' });
                            // Upper-casing accepts "true", "True" or "TRUE"; a value with
                            // surrounding spaces will not match and the row is skipped below.
                            string administrator = data[Array.IndexOf(headers, "Administrator")].Trim(new char[] { '\"', '\'' }).ToUpper();

                            // Reset for each row so the previous row's institute id cannot leak
                            // into this row's lookups.
                            if (instituteId != 0){ instituteId = 0; }

                            // The five text fields are checked in order and the first empty one
                            // decides the message; a value made only of spaces is not empty and
                            // passes.
                            if (string.IsNullOrEmpty(useremail))
                            {
                                MessageBox.Show($"User email is missing. Skipping this record.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            if (string.IsNullOrEmpty(instituteName))
                            {
                                MessageBox.Show($"User institute is missing for user {useremail}. Skipping this record.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            if (string.IsNullOrEmpty(departmentName))
                            {
                                MessageBox.Show($"User department is missing for user {useremail}. Skipping this record.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            if (string.IsNullOrEmpty(designationName))
                            {
                                MessageBox.Show($"User designation is missing for user {useremail}. Skipping this record.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            if (string.IsNullOrEmpty(roleName))
                            {
                                MessageBox.Show($"User role is missing for user {useremail}. Skipping this record.", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }

                            // Only TRUE or FALSE is accepted; any other value skips the row.
                            bool isAdmin;
                            if (administrator == "TRUE")
                            {
                                isAdmin = true;
                            }
                            else if (administrator == "FALSE")
                            {
                                isAdmin = false;
                            }
                            else
                            {
                                MessageBox.Show($"Invalid value for administrator rights. Please provide 'TRUE' or 'FALSE'.Skipping this record.", "Invalid Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            // Called for each row before the lookups, which all run on the shared
                            // connection field; that connection is closed once, after the loop.
                            DbConnecton();

                            string instituteQuery;
                            // The special login with OrgId 0 may match an institute in any
                            // organization, while every other login is limited to its own OrgId;
                            // names compare case-insensitively through LOWER.
                            if (UserIDLogin == "Obvitra" && OrgId == 0)
                            {
                                instituteQuery = "SELECT Inid FROM Institute_Master \r\n                                                                WHERE LOWER (Name) = LOWER(@InstituteName)\r\n                                                                AND DeleteStatus = 0";
                            }
                            else
                            {
                                instituteQuery = "SELECT Inid FROM Institute_Master \r\n                                                                WHERE LOWER (Name) = LOWER(@InstituteName)\r\n                                                                AND DeleteStatus = 0 AND OrganizationId = @OrgId";
                            }

                            // ExecuteScalar returns the first column of the first row, or null
                            // when no institute matches; Convert.ToInt32 turns that null into 0.
                            using (DbCommand command = _dbManager.CreateCommand(instituteQuery, connection))
                            {
                                AddParameter(command, "@InstituteName", instituteName);
                                AddParameter(command, "@OrgId", OrgId);
                                object result = command.ExecuteScalar();
                                instituteId = Convert.ToInt32(result);
                            }
                            // Must come after the institute lookup because GetMasterId matches the
                            // email only within the instituteId field; it returns -1 when no user
                            // matches.
                            int userId = GetMasterId("UserMaster", "id", "Email", useremail, "InstituteId");
                            // The department is looked up within the resolved institute, the
                            // designation within that department and the role within that
                            // designation, so each query depends on the id found just before it.
                            string departmentQuery = "SELECT DPid FROM Inst_Department_Master \r\n                                                            WHERE LOWER (DPName) = LOWER(@DepartmentName)\r\n                                                            AND InstId = @InstId AND DeleteStatus = 0";
                            int Departmentid;
                            using (DbCommand command = _dbManager.CreateCommand(departmentQuery, connection))
                            {
                                AddParameter(command, "@DepartmentName", departmentName);
                                AddParameter(command, "@InstId", instituteId);
                                object result = command.ExecuteScalar();
                                Departmentid = Convert.ToInt32(result);
                            }

                            string designationQuery = "SELECT Did FROM Inst_Designation_Master \r\n                                                            WHERE LOWER (DName) = LOWER(@DesignationName)\r\n                                                            AND InstId = @InstId AND DeptId = @DeptId AND DeleteStatus = 0";
                            int Designationid;
                            using (DbCommand command = _dbManager.CreateCommand(designationQuery, connection))
                            {
                                AddParameter(command, "@DesignationName", designationName);
                                AddParameter(command, "@InstId", instituteId);
                                AddParameter(command, "@DeptId", Departmentid);
                                object result = command.ExecuteScalar();
                                Designationid = Convert.ToInt32(result);
                            }

                            string roleQuery = "SELECT Rid FROM Inst_Role_Master \r\n                                                            WHERE LOWER (RName) = LOWER(@RoleName)\r\n                                                            AND InstId = @InstId \r\n                                                            AND DeptId = @DeptId \r\n                                                            AND DesgId = @DesgId \r\n                                                            AND DeleteStatus = 0";
                            int Roleid;
                            using (DbCommand command = _dbManager.CreateCommand(roleQuery, connection))
                            {
                                AddParameter(command, "@RoleName", roleName);
                                AddParameter(command, "@DeptId", Departmentid);
                                AddParameter(command, "@DesgId", Designationid);
                                AddParameter(command, "@InstId", instituteId);
                                object result = command.ExecuteScalar();
                                Roleid = Convert.ToInt32(result);
                            }

                            // A missing user is reported first; otherwise the first of institute,
                            // department, designation or role that equals -1 names the cause.
                            if (userId == -1)
                            {
                                MessageBox.Show("Data for row with User Name: " + useremail + " not imported because UserId does not exist in the master.", "Import Skipped", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }
                            else if (instituteId == -1 || Departmentid == -1 || Designationid == -1 || Roleid == -1)
                            {
                                string message = "Data for row with User Name: " + useremail + " not imported because ";
                                if (instituteId == -1)
                                    message += "Institute does not exist in the master.";
                                else if (Departmentid == -1)
                                    message += "Department does not exist in the master.";
                                else if (Designationid == -1)
                                    message += "Designation does not exist in the master.";
                                else if (Roleid == -1)
                                    message += "Role does not exist in the master.";

                                MessageBox.Show(message, "Import Skipped", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                IsDataImported = false;
                                continue;
                            }

                            // These COUNT checks confirm by id that the resolved department,
                            // designation and role are undeleted and belong to the same institute
                            // chain; a count of 0 skips the row.
                            string departmentValidationQuery = "SELECT COUNT(*) FROM Inst_Department_Master " +
                                                                "WHERE DPid = @DepId " +
                                                                "AND InstId = @InstId AND DeleteStatus = 0";
                            using (DbCommand command = _dbManager.CreateCommand(departmentValidationQuery, connection))
                            {
                                AddParameter(command, "@DepId", Departmentid);
                                AddParameter(command, "@InstId", instituteId);
                                int departmentExists = Convert.ToInt32(command.ExecuteScalar());
                                if (departmentExists == 0)
                                {
                                    MessageBox.Show($"Department {departmentName} does not exist for institute {instituteName}. Skipping this record.", "Import Skipped", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    IsDataImported = false;
                                    continue;
                                }
                            }

                            string designationValidationQuery = "SELECT COUNT(*) FROM Inst_Designation_Master " +
                                                                 "WHERE Did = @DesgId " +
                                                                 "AND DeptId = @DepId " +
                                                                 "AND InstId = @InstId AND DeleteStatus = 0";
                            using (DbCommand command = _dbManager.CreateCommand(designationValidationQuery, connection))
                            {
                                AddParameter(command, "@DesgId", Designationid);
                                AddParameter(command, "@DepId", Departmentid);
                                AddParameter(command, "@InstId", instituteId);
                                int designationExists = Convert.ToInt32(command.ExecuteScalar());
                                if (designationExists == 0)
                                {
                                    MessageBox.Show($"Designation {designationName} does not exist for department {departmentName}. Skipping this record.", "Import Skipped", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    IsDataImported = false;
                                    continue;
                                }
                            }

                            string roleValidationQuery = "SELECT COUNT(*) FROM Inst_Role_Master " +
                                                          "WHERE Rid = @RoleId " +
                                                          "AND DesgId = @DesgId " +
                                                          "AND DeptId = @DepId " +
                                                          "AND InstId = @InstId AND DeleteStatus = 0";
                            using (DbCommand command = _dbManager.CreateCommand(roleValidationQuery, connection))
                            {
                                AddParameter(command, "@RoleId", Roleid);
                                AddParameter(command, "@DesgId", Designationid);
                                AddParameter(command, "@DepId", Departmentid);
                                AddParameter(command, "@InstId", instituteId);
                                int roleExists = Convert.ToInt32(command.ExecuteScalar());

                                if (roleExists == 0)
                                {
                                    MessageBox.Show($"Role {roleName} does not exist for designation {designationName}. Skipping this record.", "Import Skipped", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    IsDataImported = false;
                                    continue;
                                }
                            }

                            // The organization is read from the resolved institute rather than
                            // taken from OrgId, so an import under the special login goes to the
                            // organization that owns the institute; a null result gives 0.
                            string orgIdQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                            DbCommand orgIdCommand = _dbManager.CreateCommand(orgIdQuery, connection);
                            AddParameter(orgIdCommand, "@Inid", instituteId);
                            object orgIdResult = orgIdCommand.ExecuteScalar();
                            int organizationId = (orgIdResult != null) ? Convert.ToInt32(orgIdResult) : 0;

                            // Counts the user's undeleted rows in that organization that already
                            // carry a role, a designation and a department; rows with zero in any
                            // of these ids, such as those InsertRoleRights1 writes, are not
                            // counted.
                            string checkQuery = "SELECT COUNT(*) FROM RoleRight_Master \r\n                                      WHERE UserId = @UserId \r\n                                        AND OrganizationId = @OrgId \r\n                                        AND RoleId != 0 \r\n                                        AND DesignationId != 0 \r\n                                        AND DepartmentId != 0 \r\n                                        AND DeleteStatus = 0";
                            DbCommand command1 = _dbManager.CreateCommand(checkQuery, connection);
                            AddParameter(command1, "@UserId", userId);
                            AddParameter(command1, "@OrgId", organizationId);

                            int count1 = Convert.ToInt32(command1.ExecuteScalar());



                            // An existing assignment is shown as information and the row is
                            // skipped; it is not treated as a failure.
                            if (count1 > 0)
                            {
                                MessageBox.Show("RoleRight for UserEmail " + useremail + " already exists. Skipping this record.", "Already Exist", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                continue;
                            }

                            // Updates every undeleted row of the user and inserts nothing; a user
                            // with no such rows gets no change and no error, because the
                            // affected-row count is not checked.
                            string query = "UPDATE RoleRight_Master \r\n                                    SET View_Right = @VR, Create_Right = @CR, Update_Right = @UR, Delete_Right = @DR, \r\n                                        RoleId = @RoleId, DesignationId = @DesignationId, DepartmentId = @DepartmentId,InstituteId = @InstituteId,\r\n                                        Createdby = @Createdby,CreatedDate = @CreatedDate,Created_IP_Last = @Created_IP_Last,\r\n                                        OrganizationId = @OrganizationId,CRC = @CRC,Administrator = @Administrator\r\n                                    WHERE UserId = @UserId AND DeleteStatus = 0";


                            using (DbCommand command = _dbManager.CreateCommand(query, connection))
                            {
                                int VR, CR, UR, DR;
                                // adminValue is stored in the Administrator column and also hashed
                                // as the last CRC part.
                                int adminValue = isAdmin ? 1 : 0;

                                // Administrator TRUE grants view, create, update and delete on
                                // every updated row; FALSE sets all four to 0.
                                if (adminValue == 1)
                                {
                                    VR = 1; CR = 1; UR = 1; DR = 1;
                                }
                                else
                                {
                                    VR = 0; CR = 0; UR = 0; DR = 0;
                                }
                                // Ids are hashed as their decimal text; for example, a Roleid of
                                // 12 is hashed as "12".
                                string userId1 = userId.ToString();
                                string roleId = Roleid.ToString();
                                string designationId = Designationid.ToString();
                                string departmentId = Departmentid.ToString();
                                string instituteId1 = instituteId.ToString();
                                string organizationIdText = organizationId.ToString();
                                string createdBy = UserIDLogin;
                                // The same formatted timestamp is stored in CreatedDate and hashed
                                // into its CRC part, so both come from one string.
                                string createdDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                string ipAdd = "";
                                string modifiedBy = "";
                                string modifiedDate = "";
                                string modifiedIp = "";
                                // Each value is hashed separately; the three modification parts
                                // are hashed from empty strings, and ipAddCrc comes from the same
                                // ipAddress value that is stored as Created_IP_Last.
                                string vrCrc = CrcUtility.CalculateCRC(VR.ToString());
                                string crCrc = CrcUtility.CalculateCRC(CR.ToString());
                                string urCrc = CrcUtility.CalculateCRC(UR.ToString());
                                string drCrc = CrcUtility.CalculateCRC(DR.ToString());
                                string userCrc = CrcUtility.CalculateCRC(userId1);
                                string roleIdCrc = CrcUtility.CalculateCRC(roleId);
                                string designationCrc = CrcUtility.CalculateCRC(designationId);
                                string departmentCrc = CrcUtility.CalculateCRC(departmentId);
                                string instituteCrc = CrcUtility.CalculateCRC(instituteId1);
                                string createdByCrc = CrcUtility.CalculateCRC(createdBy);
                                string createdDateCrc = CrcUtility.CalculateCRC(createdDate);
                                string organizationCrc = CrcUtility.CalculateCRC(organizationIdText);
                                string ipAddCrc = CrcUtility.CalculateCRC(ipAddress);
                                string modifiedByCrc = CrcUtility.CalculateCRC(ipAdd);
                                string modifiedDateCrc = CrcUtility.CalculateCRC(modifiedBy);
                                string modifiedByIpCrc = CrcUtility.CalculateCRC(modifiedDate);
                                string adminStatus = CrcUtility.CalculateCRC(adminValue.ToString());

                                // The 17 CRC parts are joined with commas in this fixed order, so
                                // anything that recomputes or compares the CRC column must use the
                                // same order and separator.
                                string combainingCrc = string.Join(",", new string[]
                                    {vrCrc, crCrc, urCrc, drCrc, userCrc,roleIdCrc,designationCrc,departmentCrc,instituteCrc,
                                     createdByCrc , createdDateCrc ,organizationCrc,ipAddCrc,modifiedByCrc,modifiedDateCrc,modifiedByIpCrc,adminStatus
                                    });

                                AddParameter(command, "@UserId", userId);
                                AddParameter(command, "@RoleId", Roleid);
                                AddParameter(command, "@DesignationId", Designationid);
                                AddParameter(command, "@DepartmentId", Departmentid);
                                AddParameter(command, "@InstituteId", instituteId);
                                AddParameter(command, "@VR", VR);
                                AddParameter(command, "@CR", CR);
                                AddParameter(command, "@UR", UR);
                                AddParameter(command, "@DR", DR);
                                AddParameter(command, "@Createdby", UserIDLogin);
                                AddParameter(command, "@CreatedDate", createdDate);
                                AddParameter(command, "@Created_IP_Last", ipAddress);
                                AddParameter(command, "@OrganizationId", organizationId);
                                AddParameter(command, "@CRC", combainingCrc);
                                AddParameter(command, "@Administrator", adminValue);
                                command.ExecuteNonQuery();
                                // Cleared after the update so GetMasterId and the next row start
                                // without this row's institute.
                                instituteId = 0;
                            }
                        }
                        catch (IOException ex)
                        {
                            MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (Exception ex)
                        {
                            // Exceptions other than IOException are logged with the method name,
                            // and the import is marked as not fully done.
                            string currentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                            int currentLineNumber = GetCurrentLineNumber();
                            LogError("An Eroor Occure : " + ex, currentMethodName, FormName, currentLineNumber);
                            IsDataImported = false;
                        }
                    }
                    // Closes the shared connection once, after the last row, whatever each row's
                    // outcome.
                    connection.Close();
                    if (IsDataImported)
                    {
                        // The import activity is logged only after the success box is acknowledged
                        // with OK.
                        DialogResult dialogResult = MessageBox.Show("CSV Data Imported Successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dialogResult == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Import", "User Master - Role & Rights", UserIDLogin);
                        }
                        LoadRoleRight();
                    }
                    // The role-right list is reloaded after every import that gets past header
                    // validation, including one in which rows were skipped.
                    LoadRoleRight();
                }
            }
            catch (IOException ex)
            {
                // The outer IOException catch covers ReadAllLines failing on a file that another
                // program holds open.
                MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message,
                 "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Any other failure, including an empty file, is logged instead of being shown to
                // the user.
                string currentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, currentMethodName, FormName, currentLineNumber);
            }
        }
        #endregion Import
        #region Common Methods For Import
        /// <summary>
        /// Looks up an id by name within the current instituteId field and returns -1 when there is
        /// no row or the value is not an integer. Table and column names are concatenated into the
        /// SQL text, so callers pass fixed identifiers; only the name, institute and organization
        /// are parameters. The name is compared with plain =, without the LOWER used by the
        /// import's other lookups. For example,
        /// GetMasterId("UserMaster","id","Email",email,"InstituteId") finds the user with that
        /// email in the resolved institute.
        /// </summary>
        private int GetMasterId(string tableName, string idColumn, string nameColumn, string nameValue, string instIdColumnName)
        {
            string query;
            // As in the import, the special login with OrgId 0 is not limited to one organization.
            if (UserIDLogin == "Obvitra" && OrgId == 0)
            {
                query = "SELECT " + idColumn + " FROM " + tableName +
                        " WHERE " + nameColumn + " = @Name AND DeleteStatus = 0 AND " + instIdColumnName + " = @InstId";

            }
            else
            {
                query = "SELECT " + idColumn + " FROM " + tableName +
                        " WHERE " + nameColumn + " = @Name AND DeleteStatus = 0 AND " + instIdColumnName + " = @InstId AND OrganizationId = @OrgId ";
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@Name", nameValue);
                AddParameter(command, "@InstId", instituteId);
                AddParameter(command, "@OrgId", OrgId);
                object result = command.ExecuteScalar();
                int iid;
                // A value that parses as an integer is returned; a null result, or a value that
                // does not parse, gives -1.
                if (result != null && int.TryParse(result.ToString(), out iid))
                {
                    return iid;
                }
                return -1;
            }
        }
        /// <summary>
        /// Writes RoleRight_Master rows for one user, each with all four rights at 0 and zero role,
        /// designation and department ids. The rows use the shared connection, which must already
        /// be open for ExecuteNonQuery to run.
        /// </summary>
        private void InsertRoleRights1(int userId, int organizationid, int InstId)
        {
            FormNames formNames = new FormNames();
            // FormNames supplies the forms and their submenus, and that list decides how many rows
            // are written.
            List<FormWithSubmenus> formsWithSubmenus = formNames.GetFormsWithSubmenus();

            foreach (var form in formsWithSubmenus)
            {
                // A form with submenus gets one row per submenu, named "Form - Submenu"; for
                // example, form "Masters" with submenus "User" and "Role" gives "Masters - User"
                // and "Masters - Role", and the form gets no row under its own name.
                if (form.SubmenuNames != null && form.SubmenuNames.Count > 0)
                {
                    foreach (var submenu in form.SubmenuNames)
                    {
                        string InsertCombinedFormName = form.FormName + " - " + submenu;
                        string insertRoleQuery1 = "\r\n                    INSERT INTO RoleRight_Master(View_Right, Create_Right, Update_Right, Delete_Right,\r\n                                                 UserId, RoleId, DesignationId,\r\n                                                 DepartmentId, InstituteId, OrganizationId,\r\n                                                 CreatedBy, CreatedDate, Created_IP_Last, Form_Names)\r\n                    VALUES(@ViewRight, @CreateRight, @UpdateRight, @DeleteRight,\r\n                            @UserId, @RoleId, @DesignationId, @DepartmentId, @InstituteId,\r\n                            @OrganizationId, @CreatedBy, @CreatedDate, @Created_IP_Last, @FormName)";
                        using (DbCommand roleCommand = _dbManager.CreateCommand(insertRoleQuery1, connection))
                        {
                            {

                                AddParameter(roleCommand, "@ViewRight", 0);
                                AddParameter(roleCommand, "@CreateRight", 0);
                                AddParameter(roleCommand, "@UpdateRight", 0);
                                AddParameter(roleCommand, "@DeleteRight", 0);
                                AddParameter(roleCommand, "@UserId", userId);
                                AddParameter(roleCommand, "@RoleId", 0);
                                AddParameter(roleCommand, "@DesignationId", 0);
                                AddParameter(roleCommand, "@DepartmentId", 0);
                                AddParameter(roleCommand, "@InstituteId", InstId);
                                AddParameter(roleCommand, "@OrganizationId", organizationid);
                                AddParameter(roleCommand, "@CreatedBy", UserIDLogin);
                                // Each row takes its own timestamp, so rows written across a
                                // second boundary can differ in CreatedDate.
                                AddParameter(roleCommand, "@CreatedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                AddParameter(roleCommand, "@Created_IP_Last", ipAddress);
                                AddParameter(roleCommand, "@FormName", InsertCombinedFormName);

                                roleCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }
                else
                {
                    // A form whose submenu list is null or empty gets a single row under its own
                    // name.
                    string insertRoleQuery = "\r\n                INSERT INTO RoleRight_Master(View_Right, Create_Right, Update_Right, Delete_Right,\r\n                                             UserId, RoleId, DesignationId,\r\n                                             DepartmentId, InstituteId, OrganizationId,\r\n                                             CreatedBy, CreatedDate, Created_IP_Last, Form_Names)\r\n                VALUES(@ViewRight, @CreateRight, @UpdateRight, @DeleteRight,\r\n                        @UserId, @RoleId, @DesignationId, @DepartmentId, @InstituteId,\r\n                        @OrganizationId, @CreatedBy, @CreatedDate, @Created_IP_Last, @FormName)";
                    using (DbCommand roleCommand = _dbManager.CreateCommand(insertRoleQuery, connection))
                    {

                        AddParameter(roleCommand, "@ViewRight", 0);
                        AddParameter(roleCommand, "@CreateRight", 0);
                        AddParameter(roleCommand, "@UpdateRight", 0);
                        AddParameter(roleCommand, "@DeleteRight", 0);
                        AddParameter(roleCommand, "@UserId", userId);
                        AddParameter(roleCommand, "@RoleId", 0);
                        AddParameter(roleCommand, "@DesignationId", 0);
                        AddParameter(roleCommand, "@DepartmentId", 0);
                        AddParameter(roleCommand, "@InstituteId", InstId);
                        AddParameter(roleCommand, "@OrganizationId", organizationid);
                        AddParameter(roleCommand, "@CreatedBy", UserIDLogin);
                        AddParameter(roleCommand, "@CreatedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(roleCommand, "@Created_IP_Last", ipAddress);
                        AddParameter(roleCommand, "@FormName", form.FormName);

                        roleCommand.ExecuteNonQuery();
                    }
                }
            }
        }
        #endregion Common Methods For Import
    }
}
