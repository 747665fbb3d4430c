/*
 * Drives a three-tab result-report form by loading exam, roll number, student name, batch and
 * scanned-sheet barcode lists from the database into matching combo boxes on each tab. Picking an
 * institute on a tab narrows that tab's lists to that institute. Every loader follows the same
 * path: DbConnecton supplies the shared connection field, and a query is chosen by whether the
 * user is the hard-coded id with OrgId 0 or an organization user. The rows are then filled into a
 * DataTable, the connection is closed, a "--Select--" row is put at index 0, and the table is
 * bound. Any loader failure is caught and passed to LogError, which writes an ErrorDetails row
 * over the same connection field. The constructor must build the controls before any list is
 * bound.
 */
using System;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using CrystalDecisions.Shared;
using System.Collections.Generic;
using System.Data.Common;

namespace CymeVan
{
    public partial class ResultReports : Form
    {
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        RoleRightManager roleRightManager = new RoleRightManager();
        string RightsFormName = "Reports - Results";
        string RightsSubMenu = "Results";
        /// <summary>
        /// OrgId and LogUserId are read from Login once, when the form is constructed, so later
        /// changes to Login's values do not reach this form. Together they pick the query branch in
        /// every loader.
        /// </summary>
        int OrgId = Login.OrgId;
        string LogUserId = Login.userid;
        
        private ActivityLogger _activityLogger;
        private string ipAddress;
        /// <summary>
        /// One connection object is shared by every loader, LogError and DisposeResources. Most
        /// methods close it after use, so DbConnecton is called at the start of each to replace it
        /// when needed.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        private DbConnection connection;
        /// <summary>
        /// Stored as FormName in every ErrorDetails row this form writes.
        /// </summary>
        private const string FormName = "ResultReports";
        /// <summary>
        /// Guards DisposeResources so the connection is closed and disposed at most once.
        /// </summary>
        private bool disposed = false;
        private bool isUpdating = false;
        private LicenseAPI licenseApi = new LicenseAPI();

