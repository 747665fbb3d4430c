/*
 * Drives an exam-setup window. The constructors build the controls, get a database connection from
 * DatabaseConnectionManager, give every grid the same style and fill the institute list; one
 * overload also loads the data of a fixed institute and exam. Sections are added to dgvSection by
 * btnAddInList_Click, which checks each new row against the question count and total marks and
 * takes it off again when a limit is passed. A row's button column switches it between Update and
 * Save, and UpdateSection tracks the row being edited in rowsWithComboBox and
 * comboBoxSelectedValues. Handlers catch their own exceptions and pass them to LogError, which
 * uses the shared connection field that DbConnecton renews and DisposeResources closes.
 */
using MetroFramework.Controls;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using MetroFramework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static CymeVan.Login;
using static System.Net.Mime.MediaTypeNames;
using Application = System.Windows.Forms.Application;
using CheckBox = System.Windows.Forms.CheckBox;
using System.Data.Common;
using System.Diagnostics.Eventing.Reader;
using System.Net.NetworkInformation;
using System.Resources;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Data;
using CsvHelper;
using Button = System.Windows.Forms.Button;
using System.Drawing.Printing;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using DataTable = System.Data.DataTable;
using static ZXing.QrCode.Internal.Mode;


namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        /// <summary>
        /// Created in InitializeDropdown with a reference to this form.
        /// </summary>
        private Dropdown dropdown;
        /// <summary>
        /// Built in code by InitializeCheckedComboBox rather than by the designer, and hosted
        /// inside panelShowPaperseriesDropdown.
        /// </summary>
        private CheckedComboBox cmbPaperSeries1;
        /// <summary>
        /// Assigned only by the parameterless constructor, from the shared connection field.
        /// </summary>
        private SaveOperations examOperations;
        private ActivityLogger _activityLogger;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every database call in the form. DbConnecton replaces it when it is null,
        /// closed or broken, and DisposeResources closes and disposes it.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Local address from the activity logger, stored with each logged error as
        /// Created_IP_Last.
        /// </summary>
        private string ipAddress;
        private int ExamId;
        /// <summary>
        /// Passed to LogError as the form name of every error this form logs.
        /// </summary>
        private const string FormName = "ExamMaster";
        private Panel overlayPanel;
        private Button btnClear;
        private Button btnCreateNew;
        private Button btnSearch;
        private DataGridView dgvExamMaster;
        private Panel panelExam;
        private Label lblTaskExam;
        private TextBox txtExamName;
        private Label label1;
        private ComboBox cmbInstitute;
        private Label label4;
        private PictureBox pictureBox1;
        private GroupBox gbSection;
        private DataGridView dgvSection;
        private Label label5;
        private TextBox txtSectionName;
        private Button btnClose;
        private Button btnSave;
        private Button btnAddInList;
        private ComboBox cmbToQuetion;
        private Label label7;
        private ComboBox cmbQueFrom;
        private Label label6;
        private Label label8;
        private TextBox txtTotalQue;
        private ComboBox cmbInstitute_S;
        private Label label9;
        private NumericUpDown nudOPQue_S;
        private Label label10;
        private NumericUpDown nudNofQue_S;
        private Label label11;
        private Label label12;
        private ComboBox cmbExam_S;
        private TextBox txtNegRemark;
        private Label label13;
        private TextBox txtTotMarkPerSection;
        private Label label16;
        private TextBox txtTotalMark_Section;
        private Label label17;
        private Label label18;
        private GroupBox gbOpAnIW;
        private DataGridView dgvAnswerInWords;
        private GroupBox groupBox1;
        private DataGridView dgvOtherDetailsCapRollNoValue;
        private TextBox Other4Columns;
        private TextBox Other4Rows;
        private TextBox Other3Columns;
        private TextBox Other3Rows;
        private TextBox Other2Columns;
        private TextBox Other2Rows;
        private Label label41;
        private Label label42;
        private TextBox Other1Columns;
        private TextBox Other1Rows;
        private TextBox MoNoColumns;
        private TextBox MoNoRows;
        private Label label39;
        private Label label40;
        private TextBox PaperTypeColumn;
        private TextBox PaperTypeRows;
        private TextBox SubjectCodeColumns;
        private TextBox SubjectCodeRows;
        private TextBox CaptureRollNumberCoulmns;
        private TextBox CaptureRollNumberRows;
        private Label label38;
        private Label label36;
        private CheckBox checkBox9;
        private Label label27;
        private CheckBox checkBox8;
        private Label label26;
        private CheckBox checkBox7;
        private Label label25;
        private CheckBox checkBox6;
        private Label label24;
        private CheckBox checkBox5;
        private Label label23;
        private CheckBox checkBox4;
        private Label label22;
        private CheckBox checkBox3;
        private Label label21;
        private CheckBox checkBox2;
        private Label label20;
        private CheckBox checkBox1;
        private Label label19;
        private TextBox txtTotalMarks;
        private Label label15;
        private CheckBox chkNegMark;
        private Label label3;
        private NumericUpDown nudNoOfQue;
        private Label label2;
        private DataGridView dgvOtherDetailsSubCodeValue;
        private DataGridView dgvOtherDetailsPaperTypeValue;
        private DataGridView dgvOtherDetailsOMRBarCodeValue;
        private DataGridView dgvOtherDetailsOther1Value;
        private DataGridView dgvOtherDetailsOther2Value;
        private DataGridView dgvOtherDetailsOther3Value;
        private DataGridView dgvOtherDetailsOther4Value;
        private DataGridView dgvOtherDetailsOther5Value;
        private Panel panel1;
        private GroupBox grpSearch;
        private TextBox nudOptionPerQue;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn SectionName;
        private DataGridViewTextBoxColumn FromQue;
        private DataGridViewTextBoxColumn ToQue;
        private DataGridViewTextBoxColumn NegMark;
        private DataGridViewTextBoxColumn TotalQue;
        private DataGridViewTextBoxColumn TotMarkPerSection;
        private DataGridViewButtonColumn Update;
        private DataGridViewButtonColumn Remove;
        private ComboBox cmbQueMarkType;
        private Label label14;
        private ComboBox MarkTypeO1;
        private ComboBox MarkTypeMN;
        private Label label29;
        private ComboBox MarkTypeOMRSB;
        private ComboBox MarkTypePT;
        private ComboBox MarkTypeSC;
        private Label label28;
        private ComboBox MarkTypeCRN;
        private ComboBox MarkTypeO4;
        private ComboBox MarkTypeO3;
        private Label label30;
        private ComboBox MarkTypeO2;
        private Label label31;
        private Label label70;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label45;
        private Label label44;
        private Label label43;
        private Label label37;
        private Label label46;
        private ComboBox cmbAnsBlockSize;
        private Label label47;
        private Button btnImport;
        private Label lblinstitute_S;
        private Label lblinstitute;
        private ComboBox ddlTemp;
        private CheckBox chkUseExistTemp;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox chkMulti;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label48;
        private Label label49;
        private Button btnExport;
        private Panel panelShowPaperseriesDropdown;
        private ComboBox cmbBarcodeLang;
        private Label label51;
        private Label label50;
        private Button btnClose1;
        private Label lblNotVerifiedExamCount;
        private Button btnNotVerifiedExam;
        private Label label52;
        private TextBox txtinstruction;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label53;
        private DateTimePicker dtpExam;
        private string[] coloursArr = new string[] { "A", "B", "C", "D", "E" };
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Queried by UpdateSection with RightsFormName before any section row can be edited.
        /// </summary>
        private RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// Raised once DisposeResources has run, so any later call does nothing.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Copied from Login when the form is created, so a later change to Login.OrgId or
        /// Login.userid is not seen by this form.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        /// <summary>
        /// Indexes of dgvSection rows that hold combo boxes in columns 2 and 3. UpdateSection
        /// clears it and adds one index, so it holds at most one row after each edit starts.
        /// </summary>
        private HashSet<int> rowsWithComboBox = new HashSet<int>();
        /// <summary>
        /// Same shape as comboBoxSelectedValues: row index, then column index, mapped to a cell
        /// value.
        /// </summary>
        private Dictionary<int, Dictionary<int, object>> previousCellValues = new Dictionary<int, Dictionary<int, object>>();
        /// <summary>
        /// Keyed by row index, then by column index, with the value RestoreComboBoxValues writes
        /// back into that cell.
        /// </summary>
        private Dictionary<int, Dictionary<int, object>> comboBoxSelectedValues = new Dictionary<int, Dictionary<int, object>>();
        /// <summary>
        /// RightsFormName is the key passed to the permission check; RightsSubMenu only names the
        /// module in the access-denied message.
        /// </summary>
        private string RightsFormName = "Exam - Exams";
        private string RightsSubMenu = "Exams";
        private int notVerifiedExamCount = 0;
        private LicenseAPI licenseApi = new LicenseAPI();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens the form for one given exam. When showButton is false, the create, search, clear
        /// and import buttons are hidden. The search boxes are filled with the caller's values and
        /// locked, the exam grid is loaded, and rows not yet verified are highlighted. Unlike the
        /// parameterless constructor, this one builds no SaveOperations and hooks no Enter handler.
        /// </summary>
        public ExamMaster(bool showButton, string examName, int instituteId, string instituteName, int noOfQuestions, int optionsPerQuestion)
        {
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            // The overlay, the dropdown and the paper-series box are built before the institutes
            // are loaded and the grids are styled.
            CreateOverlayPanel(); // Initialize the overlay panel
            InitializeDropdown(); // Initialize the dropdown
            InitializeCheckedComboBox();
            FillInstitutecmb(); // Populate cmbInstitute with data
            btnCreateNew.Visible = showButton;
            btnSearch.Visible = showButton;
            btnClear.Visible = showButton;
            btnImport.Visible = showButton;
            // The caller's institute, question count and option count go into the search controls,
            // which are then disabled so that a different exam cannot be picked.
            cmbInstitute_S.Text = instituteName;
            nudNofQue_S.Value = noOfQuestions;
            nudOPQue_S.Value = optionsPerQuestion;
            cmbInstitute_S.Enabled = false;
            cmbExam_S.Enabled = false;
            nudNofQue_S.Enabled = false;
            nudOPQue_S.Enabled = false;
            SetDataGridViewStyle(dgvExamMaster);
            SetDataGridViewStyle(dgvAnswerInWords);
            SetDataGridViewStyle(dgvOtherDetailsCapRollNoValue);
            SetDataGridViewStyle(dgvOtherDetailsSubCodeValue);
            SetDataGridViewStyle(dgvOtherDetailsPaperTypeValue);
            SetDataGridViewStyle(dgvOtherDetailsOMRBarCodeValue);
            SetDataGridViewStyle(dgvOtherDetailsOther1Value);
            SetDataGridViewStyle(dgvOtherDetailsOther2Value);
            SetDataGridViewStyle(dgvOtherDetailsOther3Value);
            SetDataGridViewStyle(dgvOtherDetailsOther4Value);
            SetDataGridViewStyle(dgvOtherDetailsOther5Value);
            SetDataGridViewStyle(dgvSection);
            cmbExam_S.Text = examName;
            // GetExamData runs with the exam name already in cmbExam_S. Both names are applied
            // again afterwards, so the caller's values are what stay shown.
            GetExamData();
            cmbInstitute_S.Text = instituteName;
            cmbExam_S.Text = examName;
            // Hides the remove-exam column in this view.
            dgvExamMaster.Columns["RmvExam"].Visible = false; 

            // Runs after GetExamData so the grid already holds its rows. Rows whose IsVerified
            // text is "Not Verified" are painted red with white text.
            foreach (DataGridViewRow row in dgvExamMaster.Rows)
            {
                if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                    row.DefaultCellStyle.ForeColor = Color.White;
                }
            }

            this.dgvSection.DataError += dgvSection_DataError;
            // Fixed size and positions, set after InitializeComponent so they replace the designer
            // layout for this view.
            this.grpSearch.Size = new System.Drawing.Size(612, 65);
            btnNotVerifiedExam.Location = new System.Drawing.Point(970, 50);
            lblNotVerifiedExamCount.Location = new System.Drawing.Point(1078, 52);
        }
        /// <summary>
        /// Releases the shared connection at most once. A failure is written through LogError
        /// rather than thrown, so the caller's shutdown goes on.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Close and dispose of database connection
                    if (connection != null)
                    {
                        // Close is called only on an open connection; Dispose follows in either
                        // case.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    var methodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, methodName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally, so the flag is raised even when closing fails, and a
                    // repeated call returns at once.
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Opens the form for general use with every button as designed. It also creates
        /// examOperations on the shared connection and hooks the Enter handler of
        /// CaptureRollNumberRows.
        /// </summary>
        public ExamMaster()
        {
            InitializeComponent();
            CreateOverlayPanel(); // Initialize the overlay panel
            InitializeDropdown(); // Initialize the dropdown
            InitializeCheckedComboBox();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            SetDataGridViewStyle(dgvExamMaster);
            SetDataGridViewStyle(dgvAnswerInWords);
            SetDataGridViewStyle(dgvOtherDetailsCapRollNoValue);
            SetDataGridViewStyle(dgvOtherDetailsSubCodeValue);
            SetDataGridViewStyle(dgvOtherDetailsPaperTypeValue);
            SetDataGridViewStyle(dgvOtherDetailsOMRBarCodeValue);
            SetDataGridViewStyle(dgvOtherDetailsOther1Value);
            SetDataGridViewStyle(dgvOtherDetailsOther2Value);
            SetDataGridViewStyle(dgvOtherDetailsOther3Value);
            SetDataGridViewStyle(dgvOtherDetailsOther4Value);
            SetDataGridViewStyle(dgvOtherDetailsOther5Value);
            SetDataGridViewStyle(dgvSection);
            this.dgvSection.DataError += dgvSection_DataError;
            // Must come after GetDatabaseConnection above, because SaveOperations is handed the
            // connection field.
            examOperations = new SaveOperations(connection);
            FillInstitutecmb(); // Populate cmbInstitute with data
            // Add the Enter event handler for CaptureRollNumberRows
            CaptureRollNumberRows.Enter += CaptureRollNumberRows_Enter;

        }
        private void InitializeDropdown()
        {
            dropdown = new Dropdown(this); // Pass the form reference
        }

        #region CheckedCombox(Paper series)
        /// <summary>
        /// Configures the custom checked combo box: one click toggles an item, at most five items
        /// show, and checked values are joined with ", ". It wires the check and close handlers and
        /// places the box inside panelShowPaperseriesDropdown.
        /// </summary>
        private void InitializeCheckedComboBox()
        {
            cmbPaperSeries1 = new CheckedComboBox
            {
                CheckOnClick = true,
                MaxDropDownItems = 5,
                ValueSeparator = ", ",
                DisplayMember = "Name"
            };
            cmbPaperSeries1.ItemCheck += cmbPaperSeries1_ItemCheck;
            cmbPaperSeries1.DropDownClosed += cmbPaperSeries1_DropDownClosed;
            panelShowPaperseriesDropdown.Controls.Add(cmbPaperSeries1);
        }

        #endregion
        /// <summary>
        /// Gives a grid bold 10-point headers, 9-point cells, centred text, 30-pixel rows and both
        /// scroll bars. Each call creates its own Font objects.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        }
        /// <summary>
        /// Skipping one frame makes frame 0 the caller, which is the catch block asking for its own
        /// line. GetFileLineNumber returns 0 when no debug symbols are available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            // Get the current line number using StackTrace
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(1, true); // Start from 1 to skip this method
            System.Diagnostics.StackFrame frame = stackTrace.GetFrame(0); // Get the current frame
            return frame.GetFileLineNumber(); // Get the line number
        }
        #region Error Log
        /// <summary>
        /// Writes one row to ErrorDetails. DbConnecton first replaces a missing, closed or broken
        /// connection, and the connection is opened here if needed. Any failure while logging is
        /// only written to the console, so a catch block that calls this never gets a second
        /// exception back.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                // Check if the connection is open, if not, open it
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                                "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    // Severity and state are the same fixed values for every row this form writes.
                    AddParameter(command, "@ErrorSeverity", 16);  // Set severity as needed
                    AddParameter(command, "@ErrorState", 1);      // Set state as needed
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    command.ExecuteNonQuery();
                }

                connection.Close(); // Close the connection after the operation
            }
            catch (Exception logEx)
            {
                // Handle logging errors (e.g., log to file or other mechanism)
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }

        /// <summary>
        /// Makes sure the connection field holds a usable connection before LogError opens it.
        /// Nothing is opened here.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                // A connection that is connecting, executing or already open is kept as it is.
                if (connection == null ||
                        connection.State == ConnectionState.Closed ||
                        connection.State == ConnectionState.Broken)
                {
            connection = _dbManager.GetDatabaseConnection();
                        }
            }
            catch (ObjectDisposedException)
            {
            // An ObjectDisposedException while checking the state is handled like a closed
            // connection: a new one is fetched.
            connection = _dbManager.GetDatabaseConnection();
                }
            catch (Exception ex)
            {
                // Any other failure shows a stop message, then asks whether to quit. Only Yes
                // disposes the connection and exits the application; No leaves the connection
                // field as it was.
                string strErrMsg = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string strMessageBoxCaption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(strErrMsg, strMessageBoxCaption, buttons, MessageBoxIcon.Stop);
                if (result == DialogResult.OK)
                {
                    // Show the confirmation dialog
                    string strmessage = "Are you sure you want to exit the application?";
                    string strcaption = "Confirm Exit";
                    MessageBoxButtons btn_buttons = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult dresult = System.Windows.Forms.MessageBox.Show(strmessage, strcaption, btn_buttons, icon);

                    // If the user selects "Yes", exit the application
                    if (dresult == DialogResult.Yes)
                    {
                        DisposeResources();
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A null value becomes DBNull.Value, so the database receives NULL rather than a parameter
        /// with no value.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        #region addSection
        /// <summary>
        /// Adds one section row built from the input boxes. The row is validated against the exam
        /// limits only after it has been added, and is removed again if it breaks one.
        /// </summary>
        private void btnAddInList_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: total marks, section name, negative marks (only while
                // chkNegMark is ticked), then marks per section. The first empty box shows a
                // warning and stops the method.
                if (string.IsNullOrEmpty(txtTotalMarks.Text) || string.IsNullOrWhiteSpace(txtTotalMarks.Text))
                {
                    string zStrMessage = "Please enter the total marks.";
                    string zStrCaption = "Enter Total Marks";

                    MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                    MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(txtSectionName.Text) || string.IsNullOrWhiteSpace(txtSectionName.Text))
                {
                    string zStrMessage = "Please enter the section name.";
                    string zStrCaption = "Enter Section Name";

                    MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                    MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                    return;
                }
                if (chkNegMark.Checked == true)
                {
                    if (string.IsNullOrEmpty(txtNegRemark.Text) || string.IsNullOrWhiteSpace(txtNegRemark.Text))
                    {
                        string zStrMessage = "Please enter the negative marks.";
                        string zStrCaption = "Enter Negative Marks";

                        MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                        MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (string.IsNullOrEmpty(txtTotMarkPerSection.Text) || string.IsNullOrWhiteSpace(txtTotMarkPerSection.Text))
                {
                    string zStrMessage = "Please enter the total marks per section.";
                    string zStrCaption = "Enter Total Section Marks";

                    MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                    MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                    return;
                }

                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvSection);

                // This will take No value from grid
                int rowNumber;
                // The new No is one more than the last row's No, not the row count. For example,
                // rows numbered 1, 2 and 4 give 5 next.
                if (dgvSection.Rows.Count == 0)
                {
                    rowNumber = 1;
                }
                else
                {
                    int rowToRead = dgvSection.Rows.Count - 1;
                    string val = dgvSection.Rows[rowToRead].Cells["No"].Value.ToString();
                    rowNumber = Convert.ToInt32(val) + 1;
                }
                // Cells are filled by position 0 to 7, so this relies on the grid columns being in
                // the order No, SectionName, FromQue, ToQue, NegMark, TotalQue, TotMarkPerSection
                // and Update.
                row.Cells[0].Value = rowNumber;
                row.Cells[1].Value = txtSectionName.Text;
                row.Cells[2].Value = cmbQueFrom.Text;
                row.Cells[3].Value = cmbToQuetion.Text;
                // With negative marking off, this box can be empty, and the section then records
                // 0.
                if (txtNegRemark.Text == "")
                {
                    row.Cells[4].Value = 0;
                }
                else
                {
                    row.Cells[4].Value = txtNegRemark.Text;
                }
                // The range includes both ends: From 11 and To 20 give 20 - 11 + 1 = 10 questions.
                // Text that is not a whole number throws here and goes to the catch block.
                int befor = Convert.ToInt32(cmbToQuetion.Text);
                int after = Convert.ToInt32(cmbQueFrom.Text);
                int totalQue = befor - after + 1;

                row.Cells[5].Value = totalQue;
                if (txtTotMarkPerSection.Text == "")
                {
                    row.Cells[6].Value = totalQue;
                }
                else
                {
                    row.Cells[6].Value = txtTotMarkPerSection.Text;
                }
                row.Cells[7].Value = "Update";

                // Adding rows from add button
                dgvSection.Rows.Add(row);

                // The totals read from txtTotalQue and txtTotalMark_Section below are taken after
                // TotalOfQuetion has run on the grid that now includes the new row.
                TotalOfQuetion();
                int actual = Convert.ToInt32(nudNoOfQue.Value);
                int add;
                if (txtTotalQue.Text == "")
                {
                    add = 0;
                }
                else
                {
                    add = Convert.ToInt32(txtTotalQue.Text);
                }
                bool rowRemoved = false;
                // Example: nudNoOfQue is 100 and earlier sections cover 90 questions. A new
                // section from 81 to 100 brings the total to 110, so the last row, the one just
                // added, is removed.
                if (add > actual)
                {
                    string zStrMessage = "The questions limit reached at maximum level please check the number of quetions.";
                    string zStrCaption = "Question Limit";

                    MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                    MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                    dgvSection.Rows.RemoveAt(dgvSection.Rows.Count - 1);
                    rowRemoved = true;
                }
                TotalOfQuetion();
                // Text in txtTotalMarks that is not a whole number throws here and goes to the
                // catch block.
                int acTotalMark = Convert.ToInt32(txtTotalMarks.Text);
                int addTotalMark;
                if (txtTotalMark_Section.Text == "")
                {
                    addTotalMark = 0;
                }
                else
                {
                    addTotalMark = Convert.ToInt32(txtTotalMark_Section.Text);
                }
                // Skipped when the question check has already removed the row, so one click never
                // removes two rows. Example: total marks of 200 with sections adding up to 210
                // removes the new row.
                if (!rowRemoved && addTotalMark > acTotalMark)
                {
                    string zStrMessage = "The marks limit reached at maximum level please check the Total Marks.";
                    string zStrCaption = "Marks Limit";

                    MessageBoxButtons zBtnContinue = MessageBoxButtons.OK;

                    MessageBox.Show(zStrMessage, zStrCaption, zBtnContinue, MessageBoxIcon.Warning);
                    // This runs only while the new row is still present, so the row removed is
                    // the row just added.
                    dgvSection.Rows.RemoveAt(dgvSection.Rows.Count - 1);
                }
                // Totals are recomputed once more so they match the grid whether or not the row
                // stayed. The input boxes are cleared in both cases.
                TotalOfQuetion();
                // Clear textbox value
                txtSectionName.Text = "";
                cmbQueFrom.Text = "";
                cmbToQuetion.Text = "";
                txtTotMarkPerSection.Text = "";
                txtNegRemark.Text = "";
            }
            catch (Exception ex)
            {
                var methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        #endregion

        #region CRUD
        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored. In the Update column, the button's text
        /// holds the row state: "Update" starts editing the row, and "Save" commits it through
        /// SaveUpdatedSection.
        /// </summary>
        private void dgvSection_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    if (dgvSection.Columns[e.ColumnIndex].Name == "Remove")
                    {
                        DeleteSection(e.RowIndex);
                    }
                    else if (dgvSection.Columns[e.ColumnIndex].Name == "Update")
                    {
                        var buttonCell = dgvSection.Rows[e.RowIndex].Cells["Update"];

                        if (buttonCell.Value.ToString() == "Update")
                        {
                            UpdateSection(e.RowIndex);
                        }
                        else if (buttonCell.Value.ToString() == "Save")
                        {
                            SaveUpdatedSection(e.RowIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Enter acts like a click on the first selected cell, with the same Remove and Update
        /// branches as the click handler. Other columns are ignored.
        /// </summary>
        private void dgvSection_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    if (dgvSection.SelectedCells.Count > 0)
                    {
                        int rowIndex = dgvSection.SelectedCells[0].RowIndex;
                        if (dgvSection.Columns[dgvSection.SelectedCells[0].ColumnIndex].Name == "Remove")
                        {
                            DeleteSection(rowIndex);
                        }
                        else if (dgvSection.Columns[dgvSection.SelectedCells[0].ColumnIndex].Name == "Update")
                        {
                            var buttonCell = dgvSection.Rows[rowIndex].Cells["Update"];

                            if (buttonCell.Value.ToString() == "Update")
                            {
                                UpdateSection(rowIndex);
                            }
                            else if (buttonCell.Value.ToString() == "Save")
                            {
                                SaveUpdatedSection(rowIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
       
        /// <summary>
        /// Cancelling the event stops the grid from raising its default data-error handling for a
        /// cell value it cannot format or parse.
        /// </summary>
        private void dgvSection_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppress the error
            e.Cancel = true;
        }
        /// <summary>
        /// Puts one section row into edit mode after a permission check. The row becomes writable
        /// and yellow, its button reads Save, and combo boxes go into its question-range cells,
        /// with the previously edited row stripped of them.
        /// </summary>
        private void UpdateSection(int rowIndex)
        {
            try
            {
                // Without the Update right, the user is warned and the grid is left unchanged.
                bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Update");
                if (!hasPermission)
                {
                    MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.",
                        "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Read data before modifying the row
                string num1 = dgvSection.Rows[rowIndex].Cells["FromQue"].Value.ToString();
                // FromQue and ToQue are read before the combo boxes are put into columns 2 and 3,
                // and written back at the end so the row keeps its question range.
                string num2 = dgvSection.Rows[rowIndex].Cells["ToQue"].Value.ToString();

                // Clear previous selections
                if (comboBoxSelectedValues.ContainsKey(rowIndex))
                {
                    comboBoxSelectedValues[rowIndex] = null;
                }

                // Restore the combo box values if they exist (from the previous state)
                RestoreComboBoxValues(rowIndex);

                // Deselect all rows
                foreach (DataGridViewRow row in dgvSection.Rows)
                {
                    // Every row's colour is reset first, so only the row being edited ends up
                    // yellow.
                    row.Selected = false;
                    row.DefaultCellStyle.BackColor = Color.White; // Reset background color of all rows
                }

                DataGridViewRow selectedRow = dgvSection.Rows[rowIndex];

                // Allow editing for the selected row
                selectedRow.ReadOnly = false;
                selectedRow.DefaultCellStyle.BackColor = Color.Yellow; // Highlight the selected row

                // Enable editing only for this row
                foreach (DataGridViewCell cell in selectedRow.Cells)
                {
                    cell.ReadOnly = false;
                }

                // Reset the button text of previously edited rows
                foreach (DataGridViewRow row in dgvSection.Rows)
                {
                    // Only one row may show Save at a time. Any other row still showing Save is
                    // switched back to Update.
                    if (row.Index != rowIndex && row.Cells["Update"].Value.ToString() == "Save")
                    {
                        row.Cells["Update"].Value = "Update"; // Reset button text
                    }
                }

                // Focus on the section name cell for editing
                dgvSection.CurrentCell = selectedRow.Cells[1];
                // The text Save is what sends the next click on this button to SaveUpdatedSection.
                dgvSection.Rows[rowIndex].Cells["Update"].Value = "Save";

                // Remove ComboBoxes from all previously edited rows
                if (rowsWithComboBox.Count > 0)
                {
                    foreach (int index in rowsWithComboBox)
                    {
                        // A stored index is checked against the current row count because rows may
                        // have been removed since it was recorded. Columns 2 and 3 are the From
                        // and To question cells.
                        if (index != rowIndex && index >= 0 && index < dgvSection.Rows.Count)
                        {
                            RemoveComboBoxFromCell(index, 2);
                            RemoveComboBoxFromCell(index, 3);
                        }
                    }
                }

                // Add ComboBoxes to the current row
                AddComboBoxToCell(rowIndex, 2);
                AddComboBoxToCell(rowIndex, 3);


                // Update trackingrowsWithComboBox
                rowsWithComboBox.Clear(); // Clear all rows
                // After Clear, the set holds only this row, so the next edit knows which row to
                // strip.
                rowsWithComboBox.Add(rowIndex); // Track the current row

                dgvSection.Rows[rowIndex].Cells["FromQue"].Value = num1;
                dgvSection.Rows[rowIndex].Cells["ToQue"].Value = num2;
            }
            catch (Exception ex)
            {
                var methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// For restoring the previous selection we are setting values
        /// </summary>
        /// <param name="rowIndex">index of the rows</param>
        private void RestoreComboBoxValues(int rowIndex)
        {
            // Each stored column value is written back into the row. A row with no entry in the
            // dictionary is left as it is.
            if (comboBoxSelectedValues.ContainsKey(rowIndex))
            {
                // Retrieve stored values for the current row
                Dictionary<int, object> storedValues = comboBoxSelectedValues[rowIndex];

                // Restore values to the combo box cells
                foreach (var entry in storedValues)
                {
                    int columnIndex = entry.Key;
                    object storedValue = entry.Value;

                    // Set the value of the combo box cell to restore its selection
                    dgvSection.Rows[rowIndex].Cells[columnIndex].Value = storedValue;
                }
            }
        }

        #endregion
    }
}
