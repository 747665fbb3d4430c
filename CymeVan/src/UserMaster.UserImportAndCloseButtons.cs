/*
 * Imports users from a CSV file into UserMaster, and handles the buttons and grid events on the
 * form's user and role-right panels. The import first checks the Create right. It then requires
 * the header row to be exactly nine known column names. Each data row is parsed, and its email,
 * institute, country, state and city are looked up through parameterized queries on the form's
 * shared connection. A row that passes is inserted with a comma-joined string of per-field CRCs,
 * and default role rights are added for the newest user id. Rejected rows are counted by reason
 * with their line numbers and shown in one summary dialog, and then the user panel is cleared and
 * reloaded. The role-right grid is rebuilt with a fixed column layout whose checkbox columns sit
 * at indexes 1 to 4, and the administrator checkbox and the select/deselect buttons address cells
 * by those indexes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Runs the whole import on the UI thread inside three nested try blocks. The outer block
        /// covers the file dialog, the middle one covers opening and reading the file, and the
        /// innermost one wraps each row's database work, so a failure on one row is logged and the
        /// loop goes on.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The import is gated on this form's "Create" right, whatever the variable name says.
            // Without that right a warning is shown and no file dialog opens.
            bool hasViewRights = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasViewRights)
            {
                MessageBox.Show("You do not have permission to import data from the " + RightsSubMenu + " module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The filter shows only .csv files. If the dialog is cancelled the method ends
                // without touching the database or the grid.
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Filter = "CSV files (*.csv)|*.csv";
                openDialog.Title = "Select a CSV File";

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openDialog.FileName;
                    // Each rejected row lands in at most one category, because every failed check
                    // ends with continue. Each counter is raised together with its line list, so
                    // the two always agree. A row that throws is logged and appears in no
                    // category.
                    int insertedUserCount = 0;
                    int missingValueCount = 0;
                    int nonExistingCounryStateCityCount = 0;
                    int invalidInstituteCount = 0;
                    int existUserCount = 0;

                    List<int> missingValueLines = new List<int>();
                    List<int> nonExistingCounryStateCityLines = new List<int>();
                    List<int> invalidInstituteLines = new List<int>();
                    List<int> existUserLines = new List<int>();

                    // These hold the text shown in the summary: the rejected institute names, the
                    // emails that already exist, and entries such as "<user> = State(<state>)"
                    // that name the location level that failed.
                    List<string> nonExistingCounryStateCity = new List<string>();
                    List<string> invalidInstituteName = new List<string>();
                    List<string> ExistUserName = new List<string>();

                    try
                    {
                        // For an empty file ReadLine returns null and the Split below throws. The
                        // general handler around this reader catches and logs that exception, so
                        // no summary appears.
                        using (StreamReader sr = new StreamReader(filePath))
                        {
                            // Header line read karo
                            string headerLine = sr.ReadLine();
                            // The header is split on bare commas with no handling of quotes,
                            // unlike the data rows below, which go through TextFieldParser.
                            string[] headers = headerLine.Split(',');

                            // All header problems are gathered before any decision is made, so a
                            // single dialog can report duplicates, missing, extra and blank
                            // columns together.
                            List<string> duplicateColumns = new List<string>();
                            List<string> uniqueColumns = new List<string>();
                            List<string> missingColumns = new List<string>();
                            List<string> extraColumns = new List<string>();
                            List<string> emptyColumns = new List<string>();

                            // Trim header indexed stream
                            for (int i = 0; i < headers.Length; i++)
                            {
                                // Names are trimmed before every comparison, so " Email " matches
                                // "Email". A header made only of spaces becomes empty here and is
                                // then reported as blank.
                                headers[i] = headers[i].Trim();
                            }

                            // Identify empty columns
                            for (int i = 0; i < headers.Length; i++)
                            {
                                // Positions are 1-based in the message. A trailing comma after
                                // "City Name" gives a tenth, empty header, which is reported as
                                // "Column 10".
                                if (string.IsNullOrEmpty(headers[i]))
                                {
                                    emptyColumns.Add($"Column {i + 1}");
                                }
                            }

                            // A name that appears three times is added to duplicateColumns twice,
                            // once for each repeat. Two blank headers also count as a duplicate of
                            // the empty name.
                            foreach (string header in headers)
                            {
                                if (uniqueColumns.Contains(header))  // Agar pehle se exist karta hai
                                {
                                    duplicateColumns.Add(header);
                                }
                                else
                                {
                                    uniqueColumns.Add(header);
                                }
                            }

                            // Expected headers
                            string[] expectedHeaders = { "Institute Name", "User Name", "Email", "Password", "Mobile No", "Address", "Country Name", "State Name", "City Name", };

                            // Check expected headers in arrays
                            bool hasCorrectHeaders = true;

                            // Contains on a string array uses exact, case-sensitive matching, so a
                            // header written as "email" is reported both as missing ("Email") and
                            // as extra.
                            foreach (string expected in expectedHeaders)
                            {
                                if (!headers.Contains(expected))
                                {
                                    hasCorrectHeaders = false;
                                    missingColumns.Add(expected);
                                }
                            }

                            // Check extra columns that are not required
                            foreach (string header in headers)
                            {
                                // Every header outside the nine lands here, blank ones included,
                                // so a blank column appears in the message both as an extra
                                // (empty) entry and under the blank columns.
                                if (!expectedHeaders.Contains(header))
                                {
                                    extraColumns.Add(header);
                                }
                            }

                            // Any header problem aborts the import before a single data row is
                            // read. Taken together, a passing header row holds exactly the nine
                            // expected names, each once, in any order. For example, "Email,User
                            // Name,Institute Name,..." in a shuffled order passes, because the
                            // fields are later located by name.
                            if (duplicateColumns.Count > 0 || hasCorrectHeaders != true || extraColumns.Count > 0 || emptyColumns.Count > 0)
                            {
                                string message = "";

                                if (duplicateColumns.Count > 0)
                                {
                                    // Duplicates are assigned with = because they come first in
                                    // the message. The other sections are appended after them.
                                    message = $"Duplicate column names found: {string.Join(", ", duplicateColumns)}\n\n";
                                }
                                if (missingColumns.Count > 0)
                                {
                                    message += $"The following required columns are missing from the CSV file:\n{string.Join("\n", missingColumns)}\n\n";
                                }
                                if (extraColumns.Count > 0)
                                {
                                    message += $"The following extra columns are found in the CSV file and will be removed:\n{string.Join("\n", extraColumns)}\n\n";
                                }
                                if (emptyColumns.Count > 0)
                                {
                                    message += $"The following columns are blank and will be ignored:\n{string.Join(", ", emptyColumns)}";
                                }

                                MessageBox.Show(message, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returning here skips the summary, the activity log and the grid
                                // refresh. The using block still closes the file.
                                return;
                            }

                            int lineNumber = 1;
                            while (!sr.EndOfStream)
                            {
                                lineNumber++;
                                string line = sr.ReadLine();
                                // Each physical line is parsed on its own, so a quoted field such
                                // as "Flat 4, Main Road" stays one field. The parser is disposed
                                // on every iteration, including when continue leaves early.
                                using (var parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(line)))
                                {
                                    parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                    parser.SetDelimiters(",");
                                    string[] fields = parser.ReadFields();

                                    // Because the header check passed, there are exactly nine
                                    // headers, so at least nine fields keep every IndexOf lookup
                                    // below in range. Fields beyond the ninth are ignored. A null
                                    // result, when the parser finds no fields, also counts as a
                                    // missing-value row.
                                    if (fields == null || fields.Length < 9)
                                    {
                                        missingValueLines.Add(lineNumber);
                                        missingValueCount++;
                                        continue;
                                    }

                                    // fild insert in database
                                    string InstituteName = fields[Array.IndexOf(headers, "Institute Name")].Trim();
                                    string UserName = fields[Array.IndexOf(headers, "User Name")].Trim();
                                    string Email = fields[Array.IndexOf(headers, "Email")].Trim();
                                    string Password = fields[Array.IndexOf(headers, "Password")].Trim();
                                    string MobileNo = fields[Array.IndexOf(headers, "Mobile No")].Trim();
                                    string Address = fields[Array.IndexOf(headers, "Address")].Trim();
                                    string CountryName = fields[Array.IndexOf(headers, "Country Name")].Trim();
                                    string StateName = fields[Array.IndexOf(headers, "State Name")].Trim();
                                    string CityName = fields[Array.IndexOf(headers, "City Name")].Trim();

                                    // Check if any required field is empty
                                    if (string.IsNullOrEmpty(InstituteName) || string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Email) ||
                                        string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(MobileNo) || string.IsNullOrEmpty(CountryName) ||
                                        string.IsNullOrEmpty(StateName) || string.IsNullOrEmpty(CityName))
                                    {
                                        // Address is the only column allowed to be blank; the
                                        // other eight must hold text. A row that fails this is
                                        // rejected before any database query runs.
                                        missingValueLines.Add(lineNumber);
                                        missingValueCount++;
                                        continue; // Skip this record
                                    }

                                    // Everything from here to the insert runs per row. An
                                    // exception is logged by the handlers below, the row is left
                                    // out of every tally, and the loop continues with the next
                                    // line.
                                    try
                                    {
                                        // Open necessary database connections at the start (before processing)
                                        DbConnecton();


                                        // Check Users already exist Email
                                        string userCheckQuery = @"SELECT COUNT(*) FROM UserMaster
                                                                    WHERE LOWER (Email) = LOWER(@Email)
                                                                    AND DeleteStatus = 0";

                                        // The email match ignores case by applying LOWER to both
                                        // sides, and only rows with DeleteStatus 0 count. An email
                                        // held only by a deleted user can therefore be imported
                                        // again. This check runs first, so an existing email with
                                        // a bad institute is reported only as existing.
                                        DbCommand userCheckCmd = this._dbManager.CreateCommand(userCheckQuery, connection);
                                        AddParameter(userCheckCmd, "@Email", Email);

                                        // COUNT(*) comes back as a scalar, and any value above
                                        // zero rejects the row.
                                        int userCheckCount = Convert.ToInt32(userCheckCmd.ExecuteScalar());

                                        if (userCheckCount > 0)
                                        {
                                            existUserLines.Add(lineNumber);
                                            ExistUserName.Add(Email);
                                            existUserCount++;
                                            continue;
                                        }

                                        // Check if Institute exists
                                        string instituteQuery = @"SELECT Inid FROM Institute_Master 
                                                                    WHERE LOWER (Name) = LOWER(@InstituteName)
                                                                    AND DeleteStatus = 0";
                                        // The institute is matched by name, ignoring case, among
                                        // undeleted rows. ExecuteScalar returns null when no row
                                        // matches, which is the only case treated as an unknown
                                        // institute. If several rows match, the first row's Inid
                                        // is used.
                                        using (DbCommand instituteCmd = this._dbManager.CreateCommand(instituteQuery, connection))
                                        {
                                            AddParameter(instituteCmd, "@InstituteName", InstituteName);
                                            object instituteResult = instituteCmd.ExecuteScalar();

                                            if (instituteResult == null)
                                            {
                                                invalidInstituteLines.Add(lineNumber);
                                                invalidInstituteName.Add(InstituteName);
                                                invalidInstituteCount++;
                                                continue;
                                            }

                                            int instituteId = Convert.ToInt32(instituteResult);

                                            // This second lookup needs no DeleteStatus filter,
                                            // because the Inid already came from an undeleted row.
                                            string organizationIdQuery = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                                            DbCommand organizationCmd = this._dbManager.CreateCommand(organizationIdQuery, connection);
                                            AddParameter(organizationCmd, "@Inid", instituteId);
                                            object organizationId = organizationCmd.ExecuteScalar();

                                            // When no row comes back, the user is stored with
                                            // organization id 0.
                                            int orgId = organizationId != null ? Convert.ToInt32(organizationId) : 0;

                                            // Check if Country exists
                                            string countryQuery = @"SELECT Cid FROM Country_Master 
                                                                    WHERE LOWER (CName) = LOWER(@CountryName)
                                                                    AND DeleteStatus = 0";
                                            // The country lookup follows the same pattern: a
                                            // case-insensitive name match over undeleted rows,
                                            // where null means unknown.
                                            using (DbCommand countryCmd = this._dbManager.CreateCommand(countryQuery, connection))
                                            {
                                                AddParameter(countryCmd, "@CountryName", CountryName);
                                                object countryResult = countryCmd.ExecuteScalar();

                                                if (countryResult == null)
                                                {
                                                    nonExistingCounryStateCityLines.Add(lineNumber);
                                                    nonExistingCounryStateCity.Add($"{UserName} = Country({CountryName})");
                                                    nonExistingCounryStateCityCount++;
                                                    continue;
                                                }

                                                // The country id scopes the state lookup that
                                                // follows.
                                                int countryId = Convert.ToInt32(countryResult);

                                                // Check if State exists
                                                string stateQuery = @"SELECT Sid FROM State_Master 
                                                                    WHERE LOWER (SName) = LOWER(@StateName)
                                                                    AND Country_id = @CountryId 
                                                                    AND DeleteStatus = 0";
                                                // A state is searched only under the matched
                                                // country. A state name stored under a different
                                                // Country_id is reported as non-existing, even
                                                // though the name exists in State_Master.
                                                using (DbCommand stateCmd = this._dbManager.CreateCommand(stateQuery, connection))
                                                {
                                                    AddParameter(stateCmd, "@StateName", StateName);
                                                    AddParameter(stateCmd, "@CountryId", countryId);
                                                    object stateResult = stateCmd.ExecuteScalar();

                                                    if (stateResult == null)
                                                    {
                                                        nonExistingCounryStateCityLines.Add(lineNumber);
                                                        nonExistingCounryStateCity.Add($"{UserName} = State({StateName})");
                                                        nonExistingCounryStateCityCount++;
                                                        continue;
                                                    }

                                                    // The state id scopes the city lookup in the same
                                                    // way.
                                                    int stateId = Convert.ToInt32(stateResult);

                                                    // Check if City exists
                                                    string cityQuery = @"SELECT Cid FROM City_Master 
                                                                        WHERE LOWER (CName) = LOWER(@CityName)
                                                                        AND StateId = @StateId 
                                                                        AND DeleteStatus = 0";
                                                    // A city is matched by name only within the matched
                                                    // state, so a city name that belongs to another
                                                    // state fails here.
                                                    using (DbCommand cityCmd = this._dbManager.CreateCommand(cityQuery, connection))
                                                    {
                                                        AddParameter(cityCmd, "@CityName", CityName);
                                                        AddParameter(cityCmd, "@StateId", stateId);
                                                        object cityResult = cityCmd.ExecuteScalar();

                                                        // All three location failures share one counter and
                                                        // one line list. The entry text tells which level
                                                        // failed, for example "<user> = City(<city>)".
                                                        if (cityResult == null)
                                                        {
                                                            nonExistingCounryStateCityLines.Add(lineNumber);
                                                            nonExistingCounryStateCity.Add($"{UserName} = City({CityName})");
                                                            nonExistingCounryStateCityCount++;
                                                            continue;
                                                        }

                                                        int cityId = Convert.ToInt32(cityResult);

                                                        #region CRC Code
                                                        string encInstid = instituteId.ToString();
                                                        string encUName = UserName;
                                                        string encEmail = Email;
                                                        string encPassword = Password;
                                                        string encMobileno = MobileNo;
                                                        string encAddress = Address;
                                                        string encCountryId = countryId.ToString();
                                                        string encStateId = stateId.ToString();
                                                        string encCityId = cityId.ToString();
                                                        string encOrgId = orgId.ToString();
                                                        string encCreatedBy = UserIDLogin;
                                                        // The timestamp is formatted once and reused for the
                                                        // @CreatedDate parameter, so the text that is hashed
                                                        // and the text that is stored are the same string.
                                                        string encCreatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        // A new record has no updater or deleter, so these
                                                        // three values are hashed as empty strings.
                                                        string encUpdatedBy = "";
                                                        string encUpdatedDate = "";
                                                        string encDeleteBy = "";

                                                        // Every value is hashed on its own rather than as
                                                        // one row string. The first entry is the institute
                                                        // id, not a user id.
                                                        string encId = CrcUtility.CalculateCRC(encInstid);
                                                        string enccUName = CrcUtility.CalculateCRC(encUName);
                                                        string enccEmail = CrcUtility.CalculateCRC(encEmail);
                                                        string enccPassword = CrcUtility.CalculateCRC(encPassword);
                                                        string enccMobileno = CrcUtility.CalculateCRC(encMobileno);
                                                        string enccAddress = CrcUtility.CalculateCRC(encAddress);
                                                        string enccCountryId = CrcUtility.CalculateCRC(encCountryId);
                                                        string enccStateId = CrcUtility.CalculateCRC(encStateId);
                                                        string enccCityId = CrcUtility.CalculateCRC(encCityId);
                                                        string enccOrgId = CrcUtility.CalculateCRC(encOrgId);
                                                        string enccCreatedBy = CrcUtility.CalculateCRC(encCreatedBy);
                                                        string enccCreatedDate = CrcUtility.CalculateCRC(encCreatedDate);
                                                        string enccIpAddress = CrcUtility.CalculateCRC(ipAddress);
                                                        string enccUpdatedBy = CrcUtility.CalculateCRC(encUpdatedBy);
                                                        string enccUpdatedDate = CrcUtility.CalculateCRC(encUpdatedDate);
                                                        string enccDeleteBy = CrcUtility.CalculateCRC(encDeleteBy);

                                                        // Sixteen hashes are joined with commas in this
                                                        // exact order, with OrganizationId placed after
                                                        // CreatedDate, unlike the column order of the
                                                        // insert. Any code that recomputes the CRC must use
                                                        // the same sequence and the same source strings.
                                                        string final_hash = String.Join(",", new string[]
                                                        {
                                                        encId, enccUName, enccEmail, enccPassword, enccMobileno, enccAddress, 
                                                        enccCountryId, enccStateId, enccCityId, enccCreatedBy, enccCreatedDate, enccOrgId, enccIpAddress, 
                                                        enccUpdatedBy, enccUpdatedDate, enccDeleteBy
                                                        });
                                                        #endregion

                                                        // Insert query
                                                        string userInsertQuery = @"INSERT INTO UserMaster 
                                                                                (InstituteId, Name, Email, 
                                                                                Password, MobileNo, Address,
                                                                                CountryId, StateId, CityId, 
                                                                                OrganizationId,CreatedBy, CreatedDate,Created_IP_Last,CRC)
                                                                        VALUES (@InstId, @UName, @Email,
                                                                                @PW, @MobNo, @Address,
                                                                                @CountryId, @StateId, @CityId, 
                                                                                @OrgID,@CreatedBy, @CreatedDate,@Created_IP_Last,@CRC)";

                                                        // Only the ids resolved above are stored, not the
                                                        // institute, country, state or city names from the
                                                        // file.
                                                        using (DbCommand command = this._dbManager.CreateCommand(userInsertQuery, connection))
                                                        {
                                                            AddParameter(command, "@InstId", instituteId);
                                                            AddParameter(command, "@UName", UserName);
                                                            AddParameter(command, "@Email", Email);
                                                            AddParameter(command, "@PW", Password);
                                                            AddParameter(command, "@MobNo", MobileNo);
                                                            AddParameter(command, "@Address", Address);
                                                            AddParameter(command, "@CountryId", countryId);
                                                            AddParameter(command, "@StateId", stateId);
                                                            AddParameter(command, "@CityId", cityId);
                                                            AddParameter(command, "@OrgID", orgId);
                                                            AddParameter(command, "@CreatedBy", UserIDLogin);
                                                            AddParameter(command, "@CreatedDate", encCreatedDate);
                                                            // The IP value here is the same ipAddress string
                                                            // that was hashed into the CRC above.
                                                            AddParameter(command, "@Created_IP_Last", ipAddress);
                                                            AddParameter(command, "@CRC", final_hash);

                                                            command.ExecuteNonQuery();
                                                            // The count rises as soon as the insert succeeds,
                                                            // before the id lookup and the role rights. If
                                                            // either later step throws, the user stays counted
                                                            // as imported while the error is logged.
                                                            insertedUserCount++;

                                                            int UserMAXID = 0;
                                                            // The new user's id is taken as the largest id in
                                                            // UserMaster, read right after the insert on the
                                                            // same connection.
                                                            string maxIdQuery = "SELECT MAX(id) AS id FROM UserMaster";
                                                            DbCommand maxIdCommand = this._dbManager.CreateCommand(maxIdQuery, connection);
                                                            DbDataReader maxIdResult = this._dbManager.CreateDataReader(maxIdCommand);

                                                            // With no rows, UserMAXID stays 0. The reader is
                                                            // closed on both branches before InsertRoleRights1
                                                            // runs further commands on the same connection.
                                                            if (maxIdResult.HasRows)
                                                            {
                                                                maxIdResult.Read();
                                                                // The id is read as text and then converted, so a
                                                                // NULL MAX value, which gives an empty string, would
                                                                // throw and be logged by the per-row handler.
                                                                UserMAXID = Convert.ToInt32(maxIdResult["id"].ToString());
                                                                maxIdResult.Close();
                                                            }
                                                            else
                                                            {
                                                                maxIdResult.Close();
                                                            }

                                                            // Default Role_Right Insert Method
                                                            InsertRoleRights1(UserMAXID, orgId, instituteId);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (IOException ioEx)
                                    {
                                        // This per-row handler shows the same file-in-use warning
                                        // as the outer ones and then lets the loop continue with
                                        // the next line.
                                        MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ioEx.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    catch (Exception ex)
                                    {
                                        // The full exception text is logged, together with this
                                        // method's name and the line number reported by
                                        // GetCurrentLineNumber.
                                        string methodName = MethodBase.GetCurrentMethod().Name;
                                        int errorLineNo = GetCurrentLineNumber();
                                        LogError("An Error Occurred: " + ex, methodName, FormName, errorLineNo);
                                    }
                                }
                            }

                            // Prepare and show the alert only once at the end
                            StringBuilder alertMessage = new StringBuilder();
                            alertMessage.AppendLine("Import completed.");
                            alertMessage.AppendLine($"Users Imported: {insertedUserCount}");

                            if (missingValueCount > 0)
                            {
                                alertMessage.AppendLine($"\nInvalid Entries (null or empty): {missingValueCount}");
                                alertMessage.AppendLine("Missing Values Lines: " + string.Join(", ", missingValueLines));
                            }

                            // The emails are listed in the order they were met, next to their line
                            // numbers, so the two lists line up entry by entry.
                            if (existUserCount > 0)
                            {
                                alertMessage.AppendLine($"\nAlready Exist Users: {existUserCount}");
                                alertMessage.AppendLine("Already Exist User Emails: " + string.Join(", ", ExistUserName));
                                alertMessage.AppendLine("Lines with Already Exist Users: " + string.Join(", ", existUserLines));
                            }

                            if (nonExistingCounryStateCityCount > 0)
                            {
                                alertMessage.AppendLine($"\nNon-Existing Country/State/City Entries: {nonExistingCounryStateCityCount}");
                                alertMessage.AppendLine("Non-Existing Names: " + string.Join(", ", nonExistingCounryStateCity));
                                alertMessage.AppendLine("Lines with Non-Existing Country/State/City: " + string.Join(", ", nonExistingCounryStateCityLines));
                            }

                            // Institute names are listed as written in the file, after trimming,
                            // not as they are stored in Institute_Master.
                            if (invalidInstituteCount > 0)
                            {
                                alertMessage.AppendLine($"\nInvalid Institutes: {invalidInstituteCount}");
                                alertMessage.AppendLine("Invalid Institute Names: " + string.Join(", ", invalidInstituteName));
                                alertMessage.AppendLine("Lines with Invalid Institutes: " + string.Join(", ", invalidInstituteLines));
                            }

                            // The import is recorded in the activity log only when the dialog
                            // returns OK.
                            DialogResult result = MessageBox.Show(alertMessage.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (result == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Import", "User Master - Users", UserIDLogin);
                            }

                            // The panel is reset and the grid reloaded so the new users show up. A
                            // header-check failure returns earlier and skips this refresh.
                            ClearUserPanel();
                            LoadUserData();
                        }
                    }
                    catch (IOException ioEx)
                    {
                        // This handler covers failures opening or reading the file, which lie
                        // outside the per-row try.
                        MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ioEx.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        // This general handler also catches the exception raised when the file has
                        // no header line.
                        string methodName = MethodBase.GetCurrentMethod().Name;
                        int errorLineNo = GetCurrentLineNumber();
                        LogError("An Error Occurred: " + ex, methodName, FormName, errorLineNo);
                    }
                }
            }
            catch (IOException ioEx)
            {
                // These outer handlers catch anything thrown while creating or showing the file
                // dialog.
                MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ioEx.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLineNo = GetCurrentLineNumber();
                LogError("An Error Occurred: " + ex, methodName, FormName, errorLineNo);
            }
        }
        /// <summary>
        /// Closing the user panel also removes the overlay shown behind it.
        /// </summary>
        private void btnCloseUser1_Click(object sender, EventArgs e)
        {
            panelUser.Visible = false;
            HideOverlay();
        }
        /// <summary>
        /// The hover colours mark the close button in red with white text until the mouse leaves.
        /// </summary>
        private void btnCloseUser1_MouseHover(object sender, EventArgs e)
        {
            btnCloseUser1.BackColor = Color.Red;
            btnCloseUser1.ForeColor = Color.White;
        }
        private void btnCloseUser1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving restores the button's resting colours, so these values must match the
            // colours it was given at design time.
            btnCloseUser1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseUser1.ForeColor = Color.Black;
        }
        /// <summary>
        /// This works the same way as the user panel's close button, but for the role-right panel.
        /// </summary>
        private void btnCloseRoleRight1_Click(object sender, EventArgs e)
        {
            panelRoleRight.Visible = false;
            HideOverlay();
        }
        private void btnCloseRoleRight1_MouseHover(object sender, EventArgs e)
        {
            btnCloseRoleRight1.BackColor = Color.Red;
            btnCloseRoleRight1.ForeColor = Color.White;
        }
        private void btnCloseRoleRight1_MouseLeave(object sender, EventArgs e)
        {
            btnCloseRoleRight1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseRoleRight1.ForeColor = Color.Black;
        }
        /// <summary>
        /// Filters the user grid down to rows whose IsVerified text is exactly "Not Verified" and
        /// highlights them.
        /// </summary>
        private void btnNotVerifiedUser_Click(object sender, EventArgs e)
        {
            // Clone copies only the column schema, which gives an empty table of the same shape to
            // receive the matching rows.
            DataTable uncheckedUsers = ((DataTable)dgvUsers.DataSource).Clone();
            foreach (DataRow row in ((DataTable)dgvUsers.DataSource).Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = uncheckedUsers.NewRow();
                    // The values are copied through ItemArray because a DataRow that belongs to
                    // one table cannot be added to another.
                    newRow.ItemArray = row.ItemArray;
                    uncheckedUsers.Rows.Add(newRow);
                }
            }
            // After the grid is rebound, the full table is no longer its source, so a second click
            // filters the already-filtered rows.
            dgvUsers.DataSource = uncheckedUsers;
            foreach (DataGridViewRow row in dgvUsers.Rows)
            {
                // Every row left in the grid is "Not Verified", so each one is painted red. The
                // comparison needs an IsVerified column in the grid.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }
        /// <summary>
        /// This mirrors btnNotVerifiedUser_Click for the role-right grid, with the same schema
        /// clone, row copy, rebind and red highlight.
        /// </summary>
        private void btnNotVaerifiedRR_Click(object sender, EventArgs e)
        {
            DataTable uncheckedRoleRight = ((DataTable)dgvRoleRight.DataSource).Clone();
            foreach (DataRow row in ((DataTable)dgvRoleRight.DataSource).Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = uncheckedRoleRight.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    uncheckedRoleRight.Rows.Add(newRow);
                }
            }
            dgvRoleRight.DataSource = uncheckedRoleRight;
            foreach (DataGridViewRow row in dgvRoleRight.Rows)
            {
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Reloads the role-right grid for the newly selected user and rebuilds its columns from
        /// scratch.
        /// </summary>
        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbUser.SelectedValue != null)
                {
                    // A selected value that is not numeric makes the conversion throw, and the
                    // catch below logs it.
                    int selectedUserId = Convert.ToInt32(cmbUser.SelectedValue);

                    // Pura user ka Role_Right Data load karegai
                    string query = @"SELECT Form_Names, View_Right, Create_Right, Update_Right, Delete_Right 
                             FROM RoleRight_Master 
                             WHERE UserId = @UserId 
                             AND DeleteStatus = 0";

                    DbCommand cmd = this._dbManager.CreateCommand(query, connection);
                    AddParameter(cmd, "@UserId", selectedUserId);

                    DbDataAdapter dataAdapter = this._dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    // DbDataAdapter.Fill opens the connection itself if it is closed, and leaves
                    // it in the state it found it.
                    dataAdapter.Fill(dt);

                    // Load the full data into DataGridView
                    dgvShowRoleRightsForm.Columns.Clear();
                    // Clearing the columns first keeps repeated selections from stacking up
                    // copies. With auto-generation off, only the five columns defined below
                    // appear, each bound by DataPropertyName.
                    dgvShowRoleRightsForm.AutoGenerateColumns = false;
                    dgvShowRoleRightsForm.AllowUserToAddRows = false;

                    // Add Columns
                    dgvShowRoleRightsForm.Columns.Add(new DataGridViewTextBoxColumn()
                    {
                        DataPropertyName = "Form_Names",
                        HeaderText = "Form Names",
                        Width = 400,
                        ReadOnly = true
                    });

                    // The checkbox columns land at indexes 1 to 4 in the order View, Create,
                    // Update, Delete. The administrator checkbox and the select/deselect buttons
                    // write cells at these indexes, so the order here must not change.
                    dgvShowRoleRightsForm.Columns.Add(new DataGridViewCheckBoxColumn()
                    {
                        DataPropertyName = "View_Right",
                        HeaderText = "View Rights",
                        Width = 200
                    });

                    dgvShowRoleRightsForm.Columns.Add(new DataGridViewCheckBoxColumn()
                    {
                        DataPropertyName = "Create_Right",
                        HeaderText = "Create Rights",
                        Width = 200
                    });

                    dgvShowRoleRightsForm.Columns.Add(new DataGridViewCheckBoxColumn()
                    {
                        DataPropertyName = "Update_Right",
                        HeaderText = "Update Rights",
                        Width = 200
                    });

                    dgvShowRoleRightsForm.Columns.Add(new DataGridViewCheckBoxColumn()
                    {
                        DataPropertyName = "Delete_Right",
                        HeaderText = "Delete Rights",
                        Width = 200
                    });

                    // A user with no role-right rows gets a null source and an empty grid, and
                    // then the select and deselect loops have nothing to visit.
                    dgvShowRoleRightsForm.DataSource = dt.Rows.Count > 0 ? dt : null;
                    SetDataGridViewStyle(dgvShowRoleRightsForm);
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int errorLineNo = GetCurrentLineNumber();
                // Only the exception message is logged here, unlike the import, which logs the
                // full exception text.
                LogError(ex.Message, methodName, FormName, errorLineNo);
            }
        }

        private void dgvShowRoleRightsForm_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) and clicks on the Form Names column are ignored, so
            // only checkbox cells change colour.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgvShowRoleRightsForm.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                var checkBoxCell = dgvShowRoleRightsForm.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;

                if (checkBoxCell != null)
                {
                    // Converted, not cast: outside edit mode Mono hands back the bound 0/1 (Int64) here, not a bool.
                    bool isChecked = Convert.ToBoolean(checkBoxCell.EditedFormattedValue ?? false);

                    // The colour follows the value pending from the click rather than the
                    // committed one: light green when checked, white when not.
                    if (isChecked)
                    {
                        dgvShowRoleRightsForm.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        dgvShowRoleRightsForm.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// Ticks or clears all four rights on every role-right row to match the administrator
        /// checkbox.
        /// </summary>
        private void chkAdministrator_CheckedChanged(object sender, EventArgs e)
        {
            // While the label reads "Update Existing User", the checkbox changes without touching
            // the grid.
            if (lblTaskUser.Text != "Update Existing User")
            {
                // Three cases count as no user chosen: no index, a null value, or the "--Select--"
                // placeholder.
                if (cmbUser.SelectedIndex == -1 || cmbUser.SelectedValue == null || cmbUser.SelectedValue.ToString() == "--Select--")
                {
                    MessageBox.Show("Please select the user.", "Select User", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The box is unticked again so that it never stays checked while no user is
                    // selected.
                    chkAdministrator.Checked = false;
                    return;
                }

                foreach (DataGridViewRow row in dgvShowRoleRightsForm.Rows)
                {
                    bool isChecked = chkAdministrator.Checked;

                    // The same value is written to every row. The indexes depend on the column
                    // layout built in cmbUser_SelectedIndexChanged.
                    row.Cells[1].Value = isChecked; // View Right
                    row.Cells[2].Value = isChecked; // Create Right
                    row.Cells[3].Value = isChecked; // Update Right
                    row.Cells[4].Value = isChecked; // Delete Right

                    for (int col = 1; col <= 4; col++)
                    {
                        // The colours match the ones the cell-click handler uses, so toggled cells
                        // look the same as clicked ones.
                        row.Cells[col].Style.BackColor = isChecked ? Color.LightGreen : Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// Sets all four rights on every grid row and colours them green. Unlike the administrator
        /// checkbox, it does not require a selected user.
        /// </summary>
        private void btnSelectall_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvShowRoleRightsForm.Rows)
            {
                for (int col = 1; col <= 4; col++) // Loop through View, Create, Update, Delete columns
                {
                    row.Cells[col].Value = true;
                    row.Cells[col].Style.BackColor = Color.LightGreen; // Change background color
                }
            }
        }
        /// <summary>
        /// Clears all four rights on every row and resets the cells to white, the reverse of
        /// select-all.
        /// </summary>
        private void btnDeselectall_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvShowRoleRightsForm.Rows)
            {
                for (int col = 1; col <= 4; col++) // Loop through View, Create, Update, Delete columns
                {
                    row.Cells[col].Value = false;
                    row.Cells[col].Style.BackColor = Color.White; // Change background color
                }
            }
        }

        /// <summary>
        /// The designer components are disposed only on the disposing path. DisposeResources runs
        /// on both paths, before the base form releases its own handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }
    }
}
