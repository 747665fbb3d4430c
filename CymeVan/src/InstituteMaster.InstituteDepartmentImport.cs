/*
 * Imports institutes and institute departments into the database from CSV files the user picks,
 * each path gated by a "Create" rights check. Both handlers read the first line as a header and
 * reject the file unless its column names are exactly the expected set. They then parse each
 * following line, resolve names to ids with case-insensitive lookups limited to rows with
 * DeleteStatus = 0, and insert one row per valid line together with a comma-joined CRC string over
 * the stored values. Lines that fail are counted per reason with their CSV line numbers and
 * reported in one summary dialog, after which an activity entry is written and the form's reload
 * methods run. Both handlers share class members: connection, _dbManager, LogUserId and ipAddress.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        /// <summary>
        /// Handles the institute import. It checks rights, asks for a CSV, validates its 12-column
        /// header, then walks each data line through organization, country, state and city lookups
        /// and a duplicate check before inserting. Each stage that fails records the line and moves
        /// on, so one bad line does not stop the rest; only an exception ends the loop early.
        /// </summary>
        private void btnImpInst_Click(object sender, EventArgs e)
        {
            // Only users holding the "Create" right on this form may import; without it the user
            // sees a warning and nothing else runs, so no file dialog opens.
            bool result = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!result)
            {
                MessageBox.Show($"You do not have permission to import data from the {RightsSubMenu} module.",
                                "Access Denied",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }

            else
            {

                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv",
                    Title = "Select a CSV File"
                };
                // Cancelling the dialog returns without touching the file or the database.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Everything from opening the file to the summary runs inside this try. An
                    // IOException, for example when another program holds the file locked, gets
                    // its own dialog, and any other exception is logged. In both cases the loop
                    // stops where it was, rows inserted before that stay in the table, and no
                    // summary is shown.
                    try
                    {
                        string filePath = openFileDialog.FileName;

                        // One counter per outcome: inserted rows, lines with too few fields or an
                        // empty required value, lines whose country, state or city is unknown,
                        // lines whose institute already exists under the organization, and lines
                        // whose organization is unknown. numCountryNotExist covers all three place
                        // levels.
                        int numInserted = 0, numDataNull = 0, numCountryNotExist = 0, numInvalidInst = 0, numInvalidOrg = 0;
                        // validLineNumbersEmpty collects the lines rejected for too few fields or
                        // an empty required value.
                        List<int> validLineNumbersEmpty = new List<int>();
                        // validLineNumbersCountry gets one entry per line whose country, state or
                        // city lookup fails; validLineNumbersDuplicate gets one entry per line
                        // whose institute already exists.
                        List<int> validLineNumbersCountry = new List<int>(), validLineNumbersDuplicate = new List<int>();
                        List<int> invalidLineNumbersOrg = new List<int>();
                        // invalidValuesInst holds the place failures as "institute = Level(value)"
                        // notes, invalidValuesOrg the unknown organization names, and
                        // invalidValuesDuplicate the "institute = Organization(name)" notes, each
                        // filled in step with its line-number list.
                        List<string> invalidValuesInst = new List<string>(), invalidValuesOrg = new List<string>(), invalidValuesDuplicate = new List<string>();

                        // The reader stays open through the loop, the summary dialog and the
                        // reload calls, because all of them sit inside this using; the file is
                        // released only at the end.
                        using (StreamReader reader = new StreamReader(filePath))
                        {
                            // Read the header line
                            string[] headers = reader.ReadLine().Split(',');

                            // Trim whitespace from headers
                            for (int i = 0; i < headers.Length; i++)
                            {
                                // The header is split on every comma with no quote handling, and
                                // trimming drops only whitespace. So " Email " matches, but a
                                // quoted "Email" keeps its quotes and is reported as both missing
                                // and extra. An empty file makes ReadLine return null, and the
                                // Split call then throws into the general catch below.
                                headers[i] = headers[i].Trim();
                            }

                            // Check for duplicate column names
                            List<string> uniqueHeaders = new List<string>();
                            List<string> duplicateHeaders = new List<string>();
                            foreach (var header in headers)
                            {
                                // The comparison is exact and case-sensitive, so "Email" and
                                // "email" count as two distinct headers. Each repeat after the
                                // first is added, so a name that appears three times is listed
                                // twice.
                                if (uniqueHeaders.Contains(header))
                                {
                                    duplicateHeaders.Add(header);
                                }
                                else
                                {
                                    uniqueHeaders.Add(header);
                                }
                            }

                            // Define the expected headers
                            string[] expectedHeaders = new string[]
                            {
                                "Organization Name",
                                "Institute Name",
                                "Address",
                                "Country",
                                "State",
                                "City",
                                "Pincode",
                                "Phone",
                                "Mobile",
                                "Alternative No.",
                                "Email",
                                "Website"
                            };

                            // Check for missing and extra columns
                            bool isValidHeader = true;
                            List<string> missingColumns = new List<string>();
                            List<string> extraColumns = new List<string>();

                            // Every expected name must appear in the header. Together with the
                            // duplicate and extra checks, this means a passing header has exactly
                            // these 12 names, each once, in any order.
                            foreach (var expected in expectedHeaders)
                            {
                                // Headers are matched by name, and the data rows below are read
                                // from the positions of these names, in whatever order they come.
                                if (!headers.Contains(expected))
                                {
                                    // isValidHeader turns false exactly when missingColumns gains
                                    // an entry, so the two always agree.
                                    isValidHeader = false;
                                    missingColumns.Add(expected);
                                }
                            }

                            foreach (var header in headers)
                            {
                                // Any header not in the expected list counts as extra. This
                                // includes an empty name from a trailing comma, as in
                                // "...,Website,", which therefore also appears in the blank list.
                                if (!expectedHeaders.Contains(header))
                                {
                                    extraColumns.Add(header);
                                }
                            }


                            // Check for blank column names
                            List<string> blankHeaders = new List<string>();
                            for (int i = 0; i < headers.Length; i++)
                            {
                                // Blank names are reported by their 1-based position, so an empty
                                // third header becomes "Column 3".
                                if (string.IsNullOrEmpty(headers[i]))
                                {
                                    blankHeaders.Add($"Column {i + 1}");
                                }
                            }

                            // If there are duplicate headers, missing columns, extra columns, or blank column names, show an error
                            if (duplicateHeaders.Count > 0 || !isValidHeader || extraColumns.Count > 0 || blankHeaders.Count > 0)
                            {
                                // The message collects every header problem so the user sees all
                                // of them at once. Whichever sections appear, the return below
                                // ends the import after the dialog, so no data line is read from a
                                // file with any header problem.
                                string errorMessage = "";
                                if (duplicateHeaders.Count > 0)
                                {
                                    errorMessage += "Duplicate column names found: " + string.Join(", ", duplicateHeaders) + "\n\n";
                                }
                                if (missingColumns.Count > 0)
                                {
                                    errorMessage += $"The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumns.ToArray()) + "\n\n";
                                }
                                if (extraColumns.Count > 0)
                                {
                                    errorMessage += $"The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumns.ToArray()) + "\n\n";
                                }
                                if (blankHeaders.Count > 0)
                                {
                                    errorMessage += $"The following columns are blank and will be ignored:\n" + string.Join(", ", blankHeaders);

                                }
                                MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returning here also skips the summary, the activity log and the
                                // reload calls.
                                return;
                            }


                            // Read actual data lines
                            int lineNumber = 1;
                            // lineNumber starts at 1 for the header and is incremented before each
                            // read, so it equals the physical line in the file. The first data
                            // line reports as 2, and a blank line still advances the count so that
                            // later numbers stay aligned.
                            while (!reader.EndOfStream)
                            {
                                lineNumber++;

                                string line = reader.ReadLine();
                                // Each physical line gets its own TextFieldParser, so a quoted
                                // field may hold commas: "Main Rd, Block 2" stays one Address
                                // value. A quoted value cannot span lines, because ReadLine has
                                // already cut the line.
                                using (TextFieldParser parser = new TextFieldParser(new StringReader(line)))
                                {
                                    parser.TextFieldType = FieldType.Delimited;
                                    parser.SetDelimiters(",");
                                    // Split the line using the TextFieldParser to handle quoted fields properly
                                    string[] row = parser.ReadFields();
                                    // An empty line gives no fields and is skipped without being
                                    // counted in any summary section.
                                    if (row == null) continue; // blank line

                                    // Check for null or empty values in each column
                                    if (row.Length < 12)
                                    {
                                        // A passing header has exactly 12 columns, so every
                                        // IndexOf below yields 0 to 11, and a shorter row would
                                        // index past its end. Such a row is rejected here as an
                                        // empty-values line instead. Rows with more than 12 fields
                                        // pass, and their extra fields are ignored.
                                        validLineNumbersEmpty.Add(lineNumber); // line with empty columns
                                        numDataNull++;
                                    }
                                    else
                                    {
                                        // Each value is read at the position its header name
                                        // holds, so columns may come in any order. IndexOf cannot
                                        // return -1 here, because the header check guaranteed
                                        // every name.
                                        string OrgValue = row[Array.IndexOf(headers, "Organization Name")].Trim(), InstValue = row[Array.IndexOf(headers, "Institute Name")].Trim(), Address = row[Array.IndexOf(headers, "Address")].Trim();
                                        string Country = row[Array.IndexOf(headers, "Country")].Trim(), State = row[Array.IndexOf(headers, "State")].Trim(), City = row[Array.IndexOf(headers, "City")].Trim(), PinCode = row[Array.IndexOf(headers, "Pincode")].Trim();
                                        string Phone = row[Array.IndexOf(headers, "Phone")].Trim(), MobileNo = row[Array.IndexOf(headers, "Mobile")].Trim(), AlternativeNo = row[Array.IndexOf(headers, "Alternative No.")].Trim(), Email = row[Array.IndexOf(headers, "Email")].Trim(), Website = row[Array.IndexOf(headers, "Website")].Trim();
                                        // Seven values are required: organization, institute,
                                        // country, state, city, phone and email. Address, pincode,
                                        // mobile, alternative number and website may be empty and
                                        // are passed on as empty strings. A line of only commas,
                                        // ",,,,,,,,,,,", has 12 empty fields and lands in the
                                        // empty-values count.
                                        if (!string.IsNullOrEmpty(OrgValue) && !string.IsNullOrEmpty(InstValue) && !string.IsNullOrEmpty(Country) && !string.IsNullOrEmpty(State) && !string.IsNullOrEmpty(City) && !string.IsNullOrEmpty(Phone) && !string.IsNullOrEmpty(Email))
                                        {
                                            // DbConnecton runs once for each line that passes the
                                            // required-value check, before that line's queries use
                                            // connection.
                                            DbConnecton();

                                            //Fetching Organisation Id
                                            string OrgId = "SELECT Oid FROM Organization_Details \r\n                                                        WHERE LOWER (OrgName) = LOWER(@OrgName)\r\n                                                        AND DeleteStatus = 0";

                                            // Both sides are lowercased, so "north campus" matches
                                            // "North Campus", and only rows with DeleteStatus = 0
                                            // count. ExecuteScalar returns null when no row
                                            // matches; when several match, it returns the first
                                            // row's Oid.
                                            using (DbCommand command = _dbManager.CreateCommand(OrgId, connection))
                                            {
                                                AddParameter(command, "@OrgName", OrgValue);
                                                object result1 = command.ExecuteScalar();

                                                // An unknown organization ends this line before any
                                                // place lookup. The line counts only as an invalid
                                                // organization, even if its country is also unknown.
                                                if (result1 == null)
                                                {
                                                    invalidLineNumbersOrg.Add(lineNumber); // Track invalid line number
                                                    invalidValuesOrg.Add(OrgValue);
                                                    numInvalidOrg++;
                                                }
                                                else
                                                {
                                                    // The organization id is converted once and reused
                                                    // for the duplicate check, the insert and, as text,
                                                    // the CRC.
                                                    int OrganizationId = Convert.ToInt32(result1);

                                                    string CountriesId = "SELECT Cid FROM Country_Master \r\n                                                                WHERE LOWER (CName) = LOWER(@CountryName)\r\n                                                                AND DeleteStatus = 0";

                                                    // Country, state and city are resolved in that
                                                    // order, each narrowing the next. A state must
                                                    // belong to the matched country and a city to the
                                                    // matched state, so a city name that exists only
                                                    // under another state is reported as unknown.
                                                    using (DbCommand command1 = _dbManager.CreateCommand(CountriesId, connection))
                                                    {
                                                        AddParameter(command1, "@CountryName", Country);
                                                        object result8 = command1.ExecuteScalar();
                                                        // Only the first failing level is recorded, and the
                                                        // note names it. For example, institute X with
                                                        // unknown country Y is listed as "X = Country(Y)",
                                                        // and the line is not looked up further.
                                                        if (result8 == null)
                                                        {
                                                            // Track invalid line number
                                                            validLineNumbersCountry.Add(lineNumber);
                                                            numCountryNotExist++;
                                                            invalidValuesInst.Add($"{InstValue} = Country({Country})");
                                                        }
                                                        else
                                                        {
                                                            // The country id scopes the state query; it is also
                                                            // stored in the new row and hashed as its decimal
                                                            // text.
                                                            int CountryID = Convert.ToInt32(result8);

                                                            //Fetching State Id

                                                            string StateId = "SELECT Sid FROM State_Master \r\n                                                                    WHERE LOWER (SName) = LOWER(@StateName)\r\n                                                                    AND Country_id = @CountryId\r\n                                                                    AND DeleteStatus = 0";

                                                            // Filtering on the country id lets two countries
                                                            // share a state name without clashing.
                                                            using (DbCommand command2 = _dbManager.CreateCommand(StateId, connection))
                                                            {
                                                                AddParameter(command2, "@StateName", State);
                                                                AddParameter(command2, "@CountryId", CountryID);
                                                                object result2 = command2.ExecuteScalar();

                                                                if (result2 == null)
                                                                {
                                                                    // Track invalid line number
                                                                    validLineNumbersCountry.Add(lineNumber);
                                                                    numCountryNotExist++;
                                                                    // State failures share numCountryNotExist and
                                                                    // validLineNumbersCountry with country and city
                                                                    // failures; only the note text in invalidValuesInst
                                                                    // tells the three levels apart.
                                                                    invalidValuesInst.Add($"{InstValue} = State({State})");
                                                                }
                                                                else
                                                                {
                                                                    int StateIds = Convert.ToInt32(result2);


                                                                    //Fetching City Id
                                                                    string CityId = "SELECT Cid FROM City_Master \r\n                                                                        WHERE LOWER (CName) = LOWER(@CityName)\r\n                                                                        AND StateId = @StateId \r\n                                                                        AND DeleteStatus = 0";
                                                                    // The city query is scoped by the state id in the
                                                                    // same way the state query is scoped by the country.
                                                                    using (DbCommand command3 = _dbManager.CreateCommand(CityId, connection))
                                                                    {
                                                                        AddParameter(command3, "@CityName", City);
                                                                        AddParameter(command3, "@StateId", StateIds);
                                                                        object result3 = command3.ExecuteScalar();

                                                                        if (result3 == null)
                                                                        {
                                                                            // Track invalid line number
                                                                            validLineNumbersCountry.Add(lineNumber);
                                                                            numCountryNotExist++;
                                                                            invalidValuesInst.Add($"{InstValue} = City({City})");
                                                                        }
                                                                        else
                                                                        {
                                                                            // The city id reaches only the insert and the CRC
                                                                            // and plays no part in the duplicate check. The same
                                                                            // institute name under the same organization is
                                                                            // therefore a duplicate even when it lists another
                                                                            // city.
                                                                            int CityIds = Convert.ToInt32(result3);

                                                                            // An institute name may exist once per organization,
                                                                            // compared case-insensitively among rows with
                                                                            // DeleteStatus = 0; the same name under a different
                                                                            // organization is allowed. Earlier lines of this
                                                                            // file are already inserted on the same connection,
                                                                            // so a name repeated inside the file is caught on
                                                                            // its second occurrence.
                                                                            string selectQuery = "SELECT COUNT(*) FROM Institute_Master \r\n                                            WHERE LOWER(Name) = LOWER(@Name) \r\n                                            AND OrganizationId = @OrgId\r\n                                            AND DEleteStatus = 0";

                                                                            DbCommand selectCommand = _dbManager.CreateCommand(selectQuery, connection);
                                                                            AddParameter(selectCommand, "@Name", InstValue);
                                                                            AddParameter(selectCommand, "@OrgId", OrganizationId);


                                                                            object result4 = selectCommand.ExecuteScalar();
                                                                            // COUNT(*) always returns one row, so the result is
                                                                            // converted without a null check.
                                                                            int count = Convert.ToInt32(result4);


                                                                            if (count > 0)
                                                                            {
                                                                                // The duplicate note pairs the institute with its
                                                                                // organization, for example "X = Organization(Y)".
                                                                                validLineNumbersDuplicate.Add(lineNumber); // Track invalid line number
                                                                                invalidValuesDuplicate.Add($"{InstValue} = Organization({OrgValue})"); // Track invalid value
                                                                                numInvalidInst++;
                                                                            }
                                                                            else
                                                                            {
                                                                                //Insertion
                                                                                string Name = InstValue, Phone1 = Phone, Mobile = MobileNo, Alternative = AlternativeNo, Add = Address, Email1 = Email, Country1 = CountryID.ToString(), State1 = StateIds.ToString(), City1 = CityIds.ToString(), Pincode = PinCode, Website1 = Website, OrganizationId1 = OrganizationId.ToString(), CreatedBy = LogUserId;
                                                                                // The timestamp is formatted once, in local time
                                                                                // with the fixed "yyyy-MM-dd HH:mm:ss" layout, and
                                                                                // used both in the CRC and as the stored
                                                                                // CreatedDate, so the two agree to the second.
                                                                                string CreatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                                                // A new row has no modified or deleted values yet,
                                                                                // so these fields are hashed as empty strings; their
                                                                                // three hashes fill the last slots of the CRC
                                                                                // string.
                                                                                string ModifiedBy = "", ModifiedDate = "", DeleteBy = "";

                                                                                // Each hash comes from CrcUtility.CalculateCRC on
                                                                                // one value; ipAddress is the only hashed value not
                                                                                // taken from the CSV line or the lookups.
                                                                                string isqlDynamicServerCRC = CrcUtility.CalculateCRC(Name);
                                                                                string isqlDynamicClientCRC = CrcUtility.CalculateCRC(Phone1);
                                                                                string DirectWorldWideCRC = CrcUtility.CalculateCRC(Mobile);
                                                                                string logicallyCoherentHybridCRC = CrcUtility.CalculateCRC(Alternative);
                                                                                string CustomerServiceOrientedCRC = CrcUtility.CalculateCRC(Add);
                                                                                string Open_sourcedCRC = CrcUtility.CalculateCRC(Email1);
                                                                                string OpenmonitoredprocessCRC = CrcUtility.CalculateCRC(Country1);
                                                                                string MultiChannelCRC = CrcUtility.CalculateCRC(State1);
                                                                                string MonitoredCRC = CrcUtility.CalculateCRC(City1);
                                                                                string Quality_focusedCRC = CrcUtility.CalculateCRC(Pincode);
                                                                                string HelloCRC = CrcUtility.CalculateCRC(Website1);
                                                                                string heyCRC = CrcUtility.CalculateCRC(OrganizationId1);
                                                                                string hiCRC = CrcUtility.CalculateCRC(CreatedBy);
                                                                                string helloCRC = CrcUtility.CalculateCRC(CreatedDate);
                                                                                string Andvanced = CrcUtility.CalculateCRC(ipAddress);
                                                                                string demoCRC = CrcUtility.CalculateCRC(ModifiedBy);
                                                                                string veryCRC = CrcUtility.CalculateCRC(ModifiedDate);
                                                                                string okCRC = CrcUtility.CalculateCRC(DeleteBy);

                                                                                // The Join order, not the declaration order, sets
                                                                                // the stored layout. That order is name, phone,
                                                                                // mobile, alternative number, address, email,
                                                                                // country id, state id, city id, pincode, website,
                                                                                // created-by, created date, organization id, IP,
                                                                                // then the three empty fields: 18 entries. Anything
                                                                                // that rebuilds or splits this string must follow
                                                                                // the same order.
                                                                                string CRC = string.Join(",",
                                                                                    isqlDynamicServerCRC, isqlDynamicClientCRC, DirectWorldWideCRC,
                                                                                    logicallyCoherentHybridCRC, CustomerServiceOrientedCRC, Open_sourcedCRC, OpenmonitoredprocessCRC,
                                                                                    MultiChannelCRC, MonitoredCRC, Quality_focusedCRC, HelloCRC, hiCRC,
                                                                                    helloCRC, heyCRC, Andvanced,
                                                                                    demoCRC, veryCRC, okCRC);

                                                                                string InserQuery = "INSERT INTO Institute_Master (Name, Phone, Mobile, AlternativeNo,\r\n                                                                                    Address, Email, CountryId, StateId, CityId, PinCode, \r\n                                                                                    WebSite, Createdby, CreatedDate,\r\n                                                                                    Created_IP_Last,OrganizationId,CRC)\r\n                                                                            VALUES (@InstName, @Phone, @MobNo, @AltNo,\r\n                                                                                    @Address, @Email, @CountryId, @StateId, @CityId, @PinCode, \r\n                                                                                    @Website, @CreatedBy, @CreatedDate,\r\n                                                                                    @Created_IP_Last, @OrgId,@CRC)";

                                                                                // The ids are bound as numbers, except the
                                                                                // organization id, which goes in as its decimal
                                                                                // text. CreatedDate and Created_IP_Last take the
                                                                                // same values the CRC was built from.
                                                                                using (DbCommand command4 = _dbManager.CreateCommand(InserQuery, connection))
                                                                                {
                                                                                    AddParameter(command4, "@InstName", InstValue);
                                                                                    AddParameter(command4, "@Phone", Phone);
                                                                                    AddParameter(command4, "@MobNo", MobileNo);
                                                                                    AddParameter(command4, "@AltNo", AlternativeNo);
                                                                                    AddParameter(command4, "@Address", Address);
                                                                                    AddParameter(command4, "@Email", Email);
                                                                                    AddParameter(command4, "@CountryId", CountryID);
                                                                                    AddParameter(command4, "@StateId", StateIds);
                                                                                    AddParameter(command4, "@CityId", CityIds);
                                                                                    AddParameter(command4, "@PinCode", PinCode);
                                                                                    AddParameter(command4, "@Website", Website);
                                                                                    AddParameter(command4, "@CreatedBy", LogUserId);
                                                                                    AddParameter(command4, "@CreatedDate", CreatedDate);
                                                                                    AddParameter(command4, "@Created_IP_Last", ipAddress);
                                                                                    AddParameter(command4, "@OrgId", OrganizationId1);
                                                                                    AddParameter(command4, "@CRC", CRC);

                                                                                    // This method opens no transaction, so each row is
                                                                                    // written at once. An exception on a later line
                                                                                    // leaves the rows already inserted in place.
                                                                                    command4.ExecuteNonQuery();
                                                                                    numInserted++;
                                                                                }


                                                                            }
                                                                        }
                                                                    }

                                                                }

                                                            }

                                                        }

                                                    }
                                                }


                                            }


                                        }
                                        else
                                        {
                                            // Lines with an empty required value share the list
                                            // and counter used for lines with too few fields, so
                                            // the summary does not tell the two causes apart.
                                            validLineNumbersEmpty.Add(lineNumber); // Track invalid line number
                                            numDataNull++;
                                        }
                                    }
                                }
                            }

                            // The summary always states the inserted count. Each failure section
                            // is added only when its counter is above zero, so an import with no
                            // failures shows just two lines.
                            StringBuilder summaryMessage = new StringBuilder();
                            summaryMessage.AppendLine("Import completed.");
                            summaryMessage.AppendLine($"Institutes Imported: {numInserted}");

                            if (numInvalidInst > 0)
                            {
                                summaryMessage.AppendLine($"Duplicate Entries for Same Organization: {numInvalidInst}");
                                // Names and line numbers are appended together and kept in file
                                // order, so the nth name belongs to the nth line listed.
                                summaryMessage.AppendLine("Duplicate Institute Name: " + string.Join(", ", invalidValuesDuplicate));
                                summaryMessage.AppendLine("Duplicate Instituite Lines: " + string.Join(", ", validLineNumbersDuplicate));
                            }

                            if (numDataNull > 0)
                            {
                                // The leading newline puts a blank line before each failure
                                // section.
                                summaryMessage.AppendLine($"\nInvalid Entries (null or empty): {numDataNull}");
                                summaryMessage.AppendLine("Missing Values Lines: " + string.Join(", ", validLineNumbersEmpty));
                            }

                            if (numCountryNotExist > 0)
                            {
                                summaryMessage.AppendLine($"\nNon-Existing Country/State/City Entries: {numCountryNotExist}");
                                summaryMessage.AppendLine("Non-Existing Names: " + string.Join(", ", invalidValuesInst));
                                summaryMessage.AppendLine("Non-Existing Country/State/City Lines: " + string.Join(", ", validLineNumbersCountry));
                            }

                            if (numInvalidOrg > 0)
                            {
                                summaryMessage.AppendLine($"\nInvalid Organizations: {numInvalidOrg}");
                                summaryMessage.AppendLine("Invalid Organization Names: " + string.Join(", ", invalidValuesOrg));
                                summaryMessage.AppendLine("Invalid Organizations Lines: " + string.Join(", ", invalidLineNumbersOrg));
                            }
                            // The activity entry is written only when the dialog returns OK; the
                            // three calls below run either way.
                            DialogResult msg = MessageBox.Show(summaryMessage.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (msg == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Import", "Institute Master", LogUserId);
                            }

                            // These calls run after every import that got past the header check,
                            // even when no line was inserted, and before the file is released.
                            GetInstitute();
                            FillInstituteCmb();
                            Clearpanel1();
                        }

                    }
                    catch (System.IO.IOException ex)
                    {
                        // Reached mainly when the file cannot be opened, for example because
                        // another program holds it locked.
                        MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                        "Please close the file in that application and try again.\n\n" + ex.Message,
                                        "File Open In Another Application",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }

                    catch (Exception ex)
                    {
                        // The full exception text is logged with the method name and a line number
                        // from GetCurrentLineNumber. No summary is shown for the lines already
                        // processed.
                        string methodName = MethodBase.GetCurrentMethod().Name; // Automatically gets method name
                        int lineNumber = GetCurrentLineNumber();
                        LogError("An Error Occurred: " + ex?.ToString(), methodName, FormName, lineNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the department import. It checks rights, takes a CSV whose header must be
        /// exactly "Institute Name" and "Department Name", resolves each line's institute by name,
        /// takes that institute's organization, and inserts the department. Each line's database
        /// work has its own try, so a failing line is logged and the loop goes on.
        /// </summary>
        private void btnImpDep_Click(object sender, EventArgs e)
        {
            // This uses the same "Create" right as the institute import; without it no file dialog
            // opens.
            bool result = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!result)
            {
                MessageBox.Show($"You do not have permission to import data from the {RightsSubMenu} module.",
                                "Access Denied",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }

            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "CSV files (*.csv)|*.csv",
                    Title = "Select a CSV File"
                };
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string filePath = openFileDialog.FileName;

                        // Three outcomes are counted: inserted departments, lines with too few
                        // fields or an empty value, and lines with an unknown institute. A line
                        // that throws in the per-line try is counted in none of them.
                        int numInserted = 0, numDataNull = 0, numInvalidInst = 0;
                        List<int> validLineNumbersEmpty = new List<int>(), invalidLineNumbersInst = new List<int>();
                        List<string> invalidValuesInst = new List<string>();


                        // This using closes right after the loop, so the file is released before
                        // the summary dialog appears.
                        using (StreamReader reader = new StreamReader(filePath))
                        {

                            // Read the header line and validate the header
                            string[] headers = reader.ReadLine().Split(',');

                            // Trim whitespace from headers
                            for (int i = 0; i < headers.Length; i++)
                            {
                                // The header rules match the institute import: split on bare
                                // commas, trimmed, compared case-sensitively. A passing header
                                // holds exactly the two expected names, once each, in either
                                // order.
                                headers[i] = headers[i].Trim();
                            }

                            // Check for duplicate column names
                            List<string> uniqueHeaders = new List<string>();
                            List<string> duplicateHeaders = new List<string>();
                            foreach (var header in headers)
                            {
                                if (uniqueHeaders.Contains(header))
                                {
                                    duplicateHeaders.Add(header);
                                }
                                else
                                {
                                    uniqueHeaders.Add(header);
                                }
                            }

                            // Define the expected headers
                            string[] expectedHeaders = new string[]
                            {
                                "Institute Name",
                                "Department Name"
                            };

                            // Check for missing and extra columns
                            bool isValidHeader = true;
                            List<string> missingColumns = new List<string>();
                            List<string> extraColumns = new List<string>();

                            foreach (var expected in expectedHeaders)
                            {
                                // The names are matched here, and the rows are read from the
                                // positions of these names.
                                if (!headers.Contains(expected))
                                {
                                    isValidHeader = false;
                                    missingColumns.Add(expected);
                                }
                            }

                            foreach (var header in headers)
                            {
                                // An empty name from a trailing comma, as in "Institute
                                // Name,Department Name,", fails this check, so it also stops the
                                // import.
                                if (!expectedHeaders.Contains(header))
                                {
                                    extraColumns.Add(header);
                                }
                            }


                            // Check for blank column names
                            List<string> blankHeaders = new List<string>();
                            for (int i = 0; i < headers.Length; i++)
                            {
                                if (string.IsNullOrEmpty(headers[i]))
                                {
                                    blankHeaders.Add($"Column {i + 1}");
                                }
                            }

                            // If there are duplicate headers, missing columns, extra columns, or blank column names, show an error
                            if (duplicateHeaders.Count > 0 || !isValidHeader || extraColumns.Count > 0 || blankHeaders.Count > 0)
                            {
                                string errorMessage = "";
                                if (duplicateHeaders.Count > 0)
                                {
                                    errorMessage += "Duplicate column names found: " + string.Join(", ", duplicateHeaders) + "\n\n";
                                }
                                if (missingColumns.Count > 0)
                                {
                                    errorMessage += $"The following required columns are missing from the CSV file:\n" + string.Join("\n", missingColumns.ToArray()) + "\n\n";
                                }
                                if (extraColumns.Count > 0)
                                {
                                    errorMessage += $"The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumns.ToArray()) + "\n\n";
                                }
                                if (blankHeaders.Count > 0)
                                {
                                    errorMessage += $"The following columns are blank and will be ignored:\n" + string.Join(", ", blankHeaders);

                                }
                                MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Any header problem ends the handler here, before the loop, the
                                // summary, the log and GetDepartment.
                                return;
                            }


                            // Process the CSV file
                            int lineNumber = 1;
                            // As in the institute import, lineNumber tracks the physical line: the
                            // header is 1, the first data line is 2, and blank lines are included.
                            while (!reader.EndOfStream)
                            {
                                lineNumber++;
                                string line = reader.ReadLine();
                                // Per-line parsing lets a quoted department name contain a comma,
                                // for example "Physics, Applied".
                                using (TextFieldParser parser = new TextFieldParser(new StringReader(line)))
                                {
                                    parser.TextFieldType = FieldType.Delimited;
                                    parser.SetDelimiters(",");
                                    // Split the line using the TextFieldParser to handle quoted fields properly
                                    string[] row = parser.ReadFields();
                                    if (row == null) continue; // blank line

                                    // With exactly two header columns, IndexOf gives 0 or 1, so a
                                    // one-field line would index past its end; it is counted as an
                                    // empty-values line instead. Fields beyond the second are
                                    // ignored.
                                    if (row.Length < 2)
                                    {
                                        validLineNumbersEmpty.Add(lineNumber); // line with empty columns
                                        numDataNull++;
                                        continue; // Skip to the next iteration of the loop
                                    }


                                    // Get the values from the row
                                    string InstValue = row[Array.IndexOf(headers, "Institute Name")].Trim();
                                    // Values are read by header position, so "Department
                                    // Name,Institute Name" works as well as the other order.
                                    string DeptValue = row[Array.IndexOf(headers, "Department Name")].Trim();

                                    // Both values are required after trimming. A line like "X, "
                                    // trims its second field to empty and joins the same list as
                                    // short lines.
                                    if (string.IsNullOrEmpty(InstValue) || string.IsNullOrEmpty(DeptValue))
                                    {
                                        validLineNumbersEmpty.Add(lineNumber); // line with empty columns
                                        numDataNull++;
                                        continue; // Skip to the next iteration of the loop
                                    }

                                    // This per-line try keeps one line's database error from
                                    // ending the import. The exception is handled, the loop moves
                                    // to the next line, and that line is left out of every summary
                                    // count.
                                    try
                                    {
                                        // As in the institute import, DbConnecton runs before each
                                        // line's queries.
                                        DbConnecton();

                                        // Fetch the InstituteId from the database by InstName
                                        string queryInstId = "SELECT Inid FROM Institute_Master\r\n                                                            WHERE LOWER (Name) = LOWER(@InstituteName)\r\n                                                            AND DeleteStatus = 0";
                                        // The institute is looked up by name alone, across all
                                        // organizations, case-insensitively and limited to
                                        // DeleteStatus = 0. If several organizations hold an
                                        // institute of that name, the first row returned decides
                                        // both the institute and the organization below.
                                        using (DbCommand commandInstId = _dbManager.CreateCommand(queryInstId, connection))
                                        {
                                            AddParameter(commandInstId, "@InstituteName", InstValue);
                                            object resultInstId = commandInstId.ExecuteScalar();

                                            // An unknown institute is recorded with its name and
                                            // line, and nothing is inserted for it.
                                            if (resultInstId == null)
                                            {
                                                invalidValuesInst.Add($"{InstValue}");
                                                invalidLineNumbersInst.Add(lineNumber); // Track invalid instId number
                                                numInvalidInst++;
                                            }
                                            else
                                            {
                                                // InstituteId is reused for the organization lookup,
                                                // the insert and, as text, the CRC.
                                                int InstituteId = Convert.ToInt32(resultInstId);

                                                // Fetch OrganizationId using InstituteId
                                                string selectOrgIdQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                                                // The organization comes from the matched
                                                // institute's own row, so the CSV needs no
                                                // organization column; if no row comes back, the id
                                                // falls back to 0.
                                                DbCommand selectOrgIdCommand = _dbManager.CreateCommand(selectOrgIdQuery, connection);
                                                AddParameter(selectOrgIdCommand, "@Inid", InstituteId);
                                                object resultOrgId = selectOrgIdCommand.ExecuteScalar();
                                                int OrgId = resultOrgId != null ? Convert.ToInt32(resultOrgId) : 0;

                                                // As in the institute import, these strings exist
                                                // for the CRC. The name, ids, creator and timestamp
                                                // hashed are the same values bound to the insert,
                                                // and the three modified and deleted fields hash as
                                                // empty strings.
                                                string DeptName = DeptValue, CreatedBy = LogUserId;
                                                string CreatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                string ModifiedBy = "", ModifiedDate = "", DeleteBy = "";
                                                string InstId = InstituteId.ToString();
                                                string Organizations = OrgId.ToString();

                                                    string DirectWorldWideCRC = CrcUtility.CalculateCRC(DeptName);
                                                    string Open_sourcedCRC = CrcUtility.CalculateCRC(InstId);
                                                    string logicallyCoherentHybridCRC = CrcUtility.CalculateCRC(Organizations);
                                                    string CustomerServiceOrientedCRC = CrcUtility.CalculateCRC(CreatedBy);
                                                    string MultiChannelCRC = CrcUtility.CalculateCRC(CreatedDate);
                                                    string AndvancedCRC = CrcUtility.CalculateCRC(ipAddress);
                                                    string MonitoredCRC = CrcUtility.CalculateCRC(ModifiedBy);
                                                    string Quality_focusedCRC = CrcUtility.CalculateCRC(ModifiedDate);
                                                    string HelloCRC = CrcUtility.CalculateCRC(DeleteBy);

                                                    // The stored CRC string has 9 entries: department
                                                    // name, institute id, organization id, created-by,
                                                    // created date, IP, then the three empty modified
                                                    // and deleted fields. Anything that checks against
                                                    // it has to rebuild the string in this order.
                                                    string CRC = string.Join(",",
                                                        DirectWorldWideCRC, Open_sourcedCRC, logicallyCoherentHybridCRC,
                                                        CustomerServiceOrientedCRC, MultiChannelCRC, AndvancedCRC, MonitoredCRC,
                                                        Quality_focusedCRC, HelloCRC);

                                                    string InserQuery = "INSERT INTO Inst_Department_Master (DPName, InstId, Createdby, CreatedDate,\r\n                                                                                                   Created_IP_Last, OrganizationId,CRC)\r\n                                                                                           VALUES (@DeptName, @InstId, @Cby, @Created,\r\n                                                                                                   @Created_IP_Last, @OrgId,@CRC)";

                                                    // No existing-name check precedes this insert. Every
                                                    // line with a known institute and both values filled
                                                    // adds a row, so importing the same file twice adds
                                                    // each department twice.
                                                    using (DbCommand command4 = _dbManager.CreateCommand(InserQuery, connection))
                                                    {
                                                        AddParameter(command4, "@DeptName", DeptValue);
                                                        AddParameter(command4, "@InstId", InstituteId);
                                                        AddParameter(command4, "@Cby", LogUserId);
                                                        AddParameter(command4, "@Created", CreatedDate);
                                                        AddParameter(command4, "@Created_IP_Last", ipAddress);
                                                        AddParameter(command4, "@OrgId", OrgId);
                                                        AddParameter(command4, "@CRC", CRC);

                                                        command4.ExecuteNonQuery();
                                                        numInserted++;

                                                    }

                                            }

                                        }
                                    }
                                    catch (System.IO.IOException ex)
                                    {
                                        // This handler sits inside the per-line try, so after its
                                        // dialog the loop continues with the next line.
                                        MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                                        "Please close the file in that application and try again.\n\n" + ex.Message,
                                                        "File Open In Another Application",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                    }

                                    catch (Exception ex)
                                    {
                                        // The exception is logged with this handler's name and a
                                        // line number from GetCurrentLineNumber, then the loop
                                        // continues.
                                        string methodName = MethodBase.GetCurrentMethod().Name; // Automatically gets method name
                                        int currentLine = GetCurrentLineNumber();
                                        LogError("An Error Occurred: " + ex?.ToString(), methodName, FormName, currentLine);
                                    }


                                }
                            }
                        }

                            // The summary gives the inserted count, then adds the empty-values and
                            // unknown-institute sections only when their counters are above zero.
                            StringBuilder summaryMessage = new StringBuilder();
                            summaryMessage.AppendLine("Import completed.");
                            summaryMessage.AppendLine($"Departments Imported: {numInserted}");


                            if (numDataNull > 0)
                            {
                                summaryMessage.AppendLine($"\nInvalid Entries (null or empty): {numDataNull}");
                                summaryMessage.AppendLine("Missing Values Lines: " + string.Join(", ", validLineNumbersEmpty));

                            }


                            if (numInvalidInst > 0)
                            {
                                summaryMessage.AppendLine($"\nInvalid institute: {numInvalidInst}");
                                // Unknown institute names and their line numbers are each joined
                                // with newlines, so each appears on its own row in the dialog: all
                                // names first, then all numbers, both in file order.
                                summaryMessage.AppendLine("Invalid Institutes Name: " + string.Join("\n", invalidValuesInst));
                                summaryMessage.AppendLine($"Lines with Invalid Institutes : " + string.Join("\n", invalidLineNumbersInst));
                            }

                            // As in the institute import, the activity entry depends on the OK
                            // result, and GetDepartment runs either way.
                            DialogResult msg = MessageBox.Show(summaryMessage.ToString(), "Import Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (msg == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Import", "Institute Master(Department)", LogUserId);
                            }
                            GetDepartment();

                    }
                    catch (System.IO.IOException ex)
                    {
                        // This catch is outside the per-line try, so it handles errors on the file
                        // itself, such as a locked file when the reader opens it.
                        MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                        "Please close the file in that application and try again.\n\n" + ex.Message,
                                        "File Open In Another Application",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        // Any other error outside the per-line try, such as the null header line
                        // of an empty file, is logged here, and the summary is skipped.
                        string methodName = MethodBase.GetCurrentMethod().Name; // Automatically gets method name
                        int lineNumber = GetCurrentLineNumber();
                        LogError("An Error Occurred: " + ex?.ToString(), methodName, FormName, lineNumber);
                    }
                }
            }

        }
    }
}
