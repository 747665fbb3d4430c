/*
 * Exports the state and city grids to CSV and imports countries and states from CSV into
 * Country_Master and State_Master. Every handler first asks roleRightManager for a right on
 * RightsFormName: "View" for the exports and "Create" for the imports. The exports walk the
 * DataTable bound to a grid, drop bookkeeping columns, and pass each header and value through
 * WriteCSVCell. The imports check the header row, then insert each data row through parameterized
 * commands on the form's shared connection, which DbConnecton prepares. Each insert stores a CRC
 * string, built by joining per-field CrcUtility.CalculateCRC results in a fixed order. The imports
 * also read the form state InstituteId, LogUserId, OrgId and ipAddress, and finish with a summary
 * box, an activity log entry and a grid refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Linq;


namespace CymeVan
{
    public partial class Contry_State_City : Form
    {
        /// <summary>
        /// Writes the rows of the table bound to dgvState to a CSV file the user picks, leaving out
        /// ID, audit, CRC and similar columns. The header line and every data line pass the same
        /// name filter, so each value stays under its header.
        /// </summary>
        private void btnExpState_Click(object sender, EventArgs e)
        {
            // The "View" right is enough to export. The import handlers below ask for "Create"
            // instead.
            bool canExport = roleRightManager.CheckRight(RightsFormName, "View");
            if (!canExport)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.",
                 "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // The `as` cast gives null when the grid has no data source or is bound to
                    // something other than a DataTable, such as a DataView. Both cases are
                    // reported as having no data to export.
                    DataTable dtExp = dgvState.DataSource as DataTable;

                    if (dtExp == null)
                    {
                        MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "CSV files (*.csv)|*.csv";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = saveFileDialog.FileName;

                        // StreamWriter(path) creates the file or overwrites an existing one, and
                        // writes UTF-8 without a byte-order mark.
                        using (StreamWriter sw = new StreamWriter(filePath))
                        {
                            // `first` stops a comma from being written before the first kept
                            // column. This leaves no leading or trailing comma. Two kept columns
                            // SName and CName give the header "SName,CName".
                            bool first = true;

                            // Columns are walked by index so that the row loop below can read
                            // row[i] with the same index. A kept header at position i then lines
                            // up with the value at position i.
                            for (int i = 0; i < dtExp.Columns.Count; i++)
                            {
                                string CsvRemove = dtExp.Columns[i].ColumnName;
                                // The names excluded here must match those in the row loop below.
                                // Otherwise headers and values would shift out of line. Createdby
                                // is matched without regard to case, since databases differ in how
                                // they spell it back.
                                if (CsvRemove != "ID" && CsvRemove != "Country_id" && CsvRemove != "InstId" && CsvRemove != "OrganizationId"
                                     && !CsvRemove.Equals("Createdby", StringComparison.OrdinalIgnoreCase) && CsvRemove != "CreatedDate" && CsvRemove != "UpdatedBy" && CsvRemove != "UpdatedDate"
                                      && CsvRemove != "Created_IP_Last" && CsvRemove != "Updated_IP_Last" && CsvRemove != "CRC" && CsvRemove != "IsVerified")
                                {
                                    if (!first)
                                    {
                                        sw.Write(",");
                                    }
                                    // Header names go through WriteCSVCell, just as the cell
                                    // values do further down.
                                    WriteCSVCell(sw, CsvRemove);
                                    first = false;
                                }
                            }
                            // The header line is ended even if every column was excluded, so the
                            // file then starts with an empty line.
                            sw.WriteLine();

                            foreach (DataRow row in dtExp.Rows)
                            {
                                // `first` is reset for every row, so each line starts without a
                                // separator.
                                first = true;
                                for (int i = 0; i < dtExp.Columns.Count; i++)
                                {
                                    string CsvRemove = dtExp.Columns[i].ColumnName;

                                    if (CsvRemove != "ID" && CsvRemove != "Country_id" && CsvRemove != "InstId" && CsvRemove != "OrganizationId"
                                       && !CsvRemove.Equals("Createdby", StringComparison.OrdinalIgnoreCase) && CsvRemove != "CreatedDate" && CsvRemove != "UpdatedBy" && CsvRemove != "UpdatedDate"
                                        && CsvRemove != "Created_IP_Last" && CsvRemove != "Updated_IP_Last" && CsvRemove != "CRC" && CsvRemove != "IsVerified")
                                    {
                                        if (!first)
                                        {
                                            sw.Write(",");
                                        }
                                        // DBNull.ToString() gives an empty string, so NULL cells
                                        // become empty fields. Dates and numbers are formatted
                                        // with the current culture.
                                        WriteCSVCell(sw, row[i].ToString());
                                        first = false;
                                    }
                                }
                                sw.WriteLine();
                            }
                        }

                        // The activity entry is written only when the confirmation box returns OK.
                        DialogResult dialogResult = MessageBox.Show("The State data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dialogResult == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Export", "Demography - State Master", LogUserId);
                        }


                    }
                }
                catch (Exception ex)
                {
                    // A failure while writing goes only to LogError, with the method name and a
                    // line number from GetCurrentLineNumber. The user gets no message, and any
                    // lines already written stay in the file.
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int errorLineNo = GetCurrentLineNumber();
                    LogError("An Eroor Occure : " + ex, methodName, FormName, errorLineNo);
                }
            }
        }

        /// <summary>
        /// Writes the rows of the table bound to dgvCity to a CSV file, using one exclusion set for
        /// both the header and the rows. The set uses the default case-sensitive comparer, so
        /// "CreatedBy" is dropped only when spelled exactly that way. The state export matches
        /// "Createdby" in any case.
        /// </summary>
        private void btnExpCity_Click(object sender, EventArgs e)
        {
            bool canExport = roleRightManager.CheckRight(RightsFormName, "View");
            if (!canExport)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.",
                 "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // As in the state export, a grid not bound to a DataTable is treated as having
                    // nothing to export.
                    var exportTable = dgvCity.DataSource as DataTable;

                    if (exportTable == null)
                    {
                        MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    SaveFileDialog sfd = new SaveFileDialog
                    {
                        Filter = "CSV files (*.csv)|*.csv"
                    };

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = sfd.FileName;

                        using (StreamWriter sw = new StreamWriter(filePath))
                        {
                            // Both loops read this single set, which keeps headers and values in
                            // the same columns. StateId and CountryId are excluded here, whereas
                            // the state export excludes Country_id.
                            var excludedColumns = new HashSet<string>
                            {
                                "ID",
                                "StateId",
                                "CountryId",
                                "InstId",
                                "OrganizationId",
                                "CreatedBy",
                                "CreatedDate",
                                "UpdatedBy",
                                "UpdatedDate",
                                "Created_IP_Last",
                                "Updated_IP_Last",
                                "CRC",
                                "IsVerified"
                            };

                            bool first = true;
                            // Columns are taken in table order, and the row loop visits them in
                            // the same order, so positions match.
                            foreach (DataColumn column in exportTable.Columns)
                            {
                                string colName = column.ColumnName;

                                if (!excludedColumns.Contains(colName))
                                {
                                    if (!first)
                                        sw.Write(",");
                                    WriteCSVCell(sw, colName);
                                    first = false;
                                }
                            }
                            sw.WriteLine();

                            foreach (DataRow row in exportTable.Rows)
                            {
                                first = true;
                                foreach (DataColumn column in exportTable.Columns)
                                {
                                    string colName = column.ColumnName;

                                    if (!excludedColumns.Contains(colName))
                                    {
                                        if (!first)
                                            sw.Write(",");
                                        // The cell is looked up by its DataColumn, not by index. A
                                        // NULL value becomes an empty field through
                                        // DBNull.ToString().
                                        WriteCSVCell(sw, row[column].ToString());
                                        first = false;
                                    }
                                }
                                sw.WriteLine();
                            }
                        }
                        // As with states, the export is logged only after the box returns OK.
                        DialogResult dialogResult = MessageBox.Show("The City dat has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dialogResult == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Export", "Demography - City Master", LogUserId);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged without a user message, and a partly written file is left
                    // as it is.
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int errorLineNo = GetCurrentLineNumber();
                    LogError("An Eroor Occure : " + ex, methodName, FormName, errorLineNo);
                }
            }

        }

        /// <summary>
        /// Imports country names from a file whose header is exactly "Country Name". Each new name
        /// becomes a Country_Master row with the user's institute, an organization id, the creating
        /// IP and a CRC string. Names that are blank or already present, ignoring case and
        /// soft-deleted rows, are skipped and listed in the summary.
        /// </summary>
        private void btnImpCountry_Click(object sender, EventArgs e)
        {
            // Importing needs the "Create" right.
            bool canMake = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!canMake)
            {
                MessageBox.Show($"You do not have permission to import data from the {RightsSubMenu} module.",
                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // Whatever file type is chosen here, its contents are read as text lines and
                    // split on commas.
                    OpenFileDialog openFileDialog = new OpenFileDialog
                    {
                        Filter = "CSV Files (*.csv)|*.csv|Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*",
                        Title = "Select a Country Import File"
                    };

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = openFileDialog.FileName;
                        // The whole file is read at once. Any IOException, such as a file locked
                        // by another program or a missing file, goes to the IOException catch
                        // further down.
                        string[] csvContent = File.ReadAllLines(filePath);

                        // A file with only a header passes every check below, and the loop then
                        // reports "0 countries were imported successfully."
                        if (csvContent.Length == 0)
                        {
                            MessageBox.Show("The selected file is empty.", "Import Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Read and validate CSV headers
                        string[] csvHeaders = csvContent[0].Split(',');
                        // `headers` keeps the first occurrence of each name, and `duplicateName`
                        // collects each repeat. The line "Country Name,Country Name" puts "Country
                        // Name" into duplicateName once.
                        List<string> headers = new List<string>();
                        List<string> duplicateName = new List<string>();
                        List<string> missingName = new List<string>();
                        List<string> extraName = new List<string>();
                        List<string> blankName = new List<string>();

                        // Trim each header and check for empty (whitespace-only) columns.
                        for (int i = 0; i < csvHeaders.Length; i++)
                        {
                            // Trimming first lets " Country Name " pass the exact match below.
                            csvHeaders[i] = csvHeaders[i].Trim();
                        }

                        for (int i = 0; i < csvHeaders.Length; i++)
                        {
                            if (string.IsNullOrEmpty(csvHeaders[i]))
                            {
                                // Positions are 1-based. For "Country Name," the second header is
                                // empty and becomes "Column 2". That empty header is also not a
                                // required name, so it is reported as an extra column as well.
                                blankName.Add($"Column {i + 1}");
                            }
                        }

                        // Check duplicates
                        foreach (string data in csvHeaders)
                        {
                            // List.Contains compares exactly, with case, so "country name" and
                            // "Country Name" are not counted as duplicates.
                            if (headers.Contains(data))
                            {
                                duplicateName.Add(data);
                            }
                            else
                            {
                                headers.Add(data);
                            }
                        }

                        // Required column validation
                        string[] requiredCols = { "Country Name" };
                        // Stays true only if every name in requiredCols is found among the trimmed
                        // headers.
                        bool hasAllRequired = true;

                        foreach (string required in requiredCols)
                        {
                            // Enumerable.Contains with the default string comparer is
                            // case-sensitive. A header "country name" is therefore reported as
                            // missing and as extra.
                            if (!csvHeaders.Contains(required))
                            {
                                hasAllRequired = false;
                                missingName.Add(required);
                            }
                        }

                        // Extra column detection
                        foreach (string header in csvHeaders)
                        {
                            // Every header other than "Country Name" counts as extra. Because any
                            // extra column fails the check below, the header must consist of that
                            // one name and nothing else.
                            if (!requiredCols.Contains(header))
                            {
                                extraName.Add(header);
                            }
                        }

                        // Show validation errors if needed
                        if (duplicateName.Count > 0 ||
                            !hasAllRequired ||
                            extraName.Count > 0 ||
                            blankName.Count > 0)
                        {
                            // The message gathers every problem found, so a single box reports
                            // duplicates, missing, extra and blank columns together.
                            string msg = "";

                            if (duplicateName.Count > 0)
                            {
                                msg += $"Duplicate column names found: {string.Join(", ", duplicateName)}\n\n";
                            }
                            if (missingName.Count > 0)
                            {
                                msg += $"The following required columns are missing from the CSV file:\n" +
                                       $"{string.Join("\n", missingName)}\n\n";
                            }
                            if (extraName.Count > 0)
                            {
                                msg += $"The following extra columns are found in the CSV file and will be removed:\n" +
                                       $"{string.Join("\n", extraName)}\n\n";
                            }
                            if (blankName.Count > 0)
                            {
                                msg += $"The following columns are blank and will be ignored:\n" +
                                       string.Join(", ", blankName);
                            }

                            MessageBox.Show(msg, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The import stops before the connection is touched, and no rows are
                            // inserted.
                            return;
                        }

                        // Get the institute ID and open the connection.
                        InstituteId = GetInstIdForUser();

                        // DbConnecton runs first, and the shared connection is then opened only if
                        // it is not already open. That one connection serves every query and
                        // insert in the loop.
                        DbConnecton();
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        List<int> invalidCountryEntries = new List<int>();
                        List<string> duplicateCountryEntries = new List<string>();
                        int countryCount = 0;

                        // Process CSV file.
                        for (int i = 1; i < csvContent.Length; i++)
                        {
                            // The loop starts at index 1 to skip the header.
                            string line = csvContent[i];
                            // Split ignores CSV quoting and only data[0] is read, so anything
                            // after the first comma on a data line is ignored.
                            string[] data = line.Split(',');

                            if (data.Length < 1)
                                continue;

                            string countryName = data[0].Trim();

                            // A blank or whitespace-only line lands here, since splitting an empty
                            // string yields one empty field. A blank third line of the file is
                            // recorded as 3.
                            if (string.IsNullOrEmpty(countryName))
                            {
                                invalidCountryEntries.Add(i + 1);
                                continue;
                            }

                            // Check for duplicate country name
                            string query = @"SELECT COUNT(*) FROM Country_Master 
                                                    WHERE LOWER (CName) = LOWER(@CntName)
                                                    AND DeleteStatus = 0";
                            // LOWER on both sides makes the match ignore case, and only rows with
                            // DeleteStatus = 0 count. A soft-deleted country therefore does not
                            // block a new one with the same name. Each insert runs before the next
                            // line is checked, so a name that appears twice in the file is
                            // reported as a duplicate on its second line.
                            using (DbCommand command = _dbManager.CreateCommand(query, connection))
                            {
                                AddParameter(command, "@CntName", countryName);

                                // ExecuteScalar returns the COUNT(*) value, and any count above
                                // zero skips the line.
                                int tcount = Convert.ToInt32(command.ExecuteScalar());
                                if (tcount > 0)
                                {
                                    duplicateCountryEntries.Add($"Line {i + 1}: {countryName}");
                                    continue;
                                }
                            }

                            // One timestamp string feeds both the CreatedDate column and its CRC,
                            // so the stored date and its checksum come from the same text.
                            string CreatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string CountryName = countryName;
                            // The org id comes from the organization combo box only for the
                            // "Obvitra" user with OrgId 0. In that case the combo must have a
                            // selected value, or ToString throws and the outer catch logs the
                            // error.
                            string orgId = LogUserId == "Obvitra" && OrgId == 0 ? cmbOraganization.SelectedValue.ToString() : OrgId.ToString();

                            // CRC Code
                            string CreatedBy = LogUserId;
                            // Updated, UpdatedBy and UpdatedDate are not inserted. They exist only
                            // so that their empty values are part of the CRC.
                            string Created = CreatedDate;
                            string Updated = "";
                            string UpdatedBy = "";
                            string UpdatedDate = "";

                            // Each field is checksummed on its own through
                            // CrcUtility.CalculateCRC, using the same values that go into the
                            // insert parameters below.
                            string CrcCName = CrcUtility.CalculateCRC(CountryName);
                            string CrcInstituteId = CrcUtility.CalculateCRC(InstituteId.ToString());
                            string CrcCreatedBy = CrcUtility.CalculateCRC(CreatedBy);
                            string CrcCreated = CrcUtility.CalculateCRC(Created);
                            string CrcOrgId = CrcUtility.CalculateCRC(orgId);
                            string CrcCreatedIp = CrcUtility.CalculateCRC(ipAddress);
                            string CrcUpdatedUp = CrcUtility.CalculateCRC(Updated);
                            string CrcUpdatedBy = CrcUtility.CalculateCRC(UpdatedBy);
                            string CrcUpdated = CrcUtility.CalculateCRC(UpdatedDate);

                            // The stored CRC is the nine checksums joined with commas, in this
                            // order: name, institute, creator, created date, organization, created
                            // IP, then the three update fields. Changing the order or any input
                            // changes the stored string.
                            string CccCrc = string.Join(",",new string[]{ CrcCName, CrcInstituteId,CrcCreatedBy, CrcCreated,
                                                          CrcOrgId, CrcCreatedIp, CrcUpdatedUp, CrcUpdatedBy,CrcUpdated});

                            // Insert record
                            string insertQuery = @"INSERT INTO Country_Master 
                                               (CName, Createdby, CreatedDate, InstId, OrganizationId, Created_IP_Last,CRC)
                                               VALUES 
                                               (@CntName, @Cby, @Created, @InstituteId, @OrgId, @Created_IP_Last,@CRC)";
                            // The insert uses the same connection, with no transaction in this
                            // method, so each row is committed independently of the others.
                            using (DbCommand command = _dbManager.CreateCommand(insertQuery, connection))
                            {
                                AddParameter(command, "@CntName", countryName);
                                AddParameter(command, "@InstituteId", InstituteId);
                                AddParameter(command, "@Cby", LogUserId);
                                AddParameter(command, "@Created", CreatedDate);
                                AddParameter(command, "@OrgId", orgId);
                                AddParameter(command, "@Created_IP_Last", ipAddress);
                                AddParameter(command, "@CRC", CccCrc);
                                command.ExecuteNonQuery();
                                // countryCount goes up only after ExecuteNonQuery returns, so it
                                // counts the inserts that completed.
                                countryCount++;
                            }
                        }
                        // The connection is closed only on this path. An exception raised inside
                        // the loop jumps past it to a catch.
                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }

                        // A file with three data lines, where one is blank and one names an
                        // existing country, gives "1 countries were imported successfully."
                        // followed by the two detail sections.
                        string message = $"{countryCount} countries were imported successfully.";
                        if (invalidCountryEntries.Count > 0)
                        {
                            message += $"\n\nThe country name was missing on the following line(s): {string.Join(", ", invalidCountryEntries)}.";
                        }
                        if (duplicateCountryEntries.Count > 0)
                        {
                            message += $"\n\nThe following country name(s) already exist: \n{string.Join("\n", duplicateCountryEntries)}.";
                        }
                        DialogResult dialogResult = MessageBox.Show(message, "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dialogResult == DialogResult.OK)
                        {
                            // The import is logged only when the summary box returns OK.
                            _activityLogger.LogActivity("Import", "Demography - Country Master", LogUserId);
                        }
                        // GetCountries and FillCountryCmb run after every finished import,
                        // including one that added no rows.
                        GetCountries();
                        FillCountryCmb();
                    }
                }
                catch (IOException ex)
                {
                    // Every IOException from reading the file gets this "open in another
                    // application" message, whatever the real cause, with the exception text
                    // added.
                    MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" +
                        ex.Message, "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    // Other errors are only logged. Rows inserted before the failure stay in the
                    // table.
                    string methodName = MethodBase.GetCurrentMethod().Name;
                    int errorLineNo = GetCurrentLineNumber();
                    LogError("An Error Occurred: " + ex, methodName, FormName, errorLineNo);
                }
            }

        }

        /// <summary>
        /// Imports states from a file whose header holds exactly "Country Name" and "State Name",
        /// in either order. Each row's country is looked up by name, and the new State_Master row
        /// takes that country's id and OrganizationId. It also takes either the country's InstId or
        /// the user's institute. Each data row has its own try, so one failing row is recorded and
        /// the rest still run.
        /// </summary>
        private void btnImpState_Click(object sender, EventArgs e)
        {
            bool canMake = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!canMake)
            {
                MessageBox.Show($"You do not have permission to import data from the {RightsSubMenu} module.",
                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Unlike the country import, only CSV files are offered.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "CSV files (*.csv)|*.csv";
                openFileDialog.Title = "Select a CSV File";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;
                    // Each counter goes up together with its list. The counts in the summary
                    // therefore always equal the number of line numbers shown.
                    int stateCount = 0;
                    int stateInvalid = 0;
                    int stateNonExist = 0;
                    int stateExist = 0;

                    List<int> stateInValidList = new List<int>();
                    List<int> stateNonExistList = new List<int>();
                    List<string> countryList = new List<string>();
                    List<int> stateExistList = new List<int>();
                    List<string> stateList = new List<string>();
                    List<int> failedLines = new List<int>();

                    try
                    {
                        string[] csvContent = File.ReadAllLines(filePath);

                        // An empty file ends the import with no message.
                        if (csvContent.Length == 0)
                        {
                            return;
                        }

                        // Read and map CSV headers.
                        string[] csvHeaders = csvContent[0].Split(',');
                        List<string> headers = new List<string>();
                        List<string> duplicateName = new List<string>();
                        List<string> missingName = new List<string>();
                        List<string> extraName = new List<string>();
                        List<string> blankName = new List<string>();

                        // Trim each header and check for empty (whitespace-only) columns.
                        for (int i = 0; i < csvHeaders.Length; i++)
                        {
                            csvHeaders[i] = csvHeaders[i].Trim();
                        }

                        for (int i = 0; i < csvHeaders.Length; i++)
                        {
                            if (string.IsNullOrEmpty(csvHeaders[i]))
                            {
                                blankName.Add($"Column {i + 1}");
                            }
                        }

                        // Duplicate detection works the same as in the country import: an exact,
                        // case-sensitive match on trimmed names.
                        foreach (string data in csvHeaders)
                        {
                            if (headers.Contains(data))
                            {
                                duplicateName.Add(data);
                            }
                            else
                            {
                                headers.Add(data);
                            }
                        }

                        // The header must contain exactly these two names. The check is exact and
                        // case-sensitive once spaces are trimmed. The data rows read country and
                        // state from the positions of their headers.
                        string[] expectedHeaders = { "Country Name", "State Name" };
                        // Becomes false if either expected name is absent.
                        bool hasAllRequired = true;

                        foreach (string req in expectedHeaders)
                        {
                            if (!csvHeaders.Contains(req))
                            {
                                hasAllRequired = false;
                                missingName.Add(req);
                            }
                        }

                        // Extra column detection
                        foreach (string header in csvHeaders)
                        {
                            // Any header outside the two expected names fails the check below, so
                            // the header must have exactly those two columns.
                            if (!expectedHeaders.Contains(header))
                            {
                                extraName.Add(header);
                            }
                        }

                        // Show validation errors if needed
                        if (duplicateName.Count > 0 ||
                            !hasAllRequired ||
                            extraName.Count > 0 ||
                            blankName.Count > 0)
                        {
                            string msg = "";

                            if (duplicateName.Count > 0)
                            {
                                msg += $"Duplicate column names found: {string.Join(", ", duplicateName)}\n\n";
                            }
                            if (missingName.Count > 0)
                            {
                                msg += $"The following required columns are missing from the CSV file:\n" +
                                       $"{string.Join("\n", missingName)}\n\n";
                            }
                            if (extraName.Count > 0)
                            {
                                msg += $"The following extra columns are found in the CSV file and will be removed:\n" +
                                       $"{string.Join("\n", extraName)}\n\n";
                            }
                            if (blankName.Count > 0)
                            {
                                msg += $"The following columns are blank and will be ignored:\n" +
                                       string.Join(", ", blankName);
                            }

                            MessageBox.Show(msg, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // No rows are processed, and the connection is not opened in this
                            // case.
                            return;
                        }

                        // File read and validation.
                        for (int i = 1; i < csvContent.Length; i++)
                        {
                            // i starts at 1 to skip the header, and i + 1 is the file line number
                            // used in every list.
                            string line = csvContent[i];
                            // Splitting ignores quotes, so a comma inside a name breaks the line
                            // into extra fields.
                            string[] data = line.Split(',');

                            // Skip invalid lines, i.e. where no comma is present.
                            if (data.Length < 2)
                            {
                                // A blank line lands here too, since splitting it yields a single
                                // empty field.
                                stateInValidList.Add(i + 1);
                                stateInvalid++;
                                continue;
                            }

                            // Array.IndexOf finds each column's position in the header, which
                            // allows either column order. The header check guarantees exactly two
                            // headers, and data has at least two fields here, so both indexes are
                            // 0 or 1 and in range. With the header "State Name,Country Name" and
                            // the row "Goa,India", countryName is "India".
                            string countryName = data[Array.IndexOf(csvHeaders, "Country Name")].Trim();
                            string stateName = data[Array.IndexOf(csvHeaders, "State Name")].Trim();

                            // A row missing either name is counted as invalid and never reaches
                            // the database.
                            if (string.IsNullOrEmpty(stateName) || string.IsNullOrEmpty(countryName))
                            {
                                stateInValidList.Add(i + 1);
                                stateInvalid++;
                                continue;
                            }
                            // Errors from this row alone, including opening the connection, go to
                            // the catch below. The loop then moves on to the next row.
                            try
                            {
                                // Get the institute ID and open the connection.
                                InstituteId = GetInstIdForUser();
                                // GetInstIdForUser and DbConnecton run again for every data row.
                                // Open is called only when the connection is not already open.
                                DbConnecton();
                                if (connection.State != ConnectionState.Open)
                                {
                                    connection.Open();
                                }

                                // Get country ID
                                string countryQuery = @"SELECT Cid FROM Country_Master 
                                                            WHERE LOWER(CName) = LOWER(@CountryName) 
                                                             AND DeleteStatus = 0";
                                // The country is matched by name without regard to case, and
                                // soft-deleted rows are ignored. ExecuteScalar returns the first
                                // row's Cid, or null when nothing matches.
                                using (DbCommand command = _dbManager.CreateCommand(countryQuery, connection))
                                {
                                    AddParameter(command, "@CountryName", countryName);

                                    object countryId = command.ExecuteScalar();

                                    // `continue` leaves the using block, which disposes the
                                    // command, and skips to the next line.
                                    if (countryId == null)
                                    {
                                        // Country doesn't exist.
                                        stateNonExistList.Add(i + 1);
                                        countryList.Add(countryName);
                                        stateNonExist++;
                                        continue;
                                    }

                                    int cId = Convert.ToInt32(countryId);

                                    // Check for duplicate state.
                                    string duplicateQuery = @"SELECT COUNT(*) 
                                                                    FROM State_Master 
                                                                    WHERE LOWER(SName) = LOWER(@StateName) 
                                                                    AND Country_id = @CountryId
                                                                    AND DeleteStatus = 0";
                                    // Duplicates are checked only within the same country, so one
                                    // state name may exist under several countries. States
                                    // inserted earlier in this run are already committed and are
                                    // found here.
                                    using (DbCommand cmd = _dbManager.CreateCommand(duplicateQuery, connection))
                                    {
                                        AddParameter(cmd, "@StateName", stateName);
                                        AddParameter(cmd, "@CountryId", cId);

                                        int tcount = Convert.ToInt32(cmd.ExecuteScalar());
                                        if (tcount > 0)
                                        {
                                            stateExistList.Add(i + 1);
                                            stateList.Add($"{stateName} (Line {i + 1})");
                                            stateExist++;
                                            continue;
                                        }
                                    }

                                    // Get the OrgId from CountryMaster.
                                    var CountryOrg = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";
                                    // The organization comes from the matched country row. A NULL
                                    // value, or no row, becomes 0.
                                    using (DbCommand cmd = _dbManager.CreateCommand(CountryOrg, connection))
                                    {
                                        AddParameter(cmd, "@CountryId", cId);
                                        object txt = cmd.ExecuteScalar();
                                        int orgId = (txt != null && txt != DBNull.Value) ? Convert.ToInt32(txt) : 0;

                                        // Get the InsId from CountryMaster.
                                        var CountryIns = "SELECT InstId FROM Country_Master WHERE Cid = @CountryId";

                                        DbCommand command1 = _dbManager.CreateCommand(CountryIns, connection);
                                        AddParameter(command1, "@CountryId", cId);
                                        object txt1 = command1.ExecuteScalar();
                                        // CountryInt holds the country's InstId as a string, or
                                        // DBNull.Value when the column is NULL. The value is bound
                                        // directly, so NULL is stored in that case.
                                        object CountryInt = (txt1 != null && txt1 != DBNull.Value) ? txt1.ToString() : DBNull.Value;

                                        // CRC Code
                                        string CrcStateName = stateName;
                                        string CrcCoutryId = cId.ToString();
                                        string CrcOrgId = orgId.ToString();
                                        string CrcCreatedBy = LogUserId;
                                        // This one timestamp is used both for the CRC and for the
                                        // @CreatedDate parameter, so the two always agree.
                                        string CrcCreatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        string CrcUpdatedBy = "";
                                        string CrcUpdatedDate = "";
                                        // Unlike the country import, the state CRC also covers an
                                        // IsVerified value, set here to an empty string.
                                        string CrcIsVerified = "";

                                        string CrcStateNameEnc = CrcUtility.CalculateCRC(CrcStateName);
                                        string CrcCoutryIdEnc = CrcUtility.CalculateCRC(CrcCoutryId);
                                        string CrcInstIdEnc;
                                        // This condition must stay the same as the one that picks
                                        // the @InstituteId parameter below. Otherwise the CRC
                                        // would be built from a different institute value than the
                                        // one stored. The current user's institute is used only
                                        // for a user other than "Obvitra" whose OrgId is
                                        // non-zero. In every other case the country's own InstId
                                        // is used.
                                        if (LogUserId != "Obvitra" && OrgId != 0)
                                        {
                                            CrcInstIdEnc = CrcUtility.CalculateCRC(InstituteId.ToString());
                                        }
                                        else
                                        {
                                            // DBNull.Value.ToString() is an empty string. A
                                            // country without an InstId therefore gets the CRC of
                                            // an empty string, while NULL is stored in the column.
                                            CrcInstIdEnc = CrcUtility.CalculateCRC(CountryInt.ToString());
                                        }

                                        string CrcCreatedByEnc = CrcUtility.CalculateCRC(CrcCreatedBy);
                                        string CrcCreatedDateEnc = CrcUtility.CalculateCRC(CrcCreatedDate);
                                        string CrcOrgIdEnc = CrcUtility.CalculateCRC(CrcOrgId);
                                        string CrcIpEnc = CrcUtility.CalculateCRC(ipAddress);
                                        string CrcUpdatedByEnc = CrcUtility.CalculateCRC(CrcUpdatedBy);
                                        string CrcUpdatedDateEnc = CrcUtility.CalculateCRC(CrcUpdatedDate);
                                        string CrcIsVerifiedEnc = CrcUtility.CalculateCRC(CrcIsVerified);

                                        // Ten checksums are joined in this order: state name,
                                        // country id, institute, creator, created date,
                                        // organization, IP, updated by, updated date and verified.
                                        // This order differs from the one used for the country
                                        // CRC.
                                        string CccCrc = string.Join(",", new string[]{CrcStateNameEnc, CrcCoutryIdEnc, CrcInstIdEnc,CrcCreatedByEnc, CrcCreatedDateEnc,
                                                                         CrcOrgIdEnc, CrcIpEnc, CrcUpdatedByEnc,CrcUpdatedDateEnc,CrcIsVerifiedEnc});
                                        // Insert state record
                                        string insertQuery = @"INSERT INTO State_Master (SName, Country_id, Createdby, CreatedDate,
                                                                                         InstId, OrganizationId, Created_IP_Last,CRC) 
                                                                                 VALUES (@StateName, @CountryId, @CreatedBy, @CreatedDate, 
                                                                                         @InstituteId,@OrgId, @Created_IP_Last,@CRC)";
                                        using (DbCommand insertCmd = _dbManager.CreateCommand(insertQuery, connection))
                                        {
                                            AddParameter(insertCmd, "@StateName", stateName);
                                            AddParameter(insertCmd, "@CountryId", cId);
                                            AddParameter(insertCmd, "@CreatedBy", LogUserId);
                                            AddParameter(insertCmd, "@CreatedDate", CrcCreatedDate);


                                            // The condition mirrors the one used for CrcInstIdEnc,
                                            // so the stored InstId and its checksum come from the
                                            // same value.
                                            if (LogUserId != "Obvitra" && OrgId != 0)
                                            {
                                                AddParameter(insertCmd, "@InstituteId", InstituteId);
                                            }
                                            else
                                            {
                                                AddParameter(insertCmd, "@InstituteId", CountryInt);
                                            }

                                            // Unlike the country import, the organization id comes
                                            // from the country row and not from the user's OrgId
                                            // or the combo box.
                                            AddParameter(insertCmd, "@OrgId", orgId);
                                            AddParameter(insertCmd, "@Created_IP_Last", ipAddress);
                                            AddParameter(insertCmd, "@CRC", CccCrc);
                                            insertCmd.ExecuteNonQuery();
                                            // stateCount counts only the inserts that returned.
                                            stateCount++;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failed line number is recorded before logging, so the
                                // summary lists it even though the user never sees the error text.
                                failedLines.Add(i + 1);
                                string methodName = MethodBase.GetCurrentMethod().Name;
                                int errorLineNo = GetCurrentLineNumber();
                                LogError("An Error Occurred : " + ex, methodName, FormName, errorLineNo);
                            }
                        }

                        // Build the summary message.
                        var sb = new System.Text.StringBuilder();
                        // The counts come from the loop. Rows whose insert failed inside the
                        // per-line catch are listed as failed entries.
                        sb.AppendLine("Import completed.");
                        // A file with four data rows, where one is new, one is blank, one has an
                        // unknown country and one is an existing state, reports 1 imported,
                        // followed by one line for each of invalid, non-existing and existing
                        // entries.
                        sb.AppendLine($"States Imported: {stateCount}");

                        if (stateInvalid > 0)
                        {
                            sb.AppendLine($"Invalid Entries (null or empty): {stateInvalid}, Line(s): {string.Join(", ", stateInValidList)}.");
                        }
                        if (stateNonExist > 0)
                        {
                            sb.AppendLine($"Non-Existing Country Entries: {stateNonExist}, Line(s): {string.Join(", ", stateNonExistList)}, Country Names: {string.Join(", ", countryList)}.");
                        }
                        if (stateExist > 0)
                        {
                            sb.AppendLine($"Existing State Entries: {stateExist}, Line(s): {string.Join(", ", stateExistList)}, States: {string.Join(", ", stateList)}.");
                        }
                        if (failedLines.Count > 0)
                        {
                            sb.AppendLine($"Failed Entries: {failedLines.Count}, Line(s): {string.Join(", ", failedLines)}.");
                        }
                        DialogResult dialogResult = MessageBox.Show(sb.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (dialogResult == DialogResult.OK)
                        {
                            // The import is logged only when the summary box returns OK.
                            _activityLogger.LogActivity("Import", "Demography - State Master", LogUserId);
                        }
                        // The connection is closed after the summary box has been dismissed, and
                        // then GetState runs. If no data row reached the database, the connection
                        // was never opened in this call, and the state check skips the close.
                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }

                        // Refresh the state grid.
                        GetState();
                    }
                    catch (IOException ex)
                    {
                        // Reached for IOExceptions raised outside the per-row try, chiefly when
                        // ReadAllLines cannot read the file.
                        MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message,
                                       "File Open In Another Application",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        // Errors outside the per-row try, for example while building the summary
                        // or closing the connection, are logged with no message to the user.
                        string methodName = MethodBase.GetCurrentMethod().Name;
                        int errorLineNo = GetCurrentLineNumber();
                        LogError("An Error Occurred : " + ex, methodName, FormName, errorLineNo);
                    }
                }
            }
        }
    }
}
