/*
 * The form builds and maintains answer keys: the user picks an institute, exam, section and
 * booklet, and gets a grid with one row per question and one checkbox column per answer option.
 * Each question's ticks are stored in Generate_Exam as a comma-separated string of 1s and 0s.
 * Control moves down the combo boxes. The institute fills the exams. The exam fills the exam
 * details and sections. The section either lists saved booklets (update mode) or builds a fresh
 * grid (create mode). The booklet loads the saved rows and re-checks their CRC. Save inserts or
 * updates rows, and CSV export and the background import move the same grid columns through a
 * file. Every UI handler shares one DbConnection field, refreshed by DbConnecton and closed after
 * each query, while the import worker opens its own connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace CymeVan
{
    public partial class NewExam : Form
    {
        /// <summary>
        /// Supplies the local IP once in the constructor, and records Save, Update, Export and
        /// Import activity after the matching success message has been shown.
        /// </summary>
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Read once at construction. It is written to ErrorDetails, to Created_IP_Last on insert
        /// and to Updated_IP_Last on update. It is also hashed as the last of the 18 CRC parts, so
        /// a row updated from another machine carries that machine's IP in its CRC.
        /// </summary>
        private string ipAddress;
        /// <summary>
        /// Factory for connections, commands, readers and adapters. Every query in the form goes
        /// through it, so the code works with the provider-neutral DbCommand, DbDataReader and
        /// DbDataAdapter types.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Used only when the license check in the load handler fails. Its deactivate button is
        /// clicked programmatically after isProgrammaticClick is set.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// CheckRight(RightsFormName, action) gates the View, Create and Update actions. It is
        /// called again at each action rather than cached, so a change in rights takes effect on
        /// the next click.
        /// </summary>
        private RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// The order matters. InitializeComponent must create the controls before
        /// SetDataGridViewStyle restyles the grid, and the logger must exist before the IP is read
        /// from it.
        /// </summary>
        public NewExam()
        {
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // Fills the shared connection field for the first time. Later methods replace this
            // object through DbConnecton whenever it is found null, closed or broken.
            connection = _dbManager.GetDatabaseConnection();
            SetDataGridViewStyle(dgvGenExam);
            dgvGenExam.CellValueChanged += dgvGenExam_CellValueChanged;
        }
        /// <summary>
        /// Called from the Dispose override and before Application.Exit. The disposed flag turns
        /// every later call into a no-op. The finally block sets the flag even when closing throws,
        /// so a failed close is not attempted again.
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
                    // Failures go to LogError, which calls DbConnecton and may fetch a fresh
                    // connection just to write the error row.
                    string currentMethodName = MethodBase.GetCurrentMethod().Name;
                    int currentLineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, currentMethodName, FormName, currentLineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Overrides the fonts set in InitializeComponent. Headers become 10pt bold and cells 9pt
        /// regular, both centred, with 30-pixel rows and both scroll bars enabled.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = ScrollBars.Both;
        }
        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is the caller and the
        /// number returned is the caller's line. It is 0 when no symbol file with line information
        /// is available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true);
            StackFrame frame = stackTrace.GetFrame(0);
            return frame.GetFileLineNumber();
        }
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        /// <summary>
        /// Writes one ErrorDetails row with severity 16 and state 1 fixed. Any failure while
        /// logging is only written to the console, so LogError never throws back into the catch
        /// block that called it.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // Replaces the shared connection if it is null, closed or broken before the insert
                // runs.
                DbConnecton();
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16); // Example severity
                    AddParameter(command, "@ErrorState", 1); // Example state
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);

                    command.ExecuteNonQuery();
                }
                // Closing here means the next caller's DbConnecton sees a Closed state and fetches
                // a new connection.
                connection.Close();
            }
            catch (Exception dbEx)
            {
                // Handle database logging failure
                Console.WriteLine("Error logging failed: " + dbEx.Message);
            }
        }
        /// <summary>
        /// Keeps an Open or Connecting connection as it is. Any other state, or an
        /// ObjectDisposedException raised while reading State on a disposed object, gets a new
        /// connection. Any other failure shows an error dialog and then offers to exit, and Yes
        /// disposes the form's resources and ends the application.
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
                string msg = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string title = "Database";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, title, btn, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string title2 = "Confirm Exit";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result2 = MessageBox.Show(message, title2, buttons, MessageBoxIcon.Question);
                    if (result2 == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }
        /// <summary>
        /// Shared by every handler on the UI thread. The import worker never touches it and opens
        /// its own connection for each CSV row.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Also assigned to the form's Name in InitializeComponent, and passed as formName to every
        /// LogError call.
        /// </summary>
        private const string FormName = "NewExam";
        private bool disposed = false;
        /// <summary>
        /// Field initializers copy the static Login values when the form is constructed, so a later
        /// login change is not seen. The test for the special user id with OrgId 0 appears in many
        /// queries and selects a branch that is not filtered by organisation.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        /// <summary>
        /// Its CheckLicenseKeyVerified is awaited once, in the load handler.
        /// </summary>
        private LicenseAPI licenseApi = new LicenseAPI();
        /// <summary>
        /// The key passed to CheckRight. RightsSubMenu below only appears in the access-denied
        /// messages.
        /// </summary>
        private string RightsFormName = "Exam - Answer Key";
        private string RightsSubMenu = "Answer Key";
        /// <summary>
        /// Fills the institutes, then shows the combo for the special user or a read-only label for
        /// everyone else. Checking rbU then switches the form into update mode. The license check
        /// runs last, on a pool thread, and shuts the application down if it fails.
        /// </summary>
        private async void NewExam_Load(object sender, EventArgs e)
        {
            txtBooklate.Text = "";
            FillInstitutecmb();
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstitute.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                // A count above 1 means there is at least one real institute besides the
                // placeholder at index 0. rbU is not yet checked here, so the institute change
                // handler loads no exams at this point. That happens once rbU is checked below.
                if (cmbInstitute.Items.Count > 1)
                {
                    cmbInstitute.SelectedIndex = 1;
                    lblinstitute.Text = cmbInstitute.Text.ToString();
                }
                else
                {
                    lblinstitute.Text = "No institute available";
                }

            }
            // Setting Checked raises rbU_CheckedChanged. That handler refills the institutes,
            // clears the screen, shows Import and Export, and switches to the booklet combo, so
            // update is the starting mode.
            rbU.Checked = true;
            // Run license check asynchronously
            await Task.Run(async () =>
            {
                // The await inside Task.Run keeps the UI responsive while the license service
                // answers. On failure the license form deactivates, the user is warned, and the
                // form disposes its connection and exits the application.
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (!isValid)
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show(
                        "License verification failed. The system will now close. Please verify the license key properly before using the system.",
                        "Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    DisposeResources();
                    Application.Exit();
                }
            });
        }
        /// <summary>
        /// Lists only institutes that have at least one live Generate_Exam row, so only institutes
        /// with an answer key appear. The special user sees every organisation. Other users see
        /// only institutes in their OrgId that are linked to their UserMaster row by email.
        /// Elsewhere, index 0 or value 0 is treated as nothing chosen.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();

                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT IM.Inid, IM.Name
                                                    FROM Institute_Master im
                                                    WHERE IM.DeleteStatus = 0
                                                        AND EXISTS(
                                                            SELECT 1
                                                            FROM Generate_Exam ge
                                                            WHERE ge.InstId = IM.Inid
                                                            AND ge.DeleteStatus = 0)
                                                    ORDER BY IM.Name";
                }
                else
                {
                    // The WHERE clause tests UM columns, so an institute with no matching user row
                    // is dropped and the LEFT JOIN acts like an inner join.
                    query = @"SELECT IM.Inid, IM.Name
                                                    FROM Institute_Master im
                                                    LEFT JOIN UserMaster UM
                                                    ON UM.InstituteId = IM.Inid 
                                                    WHERE IM.DeleteStatus = 0 AND UM.DeleteStatus = 0
                                                        AND IM.OrganizationId = @OrgId AND UM.Email = @LogUserId
                                                        AND EXISTS(
                                                            SELECT 1
                                                            FROM Generate_Exam ge
                                                            WHERE ge.InstId = IM.Inid
                                                            AND ge.OrganizationId = @OrgId
                                                            AND ge.DeleteStatus = 0)
                                                    ORDER BY IM.Name";
                }

                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();
                // The placeholder row has Inid 0 and the text --Select--. Inserting it at position
                // 0 keeps it first above the names sorted by the query.
                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // Rebinding the DataSource replaces the whole list. A previous selection is not
                // kept, which is why callers select index 1 again afterwards.
                cmbInstitute.DataSource = dt;
                cmbInstitute.DisplayMember = "Name";
                cmbInstitute.ValueMember = "Inid";
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Empties only the nine read-only detail boxes. The booklet box, grid, combos and
        /// apply-to-all boxes are left as they are; ClearScreen resets those.
        /// </summary>
        private void ClearExamDetails()
        {
            txtNoOfQue.Text = "";
            txtOptPerQue.Text = "";
            txtTotMarks.Text = "";
            txtNegative.Text = "";
            txtNoOfSection.Text = "";
            txtFromQue.Text = "";
            txtToQue.Text = "";
            txtTotQuePSection.Text = "";
            txtTotMarkPerSection.Text = "";
        }
        /// <summary>
        /// Acts only in update mode. It loads the exams of the chosen institute that already have a
        /// live Generate_Exam row, so update mode lists only exams with a saved key. In create mode
        /// this handler leaves the exam list as it is.
        /// </summary>
        private void cmbInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbU.Checked == true)
                {
                    ClearExamDetails();
                    DbConnecton();

                    string query;
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        query = @"SELECT em.Eid, em.ExamName
                                FROM Exam_Master em
                                WHERE em.DeleteStatus = 0 
                                    AND em.InstituteId = @InstId
                                    AND EXISTS (
                                        SELECT 1 
                                        FROM Generate_Exam ge
                                        WHERE ge.ExamId = em.Eid
                                        AND ge.InstId = @InstId
                                        AND ge.DeleteStatus = 0
                                    )";
                    }
                    else
                    {
                        query = @"SELECT em.Eid, em.ExamName
                                FROM Exam_Master em
                                WHERE em.DeleteStatus = 0 
                                    AND em.InstituteId = @InstId
                                    AND em.OrganizationId = @OrgId
                                    AND EXISTS (
                                        SELECT 1 
                                        FROM Generate_Exam ge
                                        WHERE ge.ExamId = em.Eid
                                        AND ge.InstId = @InstId
                                        AND ge.OrganizationId = @OrgId
                                        AND ge.DeleteStatus = 0
                                    )";
                    }

                    DbCommand cmd = _dbManager.CreateCommand(query, connection);
                    // With the placeholder chosen the value is 0, so the query returns nothing and
                    // the exam list holds only its own placeholder.
                    AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(cmd, "@OrgId", OrgId);

                    DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    connection.Close();
                    DataRow dr = dt.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dt.Rows.InsertAt(dr, 0);
                    // Binding the exam list changes its selection, which runs
                    // cmbExam_SelectedIndexChanged and cascades on to the section list.
                    cmbExam.DataSource = dt;
                    cmbExam.DisplayMember = "ExamName";
                    cmbExam.ValueMember = "Eid";
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Reads the exam header into the detail boxes, then fills the section list. Create mode
        /// lists sections that have no live key row for this organisation. Update mode lists
        /// sections that have one. The connection is opened explicitly because a reader and an
        /// adapter run on it in turn, and the finally block closes it.
        /// </summary>
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClearExamDetails();

                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string examQuery = @"
            SELECT NoQuestion, OptionPerQue, Negative, TotalMarks 
            FROM Exam_Master 
            WHERE DeleteStatus = 0 AND Eid = @ExamId";

                using (DbCommand examCmd = _dbManager.CreateCommand(examQuery, connection))
                {
                    AddParameter(examCmd, "@ExamId", cmbExam.SelectedValue);

                    using (DbDataReader examReader = _dbManager.CreateDataReader(examCmd))
                    {
                        // Only the first row is read. Eid is the lookup key, so one row is
                        // expected.
                        if (examReader.HasRows)
                        {
                            examReader.Read();
                            txtNoOfQue.Text = examReader["NoQuestion"].ToString();
                            txtOptPerQue.Text = examReader["OptionPerQue"].ToString();
                            txtTotMarks.Text = examReader["TotalMarks"].ToString();
                            string negativeMarking = examReader["Negative"].ToString();
                            // The Negative column may come back as a bool or an integer. ToString
                            // gives True or 1 for those, so both mean Yes. Anything else,
                            // including an empty value from NULL, means No. The Yes text later
                            // decides whether the Negative Marks column is shown and what is
                            // inserted.
                            if (negativeMarking == "1" || negativeMarking == "True")
                            {
                                txtNegative.Text = "Yes";
                            }
                            else
                            {
                                txtNegative.Text = "No";
                            }
                        }
                    }
                }
                // Create mode: sections that have no key yet for OrgId, so a section cannot be
                // keyed twice in the same organisation.
                if (rbC.Checked == true)
                {
                    string sectionQuery = @"
                    SELECT se.Sid, se.Name 
                    FROM Section_Master se
                    WHERE se.DeleteStatus = 0 
                        AND se.ExamId = @ExamId
                        AND NOT EXISTS (
                            SELECT 1 
                            FROM Generate_Exam ge
                            WHERE ge.SectionId = se.Sid
                            AND ge.ExamId = se.ExamId
                            AND ge.OrganizationId = @OrgId
                            AND ge.DeleteStatus = 0
                        )";

                    using (DbCommand sectionCmd = _dbManager.CreateCommand(sectionQuery, connection))
                    {
                        AddParameter(sectionCmd, "@ExamId", cmbExam.SelectedValue);
                        AddParameter(sectionCmd, "@OrgId", OrgId);

                        using (DbDataAdapter sectionDa = _dbManager.CreateDataAdapter(sectionCmd))
                        {
                            DataTable sectionDt = new DataTable();
                            sectionDa.Fill(sectionDt);
                            // Counted before the placeholder is inserted. Three real sections show
                            // "3" while the combo holds four items.
                            txtNoOfSection.Text = sectionDt.Rows.Count.ToString();
                            DataRow sectionDr = sectionDt.NewRow();
                            sectionDr[0] = 0;
                            sectionDr[1] = "--Select--";
                            sectionDt.Rows.InsertAt(sectionDr, 0);
                            cmbSection.DataSource = sectionDt;
                            cmbSection.DisplayMember = "Name";
                            cmbSection.ValueMember = "Sid";
                        }
                    }
                }
                // Update mode: only sections that already have a key, without the organisation
                // filter for the special user id.
                if (rbU.Checked == true)
                {
                    string sectionQuery;
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        sectionQuery = @"
                    SELECT se.Sid, se.Name 
                    FROM Section_Master se
                    WHERE se.DeleteStatus = 0 
                        AND se.ExamId = @ExamId
                        AND EXISTS (
                            SELECT 1 
                            FROM Generate_Exam ge
                            WHERE ge.SectionId = se.Sid
                            AND ge.ExamId = se.ExamId
                            AND ge.DeleteStatus = 0
                        )";
                    }
                    else
                    {
                        sectionQuery = @"
                    SELECT se.Sid, se.Name 
                    FROM Section_Master se
                    WHERE se.DeleteStatus = 0 
                        AND se.ExamId = @ExamId
                        AND EXISTS (
                            SELECT 1 
                            FROM Generate_Exam ge
                            WHERE ge.SectionId = se.Sid
                            AND ge.ExamId = se.ExamId
                            AND ge.OrganizationId = @OrgId
                            AND ge.DeleteStatus = 0
                        )";
                    }

                    using (DbCommand sectionCmd = _dbManager.CreateCommand(sectionQuery, connection))
                    {
                        AddParameter(sectionCmd, "@ExamId", cmbExam.SelectedValue);
                        AddParameter(sectionCmd, "@OrgId", OrgId);

                        using (DbDataAdapter sectionDa = _dbManager.CreateDataAdapter(sectionCmd))
                        {
                            DataTable sectionDt = new DataTable();
                            sectionDa.Fill(sectionDt);
                            txtNoOfSection.Text = sectionDt.Rows.Count.ToString();
                            DataRow sectionDr = sectionDt.NewRow();
                            sectionDr[0] = 0;
                            sectionDr[1] = "--Select--";
                            sectionDt.Rows.InsertAt(sectionDr, 0);
                            cmbSection.DataSource = sectionDt;
                            cmbSection.DisplayMember = "Name";
                            cmbSection.ValueMember = "Sid";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed whichever path the
                // handler took.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Sums every row's Marks cell and skips null or non-decimal text. Rows holding "2", "2.5"
        /// and "" give 4.5. The result goes into txtTotMarkPerSec_dgv, which InitializeComponent
        /// hides. An empty grid gives 0, and the loop never touches a column when there are no
        /// rows.
        /// </summary>
        private void TotalOfQuetionMarks()
        {
            decimal sum = 0;
            for (int i = 0; i < dgvGenExam.Rows.Count; i++)
            {
                // Ensure the "Marks" column has a value
                if (dgvGenExam.Rows[i].Cells["Marks"].Value != null)
                {
                    decimal marks;

                    // Check if the marks value is a valid decimal
                    if (decimal.TryParse(dgvGenExam.Rows[i].Cells["Marks"].Value.ToString(), out marks))
                    {
                        sum += marks;
                    }
                }
            }
            txtTotMarkPerSec_dgv.Text = sum.ToString();
        }
        /// <summary>
        /// Update mode lists the distinct booklets saved for this institute, exam and section.
        /// Create mode reads the section's question range and marks, then builds a fresh grid with
        /// one row per question, default marks and negative marks, one checkbox per option, and a
        /// select-all column.
        /// </summary>
        private void cmbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                if (rbU.Checked == true)
                {
                    string query;
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        query = @"select DISTINCT Booklate from Generate_Exam
                                      where DeleteStatus=0 and InstId=@InstId 
                                    and ExamId=@Exid
                                    and SectionId=@SectionId";
                    }
                    else
                    {
                        query = @"select DISTINCT Booklate from Generate_Exam
                                      where DeleteStatus=0 and InstId=@InstId and ExamId=@Exid 
                                        and OrganizationId=@OrgId 
                                        and SectionId=@SectionId";
                    }

                    DbCommand cmd = _dbManager.CreateCommand(query, connection);
                    AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(cmd, "@Exid", cmbExam.SelectedValue);
                    AddParameter(cmd, "@OrgId", OrgId);
                    AddParameter(cmd, "@SectionId", cmbSection.SelectedValue);

                    DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    connection.Close();
                    DataRow dr = dt.NewRow();
                    // The table has a single Booklate column, so the placeholder text is also its
                    // value. cmbBooklate_SelectedIndexChanged compares SelectedValue with
                    // --Select-- to skip it.
                    dr[0] = "--Select--";
                    dt.Rows.InsertAt(dr, 0);
                    cmbBooklate.DataSource = dt;
                    cmbBooklate.DisplayMember = "Booklate";
                    cmbBooklate.ValueMember = "Booklate";
                }
                else if (rbC.Checked == true)
                {
                    string question = "select FromQuestion,ToQuestion,TotalQue," +
                        "NegativeMarks,TotalMarksPerSection " +
                        "from Section_Master where DeleteStatus=0 " +
                        "and Sid=@Sid";
                    DbCommand cmd = _dbManager.CreateCommand(question, connection);
                    AddParameter(cmd, "@Sid", cmbSection.SelectedValue);
                    // The reader runs on the shared connection and is closed on both branches
                    // below, before the final Close.
                    DbDataReader reader = _dbManager.CreateDataReader(cmd);
                    if (reader.HasRows)
                    {
                        reader.Read();
                        txtFromQue.Text = reader["FromQuestion"].ToString();
                        txtToQue.Text = reader["ToQuestion"].ToString();
                        txtTotQuePSection.Text = reader["TotalQue"].ToString();
                        txtTotMarkPerSection.Text = reader["TotalMarksPerSection"].ToString();
                        string negativeMarking = reader["NegativeMarks"].ToString();
                        // TotalMarksPerSection and TotalQue must hold whole-number text here.
                        // Other text throws, and the catch below logs it. A TotalQue of 0 makes
                        // the decimal division below throw DivideByZeroException.
                        decimal sections = Convert.ToInt32(reader["TotalMarksPerSection"].ToString());
                        decimal questions = Convert.ToInt32(reader["TotalQue"].ToString());
                        // Default marks per question. 100 over 40 gives 2.5. 10 over 3 gives a
                        // long decimal of repeated 3s, and three such rows add up to 9.999…
                        // instead of 10 in the total.
                        decimal Per_Question_Mark = sections / questions;
                        // Clear the DataGridView
                        dgvGenExam.DataSource = null;
                        dgvGenExam.Columns.Clear();
                        // Get question range
                        int fromQue = Convert.ToInt32(txtFromQue.Text);
                        int toQue = Convert.ToInt32(txtToQue.Text);

                        // Create DataTable for DataGridView
                        DataTable dt = new DataTable();
                        // The columns are untyped, so each cell holds text. These exact names are
                        // also the CSV headers that export writes and import requires.
                        dt.Columns.Add("Sr. No.");
                        dt.Columns.Add("Question No.");
                        dt.Columns.Add("Marks");
                        dt.Columns.Add("Negative Marks");

                        int srNo = 1;
                        // With negative marking, each row takes the section's NegativeMarks text.
                        // Otherwise the cell is empty and the column is hidden further down.
                        if (txtNegative.Text == "Yes")
                        {
                            // Populate rows
                            for (int i = fromQue; i <= toQue; i++)
                            {
                                // FromQuestion 21 and ToQuestion 25 give five rows, with Sr. No. 1
                                // to 5 and Question No. 21 to 25.
                                dt.Rows.Add(srNo, i, Per_Question_Mark, negativeMarking);
                                srNo++;
                            }
                        }
                        else
                        {
                            // Populate rows
                            for (int i = fromQue; i <= toQue; i++)
                            {
                                dt.Rows.Add(srNo, i, Per_Question_Mark, "");
                                srNo++;
                            }
                        }
                        dgvGenExam.DataSource = dt;

                        // Make Sr. No. and Question No. columns read-only
                        dgvGenExam.Columns["Sr. No."].ReadOnly = true;
                        dgvGenExam.Columns["Question No."].ReadOnly = true;

                        if (txtNegative.Text == "Yes")
                        {
                            dgvGenExam.Columns["Negative Marks"].Visible = true;
                        }
                        else
                        {
                            dgvGenExam.Columns["Negative Marks"].Visible = false;
                        }
                        // Add checkbox columns for each answer option
                        int Total_Option = Convert.ToInt32(txtOptPerQue.Text);
                        for (int i = 1; i <= Total_Option; i++)
                        {
                            DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
                            chkCol.ValueType = typeof(bool);
                            chkCol.Name = "Chk" + i.ToString();
                            chkCol.HeaderText = "Answer Option " + i.ToString();
                            dgvGenExam.Columns.Add(chkCol);
                        }
                        // Added after the option columns, so it is the last grid column and export
                        // writes "Select All Option" last on each line.
                        DataGridViewCheckBoxColumn selectAll = new DataGridViewCheckBoxColumn();
                        selectAll.ValueType = typeof(bool);
                        selectAll.Name = "selectAll";
                        selectAll.HeaderText = "Select All Option";
                        dgvGenExam.Columns.Add(selectAll);
                        // Set row alignment to MiddleCenter
                        dgvGenExam.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        dgvGenExam.AutoResizeColumns();
                        // Auto resize columns to fit content
                        dgvGenExam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        // Call this method after populating the DataGridView
                        TotalOfQuetionMarks();
                        // Set the focus to txtAplyMarksAll
                        txtAplyMarksAll.Focus();
                        reader.Close();
                    }
                    else
                    {
                        // Clear the DataGridView
                        dgvGenExam.DataSource = null;
                        dgvGenExam.Columns.Clear();
                        reader.Close();
                    }
                }
                // Reached on every path that did not throw, so the connection is closed after both
                // modes.
                connection.Close();
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Empty. InitializeComponent subscribes it, so removing it means removing that
        /// subscription too. The same applies to the other empty handlers below.
        /// </summary>
        private void dgvGenExam_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// Checks the right for the current mode before reacting. A select-all click then copies
        /// its state to every Chk cell in the row and colours them. Finally the clicked cell is
        /// coloured from its own state. EditedFormattedValue is read because the checkbox value is
        /// not yet committed when this event fires.
        /// </summary>
        private void dgvGenExam_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Check if user has permission based on the selected mode
                if (rbC.Checked == true)
                {
                    // For Create mode, check CREATE permission
                    bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");
                    if (!hasCreateRight)
                    {
                        MessageBox.Show(
                            "You do not have permission to create new entries in the " + RightsSubMenu + " module.",
                            "Access Denied",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (rbU.Checked == true)
                {
                    // For Update mode, check UPDATE permission
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasUpdateRight)
                    {
                        MessageBox.Show(
                            "You do not have permission to update existing entries in the " + RightsSubMenu + " module.",
                            "Access Denied",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Handle the "selectAll" checkbox
                if (dgvGenExam.Columns[e.ColumnIndex].Name == "selectAll")
                {
                    int Total_Option = Convert.ToInt32(txtOptPerQue.Text);
                    for (int i = 1; i <= Total_Option; i++)
                    {
                        // The select-all state is read again on each pass, but it does not change
                        // inside the loop. With 4 options, ticking it sets Chk1 to Chk4 to true
                        // and turns them light green.
                        bool isChecked = (bool)dgvGenExam.Rows[e.RowIndex].Cells["selectAll"].EditedFormattedValue;
                        if (isChecked)
                        {
                            dgvGenExam.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Value = true;
                            dgvGenExam.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Style.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            dgvGenExam.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Value = false;
                            dgvGenExam.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Style.BackColor = Color.White;
                        }
                    }
                }

                // Highlight the clicked cell's background if its checkbox is checked
                bool hasChecked = (bool)dgvGenExam.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                // Light green marks a ticked option and white an unticked one. The same colours
                // are used when a booklet is loaded.
                if (hasChecked == true)
                {
                    dgvGenExam.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGreen; // Change to the desired color
                }
                else
                {
                    dgvGenExam.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.White; // Change to the desired color
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Puts text cells straight into edit mode when entered. BeginEdit(true) selects the whole
        /// text so typing replaces it. Checkbox cells are not DataGridViewTextBoxColumn, so they
        /// keep the normal click behaviour.
        /// </summary>
        private void dgvGenExam_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                bool validClick = (e.RowIndex != -1 && e.ColumnIndex != -1); //make sure the clicked row/column is valid.
                var datagridview = sender as DataGridView;
                // Check to make sure the cell clicked is a text box cell
                if (datagridview.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn && validClick)
                {
                    dgvGenExam.BeginEdit(true);
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Allows digits, control keys such as Backspace, and at most one decimal point in the
        /// grid's editing text box. Typing "." after "2." is rejected. A minus sign is rejected, so
        /// negative values cannot be typed.
        /// </summary>
        private void Column1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// The grid reuses one editing TextBox. Removing the handler before adding it keeps a cell
        /// from gaining another subscription each time it is edited. The condition compares a value
        /// with itself and so always holds, so every text-box column gets the filter.
        /// </summary>
        private void dgvGenExam_EditingControlShowing(object sender,DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Column1_KeyPress);
                if (dgvGenExam.CurrentCell.ColumnIndex == dgvGenExam.CurrentCell.ColumnIndex)
                {
                    TextBox tb = e.Control as TextBox;
                    if (tb != null)
                    {
                        tb.KeyPress += new KeyPressEventHandler(Column1_KeyPress);
                    }
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// A change in an option cell recomputes that row's select-all state. Every change
        /// recomputes the total. CheckSelectAll writes the selectAll cell, which raises this
        /// handler again, but that name does not start with Chk, so there is no loop.
        /// </summary>
        private void dgvGenExam_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string columnName = dgvGenExam.Columns[e.ColumnIndex].Name;
                    if (columnName.StartsWith("Chk"))
                    {
                        CheckSelectAll(e.RowIndex);
                    }
                }
                TotalOfQuetionMarks();
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Resets every input and the grid, sets the three combos back to the placeholder value 0
        /// (which runs their handlers with nothing chosen), and refills the institutes. The first
        /// real institute is picked again only when the user id is not the special one and OrgId is
        /// not 0, a narrower test than the load handler uses.
        /// </summary>
        private void ClearScreen()
        {
            try
            {
                txtNoOfQue.Text = "";
                txtOptPerQue.Text = "";
                txtTotMarks.Text = "";
                txtNegative.Text = "";
                txtNoOfSection.Text = "";
                txtFromQue.Text = "";
                txtToQue.Text = "";
                txtTotQuePSection.Text = "";
                txtTotMarkPerSection.Text = "";
                txtBooklate.Text = "";
                txtTotMarkPerSec_dgv.Text = "";
                txtAplyMarksAll.Text = "";
                txtApluNegMark.Text = "";
                dgvGenExam.DataSource = null;
                dgvGenExam.Columns.Clear();
                cmbExam.SelectedValue = 0;
                cmbSection.SelectedValue = 0;
                cmbInstitute.SelectedValue = 0;
                FillInstitutecmb();
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    if (cmbInstitute.Items.Count > 1)
                    {
                        cmbInstitute.SelectedIndex = 1;
                        lblinstitute.Text= cmbInstitute.Text.ToString();
                    }
                    else
                    {
                        lblinstitute.Text = "No institute available";
                    }
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Returns "Create" when no live Generate_Exam row matches the institute, exam, section and
        /// booklet text (and OrgId for ordinary users), and "Update" when any row matches. It
        /// returns "Error" when the query throws, and both save paths treat that as blocking. In
        /// update mode the booklet text comes from the loaded booklet.
        /// </summary>
        private string CheckRecordExist()
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // Only the row count is used, so any non-empty result means the key exists.
                    query = @"select * from Generate_Exam
                                 where  InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
                                 and Booklate=@Booklate and DeleteStatus=0";
                }
                else
                {
                    query = @"select * from Generate_Exam
                                 where  InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
                                 and Booklate=@Booklate and OrganizationId=@OrgId and DeleteStatus=0";
                }
                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmd, "@SectionID", cmbSection.SelectedValue);
                AddParameter(cmd, "@Booklate", txtBooklate.Text);
                AddParameter(cmd, "@OrgId", OrgId);

                DbDataAdapter da = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                connection.Close();
                if (dt.Rows.Count == 0)
                {
                    return "Create";
                }
                else
                {
                    return "Update";
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
                return "Error";
            }
        }
        /// <summary>
        /// Checks that the grid has rows and that a mode is chosen, then looks up the institute's
        /// OrganizationId. Create needs booklet text, the Create right and no existing key, and
        /// inserts one row per grid row. Update needs the Update right, an existing key and a tick
        /// in every row, and rewrites each row's Answer, audit fields and CRC.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation: Check if there are rows in dgvGenExam
                if (dgvGenExam.Rows.Count == 0)
                {
                    string msg = "Please select  exam & section details.";
                    string title = "Exam & Section";
                    MessageBoxButtons btn = MessageBoxButtons.OK;
                    MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                    return;
                }
                // Get current timestamp
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Validate task selection
                string task = "";
                if (rbC.Checked == true)
                {
                    task = rbC.Text;
                }
                else if (rbU.Checked == true)
                {
                    task = rbU.Text;
                }
                else
                {
                    string msg = "Please select the task.";
                    string title = "Select Task";
                    MessageBoxButtons btn = MessageBoxButtons.OK;
                    MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                    return;
                }

                // Get database connection
                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // Organisation rows are stamped with the institute's organisation, not the user's
                // OrgId. That lets the special user with OrgId 0 save under the right
                // organisation.
                int instId = Convert.ToInt32(cmbInstitute.SelectedValue);

                // Query to fetch OrganizationId based on InstId
                string query = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@Inid", instId);

                // Execute query and get the result
                object orgQueryresult = command.ExecuteScalar();
                // If no institute row matches, ExecuteScalar returns null and orgId becomes 0.
                int orgId = orgQueryresult != null ? Convert.ToInt32(orgQueryresult) : 0;

                // ConnectionState.Closed is 0, so this closes the connection in any other state
                // before the per-row work, which reopens it through DbConnecton.
                if(connection.State != 0) { connection.Close(); }

                if (task == "Create")
                {
                    // The booklet text is part of the row key, so create mode cannot go on without
                    // it.
                    if(txtBooklate.Text == "")
                    {
                        string msg = "Please add booklet for your particular section.";
                        string title = "Booklet Requirement";
                        MessageBoxButtons btn = MessageBoxButtons.OK;
                        MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                        return;
                    }
                    bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");
                    if (!hasCreateRight)
                    {
                        MessageBox.Show(
                            "You do not have permission to create new entries in the " + RightsSubMenu + " module.",
                            "Access Denied",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    string v = CheckRecordExist();
                    // "Update" means rows already exist for this booklet, and "Error" means the
                    // check itself failed. Both stop the insert.
                    if (v == "Update" || v == "Error")
                    {
                        string msg = "This record is already exist.";
                        string title = "Already Exist";
                        MessageBoxButtons btn = MessageBoxButtons.OK;
                        MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // Insert new records
                        for (int p = 0; p < dgvGenExam.Rows.Count; p++)
                        {
                            string selectedOptions_ins = "";
                            for (int q = 1; q <= Convert.ToInt32(txtOptPerQue.Text); q++)
                            {
                                // Convert.ToBoolean(null) returns false, so a checkbox that was
                                // never touched counts as unticked.
                                bool isChecked = Convert.ToBoolean(dgvGenExam.Rows[p].Cells["Chk" + q.ToString()].Value);
                                if (q == Convert.ToInt32(txtOptPerQue.Text))
                                {
                                    selectedOptions_ins += Convert.ToInt32(isChecked).ToString();
                                }
                                else
                                {
                                    selectedOptions_ins += Convert.ToInt32(isChecked).ToString() + ",";
                                }
                            }

                            // The previous row closed the connection, so DbConnecton sees Closed
                            // and fetches another one for this row.
                            DbConnecton();
                            // Prepare SQL insert query
                            string insertQuery = "insert into Generate_Exam(Sr_No,QueNo,Marks,NegativeMarks,Answer,OptionPerQue," +
                                "InstId,ExamId,SectionId," +
                                "Booklate,Createdby,CreatedDate,OrganizationId,Created_IP_Last)" +
                                 " VALUES(@Srno,@QueNo,@Mark,@NegMark,@Ans,@OPQue,@InstId," +
                                "@ExId,@SectionID,@Booklate," +
                                "@Cby,@Created,@OrgId,@Created_IP_Last)";

                            // Prepare and execute SQL command
                            DbCommand command_ins = _dbManager.CreateCommand(insertQuery, connection);
                            AddParameter(command_ins, "@Srno", dgvGenExam.Rows[p].Cells["Sr. No."].Value.ToString());
                            AddParameter(command_ins, "@QueNo", dgvGenExam.Rows[p].Cells["Question No."].Value.ToString());
                            AddParameter(command_ins, "@Mark", dgvGenExam.Rows[p].Cells["Marks"].Value.ToString());
                            if (txtNegative.Text == "Yes")
                            {
                                AddParameter(command_ins, "@NegMark", dgvGenExam.Rows[p].Cells["Negative Marks"].Value.ToString());
                            }
                            else
                            {
                                // Without negative marking, 0 is stored even though the grid's
                                // Negative Marks cells are empty and hidden.
                                AddParameter(command_ins, "@NegMark", 0);
                            }
                            AddParameter(command_ins, "@Ans", selectedOptions_ins);
                            AddParameter(command_ins, "@OPQue", txtOptPerQue.Text);
                            AddParameter(command_ins, "@InstId", cmbInstitute.SelectedValue);
                            AddParameter(command_ins, "@ExId", cmbExam.SelectedValue);
                            AddParameter(command_ins, "@SectionID", cmbSection.SelectedValue);
                            AddParameter(command_ins, "@Booklate", txtBooklate.Text);
                            // The insert column list has no CRC column. FillIsVerified skips rows
                            // whose CRC is empty.
                            AddParameter(command_ins, "@Cby", LogUserId);
                            AddParameter(command_ins, "@Created", timestamp);
                            AddParameter(command_ins, "@OrgId", orgId);
                            AddParameter(command_ins, "@Created_IP_Last", ipAddress);
                            command_ins.ExecuteNonQuery();
                            connection.Close();
                        }
                        string msgSaved = "The Exam Answer Key Generated Successfully.";
                        string titleSaved = "Answer Key Generated";
                        MessageBoxButtons btnSaved = MessageBoxButtons.OK;
                        DialogResult resultSaved = MessageBox.Show(msgSaved, titleSaved, btnSaved, MessageBoxIcon.Information);
                        if (resultSaved == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Save", "Generate Answer Key", LogUserId);
                        }
                        // Resets the form so the same booklet cannot be submitted twice by a
                        // second click.
                        ClearScreen();
                    }
                }
                else if (task == "Update")
                {
                    // Update existing records
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!hasUpdateRight)
                    {
                        MessageBox.Show(
                            "You do not have permission to update existing entries in the " + RightsSubMenu + " module.",
                            "Access Denied",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    string v = CheckRecordExist();
                    if (v == "Create" || v == "Error")
                    {
                        string msg = "This record does not exist.";
                        string title = "Not Exist";
                        MessageBoxButtons btn = MessageBoxButtons.OK;
                        MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        // Collects the question numbers with no tick. Questions 3 and 7 unticked
                        // give the message "… question(s) 3, 7", and nothing is written.
                        List<int> rowsWithoutOptions = new List<int>();
                        for (int p = 0; p < dgvGenExam.Rows.Count; p++)
                        {
                            bool anyOptionChecked = false;
                            for (int q = 1; q <= Convert.ToInt32(txtOptPerQue.Text); q++)
                            {
                                bool isChecked = Convert.ToBoolean(dgvGenExam.Rows[p].Cells["Chk" + q.ToString()].Value);
                                if (isChecked)
                                {
                                    anyOptionChecked = true;
                                    break;
                                }
                            }
                            if (!anyOptionChecked)
                            {
                                int questionNo = Convert.ToInt32(dgvGenExam.Rows[p].Cells["Question No."].Value);
                                rowsWithoutOptions.Add(questionNo);
                            }
                        }

                        if (rowsWithoutOptions.Count > 0)
                        {
                            string message = "Please select at least one option for the following question(s) " + string.Join(", ", rowsWithoutOptions);
                            MessageBox.Show(message, "Selection of Option Answer Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Each row runs its own command with no transaction, so rows updated
                        // before a failure stay updated. This inner catch only shows the error,
                        // while the outer one logs it.
                        try
                        {
                            // Update existing records
                            foreach (DataGridViewRow row in dgvGenExam.Rows)
                            {
                                // Collect selected options
                                string selectedOptions2_upd = "";
                                // With 4 options and options 1 and 3 ticked, this builds
                                // "1,0,1,0".
                                for (int i = 1; i <= Convert.ToInt32(txtOptPerQue.Text); i++)
                                {
                                    bool isChecked = Convert.ToBoolean(row.Cells["Chk" + i.ToString()].Value);
                                    selectedOptions2_upd += Convert.ToInt32(isChecked).ToString() + (i < Convert.ToInt32(txtOptPerQue.Text) ? "," : "");
                                }

                                DbConnecton();
                                // Determine original CreatedDate and CreatedBy
                                string orgCreatedDate = null;
                                string orgCreatedBy = null;
                                string orgCreateIPLast = null;
                                string orgBlock = null;
                                string OrgMark = null;
                                string OrgNegativeMark = null;
                                string OrgOptPQue = null;

                                // Reads the stored row's creation fields and marks. The CRC hashes
                                // these stored values, not the grid's values. The filter uses
                                // orgId from the institute lookup.
                                string checkOrgCreatedQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last,Block,Marks,NegativeMarks,OptionPerQue 
                                          FROM Generate_Exam 
                                          WHERE Sr_No = @Srno AND QueNo = @QueNo AND InstId = @InstId 
                                                AND ExamId = @ExId AND SectionId = @SectionID AND Booklate = @Booklate 
                                                AND OrganizationId = @OrgId AND DeleteStatus = 0";

                                using (DbCommand checkCmd = _dbManager.CreateCommand(checkOrgCreatedQuery, connection))
                                {
                                    AddParameter(checkCmd, "@Srno", row.Cells["Sr. No."].Value);
                                    AddParameter(checkCmd, "@QueNo", row.Cells["Question No."].Value);
                                    AddParameter(checkCmd, "@InstId", cmbInstitute.SelectedValue);
                                    AddParameter(checkCmd, "@ExId", cmbExam.SelectedValue);
                                    AddParameter(checkCmd, "@SectionID", cmbSection.SelectedValue);
                                    AddParameter(checkCmd, "@Booklate", txtBooklate.Text);
                                    AddParameter(checkCmd, "@OrgId", orgId);

                                    using (DbDataReader orgCreatedReader = _dbManager.CreateDataReader(checkCmd))
                                    {
                                        if (orgCreatedReader.Read())
                                        {
                                            // A NULL text field becomes an empty string. A NULL
                                            // number becomes "0", and other numbers become text by
                                            // way of decimal.
                                            orgCreatedBy = !orgCreatedReader.IsDBNull(0) ? orgCreatedReader.GetString(0) : string.Empty;
                                            orgCreatedDate = !orgCreatedReader.IsDBNull(1) ? orgCreatedReader.GetString(1) : string.Empty;
                                            orgCreateIPLast = !orgCreatedReader.IsDBNull(2) ? orgCreatedReader.GetString(2) : string.Empty;
                                            orgBlock = !orgCreatedReader.IsDBNull(3) ? orgCreatedReader.GetString(3) : string.Empty;
                                            OrgMark = !orgCreatedReader.IsDBNull(4) ? Convert.ToDecimal(orgCreatedReader.GetValue(4)).ToString() : "0";
                                            OrgNegativeMark = !orgCreatedReader.IsDBNull(5) ? Convert.ToDecimal(orgCreatedReader.GetValue(5)).ToString() : "0";
                                            OrgOptPQue = !orgCreatedReader.IsDBNull(6) ? Convert.ToDecimal(orgCreatedReader.GetValue(6)).ToString() : "0";
                                        }
                                    }
                                }

                                string sec = row.Cells["Sr. No."].Value.ToString();
                                string que = row.Cells["Question No."].Value.ToString();
                                string examId = cmbExam.SelectedValue.ToString();
                                string sectionId = cmbSection.SelectedValue.ToString();
                                string booklate = txtBooklate.Text;
                                string instituteId = cmbInstitute.SelectedValue.ToString();
                                string organizationId = orgId.ToString();
                                string createdBy = LogUserId;
                                string createdDateTime = timestamp;

                                // Calculate CRC values for the fields
                                string temp_crc_sec = CrcUtility.CalculateCRC(sec);
                                string temp_crc_que = CrcUtility.CalculateCRC(que);
                                string temp_crc_mark = CrcUtility.CalculateCRC(OrgMark);
                                string temp_crc_negMark = CrcUtility.CalculateCRC(OrgNegativeMark);
                                string temp_crc_opt = CrcUtility.CalculateCRC(OrgOptPQue);
                                string temp_crc_ans = CrcUtility.CalculateCRC(selectedOptions2_upd);
                                string temp_crc_examId = CrcUtility.CalculateCRC(examId);
                                string temp_crc_sectionId = CrcUtility.CalculateCRC(sectionId);
                                string temp_crc_booklate = CrcUtility.CalculateCRC(booklate);
                                string temp_crc_block = CrcUtility.CalculateCRC(orgBlock);
                                string temp_crc_instId = CrcUtility.CalculateCRC(instituteId);
                                string temp_crc_orgId = CrcUtility.CalculateCRC(organizationId);
                                string temp_crc_orgCby = CrcUtility.CalculateCRC(orgCreatedBy);
                                string temp_crc_orgCdatetime = CrcUtility.CalculateCRC(orgCreatedDate);
                                string temp_crc_orgCip = CrcUtility.CalculateCRC(orgCreateIPLast);
                                string temp_crc_Cby = CrcUtility.CalculateCRC(createdBy);
                                string temp_crc_Cdatetime = CrcUtility.CalculateCRC(createdDateTime);
                                string temp_crc_UpdatedIP = CrcUtility.CalculateCRC(ipAddress);

                                // Combine all CRC values
                                string combinedCRC = string.Join(",",
                                    temp_crc_sec, temp_crc_que, temp_crc_mark, temp_crc_negMark, temp_crc_opt, temp_crc_ans,
                                    temp_crc_examId, temp_crc_sectionId, temp_crc_booklate, temp_crc_block,
                                    temp_crc_instId, temp_crc_orgId, temp_crc_orgCby, temp_crc_orgCdatetime, temp_crc_orgCip,
                                    temp_crc_Cby, temp_crc_Cdatetime, temp_crc_UpdatedIP);

                                // Prepare SQL update query
                                string updateQuery = @"UPDATE Generate_Exam 
                                            SET Answer = @Ans, OptionPerQue = @OptionPerQue,
                                                UpdatedBy = @Uby, UpdatedDate = @Updated,Updated_IP_Last = @Updated_IP_Last,CRC = @CRC
                                            WHERE Sr_No = @Srno AND QueNo = @QueNo AND InstId = @InstId 
                                                AND ExamId = @ExId AND SectionId = @SectionID AND Booklate = @Booklate 
                                                AND OrganizationId = @OrgId AND DeleteStatus = 0";

                                using (DbCommand updateCmd = _dbManager.CreateCommand(updateQuery, connection))
                                {
                                    AddParameter(updateCmd, "@Srno", row.Cells["Sr. No."].Value);
                                    AddParameter(updateCmd, "@QueNo", row.Cells["Question No."].Value);
                                    AddParameter(updateCmd, "@Ans", selectedOptions2_upd);
                                    // In update mode, txtOptPerQue holds the exam's option count,
                                    // read in the booklet summary.
                                    AddParameter(updateCmd, "@OptionPerQue", txtOptPerQue.Text);
                                    AddParameter(updateCmd, "@InstId", cmbInstitute.SelectedValue);
                                    AddParameter(updateCmd, "@ExId", cmbExam.SelectedValue);
                                    AddParameter(updateCmd, "@SectionID", cmbSection.SelectedValue);
                                    AddParameter(updateCmd, "@Booklate", txtBooklate.Text);
                                    AddParameter(updateCmd, "@Uby", LogUserId);
                                    AddParameter(updateCmd, "@Updated", timestamp);
                                    AddParameter(updateCmd, "@Updated_IP_Last", ipAddress);
                                    AddParameter(updateCmd, "@OrgId", orgId);
                                    AddParameter(updateCmd, "@CRC", combinedCRC);

                                    updateCmd.ExecuteNonQuery();
                                    connection.Close();
                                }
                            }
                            DialogResult result = MessageBox.Show(
                                                        "The Exam Answer Key Updated Successfully.",
                                                        "Answer Key Updated",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information
                                                    );
                            if (result == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Update", "Generate Answer Key", LogUserId);
                            }
                            // After the success message the form is reset, so the update cannot be
                            // resubmitted unchanged.
                            ClearScreen();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// The same filter as Column1_KeyPress, for the apply-to-all MetroTextBox: digits, control
        /// keys and one decimal point. The sender is the MetroTextBox itself, so it is cast to that
        /// type.
        /// </summary>
        private void txtAplyMarksAll_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && (((MetroTextBox)sender).Text.IndexOf('.') > -1))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Writes the box text into every row's Marks. Each write raises CellValueChanged, which
        /// recomputes the total, so "2" on three rows gives 6. Empty text clears the marks, and
        /// those count as 0. InitializeComponent creates this box hidden.
        /// </summary>
        private void txtAplyMarksAll_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Loop through the rows of the DataGridView
                for (int i = 0; i < dgvGenExam.Rows.Count; i++)
                {
                    // Set the value of the "Marks" column in the current row to txtAplyMarksAll.Text
                    dgvGenExam.Rows[i].Cells["Marks"].Value = txtAplyMarksAll.Text;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// The same digit and single-decimal-point filter for the negative-marks apply-to-all box.
        /// </summary>
        private void txtApluNegMark_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && (((MetroTextBox)sender).Text.IndexOf('.') > -1))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }

        /// <summary>
        /// Copies the box text into every row's Negative Marks cell. Whenever the grid has rows,
        /// that column exists, visible or not, so the lookup by name does not fail.
        /// </summary>
        private void txtApluNegMark_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Loop through the rows of the DataGridView
                for (int i = 0; i < dgvGenExam.Rows.Count; i++)
                {
                    // Set the value of the "Negative Marks" column in the current row to txtApluNegMark.Text
                    dgvGenExam.Rows[i].Cells["Negative Marks"].Value = txtApluNegMark.Text;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        private void txtTotMarkPerSec_dgv_TextChanged(object sender, EventArgs e)
        {
        }
        private void gbExDt_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only checks the View right and shows the access-denied message. When the right is
        /// present it does nothing more.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewRight)
                {
                    MessageBox.Show(
                        "You do not have permission to view data in the " + RightsSubMenu + " module.",
                        "Access Denied",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// The button labelled Clear only resets the screen; the form stays open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            ClearScreen();
        }
        /// <summary>
        /// CheckedChanged fires on both check and uncheck. Either way the update-only controls are
        /// hidden, the screen is cleared, and the booklet controls are switched by
        /// VisibleOnOffBooklate.
        /// </summary>
        private void rbC_CheckedChanged(object sender, EventArgs e)
        {
            // Hide the Export and Import buttons
            btnExport.Visible = false;
            btnImport.Visible = false;
            label18.Visible = false;
            btnNotVerifiedAnsKey.Visible = false;
            lblNotVerifiedAnsKeyCount.Visible = false;
            ClearScreen();
            VisibleOnOffBooklate();
        }
        /// <summary>
        /// In create mode the booklet is typed into the enabled text box, marked required by the
        /// red star. In update mode it is chosen from the combo, and the disabled box shows the
        /// loaded value. With neither mode checked, the create layout is used.
        /// </summary>
        private void VisibleOnOffBooklate()
        {
            try
            {
                if (rbC.Checked == true)
                {
                    lblBooklate.Visible = false;
                    cmbBooklate.Visible = false;
                    txtBooklate.Enabled = true;
                    label37.Visible = true;
                }
                else if (rbU.Checked == true)
                {
                    lblBooklate.Visible = true;
                    cmbBooklate.Visible = true;
                    txtBooklate.Enabled = false;
                    label37.Visible = false;
                }
                else
                {
                    lblBooklate.Visible = false;
                    cmbBooklate.Visible = false;
                    txtBooklate.Enabled = true;
                    label37.Visible = true;
                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Shows Import and Export, refills the institutes, and for ordinary users with a non-zero
        /// OrgId picks the first real institute and copies its name to the label. ClearScreen then
        /// repeats that reset before the booklet controls are switched.
        /// </summary>
        private void rbU_CheckedChanged(object sender, EventArgs e)
        {
            btnImport.Visible = true;
            btnExport.Visible = true;
            FillInstitutecmb();
            if (LogUserId != "Obvitra" && OrgId != 0)
            {
                if (cmbInstitute.Items.Count > 1)
                {
                    cmbInstitute.SelectedIndex = 1;

                }
                lblinstitute.Text = cmbInstitute.Text.ToString();
            }
            ClearScreen();
            VisibleOnOffBooklate();
        }
        /// <summary>
        /// Checks the View right before anything else, then ignores the placeholder. It loads the
        /// booklet summary into the boxes and builds a read-only grid of the saved rows with a
        /// hidden IsVerified column. Unverified rows are coloured red and counted. The option
        /// checkboxes are added and ticked from each row's Answer, and finally the total is
        /// refreshed.
        /// </summary>
        private void cmbBooklate_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Check if the user has View permission for Answer Key
            bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasViewRight)
            {
                MessageBox.Show(
                    "You do not have permission to view data in the " + RightsSubMenu + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if(cmbBooklate.SelectedValue.ToString() != "--Select--")
                {
                DbConnecton();

                // One summary row per booklet. Questions 21 to 25 worth 2 each give FromQue 21,
                // ToQue 25, TotQue 5 and TotMark 10. The option count comes from Exam_Master
                // through the join.
                string totMark = @"select DISTINCT EM.OptionPerQue,GE.Booklate,min(GE.QueNo) [FromQue],max(GE.QueNo) [ToQue],
                                                count(GE.ID) [TotQue],sum(GE.Marks) [TotMark] 
												from Generate_Exam GE
												LEFT JOIN Exam_Master EM ON EM.Eid = GE.ExamId
                                               where  GE.DeleteStatus=0 
											   and GE.InstId=@InstID 
											   and GE.ExamId=@ExId
                                               and GE.SectionId=@SectionId 
											   and GE.Booklate=@Bl 
											   GROUP BY EM.OptionPerQue,GE.Booklate";
                DbCommand cmd = _dbManager.CreateCommand(totMark, connection);
                AddParameter(cmd, "@InstID", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmd, "@SectionId", cmbSection.SelectedValue);
                AddParameter(cmd, "@Bl", cmbBooklate.SelectedValue);
                DbDataReader dr = _dbManager.CreateDataReader(cmd);
                if (dr.HasRows)
                {
                    dr.Read();
                    txtOptPerQue.Text = dr["OptionPerQue"].ToString();
                    txtBooklate.Text = dr["Booklate"].ToString();
                    txtFromQue.Text = dr["FromQue"].ToString();
                    txtToQue.Text = dr["ToQue"].ToString();
                    txtTotQuePSection.Text = dr["TotQue"].ToString();
                    txtTotMarkPerSection.Text = dr["TotMark"].ToString();
                    dr.Close();
                }
                // Clear the DataGridView
                dgvGenExam.DataSource = null;
                dgvGenExam.Columns.Clear();
                // ID is read so that FillIsVerified can match each row to its CRC row. Answer is
                // read to tick the checkboxes.
                string question = @"select ID,Sr_No,QueNo,Marks,NegativeMarks,Answer,
                                                    OptionPerQue
                                                    from Generate_Exam 
                                                      where  DeleteStatus=0 and InstId=@InstID and 
                                                    ExamId=@ExId and SectionId=@SectionId and Booklate=@Bl";
                DbCommand cmdQue = _dbManager.CreateCommand(question, connection);
                AddParameter(cmdQue, "@InstID", cmbInstitute.SelectedValue);
                AddParameter(cmdQue, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmdQue, "@SectionId", cmbSection.SelectedValue);
                AddParameter(cmdQue, "@Bl", cmbBooklate.SelectedValue);
                DbDataAdapter da = _dbManager.CreateDataAdapter(cmdQue);
                DataTable dt = new DataTable();
                da.Fill(dt);

                // Create DataTable for DataGridView
                DataTable dtt = new DataTable();
                dtt.Columns.Add("Sr. No.");
                dtt.Columns.Add("Question No.");
                dtt.Columns.Add("Marks");
                dtt.Columns.Add("Negative Marks");
                dtt.Columns.Add("IsVerified");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string srNo = dt.Rows[i]["Sr_No"].ToString();
                    string queNo = dt.Rows[i]["QueNo"].ToString();
                    string marks = dt.Rows[i]["Marks"].ToString();
                    string negativeMarks = dt.Rows[i]["NegativeMarks"].ToString();
                    dtt.Rows.Add(srNo, queNo, marks, negativeMarks);
                }
                // Runs before binding, so IsVerified is already filled when the grid is coloured
                // below.
                int notVerifiedAnsKeyCount = FillIsVerified(dt, dtt);
                dgvGenExam.DataSource = dtt;
                dgvGenExam.Columns["Sr. No."].ReadOnly = true;
                dgvGenExam.Columns["Question No."].ReadOnly = true;
                // Marks and Negative Marks are shown read-only here, because the update path
                // writes only Answer, OptionPerQue and the audit fields.
                dgvGenExam.Columns["Marks"].ReadOnly = true;
                dgvGenExam.Columns["Negative Marks"].ReadOnly = true;
                dgvGenExam.Columns["Negative Marks"].Visible = true;
                // Hidden but kept, so row colouring and the Not Verified filter can read it.
                // Export skips hidden columns.
                dgvGenExam.Columns["IsVerified"].Visible = false;
                foreach (DataGridViewRow row in dgvGenExam.Rows)
                {
                    // A row skipped by FillIsVerified holds DBNull, whose text is empty, so it
                    // stays uncoloured.
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }
                lblNotVerifiedAnsKeyCount.Text = notVerifiedAnsKeyCount.ToString();
                // The button and red count label appear only when at least one row fails the
                // check. A count of 0 hides both.
                btnNotVerifiedAnsKey.Visible = notVerifiedAnsKeyCount > 0;
                lblNotVerifiedAnsKeyCount.Visible = notVerifiedAnsKeyCount > 0;
                // Add checkbox columns for each answer option
                int Total_Option = Convert.ToInt32(txtOptPerQue.Text);
                for (int i = 1; i <= Total_Option; i++)
                {
                    DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
                    chkCol.ValueType = typeof(bool);
                    chkCol.Name = "Chk" + i.ToString();
                    chkCol.HeaderText = "Answer Option " + i.ToString();
                    dgvGenExam.Columns.Add(chkCol);
                }

                DataGridViewCheckBoxColumn selectAll = new DataGridViewCheckBoxColumn();
                selectAll.ValueType = typeof(bool);
                selectAll.Name = "selectAll";
                selectAll.HeaderText = "Select All Option";
                dgvGenExam.Columns.Add(selectAll);


                // Populate the checkboxes based on the data
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string selectedOptions = dt.Rows[i]["Answer"].ToString();
                    if (selectedOptions != "" &&  selectedOptions != null)
                    {
                        string[] options = selectedOptions.Split(',');
                        if (options != null)
                        {
                            for (int j = 0; j < Convert.ToInt32(txtOptPerQue.Text); j++)
                            {
                                if (j < options.Length)
                                {
                                    decimal optionValuee = Convert.ToDecimal(options[j]);

                                    // Round the decimal value to the nearest whole number
                                    int optionValue = (int)Math.Round(optionValuee);
                                    if (optionValue == 1)
                                    {
                                        // Setting Value raises CellValueChanged, which also runs
                                        // CheckSelectAll and recomputes the total for every tick.
                                        dgvGenExam.Rows[i].Cells["Chk" + (j + 1).ToString()].Value = true;
                                        dgvGenExam.Rows[i].Cells["Chk" + (j + 1).ToString()].Style.BackColor = Color.LightGreen;
                                    }
                                }
                                // Runs once per option inside the loop. The last call, made after
                                // all ticks for the row are set, decides the select-all state.
                                CheckSelectAll(i);
                            }
                        }
                    }
                }
                // Closed only after both queries and FillIsVerified's query have used the shared
                // connection.
                connection.Close();
                // Set row alignment to MiddleCenter
                dgvGenExam.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvGenExam.AutoResizeColumns();
                // Auto resize columns to fit content
                dgvGenExam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                    // Call this method after populating the DataGridView
                    TotalOfQuetionMarks();
                // Set the focus to txtAplyMarksAll
                txtAplyMarksAll.Focus();

                }
            }
            catch (Exception ex)
            {
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
            }
        }
        /// <summary>
        /// Sets the row's selectAll cell to true only when every Chk cell is true, and a null
        /// counts as false. Four options with 1 to 3 ticked give false and the grid's default
        /// colour. All four ticked give true and light green.
        /// </summary>
        private void CheckSelectAll(int rowIndex)
        {
            bool allChecked = true;
            for (int i = 1; i <= Convert.ToInt32(txtOptPerQue.Text); i++)
            {
                if (dgvGenExam.Rows[rowIndex].Cells["Chk" + i.ToString()].Value == null ||
                    !(bool)dgvGenExam.Rows[rowIndex].Cells["Chk" + i.ToString()].Value)
                {
                    allChecked = false;
                    break;
                }
            }
            dgvGenExam.Rows[rowIndex].Cells["selectAll"].Value = allChecked;
            if(allChecked == true)
            {
                dgvGenExam.Rows[rowIndex].Cells["selectAll"].Style.BackColor = Color.LightGreen;
            }
            else
            {
                dgvGenExam.Rows[rowIndex].Cells["selectAll"].Style.BackColor = dgvGenExam.DefaultCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Re-checks the CRC of each loaded answer-key row, as the other forms do, and fills the
        /// matching dtt row's IsVerified. The 18 parts are the ones ExamMaster and the answer-key
        /// update write, in their order. A row with no stored CRC gets no value. Returns the
        /// number of rows that are Not Verified.
        /// </summary>
        private int FillIsVerified(DataTable dt, DataTable dtt)
        {
            // The columns read here are the 18 CRC parts plus ID and the stored CRC, for one
            // booklet. The filter is the same as the caller's row query, so the two tables
            // describe the same rows.
            string query = @"select ID,Sr_No,QueNo,Marks,NegativeMarks,OptionPerQue,Answer,ExamId,SectionId,Booklate,Block,
                                    InstId,OrganizationId,Createdby,CreatedDate,Created_IP_Last,UpdatedBy,UpdatedDate,Updated_IP_Last,CRC
                             from Generate_Exam
                             where DeleteStatus=0 and InstId=@InstID and ExamId=@ExId and SectionId=@SectionId and Booklate=@Bl";
            DbCommand cmd = _dbManager.CreateCommand(query, connection);
            AddParameter(cmd, "@InstID", cmbInstitute.SelectedValue);
            AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
            AddParameter(cmd, "@SectionId", cmbSection.SelectedValue);
            AddParameter(cmd, "@Bl", cmbBooklate.SelectedValue);
            DataTable crcDt = new DataTable();
            _dbManager.CreateDataAdapter(cmd).Fill(crcDt);
            // Maps rows by ID text. IDs must be unique here, because ToDictionary throws
            // ArgumentException on a repeated key.
            Dictionary<string, DataRow> byId = crcDt.Rows.Cast<DataRow>().ToDictionary(r => r["ID"].ToString());
            // Numbers go through decimal, as in the update, so integer and decimal storage give
            // the same text.
            Func<object, string> num = v => v == DBNull.Value ? string.Empty : Convert.ToDecimal(v).ToString();
            int notVerified = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow r;
                // A row missing from the map, or with an empty stored CRC, is skipped. Its
                // IsVerified stays empty, it is not counted, and it is shown uncoloured.
                if (!byId.TryGetValue(dt.Rows[i]["ID"].ToString(), out r) || string.IsNullOrEmpty(r["CRC"].ToString()))
                {
                    continue;
                }
                string[] parts = { r["Sr_No"].ToString(), r["QueNo"].ToString(), num(r["Marks"]), num(r["NegativeMarks"]),
                    num(r["OptionPerQue"]), r["Answer"].ToString(), r["ExamId"].ToString(), r["SectionId"].ToString(),
                    r["Booklate"].ToString(), r["Block"].ToString(), r["InstId"].ToString(), r["OrganizationId"].ToString(),
                    r["Createdby"].ToString(), r["CreatedDate"].ToString(), r["Created_IP_Last"].ToString(),
                    r["UpdatedBy"].ToString(), r["UpdatedDate"].ToString(), r["Updated_IP_Last"].ToString() };
                // Each part is hashed, the hashes are joined with commas, and the result must
                // equal the stored text exactly. A change to any one of the 18 fields, including
                // the update time, makes the row Not Verified.
                bool verified = string.Join(",", parts.Select(CrcUtility.CalculateCRC)) == r["CRC"].ToString();
                // dtt row i is updated by position, which relies on the caller building dtt in
                // dt's order.
                dtt.Rows[i]["IsVerified"] = verified ? "Verified" : "Not Verified";
                if (!verified) notVerified++;
            }
            return notVerified;
        }

        /// <summary>
        /// Needs the View right and a real choice in all four combos, plus a grid bound to a table
        /// with rows. It writes the visible grid columns, header first, as unquoted comma-separated
        /// text, with checkboxes written as true or false.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {

            // Check if the user has View permission for Answer Key
            bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasViewRight)
            {
                MessageBox.Show(
                    "You do not have permission to view data in the " + RightsSubMenu + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            if (cmbInstitute.SelectedIndex == 0)
            {
                string msg = "Please select an institute.";
                string title = "Sellect Institute";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbExam.SelectedIndex == 0)
            {
                string msg = "Please select an exam.";
                string title = "Sellect Exam";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbSection.SelectedIndex == 0)
            {
                string msg = "Please select an section.";
                string title = "Sellect Section";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbBooklate.SelectedIndex == 0)
            {
                string msg = "Please select an booklate.";
                string title = "Sellect Booklate";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }

            // Check if there is data in dgvGenExam
            DataTable dt = dgvGenExam.DataSource as DataTable;
            // The grid binds a DataTable only after a booklet has loaded. After a clear,
            // DataSource is null and so is the cast.
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(
                    "No data is currently displayed to export.",
                    "Data Not Found",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Open Save File Dialog to get the file path
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Only .csv is offered. Cancelling the dialog skips both the write and the activity
            // log.
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string csvFilePath = saveFileDialog.FileName;

                // Write data to the selected file
                using (StreamWriter sw = new StreamWriter(csvFilePath))
                {
                    // Write column headers
                    // Hidden columns (IsVerified) are left out, so the file re-imports as written.
                    for (int i = 0; i < dgvGenExam.Columns.Count; i++)
                    {
                        // A hidden column is skipped before its comma is written. selectAll, the
                        // last column, is visible, so lines have no doubled or trailing comma.
                        // With 4 options the header reads Sr. No.,Question No.,Marks,Negative
                        // Marks,Answer Option 1,…,Answer Option 4,Select All Option.
                        if (!dgvGenExam.Columns[i].Visible) continue;
                        sw.Write(dgvGenExam.Columns[i].HeaderText);
                        if (i < dgvGenExam.Columns.Count - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.WriteLine();

                    // Write rows
                    foreach (DataGridViewRow row in dgvGenExam.Rows)
                    {
                        for (int i = 0; i < dgvGenExam.Columns.Count; i++)
                        {
                            if (!dgvGenExam.Columns[i].Visible) continue;
                            // Handle checkboxes by writing their value as 'true' or 'false'
                            if (dgvGenExam.Columns[i] is DataGridViewCheckBoxColumn)
                            {
                                // A null checkbox value is written as false, which import also
                                // reads as unticked.
                                bool isChecked = row.Cells[i].Value != null && (bool)row.Cells[i].Value;
                                sw.Write(isChecked ? "true" : "false");
                            }
                            else
                            {
                                // Text cells are written as their string value. A null cell writes
                                // nothing, leaving an empty field between the commas.
                                sw.Write(row.Cells[i].Value?.ToString());
                            }

                            if (i < dgvGenExam.Columns.Count - 1)
                            {
                                sw.Write(",");
                            }
                        }
                        sw.WriteLine();
                    }
                }

                DialogResult result = MessageBox.Show(
                    "The exam answer key data has been successfully exported to a CSV file.",
                    "Export Complete",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                if (result == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Export", "Generate Answer Key", LogUserId);
                }
            }
        }

        /// <summary>
        /// Needs the Create right, an idle worker, and a real choice in all four combos. The
        /// selections are copied into plain values here, so the worker reads no controls. The
        /// progress bar and status label stay visible until the completion handler or a failed
        /// header check hides them.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {

            // Check if the user has Create permission for Answer Key
            bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasViewRight)
            {
                MessageBox.Show(
                    "You do not have permission to create new entries in the " + RightsSubMenu + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Prevent multiple background operations
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("Import process is already running.", "Import In Progress", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (cmbInstitute.SelectedIndex == 0)
            {
                string msg = "Please select an institute.";
                string title = "Sellect Institute";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbExam.SelectedIndex == 0)
            {
                string msg = "Please select an exam.";
                string title = "Sellect Exam";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbSection.SelectedIndex == 0)
            {
                string msg = "Please select an section.";
                string title = "Sellect Section";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            if (cmbBooklate.SelectedIndex == 0)
            {
                string msg = "Please select an booklate.";
                string title = "Sellect Booklate";
                MessageBoxButtons btn = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, btn, MessageBoxIcon.Warning);
                return;
            }
            // Open Open File Dialog to get the file path
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV files (*.csv)|*.csv";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string csvFilePath = openFileDialog.FileName;
                    string insId = cmbInstitute.SelectedValue.ToString();
                    string examId = cmbExam.SelectedValue.ToString();
                    string sectionId = cmbSection.SelectedValue.ToString();
                    string booklate = cmbBooklate.SelectedValue.ToString();
                    // The option count comes from the loaded booklet's summary and decides how
                    // many Answer Option headers the worker requires.
                    int optionPerQue = Convert.ToInt32(txtOptPerQue.Text.ToString());
                    progressBar1.Visible = true;
                    progressBar1.Style = ProgressBarStyle.Marquee; // Show a marquee style while loading
                    lblStatus.Visible = true;
                    // Run the import in the background
                    backgroundWorker1.RunWorkerAsync(new object[] { csvFilePath, insId, examId, sectionId, booklate, optionPerQue });
                    progressBar1.Refresh();
                }
                catch (IOException ex)
                {
                    MessageBox.Show(
                        "The file you are trying to access is currently open in another application. " +
                        "Please close the file in that application and try again.\n\n" + ex.Message,
                        "File Open In Another Application",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    string currentMethodName = MethodBase.GetCurrentMethod().Name;
                    int currentLineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
                }
            }
        }

        /// <summary>
        /// Reads and checks the header, reads every row, and checks that each row ticks at least
        /// one option. Only then does it update each row's Answer, audit fields and CRC in
        /// Generate_Exam. isProcessCompleted tells the completion handler whether to report success
        /// and reload.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object[] args = (object[])e.Argument;
                string csvFilePath = (string)args[0];
                string instId = (string)args[1];
                string examId = (string)args[2];
                string sectionId = (string)args[3];
                string booklate = (string)args[4];
                int optionPQue = (int)args[5];

                // Hashset to track unique column names
                HashSet<string> columnNames = new HashSet<string>();
                List<string> duplicateColumns = new List<string>();
                List<string> missingRequiredColumns = new List<string>();
                List<string> extraColumns = new List<string>();

                DataTable dtImport = new DataTable();

                // Read CSV at file location
                using (StreamReader sr = new StreamReader(csvFilePath))
                {
                    // Headers are split on every comma. An empty file makes ReadLine return null,
                    // so Split throws and the general catch handles it.
                    string[] headers = sr.ReadLine().Split(',');

                    foreach (string header in headers)
                    {
                        dtImport.Columns.Add(header);
                    }

                    foreach (string columnName in headers)
                    {
                        if (columnNames.Contains(columnName))
                        {
                            // Duplicate column name found
                            duplicateColumns.Add(columnName);
                        }
                        else
                        {
                            // Unique column name
                            columnNames.Add(columnName);
                        }
                    }

                    // Define required columns
                    string[] requiredColumns = new string[] { "Sr. No.", "Question No.", "Marks", "Negative Marks", "Select All Option" };
                    // With 4 options this gives nine names: the five fixed ones plus Answer Option
                    // 1 to 4. That is exactly what export writes for a 4-option booklet.
                    string[] allRequiredColumns = requiredColumns.Concat(Enumerable.Range(1, optionPQue).Select(i => $"Answer Option {i}")).ToArray();

                    // Check for missing required columns
                    bool allRequiredColumnsPresent = true;
                    foreach (string requiredColumn in allRequiredColumns)
                    {
                        if (!headers.Contains(requiredColumn))
                        {
                            allRequiredColumnsPresent = false;
                            missingRequiredColumns.Add(requiredColumn);
                        }
                    }

                    // Check for extra columns in the CSV file
                    foreach (string header in headers)
                    {
                        // Any header outside the required set also stops the import, so the file
                        // must carry exactly the expected columns.
                        if (!allRequiredColumns.Contains(header))
                        {
                            extraColumns.Add(header);
                        }
                    }

                    // If duplicates, missing required columns, or extra columns are found
                    if (duplicateColumns.Count > 0 || allRequiredColumnsPresent == false || extraColumns.Count > 0)
                    {
                        string message = "";

                        // Handle duplicate columns
                        if (duplicateColumns.Count > 0)
                        {
                            message += "Duplicate column names found: " + string.Join(", ", duplicateColumns) + "\n\n";
                        }

                        // Handle missing required columns
                        if (missingRequiredColumns.Count > 0)
                        {
                            message += "The following required columns are missing from the CSV file:\n" + string.Join("\n", missingRequiredColumns) + "\n\n";
                        }

                        // Handle extra columns in the CSV file
                        if (extraColumns.Count > 0)
                        {
                            message += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", extraColumns);
                        }

                        // Show message to the user
                        MessageBox.Show(message, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Stop the import process and hide the progress indicators
                        if (progressBar1.InvokeRequired)
                        {
                            progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                        }
                        else
                        {
                            progressBar1.Visible = false;
                        }

                        if (lblStatus.InvokeRequired)
                        {
                            lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                        }
                        else
                        {
                            lblStatus.Visible = false;
                        }
                        // False keeps the completion handler from showing the success message or
                        // reloading the grid.
                        isProcessCompleted = false;
                        return;
                    }

                    // All checks passed, proceed with the import
                    isProcessCompleted = true;
                    while (!sr.EndOfStream)
                    {
                        // Each line is split on commas. A short line is padded with empty strings,
                        // read later as unticked, and extra fields beyond the header count are
                        // ignored.
                        string[] rows = sr.ReadLine().Split(',');
                        DataRow dr = dtImport.NewRow();

                        for (int i = 0; i < headers.Length; i++)
                        {
                            dr[i] = i < rows.Length ? rows[i] : "";
                        }
                        dtImport.Rows.Add(dr);
                    }
                }
                // The first pass checks every row before any database write, so one row with no
                // tick stops the whole import.
                List<int> rowsWithoutOptions1 = new List<int>();
                foreach (DataRow rowu in dtImport.Rows)
                {
                    string sr = rowu["Sr. No."].ToString();
                    string queNo = rowu["Question No."].ToString();

                    List<string> selectedOptions1 = new List<string>();
                    // The comparison goes through ToUpper, so true, True and TRUE all count. Any
                    // other text means unticked.
                    bool isSelectAllOptions1 = rowu["Select All Option"].ToString().ToUpper() == "TRUE";

                    bool hasOption = false;
                    for (int i = 1; i <= optionPQue; i++)
                    {
                        string optionColumn = string.Format("Answer Option {0}", i);

                        bool isChecked;
                        if (isSelectAllOptions1)
                        {
                            isChecked = true;
                        }
                        else
                        {
                            isChecked = rowu[optionColumn].ToString().ToUpper() == "TRUE";
                        }

                        selectedOptions1.Add(isChecked ? "1" : "0");
                        if (isChecked) hasOption = true;
                    }
                    if (!hasOption)
                    {
                        // Question No. must be a whole number here. Other text throws and goes to
                        // the general catch.
                        rowsWithoutOptions1.Add(Convert.ToInt32(queNo));
                    }
                }
                if (rowsWithoutOptions1.Count > 0)
                {
                    string message = "Please set at least one option for the following question(s) " + string.Join(", ", rowsWithoutOptions1) + ".\n\n" +
                                    "So,All answer keys must be imported. Otherwise, the import will not be completed.";
                    MessageBox.Show(message, "Set of Option Answer Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isProcessCompleted = false;
                    return;
                }



                //Create entries for answer key
                foreach (DataRow rowc in dtImport.Rows)
                {
                    string sec = rowc["Sr. No."].ToString();
                    string que = rowc["Question No."].ToString();

                    List<string> selectedOptions = new List<string>();
                    bool isSelectAllOptions = rowc["Select All Option"].ToString().ToUpper() == "TRUE";

                    // Loop to check each option
                    for (int i = 1; i <= optionPQue; i++)
                    {
                        string option = string.Format("Answer Option {0}", i);

                        bool isChecked;
                        if (isSelectAllOptions)
                        {
                            isChecked = true;
                        }
                        else
                        {
                            isChecked = rowc[option].ToString().ToUpper() == "TRUE";
                        }

                        selectedOptions.Add(isChecked ? "1" : "0");
                    }

                    // Convert selected options list to a comma-separated string
                    string opt = string.Join(",", selectedOptions);

                    // A new connection for each row, used from the worker thread and separate from
                    // the shared field. It is closed at the end of the iteration.
                    DbConnection importConnection = _dbManager.GetDatabaseConnection();

                    string instituteId = instId;

                    // The institute is the same for every row, so this lookup returns the same
                    // organisation on each pass.
                    string instituteQuery = @"SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                    DbCommand command = _dbManager.CreateCommand(instituteQuery, importConnection);
                    AddParameter(command, "@Inid", instituteId);

                    // Execute query and get the result
                    object instituteResult = command.ExecuteScalar();
                    int orgId = instituteResult != null ? Convert.ToInt32(instituteResult) : 0;


                    // Unlike the save's lookup, this one has no organisation filter. Its stored
                    // fields feed the CRC just as in the save.
                    string org_sql = @"SELECT Createdby,CreatedDate,Created_IP_Last,Block,Marks,NegativeMarks,OptionPerQue 
                                          FROM Generate_Exam 
                                          WHERE Sr_No = @Srno AND QueNo = @QueNo AND InstId = @InstId 
                                                AND ExamId = @ExId AND SectionId = @SectionID AND Booklate = @Booklate 
                                                AND DeleteStatus = 0";

                    string org_Created_By = null;
                    string org_Created_Date = null;
                    string org_Created_IP_Last = null;
                    string org_block = null;
                    string org_mark = null;
                    string negative_mark = null;
                    string org_optPQue = null;

                    using (DbCommand checkCmd = _dbManager.CreateCommand(org_sql, importConnection))
                    {
                        AddParameter(checkCmd, "@Srno", sec.ToString());
                        AddParameter(checkCmd, "@QueNo", que.ToString());
                        AddParameter(checkCmd, "@InstId", instId);
                        AddParameter(checkCmd, "@ExId", examId);
                        AddParameter(checkCmd, "@SectionID", sectionId);
                        AddParameter(checkCmd, "@Booklate", booklate);

                        using (DbDataReader reader = _dbManager.CreateDataReader(checkCmd))
                        {
                            if (reader.Read())
                            {
                                org_Created_By = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                org_Created_Date = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                org_Created_IP_Last = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                                org_block = !reader.IsDBNull(3) ? reader.GetString(3) : string.Empty;
                                org_mark = !reader.IsDBNull(4) ? Convert.ToDecimal(reader.GetValue(4)).ToString() : string.Empty;
                                negative_mark = !reader.IsDBNull(5) ? Convert.ToDecimal(reader.GetValue(5)).ToString() : string.Empty;
                                org_optPQue = !reader.IsDBNull(6) ? Convert.ToDecimal(reader.GetValue(6)).ToString() : string.Empty;
                            }
                        }
                    }

                    // Generate CRC values
                    string temp_sec = sec;
                    string temp_que = que;
                    string temp_examid = examId;
                    string temp_sectionid = sectionId;
                    string temp_booklate = booklate;
                    string temp_instid = instId;
                    string temp_organizationid = orgId.ToString();
                    string temp_createdBy = LogUserId;
                    // Taken per row, so rows in one import can carry different update times. The
                    // same text is both stored and hashed, so FillIsVerified can still match it.
                    string temp_createdDatetTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string crc_sec = CrcUtility.CalculateCRC(temp_sec);
                    string crc_que = CrcUtility.CalculateCRC(temp_que);
                    string crc_mark = CrcUtility.CalculateCRC(org_mark);
                    string crc_negMark = CrcUtility.CalculateCRC(negative_mark);
                    string crc_opt = CrcUtility.CalculateCRC(org_optPQue);
                    string crc_ans = CrcUtility.CalculateCRC(opt);
                    string crc_examid = CrcUtility.CalculateCRC(temp_examid);
                    string crc_sectionid = CrcUtility.CalculateCRC(temp_sectionid);
                    string crc_booklate = CrcUtility.CalculateCRC(temp_booklate);
                    string crc_block = CrcUtility.CalculateCRC(org_block);
                    string crc_instid = CrcUtility.CalculateCRC(temp_instid);
                    string crc_organizationid = CrcUtility.CalculateCRC(temp_organizationid);
                    string crc_orgCreatedBy = CrcUtility.CalculateCRC(org_Created_By);
                    string crc_orgCreatedDate = CrcUtility.CalculateCRC(org_Created_Date);
                    string crc_createdIP = CrcUtility.CalculateCRC(org_Created_IP_Last);
                    string crc_createdBy = CrcUtility.CalculateCRC(temp_createdBy);
                    string crc_createdDatetTime = CrcUtility.CalculateCRC(temp_createdDatetTime);
                    string crc_updatedIP = CrcUtility.CalculateCRC(ipAddress);
                    // Combine all CRC values
                    string combinedCRC = string.Join(",",
                        crc_sec, crc_que, crc_mark, crc_negMark, crc_opt, crc_ans, crc_examid, crc_sectionid,
                        crc_booklate, crc_block, crc_instid, crc_organizationid, crc_orgCreatedBy, crc_orgCreatedDate,
                        crc_createdIP, crc_createdBy, crc_createdDatetTime, crc_updatedIP);

                    // Update the answer key with the imported values
                    string updateQuery = @"UPDATE Generate_Exam
                                  SET Answer = @Answer,UpdatedBy = @Uby, UpdatedDate = @Updated,
                                      Updated_IP_Last = @Updated_IP_Last,CRC = @CRC
                                  WHERE Sr_No = @SrNo AND InstId = @InstID 
                                    AND ExamId = @ExId 
                                    AND SectionId = @SectionId 
                                    AND Booklate = @Bl";

                    DbCommand updCmd = _dbManager.CreateCommand(updateQuery, importConnection);
                    AddParameter(updCmd, "@Answer", opt);
                    AddParameter(updCmd, "@Uby", LogUserId);
                    AddParameter(updCmd, "@Updated", temp_createdDatetTime);
                    AddParameter(updCmd, "@Updated_IP_Last", ipAddress);
                    AddParameter(updCmd, "@SrNo", sec);
                    AddParameter(updCmd, "@InstID", instId);
                    AddParameter(updCmd, "@ExId", examId);
                    AddParameter(updCmd, "@SectionId", sectionId);
                    AddParameter(updCmd, "@Bl", booklate);
                    AddParameter(updCmd, "@CRC", combinedCRC);
                    updCmd.ExecuteNonQuery();

                    // Set on every pass to the whole table. The completion handler does not read
                    // it.
                    e.Result = dtImport;
                    importConnection.Close();

                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(
                   "The file you are trying to access is currently open in another application. " +
                   "Please close the file in that application and try again.\n\n" + ex.Message,
                   "File Open In Another Application",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
                // File-access failures get their own message. Like every other failure, they clear
                // the flag so no success message follows.
                isProcessCompleted = false;
            }
            catch (Exception ex)
            {
                isProcessCompleted = false;
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int currentLineNumber = GetCurrentLineNumber();
                LogError(ex.Message, currentMethodName, FormName, currentLineNumber);
                // Rows updated before the failure stay updated, as the message tells the user.
                MessageBox.Show("The import stopped because of an error. Rows read before it may already be saved.\n\n" + ex.Message,
                    "Import Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread once the worker returns and always hides the progress indicators.
        /// e.Error is set only for an exception that escapes DoWork. Otherwise a success message
        /// and a grid reload follow, but only when isProcessCompleted is still true.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Visible = false;
            lblStatus.Visible = false;
            if (e.Error != null)
            {
                MessageBox.Show(
                    "An Warning occurred while importing data: " + e.Error.Message,
                    "Import Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {

                if (isProcessCompleted)
                {
                    string msg = "Exam answers have been successfully imported.";
                    string title = "Answer Key Imported";
                    MessageBoxButtons btn = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, title, btn, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Import", "Generate Answer Key", LogUserId);
                    }
                    // Reloads the grid from the database so the imported ticks and new CRC checks
                    // are shown. The handler does not use the arguments passed.
                    cmbBooklate_SelectedIndexChanged(sender, e);
                }
            }
        }
        /// <summary>
        /// Shared between the worker, which writes it, and the completion handler, which reads it.
        /// It starts true, and each import resets it once its header is valid.
        /// </summary>
        private bool isProcessCompleted = true;

        /// <summary>
        /// Rebinds the grid to a copy of the bound table holding only Not Verified rows, then
        /// colours them. Only the bound table is filtered. The option checkbox columns are not in
        /// it and are not refilled here.
        /// </summary>
        private void btnNotVerifiedAnsKey_Click(object sender, EventArgs e)
        {
            // Clone the structure of the DataTable
            DataTable filteredTable = ((DataTable)dgvGenExam.DataSource).Clone();

            // Iterate through each row in the DataTable
            foreach (DataRow row in ((DataTable)dgvGenExam.DataSource).Rows)
            {
                // Check if the IsVerified value is "Not Verified"
                if (row["IsVerified"].ToString() == "Not Verified")
                {
                    // Create a new row in the new DataTable
                    DataRow newRow = filteredTable.NewRow();

                    // Copy the values from the original row to the new row
                    newRow.ItemArray = row.ItemArray;

                    // Add the new row to the new DataTable
                    filteredTable.Rows.Add(newRow);
                }
            }

            // Update the DataGridView's DataSource with the new DataTable
            dgvGenExam.DataSource = filteredTable;

            // Loop through the rows in the DataGridView
            foreach (DataGridViewRow row in dgvGenExam.Rows)
            {
                // Check the value of the "IsVerified" column
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    // Set the background color of the entire row to red
                    row.DefaultCellStyle.BackColor = Color.Red;
                    // Every row in the filtered table is Not Verified, so every row is painted red
                    // with white text.
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }
    }
}
