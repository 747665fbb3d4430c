/*
 * A Windows Forms screen that lets the user filter by institute, exam and paper series, loads the
 * matching questions from the database and shows them as a Crystal Reports question paper in a
 * one- or two-column layout. On load it fills the filter combos and presses Show Report itself;
 * the click handler checks the View right and picks one of four query methods from the filters
 * that are set. Each query method fills a table named QuestionPaper_DataTable, adds derived
 * columns, turns the stored RTF of each question and its options into plain text plus a first
 * picture, and binds either report class, rewiring formula fields and hiding the instruction
 * objects when no row has instructions. All database work shares one connection field that
 * DbConnecton refreshes before use, and failures are written to an ErrorDetails table through
 * LogError. A licence check runs in the background after loading and ends the application when it
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Management;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Text;
using System.Diagnostics;
using CrystalDecisions.Windows.Forms;
using System.Text.RegularExpressions;
using CrystalDecisions.Shared;

namespace CymeVan
{
    public class QuestionPaperReports : Form
    {
        /// <summary>
        /// Kept only so a failed licence check in the Load handler can press this form's deactivate
        /// button in code; the form itself is never shown here.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Asked in btnShowReport_Click whether the current user holds the "View" right under
        /// RightsFormName before any query runs.
        /// </summary>
        RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// CheckRight looks the right up by this exact string; RightsSubMenu appears only in the
        /// access-denied message.
        /// </summary>
        private string RightsFormName = "Reports - Question Paper";
        private string RightsSubMenu = "Question Paper";
        /// <summary>
        /// Both values are copied from the Login statics when the form is built, so the form keeps
        /// the organization and user of that moment. A specific built-in user id together with
        /// OrgId 0 sees every institute and exam in the combos; other users are narrowed by
        /// organization or by their own user row.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        /// <summary>
        /// Set by DisposeResources so the connection is closed and disposed at most once, although
        /// both Dispose and the fatal error paths call it.
        /// </summary>
        private bool disposed = false;
        private LicenseAPI licenseApi = new LicenseAPI();
        /// <summary>
        /// Each document in this list is closed and disposed when the form is disposed.
        /// </summary>
        private List<ReportDocument> reportDocuments;


        /// <summary>
        /// Created after the designer setup; it supplies the local IP address stored with each
        /// error row and records the view activity after a report is shown.
        /// </summary>
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Read once in the constructor and reused for every error row written by LogError.
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// The connection is shared by every query and by LogError. The combo fill methods and
        /// LogError close it after use, so their next DbConnecton call fetches a fresh connection
        /// from the manager instead of reopening the old one.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        private DbConnection connection;

        public RichTextBox QuestionRichTextBox;

        /// <summary>
        /// Written to the FormName column of every error row logged from this form.
        /// </summary>
        private const string FormName = "QuestionPaperReports";

        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage QuestionPaperReport;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Starts hidden; each report method makes it visible when it assigns a report, and
        /// btnShowReport_Click reads that visibility to decide whether to log the view.
        /// </summary>
        public CrystalReportViewer QuePaperReportViewer;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private Label lblinstitute;
        private Label label1;
        private Button btnClear;
        private Button btnShowReport;
        private ComboBox cmbInstituteName;
        private Label label2;
        private ComboBox cmbExam;
        private Label label19;
        private ComboBox cmbPaperSeries;
        /// <summary>
        /// When checked, the report methods build QuestionPaper1 instead of QuestionPaper.
        /// </summary>
        private CheckBox chkTwoColRep;

        /// <summary>
        /// The designer setup runs first, inside a try. A TypeInitializationException leads to the
        /// installer prompt and an early return, which leaves the logger, database manager,
        /// connection and report list null; DisposeResources checks the connection and Dispose
        /// checks the list for null before using them. Any other exception is shown in a message
        /// box and construction carries on.
        /// </summary>
        public QuestionPaperReports()
        {
            try
            {
                // Crystal Reports missing check
                InitializeComponent();
            }
            catch (TypeInitializationException)
            {
                // Crystal Reports not installed
                CrystalReportsRuntimeHelper.ShowInstallerPrompt();
                return;
            }
            catch (Exception ex)
            {
                // Generic fallback
                MessageBox.Show("An unexpected error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();

            _dbManager = new DatabaseConnectionManager();
            // This first connection is later replaced only through DbConnecton, once it has been
            // closed or has broken.
            connection = _dbManager.GetDatabaseConnection();
            reportDocuments = new List<ReportDocument>();
        }
        /// <summary>
        /// Closes the shared connection if it is open and then disposes it. A failure while doing
        /// so goes to LogError, and the flag is set in finally, so a second call returns at once
        /// whether the first one succeeded or not. Dispose calls it, and so do the fatal paths just
        /// before Application.Exit.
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
                    // Reflection gives this method's name for the EventName column;
                    // GetCurrentLineNumber returns the line of its own call inside this catch
                    // block, not the line that threw.
                    string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex.ToString(), eventName, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Keeps the shared connection when it is in any state other than Closed or Broken and
        /// otherwise takes a new one from the manager. Reading State on a disposed connection
        /// raises ObjectDisposedException, which is handled by fetching a new connection the same
        /// way. Example: after FillInstitutecmb closes the connection, the next call sees Closed
        /// and replaces it. Any other failure shows an error box and then asks whether to quit; Yes
        /// disposes resources and exits, No returns with the connection field as it was.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                if (connection != null && connection.State != ConnectionState.Closed && connection.State != ConnectionState.Broken)
                {
                    return;
                }
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (ObjectDisposedException)
            {
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is appended to the message shown
                // to the user.
                string message = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex?.ToString();
                string caption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;

                DialogResult result;

                result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);

                if (result == DialogResult.OK)
                {
                    string confirmmessage = "Are you sure you want to exit the application?";
                    string confirmcaption = "Confirm Exit";
                    MessageBoxButtons confirmation = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult response = MessageBox.Show(confirmmessage, confirmcaption, confirmation, icon);

                    if (response == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }



        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is the caller.
        /// GetFileLineNumber returns 0 when no debug symbols are available, and that 0 is then
        /// stored as the error line.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true);
            StackFrame callingFrame = stackTrace.GetFrame(0);
            int lineNumber = callingFrame.GetFileLineNumber();
            return lineNumber;
        }

        /// <summary>
        /// Builds the parameter through the command's own CreateParameter, so the same code serves
        /// whatever DbCommand type the manager creates; a null value is stored as DBNull.Value.
        /// Callers add every parameter they might need even when the matching clause was not
        /// appended, and the SQL text decides which ones are used.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }


        /// <summary>
        /// Inserts one ErrorDetails row on the shared connection and closes the connection
        /// afterwards. The severity 16 and state 1 are fixed values written with every row, and the
        /// timestamp is local time from DateTime.Now. Any exception raised here is only written to
        /// the console, so logging never throws back into the catch block that called it.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand cmd = _dbManager.CreateCommand(insertQuery, connection))
                {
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

                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }



        /// <summary>
        /// Loads institutes into cmbInstituteName. For the built-in user id with OrgId 0 every
        /// non-deleted institute is listed. For anyone else the WHERE clause tests UserMaster
        /// columns, so only institutes with a user row for this email and organization are returned
        /// despite the LEFT JOIN. Errors are logged and leave the combo as it was.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();
                string cmdStr;
                // Both parameters are added below even when the first query, which uses neither,
                // is chosen.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmdStr = @"SELECT IM.Inid,
                                               IM.Name 
                                        FROM 
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY 
                                            IM.Name";
                }
                else
                {
                    cmdStr = @"SELECT IM.Inid,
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

                DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

                DataTable dt = new DataTable();
                adapter.Fill(dt);
                connection.Close();

                // newRow[0] and newRow[1] follow the SELECT order, Inid then Name. Inserting the
                // placeholder at index 0 with Inid 0 makes it the default selection, and
                // btnShowReport_Click reads that 0 as "no institute".
                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);

                // DisplayMember and ValueMember are set before DataSource, so SelectedValue
                // returns the Inid of the chosen row as soon as the data is bound, 0 for the
                // placeholder.
                cmbInstituteName.DisplayMember = "Name";
                cmbInstituteName.ValueMember = "Inid";
                cmbInstituteName.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Same pattern for exams: DISTINCT exam ids and names that have a non-deleted
        /// Generate_Exam row for the same institute, since the WHERE clause also tests
        /// Generate_Exam columns. Outside the built-in user id with OrgId 0, both tables are also
        /// narrowed to OrgId. The placeholder row gets Eid 0.
        /// </summary>
        public void fillexaminfo()
        {
            try
            {
                DbConnecton();
                string cmdStr;

                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmdStr = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }
                else
                {
                    cmdStr = @"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    from Exam_Master EM
                                    left join Generate_Exam GE on EM.Eid = GE.ExamId
        						   AND EM.InstituteId = GE.InstId
                          where EM.OrganizationId=@OrgId AND GE.OrganizationId=@OrgId
                            and EM.DeleteStatus = 0 AND GE.DeleteStatus = 0 ";
                }

                DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                connection.Close();

                DataRow newRow = dt.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt.Rows.InsertAt(newRow, 0);
                cmbExam.DisplayMember = "ExamName";
                cmbExam.ValueMember = "Eid";
                cmbExam.DataSource = dt;
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Resets the filters and hides the viewer. The combos use DropDownList style, so setting
        /// Text to "--Select--" selects the placeholder item; reloading the institute and exam
        /// lists then puts both back on their placeholder rows. The institute display follows the
        /// same rule as on load: the built-in user sees the combo, and everyone else sees the label
        /// naming the first real institute, which is also selected in the hidden combo.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            cmbInstituteName.Text = "--Select--";
            QuePaperReportViewer.Visible = false;
            cmbPaperSeries.Text = "--Select--";
            chkTwoColRep.Checked = false;
            FillInstitutecmb();
            fillexaminfo();

            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                // Items.Count includes the placeholder, so a count above 1 means at least one real
                // institute exists; index 1 is selected and its name copied into the label.
                if (cmbInstituteName.Items.Count > 1)
                {
                    cmbInstituteName.SelectedIndex = 1;
                    lblinstitute.Text = cmbInstituteName.Text.ToString();
                }
                else
                {
                    lblinstitute.Text = "No institute available";
                }
            }
        }


        /// <summary>
        /// Entry point for every report. The View right is checked first, and without it the method
        /// returns after a warning. The branches below are tested in order and the first one that
        /// holds picks the report method; any exception is logged. Afterwards the view is recorded
        /// in the activity log when the viewer is visible.
        /// </summary>
        private void btnShowReport_Click(object sender, EventArgs e)
        {
            try
            {


                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewRight)
                {
                    MessageBox.Show("You do not have permission to view reports in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                // SelectedValue is the Inid or Eid from the bound table, turned into text, so the
                // placeholder rows read "0".
                string InstId = cmbInstituteName.SelectedValue.ToString();
                string ExamId = cmbExam.SelectedValue.ToString();
                // Example: with institute "0", exam "12" and series "B" at index 2, the first
                // seven tests fail and the last one matches, so ShowExamWiseReport runs for exam
                // 12 and booklet B. With institute "5", exam "0" and the series on index 0, the
                // first test fails on the institute and the second matches, so InstituteWiseReport
                // runs.
                string paperss = cmbPaperSeries.Text;

                // Check conditions based on the combination of selected values
                if ((InstId == "--Select--" || InstId == "0") && (ExamId == "--Select--" || ExamId == "0") && (cmbPaperSeries.SelectedIndex == 0 || paperss == "--Select--"))
                {
                    // All are not selected
                    ShowAllDetailReport();

                }

                else if ((InstId != "--Select--" || InstId != "0") && (ExamId == "--Select--" || ExamId == "0") && (cmbPaperSeries.SelectedIndex == 0 || paperss == "--Select--"))
                {
                    // Institute is selected
                    InstituteWiseReport();

                }

                else if ((InstId == "--Select--" || InstId == "0") && (ExamId != "--Select--" || ExamId != "0") && (cmbPaperSeries.SelectedIndex == 0 || paperss == "--Select--"))
                {
                    // Exam is selected
                    ShowExamWiseReport();
                }
                else if ((InstId == "--Select--" || InstId == "0") && (ExamId == "--Select--" || ExamId == "0") && (cmbPaperSeries.SelectedIndex != 0 || paperss != "--Select--"))
                {
                    // Paper series is selected
                    ShowPaperSeriesWise();
                }
                else if ((InstId != "--Select--" || InstId != "0") && (ExamId != "--Select--" || ExamId != "0") && (cmbPaperSeries.SelectedIndex == 0 || paperss == "--Select--"))
                {
                    // Institute and Exam are selected
                    InstituteWiseReport();
                }
                else if ((InstId != "--Select--" || InstId != "0") && (ExamId == "--Select--" || ExamId == "0") && (cmbPaperSeries.SelectedIndex != 0 || paperss != "--Select--"))
                {
                    // Institute and paper series are selected
                    InstituteWiseReport();
                }
                else if ((InstId != "--Select--" && InstId != "0") && (ExamId != "--Select--" && ExamId != "0") && (cmbPaperSeries.SelectedIndex != 0 && paperss != "--Select--"))
                {
                    // All are selected
                    InstituteWiseReport();
                }
                else if ((InstId == "--Select--" || InstId == "0") && (ExamId != "--Select--" || ExamId != "0") && (cmbPaperSeries.SelectedIndex != 0 || paperss != "--Select--"))
                {
                    // Exam and paper series are selected
                    ShowExamWiseReport();
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
            // The report methods set the viewer visible when they assign a report, and nothing in
            // this handler hides it again.
            if (QuePaperReportViewer.Visible)
            {
                _activityLogger.LogActivity("View Question Paper Reports", "Results - Question Paper Report", LogUserId);
            }

        }
        /// <summary>
        /// Case-insensitive linear scan over the report's formula fields. The SetFormulaFields
        /// methods use it so that only formulas the report actually defines are rewritten.
        /// </summary>
        private bool FieldExists(ReportDocument rpt, string fieldName)
        {
            foreach (FormulaFieldDefinition field in rpt.DataDefinition.FormulaFields)
            {
                if (field.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Adds the four derived columns when they are missing: strings for the extracted question
        /// and option text, and byte arrays for their first pictures. It has to run before
        /// ExtractRtfData, which writes into these columns; the Contains checks make a repeated
        /// call harmless.
        /// </summary>
        private void AddDataColumns(DataSet Qds)
        {
            if (!Qds.Tables["QuestionPaper_DataTable"].Columns.Contains("ExtractedQueText"))
            {
                Qds.Tables["QuestionPaper_DataTable"].Columns.Add("ExtractedQueText", typeof(string));
            }
            if (!Qds.Tables["QuestionPaper_DataTable"].Columns.Contains("QuesImage"))
            {
                Qds.Tables["QuestionPaper_DataTable"].Columns.Add("QuesImage", typeof(byte[]));
            }
            if (!Qds.Tables["QuestionPaper_DataTable"].Columns.Contains("ExtractedOptText"))
            {
                Qds.Tables["QuestionPaper_DataTable"].Columns.Add("ExtractedOptText", typeof(string));
            }
            if (!Qds.Tables["QuestionPaper_DataTable"].Columns.Contains("OptImage"))
            {
                Qds.Tables["QuestionPaper_DataTable"].Columns.Add("OptImage", typeof(byte[]));
            }
        }

        /// <summary>
        /// For each row, the Question and Options blobs are decoded as UTF-16 through
        /// Encoding.Unicode into RTF text. The first picture found by RtfImageExtractor1, if any,
        /// goes into the image column, and the plain text from RtfHandler goes into the text
        /// column. A DBNull blob leaves both derived columns for that part null. The casts require
        /// the columns to hold byte arrays; any other type throws and ends the whole report in the
        /// caller's catch.
        /// </summary>
        private void ExtractRtfData(DataSet Qds, RtfImageExtractor1 imageExtractor, RtfHandler rtfHandler)
        {
            foreach (DataRow row in Qds.Tables["QuestionPaper_DataTable"].Rows)
            {
                if (row["Question"] != DBNull.Value)
                {
                    byte[] blob = (byte[])row["Question"];
                    string rtfString = Encoding.Unicode.GetString(blob);

                    List<byte[]> question_images = imageExtractor.ExtractImagesFromRtf(rtfString);
                    // Later pictures in the same RTF are dropped, so each part shows at most one
                    // image.
                    if (question_images.Count > 0)
                    {
                        row["QuesImage"] = question_images[0];
                    }

                    string textOnly = rtfHandler.ExtractTextFromRtf(rtfString);
                    row["ExtractedQueText"] = textOnly;
                }

                if (row["Options"] != DBNull.Value)
                {
                    byte[] optblob = (byte[])row["Options"];
                    string optrtfString = Encoding.Unicode.GetString(optblob);

                    List<byte[]> options_images = imageExtractor.ExtractImagesFromRtf(optrtfString);
                    if (options_images.Count > 0)
                    {
                        row["OptImage"] = options_images[0];
                    }

                    string opttextOnly = rtfHandler.ExtractTextFromRtf(optrtfString);
                    row["ExtractedOptText"] = opttextOnly;
                }
            }
        }

        /// <summary>
        /// Returns false as soon as one row has non-blank Instructions, and true when every row's
        /// Instructions are null or whitespace; callers pass true on to hide the instruction text
        /// and its lines. An empty table would give true, but each caller has already returned on
        /// zero rows.
        /// </summary>
        private bool CheckInstructions(DataSet Qds)
        {
            foreach (DataRow row in Qds.Tables["QuestionPaper_DataTable"].Rows)
            {
                if (row["Instructions"] != DBNull.Value && !string.IsNullOrWhiteSpace(row["Instructions"].ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Points each formula the QuestionPaper report defines at its derived column, using the
        /// Crystal formula syntax {Table.Column}. The table name must equal the one passed to
        /// adapter.Fill. Callers run this after SetDataSource with the DataSet that already holds
        /// the derived columns.
        /// </summary>
        private void SetFormulaFields(QuestionPaper rpt)
        {
            if (FieldExists(rpt, "QuestionText"))
            {
                rpt.DataDefinition.FormulaFields["QuestionText"].Text = "{QuestionPaper_DataTable.ExtractedQueText}";
            }
            if (FieldExists(rpt, "QuestionImage"))
            {
                rpt.DataDefinition.FormulaFields["QuestionImage"].Text = "{QuestionPaper_DataTable.QuesImage}";
            }
            if (FieldExists(rpt, "OptionText"))
            {
                rpt.DataDefinition.FormulaFields["OptionText"].Text = "{QuestionPaper_DataTable.ExtractedOptText}";
            }
            if (FieldExists(rpt, "OptionImage"))
            {
                rpt.DataDefinition.FormulaFields["OptionImage"].Text = "{QuestionPaper_DataTable.OptImage}";
            }
        }

        /// <summary>
        /// The same mapping for QuestionPaper1. The two report classes are separate types, so each
        /// has its own copy of this method.
        /// </summary>
        private void SetFormulaFields1(QuestionPaper1 rpt)
        {
            if (FieldExists(rpt, "QuestionText"))
            {
                rpt.DataDefinition.FormulaFields["QuestionText"].Text = "{QuestionPaper_DataTable.ExtractedQueText}";
            }
            if (FieldExists(rpt, "QuestionImage"))
            {
                rpt.DataDefinition.FormulaFields["QuestionImage"].Text = "{QuestionPaper_DataTable.QuesImage}";
            }
            if (FieldExists(rpt, "OptionText"))
            {
                rpt.DataDefinition.FormulaFields["OptionText"].Text = "{QuestionPaper_DataTable.ExtractedOptText}";
            }
            if (FieldExists(rpt, "OptionImage"))
            {
                rpt.DataDefinition.FormulaFields["OptionImage"].Text = "{QuestionPaper_DataTable.OptImage}";
            }
        }

        /// <summary>
        /// The three objects are hidden only when isInstructionsEmpty is true; otherwise the
        /// designed layout is left as it is. The names must match objects in the report design.
        /// </summary>
        private void SuppressFieldsBasedOnInstructions(QuestionPaper rpt, bool isInstructionsEmpty)
        {
            if (isInstructionsEmpty)
            {
                SuppressObject(rpt, "Text7"); // Suppress Instructions Text

                SuppressObject(rpt, "Line1");  // Suppress upper line
                SuppressObject(rpt, "Line4");  // Suppress lower line
            }
        }

        /// <summary>
        /// Moves a text or field object vertically by offset in the report's position units; any
        /// other kind of object stays where it is.
        /// </summary>
        private void AdjustPosition(QuestionPaper rpt, string objectName, int offset)
        {
            ReportObject reportObject = rpt.ReportDefinition.ReportObjects[objectName];

            if (reportObject is TextObject textObject)
            {
                textObject.Top += offset;
            }
            else if (reportObject is FieldObject fieldObject)
            {
                fieldObject.Top += offset;
            }
        }
        /// <summary>
        /// Looks the object up by its design name and sets EnableSuppress when it is a text or line
        /// object; any other kind of object stays visible.
        /// </summary>
        private void SuppressObject(QuestionPaper rpt, string objectName)
        {
            ReportObject reportObject = rpt.ReportDefinition.ReportObjects[objectName];

            if (reportObject is TextObject textObject)
            {
                textObject.ObjectFormat.EnableSuppress = true;
            }
            else if (reportObject is LineObject lineObject)
            {
                lineObject.ObjectFormat.EnableSuppress = true;
            }
        }

        /// <summary>
        /// Two-column counterpart of SuppressFieldsBasedOnInstructions, so the same three object
        /// names must also exist in the QuestionPaper1 design.
        /// </summary>
        private void SuppressFieldsBasedOnInstructions1(QuestionPaper1 rpt, bool isInstructionsEmpty)
        {
            if (isInstructionsEmpty)
            {
                SuppressObject1(rpt, "Text7"); // Suppress Instructions Text

                SuppressObject1(rpt, "Line1");  // Suppress upper line
                SuppressObject1(rpt, "Line4");  // Suppress lower line
            }
        }
        /// <summary>
        /// Same lookup and suppression as SuppressObject, typed for QuestionPaper1.
        /// </summary>
        private void SuppressObject1(QuestionPaper1 rpt, string objectName)
        {
            ReportObject reportObject = rpt.ReportDefinition.ReportObjects[objectName];

            if (reportObject is TextObject textObject)
            {
                textObject.ObjectFormat.EnableSuppress = true;
            }
            else if (reportObject is LineObject lineObject)
            {
                lineObject.ObjectFormat.EnableSuppress = true;
            }
        }
        // Define the image extractor class
        public class RtfImageExtractor
        {
            /// <summary>
            /// Writes each JPEG or PNG picture in the RTF to outputDirectory as image_0, image_1
            /// and so on, with the extension taken from the matched control word. It returns the
            /// path of the first file, or an empty string when there is none or anything fails. The
            /// regex takes everything after the \binN control word up to the next closing brace as
            /// group 2 and treats it as hex. Example: a png followed by a jpeg gives image_0.png
            /// and image_1.jpg and returns the path of image_0.png. Existing files with these names
            /// are overwritten.
            /// </summary>
            public string ExtractImagesFromRtf(string rtfContent, string outputDirectory)
            {
                try
                {
                    string image_path = string.Empty;
                    Regex imgRegex = new Regex(@"\\(?:jpegblip|pngblip).*?\\bin(\d+)(.*?)}", RegexOptions.Singleline);
                    MatchCollection matches = imgRegex.Matches(rtfContent);
                    int imageIndex = 0;

                    foreach (Match match in matches)
                    {
                        string hexImageData = match.Groups[2].Value.Trim();
                        byte[] imageData = HexStringToBytes(hexImageData);

                        string extension = match.Value.Contains("jpegblip") ? ".jpg" : ".png";
                        string fileName = string.Format("image_{0}{1}", imageIndex++, extension);
                        string filePath = Path.Combine(outputDirectory, fileName);

                        File.WriteAllBytes(filePath, imageData);
                        // imageIndex has already been incremented, so it equals 1 only right after
                        // the first file is written.
                        if (imageIndex == 1)
                        {
                            image_path = filePath;
                        }
                    }
                    return image_path;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred while extracting images from RTF: " + ex.Message);
                    return string.Empty;
                }
            }

            /// <summary>
            /// Removes spaces and turns each pair of hex digits into one byte, so "0A 1F" becomes
            /// {10, 31}. An odd digit count makes the last Substring throw, and the caller's catch
            /// then returns an empty string.
            /// </summary>
            private byte[] HexStringToBytes(string hex)
            {
                hex = hex.Replace(" ", "");
                byte[] bytes = new byte[hex.Length / 2];
                for (int i = 0; i < hex.Length; i += 2)
                {
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                }
                return bytes;
            }
        }

        // Define the RtfHandler class
        public class RtfHandler
        {
            /// <summary>
            /// A temporary RichTextBox parses the RTF and its Text property gives the plain text;
            /// the using block disposes the control. RTF the control cannot read makes the Rtf
            /// setter throw, which ends the report in the caller's catch.
            /// </summary>
            public string ExtractTextFromRtf(string rtfContent)
            {
                using (RichTextBox richTextBox = new RichTextBox())
                {
                    richTextBox.Rtf = rtfContent;
                    return richTextBox.Text;
                }
            }
        }

        public class RtfImageExtractor1
        {
            /// <summary>
            /// Returns the raw bytes of every \pict group in document order, or an empty list when
            /// there is none. Group 1 passes over the picture's control words and brace groups one
            /// level deep. Example: "{\pict\pngblip\picw10 0a1f\r\n2b}" gives the hex "0a1f\r\n2b",
            /// which is cleaned to "0a1f2b" and becomes the three bytes {10, 31, 43}.
            /// </summary>
            public List<byte[]> ExtractImagesFromRtf(string rtf)
            {
                List<byte[]> images = new List<byte[]>();

                // A picture group holds its control words, perhaps a {\*\picprop} group, and
                // then its data as hex up to the closing brace. Group 2 is that hex.
                Regex regex = new Regex(@"\\pict((?:\{[^{}]*\}|[^{}])*?)\s([\da-fA-F\s]+)\}");

                // Find all matches in the RTF content
                MatchCollection matches = regex.Matches(rtf);

                foreach (Match match in matches)
                {
                    // Only CR, LF and spaces are stripped before the conversion, which reads two
                    // characters per byte.
                    string hexString = match.Groups[2].Value.Replace("\n", "").Replace("\r", "").Replace(" ", "");

                    // Convert hex string to byte array
                    byte[] imageBytes = new byte[hexString.Length / 2];
                    for (int i = 0; i < hexString.Length; i += 2)
                    {
                        imageBytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
                    }

                    images.Add(imageBytes);
                }

                return images;
            }
        }

        /// <summary>
        /// Report with no institute, exam or series filter. It runs the shared question query,
        /// which excludes deleted rows in every joined table, and then follows the common pipeline:
        /// fill QuestionPaper_DataTable, stop with a message when it is empty, add derived columns,
        /// extract the RTF, test instructions, build the report class chosen by the checkbox and
        /// hand it to the viewer. Errors are logged and leave the viewer as it was.
        /// </summary>
        private void ShowAllDetailReport()
        {
            try
            {
                DbConnecton();
                string cmdStr = @"SELECT DISTINCT QB.Qid,EM.Eid, EM.Exam_Date,
                                       IM.Name AS Name, 
                                       EM.ExamName AS ExamName, 
									   SM.SectionNo AS SectionNo, 
                                       SM.Name AS SectionName, 
                                       SM.FromQuestion AS FromQuestion, 
                                       SM.ToQuestion AS ToQuestion, 
                                       SM.TotalQue AS TotalQue, 
                                       SM.NegativeMarks AS NegativeMarks, 
                                       SM.TotalMarksPerSection AS TotalMarksPerSection, 
									   GE.QueNo AS QueNo,
									   GE.Booklate AS Booklate,
									   QB.Question AS Question, 
                                       QB.Options AS Options,
                                       EM.NoQuestion AS NoQuestion, 
                                       EM.TotalMarks AS TotalMarks,
                                       EM.Instructions AS Instructions
                                FROM QuestionBank QB
                                LEFT JOIN Institute_Master IM ON IM.Inid = QB.InstId
								LEFT JOIN Generate_Exam GE ON GE.ExamId = QB.ExamId AND GE.QuestionId = QB.Qid
                                LEFT JOIN Exam_Master EM ON EM.Eid = QB.ExamId
                                LEFT JOIN Section_Master SM ON SM.ExamId = EM.Eid AND SM.Sid = GE.SectionId
                                WHERE QB.DeleteStatus = 0 AND EM.DeleteStatus = 0 AND IM.DeleteStatus = 0 
                                  AND GE.DeleteStatus = 0 AND SM.DeleteStatus = 0";

                // The organization filter is skipped when the user id is the built-in one or when
                // OrgId is 0, so a user with OrgId 0 gets questions from every organization here.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    cmdStr += " AND QB.OrganizationId = @OrgId";
                }

                // Rows reach the report grouped by exam, then by booklet series, then by question
                // number.
                cmdStr += " ORDER BY EM.Eid,GE.Booklate,GE.QueNo";

                using (DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection))
                {
                    AddParameter(cmd, "@OrgId", OrgId);

                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd))
                    {
                        DataSet Qds = new DataSet();
                        // The table name given to Fill is the one the helpers and the formula
                        // texts refer to, so it has to stay the same in all of them.
                        adapter.Fill(Qds, "QuestionPaper_DataTable");

                        if (Qds.Tables["QuestionPaper_DataTable"].Rows.Count == 0)
                        {
                            MessageBox.Show("No data found for the specified Question Paper.");
                            return;
                        }

                        AddDataColumns(Qds);
                        RtfImageExtractor1 imageExtractor = new RtfImageExtractor1();
                        RtfHandler rtfHandler = new RtfHandler();
                        ExtractRtfData(Qds, imageExtractor, rtfHandler);
                        bool isInstructionsEmpty = CheckInstructions(Qds);
                        // The checkbox is read at this point, so a change to it applies from the
                        // next Show Report click.
                        if (chkTwoColRep.Checked)
                        {
                            QuestionPaper1 rpt = new QuestionPaper1();
                            // The report is bound to the DataSet after the derived columns are
                            // filled, so the rewritten formulas find QuesImage, OptImage and the
                            // extracted text columns.
                            rpt.SetDataSource(Qds);
                            SetFormulaFields1(rpt);
                            SuppressFieldsBasedOnInstructions1(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                        else
                        {
                            QuestionPaper rpt = new QuestionPaper();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields(rpt);
                            SuppressFieldsBasedOnInstructions(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        private void InstituteWiseReport()
        {
            try
            {
                if (cmbInstituteName.SelectedValue == null)
                {
                    MessageBox.Show("Please select an institute.");
                    return;
                }
                DbConnecton();

                int Inid;
                try
                {
                    // Convert.ToInt32 raises FormatException for non-numeric text and
                    // OverflowException for values that are too large; only InvalidCastException
                    // is caught here, so those reach the outer catch and are logged without a
                    // message.
                    Inid = Convert.ToInt32(cmbInstituteName.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected institute ID is not valid.");
                    return;
                }

                int Exid;
                try
                {
                    // A null exam value converts to 0 and therefore adds no exam filter.
                    Exid = Convert.ToInt32(cmbExam.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                string Paper;
                try
                {
                    // The series is the visible item text, either the placeholder or one of the
                    // letters A to E.
                    Paper = cmbPaperSeries.Text;
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Paper Searies is not valid.");
                    return;
                }

                string cmdStr = @"SELECT DISTINCT QB.Qid,EM.Eid, EM.Exam_Date,
                                       IM.Name AS Name, 
                                       EM.ExamName AS ExamName, 
									   SM.SectionNo AS SectionNo, 
                                       SM.Name AS SectionName, 
                                       SM.FromQuestion AS FromQuestion, 
                                       SM.ToQuestion AS ToQuestion, 
                                       SM.TotalQue AS TotalQue, 
                                       SM.NegativeMarks AS NegativeMarks, 
                                       SM.TotalMarksPerSection AS TotalMarksPerSection, 
									   GE.QueNo AS QueNo,
									   GE.Booklate AS Booklate,
									   QB.Question AS Question, 
                                       QB.Options AS Options,
                                       EM.NoQuestion AS NoQuestion, 
                                       EM.TotalMarks AS TotalMarks,
                                       EM.Instructions AS Instructions
                                FROM QuestionBank QB
                                LEFT JOIN Institute_Master IM ON IM.Inid = QB.InstId
								LEFT JOIN Generate_Exam GE ON GE.ExamId = QB.ExamId AND GE.QuestionId = QB.Qid
                                LEFT JOIN Exam_Master EM ON EM.Eid = QB.ExamId
                                LEFT JOIN Section_Master SM ON SM.ExamId = EM.Eid AND SM.Sid = GE.SectionId
                                WHERE QB.DeleteStatus = 0 AND EM.DeleteStatus = 0 AND IM.DeleteStatus = 0 AND GE.DeleteStatus = 0 AND SM.DeleteStatus = 0 AND QB.InstId = @InstId";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    cmdStr += " AND QB.OrganizationId = @OrgId";
                }


                if (Exid > 0)
                {
                    cmdStr += " AND QB.ExamId = @ExamId";
                }
                if (Paper != "--Select--")
                {
                    cmdStr += " AND GE.Booklate = @Booklate";
                }


                cmdStr += " ORDER BY EM.Eid,GE.Booklate,GE.QueNo";

                using (DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection))
                {
                    // All four parameters are added whichever clauses were appended.
                    AddParameter(cmd, "@OrgId", OrgId);
                    AddParameter(cmd, "@InstId", Inid);
                    AddParameter(cmd, "@ExamId", Exid);
                    AddParameter(cmd, "@Booklate", Paper);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd))
                    {
                        DataSet Qds = new DataSet();
                        adapter.Fill(Qds, "QuestionPaper_DataTable");

                        if (Qds.Tables["QuestionPaper_DataTable"].Rows.Count == 0)
                        {
                            MessageBox.Show("No data found for the specified Question Paper.");
                            return;
                        }

                        AddDataColumns(Qds);
                        RtfImageExtractor1 imageExtractor = new RtfImageExtractor1();
                        RtfHandler rtfHandler = new RtfHandler();
                        ExtractRtfData(Qds, imageExtractor, rtfHandler);
                        bool isInstructionsEmpty = CheckInstructions(Qds);
                        if (chkTwoColRep.Checked)
                        {
                            QuestionPaper1 rpt = new QuestionPaper1();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields1(rpt);
                            SuppressFieldsBasedOnInstructions1(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                        else
                        {
                            QuestionPaper rpt = new QuestionPaper();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields(rpt);
                            SuppressFieldsBasedOnInstructions(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Report filtered by exam and, optionally, by series, with no institute condition.
        /// Example: exam 12 with series "--Select--" adds only the organization filter where it
        /// applies to the exam condition. The rest follows the same pipeline as
        /// ShowAllDetailReport.
        /// </summary>
        private void ShowExamWiseReport()
        {
            try
            {
                if (cmbExam.SelectedValue == null)
                {
                    MessageBox.Show("Please select an Exam.");
                    return;
                }
                DbConnecton();

                int Exid;
                try
                {
                    Exid = Convert.ToInt32(cmbExam.SelectedValue);
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Exam ID is not valid.");
                    return;
                }

                string Paper;
                try
                {
                    Paper = cmbPaperSeries.Text;
                }
                catch (InvalidCastException)
                {
                    MessageBox.Show("Selected Paper Searies is not valid.");
                    return;
                }


                string cmdStr = @"SELECT DISTINCT QB.Qid,EM.Eid, EM.Exam_Date,
                                       IM.Name AS Name, 
                                       EM.ExamName AS ExamName, 
									   SM.SectionNo AS SectionNo, 
                                       SM.Name AS SectionName, 
                                       SM.FromQuestion AS FromQuestion, 
                                       SM.ToQuestion AS ToQuestion, 
                                       SM.TotalQue AS TotalQue, 
                                       SM.NegativeMarks AS NegativeMarks, 
                                       SM.TotalMarksPerSection AS TotalMarksPerSection, 
									   GE.QueNo AS QueNo,
									   GE.Booklate AS Booklate,
									   QB.Question AS Question, 
                                       QB.Options AS Options,
                                       EM.NoQuestion AS NoQuestion, 
                                       EM.TotalMarks AS TotalMarks,
                                       EM.Instructions AS Instructions
                                FROM QuestionBank QB
                                LEFT JOIN Institute_Master IM ON IM.Inid = QB.InstId
								LEFT JOIN Generate_Exam GE ON GE.ExamId = QB.ExamId AND GE.QuestionId = QB.Qid
                                LEFT JOIN Exam_Master EM ON EM.Eid = QB.ExamId
                                LEFT JOIN Section_Master SM ON SM.ExamId = EM.Eid AND SM.Sid = GE.SectionId
                                WHERE QB.DeleteStatus = 0 AND EM.DeleteStatus = 0 AND IM.DeleteStatus = 0 AND GE.DeleteStatus = 0 AND SM.DeleteStatus = 0 AND QB.ExamId = @ExamId";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    cmdStr += " AND QB.OrganizationId = @OrgId";
                }
                if (Paper != "--Select--")
                {
                    cmdStr += " AND GE.Booklate = @Booklate";
                }
                cmdStr += " ORDER BY EM.Eid,GE.Booklate,GE.QueNo";

                using (DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection))
                {
                    AddParameter(cmd, "@OrgId", OrgId);
                    AddParameter(cmd, "@ExamId", Exid);
                    AddParameter(cmd, "@Booklate", Paper);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd))
                    {
                        DataSet Qds = new DataSet();
                        adapter.Fill(Qds, "QuestionPaper_DataTable");

                        if (Qds.Tables["QuestionPaper_DataTable"].Rows.Count == 0)
                        {
                            MessageBox.Show("No data found for the specified Question Paper.");
                            return;
                        }

                        AddDataColumns(Qds);
                        RtfImageExtractor1 imageExtractor = new RtfImageExtractor1();
                        RtfHandler rtfHandler = new RtfHandler();
                        ExtractRtfData(Qds, imageExtractor, rtfHandler);
                        bool isInstructionsEmpty = CheckInstructions(Qds);
                        if (chkTwoColRep.Checked)
                        {
                            QuestionPaper1 rpt = new QuestionPaper1();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields1(rpt);
                            SuppressFieldsBasedOnInstructions1(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                        else
                        {
                            QuestionPaper rpt = new QuestionPaper();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields(rpt);
                            SuppressFieldsBasedOnInstructions(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        private void ShowPaperSeriesWise()
        {
            try
            {
                if (cmbPaperSeries.SelectedIndex == 0)
                {
                    MessageBox.Show("Please select a Paper Series");
                    return;
                }

                DbConnecton();
                string cmdStr = @"SELECT DISTINCT QB.Qid,EM.Eid, EM.Exam_Date,
                                       IM.Name AS Name, 
                                       EM.ExamName AS ExamName, 
									   SM.SectionNo AS SectionNo, 
                                       SM.Name AS SectionName, 
                                       SM.FromQuestion AS FromQuestion, 
                                       SM.ToQuestion AS ToQuestion, 
                                       SM.TotalQue AS TotalQue, 
                                       SM.NegativeMarks AS NegativeMarks, 
                                       SM.TotalMarksPerSection AS TotalMarksPerSection, 
									   GE.QueNo AS QueNo,
									   GE.Booklate AS Booklate,
									   QB.Question AS Question, 
                                       QB.Options AS Options,
                                       EM.NoQuestion AS NoQuestion, 
                                       EM.TotalMarks AS TotalMarks,
                                       EM.Instructions AS Instructions
                                FROM QuestionBank QB
                                LEFT JOIN Institute_Master IM ON IM.Inid = QB.InstId
								LEFT JOIN Generate_Exam GE ON GE.ExamId = QB.ExamId AND GE.QuestionId = QB.Qid
                                LEFT JOIN Exam_Master EM ON EM.Eid = QB.ExamId
                                LEFT JOIN Section_Master SM ON SM.ExamId = EM.Eid AND SM.Sid = GE.SectionId
                                WHERE QB.DeleteStatus = 0 AND EM.DeleteStatus = 0 AND IM.DeleteStatus = 0 AND GE.DeleteStatus = 0 AND SM.DeleteStatus = 0 AND GE.Booklate = @Booklate ";

                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    cmdStr += " AND QB.OrganizationId = @OrgId";
                }

                cmdStr += " ORDER BY EM.Eid,GE.Booklate,GE.QueNo";

                using (DbCommand cmd = _dbManager.CreateCommand(cmdStr, connection))
                {
                    AddParameter(cmd, "@OrgId", OrgId);
                    // The combo text, such as "A", is compared directly with
                    // Generate_Exam.Booklate.
                    AddParameter(cmd, "@Booklate", cmbPaperSeries.Text);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd))
                    {
                        DataSet Qds = new DataSet();
                        adapter.Fill(Qds, "QuestionPaper_DataTable");

                        if (Qds.Tables["QuestionPaper_DataTable"].Rows.Count == 0)
                        {
                            MessageBox.Show("No data found for the specified Question Paper.");
                            return;
                        }
                        AddDataColumns(Qds);
                        RtfImageExtractor1 imageExtractor = new RtfImageExtractor1();
                        RtfHandler rtfHandler = new RtfHandler();
                        ExtractRtfData(Qds, imageExtractor, rtfHandler);
                        bool isInstructionsEmpty = CheckInstructions(Qds);
                        if (chkTwoColRep.Checked)
                        {
                            QuestionPaper1 rpt = new QuestionPaper1();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields1(rpt);
                            SuppressFieldsBasedOnInstructions1(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                        else
                        {
                            QuestionPaper rpt = new QuestionPaper();
                            rpt.SetDataSource(Qds);
                            SetFormulaFields(rpt);
                            SuppressFieldsBasedOnInstructions(rpt, isInstructionsEmpty);

                            QuePaperReportViewer.Visible = true;
                            QuePaperReportViewer.ReportSource = rpt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Runs in this order: preselect series item 1, "A"; fill both combos; press Show Report;
        /// then set up the institute display the way btnClear_Click does. At the click both combos
        /// are still on their placeholders, because the first real institute is selected only
        /// afterwards, so the dispatch picks ShowPaperSeriesWise for series A. After that the
        /// licence is checked on a thread-pool task.
        /// </summary>
        private async void QuestionPaperReports_Load(object sender, EventArgs e)
        {
            cmbPaperSeries.SelectedIndex = 1;
            FillInstitutecmb();
            fillexaminfo();
            btnShowReport.PerformClick();

            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstituteName.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                if (cmbInstituteName.Items.Count > 1)
                {
                    cmbInstituteName.SelectedIndex = 1;
                    lblinstitute.Text = cmbInstituteName.Text.ToString();
                }
                else
                {
                    lblinstitute.Text = "No institute available";
                }
            }
            // The handler returns at this await, so the form keeps loading while the check runs.
            // On an invalid licence, isProgrammaticClick is set before the deactivate button is
            // pressed, then a warning is shown, resources are disposed and the application exits.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();

                if (isValid)
                {
                    // Valid license
                }
                else
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true, but DisposeResources and
        /// the closing of report documents run on both paths before base.Dispose. The disposed flag
        /// stops a repeated call from touching the connection again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }


            DisposeResources();

            if (reportDocuments != null)
            foreach (var reportDocument in reportDocuments)
            {
                reportDocument.Close();
                reportDocument.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The filter group sits above a full-size viewer inside a single tab. The viewer, the
        /// institute combo and the institute label all start hidden and are shown by the code
        /// above. All three combos use DropDownList style, so Text can take only listed values; the
        /// series list is fixed to the placeholder at index 0 followed by the letters A to E.
        /// Clear, Show Report and the form's Load event are wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionPaperReports));
            this.tabControl1 = new TabControl();
            this.QuestionPaperReport = new TabPage();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.QuePaperReportViewer = new CrystalReportViewer();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.chkTwoColRep = new CheckBox();
            this.label19 = new Label();
            this.cmbPaperSeries = new ComboBox();
            this.label2 = new Label();
            this.cmbExam = new ComboBox();
            this.lblinstitute = new Label();
            this.label1 = new Label();
            this.btnClear = new Button();
            this.btnShowReport = new Button();
            this.cmbInstituteName = new ComboBox();
            this.tabControl1.SuspendLayout();
            this.QuestionPaperReport.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.QuestionPaperReport);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(-1, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1011, 559);
            this.tabControl1.TabIndex = 3;
            // 
            // QuestionPaperReport
            // 
            this.QuestionPaperReport.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.QuestionPaperReport.Controls.Add(this.tableLayoutPanel2);
            this.QuestionPaperReport.Controls.Add(this.tableLayoutPanel1);
            this.QuestionPaperReport.Location = new System.Drawing.Point(4, 25);
            this.QuestionPaperReport.Name = "QuestionPaperReport";
            this.QuestionPaperReport.Padding = new Padding(3);
            this.QuestionPaperReport.Size = new System.Drawing.Size(1003, 530);
            this.QuestionPaperReport.TabIndex = 0;
            this.QuestionPaperReport.Text = "Question Paper Report    ";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.QuePaperReportViewer, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 59);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(991, 468);
            this.tableLayoutPanel2.TabIndex = 14;
            // 
            // QuePaperReportViewer
            // 
            this.QuePaperReportViewer.ActiveViewIndex = -1;
            this.QuePaperReportViewer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.QuePaperReportViewer.AutoScroll = true;
            this.QuePaperReportViewer.BorderStyle = BorderStyle.FixedSingle;
            this.QuePaperReportViewer.Cursor = Cursors.Default;
            this.QuePaperReportViewer.ImeMode = ImeMode.NoControl;
            this.QuePaperReportViewer.Location = new System.Drawing.Point(3, 3);
            this.QuePaperReportViewer.Name = "QuePaperReportViewer";
            this.QuePaperReportViewer.Size = new System.Drawing.Size(985, 462);
            this.QuePaperReportViewer.TabIndex = 7;
            this.QuePaperReportViewer.ToolPanelView = ToolPanelViewType.None;
            this.QuePaperReportViewer.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 41.10032F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(991, 59);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTwoColRep);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cmbPaperSeries);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbExam);
            this.groupBox1.Controls.Add(this.lblinstitute);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnShowReport);
            this.groupBox1.Controls.Add(this.cmbInstituteName);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(984, 50);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SEARCH";
            // 
            // chkTwoColRep
            // 
            this.chkTwoColRep.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTwoColRep.Location = new System.Drawing.Point(646, 8);
            this.chkTwoColRep.Name = "chkTwoColRep";
            this.chkTwoColRep.Size = new System.Drawing.Size(115, 40);
            this.chkTwoColRep.TabIndex = 124;
            this.chkTwoColRep.Text = "Two-Column Report";
            this.chkTwoColRep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkTwoColRep.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(456, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(101, 18);
            this.label19.TabIndex = 123;
            this.label19.Text = "Paper Series :";
            // 
            // cmbPaperSeries
            // 
            this.cmbPaperSeries.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbPaperSeries.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbPaperSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaperSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPaperSeries.FormattingEnabled = true;
            this.cmbPaperSeries.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries.Location = new System.Drawing.Point(560, 15);
            this.cmbPaperSeries.Name = "cmbPaperSeries";
            this.cmbPaperSeries.Size = new System.Drawing.Size(77, 23);
            this.cmbPaperSeries.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(250, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 18);
            this.label2.TabIndex = 115;
            this.label2.Text = "Exam :";
            // 
            // cmbExam
            // 
            this.cmbExam.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbExam.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbExam.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Location = new System.Drawing.Point(307, 16);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(146, 23);
            this.cmbExam.TabIndex = 3;
            // 
            // lblinstitute
            // 
            this.lblinstitute.Enabled = false;
            this.lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute.Location = new System.Drawing.Point(75, 10);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(175, 36);
            this.lblinstitute.TabIndex = 114;
            this.lblinstitute.Text = "institute name";
            this.lblinstitute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblinstitute.UseCompatibleTextRendering = true;
            this.lblinstitute.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Institute :";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(766, 14);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(105, 28);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnShowReport
            // 
            this.btnShowReport.Location = new System.Drawing.Point(874, 14);
            this.btnShowReport.Name = "btnShowReport";
            this.btnShowReport.Size = new System.Drawing.Size(105, 28);
            this.btnShowReport.TabIndex = 6;
            this.btnShowReport.Text = "Show Report";
            this.btnShowReport.UseVisualStyleBackColor = true;
            this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
            // 
            // cmbInstituteName
            // 
            this.cmbInstituteName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbInstituteName.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbInstituteName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInstituteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstituteName.FormattingEnabled = true;
            this.cmbInstituteName.Location = new System.Drawing.Point(78, 16);
            this.cmbInstituteName.Name = "cmbInstituteName";
            this.cmbInstituteName.Size = new System.Drawing.Size(169, 23);
            this.cmbInstituteName.TabIndex = 2;
            this.cmbInstituteName.Visible = false;
            // 
            // QuestionPaperReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QuestionPaperReports";
            this.Text = "Question Paper Report";
            this.Load += new System.EventHandler(this.QuestionPaperReports_Load);
            this.tabControl1.ResumeLayout(false);
            this.QuestionPaperReport.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
