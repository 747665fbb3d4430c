/*
 * Runs the candidate report screen. The constructor opens a database connection and fills the
 * candidate name, roll number, registration number, application number and batch combos. Each
 * combo starts with a '--Select--' placeholder row, and its query either covers all candidates for
 * one hard-coded user id with OrgId 0 or is limited to the logged-in user's organization and
 * institutes. Choosing a roll number, name or batch rebinds the linked combos, and the shared
 * isUpdating flag keeps the selection events this raises from triggering each other. Show Report
 * checks the View right, picks one filter in a fixed order and binds a Crystal Reports document,
 * filled from Candidate_Master, to the viewer. Each query step calls DbConnecton first and closes
 * the connection afterwards, and failures are written to the ErrorDetails table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;

namespace CymeVan
{
    public partial class CandidateReports : Form
    {
        /// <summary>
        /// Used only when the license check at load fails, to press its deactivate button from
        /// code.
        /// </summary>
        readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Each report that is shown is added here and kept until Dispose closes and disposes it.
        /// The list stays null if the constructor returns early after a
        /// TypeInitializationException, which is why Dispose checks it for null.
        /// </summary>
        private List<ReportDocument> reportDocuments;
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Local address from ActivityLogger, stored with each ErrorDetails row as Created_IP_Last.
        /// </summary>
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every query. The fills close it after use, so the next DbConnecton call sees
        /// Closed and asks _dbManager for a new connection.
        /// </summary>
        private DbConnection connection;
        private RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// Form name passed to RoleRightManager.CheckRight. RightsSubMenu below appears only in the
        /// access-denied message.
        /// </summary>
        private string RightsFormName = "Reports - Candidates";
        private string RightsSubMenu = "Candidates";
        /// <summary>
        /// Recorded as FormName in each ErrorDetails row this form writes.
        /// </summary>
        private const string FormName = "CandidateReports";
        /// <summary>
        /// OrgId and LogUserId are copied from Login once, when the form is built. OrgId 0 together
        /// with the one hard-coded LogUserId selects the unfiltered query in every fill and report
        /// method. Any other user is limited to OrganizationId = OrgId, and in the combo fills also
        /// to institutes where a UserMaster row has Email equal to LogUserId.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;

        /// <summary>
        /// Set by DisposeResources so that a second call does nothing. That second call comes from
        /// Dispose, after an explicit call or after the license failure path.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Raised while code rebinds or reselects a combo. While it is true, the name, roll-number
        /// and batch handlers return at once, so a change made by code does not start another round
        /// of lookups. UpdateStudentNames and UpdateRollNumbers also clear it in their catch
        /// blocks.
        /// </summary>
        private bool isUpdating = false;
        LicenseAPI licenseApi = new LicenseAPI();

        public CandidateReports()
        {
            try
            {
                // A TypeInitializationException here means a type's static setup failed while the
                // controls were being built. The catch below treats that as a Crystal Reports
                // runtime problem.
                InitializeComponent();
            }
            catch (TypeInitializationException)
            {
                // Handles Crystal Reports issues
                CrystalReportsRuntimeHelper.ShowInstallerPrompt();
                // Returning skips all the setup below. The logger, database manager, connection
                // and combo data stay unset, and reportDocuments stays null.
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is only reported. Setup below continues with whatever controls
                // were created.
                MessageBox.Show($"An unexpected error occurred: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // The connection is fetched before the fills, but each fill still calls DbConnecton
            // and closes the connection when it is done.
            connection = _dbManager.GetDatabaseConnection();

            // Each fill binds its own combo with a placeholder at index 0. A failing fill is
            // logged, and the remaining fills still run.
            FillCandidatecmb();
            FillRollNocmb();
            FillRegNo();
            FillAppNo();
            FillBatchId();

            reportDocuments = new List<ReportDocument>();
        }

        // Call this to clean up resources
        public void DisposeResources()
        {
            // The disposed flag makes this body run once. Dispose calls it again, and so does the
            // license failure path in the load handler.
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        // Only an open connection is closed first. One already closed by a fill
                        // goes straight to Dispose.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // LogError calls DbConnecton, which asks _dbManager for a new connection when
                    // this one is closed or broken, or when reading its state throws
                    // ObjectDisposedException.
                    string methodname = MethodBase.GetCurrentMethod().Name;
                    int linenumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, methodname, FormName, linenumber);
                }
                finally
                {
                    // Set in finally so that a failed close still counts as disposed and is not
                    // retried.
                    disposed = true;
                }
            }
        }

        //to check db connection
        private void DbConnecton()
        {
            try
            {
                // The connection is replaced rather than reopened. After any fill has called Close
                // the state is Closed, so each query step normally runs on a fresh connection from
                // _dbManager.
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // Reading State on a connection that DisposeResources has already disposed can
                // throw ObjectDisposedException. The replacement is then fetched the same way.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception dbEx)
            {
                // Other failures, including those from GetDatabaseConnection itself, are shown
                // with the full exception text and followed by an exit prompt. Answering No
                // returns with the connection unchanged, and the caller goes on with its query.
                DialogResult dbConnecResult = MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd.." + dbEx, "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (dbConnecResult == DialogResult.OK)
                {
                    DialogResult result = MessageBox.Show("Are you sure you want to exit the application?", "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // The connection is released before Application.Exit ends the message
                        // loop.
                        DisposeResources(); // Cleanup before closing
                        Application.Exit();
                    }
                }
            }
        }

        //FINDING THE LINE NUMER
        private int GetCurrentLineNumber()
        {
            // Skipping one frame makes frame 0 the method that called this helper. The number
            // returned is the line of the call inside the catch block, not the line that threw.
            // GetFileLineNumber returns 0 when no debug symbols are available, so logged line
            // numbers can be 0.
            StackTrace trace = new StackTrace(1, true);
            StackFrame frame = trace.GetFrame(0);
            return frame.GetFileLineNumber();
        }
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameterName;
            // Null becomes DBNull.Value, so a missing value is sent as SQL NULL and the parameter
            // still has a value.
            param.Value = value ?? DBNull.Value;
            command.Parameters.Add(param);
        }

        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {

                // LogError can run after a fill has closed or lost the connection, so it fetches
                // one first, like every query step.
                DbConnecton();

                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                                     "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand cmd = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(cmd, "@ErrorDateTime", DateTime.Now);
                    AddParameter(cmd, "@ErrorMessage", errorMessage);
                    // Severity and state are fixed constants for every row this form writes.
                    AddParameter(cmd, "@ErrorSeverity", 16); // Default error severity
                    AddParameter(cmd, "@ErrorState", 1);     // Default error state
                    AddParameter(cmd, "@EventName", eventName);
                    AddParameter(cmd, "@FormName", formName);
                    AddParameter(cmd, "@ErrorLineNumber", lineNumber);
                    AddParameter(cmd, "@Created_IP_Last", ipAddress);

                    cmd.ExecuteNonQuery();
                }
                // Closed after the insert, as the fills do, so the next DbConnecton call gets a
                // new connection.
                connection.Close();
            }
            catch (Exception logEx)
            {
                // Handle logging errors (can log to a file or console as fallback)
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }

        //FILL Candidate COMBOBOX
        private void FillCandidatecmb()
        {
            try
            {
                //to check db connection
                DbConnecton();
                // Prepare SQL query
                string candidatecmbRetrive;
                // The unfiltered query applies only to the hard-coded user id with OrgId 0. Any
                // other user gets candidates of their organization whose institute has a
                // non-deleted UserMaster row with Email equal to LogUserId.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Both queries test GE.DeleteStatus = 0 in WHERE. Although the join is LEFT,
                    // this drops candidates whose institute has no Generate_Exam row. DISTINCT
                    // collapses the repeated rows the joins produce when an institute has several
                    // exams or users.
                    candidatecmbRetrive = "select DISTINCT CM.id,CM.FullName \r\n                                        from Candidate_Master CM\r\n                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                                        where CM.DeleteStatus = 0\r\n                                          and GE.DeleteStatus = 0";
                }
                else
                {
                    candidatecmbRetrive = "select DISTINCT CM.id,CM.FullName \r\n                                        from Candidate_Master CM\r\n                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                                        where CM.DeleteStatus = 0\r\n                                          and GE.DeleteStatus = 0\r\n\t\t\t\t\t\t\t\t\t\t  AND UM.DeleteStatus = 0\r\n                                          AND GE.OrganizationId = @OrgId\r\n                                          AND CM.OrganizationId = @OrgId\r\n\t\t\t\t\t\t\t\t\t\t  AND UM.Email = @LogUserId";
                }

                DbCommand cmd = _dbManager.CreateCommand(candidatecmbRetrive, connection);
                // Both parameters are added whichever query text was chosen, including the
                // unfiltered one that uses neither.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                // Closed right after the fill. The next query step relies on DbConnecton to fetch
                // a new connection.
                connection.Close();

                // The placeholder takes id 0 and the text '--Select--' at index 0, so
                // IsDefaultSelection reads '0' when nothing real is chosen.
                DataRow MyRow = dataTable.NewRow();
                MyRow[0] = 0;
                MyRow[1] = "--Select--";
                dataTable.Rows.InsertAt(MyRow, 0);

                cmbCandidateName.DisplayMember = "FullName";
                cmbCandidateName.ValueMember = "id";
                // This combo's value is the candidate id, not the name. CandidateWiseReport and
                // HandleStudentNameSelectionChange both read it as an id.
                cmbCandidateName.DataSource = dataTable;

            }
            catch (Exception ex)
            {
                string methodname = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodname, FormName, lineNumber);
            }
        }

        //FILL ROLLNO COMBOBOX
        private void FillRollNocmb()
        {
            try
            {
                //to check db connection
                DbConnecton();
                // Prepare SQL query
                string RollNocmbRetrive;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The unfiltered query returns a single column, RollNo. The filtered one
                    // returns InstId and RollNo, and the placeholder code below branches on the
                    // same condition to match that layout.
                    RollNocmbRetrive = "select DISTINCT CM.RollNo \r\n                                        from Candidate_Master CM\r\n                                        where CM.DeleteStatus = 0";
                }
                else
                {
                    // DISTINCT works on InstId and RollNo together, so a roll number shared by
                    // several institutes appears once for each of them.
                    RollNocmbRetrive = "select DISTINCT GE.InstId,CM.RollNo \r\n                                        from Candidate_Master CM\r\n                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                                        where CM.DeleteStatus = 0\r\n                                          and GE.DeleteStatus = 0\r\n\t\t\t\t\t\t\t\t\t\t  AND UM.DeleteStatus = 0\r\n                                          AND GE.OrganizationId = @OrgId\r\n                                          AND CM.OrganizationId = @OrgId\r\n                                          AND UM.Email = @LogUserId";
                }


                DbCommand cmd = _dbManager.CreateCommand(RollNocmbRetrive, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                connection.Close();

                DataRow MyRow = dataTable.NewRow();
                // Unfiltered, the table has only RollNo, so column 0 gets '--Select--'. Filtered,
                // column 0 is InstId and gets 0, while column 1, RollNo, gets the text. Either way
                // the placeholder's value is '--Select--', because ValueMember is RollNo.
                if(LogUserId == "Obvitra" && OrgId == 0)
                {
                    MyRow[0] = "--Select--";
                }
                else
                {
                    MyRow[0] = 0;
                    MyRow[1] = "--Select--";
                }
                dataTable.Rows.InsertAt(MyRow, 0);

                cmbRollNo.DisplayMember = "RollNo";
                cmbRollNo.ValueMember = "RollNo";
                // The value is the roll number itself, which UpdateStudentNames and
                // CandidateRollNoWiseReport send as @RollNo.
                cmbRollNo.DataSource = dataTable;

            }
            catch (Exception ex)
            {
                string methodname = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodname, FormName, lineNumber);
            }
        }

        //Registration no. 
        private void FillRegNo()
        {
            try
            {
                //to check db connection
                DbConnecton();
                // Prepare SQL query
                string regnocmbRetrive;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Both queries leave out null and empty RegistrationNo values, so the combo
                    // never lists a blank number.
                    regnocmbRetrive = "select DISTINCT CM.RegistrationNo \r\n                     from Candidate_Master CM\r\n                     where CM.DeleteStatus = 0\r\n                       AND CM.RegistrationNo IS NOT NULL \r\n                       AND CM.RegistrationNo != ''";
                }
                else
                {
                    regnocmbRetrive = "select DISTINCT GE.InstId, CM.RegistrationNo \r\n                     from Candidate_Master CM\r\n                     left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                     left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                     where CM.DeleteStatus = 0\r\n                       and GE.DeleteStatus = 0\r\n                       AND UM.DeleteStatus = 0\r\n                       AND GE.OrganizationId = @OrgId\r\n                       AND CM.OrganizationId = @OrgId\r\n                       AND UM.Email = @LogUserId \r\n                       AND CM.RegistrationNo IS NOT NULL \r\n                       AND CM.RegistrationNo != ''";
                }


                DbCommand cmd = _dbManager.CreateCommand(regnocmbRetrive, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                connection.Close();

                DataRow MyRow = dataTable.NewRow();
                // Same layout rule as in FillRollNocmb: one column unfiltered, and InstId plus
                // RegistrationNo filtered.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    MyRow[0] = "--Select--";
                }
                else
                {
                    MyRow[0] = 0;
                    MyRow[1] = "--Select--";
                }
                dataTable.Rows.InsertAt(MyRow, 0);

                cmbRegNo.DisplayMember = "RegistrationNo";
                cmbRegNo.ValueMember = "RegistrationNo";
                // This combo and cmbAppNo are hidden in the designer, but Show Report still reads
                // both through IsDefaultSelection.
                cmbRegNo.DataSource = dataTable;

            }
            catch (Exception ex)
            {
                string methodname = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodname, FormName, lineNumber);
            }
        }

        // Application No.
        private void FillAppNo()
        {
            try
            {
                //to check db connection
                DbConnecton();
                // Prepare SQL query
                string AppnocmbRetrive;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Null and empty ApplicationNo values are left out, as in FillRegNo.
                    AppnocmbRetrive = "select DISTINCT CM.ApplicationNo  \r\n                                        from Candidate_Master CM\r\n                                        where CM.DeleteStatus = 0\r\n                                          AND CM.ApplicationNo IS NOT NULL AND CM.ApplicationNo != ''";
                }
                else
                {
                    AppnocmbRetrive = "select DISTINCT GE.InstId,CM.ApplicationNo  \r\n                                        from Candidate_Master CM\r\n                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                                        where CM.DeleteStatus = 0\r\n                                          and GE.DeleteStatus = 0\r\n\t\t\t\t\t\t\t\t\t\t  AND UM.DeleteStatus = 0\r\n                                          AND GE.OrganizationId = @OrgId\r\n                                          AND CM.OrganizationId = @OrgId\r\n                                          AND UM.Email = @LogUserId\r\n                                          AND CM.ApplicationNo IS NOT NULL AND CM.ApplicationNo != ''";
                }


                DbCommand cmd = _dbManager.CreateCommand(AppnocmbRetrive, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                connection.Close();

                DataRow MyRow = dataTable.NewRow();
                // The placeholder layout follows the chosen query's columns, as in FillRollNocmb.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    MyRow[0] = "--Select--";
                }
                else
                {
                    MyRow[0] = 0;
                    MyRow[1] = "--Select--";
                }
                dataTable.Rows.InsertAt(MyRow, 0);

                cmbAppNo.DisplayMember = "ApplicationNo";
                cmbAppNo.ValueMember = "ApplicationNo";
                cmbAppNo.DataSource = dataTable;
            }
            catch (Exception ex)
            {
                string methodname = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodname, FormName, lineNumber);
            }
        }

        // Batch Id.
        private void FillBatchId()
        {
            try
            {
                //to check db connection
                DbConnecton();
                // Prepare SQL query
                string BatchIdcmbRetrive;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Null and empty BatchId values are left out, so after the placeholder the
                    // combo holds only real batch ids.
                    BatchIdcmbRetrive = "select DISTINCT CM.BatchId \r\n                                        from Candidate_Master CM\r\n                                       where CM.DeleteStatus = 0\r\n                                         AND CM.BatchId IS NOT NULL \r\n\t\t\t\t\t\t\t\t\t\t  AND CM.BatchId != ''";
                }
                else
                {
                    BatchIdcmbRetrive = "select DISTINCT GE.InstId,CM.BatchId \r\n                                        from Candidate_Master CM\r\n                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId\r\n                                       left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                                       where CM.DeleteStatus = 0\r\n                                          and GE.DeleteStatus = 0\r\n                                          AND UM.DeleteStatus = 0\r\n                                          AND GE.OrganizationId = @OrgId\r\n                                          AND CM.OrganizationId = @OrgId\r\n                                           AND UM.Email = @LogUserId\r\n                                         AND CM.BatchId IS NOT NULL \r\n\t\t\t\t\t\t\t\t\t\t  AND CM.BatchId != ''";
                }

                DbCommand cmd = _dbManager.CreateCommand(BatchIdcmbRetrive, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                connection.Close();

                DataRow MyRow = dataTable.NewRow();
                // With BatchId as ValueMember, the placeholder's value is '--Select--' in both
                // layouts. The batch handler tests for exactly that value.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    MyRow[0] = "--Select--";
                }
                else
                {
                    MyRow[0] = 0;
                    MyRow[1] = "--Select--";
                }
                dataTable.Rows.InsertAt(MyRow, 0);

                // Assigning DataSource raises SelectedIndexChanged under Mono; isUpdating keeps the
                // batch handler from refilling this combo again from inside that event.
                isUpdating = true;
                cmbBatchid.DisplayMember = "BatchId";
                cmbBatchid.ValueMember = "BatchId";
                cmbBatchid.DataSource = dataTable;
                isUpdating = false;
            }
            catch (Exception ex)
            {
                string methodname = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodname, FormName, lineNumber);
            }
        }

        // Handle selection change in cmbCandidateName
        private void cmbCandidateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the name combo first and the roll combo second. The helper reads the first
            // and rebinds the second.
            HandleStudentNameSelectionChange(cmbCandidateName, cmbRollNo);
        }

        // Handle selection change in cmbRollNo
        private void cmbRollNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of the name handler: a chosen roll number drives the name combo.
            HandleRollNoSelectionChange(cmbRollNo, cmbCandidateName);
        }

        // Handle Roll No selection change
        private void HandleRollNoSelectionChange(ComboBox rollNoComboBox, ComboBox studentNameComboBox)
        {
            // True while UpdateRollNumbers rebinds this combo, so that rebinding does not turn
            // around and rebind the name combo.
            if (isUpdating) return; // Prevent recursive calls

            // Both placeholder forms are rejected: '--Select--', from rows whose value column
            // holds the text, and '0', from rows whose value column holds 0.
            if (rollNoComboBox.SelectedValue != null &&
                rollNoComboBox.SelectedValue.ToString() != "--Select--" &&
                rollNoComboBox.SelectedValue.ToString() != "0")
            {
                string rollNumber = rollNoComboBox.SelectedValue.ToString();
                UpdateStudentNames(rollNumber, studentNameComboBox);
            }
        }

        // Update student names based on roll number
        private void UpdateStudentNames(string rollNumber, ComboBox studentNameComboBox)
        {
            try
            {
                DbConnecton();

                // Matches on RollNo and DeleteStatus only, so every non-deleted candidate with
                // that roll number is listed.
                string query = "SELECT id, FullName FROM Candidate_Master " +
                              "WHERE RollNo = @RollNo " +
                              "AND DeleteStatus = 0 ";

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@RollNo", rollNumber);

                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    connection.Close();

                    // Putting the placeholder at index 0 makes the real rows start at index 1.
                    InsertDefaultRow1(dataTable, "id", "FullName");

                    // Rebinding and the selection below raise the name combo's
                    // SelectedIndexChanged. The flag makes that handler return instead of
                    // rebinding the roll combo again.
                    isUpdating = true;
                    studentNameComboBox.DisplayMember = "FullName";
                    studentNameComboBox.ValueMember = "id";
                    studentNameComboBox.DataSource = dataTable;

                    // Select the first actual student if available
                    if (dataTable.Rows.Count > 1)
                    {
                        // Example: one matching candidate gives 2 rows, the placeholder and the
                        // candidate, so Count 2 > 1 selects row 1's id. No match leaves only the
                        // placeholder, and it stays selected.
                        studentNameComboBox.SelectedValue = dataTable.Rows[1]["id"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                // Also cleared here, because a failure after the flag was set would otherwise
                // leave every linked handler disabled.
                isUpdating = false;
            }
        }

        // Handle selection change in cmbStudentName
        private void HandleStudentNameSelectionChange(ComboBox studentNameComboBox,  ComboBox rollNoComboBox)
        {
            // Handle name selection change
            if (isUpdating) return;

            // A placeholder id of 0 reads as '0' and is ignored, so choosing '--Select--' leaves
            // the roll combo as it is.
            if (studentNameComboBox.SelectedValue != null &&
                studentNameComboBox.SelectedValue.ToString() != "--Select--" &&
                studentNameComboBox.SelectedValue.ToString() != "0")
            {
                string id = studentNameComboBox.SelectedValue.ToString();
                // Passes null as instituteId, so UpdateRollNumbers adds no InstituteId filter on
                // this path.
                UpdateRollNumbers(id, null,rollNoComboBox);
            }
        }

        // Update roll numbers based on student name and institute ID
        private void UpdateRollNumbers(string studentName, string instituteId, ComboBox rollNoComboBox)
        {
            try
            {
                DbConnecton();

                // The @id parameter is filled from studentName, which on this path holds the
                // candidate id taken from the name combo's value. The result holds only rows with
                // that id.
                string query = "SELECT id, RollNo " +
                              "FROM Candidate_Master " +
                              "WHERE id = @id " +
                              "AND DeleteStatus = 0";

                // The institute filter and its parameter are added under the same test, which
                // keeps the SQL text and the parameter list in step.
                if (!string.IsNullOrEmpty(instituteId))
                {
                    query += " AND InstituteId = @InstituteId";
                }

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@id", studentName);
                    if (!string.IsNullOrEmpty(instituteId))
                    {
                        AddParameter(command, "@InstituteId", instituteId);
                    }

                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    connection.Close();

                    InsertDefaultRow1(dataTable, "id", "RollNo");

                    // Keeps the roll combo's handler from running UpdateStudentNames while this
                    // rebinding and selection happen.
                    isUpdating = true;
                    rollNoComboBox.DisplayMember = "RollNo";
                    rollNoComboBox.DataSource = dataTable;
                    // cmbRollNo carries the roll number as its value, as FillRollNocmb binds it.
                    rollNoComboBox.ValueMember = "RollNo";

                    if (dataTable.Rows.Count > 1)
                    {
                        // Selects the first real roll number, which is row 1 because the
                        // placeholder sits at row 0, as in UpdateStudentNames.
                        rollNoComboBox.SelectedValue = dataTable.Rows[1]["RollNo"];
                    }
                    isUpdating = false;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                // Cleared on failure for the same reason as in UpdateStudentNames.
                isUpdating = false;
            }
        }

        // Helper method
        private void InsertDefaultRow1(DataTable table, string valueMember, string displayMember)
        {
            // Used by UpdateStudentNames and UpdateRollNumbers. The value column gets 0 and the
            // display column gets '--Select--'.
            DataRow defaultRow = table.NewRow();
            defaultRow[valueMember] = 0;
            defaultRow[displayMember] = "--Select--";
            // Inserting at 0 rather than appending keeps the placeholder first, so index 0 is
            // always the placeholder.
            table.Rows.InsertAt(defaultRow, 0);
        }

            //CLEAR BUTTON
        private void btnClear_Click(object sender, EventArgs e)
            {
                // On these drop-down-list combos, setting Text selects the item with matching
                // text, which is the placeholder. The fills below then rebind all five combos with
                // fresh lists anyway.
                cmbCandidateName.Text = "--Select--";
                cmbRollNo.Text = "--Select--";
                cmbRegNo.Text = "--Select--";
                cmbAppNo.Text = "--Select--";
                // Today is the value Show Report treats as no date filter.
                datepicRegDate1.Value = DateTime.Today;
                // Hiding the viewer also stops Show Report's activity logging until another report
                // is shown.
                CandidateReportViewer.Visible = false;

                    // Rebinding restores the full lists after a batch or roll selection narrowed
                    // them. FillBatchId sets isUpdating, so its rebind does not fire the batch
                    // handler's refill.
                    FillCandidatecmb();
                    FillRollNocmb();
                    FillRegNo();
                    FillAppNo();
                    FillBatchId();
            }

            //SHWO REPORT BUTTON
            private void btnShowReport_Click(object sender, EventArgs e)
            {
                try
                {
                    // Check user rights first
                    bool hasRight = roleRightManager.CheckRight(RightsFormName, "View");
                    // The right is checked before any selection is read, so a user without View
                    // runs no query at all.
                    if (!hasRight)
                    {
                        MessageBox.Show("You do not have permission to view reports in the " + RightsSubMenu + " module.",
                                     "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Existing validation and report logic
                    bool isCandidateNameDefault = IsDefaultSelection(cmbCandidateName);
                    bool isRollNoDefault = IsDefaultSelection(cmbRollNo);
                    // The date counts as unset when it equals today.
                    bool isDateDefault = datepicRegDate1.Value.Date == DateTime.Today.Date;
                    bool isRollNoCmbDefault = IsDefaultSelection(cmbRegNo);
                    bool isAppNoCmbDefault = IsDefaultSelection(cmbAppNo);
                    bool isBathcIdCmbDefault = IsDefaultSelection(cmbBatchid);

                    // Each flag is true when its combo holds nothing or its placeholder. Only when
                    // every filter is unset does the report over all visible candidates run.
                    if (isCandidateNameDefault && isRollNoDefault && isDateDefault && isRollNoCmbDefault && isAppNoCmbDefault && isBathcIdCmbDefault)
                    {
                        ShowAllDetailReport();
                    }
                    else if (!isCandidateNameDefault)
                    {
                        // Filters are tried in a fixed order: name, roll number, registration
                        // date, registration number, application number, then batch. Only the
                        // first one set is used. With a name and a batch both chosen, only
                        // CandidateWiseReport runs and the batch is ignored.
                        CandidateWiseReport();
                    }       
                    else if (!isRollNoDefault)
                    {
                        CandidateRollNoWiseReport();
                    }
                    else if (datepicRegDate1.Value.Date != DateTime.Today)
                    {
                        CandidateRegDateWiseReport();
                    }
                    else if (!isRollNoCmbDefault)
                    {
                        CandidateRegNoWiseReport();
                    }
                    else if (!isAppNoCmbDefault)
                    {
                        CandidateAppNoWiseReport();
                    }
                    else if (!isBathcIdCmbDefault)
                    {
                        CandidateBathcIdReport();
                    }
                }
                catch (Exception ex)
                {
                    // The report methods have no handlers of their own, so a query or report
                    // failure in any of them is logged here.
                    string methodname = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodname, FormName, lineNumber);
                }

            // Each report that loads sets Visible, and only Clear resets it, so this check
            // reflects whether any report is on screen after the click.
            if (CandidateReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Candidate Details Reports", "Candidates - Candidate Details Report", LogUserId);
            }
        }

            private bool IsDefaultSelection(ComboBox comboBox)
            {
                // Example: a candidate placeholder has value 0, which reads as '0'. A roll-number
                // placeholder has '--Select--'. An unbound combo has null. All three count as
                // default.
                return comboBox.SelectedValue == null || comboBox.SelectedValue.ToString() == "--Select--" || comboBox.SelectedValue.ToString() == "0";
            }

            //SHOW CANDIDATE ALL DETAILS
            private void ShowAllDetailReport()
            {
                //to check db connection
                DbConnecton();
                string allCandidateQuery;
                // The unfiltered query skips the UserMaster join. The filtered one keeps
                // candidates of OrgId whose institute has a non-deleted user with Email equal to
                // LogUserId, and SELECT * then returns the UserMaster columns alongside
                // Candidate_Master's.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    allCandidateQuery = "SELECT * FROM Candidate_Master CM\r\n                                        WHERE CM.DeleteStatus = 0";
                }
                else
                {
                    allCandidateQuery = "SELECT * FROM Candidate_Master CM\r\n                                        LEFT JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId\r\n                                        WHERE CM.OrganizationId = @OrgId\r\n                                        AND UM.OrganizationId = @OrgId \r\n                                        AND CM.DeleteStatus = 0\r\n                                        AND UM.DeleteStatus = 0\r\n                                        AND UM.Email = @LogUserId";
                }

                DbCommand cmd = _dbManager.CreateCommand(allCandidateQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsAll = new DataSet();
                // The table is named Candidate_DataTable, and the row check below reads it back
                // under that name.
                adapter.Fill(dsAll, "Candidate_DataTable");

                // With no rows the viewer is left untouched, so a report shown earlier stays on
                // screen.
                if (dsAll.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the specified Candidate.");
                    return;
                }

                var candidateReport = new CandidateReport();
                // The report receives the whole DataSet, not just the table.
                candidateReport.SetDataSource(dsAll);
                // Kept for Dispose, which closes and disposes each report shown while the form was
                // open.
                reportDocuments.Add(candidateReport);

                // Page settings are applied after the data source is set and before the viewer
                // receives the report.
                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            //CANDIDATE WISE REPORT
            private void CandidateWiseReport()
            {
                // SelectedItem is tested here. Show Report only calls this after
                // IsDefaultSelection found a real value in this combo.
                if (cmbCandidateName.SelectedItem == null)
                {
                    MessageBox.Show("Please select an Candidate.");
                    return;
                }
                // The value is the candidate id bound by FillCandidatecmb, UpdateStudentNames or
                // PopulateComboBox. It is sent as @CandidateName and compared with the id column.
                var selectedCandidateName = cmbCandidateName.SelectedValue.ToString();

                //to check db connection
                DbConnecton();
                string candidateNameQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE id = @CandidateName \r\n                                AND DeleteStatus = 0";
                }
                else
                {
                    // This filtered query limits by OrganizationId only, while the combo fills
                    // also check UserMaster.
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE OrganizationId = @OrgId \r\n                                AND id = @CandidateName \r\n                                AND DeleteStatus = 0";
                }
                DbCommand cmd = _dbManager.CreateCommand(candidateNameQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@CandidateName", selectedCandidateName);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Candidate Name.");
                    return;
                }

                var candidateReport = new CandidateReport();
                candidateReport.SetDataSource(dsCand);
                reportDocuments.Add(candidateReport);

                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            // CandidateBatchIdReport
            private void CandidateBathcIdReport()
            {
                if (cmbBatchid.SelectedItem == null)
                {
                    MessageBox.Show("Please select an Batch ID.");
                    return;
                }
                // The value is the BatchId text itself, because FillBatchId binds BatchId as
                // ValueMember.
                var selectedBatchId = cmbBatchid.SelectedValue.ToString();

                //to check db connection
                DbConnecton();
                string batchIdQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    batchIdQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE BatchId = @BatchId \r\n                                AND DeleteStatus = 0";
                }
                else
                {
                    // Filtered by OrgId and BatchId. The batch list itself was already limited to
                    // the user's institutes when it was filled.
                    batchIdQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE OrganizationId = @OrgId \r\n                                AND BatchId = @BatchId \r\n                                AND DeleteStatus = 0";
                }
                DbCommand cmd = _dbManager.CreateCommand(batchIdQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@BatchId", selectedBatchId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Batch ID.");
                    return;
                }

                var candidateReport = new CandidateReport();
                candidateReport.SetDataSource(dsCand);
                reportDocuments.Add(candidateReport);

                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            //CANDIDATE ROLLNO WISE REPORT
            private void CandidateRollNoWiseReport()
            {
                if (cmbRollNo.SelectedItem == null)
                {
                    MessageBox.Show("Please select an Roll Number.");
                    return;
                }
                // Despite the variable's name, this holds the roll number from cmbRollNo's RollNo
                // value.
                var selectedCandidateName = cmbRollNo.SelectedValue.ToString();

                //to check db connection
                DbConnecton();
                string candidateNameQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE RollNo = @RollNo\r\n                                AND DeleteStatus = 0";
                }
                else
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE OrganizationId = @OrgId \r\n                                AND RollNo = @RollNo \r\n                                AND DeleteStatus = 0";
                }
                DbCommand cmd = _dbManager.CreateCommand(candidateNameQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@RollNo", selectedCandidateName);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Roll Number.");
                    return;
                }

                var candidateReport = new CandidateReport();
                candidateReport.SetDataSource(dsCand);
                reportDocuments.Add(candidateReport);

                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            //CANDIDATE REGISTRATION DATE WISE REPORT
            private void CandidateRegDateWiseReport()
            {
                // Only the date part is used, so the picker's time of day is dropped.
                DateTime selectedDate = datepicRegDate1.Value.Date;
                // Sent as text with a two-digit day, a two-digit month and a four-digit year
                // separated by dashes, not as a DateTime parameter.
                string formattedDate = selectedDate.ToString("dd-MM-yyyy");

                //to check db connection
                DbConnecton();
                string regDateQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    regDateQuery = "SELECT * FROM Candidate_Master \r\n                                 WHERE DateOfRegistration = @RegDate\r\n                                 AND DeleteStatus = 0";
                }
                else
                {
                    regDateQuery = "SELECT * FROM Candidate_Master \r\n                                 WHERE OrganizationId = @OrgId\r\n                                 AND DateOfRegistration = @RegDate\r\n                                 AND DeleteStatus = 0";
                }

                DbCommand cmd = _dbManager.CreateCommand(regDateQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@RegDate", formattedDate);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                // Uses if/else instead of an early return, with the same outcome as the other
                // report methods.
                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Registration Date.");
                }
                else
                {
                    var candidateReport = new CandidateReport();
                    candidateReport.SetDataSource(dsCand);
                    reportDocuments.Add(candidateReport);

                    ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                    CandidateReportViewer.Visible = true;
                    CandidateReportViewer.ReportSource = candidateReport;
                }
            }

            //CANDIDATE RegNo WISE REPORT
            private void CandidateRegNoWiseReport()
            {
                if (cmbRegNo.SelectedItem == null)
                {
                    MessageBox.Show("Please select an Registration Number.");
                    return;
                }
                // Registration number from cmbRegNo, whose value is the RegistrationNo column.
                var selectedCandidateName = cmbRegNo.SelectedValue.ToString();

                //to check db connection
                DbConnecton();
                string candidateNameQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE RegistrationNo = @RegNo \r\n                                AND DeleteStatus = 0";
                }
                else
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                    WHERE OrganizationId = @OrgId \r\n                                    AND RegistrationNo = @RegNo \r\n                                    AND DeleteStatus = 0";
                }

                DbCommand cmd = _dbManager.CreateCommand(candidateNameQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@RegNo", selectedCandidateName);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Registration Number.");
                    return;
                }

                var candidateReport = new CandidateReport();
                candidateReport.SetDataSource(dsCand);
                reportDocuments.Add(candidateReport);

                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            //CANDIDATE AppNo WISE REPORT
            private void CandidateAppNoWiseReport()
            {
                if (cmbAppNo.SelectedItem == null)
                {
                    MessageBox.Show("Please select an Application Number.");
                    return;
                }
                // Application number from cmbAppNo, whose value is the ApplicationNo column.
                var selectedCandidateName = cmbAppNo.SelectedValue.ToString();

                //to check db connection
                DbConnecton();
                string candidateNameQuery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE ApplicationNo = @Appno \r\n                                AND DeleteStatus = 0";
                }
                else
                {
                    candidateNameQuery = "SELECT * FROM Candidate_Master \r\n                                WHERE OrganizationId = @OrgId \r\n                                AND ApplicationNo = @Appno \r\n                                AND DeleteStatus = 0";
                }

                DbCommand cmd = _dbManager.CreateCommand(candidateNameQuery, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@Appno", selectedCandidateName);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataSet dsCand = new DataSet();
                adapter.Fill(dsCand, "Candidate_DataTable");

                if (dsCand.Tables["Candidate_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the selected Application Number.");
                    return;
                }

                var candidateReport = new CandidateReport();
                candidateReport.SetDataSource(dsCand);
                reportDocuments.Add(candidateReport);

                ReportPageDesignSettings.SetReportPageSettingsLandscape(candidateReport);

                CandidateReportViewer.Visible = true;
                CandidateReportViewer.ReportSource = candidateReport;
            }

            //LOADING CANDIDATE REPORT
            private async void CandidateReports_Load(object sender, EventArgs e)
            {
                // Setting today here leaves the date filter unset when the form first opens.
                datepicRegDate1.Value = DateTime.Today;
                // The license check runs on a thread-pool thread, so the load handler returns
                // while the check is waiting.
                await Task.Run(async () =>
                {
                    // A false result ends the application after the user is told.
                    bool isValid = await licenseApi.CheckLicenseKeyVerified();

                    if (!isValid)
                    {
                        license.isProgrammaticClick = true;
                        license.btnDeactivatelicence.PerformClick();

                        MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // The connection is released before Application.Exit, as on DbConnecton's
                        // exit path.
                        DisposeResources();
                        Application.Exit();
                    }
                });
            }

            private void cmbBatchid_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Returns while FillBatchId rebinds this combo. Without this, the rebind would
                // reach the else branch below, which calls FillBatchId again.
                if (isUpdating) return;
                try
                {
                    // Both tests exclude the placeholder: its value is '--Select--' and its index
                    // is 0.
                    if (cmbBatchid.SelectedValue.ToString() != "--Select--" && cmbBatchid.SelectedIndex != 0)
                    {
                        string selectedBatchId = cmbBatchid.SelectedValue.ToString();
                        // A real batch narrows the name and roll-number combos to that batch. The
                        // name combo carries the candidate id and the roll-number combo the roll number.
                        PopulateComboBox(selectedBatchId, cmbCandidateName, cmbRollNo);
                    }
                    else
                    {
                        // Choosing the placeholder restores the full name and roll lists and
                        // rebinds the batch list itself, which leaves it on the placeholder.
                        FillCandidatecmb();
                        FillRollNocmb();
                        FillBatchId();
                    }
                }
                catch (Exception ex)
                {
                    string methodname = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodname, FormName, lineNumber);
                }
            }

            /// <summary>
            /// Loads the names and roll numbers of one batch into two combos, one query each, on
            /// the shared connection. It binds them without setting isUpdating.
            /// </summary>
            private void PopulateComboBox(string batchId, ComboBox cmbStudentName, ComboBox cmbRollNo)
            {
                try
                {
                    //to check db connection
                    DbConnecton();
                    // Prepare SQL query
                    string queryBatchIdstudentname;
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        // Both name queries drop rows with a null FullName and sort by name. The
                        // unfiltered one, for the hard-coded user id, ignores OrgId.
                        queryBatchIdstudentname = "\r\n                            select DISTINCT CM.id, CM.FullName \r\n                            from Candidate_Master CM\r\n                            where CM.DeleteStatus = 0\r\n                            and CM.BatchId = @BatchId and CM.FullName IS NOT NULL\r\n                            order by CM.FullName";
                    }
                    else
                    {
                        queryBatchIdstudentname = "\r\n                                select DISTINCT CM.id, CM.FullName \r\n                                from Candidate_Master CM\r\n                                where CM.DeleteStatus = 0\r\n                                and CM.OrganizationId = @OrgId\r\n                                and CM.BatchId = @BatchId and CM.FullName IS NOT NULL\r\n                                order by CM.FullName";
                    }

                    // Fetch Roll Numbers by BatchId
                    string queryBatchIdRollNo;
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        // The roll query returns id with RollNo, so DISTINCT keeps one row per
                        // candidate. A roll number held by two candidates in the batch appears
                        // twice.
                        queryBatchIdRollNo = "\r\n                        select DISTINCT CM.id, CM.RollNo\r\n                        from Candidate_Master CM\r\n                        where CM.DeleteStatus = 0\r\n                        and CM.BatchId = @BatchId and CM.RollNo IS NOT NULL\r\n                        order by CM.RollNo";
                    }
                    else
                    {
                        queryBatchIdRollNo = "\r\n                                select DISTINCT CM.id, CM.RollNo\r\n                                from Candidate_Master CM\r\n                                where CM.DeleteStatus = 0\r\n                                and CM.OrganizationId = @OrgId\r\n                                and CM.BatchId = @BatchId and CM.RollNo IS NOT NULL\r\n                                order by CM.RollNo";
                    }

                    DataTable studentNames = new DataTable(); // For FullNames
                    DataTable rollNumbers = new DataTable();  // For RollNos

                    using (DbCommand cmd1 = _dbManager.CreateCommand(queryBatchIdstudentname, connection))
                    using (DbCommand cmd2 = _dbManager.CreateCommand(queryBatchIdRollNo, connection))
                    {
                        // @OrgId is added to both commands, even for the unfiltered query texts
                        // that do not use it.
                        AddParameter(cmd1, "@BatchId", batchId);
                        AddParameter(cmd1, "@OrgId", OrgId);
                        AddParameter(cmd2, "@BatchId", batchId);
                        AddParameter(cmd2, "@OrgId", OrgId);

                        using (DbDataAdapter adapter1 = _dbManager.CreateDataAdapter(cmd1))
                        using (DbDataAdapter adapter2 = _dbManager.CreateDataAdapter(cmd2))
                        {
                            adapter1.Fill(studentNames);
                            adapter2.Fill(rollNumbers);
                        }
                    }

                    // Add a default row for FullName
                    InsertDefaultRow(studentNames, "id", "FullName");

                    // Add a default row for RollNo, if cmbRollNo is provided
                    if (cmbRollNo != null)
                    {
                        // The batch handler passes cmbRollNo, so on that path the roll table also
                        // gets its placeholder.
                        InsertDefaultRow(rollNumbers, "id", "RollNo");
                    }

                    // Set the ComboBox for Student Names
                    cmbStudentName.DisplayMember = "FullName"; // Display FullName
                    cmbStudentName.ValueMember = "id";         // Store id
                    // Binding without isUpdating raises the name combo's handler. That handler
                    // sees the placeholder id 0 first and does nothing.
                    cmbStudentName.DataSource = studentNames;

                    // Set the ComboBox for Roll Numbers, if provided
                    if (cmbRollNo != null)
                    {
                        cmbRollNo.DisplayMember = "RollNo"; // Display RollNo
                        // The placeholder row carries id 0 and RollNo '--Select--', so the
                        // roll-number handler skips it.
                        cmbRollNo.ValueMember = "RollNo";   // Store RollNo
                        cmbRollNo.DataSource = rollNumbers;
                    }
                }
                catch (Exception ex)
                {
                    string methodname = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodname, FormName, lineNumber);
                }
            }

            /// <summary>
            /// Same layout as InsertDefaultRow1. PopulateComboBox uses this one.
            /// </summary>
            private void InsertDefaultRow(DataTable table, string valueMember, string displayMember)
            {
                DataRow defaultRow = table.NewRow();
                defaultRow[valueMember] = 0;             // Default value for ValueMember
                defaultRow[displayMember] = "--Select--"; // Default text for DisplayMember
                table.Rows.InsertAt(defaultRow, 0);       // Insert at the top
            }


        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Runs on both dispose paths. The disposed flag turns it into a no-op if it has
            // already run.
            DisposeResources(); // Ensure custom resources are cleaned up

            // Dispose of report documents
            if (reportDocuments != null)
            foreach (var report in reportDocuments)
            {
                // Each kept report is closed before it is disposed.
                report.Close();
                report.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
