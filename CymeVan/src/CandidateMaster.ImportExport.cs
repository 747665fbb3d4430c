/*
 * Imports candidate records from a CSV file on a background worker and exports the grid's visible
 * columns back to CSV, alongside a few grid and panel handlers. DoWork reads the header and rows
 * with ReadCsvLine and rejects the whole file if the header is off. It then checks each row,
 * resolves names to IDs through GetMasterId, skips duplicates found by CandidateExists and inserts
 * the rest one at a time. It hands a result array to RunWorkerCompleted, which shows the summary
 * and reloads the form. Both handlers share the connection field and the isProcessCompleted flag,
 * and each closes the connection when it is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace CymeVan
{
    public partial class CandidateMaster : Form
    {
        /// <summary>
        /// Runs on the worker thread with the CSV path as e.Argument. The work comes in two phases.
        /// First the header and all rows are read into a DataTable of string columns. Only after
        /// the header passes does it call DbConnecton and validate and insert row by row. On
        /// success e.Result gets an array of the table, the list of rejection messages and the
        /// count of inserted rows, in that order, and RunWorkerCompleted casts them back by index.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The path is read before the try block, so a missing argument throws out of DoWork
            // and reaches RunWorkerCompleted as e.Error rather than being caught below.
            string filePath = e.Argument.ToString();
            DataTable dt = new DataTable();

            try
            {


                // The reader is closed before any database work starts, so the file is held open
                // only while it is parsed.
                using (StreamReader sr = new StreamReader(filePath))
                {
                    // The first record is the header. An empty file still yields one empty header
                    // field, so it fails the check below with every required column missing and an
                    // empty extra column.
                    string[] headers = ReadCsvLine(sr);
                    HashSet<string> headerSet = new HashSet<string>();
                    List<string> duplicateColumns = new List<string>();
                    List<string> missingColumns = new List<string>();
                    List<string> extraColumns = new List<string>();
                    for (int i = 0; i < headers.Length; i++)
                    {
                        // Only the header names are trimmed. Data fields keep their spaces, so a
                        // field holding a single space later passes the IsNullOrEmpty checks.
                        headers[i] = headers[i].Trim();
                    }

                    foreach (string header in headers)
                    {
                        // A repeated name is recorded but gets no second DataTable column. Rows
                        // are read only when there are no duplicates, which keeps the header count
                        // equal to the column count that the row loop indexes by position.
                        if (headerSet.Contains(header))
                        {
                            duplicateColumns.Add(header);
                        }
                        else
                        {
                            headerSet.Add(header);
                            dt.Columns.Add(header);
                        }
                    }

                    // The header passes only when it holds exactly these 29 names, matched
                    // case-sensitively after trimming, in any order and with no repeats. For
                    // example a header spelled Roll No without the period is listed both as a
                    // missing column and as an extra one.
                    string[] requiredColumns = new[]
                    {"Institute Name", "Candidate Name", "Batch ID", "Roll No.", "Barcode No.","Date of Birth", "Phone No.", "Mobile No.", "Alternative No.","Address", "Country", "State", "City", "Email",
        "Registration No.","Date of Registration", "Application No.", "Date of Application","Cast", "Category", "Disability",
        "Date of SSC","Date of HSC","Date of Graduation","Date of Post Graduation","Qualification1","Qualification2","Qualification3","Qualification4"};

                    bool isHeaderValid = true;
                    foreach (string requiredColumn in requiredColumns)
                    {
                        if (!headers.Contains(requiredColumn))
                        {
                            isHeaderValid = false;
                            missingColumns.Add(requiredColumn);
                        }
                    }

                    // Every header outside the required list counts as an extra. A header that is
                    // both extra and repeated appears here once per occurrence.
                    foreach (string header in headers)
                    {
                        if (!requiredColumns.Contains(header))
                        {
                            extraColumns.Add(header);


                        }
                    }
                    // Any of the three findings stops the import. The messages are combined into
                    // one warning, the progress UI is hidden, isProcessCompleted is set false and
                    // the method returns without setting e.Result, so RunWorkerCompleted shows no
                    // summary.
                    if (duplicateColumns.Count > 0 || isHeaderValid == false || extraColumns.Count > 0)
                    {
                        string errorMessage = "";

                        if (duplicateColumns.Count > 0)
                        {
                            errorMessage += $"Duplicate column names found: {string.Join(", ", duplicateColumns)}\n\n";
                        }

                        if (missingColumns.Count > 0)
                        {
                            errorMessage += $"The following required columns are missing from the CSV file:\n{string.Join("\n", missingColumns)}\n\n";
                        }

                        if (extraColumns.Count > 0)
                        {
                            errorMessage += $"The following extra columns are found in the CSV file and will be removed:\n{string.Join("\n", extraColumns)}";
                        }

                        MessageBox.Show(errorMessage, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // These controls belong to the UI thread, so when this runs on the worker
                        // the change is marshalled through Invoke.
                        if (progressBar1.InvokeRequired)
                            progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                        else
                            progressBar1.Visible = false;

                        if (lblStatus.InvokeRequired)
                            lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                        else
                            lblStatus.Visible = false;
                        isProcessCompleted = false;
                        return;

                    }

                    else
                    {
                        // The flag is set before any row is read, so it stays true if a later step
                        // throws. RunWorkerCompleted then relies on e.Result being null to skip
                        // the summary.
                        isProcessCompleted = true;
                        while (!sr.EndOfStream)
                        {
                            // Quoted fields can span line breaks, so one record here may cover
                            // several physical lines of the file.
                            string[] rows = ReadCsvLine(sr);
                            DataRow dr = dt.NewRow();
                            // The loop goes by header count, not by field count. The fields a short
                            // row lacks (a blank line has one empty field) are read as empty, so
                            // the row checks below report that row. A row with more fields
                            // silently drops the surplus.
                            for (int i = 0; i < headers.Length; i++)
                            {
                                dr[i] = i < rows.Length ? rows[i] : "";
                            }
                            dt.Rows.Add(dr);
                        }
                    }

                }

                // DbConnecton is called only once the whole file has parsed and its header has
                // passed. Every query below, including those in GetMasterId and CandidateExists,
                // runs on the shared connection field, which the finally block closes.
                DbConnecton();
                // InvalidRows gets at most one message per row, since each check ends with
                // continue and the first failing check wins.
                List<string> InvalidRows = new List<string>();
                int successfulImports = 0;


                foreach (DataRow row in dt.Rows)


                {
                    // Every column read by name below is guaranteed to exist, because rows are
                    // only loaded after all 29 required names were found in the header.
                    if (string.IsNullOrEmpty(row["Institute Name"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Institute Name is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    // This message quotes the candidate name, which is empty in this case, so the
                    // Line number is what locates the row.
                    if (string.IsNullOrEmpty(row["Candidate Name"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Candidate Name is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (string.IsNullOrEmpty(row["Batch ID"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Batch ID is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (string.IsNullOrEmpty(row["Roll No."].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Roll Number is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (string.IsNullOrEmpty(row["Date of Birth"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Date Of Birth is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (string.IsNullOrEmpty(row["Phone No."].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Phone Number is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    // Phone No. is required and must pass ValidatePhoneNumber. Mobile No. and
                    // Alternative No. are optional and checked further down only when present.
                    if (!ValidatePhoneNumber(row["Phone No."].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Phone Number is not valid. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (string.IsNullOrEmpty(row["Email"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Email is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    if (!IsValidEmailAddress(row["Email"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Email is not valid. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (string.IsNullOrEmpty(row["Country"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because Country is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (string.IsNullOrEmpty(row["State"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because State is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (string.IsNullOrEmpty(row["City"].ToString()))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name: {row["Candidate Name"]} not imported because City is required. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    // All four lookups run before any of their results is checked, so a row with
                    // an unknown institute still costs the country, state and city queries. Each
                    // lookup returns -1 when no active row matches the name, compared
                    // case-insensitively.
                    string instituteName = row["Institute Name"].ToString();
                    int instituteId = GetMasterId("Institute_Master", "Inid", "Name", instituteName);





                    string countryName = row["Country"].ToString();
                    int countryId = GetMasterId("Country_Master", "Cid", "CName", countryName);

                    string stateName = row["State"].ToString();
                    int stateId = GetMasterId("State_Master", "Sid", "SName", stateName);

                    string cityName = row["City"].ToString();
                    int cityId = GetMasterId("City_Master", "Cid", "CName", cityName);



                    // The misses are reported in institute, country, state, city order, and only
                    // the first one is named even when several names are unknown.
                    if (instituteId == -1)
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because institute does not exist in the master. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (countryId == -1)
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because country does not exist in the master. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (stateId == -1)
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because state does not exist in the master. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    if (cityId == -1)
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because city does not exist in the master. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    // The optional numbers are checked after the master lookups. So a row with
                    // both an unknown city and a bad mobile number is reported for the city.
                    string mobileNo = row["Mobile No."].ToString();
                    if (!string.IsNullOrEmpty(mobileNo) && !ValidatePhoneNumber(mobileNo))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because Mobile No. is not valid. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }

                    string alternativeNo = row["Alternative No."].ToString();
                    if (!string.IsNullOrEmpty(alternativeNo) && !ValidatePhoneNumber(alternativeNo))
                    {
                        InvalidRows.Add($"Data for row with Candidate Name:{row["Candidate Name"]} not imported because Alternative No. is not valid. (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;
                    }
                    // CandidateExists gets the institute ID found again by name. A row is rejected
                    // when an active candidate with the same roll number already exists under that
                    // institute and its organisation.
                    string InstituteName = row["Institute Name"].ToString();
                    int Id = GetMasterId("Institute_Master", "Inid", "Name", InstituteName);
                    if (CandidateExists(row["Roll No."].ToString(), Id))
                    {
                        InvalidRows.Add($"A candidate with the same roll number and institute already exists. Candidate Name: {row["Candidate Name"]}, Roll Number: {row["Roll No."]} (Line {dt.Rows.IndexOf(row) + 1})");
                        continue;  // Skip to the next row
                    }
                    // The institute's OrganizationId becomes the new candidate's organisation.
                    // When the institute row is not found, ExecuteScalar returns null and 0 is
                    // used.
                    string queryp = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                    DbCommand checkCommand = _dbManager.CreateCommand(queryp, connection);
                    AddParameter(checkCommand, "@Inid", instituteId);

                    object result = checkCommand.ExecuteScalar();
                    int ordId = result != null ? Convert.ToInt32(result) : 0;

                    // Apart from txtdate, these copies feed only the CRC below; the insert
                    // parameters read the row again.
                    string txtfullname = row["Candidate Name"].ToString();
                    string txtrollno = row["Roll No."].ToString();
                    string txtdob = row["Date of Birth"].ToString();
                    string txtphone = row["Phone No."].ToString();
                    string txtmobile = row["Mobile No."].ToString();
                    string txtAlternativeno = row["Alternative No."].ToString();
                    string txtaddress = row["Address"].ToString();
                    string cbocuntry = countryId.ToString();
                    string cbostate = stateId.ToString();
                    string cboCity = cityId.ToString();
                    string txtemailid = row["Email"].ToString();
                    string txtcast = row["Cast"].ToString();
                    string txtcategory = row["Category"].ToString();
                    string txtDisablity = row["Disability"].ToString();
                    string txtDog = row["Date of Graduation"].ToString();
                    string txtDosse = row["Date of SSC"].ToString();
                    string txtDmse = row["Date of HSC"].ToString();
                    string txtDopg = row["Date of Post Graduation"].ToString();
                    string txtQ1 = row["Qualification1"].ToString();
                    string txtQual2 = row["Qualification2"].ToString();
                    string txtQual3 = row["Qualification3"].ToString();
                    string txtQual4 = row["Qualification4"].ToString();
                    string txtregno = row["Registration No."].ToString();
                    string txtappno = row["Application No."].ToString();
                    string txtbarcodeno = row["Barcode No."].ToString();
                    string txtDoreg = row["Date of Registration"].ToString();
                    string txtDoapl = row["Date of Application"].ToString();
                    string InstId = instituteId.ToString();
                    string txtBatchname = row["Batch ID"].ToString();
                    // Country, state, city, institute and organisation enter the CRC as their
                    // numeric IDs turned to text, not as the names from the file.
                    string ORG = ordId.ToString(); ;
                    string LogId = LogUserId;
                    // This is local time on a 24-hour clock, so five past two in the afternoon
                    // gives 14:05:00 after the date. The same string is stored in CreatedDate and
                    // hashed into the CRC, so the two stay in step.
                    string txtdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // userId, Active and txtEDate are empty here, yet each still adds an entry to
                    // the CRC list, which keeps the list at a fixed length.
                    string userId = "";
                    string Active = "";
                    string txtEDate = "";
                    // Each value is passed through CrcUtility.CalculateCRC on its own, and the
                    // results are joined into one string below.
                    string txtpfname = CrcUtility.CalculateCRC(txtfullname);
                    string txtprlno = CrcUtility.CalculateCRC(txtrollno);
                    string txtpdob = CrcUtility.CalculateCRC(txtdob);
                    string txtpphone = CrcUtility.CalculateCRC(txtphone);
                    string txtpmobile = CrcUtility.CalculateCRC(txtmobile);
                    string txtpalter = CrcUtility.CalculateCRC(txtAlternativeno);
                    string txtpaddress = CrcUtility.CalculateCRC(txtaddress);
                    string cbopcuntry = CrcUtility.CalculateCRC(cbocuntry);
                    string cbopstate = CrcUtility.CalculateCRC(cbostate);
                    string cbopcity = CrcUtility.CalculateCRC(cboCity);
                    string txtpemail = CrcUtility.CalculateCRC(txtemailid);
                    string txtpcast = CrcUtility.CalculateCRC(txtcast);
                    string txtpcategory = CrcUtility.CalculateCRC(txtcategory);
                    string txtpDisablity = CrcUtility.CalculateCRC(txtDisablity);
                    string txtpDog = CrcUtility.CalculateCRC(txtDog);
                    string txtpDosse = CrcUtility.CalculateCRC(txtDosse);
                    string txtpDmse = CrcUtility.CalculateCRC(txtDmse);
                    string txtpDopg = CrcUtility.CalculateCRC(txtDopg);
                    string txtpQ1 = CrcUtility.CalculateCRC(txtQ1);
                    string txtpQual2 = CrcUtility.CalculateCRC(txtQual2);
                    string txtpQual3 = CrcUtility.CalculateCRC(txtQual3);
                    string txtpQual4 = CrcUtility.CalculateCRC(txtQual4);
                    string txtpregno = CrcUtility.CalculateCRC(txtregno);
                    string txtpappno = CrcUtility.CalculateCRC(txtappno);
                    string txtpbarcodeno = CrcUtility.CalculateCRC(txtbarcodeno);
                    string txtpDoreg = CrcUtility.CalculateCRC(txtDoreg);
                    string txtpDoapl = CrcUtility.CalculateCRC(txtDoapl);
                    string InstpId = CrcUtility.CalculateCRC(InstId);
                    string txtpBatchname = CrcUtility.CalculateCRC(txtBatchname);
                    string LogpId = CrcUtility.CalculateCRC(LogId);
                    string txtpdate = CrcUtility.CalculateCRC(txtdate);
                    string ORGp = CrcUtility.CalculateCRC(ORG);
                    string ipaddess = CrcUtility.CalculateCRC(ipAddress);
                    string userIdc = CrcUtility.CalculateCRC(userId);
                    string actgive = CrcUtility.CalculateCRC(Active);
                    string txtpEProcess = CrcUtility.CalculateCRC(txtEDate);
                    // The 36 per-field checksums are joined with commas in this fixed order, which
                    // differs from the INSERT column order. Reordering, adding or removing an
                    // entry changes the CRC text stored with the candidate.
                    string CRCString = string.Join(",", new List<string>
                                                        {
                                                            txtpfname,
                                                            txtprlno,
                                                            txtpdob,
                                                            txtpphone,
                                                            txtpmobile,
                                                            txtpalter,
                                                            txtpaddress,
                                                            cbopcuntry,
                                                            cbopstate,
                                                            cbopcity,
                                                            txtpemail,
                                                            txtpcast,
                                                            txtpcategory,
                                                            txtpDisablity,
                                                            txtpDog,
                                                            txtpDosse,
                                                            txtpDmse,
                                                            txtpDopg,
                                                            txtpQ1,
                                                            txtpQual2,
                                                            txtpQual3,
                                                            txtpQual4,
                                                            txtpregno,
                                                            txtpappno,
                                                            txtpbarcodeno,
                                                            txtpDoreg,
                                                            txtpDoapl,
                                                            InstpId,
                                                            txtpBatchname,
                                                            LogpId,
                                                            txtpdate,
                                                            ORGp,
                                                            ipaddess,
                                                            userIdc,
                                                            actgive,
                                                            txtpEProcess
                                                        });
                    // Every value goes in as a parameter. The text columns receive the raw strings
                    // from the file, while the institute, country, state, city and organisation
                    // columns receive the resolved IDs.
                    string query = @"INSERT INTO Candidate_Master (InstituteId, FullName,BatchId,RollNo, 
                                                                        Barcode,DateOfBirth, PhoneNo, MobileNo, 
                                                                        AlternativeNo, Address1, CountryId,
                                                                        StateId, CityId, Email,
                                                                        RegistrationNo, ApplicationNo, 
                                                                         DateOfRegistration, DateOfApllication,
                                                                        Cast, Category, Disability, 
                                                                        DateOfSSE, DateOfHSE,DateOfGraduation, 
                                                                        DateofPG, Qualification1, Qualification2,
                                                                        Qualification3,Qualification4,  
                                                                        CreatedDate, CreatedBy,OrganizationId,Created_IP_Last,CRC)
                                                                 VALUES (@InstituteId, @FullName,@BatchId,@RollNo,
                                                                         @Barcode,@DateOfBirth,@PhoneNo,@MobileNo,
                                                                         @AlternativeNo,@Address1,@CountryId,
                                                                         @StateId,@CityId,@Email,
                                                                         @RegistrationNo,@ApplicationNo,
                                                                         @DateOfRegistration,@DateOfApllication,
                                                                         @Cast,@Category,@Disability,
                                                                         @DateOfSSE,@DateOfHSE,@DateOfGraduation,
                                                                         @DateofPG,@Qualification1,@Qualification2,
                                                                         @Qualification3,@Qualification4,
                                                                         @CreatedDate,@CreatedBy,@OrgId,@Created_IP_Last,@CRC)";
                    DbCommand command = _dbManager.CreateCommand(query, connection);


                    AddParameter(command, "@InstituteId", instituteId);
                    AddParameter(command, "@FullName", row["Candidate Name"].ToString());
                    AddParameter(command, "@BatchId", row["Batch ID"].ToString());
                    AddParameter(command, "@RollNo", row["Roll No."].ToString());
                    AddParameter(command, "@Barcode", row["Barcode No."].ToString());
                    // The date columns go through AddParameter1 rather than AddParameter, but the
                    // value passed is still the raw text from the file.
                    AddParameter1(command, "@DateOfBirth", row["Date of Birth"].ToString());
                    AddParameter(command, "@PhoneNo", row["Phone No."].ToString());
                    AddParameter(command, "@MobileNo", row["Mobile No."].ToString());
                    AddParameter(command, "@AlternativeNo", row["Alternative No."].ToString());
                    AddParameter(command, "@Address1", row["Address"].ToString());
                    AddParameter(command, "@CountryId", countryId);
                    AddParameter(command, "@StateId", stateId);
                    AddParameter(command, "@CityId", cityId);
                    AddParameter(command, "@Email", row["Email"].ToString());
                    AddParameter(command, "@RegistrationNo", row["Registration No."].ToString());
                    AddParameter(command, "@ApplicationNo", row["Application No."].ToString());
                    AddParameter1(command, "@DateOfRegistration", row["Date of Registration"].ToString());
                    AddParameter1(command, "@DateOfApllication", row["Date of Application"].ToString());
                    AddParameter(command, "@Cast", row["Cast"].ToString());
                    AddParameter(command, "@Category", row["Category"].ToString());
                    AddParameter(command, "@Disability", row["Disability"].ToString());
                    AddParameter1(command, "@DateOfSSE", row["Date of SSC"].ToString());
                    AddParameter1(command, "@DateOfHSE", row["Date of HSC"].ToString());
                    AddParameter1(command, "@DateOfGraduation", row["Date of Graduation"].ToString());
                    AddParameter1(command, "@DateofPG", row["Date of Post Graduation"].ToString());
                    AddParameter(command, "@Qualification1", row["Qualification1"].ToString());
                    AddParameter(command, "@Qualification2", row["Qualification2"].ToString());
                    AddParameter(command, "@Qualification3", row["Qualification3"].ToString());
                    AddParameter(command, "@Qualification4", row["Qualification4"].ToString());
                    AddParameter(command, "@CreatedDate", txtdate);
                    // CreatedBy and Created_IP_Last take the form's LogUserId and ipAddress
                    // fields, the same values that were hashed into the CRC.
                    AddParameter(command, "@CreatedBy", LogUserId);
                    AddParameter(command, "@OrgId", ordId);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    AddParameter(command, "@CRC", CRCString);


                    // Each row is inserted on its own with no surrounding transaction. An
                    // exception here ends the loop and leaves earlier rows committed; it is
                    // logged and shown, and e.Result remains unset.
                    command.ExecuteNonQuery();
                    // The count goes up only after ExecuteNonQuery returns, so the total matches
                    // the rows actually written.
                    successfulImports++;
                }
                // This line is reached only when every data row has been handled, and the summary
                // in RunWorkerCompleted depends on it.
                e.Result = new object[] { dt, InvalidRows, successfulImports };


            }
            catch (IOException ex)
            {
                // Any IOException, including one raised while reading rows, is reported as the
                // file being open elsewhere. e.Result stays null, so no summary follows.
                MessageBox.Show("The file you are trying to access is currently open in another application. Please close the file in that application and try again.\n\n" + ex.Message,
                    "File Open In Another Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // An error caught here is logged with this method's name and is not rethrown, so
                // it reaches RunWorkerCompleted with e.Error null and e.Result unset.
                LogError(ex.Message, methodName, FormName, lineNumber);
                MessageBox.Show("The import stopped because of an error. Rows read before it may already be saved.\n\n" + ex.Message,
                    "Import Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs on every exit, including the early return after a failed header check,
                // which happens before DbConnecton is called.
                connection.Close();
            }




        }

        /// <summary>
        /// Runs back on the UI thread. The summary is shown only when the header check passed and
        /// DoWork got far enough to set e.Result. When DoWork ended in an exception, results is
        /// null and DoWork has already shown the error.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The controls are hidden here for every outcome. On the header-failure path
                // DoWork has already hidden them.
                progressBar1.Visible = false;
                lblStatus.Visible = false;

                // e.Error is set only when an exception leaves DoWork. Errors caught inside DoWork
                // were logged and shown there, so they arrive here with e.Error null.
                if (e.Error != null)
                {
                    // Handle the exception here
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An error occure : " + e.Error?.ToString(), methodName, FormName, lineNumber);

                }
                else
                {
                    if (isProcessCompleted)
                    {
                        // The casts depend on DoWork's array order: table first, then rejection
                        // messages, then the success count.
                        object[] results = (object[])e.Result;
                        if (results != null)
                        {
                            DataTable dt = (DataTable)results[0];
                            List<string> invalideRows = (List<string>)results[1];
                            int successfulImports = (int)results[2];
                            string message = $"{successfulImports} candidates were imported successfully.";
                            if (invalideRows.Count > 0)
                            {
                                message += "\n\nThe following invalid data occurred:\n" + string.Join("\n", invalideRows);
                            }

                            // The activity is logged once the dialog is closed with OK, so an
                            // import that reached the summary is recorded even when no row was
                            // inserted.
                            DialogResult result = MessageBox.Show(message, "Import Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (result == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Import", "Candidate Master", LogUserId);
                            }

                            // The form is reset and the grid and combo boxes are reloaded, so
                            // newly inserted candidates appear.
                            ClearCandidatepanel();

                            LoadCandidateData();
                            FillCountryCmb();
                            FillCandidateSearchCmb();
                            FillInstitutecmb();


                        }
                    }



                }
            }


            catch (NullReferenceException ex)
            {

                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

            }

            finally
            {
                // The shared connection is closed here as well as in DoWork's finally block.
                connection.Close();
            }

        }




        /// <summary>
        /// Counts candidates with the given roll number under the given institute that are not
        /// deleted and that belong to that institute's organisation. A separate query reads that
        /// organisation first, and 0 is used when the institute has no row. Returns true for a
        /// count of one or more.
        /// </summary>
        private bool CandidateExists(string rollNo, int instituteId)
        {
            string queryp = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
            DbCommand checkCommand = _dbManager.CreateCommand(queryp, connection);
            AddParameter(checkCommand, "@Inid", instituteId);

            object result = checkCommand.ExecuteScalar();
            int ordId = result != null ? Convert.ToInt32(result) : 0;

            string query = @"SELECT COUNT(*) FROM Candidate_Master 
                                          WHERE RollNo = @RollNo 
                                        AND InstituteId = @InstId 
                                        AND DeleteStatus = 0 
                                        AND OrganizationId = @OrgId";
            DbCommand command = _dbManager.CreateCommand(query, connection);


            AddParameter(command, "@RollNo", rollNo);
            AddParameter(command, "@InstId", instituteId);
            AddParameter(command, "@OrgId", ordId);


            int count = Convert.ToInt32(command.ExecuteScalar());


            return count > 0;
        }

        /// <summary>
        /// Returns the ID column of an active row whose name column equals nameValue, ignoring
        /// case. It returns -1 when nothing matches or the result is not an integer. Only the name
        /// and organisation are parameters; the table and column names are placed into the SQL
        /// text, and the callers here pass them as literals.
        /// </summary>
        private int GetMasterId(string tableName, string idColumn, string nameColumn, string nameValue)
        {
            string query;
            // The "Obvitra" user with OrgId 0 searches every organisation. For any other user,
            // only institutes are limited to their OrgId, while countries, states and cities are
            // shared.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                query = $"SELECT {idColumn} FROM {tableName} WHERE LOWER({nameColumn}) = LOWER(@Name) AND DeleteStatus = 0";
            }
            else
            {
                if (tableName == "Country_Master" || tableName == "State_Master" || tableName == "City_Master")
                {
                    query = $"SELECT {idColumn} FROM {tableName} WHERE LOWER({nameColumn}) = LOWER(@Name) AND DeleteStatus = 0";
                }
                else
                {
                    query = $"SELECT {idColumn} FROM {tableName} WHERE LOWER({nameColumn}) = LOWER(@Name) AND DeleteStatus = 0 AND OrganizationId = @OrgId";
                }
            }

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@Name", nameValue);
                // @OrgId is added in every branch, even when the chosen query text does not refer
                // to it.
                AddParameter(command, "@OrgId", OrgId);

                // ExecuteScalar gives the first column of the first row, so if several active rows
                // share a name only one ID comes back. For example a match holding 12 parses to
                // 12, while no row gives null and so -1.
                object nId = command.ExecuteScalar();
                if (nId != null && int.TryParse(nId.ToString(), out int id))
                {
                    return id;
                }

            }

            return -1;
        }

        /// <summary>
        /// Reads one CSV record character by character and returns its fields. A double quote only
        /// toggles quoted mode and is never kept. Commas and line breaks inside quotes are kept as
        /// text, and an unquoted newline ends the record. At end of stream the last field is added
        /// anyway, so an empty stream yields one empty field.
        /// </summary>
        private string[] ReadCsvLine(StreamReader reader)
        {
            List<string> values = new List<string>();
            StringBuilder currentValue = new StringBuilder();
            bool insideQuotes = false;

            while (reader.Peek() > -1)
            {
                char c = (char)reader.Read();

                if (c == ',' && !insideQuotes)
                {
                    values.Add(currentValue.ToString());
                    currentValue.Clear();
                }
                else if (c == '"')
                {
                    // A doubled quote is not turned back into one quote, because each quote just
                    // flips the mode. For example the text "5"" pipe" reads as 5 pipe.
                    insideQuotes = !insideQuotes;
                }
                else if (insideQuotes || (c != '\n' && c != '\r'))
                {
                    // The line break that ends the record ('\n', or "\r\n" on a CRLF file) is
                    // not part of the last field.
                    currentValue.Append(c);
                }

                // This test comes after the append step, so a newline inside quotes is kept and
                // reading carries on to the next line.
                if (c == '\n' && !insideQuotes)
                {
                    break;
                }
            }

            // The field after the last comma is added here. A line a,b gives two fields, and a
            // line a,b, gives three, the last one empty.
            values.Add(currentValue.ToString());

            return values.ToArray();
        }

        /// <summary>
        /// Writes the grid's DataTable to a CSV file the user picks. It keeps only the columns
        /// whose same-named grid column exists and is visible. Headers are the DataTable column
        /// names, not the grid header text. The same visibility test runs for the header and for
        /// every row, so each line has the same number of cells.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The as cast gives null both when nothing is bound and when the source is not a
            // DataTable; either way the warning is shown.
            DataTable dataToExport = dgvCandidate.DataSource as DataTable;
            if (dataToExport == null)
            {
                MessageBox.Show("No data is currently displayed to export.",
                                "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;

                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers
                        bool isFirstColumn = true;
                        for (int i = 0; i < dataToExport.Columns.Count; i++)
                        {
                            string columnName = dataToExport.Columns[i].ColumnName;

                            if (dgvCandidate.Columns[columnName]?.Visible == true)
                            {
                                if (!isFirstColumn)
                                    writer.Write(",");

                                WriteCSVCell(writer, columnName);
                                isFirstColumn = false;
                            }
                        }
                        writer.WriteLine();

                        // Write data
                        foreach (DataRow row in dataToExport.Rows)
                        {
                            isFirstColumn = true;
                            for (int i = 0; i < dataToExport.Columns.Count; i++)
                            {
                                string columnName = dataToExport.Columns[i].ColumnName;

                                if (dgvCandidate.Columns[columnName]?.Visible == true)
                                {
                                    if (!isFirstColumn)
                                        writer.Write(",");

                                    // Only the two-character carriage-return and line-feed pair is
                                    // removed. A lone line feed or carriage return stays in the
                                    // value, and WriteCSVCell does not quote it.
                                    string cellValue = row[columnName].ToString().Replace("\r\n", "");
                                    WriteCSVCell(writer, cellValue);
                                    isFirstColumn = false;
                                }
                            }
                            writer.WriteLine();
                        }
                    }

                    // The export activity is logged only after the confirmation is dismissed with
                    // OK.
                    DialogResult result = MessageBox.Show("Candidate data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Candidate Master", LogUserId);
                    }

                }
            }
        }

        /// <summary>
        /// Quotes a value only when it holds a comma or a double quote, doubling each inner quote.
        /// For example a,b becomes "a,b" and 5" pipe becomes "5"" pipe". Other values, including
        /// empty ones, are written bare.
        /// </summary>
        private void WriteCSVCell(StreamWriter writer, string value)
        {
            bool isSpecialChar = value.Contains(",") || value.Contains("\"");

            if (isSpecialChar)
            {
                writer.Write($"\"{value.Replace("\"", "\"\"")}\"");
            }
            else
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Paints the top-left header cell itself. After drawing the background it finds the child
        /// control named headerCheckBox, centres it in the cell and sets Handled so the default
        /// header content is not drawn. For a cell 50 wide and a box 14 wide, the box sits 18
        /// pixels in. The lookup searches nested controls and takes the first match, so such a
        /// control must exist.
        /// </summary>
        private void dgvCandidate_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                e.PaintBackground(e.ClipBounds, false);
                Point location = e.CellBounds.Location;
                // Correctly find by name
                headerCheckBox = dgvCandidate.Controls.Find("headerCheckBox", true)[0] as CheckBox;

                // Position the header checkbox
                headerCheckBox.Location = new Point(
                    location.X + (e.CellBounds.Width - headerCheckBox.Width) / 2,
                    location.Y + (e.CellBounds.Height - headerCheckBox.Height) / 2);


                headerCheckBox.Visible = true;
                e.Handled = true;
            }
        }



        /// <summary>
        /// Resizing the first column repaints the grid, so the header cell is painted again and the
        /// box is recentred.
        /// </summary>
        private void dgvCandidate_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Index == 0) // Assuming the checkbox column is the first one
            {
                dgvCandidate.Invalidate();
            }
        }

        /// <summary>
        /// Scrolling moves the header cell, so the whole grid is redrawn to place the box again.
        /// </summary>
        private void dgvCandidate_Scroll(object sender, ScrollEventArgs e)
        {
            dgvCandidate.Invalidate(); // This will re-draw the grid, including the checkbox column
        }


        /// <summary>
        /// Closes the candidate panel and brings back the main list view. The not-verified button
        /// and count are shown again only when notVerifiedCanCount is above zero.
        /// </summary>
        private void btnClose1_Click(object sender, EventArgs e)
        {
            panelCandidate.Visible = false;
            HideOverlay();
            groupBox1.Visible = true;
            btnImport.Visible = true;
            btnExport.Visible = true;
            dgvCandidate.Visible = true;
            if (notVerifiedCanCount > 0)
            {
                btnNotVerifiedCan.Visible = true;
                lblNotVerifiedCanCount.Visible = true;
            }
        }



        /// <summary>
        /// Hovering turns the close button red with white text, and MouseLeave restores the
        /// inactive-caption colour and black text.
        /// </summary>
        private void btnClose1_MouseHover(object sender, EventArgs e)
        {
            btnClose1.BackColor = Color.Red;
            btnClose1.ForeColor = Color.White;

        }

        private void btnClose1_MouseLeave(object sender, EventArgs e)
        {
            btnClose1.BackColor = SystemColors.GradientInactiveCaption;
            btnClose1.ForeColor = Color.Black;
        }

        /// <summary>
        /// Replaces the grid's source with a copy that holds only the rows whose IsVerified text is
        /// exactly Not Verified, then colours them. Clone copies the columns but no rows, and
        /// ItemArray copies the values into each new row. A second click filters the already
        /// filtered table and gives the same rows.
        /// </summary>
        private void btnNotVerifiedCan_Click(object sender, EventArgs e)
        {
            DataTable filterDataGrid = ((DataTable)dgvCandidate.DataSource).Clone();
            foreach (DataRow row in ((DataTable)dgvCandidate.DataSource).Rows)
            {

                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newrow = filterDataGrid.NewRow();
                    newrow.ItemArray = row.ItemArray;
                    filterDataGrid.Rows.Add(newrow);
                }


            }
            dgvCandidate.DataSource = filterDataGrid;
            // Rows are coloured only after DataSource is set, because that is what creates the
            // grid rows being styled.
            foreach (DataGridViewRow row in dgvCandidate.Rows)
            {
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {

                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;


                }
            }
        }

        #region Disposing Codes Start

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on the disposing path. DisposeResources
            // runs on both paths, before the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }

        #endregion
    }
}
