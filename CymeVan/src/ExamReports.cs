/*
 * Loads the filter drop-downs of an exam reports form from the database and keeps them in step
 * with the chosen institute. The constructor builds the controls, gets a connection from
 * DatabaseConnectionManager, then fills the exam, roll number, candidate, batch and barcode lists.
 * Each Fill method binds one DataTable, headed by a "--Select--" row, to the matching list of
 * every control group. Every query first goes through DbConnecton and closes the shared connection
 * once the rows are read, so the next query is handed a fresh connection. Picking an institute
 * passes that group's lists to PopulateComboBox, picking the placeholder reloads them all, and
 * failures are written to ErrorDetails by LogError.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using System.Linq;

namespace CymeVan
{
    public partial class ExamReports : Form
    {
        /// <summary>
        /// Created as the last step of the constructor, so it stays null when the constructor
        /// returns early after a failed InitializeComponent.
        /// </summary>
        List<ReportDocument> reportDocuments;
        ActivityLogger _activityLogger;
        /// <summary>
        /// Captured once at construction and written into every ErrorDetails row by LogError.
        /// </summary>
        string ipAddress;
        DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every query method in this form; DbConnecton replaces it when needed, and each
        /// query closes it again when done.
        /// </summary>
        DbConnection connection;

        /// <summary>
        /// Control fields come in groups: unsuffixed or 1-suffixed lists form the first group, and
        /// names ending in 2, 3 and 4 form the others. Each institute handler works on one group,
        /// while each Fill method rebinds its list in every group.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage ExamDetailsReport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnShowReport1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbInstituteName;
        private System.Windows.Forms.ComboBox cmbRollNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbExam;
        private System.Windows.Forms.ComboBox CmbStudName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage ExamWiseResult;
        private System.Windows.Forms.TabPage ExamWiseResultWithSection;
        private System.Windows.Forms.TabPage ExamWiseRankingReport;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnShowReport2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbInstituteName2;
        private System.Windows.Forms.ComboBox cmbRollNo2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbExam2;
        private System.Windows.Forms.ComboBox CmbStudName2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnShowReport3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbInstituteName3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbExam3;
        private System.Windows.Forms.ComboBox CmbStudName3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnShowReport4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbInstituteName4;
        private System.Windows.Forms.ComboBox cmbRollNo4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbExam4;
        private System.Windows.Forms.ComboBox CmbStudName4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnClear1;
        private System.Windows.Forms.Button btnClear2;
        private System.Windows.Forms.Button btnClear3;
        private System.Windows.Forms.Button btnClear4;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer ExamWiseResultDetailsReportViewer;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer ExamWiseResultReportViewer;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer ExamWiseResultWithSectionReportViewer;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer ExamWiseRankingReportViewer;
        private System.Windows.Forms.ComboBox cmbBatchid1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox chkonereport;
        private System.Windows.Forms.ComboBox cmbBatchid2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbBatchid3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbBatchid4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lblinstitute2;
        private System.Windows.Forms.Label lblinstitute;
        private System.Windows.Forms.Label lblinstitute3;
        private System.Windows.Forms.Label lblinstitute4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbPaperSeries;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbPaperSeries2;
        private System.Windows.Forms.ComboBox cmbPaperSeries3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbPaperSeries4;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbBarcode1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbBarcode2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbBarcode3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbBarcode4;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker dtpToExam;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dtpFromExam;
        private System.Windows.Forms.DateTimePicker dtpToExam2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker dtpFromExam2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpToExam3;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.DateTimePicker dtpFromExam3;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.DateTimePicker dtpToExam4;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DateTimePicker dtpFromExam4;
        private System.Windows.Forms.Label label34;

        /// <summary>
        /// Order matters here: field initializers have already copied OrgId and LogUserId from
        /// Login, the controls must exist before the Fill methods bind to them, and the connection
        /// must be set before the first query runs.
        /// </summary>
        public ExamReports()
        {
            // A TypeInitializationException means a type's static setup failed while the controls
            // were being built; ShowInstallerPrompt is called and the constructor returns, leaving
            // the logger, connection manager, connection and reportDocuments unset.
            try
            {
                InitializeComponent();
            }
            catch (TypeInitializationException)
            {
                CrystalReportsRuntimeHelper.ShowInstallerPrompt();
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is only reported; construction carries on with the logger and
                // database setup below.
                MessageBox.Show("An unexpected error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // First connection for the Fill calls that follow; after each of them closes it,
            // DbConnecton swaps in a new one.
            connection = _dbManager.GetDatabaseConnection();
            fillexaminfo();
            FillRollNocmb();
            FillCandidatecmb();
            FillBatchId();
            FillBarcode();
            // Created last, so a constructor that returned early after the installer prompt leaves
            // this list null.
            reportDocuments = new List<ReportDocument>();
        }

        /// <summary>
        /// Set in the finally block of DisposeResources so disposal runs at most once, even when
        /// closing or disposing the connection throws.
        /// </summary>
        bool disposed = false;
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        RoleRightManager roleRightManager = new RoleRightManager();
        private string RightsFormName = "Reports - Exams";
        private string RightsSubMenu = "Exams";
        /// <summary>
        /// Evaluates to "ExamReports" and is stored as the form name in every logged error row.
        /// </summary>
        private const string FormName = nameof(ExamReports);
        /// <summary>
        /// Field initializers run before the constructor body, so these copy the login's
        /// organization id and user id before the first query; changes to Login after the form is
        /// created are not seen here.
        /// </summary>
        int OrgId = Login.OrgId;
        string LogUserId = Login.userid;
        private bool isUpdating = false;
        private LicenseAPI licenseApi = new LicenseAPI();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Closes the connection only when it is Open, then disposes it; an error in either step is
        /// logged instead of thrown, and the disposed flag is set regardless.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Dispose database connection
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
                        // Reflection yields "DisposeResources" here; every catch block in this
                        // form uses the same pattern to name the method it logs for.
                        string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        int LineNumber = GetCurrentLineNumber();
                        LogError("Error while disposing resources:: " + ex, methodnm, FormName, LineNumber);
                    }
                }
                finally
                {
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Makes sure the connection field holds a usable object before a query: it asks
        /// DatabaseConnectionManager for a new connection when the field is null, Closed or Broken,
        /// and leaves any other state alone. Because each Fill method closes the connection when
        /// done, the following call always takes the replacement path.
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
                // If reading the state throws ObjectDisposedException, a new connection is taken
                // instead of reporting a database error.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the exception text and then asks whether to quit; on Yes
                // the connection is released and the application exits, on No the method returns
                // and the caller continues with whatever the field held.
                DialogResult result = MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd.." + ex, "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    if (MessageBox.Show("Are you sure you want to exit the application?", "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
                
            }
        }
        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is its caller. In the
        /// catch blocks that means the recorded line is where this method is called inside the
        /// catch, not where the exception was thrown. GetFileLineNumber returns 0 when no symbol
        /// file is available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true); // Capture the stack trace
            StackFrame frame = stackTrace.GetFrame(0);      // Get the calling frame
            return frame.GetFileLineNumber();               // Return the line number
        }
        /// <summary>
        /// Creates the parameter through the command itself, so it matches whatever DbCommand type
        /// the manager produced. Null is swapped for DBNull.Value because ADO.NET treats a null
        /// Value as not supplied rather than as SQL NULL.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;  // Handle null values
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Inserts one ErrorDetails row with the local time, the message, the method name as
        /// EventName, the form name, the line number and the IP captured at construction; severity
        /// and state are fixed constants. It swallows every exception and falls back to the
        /// console, so callers inside catch blocks never face a second failure. It calls
        /// DbConnecton first, so a connection the failing method had closed is replaced before the
        /// insert.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                // Define the SQL insert query with parameters
                string logError = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";


                // The using block disposes the command only; the connection outlives it and is
                // closed separately below.
                using (DbCommand command = _dbManager.CreateCommand(logError, connection))
                {
                    // Add parameters to avoid SQL injection and handle special characters in strings
                    AddParameter(command, "@ErrorDateTime", DateTime.Now); // Set the error occurrence time
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16);
                    AddParameter(command, "@ErrorState", 1);
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);

                    command.ExecuteNonQuery();  // Execute the query
                }
                // Closed after the insert, so the next DbConnecton call obtains a fresh
                // connection.
                connection.Close();
            }
            catch (Exception ex)
            {
                // If something goes wrong in logging, write to console as a fallback
                Console.WriteLine($"Error logging failed: {ex.Message}");
            }
        }
        /// <summary>
        /// Reads Inid and Name pairs ordered by name and binds them, behind a "--Select--" row
        /// whose Inid is 0, to all four institute lists. That 0 is the value the
        /// SelectedIndexChanged handlers treat as no institute chosen.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                // Called first so a connection closed by an earlier query is replaced before the
                // adapter uses it.
                DbConnecton();
                // Prepare the SQL query
                string instCountQuery;

                // The "Obvitra" user with OrgId 0 sees institutes across every organization;
                // every other login sees only institutes linked to its own UserMaster row by
                // organization and email.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    instCountQuery = @"SELECT IM.Inid,
                                               IM.Name
                                        FROM
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY
                                            IM.Name";
                }
                else
                {
                    instCountQuery = @"SELECT IM.Inid,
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
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(instCountQuery, connection);
                // Both parameters are added on either branch; the unfiltered query text has no
                // placeholders for them.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);

                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataSet = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataSet);
                // DbDataAdapter.Fill opens a closed connection itself and restores its earlier
                // state, so the rows are already in memory by the time the connection is closed
                // here.
                connection.Close();

                // Create a DataRow for Select option
                DataRow selectAll = dataSet.NewRow();

                // Index 0 is Inid and index 1 is Name, in query column order; the 0 marks the
                // placeholder.
                selectAll[0] = 0;
                selectAll[1] = "--Select--";

                // Add the "Select All" option at the top of the list
                dataSet.Rows.InsertAt(selectAll, 0);

                cmbInstituteName.DisplayMember = "Name";
                cmbInstituteName.ValueMember = "Inid";
                // All four institute lists are given the same DataTable instance, so the
                // placeholder row and any later change to the rows appear in each of them.
                cmbInstituteName.DataSource = dataSet;

                cmbInstituteName2.DisplayMember = "Name";
                cmbInstituteName2.ValueMember = "Inid";
                cmbInstituteName2.DataSource = dataSet;

                cmbInstituteName3.DisplayMember = "Name";
                cmbInstituteName3.ValueMember = "Inid";
                cmbInstituteName3.DataSource = dataSet;


                cmbInstituteName4.DisplayMember = "Name";
                cmbInstituteName4.ValueMember = "Inid";
                cmbInstituteName4.DataSource = dataSet;
            }
            catch (Exception ex)
            {
                // A failure is logged with its message only; since binding happens last, the lists
                // keep whatever they were bound to before.
                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// Lists each non-deleted exam that has a non-deleted Generate_Exam row for the same exam
        /// and institute; the GE.DeleteStatus test in WHERE drops exams without such a row despite
        /// the LEFT JOIN. DISTINCT on Eid and ExamName collapses an exam generated several times
        /// into one entry. With no ORDER BY, the list order is whatever the database returns. The
        /// result, behind a "--Select--" row with Eid 0, is bound to all four exam lists.
        /// </summary>
        public void fillexaminfo()
        {

            try
            {
                DbConnecton();

                string examcount;
                // Prepare the SQL query
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The same fixed user id and OrgId 0 test as for institutes drops all
                    // organization filtering; otherwise both the exam and its Generate_Exam row
                    // must belong to OrgId.
                    examcount = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                else
                {
                    examcount = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.OrganizationId=@OrgId AND GE.OrganizationId=@OrgId
                            and EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(examcount, connection);
                // Added on both branches; only the organization-filtered text refers to it.
                AddParameter(command, "@OrgId", OrgId);
                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataSet = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataSet);
                // As with the institute list, Fill has already read every row, so closing here
                // only makes DbConnecton supply a new connection next time.
                connection.Close();


                // Create a DataRow for Select option
                DataRow selectAll = dataSet.NewRow();

                selectAll[0] = 0;
                selectAll[1] = "--Select--";

                // Add the "Select All" option at the top of the list
                dataSet.Rows.InsertAt(selectAll, 0);

                cmbExam.DisplayMember = "ExamName";
                cmbExam.ValueMember = "Eid";
                cmbExam.DataSource = dataSet;

                cmbExam2.DisplayMember = "ExamName";
                cmbExam2.ValueMember = "Eid";
                cmbExam2.DataSource = dataSet;

                cmbExam3.DisplayMember = "ExamName";
                cmbExam3.ValueMember = "Eid";
                cmbExam3.DataSource = dataSet;

                cmbExam4.DisplayMember = "ExamName";
                cmbExam4.ValueMember = "Eid";
                cmbExam4.DataSource = dataSet;
            }
            catch (Exception ex)
            {

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }
        /// <summary>
        /// Returns distinct InstId and RollNo pairs for non-deleted candidates with a roll number
        /// whose institute has a non-deleted Generate_Exam row. Because InstId is part of the
        /// DISTINCT, one roll number used at two institutes gives two entries with the same text:
        /// RollNo 101 at institutes 3 and 7 shows "101" twice.
        /// </summary>
        private void FillRollNocmb()
        {

            try
            { 
        DbConnecton();

                string rollCountQuery;
                // Prepare the SQL query
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    rollCountQuery = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND CM.RollNo is not NULL";
                }
                else
                {
                    // Other logins also need both the candidate and the Generate_Exam row to carry
                    // their OrgId.
                    rollCountQuery = @"select DISTINCT GE.InstId,CM.RollNo 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.RollNo is not NULL";
                }
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(rollCountQuery, connection);
                AddParameter(command, "@OrgId", OrgId);
                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataSet = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataSet);
                connection.Close();
                


                // Create a DataRow for Select option
                DataRow selectAll = dataSet.NewRow();

                // Column 0 is InstId and column 1 is RollNo. RollNo is both display and value
                // member, so the placeholder's selected value is the text "--Select--", not 0.
                selectAll[0] = 0;
                selectAll[1] = "--Select--";

                // Add the "Select All" option at the top of the list
                dataSet.Rows.InsertAt(selectAll, 0);

                // Only three roll-number lists are bound; the third group has none, matching the
                // null its institute handler passes.
                cmbRollNo.DisplayMember = "RollNo";
                cmbRollNo.ValueMember = "RollNo";
                cmbRollNo.DataSource = dataSet;

                cmbRollNo2.DisplayMember = "RollNo";
                cmbRollNo2.ValueMember = "RollNo";
                cmbRollNo2.DataSource = dataSet;

  

                cmbRollNo4.DisplayMember = "RollNo";
                cmbRollNo4.ValueMember = "RollNo";
                cmbRollNo4.DataSource = dataSet;
            }
            catch (Exception ex)
            {

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// Lists distinct candidate id and FullName pairs under the same Generate_Exam and
        /// organization rules as the roll-number query, skipping null names. Two candidates who
        /// share a name appear as two entries because their ids differ.
        /// </summary>
        private void FillCandidatecmb()
        {

            try
            {
                DbConnecton();
                string studentCountQuery;
                // Prepare the SQL query
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    studentCountQuery = @"select DISTINCT CM.id,CM.FullName 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0 AND CM.FullName is not NULL";
                }
                else
                {
                    studentCountQuery = @"select DISTINCT CM.id,CM.FullName 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.FullName is not NULL";
                }
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(studentCountQuery, connection);
                AddParameter(command, "@OrgId", OrgId);
                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataTable = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataTable);
                connection.Close();

                DataRow select = dataTable.NewRow();
                // Index 0 is the id column, so the placeholder's value is 0 while its text is
                // "--Select--".
                select[0] = 0;
                select[1] = "--Select--";
                dataTable.Rows.InsertAt(select, 0);

                CmbStudName.DisplayMember = "FullName";
                CmbStudName.ValueMember = "id";
                // Value is the candidate id and text is the name, so code reading SelectedValue
                // gets the id.
                CmbStudName.DataSource = dataTable;

                CmbStudName2.DisplayMember = "FullName";
                CmbStudName2.ValueMember = "id";
                CmbStudName2.DataSource = dataTable;

                CmbStudName3.DisplayMember = "FullName";
                CmbStudName3.ValueMember = "id";
                CmbStudName3.DataSource = dataTable;

                CmbStudName4.DisplayMember = "FullName";
                CmbStudName4.ValueMember = "id";
                CmbStudName4.DataSource = dataTable;
            }
            catch (Exception ex)
            {

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }
        /// <summary>
        /// Lists distinct non-null batch ids of candidates at institutes with a non-deleted
        /// generated exam, limited to OrgId except for the all-organization login; the batch id is
        /// both the text and the value of each entry.
        /// </summary>
        private void FillBatchId()
        {

            try
            {
                DbConnecton();
                string studentCountQuery;
                // Prepare the SQL query
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    studentCountQuery = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0 AND CM.BatchId is not NULL";
                }
                else
                {
                    studentCountQuery = @"select DISTINCT CM.BatchId 
                                        from Candidate_Master CM
                                        left join Generate_Exam GE on GE.InstId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                          and GE.DeleteStatus = 0
                                          AND GE.OrganizationId = @OrgId
                                          AND CM.OrganizationId = @OrgId AND CM.BatchId is not NULL";
                }
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(studentCountQuery, connection);
                AddParameter(command, "@OrgId", OrgId);
                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataTable = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataTable);
                connection.Close();

                DataRow select = dataTable.NewRow();
                // BatchId is the only column, set by name; the placeholder's value is therefore
                // "--Select--" rather than 0, and a check for no batch chosen has to compare
                // against that text.
                select["BatchId"] = "--Select--";
                dataTable.Rows.InsertAt(select, 0);

                cmbBatchid1.DisplayMember = "BatchId";
                cmbBatchid1.ValueMember = "BatchId";
                cmbBatchid1.DataSource = dataTable;

                cmbBatchid2.DisplayMember = "BatchId";
                cmbBatchid2.ValueMember = "BatchId";
                cmbBatchid2.DataSource = dataTable;

                cmbBatchid3.DisplayMember = "BatchId";
                cmbBatchid3.ValueMember = "BatchId";
                cmbBatchid3.DataSource = dataTable;

                cmbBatchid4.DisplayMember = "BatchId";
                cmbBatchid4.ValueMember = "BatchId";
                cmbBatchid4.DataSource = dataTable;
            }
            catch (Exception ex)
            {

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }
        /// <summary>
        /// Reads distinct scanned OMR sheet barcodes straight from OMR_Scanned_Answer, with no join
        /// to candidates or exams, dropping null and blank values; logins other than the
        /// all-organization one see only their organization's rows.
        /// </summary>
        private void FillBarcode()
        {

            try
            {
                DbConnecton();
                string studentCountQuery;
                // Prepare the SQL query
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    studentCountQuery = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }
                else
                {
                    studentCountQuery = @"select DISTINCT Scan_OMR_Sheet_Barcode 
                                    from OMR_Scanned_Answer 
                                    where DeleteStatus = 0 
                                    AND OrganizationId = @OrgId
                                    AND Scan_OMR_Sheet_Barcode IS NOT NULL 
                                    AND Scan_OMR_Sheet_Barcode != ''";
                }
                // Create and configure the command
                DbCommand command = _dbManager.CreateCommand(studentCountQuery, connection);
                // @OrgId is added even for the unfiltered text, as in the other Fill methods.
                AddParameter(command, "@OrgId", OrgId);
                // Create the data adapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataTable = new DataTable();
                // Fill the DataSet
                adapter.Fill(dataTable);
                connection.Close();

                DataRow select = dataTable.NewRow();
                // As in the batch list, the placeholder's value is the text "--Select--".
                select["Scan_OMR_Sheet_Barcode"] = "--Select--";
                dataTable.Rows.InsertAt(select, 0);

                cmbBarcode1.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode1.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode1.DataSource = dataTable;

                cmbBarcode2.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode2.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode2.DataSource = dataTable;

                cmbBarcode3.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode3.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode3.DataSource = dataTable;

                cmbBarcode4.DisplayMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode4.ValueMember = "Scan_OMR_Sheet_Barcode";
                cmbBarcode4.DataSource = dataTable;
            }
            catch (Exception ex)
            {

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// A real institute narrows this group's exam, candidate, roll-number, batch and barcode
        /// lists through PopulateComboBox; the placeholder or no selection reloads the full lists
        /// instead. For example choosing an institute with Inid 12 passes "12" together with
        /// cmbExam, CmbStudName, cmbRollNo, cmbBatchid1 and cmbBarcode1.
        /// </summary>
        private void cmbInstituteName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            { 
        // SelectedValue can be null while a list has no current item, and the placeholder's Inid 0
        // turns into "0" through ToString, so both cases fall to the reload branch.
        if (cmbInstituteName.SelectedValue != null && cmbInstituteName.SelectedValue.ToString() != "0")
                {
                    
                    string selectedInstituteId = cmbInstituteName.SelectedValue.ToString();

                    PopulateComboBox(selectedInstituteId, cmbExam, CmbStudName, cmbRollNo,cmbBatchid1,cmbBarcode1);
                }
                else
                {                    
                    // This reload rebinds the lists of all four groups, not just this one, because
                    // each Fill method sets every group's DataSource; a list another group had
                    // narrowed goes back to the full set.
                    fillexaminfo();
                    FillRollNocmb();
                    FillCandidatecmb();
                    FillBatchId();
                    FillBarcode();
                }
        }
            catch (Exception ex)
            {

                // Errors from PopulateComboBox or the reload are logged under this handler's name
                // rather than shown to the user.
                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// Same flow as the first group's handler, applied to the second group's lists.
        /// </summary>
        private void cmbInstituteName2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbInstituteName2.SelectedValue != null && cmbInstituteName2.SelectedValue.ToString() != "0")
                {
                   
                    string selectedInstituteId = cmbInstituteName2.SelectedValue.ToString();

                    PopulateComboBox(selectedInstituteId, cmbExam2, CmbStudName2, cmbRollNo2, cmbBatchid2, cmbBarcode2);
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

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// Same flow for the third group; null is passed in the roll-number position because this
        /// group has no roll-number list.
        /// </summary>
        private void cmbInstituteName3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbInstituteName3.SelectedValue != null && cmbInstituteName3.SelectedValue.ToString() != "0")
                {

                    string selectedInstituteId = cmbInstituteName3.SelectedValue.ToString();

                    PopulateComboBox(selectedInstituteId, cmbExam3, CmbStudName3, null, cmbBatchid3, cmbBarcode3);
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

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }

        /// <summary>
        /// Same flow for the fourth group; choosing the placeholder here also reloads every group's
        /// lists.
        /// </summary>
        private void cmbInstituteName4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbInstituteName4.SelectedValue != null && cmbInstituteName4.SelectedValue.ToString() != "0")
                {
                
                    string selectedInstituteId =cmbInstituteName4.SelectedValue.ToString();

                    PopulateComboBox(selectedInstituteId, cmbExam4, CmbStudName4, cmbRollNo4 ,cmbBatchid4,cmbBarcode4);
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

                string methodnm = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodnm, FormName, LineNumber);
            }
        }
    }
}
