/*
 * Drives a cascading selection of institute, exam, section and booklet for generated exams,
 * reading the Generate_Exam table and its master tables and filling read-only exam details along
 * the way. Load fills the font pickers and the institute list, and each selection handler clears
 * or refills the next list down the chain. All queries share one connection field, which
 * DbConnecton replaces when needed and handlers close after each fill. Failures are written to
 * ErrorDetails by LogError on that same connection. The form also sets up two parallel rich-text
 * toolbars and a hideable overlay panel.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace CymeVan
{
    public partial class QuestionBankGenerater : Form
    {

        #region Global Variable
        RoleRightManager roleRightManager = new RoleRightManager();
        private ActivityLogger _activityLogger;
        private string ipAddress;
        /// <summary>
        /// Supplies the connection, commands, adapters and readers for every query in the form.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Single connection shared by all queries and by LogError; handlers close it after each
        /// fill and DbConnecton swaps in a new one when it is null, closed or broken.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Guards DisposeResources so the connection is closed and disposed at most once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Copied from Login when the form is constructed, so a later change to Login's values does
        /// not reach this form.
        /// </summary>
        int OrgId = Login.OrgId;
        string LogUserId = Login.userid;
        int QuestionId = 0;
        /// <summary>
        /// Used by the background licence check at the end of Load.
        /// </summary>
        LicenseAPI licenseApi = new LicenseAPI();
        private Panel overlayPanel;
        private List<string> booklets = new List<string>();
        private bool userInteracted = true;
        private List<int> questionNumbers = new List<int>();
        private List<int> questions = new List<int>();
        private List<int> questionIds = new List<int>();
        private HashSet<string> usedQuestionNumbers = new HashSet<string>();
        #endregion

        #region Fields prompt
        /// <summary>
        /// Passed to LogError as the form name for every error this form logs.
        /// </summary>
        private const string FormName = "QuestionBankGenerater";
        #endregion

        #region Rights Management
        string RightsFormName = "Exam - Question Bank";
        string RightsSubMenu = "Question Bank";
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Button btnClear;
        private GroupBox gbExamSectionDetails;
        private DataGridView dgvGenExamQue;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private GroupBox gbExDt;
        private TextBox txtBooklate;
        private Label label14;
        private TextBox txtFromQue;
        private TextBox txtToQue;
        private TextBox txtNoOfQue;
        private TextBox txtTotMarkPerSection;
        private Label label3;
        private Label label12;
        private Label label4;
        private TextBox txtTotMarks;
        private TextBox txtOptPerQue;
        private Label label11;
        private Label label5;
        private TextBox txtNegative;
        private TextBox txtNoOfSection;
        private Label label10;
        private Label label7;
        private TextBox txtTotQuePSection;
        private Label label8;
        private Label label9;
        private ComboBox cmbInstitute;
        private Label label1;
        private Label label2;
        private ComboBox cmbExam;
        private Label label6;
        private ComboBox cmbSection;
        private Panel panelQuestionEdit;
        private Label label15;
        private Label label13;
        private TextBox txtQueNo;
        private Label label16;
        private TextBox txtSrlNo;
        private Label label17;
        private Label label18;
        private Button btnCloseQue;
        private Button btnSaveQue;
        private DataGridView dgvAnswerQue;
        private Label label19;
        private ComboBox cmbBooklate;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Label label20;
        private Button BoldButton;
        private RichTextBox richTextBox3;
        private Button BtnItalic;
        private Button BtnUnderline;
        private Button StrikethroughButton;
        private Button AlignLeftButton;
        private Button AlignCenterButton;
        private Button AlignRightButton;
        private Button JustifyButton;
        private Button btnInsertImagee;
        private ComboBox FontFamilyCombo;
        private ComboBox FontSizeCombo;
        private Button TableButton;
        private TextBox columnsTextBox;
        private TextBox rowsTextBox;
        private Button TableButton1;
        private ComboBox FontSizeCombo1;
        private ComboBox FontFamilyCombo1;
        private Button btnInsertImagee1;
        private Button JustifyButton1;
        private Button AlignRightButton1;
        private Button AlignCenterButton1;
        private Button AlignLeftButton1;
        private Button StrikethroughButton1;
        private Button BtnUnderline1;
        private Button BtnItalic1;
        private Button BoldButton1;
        private RichTextBox richTextBox1;
        private RichTextBox QuestiondRichTextBox;
        private Button ForeColourButton;
        private Button BackColorButton;
        private Button BackColorButton1;
        private Button ForeColourButton1;
        private RichTextBox OptionsRichTextBox1;
        private Panel InsertTablePanel;
        private Button BtnCancelTop;
        private Label label23;
        private Label label22;
        private Label label25;
        private Label label24;
        private Button BtnCancelBottom;
        private Button BtnOk;
        private Panel InsertTablePanel1;
        private Button BtnCancelBottom1;
        private Button BtnOk1;
        private Label label26;
        private Label label27;
        private Label label28;
        private TextBox columnsTextBox1;
        private Label label29;
        private TextBox rowsTextBox1;
        private RichTextBox richTextBox2;
        private Label label21;
        private Label label30;
        private Button BtnCancelTop1;
        private RichTextBox richTextBox4;
        private Button BtnCut;
        private Button BtnCopy;
        private Button BtnPaste;
        private Button BtnPaste1;
        private Button BtnCopy1;
        private Button BtnCut1;
        private Button BtnUndo;
        private Button BtnRedo;
        private Button BtnRedo1;
        private Button BtnUndo1;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label lblinstitute;
        private Button btnClose1;
        private Button btnSetBltJumb;
        private Button btnSaveBltJumb;
        private Button btnExport;
        private Button btnImport;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBar1;
        private Label lblStatus;
        private Label label37;
        private Label label36;
        private Label label35;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls; the connection is created here once and then reused by the handlers.
        /// </summary>
        public QuestionBankGenerater()
        {
            InitializeComponent();
            CreateOverlayPanel();
            #region For Logging purpose
            _activityLogger = new ActivityLogger();
            // The local IP is captured once and stamped on every ErrorDetails row this form
            // writes.
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // Created once here; DbConnecton replaces it later whenever a handler finds it closed,
            // broken or null.
            connection = _dbManager.GetDatabaseConnection();
            #endregion
            #region Grid Customization
            SetDataGridViewStyle(dgvGenExamQue);
            SetDataGridViewStyle(dgvAnswerQue);
            #endregion
            // One shared ToolTip labels both toolbars; each control whose name ends in 1 mirrors
            // its counterpart without the suffix.
            ToolTip toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(FontFamilyCombo, "Font");
            toolTip.SetToolTip(FontFamilyCombo1, "Font");
            toolTip.SetToolTip(FontSizeCombo, "Font Size");
            toolTip.SetToolTip(FontSizeCombo1, "Font Size");
            toolTip.SetToolTip(BoldButton, "Bold");
            toolTip.SetToolTip(BoldButton1, "Bold");
            toolTip.SetToolTip(BtnItalic, "Italic");
            toolTip.SetToolTip(BtnItalic1, "Italic");
            toolTip.SetToolTip(BtnUnderline, "Underline");
            toolTip.SetToolTip(BtnUnderline1, "Underline");
            toolTip.SetToolTip(StrikethroughButton, "Strikethrough");
            toolTip.SetToolTip(StrikethroughButton1, "Strikethrough");
            toolTip.SetToolTip(ForeColourButton, "Font Color");
            toolTip.SetToolTip(ForeColourButton1, "Font Color");
            toolTip.SetToolTip(BackColorButton, "Back Color");
            toolTip.SetToolTip(BackColorButton1, "Back Color");
            toolTip.SetToolTip(btnInsertImagee, "Image");
            toolTip.SetToolTip(btnInsertImagee1, "Image");
            toolTip.SetToolTip(TableButton, "Table");
            toolTip.SetToolTip(TableButton1, "Table");
            toolTip.SetToolTip(AlignLeftButton, "Align Left");
            toolTip.SetToolTip(AlignLeftButton1, "Align Left");
            toolTip.SetToolTip(AlignCenterButton, "Center");
            toolTip.SetToolTip(AlignCenterButton1, "Center");
            toolTip.SetToolTip(AlignRightButton, "Align Right");
            toolTip.SetToolTip(AlignRightButton1, "Align Right");
            toolTip.SetToolTip(JustifyButton, "Justify");
            toolTip.SetToolTip(JustifyButton1, "Justify");
            toolTip.SetToolTip(BtnCut, "Cut");
            toolTip.SetToolTip(BtnCut1, "Cut");
            toolTip.SetToolTip(BtnCopy, "Copy");
            toolTip.SetToolTip(BtnCopy1, "Copy");
            toolTip.SetToolTip(BtnPaste, "Paste");
            toolTip.SetToolTip(BtnPaste1, "Paste");
            toolTip.SetToolTip(BtnUndo, "Undo");
            toolTip.SetToolTip(BtnUndo1, "Undo");
            toolTip.SetToolTip(BtnRedo, "Redo");
            toolTip.SetToolTip(BtnRedo1, "Redo");

            // Attach event handler for Table button
            TableButton.Click += TableButton_Click; // Attach the event handler
            TableButton1.Click += TableButton1_Click; // Attach the event handler
        }

        #region Dispose Function
        /// <summary>
        /// Closes the connection if it is open and disposes it, then marks the form disposed even
        /// when that fails, so a second call does nothing. A failure here is logged through
        /// LogError, which goes through DbConnecton and may obtain a replacement connection to
        /// write the error row.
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
                    LogError("Error while disposing resources:: " + ex.ToString(), eventName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally so a close that threw is not retried on the next call.
                    disposed = true;
                }
            }
        }
        #endregion

        #region Data Grid View Customization
        /// <summary>
        /// Applies the header and cell fonts, centred alignment, row height and scroll bars used by
        /// both grids.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            // The row template height set below affects only rows created afterwards, so this runs
            // before either grid is bound.
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Set the height of the rows to the specified value for all rows
            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = ScrollBars.Both;
        }
        #endregion

        #region Method GetCurrentLineNumber
        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is the caller and the
        /// returned number is the line inside the catch block that called it. The result is 0 when
        /// no debug symbols are available for the assembly.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace st = new StackTrace(1, true);
            StackFrame frame = st.GetFrame(0);
            return frame.GetFileLineNumber();
        }
        #endregion

        #region Method AddParameter 
        /// <summary>
        /// Null values are stored as DBNull.Value because ADO.NET treats a parameter whose Value is
        /// null as not supplied rather than as SQL NULL.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        #endregion

        #region LogError Function
        /// <summary>
        /// Writes one row to ErrorDetails with the current time, the caller's message, event, form
        /// and line, and this machine's IP address. Severity 16 and state 1 are fixed for every
        /// entry. Any failure, such as an unreachable database, only goes to the console, so a
        /// logging failure does not propagate back into the catch block that called it.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand insertCommand = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(insertCommand, "@ErrorDateTime", DateTime.Now);
                    AddParameter(insertCommand, "@ErrorMessage", errorMessage);
                    AddParameter(insertCommand, "@ErrorSeverity", 16); // Assuming severity level is 16
                    AddParameter(insertCommand, "@ErrorState", 1); // Assuming state is 1
                    AddParameter(insertCommand, "@EventName", eventName);
                    AddParameter(insertCommand, "@FormName", formName);
                    AddParameter(insertCommand, "@ErrorLineNumber", lineNumber);
                    AddParameter(insertCommand, "@Created_IP_Last", ipAddress);
                    insertCommand.ExecuteNonQuery();
                }
                // Closed because the connection is shared; the next caller's DbConnecton then
                // replaces the closed connection with a new one from the manager.
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }
        #endregion

        #region DB Connection
        /// <summary>
        /// Replaces the shared connection with a new one from the manager when it is null, closed
        /// or broken, and leaves an open one untouched. Any other failure shows an error box
        /// followed by an exit prompt; if the user declines to exit, the method returns and the
        /// caller goes on with whatever connection is in the field.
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
                // Reinitialize connection if it's disposed
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                string message = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex.ToString();
                string caption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;
                result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message1 = "Are you sure you want to exit the application?";
                    string caption1 = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;
                    if (MessageBox.Show(message1, caption1, buttons1, icon) == DialogResult.Yes)
                    {
                        // Resources are released before Application.Exit so the shared connection
                        // is closed and disposed on the way out.
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }
        #endregion

        #region Generate Exam Question Form Load
        /// <summary>
        /// Arranges the booklet buttons from cmbBooklate's current state, fills both font pickers
        /// and the institute list, then checks the licence on a background task.
        /// </summary>
        private async void QuestionBankGenerater_Load(object sender, EventArgs e)
        {

            // Item counts include the --Select-- placeholder row that
            // cmbSection_SelectedIndexChanged adds, so when the list came from there, more than 2
            // items means booklet A plus at least one other and exactly 2 means A is the only
            // booklet. With several booklets the jumble button takes x=924 and Clear moves right
            // to 1117; otherwise Clear sits at 924.
            if (cmbBooklate.Text == "A" && cmbBooklate.Items.Count > 2)
            {
                btnSetBltJumb.Visible = true;
                btnImport.Visible = true;
                btnExport.Visible = true;
                btnSetBltJumb.Location = new Point(924, 29);
                btnClear.Location = new Point(1117, 29);
            }
            else if (cmbBooklate.Text == "A" && cmbBooklate.Items.Count == 2)
            {
                btnImport.Visible = true;
                btnExport.Visible = true;
            }
            else
            {
                btnImport.Visible = false;
                btnExport.Visible = false;
                btnSetBltJumb.Visible = false;
                btnClear.Location = new Point(924, 29);
            }
            #region Font Size
            // Populate the font size combo box with a range of font sizes
            for (int i = 8; i <= 72; i += 2)
            {
                // Adds the boxed ints 8, 10, ..., 72, 33 sizes in all; 12 is among them, so
                // setting SelectedItem to 12 matches an existing entry by value.
                FontSizeCombo.Items.Add(i);
            }
            // Set the initial font size in the combo box to 12
            FontSizeCombo.SelectedItem = 12;

            // Populate the font combo box with available font names
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                FontFamilyCombo.Items.Add(fontFamily.Name);
            }

            // Set the initial font family in the combo box to Calibbri
            FontFamily defaultFontFamily = new Font("Calibri", 12).FontFamily;
            // Building a Font resolves the family name; if Calibri is not installed another family
            // is substituted and that name is selected instead, provided it appears in the list.
            FontFamilyCombo.SelectedItem = defaultFontFamily.Name;
            #endregion
            #region Font Size 1
            // Populate the font size combo box with a range of font sizes
            for (int i = 8; i <= 72; i += 2)
            {
                // Same 8 to 72 range for the second toolbar, filled separately so the two pickers
                // hold independent selections.
                FontSizeCombo1.Items.Add(i);
            }
            // Set the initial font size in the combo box to 12
            FontSizeCombo1.SelectedItem = 12;

            // Populate the font combo box with available font names
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                FontFamilyCombo1.Items.Add(fontFamily.Name);
            }

            // Set the initial font family in the combo box to Calibbri
            FontFamily defaultFontFamily1 = new Font("Calibri", 12).FontFamily;
            FontFamilyCombo1.SelectedItem = defaultFontFamily1.Name;
            #endregion
            // Filling the list sets cmbInstitute's DataSource, which can raise
            // cmbInstitute_SelectedIndexChanged and cascade into the exam list before the branch
            // below runs.
            FillInstitutecmb();
            // Only this particular user id with organisation 0 gets the institute drop-down;
            // everyone else sees a label naming a single institute.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstitute.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                if (cmbInstitute.Items.Count > 1)
                {
                    // Index 0 is the --Select-- placeholder, so index 1 is the first real
                    // institute in name order; selecting it fires the exam-list handler.
                    cmbInstitute.SelectedIndex = 1;
                    lblinstitute.Text = cmbInstitute.Text.ToString();
                }
                else
                {
                    lblinstitute.Text = "No institute available";
                }

            }
            #region Online licence check
            // The licence call runs on a thread-pool task and is awaited, so Load yields to the UI
            // while it waits. On failure the warning box is shown from that worker thread and
            // Application.Exit follows once it is dismissed; a valid licence changes nothing.
            await Task.Run(async () =>
            {
                // Check the license key and status
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                // If the license is not valid, close the form and application
                if (isValid)
                {

                }
                else
                {
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            });
            #endregion
        }
        #endregion

        #region Fill Institute CMB
        /// <summary>
        /// Loads institutes that have generated exams into cmbInstitute, with a --Select-- row of
        /// InstId 0 at the top. The query depends on the login: one branch lists every qualifying
        /// institute, the other only those tied to the logged-in user's organisation and email.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The delete checks sit in the LEFT JOIN's ON clause, so a deleted exam row or
                    // deleted institute leaves IM.name null and the WHERE drops that row; the
                    // result is every live institute with at least one live generated exam, once
                    // each thanks to DISTINCT.
                    query = @"SELECT DISTINCT 
                                        GE.InstId,
                                        IM.name AS [Institute]
                                    FROM 
                                        Generate_Exam GE
                                    LEFT JOIN 
                                        Institute_Master IM 
                                        ON IM.Inid = GE.InstId
                                        AND GE.DeleteStatus = 0
                                        AND IM.DeleteStatus = 0
                                    WHERE 
                                        IM.name IS NOT NULL AND GE.InstId IS NOT NULL 
                                    ORDER BY 
                                        IM.name";
                }
                else
                {
                    // The WHERE conditions on IM and UM make both left joins behave as inner
                    // joins, so an institute appears only if it, its generated exams and a live
                    // UserMaster row with the user's email all belong to @OrgId.
                    query = @"select DISTINCT GE.InstId,IM.name [Institute] from Generate_Exam GE
                                        left join Institute_Master IM on IM.Inid = GE.InstId
										LEFT JOIN UserMaster UM ON UM.InstituteId = GE.InstId 
                                        where IM.OrganizationId = @OrgId
										and GE.OrganizationId = @OrgId
										and UM.OrganizationId = @OrgId
										and GE.DeleteStatus=0
                                        and IM.DeleteStatus=0 
										and UM.DeleteStatus=0
										AND UM.Email = @LogUserId
                                        order by IM.name";
                }

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@OrgId", OrgId);
                    AddParameter(command, "@LogUserId", LogUserId);
                    using (DbDataAdapter adper = _dbManager.CreateDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        adper.Fill(dt);
                        // The adapter has already buffered every row, so the connection can be
                        // closed before the combo is bound.
                        connection.Close();

                        DataRow drNew;

                        drNew = dt.NewRow();
                        drNew[0] = (int)(0);
                        drNew[1] = "--Select--";

                        // Inserted after the fill so the placeholder stays first regardless of the
                        // ORDER BY.
                        dt.Rows.InsertAt(drNew, 0);


                        cmbInstitute.DataSource = dt;
                        cmbInstitute.DisplayMember = "Institute";
                        cmbInstitute.ValueMember = "InstId";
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
        #endregion

        #region Clear Exam Details
        /// <summary>
        /// Resets every exam detail box and the question grid and hides the booklet buttons,
        /// returning Clear to x=924, the spot the jumble button takes when shown. Both selection
        /// handlers call it first, so details from the previous choice are cleared before the new
        /// ones load.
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
            dgvGenExamQue.DataSource = null;
            dgvGenExamQue.DataSource = null;
            dgvGenExamQue.Columns.Clear();
            btnSaveBltJumb.Visible = false;
            btnImport.Visible = false;
            btnExport.Visible = false;
            btnSetBltJumb.Visible = false;
            btnClear.Location = new Point(924, 29);
        }
        #endregion

        #region Institute CMB Selected Index Changed : Fill Exam CMB
        /// <summary>
        /// Clears the exam details, then lists the selected institute's exams that have at least
        /// one live generated exam, with a --Select-- row of Eid 0 first. Binding cmbExam can fire
        /// cmbExam_SelectedIndexChanged, continuing the cascade.
        /// </summary>
        private void cmbInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClearExamDetails();
                DbConnecton();
                string query = @"select DISTINCT Exam_Master.Eid,Exam_Master.ExamName from Generate_Exam
                                   left join Exam_Master on Exam_Master.Eid = Generate_Exam.ExamId
                                   where  Exam_Master.DeleteStatus=0 and Generate_Exam.DeleteStatus=0
                                   and Exam_Master.InstituteId = @InstId
                                   order by Exam_Master.ExamName";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    // SelectedValue is the InstId of the chosen row, which is 0 on the
                    // placeholder.
                    AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        connection.Close();

                        DataRow drNew;

                        drNew = dt.NewRow();
                        drNew[0] = (int)(0);
                        drNew[1] = "--Select--";

                        dt.Rows.InsertAt(drNew, 0);


                        cmbExam.DataSource = dt;
                        cmbExam.DisplayMember = "ExamName";
                        cmbExam.ValueMember = "Eid";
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
        #endregion

        #region Exam CMB Selected Index Changed : Fill Exam Details
        /// <summary>
        /// Fills the exam-level boxes from Exam_Master, then counts and lists the exam's sections
        /// that appear in live generated exams for the selected institute.
        /// </summary>
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClearExamDetails();
                DbConnecton();
                string query = @"select NoQuestion,OptionPerQue,Negative,TotalMarks
                                            from Exam_Master
                                            where DeleteStatus=0 and Eid=@Eid";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    // The same Eid also filters sections by Section_Master.ExamId in the second
                    // query.
                    AddParameter(command, "@Eid", cmbExam.SelectedValue);
                    using (DbDataReader dr = _dbManager.CreateDataReader(command))
                    {
                        // With no matching exam row the boxes stay as ClearExamDetails left them,
                        // and only the section query runs.
                        if (dr.HasRows)
                        {
                            dr.Read();
                            txtNoOfQue.Text = dr["NoQuestion"].ToString();
                            txtOptPerQue.Text = dr["OptionPerQue"].ToString();
                            txtTotMarks.Text = dr["TotalMarks"].ToString();
                            string negative = dr["Negative"].ToString();
                            // The Negative column's text is "True" when it reads as a boolean and
                            // "1" when it reads as a number, so both forms map to Yes; anything
                            // else, including a DBNull that prints as an empty string, maps to No.
                            if (negative == "1" || negative == "True")
                            {
                                txtNegative.Text = "Yes";
                            }
                            else
                            {
                                txtNegative.Text = "No";
                            }
                            // The reader is closed before the section query runs on the same
                            // connection, since a connection normally allows only one open reader
                            // at a time.
                            dr.Close();
                        }
                        else
                        {
                            dr.Close();
                        }
                    }
                }

                // A section must belong to the exam and institute in Section_Master and be
                // referenced by a live Generate_Exam row; DISTINCT collapses the many generated
                // rows per section into one.
                string query1 = @"select DISTINCT Section_Master.Sid,Section_Master.Name from Generate_Exam 
                          left join Section_Master on  Section_Master.Sid = Generate_Exam.SectionId
                          where Generate_Exam.DeleteStatus=0 and Section_Master.DeleteStatus=0 and Section_Master.ExamId=@Exid 
                          and Section_Master.InstituteId=@InstId";
                using (DbCommand command = _dbManager.CreateCommand(query1, connection))
                {
                    AddParameter(command, "@Exid", cmbExam.SelectedValue);
                    AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        // Counted before the placeholder is inserted, so three sections show as 3
                        // while the combo lists four entries.
                        txtNoOfSection.Text = dt.Rows.Count.ToString();

                        DataRow drNew;

                        drNew = dt.NewRow();
                        drNew[0] = (int)(0);
                        drNew[1] = "--Select--";

                        dt.Rows.InsertAt(drNew, 0);


                        cmbSection.DataSource = dt;
                        cmbSection.DisplayMember = "Name";
                        cmbSection.ValueMember = "Sid";
                        connection.Close();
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
        #endregion

        #region Section CMB Selected Index Changed 
        /// <summary>
        /// Lists the distinct booklets generated for the chosen institute, exam and section, with a
        /// --Select-- row first, and binds them to cmbBooklate using the booklet text as both
        /// display and value.
        /// </summary>
        private void cmbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string query = @"select DISTINCT Booklate from Generate_Exam
                                      where DeleteStatus=0 and InstId=@InstId 
                                        and ExamId=@Exid and SectionId=@Sid";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(command, "@Exid", cmbExam.SelectedValue);
                    AddParameter(command, "@Sid", cmbSection.SelectedValue);
                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        connection.Close();
                        DataRow drNew;

                        drNew = dt.NewRow();
                        // The result has only the Booklate column, so the placeholder text goes in
                        // column 0 instead of an id and name pair as in the other lists.
                        drNew[0] = "--Select--";

                        dt.Rows.InsertAt(drNew, 0);


                        cmbBooklate.DataSource = dt;
                        cmbBooklate.DisplayMember = "Booklate";
                        cmbBooklate.ValueMember = "Booklate";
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
        #endregion
        #region Overlay Panel
        /// <summary>
        /// Builds a grey panel at alpha 80 of 255, about 31% opaque, that fills its parent when
        /// docked; it starts hidden and disabled.
        /// </summary>
        private void CreateOverlayPanel()
        {
            overlayPanel = new Panel
            {
                Size = this.ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray),
                Dock = DockStyle.Fill,
                Visible = false,
                Enabled = false
            };
        }

        /// <summary>
        /// Shows the overlay above its sibling controls; does nothing when the panel has not been
        /// created or has been released by HideOverlay.
        /// </summary>
        private void ShowOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Hides the overlay, moves it behind its siblings and drops the reference, so a later
        /// ShowOverlay does nothing until CreateOverlayPanel runs again.
        /// </summary>
        private void HideOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = false;
                overlayPanel.SendToBack();
                overlayPanel = null;
            }
        }
        #endregion
    }
}