        /// <summary>
        /// Builds the controls, then sets up logging and the connection and fills the lists for all
        /// three tabs. If InitializeComponent throws TypeInitializationException, the installer
        /// prompt is shown and the constructor returns before the logger, connection and lists are
        /// set up.
        /// </summary>
        public ResultReports()
        {
            try
            {
                InitializeComponent();
            }
            catch (TypeInitializationException)
            {
                // This catches the "TypeInitializationException" when Crystal Reports assemblies are missing.
                CrystalReportsRuntimeHelper.ShowInstallerPrompt();
                return;
            }
            catch (Exception ex)
            {
                // Any other construction failure is only shown, and execution continues to the
                // setup below with whatever controls were created.
                MessageBox.Show("An unexpected error occurred: " + ex.Message,
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            // These steps run after InitializeComponent because each Fill method binds combo boxes
            // it creates. The IP address is read once here and stored with every logged error.
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            // Each loader fetches and closes the connection on its own and binds a different set
            // of combos, so these calls do not depend on each other's results.
            fillexaminfo();
            FillRollNocmb();
            FillCandidatecmb();
            FillBatchId();
            FillBarcode();
            this.reportDocuments = new List<ReportDocument>();
        }
        /// <summary>
        /// Makes sure the shared connection field holds a usable object before a query. It is
        /// replaced from the manager when it is null, Closed or Broken, and also when reading its
        /// state throws ObjectDisposedException; an Open connection is kept.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }

            }
            catch (ObjectDisposedException)
            {
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the exception text and then asks whether to quit. On Yes
                // the connection is disposed and the application exits; on No the method returns
                // and the caller's query runs on whatever the field holds.
                DialogResult messageBox = MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd.." + ex.ToString(), "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (messageBox == DialogResult.OK)
                {
                    DialogResult confirmResult = MessageBox.Show("Are you sure you want to exit the application?",
                                        "Confirm Exit",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question);
                    if (confirmResult == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }
        /// <summary>
        /// Closes an open connection and disposes it, once only. The flag is set in finally, so a
        /// failed close still counts as done and a later call will not retry; the failure is passed
        /// to LogError.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    string eventName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, eventName, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Returns the source line of the caller: skipping one frame drops this method, so frame 0
        /// is the method that called it. Callers run it inside their catch blocks, so the recorded
        /// number is that call's line, not the line that threw, and it is 0 when no debug symbols
        /// are available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var st = new StackTrace(1, true);
            var sf = st.GetFrame(0);
            return sf.GetFileLineNumber();
        }

        /// <summary>
        /// Adds a named parameter through the command's own factory, so it works with whatever
        /// provider the manager creates. A null value becomes DBNull.Value, so a null LogUserId,
        /// for example, is sent as SQL NULL instead of leaving the parameter without a value.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Writes one ErrorDetails row with the current time, the message, form, event, line and
        /// the stored IP address, with severity 16 and state 1 fixed for every row. Any failure
        /// while logging is only written to the console, so an error in the error path never
        /// reaches the caller's catch block.
        /// </summary>
        void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                // Log the error to the database
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    // Add parameters to avoid SQL injection
                    AddParameter(cmd, "@ErrorDateTime", DateTime.Now);
                    AddParameter(cmd, "@ErrorMessage", errorMessage);
                    AddParameter(cmd, "@ErrorSeverity", 16);
                    AddParameter(cmd, "@ErrorState", 1);
                    AddParameter(cmd, "@EventName", eventName);
                    AddParameter(cmd, "@FormName", formName);
                    AddParameter(cmd, "@ErrorLineNumber", lineNumber);
                    AddParameter(cmd, "@Created_IP_Last", ipAddress);
                    cmd.ExecuteNonQuery();
                }
                // Closed after the insert, as the loaders do, so the next DbConnecton call fetches
                // a fresh connection.
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads institutes into the institute list of all three tabs. The hard-coded user with
        /// OrgId 0 sees every non-deleted institute. Any other user sees only institutes linked to
        /// their own UserMaster row, matched on organization and on Email equal to LogUserId.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                // Both tests must hold to take the unrestricted branch. The hard-coded id with a
                // non-zero OrgId, or any other id with OrgId 0, takes the organization branch.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbtrquery = @"SELECT IM.Inid,
                                               IM.Name
                                        FROM
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY
                                            IM.Name";
                }
                else
                {
                    // The conditions on UM sit in WHERE, so institutes with no matching user row
                    // are dropped even though the join is a left join.
                    cmbtrquery = @"SELECT IM.Inid,
                                               IM.Name
                                        FROM
                                            Institute_Master IM
                                        LEFT JOIN
                                            UserMaster UM
                                        ON
                                            UM.InstituteId = IM.Inid
                                        WHERE
                                            UM.DeleteStatus = 0
                                            AND IM.DeleteStatus = 0
                                            AND UM.OrganizationId = @OrgId
                                            AND UM.Email = @LogUserId
                                        ORDER BY
                                            IM.Name";
                }

                DbCommand cmd = this._dbManager.CreateCommand(cmbtrquery, connection);
                // Both parameters are attached on either branch, although the first query uses
                // neither.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);

                DbDataAdapter da = this._dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // Closed right after Fill, so the next loader's DbConnecton call sees a Closed
                // connection and fetches a new one.
                connection.Close();

