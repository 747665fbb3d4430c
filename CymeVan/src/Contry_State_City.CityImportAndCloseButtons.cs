using CsvHelper.Configuration;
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
    public partial class Contry_State_City : Form
    {
        private void btnImpCity_Click(object sender, EventArgs e)
        {
            // Importing counts as "Create", so users without create rights cannot start an import.
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Create");

            if (!hasPermission)
            {
                MessageBox.Show("You do not have permission to import data from the " + RightsSubMenu + " module.",
                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Create an OpenFileDialog to allow the user to select a CSV file
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "CSV files (*.csv)|*.csv",
                Title = "Select a CSV File"
            };


            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Retrieve the selected file path
                string filePath = openFileDialog.FileName;
                int importedCount = 0;
                int invalidCount = 0;
                int stateMismatchCount = 0;
                List<int> invalidLines = new List<int>();
                List<int> stateMismatchLines = new List<int>();
                List<int> failedLines = new List<int>();
                List<string> missingStateCountryCombinations = new List<string>();

                try
                {

                    // Read all lines from the file
                    var lines = File.ReadAllLines(filePath);

                    // Check if the file is empty
                    if (lines.Length > 0)
                    {
                        // Get headers from the first line and trim spaces
                        var headers = lines[0].Split(',');
                        List<string> columnNames = new List<string>();
                        List<string> duplicateColumns = new List<string>();
                        List<string> missingColumns = new List<string>();
                        List<string> extraColumns = new List<string>(); // Track extra columns
                        List<string> blankColumns = new List<string>(); // Track blank columns

                        // Trim spaces from each header
                        for (int index = 0; index < headers.Length; index++)
                        {
                            // Headers are trimmed before all the checks, so " City Name" matches.
                            // Matching is still case-sensitive.
                            headers[index] = headers[index].Trim();
                        }

                        // Check for blank columns (empty or null headers), report each blank column
                        for (int index = 0; index < headers.Length; index++)
                        {
                            if (string.IsNullOrEmpty(headers[index]))
                            {
                                blankColumns.Add($"Column {index + 1}"); // Store the index of the blank column
                            }
                        }

                        // Check for duplicate columns
                        foreach (var header in headers)
                        {
                            // Duplicates are found after trimming. Each repeat beyond the first is
                            // listed again, so three copies list the name twice.
                            if (columnNames.Contains(header))
                            {
                                duplicateColumns.Add(header);
                            }
                            else
                            {
                                columnNames.Add(header);
                            }
                        }

                        // Required columns
                        string[] requiredColumns = { "Country Name", "State Name", "City Name" };

                        // Check for missing required columns
                        bool isOrderValid = true;
                        foreach (var requiredColumn in requiredColumns)
                        {
                            if (!headers.Contains(requiredColumn))
                            {
                                // isOrderValid only records whether a required column is missing.
                                // Header order is not checked.
                                isOrderValid = false;
                                missingColumns.Add(requiredColumn);
                            }
                        }

                        // Identify extra columns
                        foreach (var header in headers)
                        {
                            // A blank header also shows up here as an extra column, so it is
                            // reported twice.
                            if (!requiredColumns.Contains(header))
                            {
                                extraColumns.Add(header); // Store extra columns
                            }
                        }

                        // If there are duplicate, missing, extra or blank columns, show an error and return
                        if (duplicateColumns.Count > 0 || !isOrderValid || extraColumns.Count > 0 || blankColumns.Count > 0)
                        {
                            string message = "";

                            if (duplicateColumns.Count > 0)
                            {
                                message += $"Duplicate column names found: {string.Join(", ", duplicateColumns)}\n\n";
                            }

                            if (missingColumns.Count > 0)
                            {
                                message += "The following required columns are missing from the CSV file:\n";
                                message += string.Join("\n", missingColumns) + "\n\n";
                            }

                            if (extraColumns.Count > 0)
                            {
                                message += "The following extra columns are found in the CSV file and will be removed:\n";
                                message += string.Join("\n", extraColumns) + "\n\n";
                            }

                            if (blankColumns.Count > 0)
                            {
                                message += $"The following columns are blank and will be ignored:\n";
                                message += string.Join(", ", blankColumns);
                            }

                            MessageBox.Show(message, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        for (int i = 1; i < lines.Length; i++)
                        {
                            // Values are split on every comma with no quote handling, so a quoted
                            // field that holds a comma moves the later fields.
                            var row = lines[i].Split(',');

                            // Skip rows with missing fields
                            if (row.Length < 3)
                            {
                                // Line numbers are 1-based and count the header, so lines[1] is
                                // reported as line 2.
                                invalidLines.Add(i + 1);
                                invalidCount++;
                                continue;
                            }

                            // Fields are taken from the positions of their headers, so a file
                            // whose headers are in another order is read the same way.
                            string countryName = row[Array.IndexOf(headers, "Country Name")].Trim();
                            string stateName = row[Array.IndexOf(headers, "State Name")].Trim();
                            string cityName = row[Array.IndexOf(headers, "City Name")].Trim();

                            // Validate city name, state name and country name
                            if (string.IsNullOrEmpty(cityName) || string.IsNullOrEmpty(stateName) || string.IsNullOrEmpty(countryName))
                            {
                                // A blank or whitespace-only country, state or city is invalid,
                                // because all three were trimmed first.
                                invalidLines.Add(i + 1);
                                invalidCount++;
                                continue; // Skip invalid row
                            }

                            // Each row gets its own try, so a failing row is logged and the loop
                            // goes on. Such a row's line is recorded and listed in the summary as
                            // a failed entry.
                            try
                            {
                                // Code to get Country ID
                                InstituteId = GetInstIdForUser();
                                DbConnecton();
                                string countryQuery = @"SELECT Cid FROM Country_Master 
                                                            WHERE CName = @CountryName 
                                                            AND DeleteStatus = 0";

                                using (DbCommand cmdCountry = _dbManager.CreateCommand(countryQuery, connection))
                                {
                                    AddParameter(cmdCountry, "@CountryName", countryName);

                                    object countryResult = cmdCountry.ExecuteScalar();
                                    if (countryResult == null)
                                    {
                                        // A row whose country is unknown is counted with the state
                                        // mismatches, so the summary lists it as a country-state
                                        // pair.
                                        stateMismatchLines.Add(i + 1);
                                        missingStateCountryCombinations.Add($"{countryName} - {stateName}");
                                        stateMismatchCount++;
                                        // Inside the using blocks, continue still disposes
                                        // cmdCountry before the next row starts.
                                        continue;  // Skip invalid row if the country is not found
                                    }

                                    int countryId = Convert.ToInt32(countryResult);

                                    // Code to get State ID
                                    string stateQuery = @"SELECT Sid FROM State_Master 
                                                                WHERE LOWER (SName) = LOWER(@StateName)
                                                                AND Country_id = @CountryId 
                                                                AND DeleteStatus = 0";

                                    using (DbCommand cmdState = _dbManager.CreateCommand(stateQuery, connection))
                                    {
                                        AddParameter(cmdState, "@StateName", stateName);
                                        AddParameter(cmdState, "@CountryId", countryId);

                                        object stateResult = cmdState.ExecuteScalar();
                                        if (stateResult == null)
                                        {
                                            stateMismatchLines.Add(i + 1);
                                            missingStateCountryCombinations.Add($"{countryName} - {stateName}");
                                            stateMismatchCount++;
                                            continue;  // Skip invalid row if the state is not found
                                        }

                                        int stateId = Convert.ToInt32(stateResult);

                                        // Code to get Organization ID from the Country_Master table
                                        string orgQuery = "SELECT OrganizationId FROM Country_Master WHERE Cid = @CountryId";
                                        DbCommand cmdOrg = _dbManager.CreateCommand(orgQuery, connection);
                                        AddParameter(cmdOrg, "@CountryId", countryId);

                                        object orgResult = cmdOrg.ExecuteScalar();
                                        // A missing or NULL OrganizationId becomes 0 and is both
                                        // stored and hashed as "0".
                                        int orgId = (orgResult != null && orgResult != DBNull.Value)
                                            ? Convert.ToInt32(orgResult)
                                            : 0;

                                        // Code to get InstId from the Country_Master table
                                        string instIdQuery = "SELECT InstId FROM Country_Master WHERE Cid = @CountryId";
                                        DbCommand cmdInstId = _dbManager.CreateCommand(instIdQuery, connection);
                                        AddParameter(cmdInstId, "@CountryId", countryId);

                                        object instIdResult = cmdInstId.ExecuteScalar();
                                        // InstId is kept as text for the checksum. When it is
                                        // missing it stays DBNull, which is inserted as NULL and
                                        // hashed as DBNull's string form.
                                        object instId = (instIdResult != null && instIdResult != DBNull.Value)
                                            ? (object)instIdResult.ToString()
                                            : DBNull.Value;


                                        var cityUsing = cityName;
                                        // Ids are hashed as their decimal text, so country id 7 is
                                        // hashed as "7".
                                        var stateUsing = stateId.ToString();
                                        var countryUsing = countryId.ToString();
                                        var orgIdUsing = orgId.ToString();
                                        var logInUser = LogUserId;
                                        // This one formatted string is both hashed and inserted as
                                        // CreatedDate. Reading the clock twice could give two
                                        // different seconds and break the checksum.
                                        string currentTimeStampUsing = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                        var cUpdatedBy = "";
                                        var cUpdatedIpAddress = "";
                                        var cUpdatedDate = "";
                                        // The checksum is eleven CRC values joined by commas, in a
                                        // fixed order: city, state id, country id, institute,
                                        // user, timestamp, organisation id, IP, then the three
                                        // update fields, which are empty strings at creation. Any
                                        // reader that re-checks a row must rebuild the same order
                                        // from the same strings.
                                        string crc_calculation_code = CrcUtility.CalculateCRC(cityUsing) + "," +
                                                                 CrcUtility.CalculateCRC(stateUsing) + "," +
                                                                 CrcUtility.CalculateCRC(countryUsing) + "," +
                                                                 // if Login User Id is Not Obvitra -- For all Organization
                                                                 // if Login User Id is Obvitra -- For Obvitra only  
                                                                 (LogUserId != "Obvitra" && OrgId != 0 ?
                                                                      CrcUtility.CalculateCRC(InstituteId.ToString()) :
                                                                      CrcUtility.CalculateCRC(instId.ToString()))
                                                                 + "," +
                                                                 CrcUtility.CalculateCRC(logInUser) + "," +
                                                                 CrcUtility.CalculateCRC(currentTimeStampUsing) + "," +
                                                                 CrcUtility.CalculateCRC(orgIdUsing) + "," +
                                                                 CrcUtility.CalculateCRC(ipAddress) + "," +
                                                                 CrcUtility.CalculateCRC(cUpdatedBy) + "," +
                                                                 CrcUtility.CalculateCRC(cUpdatedIpAddress) + "," +
                                                                 CrcUtility.CalculateCRC(cUpdatedDate);

                                        // Insert the City into the City_Master table
                                        string insertQuery = @"INSERT INTO City_Master (CName, StateId, CountryId, Createdby, 
                                                                                        CreatedDate, InstId, OrganizationId,Created_IP_Last,CRC) 
                                                                                VALUES (@CityName, @StateId, @CountryId, @CreatedBy, @CreatedDate,
                                                                                        @InstituteId, @OrgId,@Created_IP_Last,@CRC)";

                                        using (DbCommand cmdInsert = _dbManager.CreateCommand(insertQuery, connection))
                                        {
                                            AddParameter(cmdInsert, "@CityName", cityName);
                                            AddParameter(cmdInsert, "@StateId", stateId);
                                            AddParameter(cmdInsert, "@CountryId", countryId);
                                            AddParameter(cmdInsert, "@CreatedBy", LogUserId);
                                            AddParameter(cmdInsert, "@CreatedDate", currentTimeStampUsing);
                                            // Same test as in the checksum: the form's InstituteId
                                            // is used unless the user is "Obvitra" or OrgId is 0,
                                            // in which case the country's own InstId is used.
                                            // Changing one branch without the other makes the
                                            // stored CRC disagree with the stored InstId.
                                            if (LogUserId != "Obvitra" && OrgId != 0)
                                            {
                                                AddParameter(cmdInsert, "@InstituteId", InstituteId);
                                            }
                                            else
                                            {
                                                AddParameter(cmdInsert, "@InstituteId", instId);
                                            }

                                            AddParameter(cmdInsert, "@OrgId", orgId);
                                            AddParameter(cmdInsert, "@Created_IP_Last", ipAddress);
                                            AddParameter(cmdInsert, "@CRC", crc_calculation_code);

                                            cmdInsert.ExecuteNonQuery();
                                            importedCount++;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                failedLines.Add(i + 1);
                                string callingMethodName = MethodBase.GetCurrentMethod().Name;
                                int lineNumber = GetCurrentLineNumber();
                                LogError("An Error Occurred : " + ex?.ToString(), callingMethodName, FormName, lineNumber);
                            }
                        }

                        // Close the database connection
                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }

                        StringBuilder summaryMessage = new StringBuilder();
                        summaryMessage.AppendLine("Import completed.");
                        summaryMessage.AppendLine($"Cities Imported: {importedCount}");

                        if (invalidCount > 0)
                        {
                            summaryMessage.AppendLine($"Invalid Entries (null or empty): {invalidCount} " +
                                $",Line(s): {string.Join(", ", invalidLines)}.");
                        }
                        // This count includes rows whose country was not found, not only those
                        // whose state was missing.
                        if (stateMismatchCount > 0)
                        {
                            summaryMessage.AppendLine($"Non-Existing State Entries: {stateMismatchCount} " +
                                $",Line(s): {string.Join(", ", stateMismatchLines)}" +
                                $" ,State-Country Combinations: {string.Join(", ", missingStateCountryCombinations)}.");
                        }
                        if (failedLines.Count > 0)
                        {
                            summaryMessage.AppendLine($"Failed Entries: {failedLines.Count} " +
                                $",Line(s): {string.Join(", ", failedLines)}.");
                        }
                        DialogResult dialog = MessageBox.Show(summaryMessage.ToString(), "Import Summary",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // MessageBox with only an OK button returns OK, so the activity is logged
                        // whenever the summary is shown.
                        if (dialog == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Import", "Demography - City Master", LogUserId);
                        }
                        // The city grid is reloaded so newly inserted rows appear.
                        GetCity();
                    }
                }
                catch (IOException ioEx)
                {
                    // IOException specifically for file in use scenario
                    MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ioEx.Message,
                        "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    string callingMethodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An Error Occurred : " + ex?.ToString(), callingMethodName, FormName, lineNumber);
                }
            }
        }

        /// <summary>
        /// Closing a panel also hides the overlay, so the main screen is usable again.
        /// </summary>
        private void btnCloseCountry1_Click(object sender, EventArgs e)
        {
            panelCountry.Visible = false;
            HideOverlay();
        }

        /// <summary>
        /// MouseHover and MouseLeave colour the close button red while the pointer is over it and
        /// restore the normal colours when it leaves.
        /// </summary>
        private void btnCloseCountry1_MouseHover(object sender, EventArgs e)
        {
            btnCloseCountry1.BackColor = System.Drawing.Color.Red;
            btnCloseCountry1.ForeColor = System.Drawing.Color.White;
        }

        private void btnCloseCountry1_MouseLeave(object sender, EventArgs e)
        {
            btnCloseCountry1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            btnCloseCountry1.ForeColor = System.Drawing.Color.Black;
        }

        private void btnCloseState1_Click(object sender, EventArgs e)
        {
            panelState.Visible = false;
            HideOverlay();
        }

        private void btnCloseState1_MouseHover(object sender, EventArgs e)
        {
            btnCloseState1.BackColor = System.Drawing.Color.Red;
            btnCloseState1.ForeColor = System.Drawing.Color.White;
        }

        private void btnCloseState1_MouseLeave(object sender, EventArgs e)
        {
            btnCloseState1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            btnCloseState1.ForeColor = System.Drawing.Color.Black;
        }

        private void btnCancelCT1_Click(object sender, EventArgs e)
        {
            panelCity.Visible = false;
            HideOverlay();
        }

        private void btnCancelCT1_MouseHover(object sender, EventArgs e)
        {
            btnCancelCT1.BackColor = System.Drawing.Color.Red;
            btnCancelCT1.ForeColor = System.Drawing.Color.White;
        }

        private void btnCancelCT1_MouseLeave(object sender, EventArgs e)
        {
            btnCancelCT1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            btnCancelCT1.ForeColor = System.Drawing.Color.Black;
        }


        /// <summary>
        /// The grid is replaced by a filtered copy of its current DataTable. Clone copies the
        /// columns only, and matching rows are copied by value. Because each press filters whatever
        /// the grid already shows, the full list comes back only when the grid is loaded again.
        /// </summary>
        private void btnNotVerified_Click(object sender, EventArgs e)
        {
            // Get the DataTable currently used in the DataGridView
            DataTable originalTable = (DataTable)dgvCountry.DataSource;

            // Clone the structure of the original DataTable to retain column definitions
            DataTable notVerifiedTable = originalTable.Clone();

            // Loop through the original DataTable to copy rows where "IsVerified" is "Not Verified"
            foreach (DataRow row in originalTable.Rows)
            {
                // The match is exact text. Any other spelling or case of the status is left out.
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedTable.NewRow();
                    newRow.ItemArray = row.ItemArray;  // Copies the row values
                    notVerifiedTable.Rows.Add(newRow);
                }
            }

            // Assign the filtered DataTable back to the DataGridView
            dgvCountry.DataSource = notVerifiedTable;

            // Loop through the DataGridView and set the color for rows where "IsVerified" is "Not Verified"
            foreach (DataGridViewRow dgvRow in dgvCountry.Rows)
            {
                // Every row left in the grid passes the filter above, so all of them are coloured.
                // A null IsVerified cell would throw here.
                if (dgvRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    dgvRow.DefaultCellStyle.BackColor = Color.Red;
                    dgvRow.DefaultCellStyle.ForeColor = Color.White;  // Optional: set font color for readability
                }
            }
        }


        /// <summary>
        /// Same filtering as for countries, applied to the state grid.
        /// </summary>
        private void btnNotVerifiedST_Click(object sender, EventArgs e)
        {
            // Get the DataTable currently used in the DataGridView
            DataTable originalTable = (DataTable)dgvState.DataSource;

            // Clone the structure of the original DataTable to retain column definitions
            DataTable notVerifiedTable = originalTable.Clone();

            // Loop through the original DataTable to copy rows where "IsVerified" is "Not Verified"
            foreach (DataRow row in originalTable.Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedTable.NewRow();
                    newRow.ItemArray = row.ItemArray;  // Copies the row values
                    notVerifiedTable.Rows.Add(newRow);
                }
            }

            // Assign the filtered DataTable back to the DataGridView
            dgvState.DataSource = notVerifiedTable;

            // Loop through the DataGridView and set the color for rows where "IsVerified" is "Not Verified"
            foreach (DataGridViewRow dgvRow in dgvState.Rows)
            {
                if (dgvRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    dgvRow.DefaultCellStyle.BackColor = Color.Red;
                    dgvRow.DefaultCellStyle.ForeColor = Color.White;  // Optional: set font color for readability
                }
            }
        }

        /// <summary>
        /// Same filtering as for countries, applied to the city grid.
        /// </summary>
        private void btnNotVerifiedCT_Click(object sender, EventArgs e)
        {
            // Get the DataTable currently used in the DataGridView
            DataTable originalTable = (DataTable)dgvCity.DataSource;

            // Clone the structure of the original DataTable to retain column definitions
            DataTable notVerifiedTable = originalTable.Clone();

            // Loop through the original DataTable to copy rows where "IsVerified" is "Not Verified"
            foreach (DataRow row in originalTable.Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newRow = notVerifiedTable.NewRow();
                    newRow.ItemArray = row.ItemArray;  // Copies the row values
                    notVerifiedTable.Rows.Add(newRow);
                }
            }

            // Assign the filtered DataTable back to the DataGridView (Cities grid)
            dgvCity.DataSource = notVerifiedTable;

            // Loop through the DataGridView and set color for rows with "IsVerified" as "Not Verified"
            foreach (DataGridViewRow dgvRow in dgvCity.Rows)
            {
                if (dgvRow.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    dgvRow.DefaultCellStyle.BackColor = Color.Red;
                    dgvRow.DefaultCellStyle.ForeColor = Color.White;  // Optional: set font color for readability
                }
            }
        }

        /// <summary>
        /// DisposeResources runs on both the disposing and the finaliser paths, before the base
        /// class releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources(); // Call your cleanup method
            base.Dispose(disposing);
        }
    }
}
