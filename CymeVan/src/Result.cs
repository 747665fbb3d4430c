/*
 * Lets a user search scanned OMR answer results, check each result's stored CRC against one
 * rebuilt from its fields, soft-delete a result, and correct its roll number or barcode, all from
 * one grid. The constructor and Load fill the filter combo boxes from the database, and choosing
 * an institute narrows the other lists through PopulateComboBox. GetResultData builds a filtered
 * query, binds the rows, marks each one Verified or Not Verified and styles the grid. The grid's
 * Update button drives a two-step edit: the first click asks for a fresh login and unlocks one
 * cell, and Save validates the new value, stores it with a newly computed CRC and reloads. The
 * methods share the single connection field: DbConnecton fetches a new one when it is closed, most
 * queries close it again, and failures go to ErrorDetails through LogError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using ZXing.Aztec.Internal;
using System.IO;
using CymeVan;
using System.Threading.Tasks;

namespace CymeVan
{
    public partial class Result : Form
    {
        /// <summary>
        /// Writes the Search, Delete, Update and Export audit entries with this form's name and the
        /// user id, and supplies the local IP address that the constructor reads once.
        /// </summary>
        ActivityLogger _activityLogger;
        /// <summary>
        /// Local IP address read once at construction. It is stored in Created_IP_Last of error
        /// rows and in Deleted_IP_Last and Updated_IP_Last of result rows, and it is hashed into
        /// the CRC on every roll number or barcode change, so the value hashed and the value stored
        /// are the same string.
        /// </summary>
        string ipAddress;
        /// <summary>
        /// Licence form instance used only by Result_Load, which clicks its deactivate button when
        /// the licence check fails; it is created together with this form whether or not that
        /// happens.
        /// </summary>
        readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Creates the connections, commands, data adapters and readers; every SQL statement in
        /// this class goes through it.
        /// </summary>
        DatabaseConnectionManager _dbManager;
        /// <summary>
        /// The one connection all methods share. Each method calls DbConnecton first, which swaps
        /// in a new connection when this one is closed or broken, and most queries close it again
        /// afterwards, so no method can assume it is still open after calling another method of
        /// this class.
        /// </summary>
        DbConnection connection;
        /// <summary>
        /// Name written to ErrorDetails and to the activity log; RightsFormName below is the
        /// separate key used for permission checks, although both hold the same text.
        /// </summary>
        private const string FormName = "Result";
        /// <summary>
        /// Cell values captured when a row enters edit mode. The save and validation methods write
        /// them back into the grid when the new value is blank, unregistered or a duplicate. Each
        /// holds a single value, which matches the rule kept by UpdateResult and UpdateResult1 that
        /// at most one row is in Save mode.
        /// </summary>
        string oldrollnumber, oldBarcode;
        /// <summary>
        /// Answers the View, Delete and Update right checks for RightsFormName.
        /// </summary>
        RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// Copied from Login when the form is constructed, so a later change to Login.OrgId does
        /// not reach this form. OrgId 0 together with the one hard-coded user id selects the
        /// unrestricted queries; any other combination limits the queries to this organisation.
        /// </summary>
        int OrgId = Login.OrgId;
        /// <summary>
        /// Copied from Login at construction. It is the audit user for deletes and updates, it is
        /// hashed into the CRC as UpdatedBy, it is compared with the hard-coded id to pick the
        /// unrestricted queries, and FillInstitutecmb matches it against UserMaster.Email.
        /// </summary>
        string LogUserId = Login.userid;
        /// <summary>
        /// Set by DisposeResources so the connection is closed and disposed at most once, although
        /// that method is reached from Dispose, from DbConnecton's exit path and from the licence
        /// failure path.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Key passed to every CheckRight call in this form.
        /// </summary>
        string RightsFormName = "Result";
        /// <summary>
        /// Reset to 0 at the start of each GetResultData and raised by one for every row whose
        /// stored CRC differs from the rebuilt one; it drives the red count label and the Not
        /// Verified button.
        /// </summary>
        int notVerifiedResCount = 0;
        /// <summary>
        /// Index of the row last put into edit mode, -1 until the first Update click. The edit
        /// methods check it against the current row count before use, because the grid may have
        /// been reloaded with fewer rows since.
        /// </summary>
        int previousRowIndex = -1;
        /// <summary>
        /// Used by Result_Load to check the licence key after the first data load.
        /// </summary>
        LicenseAPI licenseApi = new LicenseAPI();
        /// <summary>
        /// Controls must exist before the fill methods bind data to them, so InitializeComponent
        /// runs first. The exam, roll number, batch and barcode lists are filled here for the whole
        /// organisation; the institute list is filled later in Result_Load, and its selection can
        /// then narrow these four through cmbInstituteName_SelectedIndexChanged.
        /// </summary>
        public Result()
        {
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            // The address is read once here and reused for every audit column and CRC this form
            // writes.
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // The first fill method calls DbConnecton, which keeps this connection unless it is
            // closed or broken.
            connection = _dbManager.GetDatabaseConnection();
            fillexaminfo();
            FillRollNocmb();
            FillBatchId();
            FillBarcode();
            // Runs after InitializeComponent so these run-time styles replace the designer's
            // header and cell styles.
            SetDataGridViewStyle(dgvResultRecords);
        }

        /// <summary>
        /// Header text becomes 10 pt bold and cell text 9 pt regular, both centred, and new rows
        /// are 30 pixels high. RowTemplate only shapes rows created after this call, and every data
        /// row is created later by the binding in GetResultData.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = ScrollBars.Both;
        }
        /// <summary>
        /// Skipping one frame makes frame 0 the caller, so the number returned is the line inside
        /// the catch block that asked for it rather than a line of this method. The value is 0 when
        /// the build carries no line information, and ErrorDetails then records 0.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var stackTrace = new StackTrace(1, true);
            var stackFrame = stackTrace.GetFrame(0);
            return stackFrame.GetFileLineNumber();
        }
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        /// <summary>
        /// Writes one row to ErrorDetails over the shared connection, with severity 16 and state 1
        /// fixed for every entry. Any failure while logging, including an unreachable database, is
        /// only written to the console, so a logging error never reaches the caller's catch block.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // DbConnecton only replaces a closed or broken connection; this method runs
                // ExecuteNonQuery without calling Open itself.
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand insertCommand = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(insertCommand, "@ErrorDateTime", DateTime.Now);
                    AddParameter(insertCommand, "@ErrorMessage", errorMessage);
                    AddParameter(insertCommand, "@ErrorSeverity", 16);  // Example severity level
                    AddParameter(insertCommand, "@ErrorState", 1);     // Example error state
                    AddParameter(insertCommand, "@EventName", eventName);
                    AddParameter(insertCommand, "@FormName", formName);
                    AddParameter(insertCommand, "@ErrorLineNumber", lineNumber);
                    AddParameter(insertCommand, "@Created_IP_Last", ipAddress);
                    insertCommand.ExecuteNonQuery();
                }

                // Closing here lets the next method find the connection closed and fetch a fresh
                // one through DbConnecton. If the insert throws, this Close is skipped and the
                // connection stays as it was.
                connection.Close();
            }
            catch (Exception ex)
            {
                // The failure goes to the console only; no dialog and no second attempt.
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }
        /// <summary>
        /// Makes sure the connection field refers to a usable object: a null, closed or broken
        /// connection is replaced by a new one from the manager, while an open or connecting one is
        /// kept. It does not open the connection; GetResultData and the validation and update
        /// helpers call Open afterwards, the fill methods leave opening to the data adapter's Fill,
        /// and LogError and DeleteResult execute their commands straight away.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                // Reading State is inside the try so that an ObjectDisposedException from the
                // current object is handled below instead of reaching the caller.
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // A connection that throws ObjectDisposedException when touched is replaced by a
                // new one, so the caller continues as if it had been closed.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex) // If SqlConnection object is null, GetDatabaseConnection will be called;
            {
                // Any other failure shows the exception text. Choosing Yes in the second dialog
                // disposes the connection and exits; choosing No returns to the caller with the
                // connection field left as it was.
                var result = MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd.." + ex, "Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (result == DialogResult.OK)
                {
                    string dialogMessage = "Are you sure you want to exit the application?";
                    string dialogTitle = "Confirm Exit";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;
                    DialogResult confirmation = MessageBox.Show(dialogMessage, dialogTitle, buttons, icon);
                    if (confirmation == DialogResult.Yes)
                    {
                        // Disposes the shared connection before Application.Exit so it is not left
                        // open when the forms close.
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }
        /// <summary>
        /// Closes and disposes the shared connection once. The disposed flag turns later calls from
        /// Dispose, DbConnecton's exit path or the licence failure into no-ops, and because the
        /// flag is set in finally, a failure while closing is logged but the close is not tried
        /// again.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Release managed resources
                    if (connection != null)
                    {
                        // Only an open connection is closed before disposal; a closed or broken
                        // one goes straight to Dispose.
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
                    // LogError calls DbConnecton, which fetches a new connection for the insert if
                    // the one being disposed is already closed.
                    LogError("Error while disposing resources:: " + ex, eventName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally so even a failed close marks the resources as released.
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Binds the institute list. The unrestricted branch lists every undeleted institute;
        /// otherwise only institutes linked to the logged-in user's UserMaster row, matched by
        /// organisation and by email against LogUserId. A placeholder row with Inid 0 and the text
        /// --Select-- goes first, so index 0 and value 0 both mean that no institute filter
        /// applies.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();
                string committee;
                // The same privileged test appears in every fill method and in GetResultData: the
                // hard-coded user id together with OrgId 0 selects queries with no organisation
                // condition.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    committee = @"SELECT IM.Inid,
                                               IM.Name
                                        FROM
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY
                                            IM.Name";
                }
                else
                {
                    // The UM tests in the WHERE clause keep only institutes that have a matching
                    // UserMaster row even though the join is LEFT, because an unmatched row has
                    // NULL in those columns and fails the comparisons.
                    committee = @"SELECT IM.Inid,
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
                DbCommand cmd = _dbManager.CreateCommand(committee, connection);
                // Both parameters are added on both branches; the unrestricted query does not
                // reference them.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                // Fill opens a closed connection for the length of the query and closes it again,
                // so this query works on the closed connection DbConnecton leaves; the Close below
                // matters when the connection was already open.
                da.Fill(dt);
                connection.Close();

                DataRow dr = dt.NewRow();
                // Written by position, so the placeholder relies on the SELECT returning Inid
                // first and Name second.
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // DisplayMember and ValueMember are set before DataSource here, so any
                // SelectedIndexChanged raised while binding already finds SelectedValue holding an
                // Inid rather than a row object; the handler compares that value with 0.
                cmbInstituteName.DisplayMember = "Name";
                cmbInstituteName.ValueMember = "Inid";
                cmbInstituteName.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Lists the exams that have at least one undeleted Generate_Exam row for the same exam and
        /// institute, across all organisations or for OrgId only. DISTINCT folds the duplicates
        /// produced by several Generate_Exam rows for one exam. The placeholder at index 0 carries
        /// Eid 0, and GetResultData skips the exam filter for index 0 or value 0.
        /// </summary>
        public void fillexaminfo()
        {
            try
            {
                DbConnecton();

                string exam;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The GE.DeleteStatus test in WHERE drops exams without a matching
                    // Generate_Exam row, because the left join yields NULL there, so only exams
                    // that have been generated are listed.
                    exam = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                else
                {
                    exam = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.OrganizationId=@OrgId AND GE.OrganizationId=@OrgId
                            and EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                DbCommand cmd = _dbManager.CreateCommand(exam, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // DataSource is set before DisplayMember and ValueMember here; this form wires no
                // SelectedIndexChanged handler to cmbExam, so the order raises no handler.
                cmbExam.DataSource = dt;
                cmbExam.DisplayMember = "ExamName";
                cmbExam.ValueMember = "Eid";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Lists roll numbers of undeleted candidates whose institute has an undeleted
        /// Generate_Exam row. DISTINCT works on the InstId and RollNo pair, so one roll number used
        /// at two institutes appears twice. ValueMember is RollNo here while PopulateComboBox binds
        /// the candidate id as the value, which is why GetResultData filters roll numbers by Text.
        /// </summary>
        private void FillRollNocmb()
        {
            try
            {
                DbConnecton();
                string s;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    s = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0 AND CM.RollNo is not NULL and CM.RollNo != ''";
                }
                else
                {
                    s = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.RollNo is not NULL and CM.RollNo != ''";
                }
                DbCommand cmd = _dbManager.CreateCommand(s, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                DataRow dr = dt.NewRow();
                // dr[0] sets InstId to 0 and dr[1] sets RollNo to --Select--, so the placeholder's
                // SelectedValue is the text --Select--, not 0, and only the SelectedIndex != 0
                // test in GetResultData excludes it.
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbRollNo.DataSource = dt;
                cmbRollNo.DisplayMember = "RollNo";
                cmbRollNo.ValueMember = "RollNo";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Lists distinct non-empty batch ids of undeleted candidates at institutes that have an
        /// undeleted Generate_Exam row, across all organisations or for OrgId only.
        /// </summary>
        private void FillBatchId()
        {
            try
            {
                DbConnecton();
                string s;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    s = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0 AND CM.BatchId is not NULL and CM.BatchId != ''";
                }
                else
                {
                    s = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.BatchId is not NULL and CM.BatchId != ''";
                }
                DbCommand cmd = _dbManager.CreateCommand(s, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                DataRow dr = dt.NewRow();
                // The table has only the BatchId column, so the placeholder's value and text are
                // both --Select--; for example, choosing it gives SelectedValue --Select--, which
                // is not 0, and GetResultData relies on its SelectedIndex being 0.
                dr["BatchId"] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbBatchid1.DataSource = dt;
                cmbBatchid1.DisplayMember = "BatchId";
                cmbBatchid1.ValueMember = "BatchId";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Lists distinct non-empty barcodes of undeleted scanned answers, across all organisations
        /// or for OrgId only; these are the values the barcode filter in GetResultData compares
        /// with Scan_OMR_Sheet_Barcode.
        /// </summary>
        private void FillBarcode()
        {
            try
            {
                DbConnecton();
                string s;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    s = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }
                else
                {
                    s = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND OrganizationId = @OrgId
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }

                DbCommand cmd = _dbManager.CreateCommand(s, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();

                DataRow dr = dt.NewRow();
                // Value and text share one column, so the placeholder's value is --Select-- rather
                // than 0.
                dr["Scan_OMR_Sheet_Barcode"] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                cmbBarcode1.DataSource = dt;
                cmbBarcode1.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode1.ValueMember = "Scan_OMR_Sheet_Barcode";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// The View right is checked before any query; Result_Load uses the same check but skips
        /// the search silently instead of showing a message.
        /// </summary>
        private void btnShowReport1_Click(object sender, EventArgs e)
        {
            bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasViewRight)
            {
                MessageBox.Show($"You do not have permission to view data in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Reads the current filter selections at the moment of the click.
                GetResultData();
            }
        }

        /// <summary>
        /// Runs the search and prepares the grid. It picks the base query, appends one AND clause
        /// per chosen filter, binds the result, and for each row rebuilds a CRC from 42 field
        /// values and compares it with the stored CRC to mark the row Verified or Not Verified. It
        /// then paints unverified rows red, labels the button cells, hides all but the listed
        /// columns and locks every cell. An exception is logged, and the grid keeps whatever state
        /// it had reached.
        /// </summary>
        private void GetResultData()
        {
            // Reset before the try so that a failed search never adds to the previous count.
            notVerifiedResCount = 0;
            try
            {
                // Opening explicitly means Fill below leaves the connection open, which is why it
                // is closed by hand after Fill.
                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // Parameter values collected alongside the SQL, so each key is added only when its
                // clause is appended and the text and parameter list grow together.
                Dictionary<string, object> filterParameters = new Dictionary<string, object>();
                string results;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The DeleteStatus tests on IM, CM and EM in WHERE drop any scanned row
                    // without a matching undeleted institute, candidate with the same institute
                    // and roll number, or exam, because an unmatched left join yields NULL there.
                    // A scanned row whose RollNo is NULL finds no candidate and is therefore not
                    // listed.
                    results = @"select DISTINCT OSA.Stud_Id,
                                    IM.Name as [Institute Name],
                                    OSA.Exam as [Exam Name],
                                    OSA.RollNo as [Roll Number],
                                    OSA.InstId,
                                    OSA.Batch as [Batch ID],
                                    OSA.Scan_OMR_Sheet_Barcode as [Barcode],
                                    CM.id,
                                    OSA.Scanned_Total_Positive_Marks as [Total Positive Marks],
					OSA.Scanned_Total_Negative_Marks as [Total Negative Marks], 
                                    OSA.Multi_Attempt_Question_Marks as [Multi-Attempt Marks],
                                    OSA.Total_Marks as [Total Obtain Marks],
                                        OSA.ExamId,
                                        OSA.Scanned_Subject_Code,
                                        OSA.Scan_Booklate,
                                        OSA.Scanned_Mobile_Number,
                                        OSA.Scan_Other1,
                                        OSA.Scan_Other2,
                                        OSA.Scan_Other3,
                                        OSA.Scan_Other4,
                                        OSA.No_Of_Questions,
                                        OSA.All_Attempt_Answer,
                                        OSA.Positive_Marks,
                                        OSA.Negative_Marks,
                                        OSA.Answer_Key,
                                        OSA.Answer_Key_WithoutDigit,
                                        OSA.Not_Attempt_Questions,
                                        OSA.Multi_Attempt_Questions,
                                        OSA.Total_Attempt_Questions,
                                        OSA.Total_Not_Attempt_Questions,
                                        OSA.Total_Multi_Attempt_Questions,
                                        OSA.Not_Attempt_Question_Marks,
                                        OSA.Total_Right_Answers,
                                        OSA.Total_Wrong_Answers,
                                        OSA.Right_Answer_Array,
                                        OSA.Right_MultiAttempt_Answer_Array,
                                        OSA.Wrong_Answer_Array,
                                        OSA.Wrong_MultiAttempt_Answer_Array,
                                        OSA.OrganizationId,
                                        OSA.Createdby,
                                        OSA.CreatedDate,
                                        OSA.Created_IP_Last,
					OSA.UpdatedBy,
					OSA.UpdatedDate,
					OSA.Updated_IP_Last,
					OSA.CRC
                                        from OMR_Scanned_Answer OSA
                                     left  join Institute_Master IM on IM.Inid = OSA.InstId
                                     left join Candidate_Master CM on CM.InstituteId = OSA.InstId AND CM.RollNo = OSA.RollNo
                                     left join Exam_Master EM ON EM.Eid = OSA.ExamId
					 where IM.DeleteStatus=0 AND OSA.DeleteStatus=0 AND CM.DeleteStatus = 0 and EM.DeleteStatus = 0";
                }
                else
                {
                    // Same columns as the unrestricted query, with one extra condition limiting
                    // results to OrgId.
                    results = @"select DISTINCT OSA.Stud_Id,
                                    IM.Name as [Institute Name],
                                    OSA.Exam as [Exam Name],
                                    OSA.RollNo as [Roll Number],
                                    OSA.InstId,
                                    OSA.Batch as [Batch ID],
                                    OSA.Scan_OMR_Sheet_Barcode as [Barcode],
                                    CM.id,
                                    OSA.Scanned_Total_Positive_Marks as [Total Positive Marks],
					OSA.Scanned_Total_Negative_Marks as [Total Negative Marks], 
                                    OSA.Multi_Attempt_Question_Marks as [Multi-Attempt Marks],
                                    OSA.Total_Marks as [Total Obtain Marks],
                                        OSA.ExamId,
                                        OSA.Scanned_Subject_Code,
                                        OSA.Scan_Booklate,
                                        OSA.Scanned_Mobile_Number,
                                        OSA.Scan_Other1,
                                        OSA.Scan_Other2,
                                        OSA.Scan_Other3,
                                        OSA.Scan_Other4,
                                        OSA.No_Of_Questions,
                                        OSA.All_Attempt_Answer,
                                        OSA.Positive_Marks,
                                        OSA.Negative_Marks,
                                        OSA.Answer_Key,
                                        OSA.Answer_Key_WithoutDigit,
                                        OSA.Not_Attempt_Questions,
                                        OSA.Multi_Attempt_Questions,
                                        OSA.Total_Attempt_Questions,
                                        OSA.Total_Not_Attempt_Questions,
                                        OSA.Total_Multi_Attempt_Questions,
                                        OSA.Not_Attempt_Question_Marks,
                                        OSA.Total_Right_Answers,
                                        OSA.Total_Wrong_Answers,
                                        OSA.Right_Answer_Array,
                                        OSA.Right_MultiAttempt_Answer_Array,
                                        OSA.Wrong_Answer_Array,
                                        OSA.Wrong_MultiAttempt_Answer_Array,
                                        OSA.OrganizationId,
                                        OSA.Createdby,
                                        OSA.CreatedDate,
                                        OSA.Created_IP_Last,
					OSA.UpdatedBy,
					OSA.UpdatedDate,
					OSA.Updated_IP_Last,
					OSA.CRC
                                        from OMR_Scanned_Answer OSA
                                     left  join Institute_Master IM on IM.Inid = OSA.InstId
                                     left join Candidate_Master CM on CM.InstituteId = OSA.InstId AND CM.RollNo = OSA.RollNo
                                     left join Exam_Master EM ON EM.Eid = OSA.ExamId
					 where IM.DeleteStatus=0 AND OSA.DeleteStatus=0 
                                       AND CM.DeleteStatus = 0 and EM.DeleteStatus = 0
                                       and OSA.OrganizationId = @OrgId";
                    // @OrgId is added only on this branch, the only one whose SQL references it.
                    filterParameters["@OrgId"] = OrgId;
                }

                // A filter applies only when the combo shows text, has a selection, is not on the
                // placeholder at index 0 and its value is not 0. For example, picking the
                // institute with Inid 3 appends OSA.InstId = @InstId with @InstId set to 3 as
                // text.
                if (!string.IsNullOrEmpty(cmbInstituteName.Text)
                && cmbInstituteName.SelectedIndex != -1
                && cmbInstituteName.SelectedIndex != 0
                && cmbInstituteName.SelectedValue.ToString() != "0")
                {
                    results += " and OSA.InstId = @InstId ";
                    // SelectedValue is an Inid here because FillInstitutecmb binds Inid as the
                    // value member; it is sent as a string.
                    filterParameters["@InstId"] = cmbInstituteName.SelectedValue?.ToString();
                }

                if (!string.IsNullOrEmpty(cmbExam.Text)
                    && cmbExam.SelectedIndex != -1
                    && cmbExam.SelectedIndex != 0
                    && cmbExam.SelectedValue.ToString() != "0")
                {
                    results += " and OSA.ExamId = @ExamId ";
                    // The exam value is an Eid from either fillexaminfo or PopulateComboBox, both
                    // of which bind Eid as the value.
                    filterParameters["@ExamId"] = cmbExam.SelectedValue?.ToString();
                }

                if (!string.IsNullOrEmpty(cmbRollNo.Text)
                    && cmbRollNo.SelectedIndex != -1
                    && cmbRollNo.SelectedIndex != 0
                    && cmbRollNo.SelectedValue.ToString() != "0")
                {
                    results += " and OSA.RollNo = @RollNo ";
                    // Text is used because the value member is RollNo after FillRollNocmb but the
                    // candidate id after PopulateComboBox; Text gives the roll number in both
                    // cases.
                    filterParameters["@RollNo"] = cmbRollNo.Text;
                }

                if (!string.IsNullOrEmpty(cmbBatchid1.Text)
                    && cmbBatchid1.SelectedIndex != -1
                    && cmbBatchid1.SelectedIndex != 0
                    && cmbBatchid1.SelectedValue.ToString() != "0")
                {
                    results += " and OSA.Batch = @Batch ";
                    // The batch placeholder's value is --Select--, so the != 0 test never excludes
                    // it; the SelectedIndex != 0 test does.
                    filterParameters["@Batch"] = cmbBatchid1.SelectedValue?.ToString();
                }

                // Paper series uses the designer's fixed items, so there is no SelectedValue to
                // test; its text is the letter itself, for example B gives Scan_Booklate = B.
                if (!string.IsNullOrEmpty(cmbPaperSeries.Text)
                     && cmbPaperSeries.SelectedIndex != -1
                     && cmbPaperSeries.SelectedIndex != 0)
                {
                    results += " and OSA.Scan_Booklate = @PaperSeries ";
                    filterParameters["@PaperSeries"] = cmbPaperSeries.Text;
                }

                // The barcode text goes straight into the comparison; the placeholder at index 0
                // is excluded by the SelectedIndex test.
                if (!string.IsNullOrEmpty(cmbBarcode1.Text)
                    && cmbBarcode1.SelectedIndex != -1
                    && cmbBarcode1.SelectedIndex != 0)
                {
                    results += " and OSA.Scan_OMR_Sheet_Barcode = @Barcode ";
                    filterParameters["@Barcode"] = cmbBarcode1.Text;
                }

                // The command is built only after every clause is appended, so the final text and
                // the parameter list match.
                DbCommand cmd = _dbManager.CreateCommand(results, connection);
                foreach (KeyValuePair<string, object> filterParameter in filterParameters)
                {
                    AddParameter(cmd, filterParameter.Key, filterParameter.Value);
                }
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dtadmin = new DataTable();
                // The connection was opened above, so Fill leaves it open; the next line closes
                // it.
                da.Fill(dtadmin);
                if (connection.State != ConnectionState.Closed) { connection.Close(); }
                // IsVerified is a grid-only column and has no counterpart in the database. It is
                // added before binding so the grid makes a column for it (Mono adds none for a
                // column added later); the loop below fills it in row by row.
                dtadmin.Columns.Add("IsVerified", typeof(string));
                // Binding adds a grid column for every DataTable column after the designer's two
                // button columns, so Stud_Id lands at position 2, Roll Number at 5, InstId at 6,
                // Barcode at 8 and ExamId at 14, the positions the save methods read.
                dgvResultRecords.DataSource = dtadmin;
                foreach (DataRow row in dtadmin.Rows)
                {
                    // Every value is taken as the text that ToString gives for the row value:
                    // DBNull becomes an empty string, and numbers and dates take their default
                    // string form. The stored CRC therefore matches only if each field renders to
                    // the same text now as when the CRC was built.
                    string ExamId = row["ExamId"].ToString();
                    string ExamName = row["Exam Name"].ToString();
                    string RollNumber = row["Roll Number"].ToString();
                    string StudSubCode = row["Scanned_Subject_Code"].ToString();
                    string BatchId = row["Batch ID"].ToString();
                    string PaperSeries = row["Scan_Booklate"].ToString();
                    string Barcode = row["Barcode"].ToString();
                    string StudMobile = row["Scanned_Mobile_Number"].ToString();
                    string Scan_Other1 = row["Scan_Other1"].ToString();
                    string Scan_Other2 = row["Scan_Other2"].ToString();
                    string Scan_Other3 = row["Scan_Other3"].ToString();
                    string Scan_Other4 = row["Scan_Other4"].ToString();
                    string NoOfQue = row["No_Of_Questions"].ToString();
                    string AllAttempt = row["All_Attempt_Answer"].ToString();
                    string Pmarks = row["Positive_Marks"].ToString();
                    string Nmarks = row["Negative_Marks"].ToString();
                    string AnsKey = row["Answer_Key"].ToString();
                    string KeyWithOutDigits = row["Answer_Key_WithoutDigit"].ToString();
                    string NotAttpQue = row["Not_Attempt_Questions"].ToString();
                    string MultiAttpQue = row["Multi_Attempt_Questions"].ToString();
                    string TotAttpQue = row["Total_Attempt_Questions"].ToString();
                    string TotNotAttpQue = row["Total_Not_Attempt_Questions"].ToString();
                    string TotMultiAttpQue = row["Total_Multi_Attempt_Questions"].ToString();
                    string NotAttpMarks = row["Not_Attempt_Question_Marks"].ToString();
                    string RightAns = row["Total_Right_Answers"].ToString();
                    string WrongAns = row["Total_Wrong_Answers"].ToString();
                    string RightAnsArray = row["Right_Answer_Array"].ToString();
                    string RightMultiAnsArray = row["Right_MultiAttempt_Answer_Array"].ToString();
                    string WrongAnsArray = row["Wrong_Answer_Array"].ToString();
                    string WrongMultiAnsArray = row["Wrong_MultiAttempt_Answer_Array"].ToString();
                    string TotalPmakrs = row["Total Positive Marks"].ToString();
                    string TotalNmarks = row["Total Negative Marks"].ToString();
                    string TotalMultiAttempmarks = row["Multi-Attempt Marks"].ToString();
                    string TotalObtainMarks = row["Total Obtain Marks"].ToString();
                    string InstId = row["InstId"].ToString();
                    string OrganizationId = row["OrganizationId"].ToString();
                    string Createdby = row["Createdby"].ToString();
                    string CreatedDate = row["CreatedDate"].ToString();
                    string Created_IP_Last = row["Created_IP_Last"].ToString();
                    string UpdatedBy = row["UpdatedBy"].ToString();
                    string UpdatedDate = row["UpdatedDate"].ToString();
                    string Updated_IP_Last = row["Updated_IP_Last"].ToString();
                    string CRC = row["CRC"].ToString();

                    // One CRC per field, 42 in all, in the same order that
                    // UpdateRollNumberInDatabase and UpdateBarcodeInDatabase1 use when they write
                    // the stored CRC; changing the order or the set of fields here or there makes
                    // every row edited by those methods show as Not Verified.
                    string ExamIdCRC = CrcUtility.CalculateCRC(ExamId);
                    string ExamNameCRC = CrcUtility.CalculateCRC(ExamName);
                    string RollNumberCRC = CrcUtility.CalculateCRC(RollNumber);
                    string StudSubCodeCRC = CrcUtility.CalculateCRC(StudSubCode);
                    string BatchIdCRC = CrcUtility.CalculateCRC(BatchId);
                    string PaperSeriesCRC = CrcUtility.CalculateCRC(PaperSeries);
                    string BarcodeCRC = CrcUtility.CalculateCRC(Barcode);
                    string StudMobileCRC = CrcUtility.CalculateCRC(StudMobile);
                    string Scan_Other1CRC = CrcUtility.CalculateCRC(Scan_Other1 ?? string.Empty);
                    string Scan_Other2CRC = CrcUtility.CalculateCRC(Scan_Other2 ?? string.Empty);
                    string Scan_Other3CRC = CrcUtility.CalculateCRC(Scan_Other3 ?? string.Empty);
                    string Scan_Other4CRC = CrcUtility.CalculateCRC(Scan_Other4 ?? string.Empty);
                    string NoOfQueCRC = CrcUtility.CalculateCRC(NoOfQue);
                    string AllAttemptCRC = CrcUtility.CalculateCRC(AllAttempt);
                    string PmarksCRC = CrcUtility.CalculateCRC(Pmarks);
                    string NmarksCRC = CrcUtility.CalculateCRC(Nmarks);
                    string AnsKeyCRC = CrcUtility.CalculateCRC(AnsKey);
                    string KeyWithOutDigitsCRC = CrcUtility.CalculateCRC(KeyWithOutDigits);
                    string NotAttpQueCRC = CrcUtility.CalculateCRC(NotAttpQue);
                    string MultiAttpQueCRC = CrcUtility.CalculateCRC(MultiAttpQue);
                    string TotAttpQueCRC = CrcUtility.CalculateCRC(TotAttpQue);
                    string TotNotAttpQueCRC = CrcUtility.CalculateCRC(TotNotAttpQue);
                    string TotMultiAttpQueCRC = CrcUtility.CalculateCRC(TotMultiAttpQue);
                    string NotAttpMarksCRC = CrcUtility.CalculateCRC(NotAttpMarks);
                    string RightAnsCRC = CrcUtility.CalculateCRC(RightAns);
                    string WrongAnsCRC = CrcUtility.CalculateCRC(WrongAns);
                    string RightAnsArrayCRC = CrcUtility.CalculateCRC(RightAnsArray);
                    string RightMultiAnsArrayCRC = CrcUtility.CalculateCRC(RightMultiAnsArray);
                    string WrongAnsArrayCRC = CrcUtility.CalculateCRC(WrongAnsArray);
                    string WrongMultiAnsArrayCRC = CrcUtility.CalculateCRC(WrongMultiAnsArray);
                    string TotalPmakrsCRC = CrcUtility.CalculateCRC(TotalPmakrs);
                    string TotalNmarksCRC = CrcUtility.CalculateCRC(TotalNmarks);
                    string TotalMultiAttempmarksCRC = CrcUtility.CalculateCRC(TotalMultiAttempmarks);
                    string TotalObtainMarksCRC = CrcUtility.CalculateCRC(TotalObtainMarks);
                    string InstIdCRC = CrcUtility.CalculateCRC(InstId);
                    string OrganizationIdCRC = CrcUtility.CalculateCRC(OrganizationId);
                    string CreatedbyCRC = CrcUtility.CalculateCRC(Createdby ?? string.Empty);
                    string CreatedDateCRC = CrcUtility.CalculateCRC(CreatedDate ?? string.Empty);
                    string Created_IP_LastCRC = CrcUtility.CalculateCRC(Created_IP_Last ?? string.Empty);
                    // The audit columns are part of the hash, which is why both update methods
                    // hash exactly the user id, date string and IP address that they store.
                    string UpdatedByCRC = CrcUtility.CalculateCRC(UpdatedBy);
                    string UpdatedDateCRC = CrcUtility.CalculateCRC(UpdatedDate);
                    string Updated_IP_LastCRC = CrcUtility.CalculateCRC(Updated_IP_Last);

                    // Concatenate all CRC values into a single string
                    string concatenatedCRC = string.Join(",", ExamIdCRC,
                    ExamNameCRC,
                    RollNumberCRC,
                    StudSubCodeCRC,
                    BatchIdCRC,
                    PaperSeriesCRC,
                    BarcodeCRC,
                    StudMobileCRC,
                        Scan_Other1CRC,
                        Scan_Other2CRC,
                        Scan_Other3CRC,
                        Scan_Other4CRC,
                        NoOfQueCRC,
                        AllAttemptCRC,
                        PmarksCRC,
                        NmarksCRC,
                        AnsKeyCRC,
                        KeyWithOutDigitsCRC,
                        NotAttpQueCRC,
                        MultiAttpQueCRC,
                        TotAttpQueCRC,
                        TotNotAttpQueCRC,
                        TotMultiAttpQueCRC,
                        NotAttpMarksCRC,
                        RightAnsCRC,
                        WrongAnsCRC,
                        RightAnsArrayCRC,
                        RightMultiAnsArrayCRC,
                        WrongAnsArrayCRC,
                        WrongMultiAnsArrayCRC,
                        TotalPmakrsCRC,
                        TotalNmarksCRC,
                        TotalMultiAttempmarksCRC,
                        TotalObtainMarksCRC,
                        InstIdCRC,
                        OrganizationIdCRC,
                        CreatedbyCRC,
                        CreatedDateCRC,
                        Created_IP_LastCRC,
                        UpdatedByCRC,
                        UpdatedDateCRC,
                        Updated_IP_LastCRC);
                    // A row with no stored CRC gets no status: IsVerified stays DBNull, the row is
                    // not counted, and the styling loops read the value as an empty string. For
                    // example, 10 rows with 2 mismatches and 1 missing CRC give 7 Verified, 2 Not
                    // Verified, a count of 2 and one blank.
                    if (CRC != null && CRC != "")
                    {
                        // An exact, case-sensitive match of the whole comma-joined string, so a
                        // difference in any one of the 42 fields or in their order marks the row.
                        if (concatenatedCRC == CRC)
                        {
                            row["IsVerified"] = "Verified";
                        }
                        else
                        {
                            row["IsVerified"] = "Not Verified";
                            notVerifiedResCount++;
                        }
                    }
                }

                // The grid rows mirror the DataTable rows in the same order, so the status just
                // written is visible through the IsVerified cell.
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    // A DBNull value renders as an empty string here, so rows without a status are
                    // left unpainted.
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        // Highlight the entire row
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White; // White font
                    }
                }
                // The label and button appear only when at least one row failed; a search with
                // zero failures hides both again.
                lblNotVerifiedResCount.Text = notVerifiedResCount.ToString();
                btnNotVerifiedRes.Visible = notVerifiedResCount > 0;
                lblNotVerifiedResCount.Visible = notVerifiedResCount > 0;

                // Assuming dgvResultRecords is your DataGridView control
                if (dgvResultRecords.Columns.Contains("Update"))
                {
                    // Loop through each row in DataGridView
                    foreach (DataGridViewRow row in dgvResultRecords.Rows)
                    {
                        // Set the default value
                        row.Cells["Update"].Value = "Update";
                    }
                }

                // The Update cells set just above hold the row's edit state, and every row starts
                // as Update; the Delete text here is for display only, since the click handler
                // identifies deletes by column name.
                if (dgvResultRecords.Columns.Contains("RmvResult"))
                {
                    // Loop through each row in DataGridView
                    foreach (DataGridViewRow row in dgvResultRecords.Rows)
                    {
                        // Set the default value
                        row.Cells["RmvResult"].Value = "Delete";
                    }
                }

                // Suppose you have an array of headers you want to show
                string[] headersToShow = { "Institute Name", "Exam Name", "Roll Number","Batch ID", "Barcode", "Total Positive Marks","Total Negative Marks", "Multi-Attempt Marks","Total Obtain Marks" };

                // Iterate through each column in the DataGridView
                foreach (DataGridViewColumn column in dgvResultRecords.Columns)
                {
                    // Check if the column header exists in the headersToShow array
                    if (headersToShow.Contains(column.HeaderText))
                    {
                        // Show the column
                        column.Visible = true;
                    }
                    else
                    {
                        // Hide the column
                        column.Visible = false;
                    }
                }

                // Every cell is locked; UpdateResult and UpdateResult1 later unlock a single cell
                // of one row.
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    // Loop through each cell in the row
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Make the cell read-only
                        cell.ReadOnly = true;
                    }
                }
                // The header loop hides the two button columns as well, because their header texts
                // are not in headersToShow, so they are shown again here; Stud_Id, InstId, ExamId,
                // IsVerified and the other scan fields stay hidden but can still be read by name
                // and position.
                dgvResultRecords.Columns["Update"].Visible = true;
                dgvResultRecords.Columns["RmvResult"].Visible = true;
                // A search that returns no rows writes no activity entry.
                if (dgvResultRecords.Rows.Count > 0)
                {
                    _activityLogger.LogActivity("Search", FormName, LogUserId);
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The line number recorded points into this catch block, not at the statement that
                // failed.
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Set to Yes just before the Login dialog is built and handed that value; nothing in this
        /// class resets it.
        /// </summary>
        public string ClickUpdateResultButton { get; private set; }

        /// <summary>
        /// Handles clicks on the two button columns. The Update cell's text is the row's edit
        /// state: Update enters edit mode after a fresh login, Save commits the edit. Whether the
        /// roll number or the barcode is edited depends on whether the row's Roll Number cell is
        /// blank at the time of the click. Exceptions rethrown by the validation helpers end in
        /// this method's catch block.
        /// </summary>
        private void dgvResultRecords_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Header clicks arrive with RowIndex -1 and are ignored.
                if (e.RowIndex >= 0) // Ensure the row index is valid
                {
                    if (dgvResultRecords.Columns[e.ColumnIndex].Name == "RmvResult")
                    {
                        // Handle the delete button click
                        DeleteResult(e.RowIndex);
                    }
                    else if (dgvResultRecords.Columns[e.ColumnIndex].Name == "Update")
                    {
                        // Handle the update button click
                        if (dgvResultRecords.Rows[e.RowIndex].Cells["Update"].Value.ToString() == "Update")
                        {
                            // The flag is passed to the Login dialog built on the next line
                            // together with false.
                            ClickUpdateResultButton = "Yes";
                            // Edit mode requires logging in again through a modal Login dialog
                            // before any cell is unlocked.
                            Login loginForm = new Login(false, ClickUpdateResultButton);
                            if (loginForm.ShowDialog() == DialogResult.OK)
                            {
                                // Both an OK result and SpecialLogin true are needed; otherwise
                                // nothing happens and the row stays in the Update state.
                                if (loginForm.SpecialLogin == true)
                                {
                                    // A row with a roll number gets roll number editing; a row
                                    // whose Roll Number cell is empty or whitespace gets barcode
                                    // editing instead.
                                    if (dgvResultRecords.Rows[e.RowIndex].Cells["Roll Number"].Value != null &&
                                        !string.IsNullOrWhiteSpace(dgvResultRecords.Rows[e.RowIndex].Cells["Roll Number"].Value.ToString()))
                                    {
                                        UpdateResult(e.RowIndex);
                                    }
                                    else
                                    {
                                        UpdateResult1(e.RowIndex);
                                    }
                                }
                            }
                        }
                        else if (dgvResultRecords.Rows[e.RowIndex].Cells["Update"].Value.ToString() == "Save")
                        {
                            // The same test is made again on Save, using the Roll Number cell as
                            // it stands at this click.
                            if (dgvResultRecords.Rows[e.RowIndex].Cells["Roll Number"].Value != null &&
                                !string.IsNullOrWhiteSpace(dgvResultRecords.Rows[e.RowIndex].Cells["Roll Number"].Value.ToString()))
                            {
                                SaveUpdatedResult(e.RowIndex);
                            }
                            else
                            {
                                SaveUpdatedResult1(e.RowIndex);
                            }
                        }
                    }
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
        /// Soft-deletes one result: DeleteStatus becomes 1 and the time, user and address are
        /// recorded against the row's Stud_Id. The grid is then reloaded, and the row no longer
        /// appears because the search keeps only rows with DeleteStatus 0. The Delete right is
        /// checked before any dialog is shown.
        /// </summary>
        private void DeleteResult(int rowIndex)
        {
            try
            {
                bool hasdeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");
                if (!hasdeleteRight)
                {
                    MessageBox.Show($"You do not have permission to delete entries in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Stud_Id is read by column name; a value that does not parse as an integer
                    // throws into the catch below before any dialog appears.
                    int id = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells["Stud_Id"].Value.ToString());
                    // The deletion time is sent as yyyy-MM-dd HH:mm:ss text on a 24-hour clock
                    // rather than as a DateTime.
                    string deletedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string message = "Are you sure you want to delete this result?";
                    string title = "Confirmation";

                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // DbConnecton may hand back a fresh connection; the UPDATE runs without an
                        // explicit Open.
                        DbConnecton();
                        string query = @"update OMR_Scanned_Answer set DeleteStatus=1
                                                    ,DeletedDate=@Ddate,DeletedBy=@Dby,Deleted_IP_Last=@Deleted_IP_Last
                                                    where Stud_Id = @StudId";
                        DbCommand cmd = _dbManager.CreateCommand(query, connection);
                        AddParameter(cmd, "@Ddate", deletedDate);
                        AddParameter(cmd, "@Dby", LogUserId);
                        AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                        AddParameter(cmd, "@StudId", id);
                        cmd.ExecuteNonQuery();
                        connection.Close();
                        string message1 = "Result deleted successfully.";
                        string title1 = "Deleted";
                        MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                        DialogResult result1 = MessageBox.Show(message1, title1, buttons1, MessageBoxIcon.Information);
                        if (result1 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", FormName, LogUserId);
                        }
                        // Reloading recomputes the unverified count and resets every row's styling
                        // and button state.
                        GetResultData();
                    }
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
        /// Puts one row into roll number edit mode. Every row is first reset, with colours, the
        /// Roll Number cell style and read-only flags restored and red reapplied to unverified
        /// rows. The chosen row is then painted yellow, only its Roll Number cell is unlocked and
        /// made current, its value is kept in oldrollnumber and its button turns to Save. Any other
        /// row still showing Save returns to Update, so at most one row is in edit mode.
        /// </summary>
        private void UpdateResult(int rowIndex)
        {
            bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
            if (!hasUpdateRight)
            {
                MessageBox.Show($"You do not have permission to update existing entries in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    row.Selected = false;
                    row.DefaultCellStyle.BackColor = Color.White; // Reset the background color to default
                    row.DefaultCellStyle.ForeColor = Color.Black; // Reset the font color to default
                    row.Cells["Roll Number"].Style.BackColor = Color.White; // Reset the background color to default
                    row.Cells["Roll Number"].Style.ForeColor = Color.Black; // Reset the font color to default
                    row.Cells["Roll Number"].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Regular);
                    // Red is reapplied after the reset so unverified rows stay marked while
                    // another row is edited.
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White; // White font
                    }
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ReadOnly = true;
                    }
                }
                // The bounds check guards against a reload that left fewer rows than when
                // previousRowIndex was stored.
                if (previousRowIndex >= 0 && previousRowIndex < dgvResultRecords.Rows.Count)
                {
                    DataGridViewRow prevRow = dgvResultRecords.Rows[previousRowIndex];
                    prevRow.DefaultCellStyle.BackColor = Color.White;
                    prevRow.DefaultCellStyle.ForeColor = Color.Black;
                }
                DataGridViewRow selectedRow = dgvResultRecords.Rows[rowIndex];
                // Yellow replaces red on the chosen row even when that row is unverified.
                selectedRow.DefaultCellStyle.BackColor = Color.Yellow;
                selectedRow.DefaultCellStyle.ForeColor = Color.Black;
                foreach (DataGridViewCell cell in selectedRow.Cells)
                {
                    if (dgvResultRecords.Columns[cell.ColumnIndex].Name == "Roll Number")
                    {
                        cell.ReadOnly = false;
                    }
                    else
                    {
                        cell.ReadOnly = true;
                    }
                }

                // Turns back any other row left in Save mode so a second pending edit cannot be
                // committed.
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    if (row.Index != rowIndex && row.Cells["Update"].Value?.ToString() == "Save")
                    {
                        row.Cells["Update"].Value = "Update";
                    }
                }

                int rollColunindex = dgvResultRecords.Columns["Roll Number"].Index;
                // Making the Roll Number cell current puts the caret there so the user can type
                // straight away.
                dgvResultRecords.CurrentCell = selectedRow.Cells[rollColunindex];

                // Black background and white bold text mark the single editable cell.
                selectedRow.Cells[rollColunindex].Style.BackColor = Color.Black;
                selectedRow.Cells[rollColunindex].Style.ForeColor = Color.White;
                selectedRow.Cells[rollColunindex].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Bold);
                // Captured before the user types, so the validators can write this value back when
                // they reject the edit.
                oldrollnumber = dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].Value.ToString();
                dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Save";
                // Remembered for the next entry into edit mode.
                previousRowIndex = rowIndex;
            }
        }
        /// <summary>
        /// Same steps as UpdateResult, but for the Barcode cell and oldBarcode; the click handler
        /// uses it for rows whose Roll Number cell is blank.
        /// </summary>
        private void UpdateResult1(int rowIndex)
        {
            bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
            if (!hasUpdateRight)
            {
                MessageBox.Show($"You do not have permission to update existing entries in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    row.Selected = false;
                    row.DefaultCellStyle.BackColor = Color.White; // Reset the background color to default
                    row.DefaultCellStyle.ForeColor = Color.Black; // Reset the font color to default
                    row.Cells["Barcode"].Style.BackColor = Color.White; // Reset the background color to default
                    row.Cells["Barcode"].Style.ForeColor = Color.Black; // Reset the font color to default
                    row.Cells["Barcode"].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Regular);
                    // Red is reapplied after the reset so unverified rows stay marked while
                    // another row is edited.
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White; // White font
                    }
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ReadOnly = true;
                    }
                }
                if (previousRowIndex >= 0 && previousRowIndex < dgvResultRecords.Rows.Count)
                {
                    DataGridViewRow prevRow = dgvResultRecords.Rows[previousRowIndex];
                    prevRow.DefaultCellStyle.BackColor = Color.White;
                    prevRow.DefaultCellStyle.ForeColor = Color.Black;
                }
                DataGridViewRow selectedRow = dgvResultRecords.Rows[rowIndex];
                selectedRow.DefaultCellStyle.BackColor = Color.Yellow;
                selectedRow.DefaultCellStyle.ForeColor = Color.Black;
                foreach (DataGridViewCell cell in selectedRow.Cells)
                {
                    if (dgvResultRecords.Columns[cell.ColumnIndex].Name == "Barcode")
                    {
                        cell.ReadOnly = false;
                    }
                    else
                    {
                        cell.ReadOnly = true;
                    }
                }
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    if (row.Index != rowIndex && row.Cells["Update"].Value?.ToString() == "Save")
                    {
                        row.Cells["Update"].Value = "Update";
                    }
                }
                // The Barcode column is found by name, and its cell becomes current so typing goes
                // there.
                int colunindex = dgvResultRecords.Columns["Barcode"].Index;
                dgvResultRecords.CurrentCell = selectedRow.Cells[colunindex];

                selectedRow.Cells[colunindex].Style.BackColor = Color.Black;
                selectedRow.Cells[colunindex].Style.ForeColor = Color.White;
                selectedRow.Cells[colunindex].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Bold);
                // Captured before the user types, so SaveUpdatedResult1 and
                // IsResultExistsForBarcode1 can restore it.
                oldBarcode = dgvResultRecords.Rows[rowIndex].Cells["Barcode"].Value.ToString();
                dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Save";
                previousRowIndex = rowIndex;
            }
        }
        /// <summary>
        /// Commits a roll number edit. A blank value is rejected and reverted. Otherwise the update
        /// runs only when the value differs from the stored one, is registered for the row's
        /// institute in Candidate_Master, and no undeleted result already holds it for the same
        /// institute and exam. The helpers that reject a value also revert the cell and leave the
        /// row in Save so the user can try again.
        /// </summary>
        private void SaveUpdatedResult(int rowIndex)
        {
            // Positions follow the binding order: 2 is Stud_Id, 5 Roll Number, 6 InstId and 14
            // ExamId, counting the two button columns at 0 and 1.
            int id = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[2].Value);
            string rollNumber = dgvResultRecords.Rows[rowIndex].Cells[5].Value.ToString();
            int InstId = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[6].Value);
            int ExamId = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[14].Value);
            // A blank or whitespace roll number restores the value captured when edit mode began;
            // the row stays in Save.
            if (string.IsNullOrWhiteSpace(rollNumber))
            {
                MessageBox.Show("Roll Number cannot be empty.", "Roll Number Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvResultRecords.Rows[rowIndex].Cells[5].Value = oldrollnumber;
            }
            else
            {
                // True means the row already stores this number, so nothing is written and the
                // block at the end takes the row out of edit mode.
                if (!IsRollNoExistsForStudent(id, rollNumber))
                {
                    // The roll number must belong to a registered, undeleted candidate of the same
                    // institute.
                    if (IsRollNumberValid(rollNumber, InstId, rowIndex))
                    {
                        // No other undeleted result may hold this roll number for the same
                        // institute and exam.
                        if (!IsResultExistsForRollNo(rollNumber, InstId, ExamId, rowIndex))
                        {
                            // Writes the roll number together with a newly computed CRC and the
                            // update audit columns.
                            UpdateRollNumberInDatabase(id, rollNumber, rowIndex);

                            // Reset background color of the updated row
                            dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                            dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
                            // The red marking is reapplied to unverified rows after the updated
                            // row's colours are reset.
                            foreach (DataGridViewRow row in dgvResultRecords.Rows)
                            {
                                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                                {
                                    row.DefaultCellStyle.BackColor = Color.Red;
                                    row.DefaultCellStyle.ForeColor = Color.White; // White font
                                }
                            }
                            // The row returns to the Update state.
                            dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                            DialogResult result = MessageBox.Show("Result updated successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (result == DialogResult.OK)
                            {
                                // The activity entry is written once the success message is
                                // dismissed with OK.
                                _activityLogger.LogActivity("Update", FormName, LogUserId);
                                dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].Style.Font = new Font(dgvResultRecords.Font.FontFamily, 10);

                            }
                            // Reloading recomputes verification, so the edited row now shows
                            // Verified if its stored CRC matches the new values.
                            GetResultData();
                        }
                    }
                }
                // Checked again after the chain. It is true when the value was unchanged from the
                // start or the update just stored it, and the row then leaves edit mode. When a
                // helper rejected the value, the database still holds the old number, this is
                // false, and the row stays in Save showing the reverted value.
                if (IsRollNoExistsForStudent(id, rollNumber))
                {
                    dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                    dgvResultRecords.Rows[rowIndex].Selected = false;
                    dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White; // Reset the background color to default
                    dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black; // Reset the font color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].ReadOnly = true;
                    dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].Style.BackColor = Color.White; // Reset the background color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].Style.ForeColor = Color.Black; // Reset the font color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Roll Number"].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Regular);
                    if (dgvResultRecords.Rows[rowIndex].Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Red;
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.White; // White font
                    }
                    foreach (DataGridViewCell cell in dgvResultRecords.Rows[rowIndex].Cells)
                    {
                        cell.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// True when the result row Stud_Id already stores exactly this roll number, meaning the
        /// edit changed nothing. The row is matched by its key alone, with no DeleteStatus test.
        /// </summary>
        private bool IsRollNoExistsForStudent(int studId, string rollNo)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            bool exists = false;
            string committee = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                     WHERE Stud_Id = @StudId AND RollNo = @RollNo";
            using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
            {
                AddParameter(cmd, "@StudId", studId);
                AddParameter(cmd, "@RollNo", rollNo);
                // COUNT returns one value; any count above zero means the same number is already
                // stored.
                exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            // Closed again so the next helper starts from a closed connection.
            if (connection.State != ConnectionState.Closed) { connection.Close(); }
            return exists;
        }

        /// <summary>
        /// Stores a new roll number with a freshly computed CRC. It rereads every hashed field of
        /// the row, substitutes the new roll number and the new audit values (LogUserId, the
        /// current time as text and ipAddress), hashes them in the same 42-field order that
        /// GetResultData checks, and writes RollNo, the audit columns and the CRC in one UPDATE.
        /// </summary>
        private void UpdateRollNumberInDatabase(int studId, string rollNo, int rowIndex)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            // Formatted once so the exact string that is hashed is also the one stored in
            // UpdatedDate.
            string updatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Reads the row by Stud_Id alone, so the fields hashed are the stored ones except for
            // the values replaced below.
            string comittee3 = @"SELECT OSA.ExamId,OSA.Exam,OSA.RollNo,
                                        OSA.Scanned_Subject_Code,
                                        OSA.Batch,
                                        OSA.Scan_Booklate,
                                        OSA.Scan_OMR_Sheet_Barcode,
                                        OSA.Scanned_Mobile_Number,
                                        OSA.Scan_Other1,
                                        OSA.Scan_Other2,
                                        OSA.Scan_Other3,
                                        OSA.Scan_Other4,
                                        OSA.No_Of_Questions,
                                        OSA.All_Attempt_Answer,
                                        OSA.Positive_Marks,
                                        OSA.Negative_Marks,
                                        OSA.Answer_Key,
                                        OSA.Answer_Key_WithoutDigit,
                                        OSA.Not_Attempt_Questions,
                                        OSA.Multi_Attempt_Questions,
                                        OSA.Total_Attempt_Questions,
                                        OSA.Total_Not_Attempt_Questions,
                                        OSA.Total_Multi_Attempt_Questions,
                                        OSA.Not_Attempt_Question_Marks,
                                        OSA.Total_Right_Answers,
                                        OSA.Total_Wrong_Answers,
                                        OSA.Right_Answer_Array,
                                        OSA.Right_MultiAttempt_Answer_Array,
                                        OSA.Wrong_Answer_Array,
                                        OSA.Wrong_MultiAttempt_Answer_Array,
                                        OSA.Scanned_Total_Positive_Marks,
                                        OSA.Scanned_Total_Negative_Marks,
                                        OSA.Multi_Attempt_Question_Marks,
                                        OSA.Total_Marks,
                                        OSA.InstId,
                                        OSA.OrganizationId,
                                        OSA.Createdby,
                                        OSA.CreatedDate,
                                        OSA.Created_IP_Last
                                    FROM OMR_Scanned_Answer AS OSA
                                    WHERE OSA.Stud_Id = @studId";
            // The locals stay null when no row has this Stud_Id.
            string ExamId = null, ExamName = null, StudSubCode = null, BatchId = null, PaperSeries = null, Barcode = null, StudMobile = null;
            string Scan_Other1 = null, Scan_Other2 = null, Scan_Other3 = null, Scan_Other4 = null, NoOfQue = null, AllAttempt = null;
            string Pmarks = null, Nmarks = null, AnsKey = null, KeyWithOutDigits = null, NotAttpQue = null;
            string MultiAttpQue = null, TotAttpQue = null, TotNotAttpQue = null, TotMultiAttpQue = null, NotAttpMarks = null, RightAns = null;
            string WrongAns = null, RightAnsArray = null, RightMultiAnsArray = null, WrongAnsArray = null, WrongMultiAnsArray = null;
            string TotalPmakrs = null, TotalNmarks = null, TotalMultiAttempmarks = null, TotalObtainMarks = null, InstId = null, OrganizationId = null, Createdby = null, CreatedDate = null, Created_IP_Last = null;
            using (DbCommand cmd3 = _dbManager.CreateCommand(comittee3, connection))
            {
                AddParameter(cmd3, "@studId", studId);
                // Execute query and read values
                using (DbDataReader reader = _dbManager.CreateDataReader(cmd3))
                {
                    // Stud_Id selects one row; only the first result is read.
                    if (reader.Read())
                    {
                        ExamId = reader["ExamId"].ToString();
                        // Exam is the column GetResultData shows as Exam Name, so both places hash
                        // the same source value.
                        ExamName = reader["Exam"].ToString();
                        StudSubCode = reader["Scanned_Subject_Code"].ToString();
                        BatchId = reader["Batch"].ToString();
                        PaperSeries = reader["Scan_Booklate"].ToString();
                        Barcode = reader["Scan_OMR_Sheet_Barcode"].ToString();
                        StudMobile = reader["Scanned_Mobile_Number"].ToString();
                        Scan_Other1 = reader["Scan_Other1"].ToString();
                        Scan_Other2 = reader["Scan_Other2"].ToString();
                        Scan_Other3 = reader["Scan_Other3"].ToString();
                        Scan_Other4 = reader["Scan_Other4"].ToString();
                        NoOfQue = reader["No_Of_Questions"].ToString();
                        AllAttempt = reader["All_Attempt_Answer"].ToString();
                        Pmarks = reader["Positive_Marks"].ToString();
                        Nmarks = reader["Negative_Marks"].ToString();
                        AnsKey = reader["Answer_Key"].ToString();
                        KeyWithOutDigits = reader["Answer_Key_WithoutDigit"].ToString();
                        NotAttpQue = reader["Not_Attempt_Questions"].ToString();
                        MultiAttpQue = reader["Multi_Attempt_Questions"].ToString();
                        TotAttpQue = reader["Total_Attempt_Questions"].ToString();
                        TotNotAttpQue = reader["Total_Not_Attempt_Questions"].ToString();
                        TotMultiAttpQue = reader["Total_Multi_Attempt_Questions"].ToString();
                        NotAttpMarks = reader["Not_Attempt_Question_Marks"].ToString();
                        RightAns = reader["Total_Right_Answers"].ToString();
                        WrongAns = reader["Total_Wrong_Answers"].ToString();
                        RightAnsArray = reader["Right_Answer_Array"].ToString();
                        RightMultiAnsArray = reader["Right_MultiAttempt_Answer_Array"].ToString();
                        WrongAnsArray = reader["Wrong_Answer_Array"].ToString();
                        WrongMultiAnsArray = reader["Wrong_MultiAttempt_Answer_Array"].ToString();
                        // The scanned totals come from the columns that GetResultData reads under
                        // their aliases, for example Scanned_Total_Positive_Marks as Total
                        // Positive Marks, so both hash the same values.
                        TotalPmakrs = reader["Scanned_Total_Positive_Marks"].ToString();
                        TotalNmarks = reader["Scanned_Total_Negative_Marks"].ToString();
                        TotalMultiAttempmarks = reader["Multi_Attempt_Question_Marks"].ToString();
                        TotalObtainMarks = reader["Total_Marks"].ToString();
                        InstId = reader["InstId"].ToString();
                        OrganizationId = reader["OrganizationId"].ToString();
                        Createdby = reader["Createdby"].ToString();
                        CreatedDate = reader["CreatedDate"].ToString();
                        Created_IP_Last = reader["Created_IP_Last"].ToString();
                    }
                }
            }

            string ExamIdcrc = CrcUtility.CalculateCRC(ExamId);
            string ExamNamecrc = CrcUtility.CalculateCRC(ExamName);
            // The new roll number is hashed in place of the stored one, matching what the UPDATE
            // below writes.
            string rollNumberCrc = CrcUtility.CalculateCRC(rollNo);
            string StudSubCodecrc = CrcUtility.CalculateCRC(StudSubCode);
            string Batchcrc = CrcUtility.CalculateCRC(BatchId);
            string PaperSeriescrc = CrcUtility.CalculateCRC(PaperSeries);
            string Barcodecrc = CrcUtility.CalculateCRC(Barcode);
            string StudMobilecrc = CrcUtility.CalculateCRC(StudMobile);
            string Scan_Other1crc = CrcUtility.CalculateCRC(Scan_Other1 ?? string.Empty);
            string Scan_Other2crc = CrcUtility.CalculateCRC(Scan_Other2 ?? string.Empty);
            string Scan_Other3crc = CrcUtility.CalculateCRC(Scan_Other3 ?? string.Empty);
            string Scan_Other4crc = CrcUtility.CalculateCRC(Scan_Other4 ?? string.Empty);
            string NoOfQuecrc = CrcUtility.CalculateCRC(NoOfQue);
            string AllAttemptcrc = CrcUtility.CalculateCRC(AllAttempt);
            string Pmarkscrc = CrcUtility.CalculateCRC(Pmarks);
            string Nmarkscrc = CrcUtility.CalculateCRC(Nmarks);
            string AnsKeycrc = CrcUtility.CalculateCRC(AnsKey);
            string KeyWithOutDigitscrc = CrcUtility.CalculateCRC(KeyWithOutDigits);
            string NotAttpQuecrc = CrcUtility.CalculateCRC(NotAttpQue);
            string MultiAttpQuecrc = CrcUtility.CalculateCRC(MultiAttpQue);
            string TotAttpQuecrc = CrcUtility.CalculateCRC(TotAttpQue);
            string TotNotAttpQuecrc = CrcUtility.CalculateCRC(TotNotAttpQue);
            string TotMultiAttpQuecrc = CrcUtility.CalculateCRC(TotMultiAttpQue);
            string NotAttpMarkscrc = CrcUtility.CalculateCRC(NotAttpMarks);
            string RightAnscrc = CrcUtility.CalculateCRC(RightAns);
            string WrongAnscrc = CrcUtility.CalculateCRC(WrongAns);
            string RightAnsArraycrc = CrcUtility.CalculateCRC(RightAnsArray);
            string RightMultiAnsArraycrc = CrcUtility.CalculateCRC(RightMultiAnsArray);
            string WrongAnsArraycrc = CrcUtility.CalculateCRC(WrongAnsArray);
            string WrongMultiAnsArraycrc = CrcUtility.CalculateCRC(WrongMultiAnsArray);
            string TotalPmakrscrc = CrcUtility.CalculateCRC(TotalPmakrs);
            string TotalNmarkscrc = CrcUtility.CalculateCRC(TotalNmarks);
            string TotalMultiAttempmarkscrc = CrcUtility.CalculateCRC(TotalMultiAttempmarks);
            string TotalObtainMarkscrc = CrcUtility.CalculateCRC(TotalObtainMarks);
            string Instcrc = CrcUtility.CalculateCRC(InstId);
            string OrganizatioIdcrc = CrcUtility.CalculateCRC(OrganizationId);
            string Createdbycrc = CrcUtility.CalculateCRC(Createdby ?? string.Empty);
            string CreatedDatecrc = CrcUtility.CalculateCRC(CreatedDate ?? string.Empty);
            string Created_IP_Lastcrc = CrcUtility.CalculateCRC(Created_IP_Last ?? string.Empty);
            // The three update audit values hashed here are the same ones the UPDATE stores, so a
            // later search rebuilds the same CRC.
            string UpdatedBycrc = CrcUtility.CalculateCRC(LogUserId);
            string UpdatedDatecrc = CrcUtility.CalculateCRC(updatedDate);
            string Updated_IP_Lastcrc = CrcUtility.CalculateCRC(ipAddress);

            // Concatenate all CRC values into a single string
            string cc = string.Join(",", ExamIdcrc,
            ExamNamecrc,
            rollNumberCrc,
            StudSubCodecrc,
            Batchcrc,
            PaperSeriescrc,
            Barcodecrc,
            StudMobilecrc,
                Scan_Other1crc,
                Scan_Other2crc,
                Scan_Other3crc,
                Scan_Other4crc,
                NoOfQuecrc,
                AllAttemptcrc,
                Pmarkscrc,
                Nmarkscrc,
                AnsKeycrc,
                KeyWithOutDigitscrc,
                NotAttpQuecrc,
                MultiAttpQuecrc,
                TotAttpQuecrc,
                TotNotAttpQuecrc,
                TotMultiAttpQuecrc,
                NotAttpMarkscrc,
                RightAnscrc,
                WrongAnscrc,
                RightAnsArraycrc,
                RightMultiAnsArraycrc,
                WrongAnsArraycrc,
                WrongMultiAnsArraycrc,
                TotalPmakrscrc,
                TotalNmarkscrc,
                TotalMultiAttempmarkscrc,
                TotalObtainMarkscrc,
                Instcrc,
                OrganizatioIdcrc,
                Createdbycrc,
                CreatedDatecrc,
                Created_IP_Lastcrc,
                UpdatedBycrc,
                UpdatedDatecrc,
                Updated_IP_Lastcrc);

            // RollNo, the audit columns and the CRC change in one statement, so they are stored
            // together.
            string committee = @"UPDATE OMR_Scanned_Answer 
                     SET RollNo = @RollNo ,
                         UpdatedBy=@UpdatedBy,
                         UpdatedDate=@UpdatedDate,
                         Updated_IP_Last = @Updated_IP_Last,
                         CRC = @CRC
                     WHERE Stud_Id = @StudId";

            using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
            {
                AddParameter(cmd, "@RollNo", rollNo);
                AddParameter(cmd, "@StudId", studId);
                AddParameter(cmd, "@UpdatedBy", LogUserId);
                AddParameter(cmd, "@UpdatedDate", updatedDate);
                AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                // The comma-joined list of 42 CRC strings becomes the stored CRC that
                // GetResultData compares against.
                AddParameter(cmd, "@CRC", cc);
                // Zero affected rows means no row has this Stud_Id; the user is told and the
                // button state is left alone.
                int rowsAffected = cmd.ExecuteNonQuery();
                connection.Close();
                if (rowsAffected > 0)
                {
                    dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                }
                else
                {
                    MessageBox.Show("Failed to update result.");
                }
            }
            // The connection was closed just above, so this guard only acts if the UPDATE threw
            // before that point and the exception passed through.
            if (connection.State != ConnectionState.Closed) { connection.Close(); }
        }
        /// <summary>
        /// True when an undeleted candidate with this roll number exists at the result's institute.
        /// On false it warns and writes oldrollnumber back into grid position 5. Errors are echoed
        /// to the console and rethrown, so SaveUpdatedResult stops and the click handler logs them;
        /// the finally block closes the connection on every path.
        /// </summary>
        private bool IsRollNumberValid(string rollNumber, int InstId, int rowIndex)
        {
            DbConnecton();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                bool valid = false;
                string committee = @"SELECT COUNT(*) FROM Candidate_Master 
                         WHERE RollNo = @rollNumber 
                         AND InstituteId = @instituteId AND DeleteStatus = 0";
                using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
                {
                    AddParameter(cmd, "@rollNumber", rollNumber);
                    AddParameter(cmd, "@instituteId", InstId);

                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    // If count is greater than 0, the roll number is valid
                    valid = count > 0;
                }

                if (!valid)
                {
                    // Display a user-friendly message
                    MessageBox.Show("The entered roll number is invalid.\n\nThis roll number is not registered under the selected institute in the candidate registration form.\n\nPlease register it first or provide a valid roll number to continue.",
                                    "Invalid Roll Number",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    // Position 5 is the Roll Number column in the bound grid.
                    dgvResultRecords.Rows[rowIndex].Cells[5].Value = oldrollnumber;
                }
                return valid;
            }
            catch (Exception ex)
            {
                // Log and re-throw the exception
                Console.WriteLine("An error occurred: " + ex.Message);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Returns true when an undeleted result already holds this roll number for the same
        /// institute and exam; the caller writes only on false. The edited row itself cannot be
        /// counted, because IsRollNoExistsForStudent has already shown it does not store this
        /// number. For example, roll number 1045 already scanned for institute 3 and exam 7 gives a
        /// count of 1, a warning and a revert.
        /// </summary>
        private bool IsResultExistsForRollNo(string rollNo, int InstId, int ExamId, int rowIndex)
        {
            DbConnecton();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                bool valid = false;
                string committee = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                         WHERE RollNo = @rollNumber 
                         AND InstId = @instituteId
                         AND ExamId = @ExamId
                         AND DeleteStatus = 0";
                using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
                {
                    AddParameter(cmd, "@rollNumber", rollNo);
                    AddParameter(cmd, "@instituteId", InstId);
                    AddParameter(cmd, "@ExamId", ExamId);

                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    valid = count > 0;
                }

                if (valid)
                {
                    // Display a user-friendly message
                    string message = "The result for the entered roll number already exists.\n\nA duplicate result cannot be recorded for the same roll number. Please enter a unique roll number.";
                    MessageBox.Show(message, "Duplicate Roll Number", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Position 5 is the Roll Number column; the user's value is replaced by the
                    // number captured at edit start.
                    dgvResultRecords.Rows[rowIndex].Cells[5].Value = oldrollnumber;
                }
                return valid;
            }
            catch (Exception ex)
            {
                // Log and re-throw the exception
                Console.WriteLine("An error occurred: " + ex.Message);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Commits a barcode edit with the same structure as SaveUpdatedResult, reading Stud_Id,
        /// Barcode, InstId and ExamId from positions 2, 8, 6 and 14. There is no registration check
        /// for barcodes; the new value only has to differ from the stored one and be unused by
        /// other undeleted results of the same institute and exam.
        /// </summary>
        private void SaveUpdatedResult1(int rowIndex)
        {
            int id = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[2].Value);
            string barcode = dgvResultRecords.Rows[rowIndex].Cells[8].Value.ToString();
            int InstId = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[6].Value);
            int ExamId = Convert.ToInt32(dgvResultRecords.Rows[rowIndex].Cells[14].Value);
            if (string.IsNullOrWhiteSpace(barcode))
            {
                MessageBox.Show("Barcode cannot be empty.", "Barcode Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvResultRecords.Rows[rowIndex].Cells[8].Value = oldBarcode;
            }
            else
            {
                if (!IsBarcodeExistsForStudent1(id, barcode))
                {
                    if (!IsResultExistsForBarcode1(barcode, InstId, ExamId, rowIndex))
                    {
                        UpdateBarcodeInDatabase1(id, barcode, rowIndex);

                        // Reset background color of the updated row
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
                        foreach (DataGridViewRow row in dgvResultRecords.Rows)
                        {
                            if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                            {
                                row.DefaultCellStyle.BackColor = Color.Red;
                                row.DefaultCellStyle.ForeColor = Color.White; // White font
                            }
                        }
                        dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                        DialogResult result = MessageBox.Show("Result updated successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Update", FormName, LogUserId);
                            dgvResultRecords.Rows[rowIndex].Cells["Barcode"].Style.Font = new Font(dgvResultRecords.Font.FontFamily, 10);

                        }
                        GetResultData();
                    }
                }
                // True when the barcode was unchanged or the update just stored it, and the row
                // then leaves edit mode; after a rejected duplicate the row stays in Save with the
                // restored barcode.
                if (IsBarcodeExistsForStudent1(id, barcode))
                {
                    dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                    dgvResultRecords.Rows[rowIndex].Selected = false;
                    dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White; // Reset the background color to default
                    dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black; // Reset the font color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Barcode"].ReadOnly = true;
                    dgvResultRecords.Rows[rowIndex].Cells["Barcode"].Style.BackColor = Color.White; // Reset the background color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Barcode"].Style.ForeColor = Color.Black; // Reset the font color to default
                    dgvResultRecords.Rows[rowIndex].Cells["Barcode"].Style.Font = new Font(dgvResultRecords.Font, FontStyle.Regular);
                    if (dgvResultRecords.Rows[rowIndex].Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Red;
                        dgvResultRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.White; // White font
                    }
                    foreach (DataGridViewCell cell in dgvResultRecords.Rows[rowIndex].Cells)
                    {
                        cell.ReadOnly = true;
                    }

                }
            }
        }

        /// <summary>
        /// True when the result row Stud_Id already stores this exact barcode, so the edit changed
        /// nothing.
        /// </summary>
        private bool IsBarcodeExistsForStudent1(int studId, string barcode)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            bool exists = false;
            string committee = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                     WHERE Stud_Id = @StudId AND Scan_OMR_Sheet_Barcode = @Barcode";
            using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
            {
                AddParameter(cmd, "@StudId", studId);
                AddParameter(cmd, "@Barcode", barcode);
                exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            if (connection.State != ConnectionState.Closed) { connection.Close(); }
            return exists;
        }
        /// <summary>
        /// Same steps as UpdateRollNumberInDatabase, but the new barcode replaces the stored one in
        /// the hash and in the UPDATE, and the roll number is reread from the database instead.
        /// </summary>
        private void UpdateBarcodeInDatabase1(int studId, string barcode, int rowIndex)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            string updatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string committee3 = @"SELECT OSA.ExamId,OSA.Exam,OSA.RollNo,
                                        OSA.Scanned_Subject_Code,
                                        OSA.Batch,
                                        OSA.Scan_Booklate,
                                        OSA.Scan_OMR_Sheet_Barcode,
                                        OSA.Scanned_Mobile_Number,
                                        OSA.Scan_Other1,
                                        OSA.Scan_Other2,
                                        OSA.Scan_Other3,
                                        OSA.Scan_Other4,
                                        OSA.No_Of_Questions,
                                        OSA.All_Attempt_Answer,
                                        OSA.Positive_Marks,
                                        OSA.Negative_Marks,
                                        OSA.Answer_Key,
                                        OSA.Answer_Key_WithoutDigit,
                                        OSA.Not_Attempt_Questions,
                                        OSA.Multi_Attempt_Questions,
                                        OSA.Total_Attempt_Questions,
                                        OSA.Total_Not_Attempt_Questions,
                                        OSA.Total_Multi_Attempt_Questions,
                                        OSA.Not_Attempt_Question_Marks,
                                        OSA.Total_Right_Answers,
                                        OSA.Total_Wrong_Answers,
                                        OSA.Right_Answer_Array,
                                        OSA.Right_MultiAttempt_Answer_Array,
                                        OSA.Wrong_Answer_Array,
                                        OSA.Wrong_MultiAttempt_Answer_Array,
                                        OSA.Scanned_Total_Positive_Marks,
                                        OSA.Scanned_Total_Negative_Marks,
                                        OSA.Multi_Attempt_Question_Marks,
                                        OSA.Total_Marks,
                                        OSA.InstId,
                                        OSA.OrganizationId,
                                        OSA.Createdby,
                                        OSA.CreatedDate,
                                        OSA.Created_IP_Last
                                    FROM OMR_Scanned_Answer AS OSA
                                    WHERE OSA.Stud_Id = @studId";
            string ExamId = null, ExamName = null, StudSubCode = null, BatchId = null, PaperSeries = null, rollNumber = null, StudMobile = null;
            string Scan_Other1 = null, Scan_Other2 = null, Scan_Other3 = null, Scan_Other4 = null, NoOfQue = null, AllAttempt = null;
            string Pmarks = null, Nmarks = null, AnsKey = null, KeyWithOutDigits = null, NotAttpQue = null;
            string MultiAttpQue = null, TotAttpQue = null, TotNotAttpQue = null, TotMultiAttpQue = null, NotAttpMarks = null, RightAns = null;
            string WrongAns = null, RightAnsArray = null, RightMultiAnsArray = null, WrongAnsArray = null, WrongMultiAnsArray = null;
            string TotalPmakrs = null, TotalNmarks = null, TotalMultiAttempmarks = null, TotalObtainMarks = null, InstId = null, OrganizationId = null, Createdby = null, CreatedDate = null, Created_IP_Last = null;
            using (DbCommand cmd3 = _dbManager.CreateCommand(committee3, connection))
            {
                AddParameter(cmd3, "@studId", studId);
                // Execute query and read values
                using (DbDataReader reader = _dbManager.CreateDataReader(cmd3))
                {
                    if (reader.Read())
                    {
                        ExamId = reader["ExamId"].ToString();
                        ExamName = reader["Exam"].ToString();
                        StudSubCode = reader["Scanned_Subject_Code"].ToString();
                        BatchId = reader["Batch"].ToString();
                        PaperSeries = reader["Scan_Booklate"].ToString();
                        // The roll number is not being changed, so the stored value is hashed.
                        rollNumber = reader["RollNo"].ToString();
                        StudMobile = reader["Scanned_Mobile_Number"].ToString();
                        Scan_Other1 = reader["Scan_Other1"].ToString();
                        Scan_Other2 = reader["Scan_Other2"].ToString();
                        Scan_Other3 = reader["Scan_Other3"].ToString();
                        Scan_Other4 = reader["Scan_Other4"].ToString();
                        NoOfQue = reader["No_Of_Questions"].ToString();
                        AllAttempt = reader["All_Attempt_Answer"].ToString();
                        Pmarks = reader["Positive_Marks"].ToString();
                        Nmarks = reader["Negative_Marks"].ToString();
                        AnsKey = reader["Answer_Key"].ToString();
                        KeyWithOutDigits = reader["Answer_Key_WithoutDigit"].ToString();
                        NotAttpQue = reader["Not_Attempt_Questions"].ToString();
                        MultiAttpQue = reader["Multi_Attempt_Questions"].ToString();
                        TotAttpQue = reader["Total_Attempt_Questions"].ToString();
                        TotNotAttpQue = reader["Total_Not_Attempt_Questions"].ToString();
                        TotMultiAttpQue = reader["Total_Multi_Attempt_Questions"].ToString();
                        NotAttpMarks = reader["Not_Attempt_Question_Marks"].ToString();
                        RightAns = reader["Total_Right_Answers"].ToString();
                        WrongAns = reader["Total_Wrong_Answers"].ToString();
                        RightAnsArray = reader["Right_Answer_Array"].ToString();
                        RightMultiAnsArray = reader["Right_MultiAttempt_Answer_Array"].ToString();
                        WrongAnsArray = reader["Wrong_Answer_Array"].ToString();
                        WrongMultiAnsArray = reader["Wrong_MultiAttempt_Answer_Array"].ToString();
                        TotalPmakrs = reader["Scanned_Total_Positive_Marks"].ToString();
                        TotalNmarks = reader["Scanned_Total_Negative_Marks"].ToString();
                        TotalMultiAttempmarks = reader["Multi_Attempt_Question_Marks"].ToString();
                        TotalObtainMarks = reader["Total_Marks"].ToString();
                        InstId = reader["InstId"].ToString();
                        OrganizationId = reader["OrganizationId"].ToString();
                        Createdby = reader["Createdby"].ToString();
                        CreatedDate = reader["CreatedDate"].ToString();
                        Created_IP_Last = reader["Created_IP_Last"].ToString();
                    }
                }
            }

            string ExamIdcrc = CrcUtility.CalculateCRC(ExamId);
            string ExamNamecrc = CrcUtility.CalculateCRC(ExamName);
            string rollNumberCrc = CrcUtility.CalculateCRC(rollNumber);
            string StudSubCodecrc = CrcUtility.CalculateCRC(StudSubCode);
            string Batchcrc = CrcUtility.CalculateCRC(BatchId);
            string PaperSeriescrc = CrcUtility.CalculateCRC(PaperSeries);
            // The new barcode is hashed in place of the stored one, matching what the UPDATE
            // writes.
            string Barcodecrc = CrcUtility.CalculateCRC(barcode);
            string StudMobilecrc = CrcUtility.CalculateCRC(StudMobile);
            string Scan_Other1crc = CrcUtility.CalculateCRC(Scan_Other1 ?? string.Empty);
            string Scan_Other2crc = CrcUtility.CalculateCRC(Scan_Other2 ?? string.Empty);
            string Scan_Other3crc = CrcUtility.CalculateCRC(Scan_Other3 ?? string.Empty);
            string Scan_Other4crc = CrcUtility.CalculateCRC(Scan_Other4 ?? string.Empty);
            string NoOfQuecrc = CrcUtility.CalculateCRC(NoOfQue);
            string AllAttemptcrc = CrcUtility.CalculateCRC(AllAttempt);
            string Pmarkscrc = CrcUtility.CalculateCRC(Pmarks);
            string Nmarkscrc = CrcUtility.CalculateCRC(Nmarks);
            string AnsKeycrc = CrcUtility.CalculateCRC(AnsKey);
            string KeyWithOutDigitscrc = CrcUtility.CalculateCRC(KeyWithOutDigits);
            string NotAttpQuecrc = CrcUtility.CalculateCRC(NotAttpQue);
            string MultiAttpQuecrc = CrcUtility.CalculateCRC(MultiAttpQue);
            string TotAttpQuecrc = CrcUtility.CalculateCRC(TotAttpQue);
            string TotNotAttpQuecrc = CrcUtility.CalculateCRC(TotNotAttpQue);
            string TotMultiAttpQuecrc = CrcUtility.CalculateCRC(TotMultiAttpQue);
            string NotAttpMarkscrc = CrcUtility.CalculateCRC(NotAttpMarks);
            string RightAnscrc = CrcUtility.CalculateCRC(RightAns);
            string WrongAnscrc = CrcUtility.CalculateCRC(WrongAns);
            string RightAnsArraycrc = CrcUtility.CalculateCRC(RightAnsArray);
            string RightMultiAnsArraycrc = CrcUtility.CalculateCRC(RightMultiAnsArray);
            string WrongAnsArraycrc = CrcUtility.CalculateCRC(WrongAnsArray);
            string WrongMultiAnsArraycrc = CrcUtility.CalculateCRC(WrongMultiAnsArray);
            string TotalPmakrscrc = CrcUtility.CalculateCRC(TotalPmakrs);
            string TotalNmarkscrc = CrcUtility.CalculateCRC(TotalNmarks);
            string TotalMultiAttempmarkscrc = CrcUtility.CalculateCRC(TotalMultiAttempmarks);
            string TotalObtainMarkscrc = CrcUtility.CalculateCRC(TotalObtainMarks);
            string Instcrc = CrcUtility.CalculateCRC(InstId);
            string OrganizatioIdcrc = CrcUtility.CalculateCRC(OrganizationId);
            string Createdbycrc = CrcUtility.CalculateCRC(Createdby ?? string.Empty);
            string CreatedDatecrc = CrcUtility.CalculateCRC(CreatedDate ?? string.Empty);
            string Created_IP_Lastcrc = CrcUtility.CalculateCRC(Created_IP_Last ?? string.Empty);
            string UpdatedBycrc = CrcUtility.CalculateCRC(LogUserId);
            string UpdatedDatecrc = CrcUtility.CalculateCRC(updatedDate);
            string Updated_IP_Lastcrc = CrcUtility.CalculateCRC(ipAddress);

            // Concatenate all CRC values into a single string
            string cc = string.Join(",", ExamIdcrc,
            ExamNamecrc,
            rollNumberCrc,
            StudSubCodecrc,
            Batchcrc,
            PaperSeriescrc,
            Barcodecrc,
            StudMobilecrc,
                Scan_Other1crc,
                Scan_Other2crc,
                Scan_Other3crc,
                Scan_Other4crc,
                NoOfQuecrc,
                AllAttemptcrc,
                Pmarkscrc,
                Nmarkscrc,
                AnsKeycrc,
                KeyWithOutDigitscrc,
                NotAttpQuecrc,
                MultiAttpQuecrc,
                TotAttpQuecrc,
                TotNotAttpQuecrc,
                TotMultiAttpQuecrc,
                NotAttpMarkscrc,
                RightAnscrc,
                WrongAnscrc,
                RightAnsArraycrc,
                RightMultiAnsArraycrc,
                WrongAnsArraycrc,
                WrongMultiAnsArraycrc,
                TotalPmakrscrc,
                TotalNmarkscrc,
                TotalMultiAttempmarkscrc,
                TotalObtainMarkscrc,
                Instcrc,
                OrganizatioIdcrc,
                Createdbycrc,
                CreatedDatecrc,
                Created_IP_Lastcrc,
                UpdatedBycrc,
                UpdatedDatecrc,
                Updated_IP_Lastcrc);

            string committee = @"UPDATE OMR_Scanned_Answer 
                     SET Scan_OMR_Sheet_Barcode = @barcode,
                         UpdatedBy=@UpdatedBy,
                         UpdatedDate=@UpdatedDate,
                         Updated_IP_Last = @Updated_IP_Last,
                         CRC = @CRC
                     WHERE Stud_Id = @StudId";

            using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
            {
                AddParameter(cmd, "@barcode", barcode);
                AddParameter(cmd, "@StudId", studId);
                AddParameter(cmd, "@UpdatedBy", LogUserId);
                AddParameter(cmd, "@UpdatedDate", updatedDate);
                AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                AddParameter(cmd, "@CRC", cc);
                int rowsAffected = cmd.ExecuteNonQuery();
                connection.Close();
                if (rowsAffected > 0)
                {
                    dgvResultRecords.Rows[rowIndex].Cells["Update"].Value = "Update";
                }
                else
                {
                    MessageBox.Show("Failed to update result.");
                }
            }
            if (connection.State != ConnectionState.Closed) { connection.Close(); }
        }
        /// <summary>
        /// Returns true when an undeleted result already holds this barcode for the same institute
        /// and exam; on true it warns and writes oldBarcode back into position 8. Errors are
        /// rethrown after a console message, and the connection is closed on every path.
        /// </summary>
        private bool IsResultExistsForBarcode1(string barcode, int InstId, int ExamId, int rowIndex)
        {
            DbConnecton();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                bool valid = false;
                string committee = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                         WHERE Scan_OMR_Sheet_Barcode = @barcode 
                         AND InstId = @instituteId
                         AND ExamId = @ExamId
                         AND DeleteStatus = 0";
                using (DbCommand cmd = _dbManager.CreateCommand(committee, connection))
                {
                    AddParameter(cmd, "@barcode", barcode);
                    AddParameter(cmd, "@instituteId", InstId);
                    AddParameter(cmd, "@ExamId", ExamId);

                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    valid = count > 0;
                }

                if (valid)
                {
                    // Display a user-friendly message
                    string message = "The result for the entered barcode already exists.\n\nA duplicate result cannot be recorded for the same barcode. Please enter a unique barcode.";
                    MessageBox.Show(message, "Duplicate Barcode", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Position 8 is the Barcode column in the bound grid.
                    dgvResultRecords.Rows[rowIndex].Cells[8].Value = oldBarcode;
                }
                return valid;
            }
            catch (Exception ex)
            {
                // Log and re-throw the exception
                Console.WriteLine("An error occurred: " + ex.Message);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// A real institute narrows the exam, roll number, batch and barcode lists to that
        /// institute; the placeholder, or a null value during rebinding, restores the
        /// organisation-wide lists.
        /// </summary>
        private void cmbInstituteName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0")
                {
                    string instituteId = cmbInstituteName.SelectedValue.ToString();

                    // Update ComboBoxes based on the selected InstituteId
                    PopulateComboBox(instituteId, cmbExam, cmbRollNo, cmbBatchid1, cmbBarcode1);
                }
                else
                {
                    fillexaminfo();
                    FillRollNocmb();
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
        /// Fills four combos for one institute. The parameters hide the fields of the same names,
        /// so the combos passed in are the ones bound. The roll number list binds the candidate id
        /// as its value, unlike FillRollNocmb. Fill opens and closes the closed connection for each
        /// query.
        /// </summary>
        private void PopulateComboBox(string instituteId, ComboBox cmbExam, ComboBox cmbRollNo, ComboBox cmbBatchId, ComboBox cmbbarcode)
        {
            try
            {
                DbConnecton();

                // Unlike fillexaminfo, this lists exams of the chosen institute only and sorts
                // them by name.
                string queryExam = @"
            select DISTINCT EM.Eid, EM.ExamName 
            from Generate_Exam GE
            left join Exam_Master EM on EM.Eid = GE.ExamId
            where EM.DeleteStatus = 0 
            and GE.DeleteStatus = 0 
            and EM.InstituteId = @InstId and EM.ExamName IS NOT NULL and EM.ExamName != ''
            order by EM.ExamName";

                // Roll numbers here need no Generate_Exam row, unlike FillRollNocmb; DISTINCT
                // applies to the id and RollNo pair.
                string queryRoll = @"
            select DISTINCT CM.id, CM.RollNo
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId and CM.RollNo IS NOT NULL and CM.RollNo != ''
            order by CM.RollNo";

                string queryBatch = @"
            select DISTINCT CM.BatchId
            from Candidate_Master CM
            where CM.DeleteStatus = 0
            and CM.InstituteId = @InstId 
            and CM.BatchId IS NOT NULL and CM.BatchId != ''
            order by CM.BatchId";

                string querybarcode = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND InstId = @InstId
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";


                DataTable dtExam = new DataTable();
                DataTable dtRoll = new DataTable();
                DataTable dtBatch = new DataTable();
                DataTable dataTable = new DataTable();
                using (DbCommand cmdExam = _dbManager.CreateCommand(queryExam, connection))
                using (DbCommand cmdRoll = _dbManager.CreateCommand(queryRoll, connection))
                using (DbCommand cmdBatch = _dbManager.CreateCommand(queryBatch, connection))
                using (DbCommand cmdBarcode = _dbManager.CreateCommand(querybarcode, connection))
                {
                    // The institute id is sent as text on all four commands.
                    AddParameter(cmdExam, "@InstId", instituteId);
                    AddParameter(cmdRoll, "@InstId", instituteId);
                    AddParameter(cmdBatch, "@InstId", instituteId);
                    AddParameter(cmdBarcode, "@InstId", instituteId);

                    DbDataAdapter daExam = _dbManager.CreateDataAdapter(cmdExam);
                    DbDataAdapter daRoll = _dbManager.CreateDataAdapter(cmdRoll);
                    DbDataAdapter daBatch = _dbManager.CreateDataAdapter(cmdBatch);
                    DbDataAdapter baArcode = _dbManager.CreateDataAdapter(cmdBarcode);

                    daExam.Fill(dtExam);
                    daRoll.Fill(dtRoll);
                    daBatch.Fill(dtBatch);
                    baArcode.Fill(dataTable);
                }
                // The exam placeholder is added unconditionally, since cmbExam is bound without a
                // null check below.
                InsertDefaultRow(dtExam, "Eid", "ExamName");
                if (cmbRollNo != null)
                    InsertDefaultRow(dtRoll, "id", "RollNo");
                if (cmbBatchId != null)
                    InsertDefaultRow(dtBatch, "BatchId", "BatchId");
                if (cmbbarcode != null)
                    InsertDefaultRow(dataTable, "Scan_OMR_Sheet_Barcode", "Scan_OMR_Sheet_Barcode");
                cmbExam.DataSource = dtExam;
                cmbExam.DisplayMember = "ExamName";
                cmbExam.ValueMember = "Eid";
                if (cmbRollNo != null)
                {
                    cmbRollNo.DataSource = dtRoll;
                    cmbRollNo.DisplayMember = "RollNo";
                    // The value is the candidate id here, so GetResultData reads the roll number
                    // filter from Text.
                    cmbRollNo.ValueMember = "id";
                }
                if (cmbBatchId != null)
                {
                    cmbBatchId.DataSource = dtBatch;
                    cmbBatchId.DisplayMember = "BatchId";
                    cmbBatchId.ValueMember = "BatchId";
                }
                if (cmbbarcode != null)
                {
                    cmbbarcode.DataSource = dataTable;
                    cmbbarcode.DisplayMember = "Scan_OMR_Sheet_Barcode";
                    cmbbarcode.ValueMember = "Scan_OMR_Sheet_Barcode";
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
        /// Puts a placeholder at index 0 with value 0 and text --Select--. When both names are the
        /// same column, as for BatchId and the barcode, the text is written second and wins, so the
        /// placeholder's value becomes --Select--.
        /// </summary>
        private void InsertDefaultRow(DataTable table, string valueMember, string displayMember)
        {
            DataRow dr = table.NewRow();
            dr[valueMember] = 0;
            dr[displayMember] = "--Select--";
            table.Rows.InsertAt(dr, 0);
        }

        /// <summary>
        /// Resets the filters, detaches the grid, hides the button columns and hides the
        /// not-verified controls; a new search is needed to show results again.
        /// </summary>
        private void btnClear1_Click(object sender, EventArgs e)
        {
            ClearFields(cmbInstituteName, cmbExam, cmbRollNo, cmbBatchid1, cmbPaperSeries, cmbBarcode1);
            // Assigning null to DataSource detaches the table. Export then finds no
            // DataTable and reports that no data is shown.
            dgvResultRecords.DataSource = null;
            // Assuming dgvResultRecords is your DataGridView control
            if (dgvResultRecords.Columns.Contains("Update"))
            {
                // The designer's button columns stay in the grid after unbinding, so they are
                // hidden explicitly.
                dgvResultRecords.Columns["Update"].Visible = false;
            }

            if (dgvResultRecords.Columns.Contains("RmvResult"))
            {
                dgvResultRecords.Columns["RmvResult"].Visible = false;
            }
            // Hidden here because the count they show belongs to the search that was just cleared.
            btnNotVerifiedRes.Visible = false;
            lblNotVerifiedResCount.Visible = false;
        }

        /// <summary>
        /// Setting Text on these drop-down-list combos selects the item with that text, here the
        /// placeholder. Paper series is set by index because its placeholder is its first designer
        /// item. The institute list is then rebound, and for restricted users its first institute
        /// is selected again, which narrows the other lists once more.
        /// </summary>
        private void ClearFields(ComboBox instituteComboBox, ComboBox examComboBox, ComboBox rollNoComboBox, ComboBox batchidComboBox, ComboBox paperseriesComboBox, ComboBox barcodeComboBox)
        {

            instituteComboBox.Text = "--Select--";
            examComboBox.Text = "--Select--";
            // The roll number combo is the only one checked for null before use.
            if (rollNoComboBox != null)
                rollNoComboBox.Text = "--Select--";
            batchidComboBox.Text = "--Select--";
            paperseriesComboBox.SelectedIndex = 0;
            barcodeComboBox.Text = "--Select--";
            // Rebinding the institute list resets it to the placeholder.
            FillInstitutecmb();
            // Runs only when the user id differs from the hard-coded one and OrgId is non-zero.
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
            }
        }

        /// <summary>
        /// Writes the rows currently bound to the grid as CSV, using only the columns visible in
        /// the grid, in DataTable column order. Button columns are not in the DataTable and
        /// IsVerified is hidden, so neither is exported. After the Not Verified filter, only the
        /// filtered rows are written.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Null after Clear has detached the table, which ends the export with a warning.
            DataTable dataTable = dgvResultRecords.DataSource as DataTable;
            if (dataTable == null)
            {
                MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Only the .csv type is offered; the path chosen is written as given.
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog.FileName;
                // A StreamWriter opened on a path replaces an existing file of that name.
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // Write header
                    bool firstHeader = true;
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        string columnName = dataTable.Columns[i].ColumnName;
                        if (dgvResultRecords.Columns[columnName]?.Visible == true)
                        {
                            if (!firstHeader)
                            {
                                writer.Write(",");
                            }
                            WriteCSVCell(writer, columnName);
                            firstHeader = false;
                        }
                    }
                    // Ends the header line before the data rows.
                    writer.WriteLine();

                    // Write data
                    foreach (DataRow row in dataTable.Rows)
                    {
                        bool firstItem = true;
                        for (int i = 0; i < dataTable.Columns.Count; i++)
                        {
                            string columnName = dataTable.Columns[i].ColumnName;
                            if (dgvResultRecords.Columns[columnName]?.Visible == true)
                            {
                                if (!firstItem)
                                {
                                    writer.Write(",");
                                }
                                // Each value is written as its ToString text, so a DBNull appears
                                // as an empty field.
                                WriteCSVCell(writer, row[columnName].ToString());
                                firstItem = false;
                            }
                        }
                        writer.WriteLine();
                    }
                }
                DialogResult result = MessageBox.Show("Result data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (result == DialogResult.OK)
                {
                    // The activity entry is written once the completion message is dismissed with
                    // OK.
                    _activityLogger.LogActivity("Export", FormName, LogUserId);
                }
            }
        }

        /// <summary>
        /// A value containing a comma or a double quote is wrapped in quotes with inner quotes
        /// doubled; for example 5"A becomes "5""A", while plain values are written as they are.
        /// </summary>
        private void WriteCSVCell(StreamWriter writer, string value)
        {
            bool containsSpecialCharacters = value.Contains(",") || value.Contains("\"");
            if (containsSpecialCharacters)
            {
                // Doubling the quotes keeps a quote inside the value from ending the field.
                writer.Write("\"" + value.Replace("\"", "\"\"") + "\"");
            }
            else
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Finishes setup after the constructor: picks the paper series placeholder, binds the
        /// institutes, shows either the institute combo or its label, and runs a first search when
        /// the user holds the View right. The licence check then runs on a thread-pool thread, and
        /// a failed check deactivates the licence, warns and exits the application from that
        /// thread.
        /// </summary>
        private async void Result_Load(object sender, EventArgs e)
        {
            // Index 0 is the --Select-- placeholder, so the paper series filter starts unset.
            cmbPaperSeries.SelectedIndex = 0;
            // Binding the institutes can raise SelectedIndexChanged, which refills or narrows the
            // other four lists.
            FillInstitutecmb();

            // The privileged user sees the institute combo and can choose any institute.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                // Display the correct ComboBox and label for other users
                cmbInstituteName.Visible = true;
            }
            else
            {

                // Display the label for other users
                lblinstitute.Visible = true;

                // Initialize the ComboBox and the label
                InitializeComboBoxAndLabel(cmbInstituteName, lblinstitute, "No institute available");
            }
            // Without the View right the first search is skipped without a message.
            if (roleRightManager.CheckRight(RightsFormName, "View"))
            {
                GetResultData();
            }
            // Run code asynchronously
            await Task.Run(async () =>
            {
                // The licence check is awaited after the first search, so data may already be
                // shown when it fails.
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {

                }
                else
                {
                    // The flag is set before the simulated click, so the licence form can tell it
                    // apart from a user's click.
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick(); // Simulate a click
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The shared connection is disposed before the application exits.
                    this.DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Selects the first real institute after the placeholder and shows its name in the label.
        /// For example, with the placeholder plus one institute, Items.Count is 2 and index 1 is
        /// chosen; with only the placeholder the label shows the given text.
        /// </summary>
        private void InitializeComboBoxAndLabel(ComboBox comboBox, Label label, string noInstituteText)
        {
            if (comboBox.Items.Count > 1)
            {
                // Changing the selection raises SelectedIndexChanged, which narrows the other
                // lists to this institute through PopulateComboBox.
                comboBox.SelectedIndex = 1;
                label.Text = comboBox.Text.ToString();
            }
            else
            {
                // No institute is selected, so the lists stay organisation-wide.
                label.Text = noInstituteText;
            }
        }


        /// <summary>
        /// Replaces the grid's table with a copy holding only the Not Verified rows and reapplies
        /// the row colours and button texts that the new grid rows need. The button is shown only
        /// when the last search counted at least one unverified row, and Clear hides it. A later
        /// search or save rebinds the full result set.
        /// </summary>
        private void btnNotVerifiedRes_Click(object sender, EventArgs e)
        {
            // Clone copies the columns, including IsVerified, but no rows, so ItemArray values
            // line up column for column.
            DataTable dataTable = ((DataTable)dgvResultRecords.DataSource).Clone();
            foreach (DataRow row in ((DataTable)dgvResultRecords.DataSource).Rows)
            {
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    DataRow newrow = dataTable.NewRow();
                    // ItemArray copies every field of the row, so the filtered table keeps
                    // Stud_Id, InstId and ExamId for the edit and delete paths.
                    newrow.ItemArray = row.ItemArray;
                    dataTable.Rows.Add(newrow);
                }
            }
            // Rebinding creates new grid rows, so the colours and button texts set earlier are
            // gone and are set again below.
            dgvResultRecords.DataSource = dataTable;
            foreach (DataGridViewRow row in dgvResultRecords.Rows)
            {
                // Every row in the filtered table is Not Verified, so every row is painted red.
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    // Highlight the entire row
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White; // White font
                }
            }
            // Assuming dgvResultRecords is your DataGridView control
            if (dgvResultRecords.Columns.Contains("Update"))
            {
                // Loop through each row in DataGridView
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    // Set the default value
                    row.Cells["Update"].Value = "Update";
                }
            }

            // The Delete text is restored on every new row so the delete button shows a label.
            if (dgvResultRecords.Columns.Contains("RmvResult"))
            {
                // Loop through each row in DataGridView
                foreach (DataGridViewRow row in dgvResultRecords.Rows)
                {
                    // Set the default value
                    row.Cells["RmvResult"].Value = "Delete";
                }
            }
        }
    }
}