                // The placeholder row has Inid 0, and the institute handlers treat a selected
                // value of "0" as no institute chosen.
                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                // All three institute lists are bound to the same DataTable instance, so its rows,
                // including the placeholder, appear in each. DisplayMember and ValueMember are set
                // before DataSource so binding uses the right columns from the start.
                cmbInstituteName.DisplayMember = "Name";
                cmbInstituteName.ValueMember = "Inid";
                cmbInstituteName.DataSource = dt;
                cmbInstituteName2.DisplayMember = "Name";
                cmbInstituteName2.ValueMember = "Inid";
                cmbInstituteName2.DataSource = dt;
                cmbInstituteName3.DisplayMember = "Name";
                cmbInstituteName3.ValueMember = "Inid";
                cmbInstituteName3.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads exams that have a non-deleted Generate_Exam row for the same institute into the
        /// exam list of each tab. DISTINCT collapses an exam generated several times into one
        /// entry. Organization users see only exams where both the exam row and the generated row
        /// carry their OrgId.
        /// </summary>
        public void fillexaminfo()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // GE.DeleteStatus is tested in WHERE, so exams with no matching Generate_Exam
                    // row are dropped even though the join is a left join.
                    cmbtrquery = @"SELECT DISTINCT EM.Eid,EM.ExamName 
						from Exam_Master EM
						left join Generate_Exam GE on EM.Eid = GE.ExamId
													   AND EM.InstituteId = GE.InstId
                        where EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                else
                {
                    cmbtrquery = @"SELECT DISTINCT EM.Eid,EM.ExamName 
						from Exam_Master EM
						left join Generate_Exam GE on EM.Eid = GE.ExamId
													   AND EM.InstituteId = GE.InstId
                        where EM.OrganizationId=@OrgId AND GE.OrganizationId=@OrgId
                          and EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }

                DbCommand cmd = this._dbManager.CreateCommand(cmbtrquery, connection);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = this._dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                // The placeholder has Eid 0 and the text "--Select--" and sits at index 0, so it
                // is shown first.
                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                cmbExam.DisplayMember = "ExamName";
                cmbExam.ValueMember = "Eid";
                cmbExam.DataSource = dt;
                cmbExam2.DisplayMember = "ExamName";
                cmbExam2.ValueMember = "Eid";
                cmbExam2.DataSource = dt;
                cmbExam3.DisplayMember = "ExamName";
                cmbExam3.ValueMember = "Eid";
                cmbExam3.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads roll numbers of non-deleted candidates whose institute has a non-deleted
        /// Generate_Exam row. DISTINCT applies to the pair of institute id and roll number, so a
        /// roll number used in two institutes appears twice.
        /// </summary>
        private void FillRollNocmb()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbtrquery = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0";
                }
                else
                {
                    cmbtrquery = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId";
                }

