/*
 * Bulk-loads designations and roles from CSV files into the institute hierarchy, and handles the
 * close buttons and not-verified filters of the form's panels and grids. Each import checks the
 * Create right and asks for a file. It then validates the header row against a fixed column set
 * and walks the data rows, turning institute, department and (for roles) designation names into
 * ids through parameterised lookups before inserting one row per valid line. Rows that fail a
 * check are counted and listed by line number, and a summary dialog, an activity-log entry and a
 * grid reload follow. The close handlers hide a panel and its overlay, and the not-verified
 * handlers rebind a grid to a filtered copy of its current table.
 */
#region DLL
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
#endregion

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        #region BULK UPLOAD
        /// <summary>
        /// Imports designations: each accepted row becomes one Inst_Designation_Master record
        /// linked to the ids of an existing institute and department. Rows are written one at a
        /// time as they are read, so rows before a skipped or failing row are already stored when
        /// it is reached.
        /// </summary>
        private void btnImpDesg_Click(object sender, EventArgs e)
        {
            // The Create right gates importing because the import adds records; without it the
            // method stops before any file dialog opens.
            bool canImport = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!canImport)
            {
                MessageBox.Show("You do not have permission to import data from the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The filter limits the listed files to the .csv extension; the chosen path is read as
            // plain text below.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "CSV files (*.csv)|*.csv",
                Title = "Select a CSV File"
            };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return; // User canceled the dialog
            }
            try
            {
                string filePath = openFileDialog.FileName;
                int importedCount = 0;
                // Per-reason tallies. nullLines and nullOrEmptyCount track short or blank rows,
                // and the institute pair and department pair record names and line numbers that
                // found no active match. Each list grows in step with its counter, so the counts
                // in the summary equal the number of listed entries.
                int instwarn = 0;
                int deptwarn = 0;
                int nullOrEmptyCount = 0;
                List<int> nullLines = new List<int>();
                var nonExistingInstitutes = new List<string>();
                var nonExistingLineNumbers = new List<int>();
                var nonExistingDepartments = new List<string>();
                var nonExistingDept = new List<int>();

                // On an empty file the first ReadLine returns null and the Split on it throws,
                // which lands in the general catch at the end and is logged. The reader is
                // disposed before the summary is built, so the file is released while the dialog
                // is open.
                using (var reader = new StreamReader(filePath))
                {
                    // Read the header and trim spaces
                    var headers = reader.ReadLine().Split(',');
                    var duplicateColumnNames = new List<string>();
                    var uniqueColumnNames = new List<string>();
                    var missingColumnNames = new List<string>();
                    var extraColumnNames = new List<string>();
                    var blankColumnNames = new List<string>();

                    // Trim spaces from header columns
                    for (int i = 0; i < headers.Length; i++)
                    {
                        // Trimming lets ' Institute Name ' match the required name; this same
                        // trimmed array is searched later with Array.IndexOf to find each column
                        // in the data rows.
                        headers[i] = headers[i].Trim();
                    }

                    // Check for blank columns
                    for (int i = 0; i < headers.Length; i++)
                    {
                        if (string.IsNullOrEmpty(headers[i]))
                        {
                            // Positions are reported 1-based, so a header of 'A,,B' is reported as
                            // Column 2.
                            blankColumnNames.Add($"Column {i + 1}");
                        }
                    }

                    // Check for duplicate column names
                    foreach (var header in headers)
                    {
                        // List.Contains uses the default string comparison, which is exact and
                        // case-sensitive, so 'institute name' and 'Institute Name' are not counted
                        // as duplicates of each other.
                        if (uniqueColumnNames.Contains(header))
                        {
                            duplicateColumnNames.Add(header);
                        }
                        else
                        {
                            uniqueColumnNames.Add(header);
                        }
                    }

                    // Define the required headers for Designation
                    var requiredHeaders = new[] { "Institute Name", "Department Name", "Designation Name" };
                    bool hasAllRequiredHeaders = true;

                    // Check for missing column names
                    foreach (var requiredHeader in requiredHeaders)
                    {
                        // A required name must appear exactly, including case, after trimming;
                        // 'institute name' counts as missing here and as extra below.
                        if (!headers.Contains(requiredHeader))
                        {
                            hasAllRequiredHeaders = false;
                            missingColumnNames.Add(requiredHeader);
                        }
                    }

                    // Check for extra column names
                    foreach (var header in headers)
                    {
                        // Any header outside the three required names is extra, and a blank header
                        // lands here too as an empty entry. Because extras reject the file, an
                        // accepted header holds exactly the three required names, in any order.
                        if (!requiredHeaders.Contains(header))
                        {
                            extraColumnNames.Add(header);
                        }
                    }

                    // If there are duplicate column names, missing column names, or extra column names, show a message box and stop validation
                    if (duplicateColumnNames.Count > 0 || !hasAllRequiredHeaders || extraColumnNames.Count > 0 || blankColumnNames.Count > 0)
                    {
                        // All header problems are gathered into one message so the user sees every
                        // issue at once; showing it ends the method before any data row is read or
                        // any record written.
                        string errorMessage = "";
                        if (duplicateColumnNames.Count > 0)
                        {
                            errorMessage += "Duplicate column names found: " + string.Join(", ", duplicateColumnNames) + "\n\n";
                        }
                        if (missingColumnNames.Count > 0)
                        {
                            errorMessage += "The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumnNames) + "\n\n";
                        }
                        if (extraColumnNames.Count > 0)
                        {
                            errorMessage += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumnNames) + "\n\n";
                        }
                        if (blankColumnNames.Count > 0)
                        {
                            errorMessage += "The following columns are blank and will be ignored:\n" + string.Join(", ", blankColumnNames);
                        }
                        MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Read and process data
                    int lineNumber = 1;

                    while (!reader.EndOfStream)
                    {
                        lineNumber++;
                        string line = reader.ReadLine();
                        // Each physical line is parsed on its own by TextFieldParser, so a quoted
                        // field containing a comma is read as one value; the header above was
                        // split on every comma instead.
                        using (var fieldReader = new TextFieldParser(new StringReader(line)))
                        {
                            fieldReader.TextFieldType = FieldType.Delimited;
                            fieldReader.SetDelimiters(",");
                            string[] fields = fieldReader.ReadFields();

                            // A line with no parsed fields, or fewer than three, is invalid. The
                            // guard keeps the IndexOf lookups below in range, since each column
                            // index is 0 to 2. Extra trailing fields are accepted and ignored.
                            if (fields == null || fields.Length < 3)
                            {
                                // If the number of fields is less than expected (3)
                                nullLines.Add(lineNumber);
                                nullOrEmptyCount++;
                            }
                            else
                            {
                                // Columns are found by header name, so the CSV may list them in
                                // any order. Example: header 'Designation Name,Institute
                                // Name,Department Name' takes instName from fields[1] and desName
                                // from fields[0].
                                string instName = fields[Array.IndexOf(headers, "Institute Name")].Trim(); // Institute Name
                                string depName = fields[Array.IndexOf(headers, "Department Name")].Trim(); // Department Name
                                string desName = fields[Array.IndexOf(headers, "Designation Name")].Trim(); // Designation Name

                                // A value of only spaces trims to empty and is rejected along with
                                // real blanks; the line number is recorded once even if several
                                // fields are blank.
                                if (string.IsNullOrEmpty(instName) || string.IsNullOrEmpty(depName) || string.IsNullOrEmpty(desName))
                                {
                                    // If any required field is null or empty
                                    nullLines.Add(lineNumber);
                                    nullOrEmptyCount++;
                                    continue;
                                }
                                try
                                {
                                    // DbConnecton runs for every data row before its queries; the
                                    // commands below all use the shared connection field.
                                    DbConnecton();
                                    // Check if instName exists
                                    string queryInst = @"SELECT Inid FROM Institute_Master 
                                                                WHERE LOWER (Name) = LOWER(@InstituteName)
                                                                AND DeleteStatus = 0";
                                    // The institute is matched case-insensitively, with LOWER on
                                    // both sides, and only among rows with DeleteStatus 0;
                                    // ExecuteScalar returns null when no row matches.
                                    using (DbCommand instcmd = _dbManager.CreateCommand(queryInst, connection))
                                    {

                                        // Add the parameter
                                        AddParameter(instcmd, "@InstituteName", instName);

                                        object result = instcmd.ExecuteScalar();
                                        // An unknown institute skips the row. The continue inside
                                        // the try still leaves each using block, disposing the
                                        // command, and moves on to the next line.
                                        if (result == null)
                                        {
                                            nonExistingInstitutes.Add(instName ?? "");
                                            nonExistingLineNumbers.Add(lineNumber);
                                            instwarn++;
                                            continue;
                                        }

                                        // Convert.ToInt32 turns the scalar into the institute id
                                        // used to scope the department lookup and stored with the
                                        // new record.
                                        int instId = Convert.ToInt32(result);
                                        // Check if depName exists
                                        string queryDept = @"SELECT DPid FROM Inst_Department_Master 
                                                                WHERE LOWER (DPName) = LOWER(@DepartmentName)
                                                                AND InstId = @InstId AND DeleteStatus = 0";
                                        // The department must belong to the resolved institute, so
                                        // a name that exists only under another institute is
                                        // reported as not existing.
                                        using (DbCommand deptcmd = _dbManager.CreateCommand(queryDept, connection))
                                        {
                                            AddParameter(deptcmd, "@DepartmentName", depName);
                                            AddParameter(deptcmd, "@InstId", instId);

                                            object result1 = deptcmd.ExecuteScalar();
                                            // As with institutes, the name and line number go into
                                            // parallel lists, so the nth name pairs with the nth
                                            // line in the summary.
                                            if (result1 == null)
                                            {
                                                nonExistingDepartments.Add(depName ?? "");
                                                nonExistingDept.Add(lineNumber);
                                                deptwarn++;
                                                continue;
                                            }

                                            int deptId = Convert.ToInt32(result1);

                                            // Insert into Designation_Master
                                            string insertDesignationQuery = @"INSERT INTO Inst_Designation_Master (DName, InstId, DeptId, Createdby, 
                                                                                                        CreatedDate, Created_IP_Last, OrganizationId,CRC)
                                                                                                VALUES (@DesName, @InstId, @DeptId, @Cby, 
                                                                                                        @Created, @Created_IP_Last, @OrgId,@CRC)";
                                            // The insert command is created first but runs only
                                            // after the organisation lookup inside it supplies
                                            // @OrgId.
                                            using (DbCommand insertcommand = _dbManager.CreateCommand(insertDesignationQuery, connection))
                                            {
                                                string orgIdQuery = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                                                using (DbCommand orgIdCommand = _dbManager.CreateCommand(orgIdQuery, connection))
                                                {
                                                    AddParameter(orgIdCommand, "@Inid", instId);
                                                    object orgIdResult = orgIdCommand.ExecuteScalar();
                                                    // When no institute row comes back, orgId falls to
                                                    // 0, which is then stored and hashed like any other
                                                    // value.
                                                    int orgId = orgIdResult != null ? Convert.ToInt32(orgIdResult) : 0;
                                                    string data1 = desName;
                                                    string data2 = deptId.ToString();
                                                    string data3 = orgId.ToString();
                                                    string data4 = LogUserId;
                                                    // The timestamp text is produced once and used both
                                                    // as @Created and in the CRC list, so the stored
                                                    // date and its hashed form come from the same
                                                    // string.
                                                    string data5 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                    string data6 = "";
                                                    string data7 = "";
                                                    string data8 = "";
                                                    // Each value passes separately through
                                                    // CrcUtility.CalculateCRC. The parts go in this
                                                    // order: designation name, deptId, instId, user id,
                                                    // timestamp, orgId, IP address, then the three empty
                                                    // data slots. This order differs from the numbering
                                                    // of the data variables.
                                                    string encryptedValue1 = CrcUtility.CalculateCRC(data1);
                                                    string encryptedValue2 = CrcUtility.CalculateCRC(data2);
                                                    string encryptedValue3 = CrcUtility.CalculateCRC(instId.ToString());
                                                    string encryptedValue4 = CrcUtility.CalculateCRC(data4);
                                                    string encryptedValue5 = CrcUtility.CalculateCRC(data5);
                                                    string encryptedValue6 = CrcUtility.CalculateCRC(data3);
                                                    string encryptedValue7 = CrcUtility.CalculateCRC(ipAddress);
                                                    string encryptedValue8 = CrcUtility.CalculateCRC(data6);
                                                    string encryptedValue9 = CrcUtility.CalculateCRC(data7);
                                                    string encryptedValue10 = CrcUtility.CalculateCRC(data8);
                                                    // The ten parts are joined with commas into one
                                                    // string for the CRC column; reordering any argument
                                                    // changes the stored value for the same row.
                                                    string combinedEncryptedValue = string.Join ("," ,
                                                        encryptedValue1, encryptedValue2, encryptedValue3,
                                                        encryptedValue4, encryptedValue5, encryptedValue6,
                                                        encryptedValue7,encryptedValue8, encryptedValue9,encryptedValue10
                                                        );
                                                    // Add parameters to the command
                                                    AddParameter(insertcommand, "@DesName", desName);
                                                    // These parameter values are the same ones fed into
                                                    // the CRC list above, so the stored row and its CRC
                                                    // describe the same data.
                                                    AddParameter(insertcommand, "@InstId", instId);
                                                    AddParameter(insertcommand, "@DeptId", deptId);
                                                    AddParameter(insertcommand, "@Cby", LogUserId);
                                                    AddParameter(insertcommand, "@Created", data5);
                                                    AddParameter(insertcommand, "@Created_IP_Last", ipAddress);
                                                    AddParameter(insertcommand, "@OrgId", orgId);
                                                    AddParameter(insertcommand, "@CRC", combinedEncryptedValue);

                                                    insertcommand.ExecuteNonQuery();
                                                    // Counted only after ExecuteNonQuery returns; an
                                                    // exception from the insert skips this increment.
                                                    importedCount++;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failing row is logged and the loop continues with the next
                                    // line, so one bad row does not end the import; such a row is
                                    // in none of the summary lists and only shows as a lower
                                    // imported count.
                                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                                    int lineNnumber = GetCurrentLineNumber();
                                    LogError("An Error Occurred: " + ex, methodName, FormName, lineNnumber);
                                }
                            }
                        }
                    }
                }
                // Prepare and show the summary message
                var importSummary = new StringBuilder();
                // The summary appears even when nothing was imported; each reason section is added
                // only when its counter is above zero.
                importSummary.AppendLine("Import completed.");
                importSummary.AppendLine($"Designations Imported: {importedCount}");

                if (nullOrEmptyCount > 0)
                {
                    importSummary.AppendLine($"\nInvalid Entries (null or empty): {nullOrEmptyCount}");
                    // Line numbers are joined with ', ', for example 'Missing Values Lines: 3, 7'.
                    importSummary.AppendLine("Missing Values Lines: " + string.Join(", ", nullLines));
                }

                if (instwarn > 0)
                {
                    importSummary.AppendLine($"\nLines skipped due to Non-Existing institute: {instwarn}");
                    // Names and their lines are printed as two separate lists; the third name
                    // belongs to the third line number.
                    importSummary.AppendLine("Not-Existing Institutes: " + string.Join(", ", nonExistingInstitutes));
                    importSummary.AppendLine("Lines with Not-Existing Institutes: " + string.Join(", ", nonExistingLineNumbers));
                }

                if (deptwarn > 0)
                {
                    importSummary.AppendLine($"\nLines skipped due to Non-Existing department: {deptwarn}");
                    importSummary.AppendLine("Not-Existing Departments: " + string.Join(", ", nonExistingDepartments));
                    importSummary.AppendLine("Lines with Not-Existing Departments: " + string.Join(", ", nonExistingDept));
                }

                // The activity entry is written only when the dialog returns OK.
                DialogResult dr = MessageBox.Show(importSummary.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (dr == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Import", "Institute Master(Designation)", LogUserId);
                }
                // GetDesignation reloads the designation grid so the new records appear; it runs
                // after every completed pass, including one that inserted nothing.
                GetDesignation();  // Refresh the DataGridView
            }
            catch (IOException ex)
            {
                // Every IOException raised while opening or reading the file arrives here and
                // shows this same text, whatever its cause.
                MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Other exceptions, such as the null header of an empty file, are passed to
                // LogError; no summary or grid reload follows in that case.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNnumber = GetCurrentLineNumber();
                LogError("An Error Occurred: " + ex, methodName, FormName, lineNnumber);
            }
        }

        /// <summary>
        /// Imports roles: each accepted row becomes one Inst_Role_Master record tied to an existing
        /// institute, department and designation. These are resolved in that order, each lookup
        /// narrowed by the ids found before it.
        /// </summary>
        private void btnImpRole_Click(object sender, EventArgs e)
        {
            // Same Create check and denial message as the designation import.
            bool canImport = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!canImport)
            {
                MessageBox.Show("You do not have permission to import data from the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "CSV files (*.csv)|*.csv",
                Title = "Select a CSV File"
            };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return; // User canceled the dialog
            }

            try
            {
                string filePath = openFileDialog.FileName;
                // One skip counter per lookup level, each paired with a list of ready-made
                // messages that already carry the line number, unlike the parallel name and line
                // lists of the designation import.
                int importedCount = 0;
                int instwarn = 0;
                int deptwarn = 0;
                int desgwarn = 0;
                int nullOrEmptyCount = 0;
                List<int> nullLines = new List<int>();
                var missingInstitutes = new List<string>();
                var missingDepartments = new List<string>();
                var missingDesignations = new List<string>();

                // Header validation below follows the designation import step for step, with Role
                // Name as a fourth required column.
                using (var reader = new StreamReader(filePath))
                {
                    // Read the header and trim spaces
                    var headers = reader.ReadLine().Split(',');
                    var duplicateColumnNames = new List<string>();
                    var uniqueColumnNames = new List<string>();
                    var missingColumnNames = new List<string>();
                    var extraColumnNames = new List<string>();
                    var blankColumnNames = new List<string>();

                    // Trim spaces from header columns
                    for (int i = 0; i < headers.Length; i++)
                    {
                        // The trimmed header array is later searched by name to find each of the
                        // four columns in a data row.
                        headers[i] = headers[i].Trim();
                    }

                    // Check for blank columns
                    for (int i = 0; i < headers.Length; i++)
                    {
                        if (string.IsNullOrEmpty(headers[i]))
                        {
                            // Positions are 1-based, so the third header left empty is reported as
                            // Column 3.
                            blankColumnNames.Add($"Column {i + 1}");
                        }
                    }

                    // Check for duplicate column names
                    foreach (var header in headers)
                    {
                        // The comparison is exact and case-sensitive, so only identical trimmed
                        // names count as duplicates.
                        if (uniqueColumnNames.Contains(header))
                        {
                            duplicateColumnNames.Add(header);
                        }
                        else
                        {
                            uniqueColumnNames.Add(header);
                        }
                    }

                    // Define the required headers for role
                    var requiredHeaders = new[] { "Institute Name", "Department Name", "Designation Name", "Role Name" };
                    bool hasAllRequiredHeaders = true;

                    // Check for missing column names
                    foreach (var requiredHeader in requiredHeaders)
                    {
                        // Names must match exactly after trimming, including case.
                        if (!headers.Contains(requiredHeader))
                        {
                            hasAllRequiredHeaders = false;
                            missingColumnNames.Add(requiredHeader);
                        }
                    }

                    // Check for extra column names
                    foreach (var header in headers)
                    {
                        if (!requiredHeaders.Contains(header))
                        {
                            // Any column beyond the four required names rejects the file, so an
                            // accepted header holds exactly these four in some order.
                            extraColumnNames.Add(header);
                        }
                    }

                    // If there are duplicate column names, missing column names, or extra column names, show a message box and stop validation
                    if (duplicateColumnNames.Count > 0 || !hasAllRequiredHeaders || extraColumnNames.Count > 0 || blankColumnNames.Count > 0)
                    {
                        // Every header problem is collected before the single warning, and showing
                        // it stops the import before any row is read.
                        string errorMessage = "";
                        if (duplicateColumnNames.Count > 0)
                        {
                            errorMessage += "Duplicate column names found: " + string.Join(", ", duplicateColumnNames) + "\n\n";
                        }
                        if (missingColumnNames.Count > 0)
                        {
                            errorMessage += "The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumnNames) + "\n\n";
                        }
                        if (extraColumnNames.Count > 0)
                        {
                            errorMessage += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumnNames) + "\n\n";
                        }
                        if (blankColumnNames.Count > 0)
                        {
                            errorMessage += "The following columns are blank and will be ignored:\n" + string.Join(", ", blankColumnNames);
                        }
                        MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Read and process data
                    int lineNumber = 1;

                    while (!reader.EndOfStream)
                    {
                        // Here the line is read before lineNumber is raised; the numbering still
                        // gives 2 for the first data row.
                        string line = reader.ReadLine();
                        lineNumber++;
                        using (var fieldReader = new TextFieldParser(new StringReader(line)))
                        {
                            fieldReader.TextFieldType = FieldType.Delimited;
                            fieldReader.SetDelimiters(",");
                            string[] fields = fieldReader.ReadFields();

                            // No fields, or fewer than four, mark the line invalid; the guard
                            // keeps the four IndexOf lookups, each 0 to 3, in range. Extra
                            // trailing fields are ignored.
                            if (fields == null || fields.Length < 4)
                            {
                                nullLines.Add(lineNumber);
                                nullOrEmptyCount++;
                                continue;
                            }

                            // Columns are found by header name; with header 'Role Name,Designation
                            // Name,Department Name,Institute Name', rName comes from fields[0] and
                            // instName from fields[3].
                            string instName = fields[Array.IndexOf(headers, "Institute Name")].Trim(); // Institute Name
                            string depName = fields[Array.IndexOf(headers, "Department Name")].Trim(); // Department Name
                            string desName = fields[Array.IndexOf(headers, "Designation Name")].Trim(); // Designation Name
                            string rName = fields[Array.IndexOf(headers, "Role Name")].Trim(); // Role Name

                            // All four values must be non-blank after trimming; the line is
                            // recorded once however many are blank.
                            if (string.IsNullOrEmpty(instName) || string.IsNullOrEmpty(depName) || string.IsNullOrEmpty(desName) || string.IsNullOrEmpty(rName))
                            {
                                nullLines.Add(lineNumber);
                                nullOrEmptyCount++;
                                continue;
                            }

                                // Unlike the designation import, the catch of this try returns
                                // from the method, so an exception on any row stops the whole
                                // import. No summary, activity entry or grid reload follows, and
                                // rows inserted earlier stay written.
                                try
                                {
                                    DbConnecton();
                                        // Check if instName exists
                                        string queryInst = @"SELECT Inid FROM Institute_Master 
                                                                WHERE LOWER (Name) = LOWER(@InstituteName)
                                                                AND DeleteStatus = 0";
                                    // Institute match is case-insensitive and limited to rows with
                                    // DeleteStatus 0; ExecuteScalar gives null when none match.
                                    using (DbCommand cmd = _dbManager.CreateCommand(queryInst, connection))
                                    {
                                            AddParameter(cmd, "@InstituteName", instName);
                                            
                                        object result = cmd.ExecuteScalar();
                                        if (result == null)
                                        {
                                            missingInstitutes.Add($"Line {lineNumber}: Institute '{instName}' does not exist");
                                            instwarn++;
                                            continue;
                                        }

                                        int instId = Convert.ToInt32(result);

                                        // Check if depName exists
                                        string queryDept = @"SELECT DPid FROM Inst_Department_Master
                                                                WHERE LOWER (DPName) = LOWER(@DepartmentName)
                                                                AND InstId = @InstId 
                                                                AND DeleteStatus = 0";
                                        // The department must sit under the resolved institute, so
                                        // a name found only under another institute counts as
                                        // missing.
                                        using (var deptCmd = _dbManager.CreateCommand(queryDept, connection))
                                        {
                                            AddParameter(deptCmd, "@DepartmentName", depName);
                                            AddParameter(deptCmd, "@InstId", instId);
                                            
                                            object deptResult = deptCmd.ExecuteScalar();
                                            if (deptResult == null)
                                            {
                                                // The message names the institute too, so the user
                                                // can tell which scope the department was searched
                                                // in.
                                                missingDepartments.Add($"Line {lineNumber}: Department '{depName}' in institute '{instName}' does not exist");
                                                deptwarn++;
                                                continue;
                                            }

                                            int deptId = Convert.ToInt32(deptResult);
                                            // Check if desName exists
                                            string queryDesg = @"SELECT Did FROM Inst_Designation_Master 
                                                                        WHERE LOWER (DName) = LOWER(@DesignationName)
                                                                        AND InstId = @InstId 
                                                                        AND DeptId = @DeptId 
                                                                        AND DeleteStatus = 0";
                                            // The designation must belong to both the resolved
                                            // institute and the resolved department; DeleteStatus
                                            // 0 excludes removed designations.
                                            using (var desgCmd = _dbManager.CreateCommand(queryDesg, connection))
                                            {
                                                AddParameter(desgCmd, "@DesignationName", desName);
                                                AddParameter(desgCmd, "@InstId", instId);
                                                AddParameter(desgCmd, "@DeptId", deptId);
                                                
                                                object desgResult = desgCmd.ExecuteScalar();
                                                if (desgResult == null)
                                                {
                                                    missingDesignations.Add($"Line {lineNumber}: Designation '{desName}' in department '{depName}' of institute '{instName}' does not exist");
                                                    desgwarn++;
                                                    continue;
                                                }

                                                int desgId = Convert.ToInt32(desgResult);

                                                // Insert into Role_Master
                                                string insertQuery = @"INSERT INTO Inst_Role_Master (RName, InstId, DeptId, DesgId, Createdby,
                                                                                                     CreatedDate,Created_IP_Last, OrganizationId,CRC)
                                                                                             VALUES (@RoleName, @InstId, @DeptId, @DesId, @Cby, @Created, 
                                                                                                     @Created_IP_Last, @OrgId,@CRC)";
                                                // The insert command is created first but runs only
                                                // after the nested organisation lookup supplies
                                                // @OrgId.
                                                using (var insertCmd = _dbManager.CreateCommand(insertQuery, connection))
                                                {
                                                    string orgIdQuery = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                                                    using (var orgIdCmd = _dbManager.CreateCommand(orgIdQuery, connection))
                                                    {
                                                        AddParameter(orgIdCmd, "@Inid", instId);

                                                        object orgIdResult = orgIdCmd.ExecuteScalar();
                                                        // No matching institute row yields orgId 0, which is
                                                        // stored and hashed like any other value.
                                                        int orgId = orgIdResult != null ? Convert.ToInt32(orgIdResult) : 0;
                                                        string data1 = rName;
                                                        string data2 = deptId.ToString();
                                                        string data3 = desgId.ToString();
                                                        string data4 = orgId.ToString();
                                                        string data5 = LogUserId;
                                                        // The timestamp text is produced once and reused for
                                                        // @Created and for the CRC list, so both come from
                                                        // the same string.
                                                        string data6 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        string data7 = "";
                                                        string data8 = "";
                                                        string data9 = "";
                                                        // The parts go in this order: role name, deptId,
                                                        // desgId, instId, user id, timestamp, orgId, IP
                                                        // address, then the three empty data slots. That
                                                        // makes eleven parts in all, in an order that
                                                        // differs from the data variable numbering.
                                                        string encryptedValue1 = CrcUtility.CalculateCRC(data1);
                                                        string encryptedValue2 = CrcUtility.CalculateCRC(data2);
                                                        string encryptedValue3 = CrcUtility.CalculateCRC(data3);
                                                        string encryptedValue4 = CrcUtility.CalculateCRC(instId.ToString());
                                                        string encryptedValue5 = CrcUtility.CalculateCRC(data5);
                                                        string encryptedValue6 = CrcUtility.CalculateCRC(data6);
                                                        string encryptedValue7 = CrcUtility.CalculateCRC(data4);
                                                        string encryptedValue8 = CrcUtility.CalculateCRC(ipAddress);
                                                        string encryptedValue9 = CrcUtility.CalculateCRC(data7);
                                                        string encryptedValue10 = CrcUtility.CalculateCRC(data8);
                                                        string encryptedValue11 = CrcUtility.CalculateCRC(data9);
                                                        // The eleven parts are joined with commas into the
                                                        // CRC column value; reordering any argument changes
                                                        // the stored value for the same row.
                                                        string combinedEncryptedValue = string.Join ("," ,
                                                            encryptedValue1, encryptedValue2, encryptedValue3,
                                                            encryptedValue4, encryptedValue5, encryptedValue6,
                                                            encryptedValue7, encryptedValue8, encryptedValue9,encryptedValue10,
                                                            encryptedValue11
                                                            );
                                                            
                                                        // These parameter values are the same ones hashed
                                                        // above, so the row and its CRC agree.
                                                        AddParameter(insertCmd, "@RoleName", rName);
                                                        AddParameter(insertCmd, "@InstId", instId);
                                                        AddParameter(insertCmd, "@DeptId", deptId);
                                                        AddParameter(insertCmd, "@DesId", desgId);
                                                        AddParameter(insertCmd, "@Cby", LogUserId);
                                                        AddParameter(insertCmd, "@Created", data6);
                                                        AddParameter(insertCmd, "@Created_IP_Last", ipAddress);
                                                        AddParameter(insertCmd, "@OrgId", orgId);
                                                        AddParameter(insertCmd, "@CRC", combinedEncryptedValue);

                                                        insertCmd.ExecuteNonQuery();
                                                        // Counted only after ExecuteNonQuery returns without
                                                        // an exception.
                                                        importedCount++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The error is logged before returning, so the failure reaches
                                    // the log even though the user sees no summary.
                                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                                    int lineNnumber = GetCurrentLineNumber();
                                    LogError("An error occurred: " + ex, methodName, FormName, lineNnumber);
                                    return;
                                }
                        }
                    }
                }

                // Prepare and show the summary message
                var importSummary = new StringBuilder();
                // The summary appears even with zero imports; each reason section is added only
                // when its counter is above zero.
                importSummary.AppendLine("Import completed.");
                importSummary.AppendLine($"Roles Imported: {importedCount}");

                if (nullOrEmptyCount > 0)
                {
                    importSummary.AppendLine($"\nInvalid Entries (null or empty): {nullOrEmptyCount}");
                    importSummary.AppendLine("Missing Values Lines: " + string.Join(", ", nullLines));
                }

                if (instwarn > 0)
                {
                    importSummary.AppendLine($"\nLines skipped due to missing institutes: {instwarn}");
                    // Entries are joined with line breaks, so the first follows the label on the
                    // same line and each later one starts a line of its own.
                    importSummary.AppendLine("Missing Institutes: " + string.Join("\n", missingInstitutes));
                }

                if (deptwarn > 0)
                {
                    importSummary.AppendLine($"\nLines skipped due to missing departments: {deptwarn}");
                    importSummary.AppendLine("Missing Departments: " + string.Join("\n", missingDepartments));
                }

                if (desgwarn > 0)
                {
                    importSummary.AppendLine($"\nLines skipped due to missing designations: {desgwarn}");
                    importSummary.AppendLine("Missing Designations: " + string.Join("\n", missingDesignations));
                }
                // The activity entry is written only when the dialog returns OK.
                DialogResult dr = MessageBox.Show(importSummary.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (dr == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Import", "Institute Master(Role)", LogUserId);
                }
                // GetRole reloads the role grid so the new records appear.
                GetRole();
            }
            catch (IOException ex)
            {
                // Every IOException from opening or reading the file shows this same text,
                // whatever its cause.
                MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Other exceptions, including the null header of an empty file, are logged, and no
                // summary appears.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNnumber = GetCurrentLineNumber();
                LogError("An error occurred: " + ex, methodName, FormName, lineNnumber);
            }
        }
        #endregion

        #region CLOSE PANEL
        /// <summary>
        /// Hides the institute panel, resets its inputs through Clearpanel1, then removes the
        /// overlay; the other close buttons below hide their panels without a clear call.
        /// </summary>
        private void btnCloseInst1_Click(object sender, EventArgs e)
        {
            panelInstitute.Visible = false;
            Clearpanel1();
            HideOverlay();
        }

        private void btnCloseInst1_MouseHover(object sender, EventArgs e)
        {
            // Red with white text marks the close button while the pointer is over it; MouseLeave
            // puts back the resting colors.
            btnCloseInst1.BackColor = Color.Red;
            btnCloseInst1.ForeColor = Color.White;
        }

        private void btnCloseInst1_MouseLeave(object sender, EventArgs e)
        {
            // GradientInactiveCaption with black text is the resting look that all four close
            // buttons here return to.
            btnCloseInst1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseInst1.ForeColor = Color.Black;
        }


        /// <summary>
        /// Hides the department panel and the overlay; its inputs are left as they were.
        /// </summary>
        private void btnCloseDepartment1_Click(object sender, EventArgs e)
        {
            panelDepartment.Visible = false;
            HideOverlay();
        }

        private void btnCloseDepartment1_MouseHover(object sender, EventArgs e)
        {
            // Same hover colors as the institute close button.
            btnCloseDepartment1.BackColor = Color.Red;
            btnCloseDepartment1.ForeColor = Color.White;
        }

        private void btnCloseDepartment1_MouseLeave(object sender, EventArgs e)
        {
            // Back to the shared resting colors.
            btnCloseDepartment1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseDepartment1.ForeColor = Color.Black;
        }


        /// <summary>
        /// Hides the designation panel and the overlay without clearing its inputs.
        /// </summary>
        private void btnCloseDesignation1_Click(object sender, EventArgs e)
        {
            panelDesignation.Visible = false;
            HideOverlay();
        }

        private void btnCloseDesignation1_MouseHover(object sender, EventArgs e)
        {
            // Same hover colors as the other close buttons.
            btnCloseDesignation1.BackColor = Color.Red;
            btnCloseDesignation1.ForeColor = Color.White;
        }

        private void btnCloseDesignation1_MouseLeave(object sender, EventArgs e)
        {
            // Back to the shared resting colors.
            btnCloseDesignation1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseDesignation1.ForeColor = Color.Black;
        }


        /// <summary>
        /// Hides the role panel and the overlay without clearing its inputs.
        /// </summary>
        private void btnCloseRole1_Click(object sender, EventArgs e)
        {
            panelRole.Visible = false;
            HideOverlay();
        }

        private void btnCloseRole1_MouseHover(object sender, EventArgs e)
        {
            // Same hover colors as the other close buttons.
            btnCloseRole1.BackColor = Color.Red;
            btnCloseRole1.ForeColor = Color.White;
        }

        private void btnCloseRole1_MouseLeave(object sender, EventArgs e)
        {
            // Back to the shared resting colors.
            btnCloseRole1.BackColor = SystemColors.GradientInactiveCaption;
            btnCloseRole1.ForeColor = Color.Black;
        }
        #endregion

        #region NOT VERIFIED DATA
        /// <summary>
        /// Shows only institutes whose IsVerified text is exactly 'Not Verified', by binding the
        /// grid to a filtered copy of its current table and coloring those rows.
        /// </summary>
        private void btnNotVerifiedInst_Click(object sender, EventArgs e)
        {
            // Create an empty table with the structure of the current DataTable
            DataTable originalDataTable = (DataTable)dgvInstitute.DataSource;
            // The grid's DataSource must be a DataTable, or the cast above throws. Clone copies
            // columns and constraints but no rows, so the filtered table starts empty with the
            // same schema.
            DataTable notVerifiedDataTable = originalDataTable.Clone();

            // Filter rows where IsVerified is "Not Verified"
            foreach (DataRow row in originalDataTable.Rows)
            {
                // The match is exact and case-sensitive; a DBNull value becomes an empty string
                // and is left out.
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedDataTable.NewRow();
                    // Copying ItemArray moves the values into a row owned by the new table; a
                    // DataRow belongs to one table, so the original row cannot be added to the
                    // copy directly.
                    newRow.ItemArray = row.ItemArray;
                    notVerifiedDataTable.Rows.Add(newRow);
                }
            }

            // Set the DataGridView's DataSource to the filtered DataTable
            dgvInstitute.DataSource = notVerifiedDataTable;

            // Apply formatting to the filtered rows
            foreach (DataGridViewRow row in dgvInstitute.Rows)
            {
                // After rebinding, the full table is no longer the grid's source and this handler
                // does not restore it; pressing the button again filters the already filtered
                // table with the same result. The rows copied above all match, so each bound row
                // turns red with white text.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }


        /// <summary>
        /// Same filter as the institute handler, applied to the department grid's current table.
        /// </summary>
        private void btnNotVerifiedDept_Click(object sender, EventArgs e)
        {
            // Create an empty table with the structure of the current DataTable
            DataTable originalDataTable = (DataTable)dgvDepartment.DataSource;
            // The grid's DataSource must be a DataTable; Clone gives an empty table with the same
            // columns.
            DataTable notVerifiedDataTable = originalDataTable.Clone();

            // Filter rows where IsVerified is "Not Verified"
            foreach (DataRow row in originalDataTable.Rows)
            {
                // Exact, case-sensitive match on the IsVerified text; DBNull becomes an empty
                // string and is skipped.
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedDataTable.NewRow();
                    // Values are copied through ItemArray because a row cannot belong to two
                    // tables.
                    newRow.ItemArray = row.ItemArray;
                    notVerifiedDataTable.Rows.Add(newRow);
                }
            }

            // Set the DataGridView's DataSource to the filtered DataTable
            dgvDepartment.DataSource = notVerifiedDataTable;

            // Apply formatting to the filtered rows
            foreach (DataGridViewRow row in dgvDepartment.Rows)
            {
                // The grid now shows only the copied rows, all matching, so each is colored; the
                // unfiltered table is not rebound here.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }


        /// <summary>
        /// Same filter as the institute handler, applied to the designation grid's current table.
        /// </summary>
        private void btnNotVerifiedDESG_Click(object sender, EventArgs e)
        {
            // Create an empty table with the structure of the current DataTable
            DataTable originalDataTable = (DataTable)dgvDesignation.DataSource;
            // The grid's DataSource must be a DataTable; Clone gives an empty table with the same
            // columns.
            DataTable notVerifiedDataTable = originalDataTable.Clone();

            // Filter rows where IsVerified is "Not Verified"
            foreach (DataRow row in originalDataTable.Rows)
            {
                // Exact, case-sensitive match on the IsVerified text; DBNull becomes an empty
                // string and is skipped.
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedDataTable.NewRow();
                    // Values are copied through ItemArray because a row cannot belong to two
                    // tables.
                    newRow.ItemArray = row.ItemArray;
                    notVerifiedDataTable.Rows.Add(newRow);
                }
            }

            // Set the DataGridView's DataSource to the filtered DataTable
            dgvDesignation.DataSource = notVerifiedDataTable;

            // Apply formatting to the filtered rows
            foreach (DataGridViewRow row in dgvDesignation.Rows)
            {
                // Only matching rows were copied, so each bound row is colored; the unfiltered
                // table is not rebound here.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }
        #endregion
    }
}