                DbCommand cmd = this._dbManager.CreateCommand(cmbtrquery, connection);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = this._dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                // newRow[0] is InstId and newRow[1] is RollNo, so the placeholder shows
                // "--Select--" with an InstId of 0.
                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                // These unfiltered roll lists use RollNo as their value. PopulateComboBox binds
                // the candidate id as the value instead, so a roll list's SelectedValue changes
                // meaning once an institute is chosen.
                cmbRollNo.DisplayMember = "RollNo";
                cmbRollNo.DataSource = dt;
                cmbRollNo.ValueMember = "RollNo";
                cmbRollNo2.DisplayMember = "RollNo";
                cmbRollNo2.ValueMember = "RollNo";
                cmbRollNo2.DataSource = dt;
                cmbRollNo3.DisplayMember = "RollNo";
                cmbRollNo3.ValueMember = "RollNo";
                cmbRollNo3.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads candidate id and full name with the same institute and organization filter as the
        /// roll number loader. A name shared by two candidates appears twice because DISTINCT
        /// includes the id.
        /// </summary>
        private void FillCandidatecmb()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbtrquery = @"select DISTINCT CM.id,CM.FullName 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0";
                }
                else
                {
                    cmbtrquery = @"select DISTINCT CM.id,CM.FullName 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId";
                }

                DbCommand cmd = this._dbManager.CreateCommand(cmbtrquery, connection);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = this._dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                // The placeholder carries id 0, matching the 0 used by the other lists.
                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                CmbStudName.DisplayMember = "FullName";
                CmbStudName.ValueMember = "id";
                CmbStudName.DataSource = dt;
                CmbStudName2.DisplayMember = "FullName";
                CmbStudName2.ValueMember = "id";
                CmbStudName2.DataSource = dt;
                CmbStudName3.DisplayMember = "FullName";
                CmbStudName3.ValueMember = "id";
                CmbStudName3.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads distinct non-null batch ids into the batch list of each tab, using the same
        /// candidate and Generate_Exam filter as the roll and name loaders.
        /// </summary>
        private void FillBatchId()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbtrquery = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0 
                                          AND CM.BatchId is not NULL";
                }
                else
                {
                    cmbtrquery = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.BatchId is not NULL";
                }

                DbCommand cmd = _dbManager.CreateCommand(cmbtrquery, connection);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                // The table has only the BatchId column, so the placeholder's value and text are
                // both "--Select--" rather than 0.
                DataRow newRow = dt.NewRow();
                newRow["BatchId"] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                cmbBatchid1.DisplayMember = "BatchId";
                cmbBatchid1.ValueMember = "BatchId";
                cmbBatchid1.DataSource = dt;
                cmbBatchid2.DisplayMember = "BatchId";
                cmbBatchid2.ValueMember = "BatchId";
                cmbBatchid2.DataSource = dt;
                cmbBatchid3.DisplayMember = "BatchId";
                cmbBatchid3.ValueMember = "BatchId";
                cmbBatchid3.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads distinct non-empty scanned-sheet barcodes from OMR_Scanned_Answer. Only the first
        /// two tabs receive them, because the third tab has no barcode list.
        /// </summary>
        private void FillBarcode()
        {
            try
            {
                DbConnecton();
                string cmbtrquery;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbtrquery = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }
                else
                {
                    cmbtrquery = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND OrganizationId = @OrgId
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }

                DbCommand cmd = _dbManager.CreateCommand(cmbtrquery, connection);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                DataRow newRow = dt.NewRow();
                // As with batch ids, the single column makes "--Select--" both the placeholder's
                // text and its value.
                newRow["Scan_OMR_Sheet_Barcode"] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                cmbBarcode1.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode1.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode1.DataSource = dt;
                cmbBarcode2.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode2.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode2.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Selecting an institute on the first tab narrows that tab's exam, name, roll, batch and
        /// barcode lists to it. Choosing the placeholder, or having no value, reloads the
        /// unfiltered lists, and since each loader binds every tab, this also resets the other
        /// tabs' lists.
        /// </summary>
        private void cmbInstituteName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is null when nothing is selected, so it is checked before ToString
                // is called.
                if (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0")
                {
                    string instituteId = cmbInstituteName.SelectedValue.ToString();
                    PopulateComboBox(instituteId, cmbExam, CmbStudName, cmbRollNo, cmbBatchid1, cmbBarcode1);
                }
                else
                {
                    fillexaminfo();
                    FillRollNocmb();
                    FillCandidatecmb();
                    FillBatchId();
                    FillBarcode();
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Works like the first tab's handler, but for the second tab's lists.
        /// </summary>
        private void cmbInstituteName2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0")
                {
                    // Get the selected value as a string
                    string instituteId = cmbInstituteName2.SelectedValue.ToString();
                    PopulateComboBox(instituteId, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbBarcode2);
                }
                else
                {
                    // Reset the combo boxes to their original state
                    fillexaminfo();
                    FillRollNocmb();
                    FillCandidatecmb();
                    FillBatchId();
                    FillBarcode();
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Third-tab version. The barcode argument is null, so PopulateComboBox still runs the
        /// barcode query but binds no barcode list, and the reset branch also refills the barcode
        /// lists of the first two tabs.
        /// </summary>
        private void cmbInstituteName3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbInstituteName3.SelectedValue != null && cmbInstituteName3.SelectedValue.ToString() != "0")
                {
                    string instituteId = cmbInstituteName3.SelectedValue.ToString();
                    PopulateComboBox(instituteId, cmbExam3, CmbStudName3, cmbRollNo3, cmbBatchid3, null);
                }
                else
                {
                    fillexaminfo();
                    FillRollNocmb();
                    FillCandidatecmb();
                    FillBatchId();
                    FillBarcode();
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Runs five queries restricted to one institute and binds each result, with a placeholder
        /// at index 0, to the combo passed in for it. A null combo argument skips that placeholder
        /// and binding, but its query still runs. The connection is not closed here;
        /// DbDataAdapter.Fill opens a closed connection and closes it again after filling.
        /// </summary>
        private void PopulateComboBox(string instituteId, ComboBox cmbExam, ComboBox cmbStudentName, ComboBox cmbRollNo, ComboBox cmbBatchId, ComboBox cmbBarcode)
        {
            try
            {
                DbConnecton();

                // Base query for exam data
                string examQuery = @"
            select DISTINCT EM.Eid, EM.ExamName 
            from Generate_Exam GE
            left join Exam_Master EM on EM.Eid = GE.ExamId
            where EM.DeleteStatus = 0 
            and GE.DeleteStatus = 0
            and EM.InstituteId = @InstId";

                // The organization filter is added only when the user id differs from the
                // hard-coded one and OrgId is not 0. @OrgId is still attached to every command
                // whether or not its text uses it.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    examQuery += " and EM.OrganizationId = @OrgId";
                }

                // Ordering by name sorts the filtered exam list, which the unfiltered exam loader
                // does not do.
                examQuery += "  order by EM.ExamName";

                // Base query for candidate name data
                string candidateNameQuery = @"
            select DISTINCT CM.id, CM.FullName 
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    candidateNameQuery += " and CM.OrganizationId = @OrgId";
                }

                candidateNameQuery += "  order by CM.FullName";

                // Base query for roll number data
                string candidateRollNoQuery = @"
            select DISTINCT CM.id, CM.RollNo
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    candidateRollNoQuery += " and CM.OrganizationId = @OrgId";
                }

                // Each roll number is selected with its candidate id, so DISTINCT here keeps one
                // row per candidate.
                candidateRollNoQuery += "  order by CM.RollNo";

                // Base query for batch ID data
                string batchIdQuery = @"
            select DISTINCT CM.BatchId
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId 
            and CM.BatchId IS NOT NULL";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    batchIdQuery += " and CM.OrganizationId = @OrgId";
                }

                batchIdQuery += "  order by CM.BatchId";

                // Base query for barcode data
                string barcodeQuery;
                // The barcode query filters on InstId in OMR_Scanned_Answer and, for organization
                // users, on OrganizationId. It picks its branch with the same test the loaders
                // use, not the one used for the queries above.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    barcodeQuery = @"
                select DISTINCT Scan_OMR_Sheet_Barcode 
                from OMR_Scanned_Answer 
                where DeleteStatus = 0 
                and InstId = @InstId 
                AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                AND Scan_OMR_Sheet_Barcode != ''";
                }
                else
                {
                    barcodeQuery = @"
                select DISTINCT Scan_OMR_Sheet_Barcode 
                from OMR_Scanned_Answer 
                where DeleteStatus = 0 
                and InstId = @InstId 
                AND OrganizationId = @OrgId
                AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                AND Scan_OMR_Sheet_Barcode != ''";
                }

                // Create and fill DataTables for each query
                DataTable dtExam = new DataTable();
                DataTable dtStudentName = new DataTable();
                DataTable dtRollNo = new DataTable();
                DataTable dtBatchId = new DataTable();
                DataTable dtBarcode = new DataTable();

                // All five commands share the one connection field. The using blocks dispose the
                // commands and adapters when filling ends, even if a Fill throws.
                using (DbCommand cmd1 = _dbManager.CreateCommand(examQuery, connection))
                using (DbCommand cmd2 = _dbManager.CreateCommand(candidateNameQuery, connection))
                using (DbCommand cmd3 = _dbManager.CreateCommand(candidateRollNoQuery, connection))
                using (DbCommand cmd4 = _dbManager.CreateCommand(batchIdQuery, connection))
                using (DbCommand cmd5 = _dbManager.CreateCommand(barcodeQuery, connection))
                {
                    // instituteId is sent as the string taken from SelectedValue.
                    AddParameter(cmd1, "@InstId", instituteId);
                    AddParameter(cmd1, "@OrgId", OrgId);

                    AddParameter(cmd2, "@InstId", instituteId);
                    AddParameter(cmd2, "@OrgId", OrgId);

                    AddParameter(cmd3, "@InstId", instituteId);
                    AddParameter(cmd3, "@OrgId", OrgId);

                    AddParameter(cmd4, "@InstId", instituteId);
                    AddParameter(cmd4, "@OrgId", OrgId);

                    AddParameter(cmd5, "@InstId", instituteId);
                    AddParameter(cmd5, "@OrgId", OrgId);

                    using (DbDataAdapter da1 = _dbManager.CreateDataAdapter(cmd1))
                    using (DbDataAdapter da2 = _dbManager.CreateDataAdapter(cmd2))
                    using (DbDataAdapter da3 = _dbManager.CreateDataAdapter(cmd3))
                    using (DbDataAdapter da4 = _dbManager.CreateDataAdapter(cmd4))
                    using (DbDataAdapter da5 = _dbManager.CreateDataAdapter(cmd5))
                    {
                        // The fills run in sequence. If one throws, the later tables stay empty
                        // and nothing is bound, because binding follows after this block.
                        da1.Fill(dtExam);
                        da2.Fill(dtStudentName);
                        da3.Fill(dtRollNo);
                        da4.Fill(dtBatchId);
                        da5.Fill(dtBarcode);
                    }
                }

                // Add default rows to each DataTable
                InsertDefaultRow(dtExam, "Eid", "ExamName");
                // The exam and name placeholders are always inserted. The other three are inserted
                // only when their combo was passed, although all five tables were filled.
                InsertDefaultRow(dtStudentName, "id", "FullName");
                if (cmbRollNo != null) InsertDefaultRow(dtRollNo, "id", "RollNo");
                if (cmbBatchId != null) InsertDefaultRow(dtBatchId, "BatchId", "BatchId");
                if (cmbBarcode != null) InsertDefaultRow(dtBarcode, "Scan_OMR_Sheet_Barcode", "Scan_OMR_Sheet_Barcode");

                // Bind each DataTable to its respective ComboBox
                if (cmbExam != null)
                {
                    cmbExam.DisplayMember = "ExamName";
                    cmbExam.ValueMember = "Eid";
                    cmbExam.DataSource = dtExam;
                }

                if (cmbStudentName != null)
                {
                    cmbStudentName.DisplayMember = "FullName";
                    cmbStudentName.ValueMember = "id";
                    cmbStudentName.DataSource = dtStudentName;
                }

                if (cmbRollNo != null)
                {
                    // The roll list shows RollNo and uses the candidate id as its value, so
                    // picking a roll number yields an id here.
                    cmbRollNo.DisplayMember = "RollNo";
                    cmbRollNo.DataSource = dtRollNo;
                    cmbRollNo.ValueMember = "id";
                }

                if (cmbBatchId != null)
                {
                    cmbBatchId.DisplayMember = "BatchId";
                    cmbBatchId.ValueMember = "BatchId";
                    cmbBatchId.DataSource = dtBatchId;
                }

                if (cmbBarcode != null)
                {
                    cmbBarcode.DisplayMember = "Scan_OMR_Sheet_Barcode";
                    cmbBarcode.ValueMember = "Scan_OMR_Sheet_Barcode";
                    cmbBarcode.DataSource = dtBarcode;
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Puts a "--Select--" row at index 0, writing 0 to the value column first and the text
        /// second. When both names are the same column, as for BatchId and the barcode, the second
        /// write wins and the row holds "--Select--".
        /// </summary>
        private void InsertDefaultRow(DataTable table, string valueMember, string displayMember)
        {
            DataRow newRow = table.NewRow();
            newRow[valueMember] = 0;
            newRow[displayMember] = "--Select--";
            table.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Passes the first tab's roll, name and institute lists to the shared roll-change handler.
        /// </summary>
        private void cmbRollNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleRollNoSelectionChange(cmbRollNo, CmbStudName, cmbInstituteName);
        }
    }
}
