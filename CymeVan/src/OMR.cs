/*
 * Drives the OMR scanning screen. The constructor builds the form, the activity logger, the
 * database manager with one shared connection, and the scanner hook on the Twain singleton. On
 * load, OMR_Load clears leftover grids, resets the static selection fields and fills the institute
 * list according to the logged-in user. It then checks the licence in the background and shuts the
 * application down if the check fails. Every query first calls DbConnecton to make sure the shared
 * connection field is usable, and closes it afterwards. Failures are written to the ErrorDetails
 * table through LogError, with the method name and the caller's line number.
 */
using AForge.Imaging.Filters;
using CsvHelper;
using CsvHelper.Configuration;
using CymeVan.Properties;
using MetroFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using Bitmap = System.Drawing.Bitmap;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;


namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        public Point currentMouseLocation = Point.Empty;
        private bool msgfilter = false;
        private Dictionary<int, int> answers = new Dictionary<int, int>();
        /// <summary>
        /// Kept only so that a failed licence check can trigger deactivation through this form's
        /// own button handler.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Created in the constructor; its GetLocalIPAddress result is stored in ipAddress and
        /// written with every error row.
        /// </summary>
        private ActivityLogger _activityLogger;
        private RoleRightManager roleRightManager = new RoleRightManager();
        private CropMarkDetector cropMarkDetector;
        private string RightsFormName = "Scanning";
        private bool disposed = false;
        /// <summary>
        /// Twain.Instance is a shared singleton, so each constructed OMR form adds its own
        /// TransferReady handler to that same instance.
        /// </summary>
        private Twain tw;
        /// <summary>
        /// Copied once from Login's statics when the form is built; a later change on Login does
        /// not reach an open form.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        private string ipAddress;
        /// <summary>
        /// Hands out provider-neutral connections, commands, adapters and readers, so this form
        /// only ever uses the Db* base types.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        LicenseAPI licenseApi = new LicenseAPI();
        private Dictionary<string, DataRow> questionRows = new Dictionary<string, DataRow>();
        /// <summary>
        /// One connection shared by every query in the form. Helpers close it after each use rather
        /// than dispose it, and DbConnecton swaps in a new one when it is null, closed or broken.
        /// </summary>
        private DbConnection connection;
        private const string FormName = "OMR";
        private System.Windows.Forms.DataGridView dataGridViewResult;
        /// <summary>
        /// Holds the tick count captured when the form was constructed.
        /// </summary>
        TimeSpan ts = new TimeSpan(DateTime.Now.Ticks);
        public Point leftMouseButtonDownLocation = Point.Empty;
        public Boolean leftMouseButtonIsDown = false;
        private string Scan_Other1;
        private string Scan_Other2;
        private string Scan_Other3;
        private string Scan_Other4;

        public DialogResult result;
        private string resultString;

        /// <summary>
        /// Each list below pairs cropped bitmaps with question numbers, labels or block ids and
        /// answer-block sizes, as their tuple element names show.
        /// </summary>
        private List<Bitmap> croppedImages = new List<Bitmap>();
        private List<(Bitmap Image, int QuesNo, string Label)> mappedImages = new List<(Bitmap Image, int QuesNo, string Label)>();
        private List<(Bitmap Image, int QuestionNumber, string blockId, string AnswerBlockSize)> mappedImagesBlockWise = new List<(Bitmap Image, int QuestionNumber, string blockId, string AnswerBlockSize)>();
        private List<(Bitmap Bitmap, int QuestionNumber, string BlockId, string AnswerBlockSize)> mappedImagesResultBlockWise = new List<(Bitmap Bitmap, int QuestionNumber, string BlockId, string AnswerBlockSize)>();
        private List<(Bitmap Image, int QuestionNumber)> mappedImages1 = new List<(Bitmap Image, int QuestionNumber)>();
        private int currentIndex = -1;
        private List<int> studentIds = new List<int>();
        private int currentBlockIndex = 0;
        private List<BlockData> blocks;
        private bool messageShown = false;
        private int finalques;
        private static string rollNumber;
        private string examName;
        private string questionAnswerLog = "";
        private string blankQuestions = "";
        /// <summary>
        /// Captured once at construction in "yyyy-MM-dd HH:mm:ss" form, so every use within one
        /// form instance carries the same timestamp.
        /// </summary>
        private string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        /// <summary>
        /// These fields are static, so every OMR instance shares them and they outlive a closed
        /// form; OMR_Load resets them all when the form opens.
        /// </summary>
        private static int VarX;
        private static int VarY;
        private static int? InstIndex;
        /// <summary>
        /// When non-empty and not "0", cmbInstitute_SelectedIndexChanged uses this value as the
        /// institute id instead of the combo's selection.
        /// </summary>
        private static string InstValue;
        private static int? ExamIndex;
        private static string ExamValue;
        private static string ExamItem;
        // For ExistingRBtnValue001 TextBox
        private static string ExistingRBtnValue001;
        private static bool isExistingRBtnValue001Set;

        // For tempCb001 ComboBox (both index and value)
        private static int TempIndex;
        private static string TempValue;
        private static string TempTextBox;

        // For GenerateAnsValue001 TextBox
        private static string GenerateAnsValue001;
        private static bool isGenAnsValue001Set;

        // For BooklateCb001 ComboBox (both index and value)
        private static int BooklateIndex;
        private static string BooklateText;

        // For NoofQueTextBox
        private static string NoofQueTextBox;

        // For OptPerQueTextBox
        private static string OptPerQueTextBox;

        // For TotalMarksTextBox
        private static string TotalMarksTextBox;

        // For NegMarkingTextBox
        private static string NegMarkingTextBox;

        // For NoOfSecTextBox
        private static string NoOfSecTextBox;

        // For XTextbox and YTextbox
        private static string XTextBox;
        private static string YTextBox;

        private static string CheckBoxAutoCrop;
        private bool generateKeyChecked;
        private bool isADF;
        private bool isExisting;
        private string GenerateKeyCheckboxValue;
        private System.Windows.Forms.DataGridView ShowAnswerKeyGrid;
        private System.Windows.Forms.DataGridView dgv;
        private DataGridView dataGridViewAnswerKey;
        private int SectionId;
        private int MultiAttempt;
        private int yvalue;
        private int xvalue;
        private static Bitmap tempImage;
        private static string tempimagePath;
        private string TemplateImagePath;
        private int x1;
        private int y1;
        private string imagePath;
        private string TempimagePath;
        /// <summary>
        /// The control fields from here on are created and laid out by InitializeComponent, which
        /// the constructor runs first.
        /// </summary>
        private GroupBox dbScanOMR;
        private GroupBox gbScanAnalysis;
        private ComboBox cmbScanName;
        private Label label2;
        private ComboBox cmbExam;
        private Label label1;
        private CheckBox chkADF;
        private CheckBox chkDeskw;
        private Button btnScanImg;
        private CheckBox chkValFormNo;
        private CheckBox chkUseMobNasExN;
        private CheckBox chkDetMulAns;
        private CheckBox chkEnrollNewStudent;
        private CheckBox chkSaveimage;
        private CheckBox chkEnonAbvAns;
        private CheckBox chkUseMsgbx;
        private TextBox txtRollNo;
        private Label label4;
        private TextBox txtBatch;
        private Label label6;
        private TextBox txtScannedBooklate;
        private Label label7;
        private GroupBox gbOverAllMark;
        private Label label8;
        private TextBox txtNA;
        private Label label11;
        private TextBox txtNagMark;
        private Label label10;
        private TextBox txtPosMark;
        private Label label9;
        private TextBox txtMA;
        private GroupBox bgScanScreen;
        private ComboBox cmbInstitute;
        private Label label12;
        private GroupBox gbExamDetails;
        private Label label13;
        private TextBox txtNoOfQue;
        private TextBox txtOptPerQue;
        private Label label14;
        private TextBox txtTotMark;
        private Label label15;
        private TextBox txtNoOfSection;
        private Label label17;
        private TextBox txtNegMarking;
        private Label label16;
        private Label label18;
        private Label label20;
        private TextBox txtFinalMark;
        private RadioButton rbtnTWain;
        private RadioButton rbtnWIA;
        private Label label21;
        private GroupBox GrpScannerSetting;
        private Panel OMRSheetPortionImage;
        private Button NextButton;
        private Button PrevButton;
        private TextBox SheetPortionTB;
        private Label label22;
        private Button btnSelectScanImagesFolder;
        private CheckBox chkColorDropOur;
        private CheckBox chkCropOut;
        private Label label24;
        private RadioButton rbtFolder;
        private RadioButton rbtScanner;
        private TextBox txtSubCode;
        private Label label25;
        private TextBox txtMoNum;
        private Label label26;
        private TextBox txtOMRBarCode;
        private Label label5;
        private ComboBox cmbTemplate;
        private Label label27;
        private GroupBox GrpCropMark;
        private TextBox txtY;
        private Label label28;
        private TextBox txtX;
        private Label label29;
        private GroupBox groupBox2;
        private Button btnCreateTemplateName;
        private Label label31;
        private TextBox txtTamplateName;
        private Label label30;
        private RadioButton RadioButtonNew;
        private RadioButton RadioButtonExisting;
        private Label label32;
        private Label label33;
        private Label label35;
        private Label label34;
        private Label label37;
        private Label label36;
        private Label label39;
        private CheckBox chksavans;
        private CheckBox chkGenAnsKey;
        private PictureBox pictureBox1;
        private Label OMRsheetCountTitle;
        private ProgressBar ImageCountableProgressbar;
        private Label ImagesCount;
        private Label label19;
        private ComboBox cmbBooklate1;
        private Label label23;
        private Label lblinstitute;
        private Panel panel1;
        private string lastSelectedFolderPath = "";
        private CheckBox chkAutoCrop;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label38;
        private TextBox txtPer;
        private Label label40;
        private TextBox txtTotalMultiAttemptMarks;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before anything touches them, and the logger must
        /// exist before it can supply the IP address. A connection is fetched eagerly here, while
        /// later queries may replace it through DbConnecton.
        /// </summary>
        public OMR()
        {
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            tw = Twain.Instance;
            tw.TransferReady += Tw_TransferReady;
            this.DoubleBuffered = true; // automatically optimizes repainting, smoother updates
            cropMarkDetector = new CropMarkDetector();
        }

        /// <summary>
        /// Applies a bold 10-point Microsoft Sans Serif font, centred, to both headers and cells.
        /// It also fixes rows at 17 pixels and enables both scroll bars.
        /// </summary>
        private void SetDataGridViewStyle(System.Windows.Forms.DataGridView dataGridView)
        {
            // Set the default header style
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // Set the default cell style
            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            dataGridView.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            dataGridView.RowTemplate.Height = 17;
            dataGridView.ScrollBars = ScrollBars.Both;
        }
        /// <summary>
        /// Idempotent: the disposed flag is set in finally, so after one call every later call does
        /// nothing, even if closing threw. It releases only the shared connection.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    try
                    {
                        if (connection != null)
                        {
                            // Close only when open, so an already closed connection goes straight
                            // to Dispose.
                            if (connection.State == ConnectionState.Open)
                            {
                                connection.Close();
                            }
                            connection.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every catch block in this form follows this pattern: reflection supplies
                        // the method name and GetCurrentLineNumber supplies the line inside the
                        // catch, not the line where the exception was raised.
                        string methodName = MethodBase.GetCurrentMethod().Name;
                        int lineNumber = GetCurrentLineNumber();
                        LogError("Error while disposing resources:: " + ex, methodName, FormName, lineNumber);
                    }
                }
                finally
                {
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Rebuilds cmbScanName from the Twain source list with a "--SELECT DEVICE--" placeholder
        /// at index 0.
        /// </summary>
        private void PopulateSourcesDropdown()
        {
            List<string> sources = tw.GetSources();

            // Clear previous entries
            cmbScanName.Items.Clear();
            cmbScanName.Items.Add("--SELECT DEVICE--");

            // Populate the dropdown with available sources
            foreach (string source in sources)
            {
                cmbScanName.Items.Add(source);
            }

            // Set default selection to the first source if available
            if (sources.Count > 0)
            {
                cmbScanName.SelectedIndex = 0;
            }
            else
            {
                cmbScanName.SelectedIndex = -1; // No default selection if no sources found
            }
        }
        /// <summary>
        /// StackTrace(1, true) drops this method's own frame, so frame 0 is the caller.
        /// GetFileLineNumber returns 0 when no debug symbols are available, so logged line numbers
        /// can be 0.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true); // 1 to skip the current method itself
            StackFrame frame = stackTrace.GetFrame(0); // Get the immediate caller's frame
            return frame.GetFileLineNumber(); // Get the line number from the frame
        }
        /// <summary>
        /// A null value becomes DBNull.Value, because ADO.NET providers send SQL NULL only for
        /// DBNull. Parameters are added even when the query text does not reference them.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
        /// <summary>
        /// Inserts one ErrorDetails row with severity fixed at 16 and state at 1. The caller's
        /// message, event, form, line and this machine's IP go into the remaining columns.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // Logging runs from inside other methods' catch blocks, so it re-establishes the
                // shared connection itself rather than assume the caller left it usable.
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (" +
                                     "@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand command = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    AddParameter(command, "@ErrorSeverity", 16);
                    AddParameter(command, "@ErrorState", 1);
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    command.ExecuteNonQuery();
                }
                // This closes the shared connection, so a caller that still needs it must go back
                // through DbConnecton.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Handle the exception if logging fails
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }
        /// <summary>
        /// Replaces the shared connection when it is null or not in use, and keeps an open or
        /// executing one. It does not open the connection; callers either open it or rely on a call
        /// that opens it.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                // Worked cases: null goes to the first test and is replaced; Closed is replaced;
                // Open or Executing is kept; Broken is replaced through the second test.
                if (!(connection != null && connection.State != ConnectionState.Closed) || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection(); // Fetches a transient connection
                }
            }
            catch (ObjectDisposedException)
            {
                // If ObjectDisposedException is thrown, create a new connection.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                string errorMessage = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string title = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(errorMessage, title, buttons, MessageBoxIcon.Error);

                if (result == DialogResult.OK)
                {
                    string confirmMessage = "Are you sure you want to exit the application?";
                    string confirmTitle = "Confirm Exit";
                    MessageBoxButtons confirmButtons = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult confirmResult = MessageBox.Show(confirmMessage, confirmTitle, confirmButtons, icon);

                    if (confirmResult == DialogResult.Yes)
                    {
                        DisposeResources();
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// async void because it is a form event handler. The synchronous setup runs first, and the
        /// licence check is awaited after it, outside the try, so it runs even when setup failed.
        /// </summary>
        private async void OMR_Load(object sender, EventArgs e)
        {
            if (tempImage != null)
            {
                tempImage = null;
            }

            try
            {
                // Grids built during an earlier session are disposed before the panel is brought
                // to the front, so stale result views do not remain.
                if (dataGridViewAnswerKey != null)
                {
                    dataGridViewAnswerKey.Dispose(); // Release resources
                }

                if (dataGridViewResult != null)
                {
                    dataGridViewResult.Dispose();
                }
                if (ShowAnswerKeyGrid != null)
                {
                    ShowAnswerKeyGrid.Dispose();
                }
                if (dgv != null)
                {
                    dgv.Dispose();
                }

                panel1.BringToFront();
                this.Refresh();  // Refresh the form
                this.Invalidate(); // Invalidate the form to trigger a fresh repaint

                // Because these fields are static, a reopened form would otherwise inherit the
                // previous session's institute, exam, template and crop values.
                VarX = 0;
                VarY = 0;
                InstIndex = 0;
                InstValue = string.Empty;
                ExamIndex = 0;
                ExamValue = string.Empty;
                ExamItem = string.Empty;
                ExistingRBtnValue001 = string.Empty;
                CheckBoxAutoCrop = string.Empty;
                isExistingRBtnValue001Set = false;
                TempIndex = 0;
                TempValue = string.Empty;
                TempTextBox = string.Empty;
                GenerateAnsValue001 = string.Empty;
                isGenAnsValue001Set = false;
                BooklateIndex = 0;
                BooklateText = string.Empty;
                NoofQueTextBox = string.Empty;
                OptPerQueTextBox = string.Empty;
                TotalMarksTextBox = string.Empty;
                NegMarkingTextBox = string.Empty;
                NoOfSecTextBox = string.Empty;
                XTextBox = string.Empty;
                YTextBox = string.Empty;
                pictureBox1.Image = null;
                tempImage = null;
                tempimagePath = null;

                isExistingRBtnValue001Set = false;
                isGenAnsValue001Set = false;
                // Defaults for a new session: existing template, no ADF, auto-crop on, TWAIN
                // driver and scanner as the image source.
                RadioButtonExisting.Checked = true;
                RadioButtonNew.Checked = false;
                chkADF.Checked = false;
                chkAutoCrop.Checked = true;



                rbtnTWain.Checked = true;
                rbtScanner.Checked = true;
                // Manual X and Y crop entry is enabled only when auto-crop is off; with auto-crop
                // checked just above, load leaves both boxes disabled.
                if (chkAutoCrop.Checked)
                {
                    txtX.Enabled = false;
                    txtY.Enabled = false;
                }
                else
                {
                    txtX.Enabled = true;
                    txtY.Enabled = true;
                }
                // Must run before the branch below, which reads Items.Count and selects index 1
                // from the list this fills.
                FillInstitutecmb();

                // The "Obvitra" user with OrgId 0 chooses from every institute. Other users see
                // only a label showing the first real entry, index 1, because index 0 is the
                // "--Select--" row.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    cmbInstitute.Visible = true;
                }
                else
                {
                    lblinstitute.Visible = true;
                    if (cmbInstitute.Items.Count > 1)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, so for these users
                        // the institute's exams load at this point.
                        cmbInstitute.SelectedIndex = 1;
                        lblinstitute.Text = cmbInstitute.Text.ToString();
                    }
                    else
                    {
                        lblinstitute.Text = "No institute available";
                    }
                }

                // ToolTip for ADF and Deskew checkboxes
                ToolTip toolTip1 = new ToolTip();
                toolTip1.SetToolTip(chkADF, "Enable ADF (Automatic Document Feeder): \nAllows scanning of multiple pages at once.");
                toolTip1.SetToolTip(chkDeskw, "Enable Deskewing: \nAutomatically straightens skewed \nor tilted pages during scanning.");
                RetrieveLastSelectedFolderPath();

              
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, methodName, FormName, lineNumber);
            }

            // Runs on a thread-pool thread. When the key is not verified, the licence form's
            // deactivate button is clicked in programmatic mode. A warning is then shown,
            // resources are released and the application exits.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                }
                else
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    System.Windows.Forms.Application.Exit();
                }
            });
        }

        /// <summary>
        /// Binds cmbInstitute to Inid/Name with a "--Select--" row of Inid 0 at index 0. The
        /// "Obvitra" user with OrgId 0 gets all non-deleted institutes; other users get only
        /// institutes linked to their own UserMaster row by email and organisation.
        /// </summary>
        private void FillInstitutecmb()
        {
            // The admin query ignores both parameters, but they are added in both cases so a
            // single command path serves either query.
            try
            {
                DbConnecton();

                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT IM.Inid,
                                               IM.Name
                                        FROM
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY
                                            IM.Name";
                }
                else
                {
                    query = @"SELECT IM.Inid,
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

                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);

                DataTable dataTable = new DataTable();
                // DbDataAdapter.Fill opens a closed connection for the fill and closes it again;
                // the explicit Close below also covers a connection that was already open.
                adapter.Fill(dataTable);

                connection.Close();

                // The placeholder is inserted after the fill so it stays at index 0 despite ORDER
                // BY. With two institutes the rows are "--Select--" (Inid 0), then the two names
                // alphabetically.
                DataRow dr = dataTable.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dataTable.Rows.InsertAt(dr, 0);

                cmbInstitute.DataSource = dataTable;
                cmbInstitute.DisplayMember = "name";
                cmbInstitute.ValueMember = "Inid";
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Returns true when the user holds the given right. The user "Obvitra" with OrgId 0
        /// bypasses the database check entirely. Otherwise only the first matching RoleRight row is
        /// read, and a value other than "1" is refused with a warning. Any exception is logged and
        /// treated as no right.
        /// </summary>
        private bool CheckRights(string right)
        {
            // On an exception, nothing is shown to the user; the error is logged and the right
            // counts as missing.
            try
            {
                string Uid = LogUserId;
                int OrgID = OrgId;

                if (Uid == "Obvitra" && OrgID == 0)
                    return true;

                DbConnecton();

                // Each query aliases its column as [Right], so the reader below reads one column
                // name whatever right was asked for.
                string querry = GetRoleQuery(right);

                DbCommand Cmd = _dbManager.CreateCommand(querry, connection);
                AddParameter(Cmd, "@Uid", Uid);
                AddParameter(Cmd, "@OrgID", OrgID);

                DbDataReader dr = _dbManager.CreateDataReader(Cmd);
                if (dr.HasRows)
                {
                    // Only the first row is read. For "Update" with Update_Right 0, Har is "0" and
                    // the warning reads "You do not have update rights."
                    dr.Read();
                    string Har = dr["Right"].ToString();
                    dr.Close();
                    connection.Close();

                    if (Har == "1")
                        return true;
                    else
                    {
                        ShowMessage("You do not have " + right.ToLower() + " rights.", right + " Right");
                        return false;
                    }
                }
                else
                {
                    // No matching row means the user has no RoleRight_Master entry for this
                    // organisation, which is reported differently from a right set to something
                    // other than "1".
                    ShowMessage("You are not mapped with any role rights.", "Not Mapped To Role Right");
                    dr.Close();
                    connection.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);

                return false;
            }
        }
        /// <summary>
        /// Maps View, Create, Update or Delete to a query that differs only in the column selected.
        /// The match is case-sensitive and any other string yields an empty query.
        /// </summary>
        private string GetRoleQuery(string right)
        {
            switch (right)
            {
                case "View":
                    return @"select RoleRight_Master.View_Right [Right] from RoleRight_Master
                     left join UserMaster on UserMaster.id = RoleRight_Master.UserId
                     where RoleRight_Master.DeleteStatus=0 and 
                     UserMaster.Email =@Uid and
                     RoleRight_Master.OrganizationId=@OrgID";

                case "Create":
                    return @"select RoleRight_Master.Create_Right [Right] from RoleRight_Master
                     left join UserMaster on UserMaster.id = RoleRight_Master.UserId
                     where RoleRight_Master.DeleteStatus=0 and 
                     UserMaster.Email =@Uid and
                     RoleRight_Master.OrganizationId=@OrgID";

                case "Update":
                    return @"select RoleRight_Master.Update_Right [Right] from RoleRight_Master
                     left join UserMaster on UserMaster.id = RoleRight_Master.UserId
                     where RoleRight_Master.DeleteStatus=0 and 
                     UserMaster.Email =@Uid and
                     RoleRight_Master.OrganizationId=@OrgID";

                case "Delete":
                    return @"select RoleRight_Master.Delete_Right [Right] from RoleRight_Master
                     left join UserMaster on UserMaster.id = RoleRight_Master.UserId
                     where RoleRight_Master.DeleteStatus=0 and 
                     UserMaster.Email =@Uid and
                     RoleRight_Master.OrganizationId=@OrgID";

                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Shows an OK-only message box with a warning icon, used for rights refusals.
        /// </summary>
        private void ShowMessage(string message, string title)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Clears earlier results, then binds cmbExam to the non-deleted exams of the chosen
        /// institute, with a "--Select--" row of Eid 0 at index 0.
        /// </summary>
        private void cmbInstitute_SelectedIndexChanged(object sender, EventArgs e)
        {
            rbtScanner.Checked = true;
            try
            {
                if (cmbInstitute.SelectedValue.ToString() != "--Select--")
                {
                    ClearAllResultData();
                    rbtScanner.Checked = true;
                    DbConnecton();
                    int insid;

                    // A stored InstValue wins over the combo. With InstValue "12", exams for
                    // institute 12 load whatever row is selected; with "" or "0", the combo's
                    // SelectedValue is used.
                    if (!string.IsNullOrEmpty(InstValue) && InstValue != "" && InstValue != "0")
                    {
                        insid = Convert.ToInt32(InstValue);
                    }
                    else
                    {
                        insid = Convert.ToInt32(cmbInstitute.SelectedValue);
                    }

                    // Although written as an interpolated string, the query has no holes; the
                    // institute id reaches SQL only through @InstId.
                    string Category = $@"SELECT DISTINCT EM.Eid,EM.ExamName 
                                    FROM Exam_Master EM
                                    LEFT JOIN Institute_Master IM ON IM.Inid = EM.InstituteId
                                    WHERE EM.DeleteStatus=0 
                                    AND IM.DeleteStatus=0
                                    AND IM.Inid = @InstId";

                    DbCommand cmd = _dbManager.CreateCommand(Category, connection);
                    AddParameter(cmd, "@InstId", insid);


                    DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);
                    connection.Close();

                    // As with institutes, the placeholder goes in after the fill so it stays
                    // first.
                    DataRow dr = dataTable.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dataTable.Rows.InsertAt(dr, 0);

                    cmbExam.DataSource = dataTable;
                    cmbExam.DisplayMember = "ExamName";
                    cmbExam.ValueMember = "Eid";
                }
                else
                {
                    ClearAllResultData();
                }

            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, methodName, FormName, lineNumber);
            }

        }
        /// <summary>
        /// Returns TempASBoolean for a non-deleted exam as an int. It returns null when no row
        /// matches, when the column is NULL, or when the query fails.
        /// </summary>
        private int? GetTempASBoolean(int examId)
        {
            try
            {
                DbConnecton();
                // ExecuteScalar, unlike an adapter fill, needs an open connection, so it is opened
                // explicitly here.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = "SELECT TempASBoolean FROM Exam_Master WHERE Eid=@Exam_ID AND DeleteStatus = 0";
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@Exam_ID", examId);

                object result = command.ExecuteScalar();
                int? tempASBoolean = null;

                // ExecuteScalar gives null for no row and DBNull.Value for a NULL column; both
                // leave the result null. A stored 1 becomes 1.
                if (result != DBNull.Value && result != null)
                {
                    tempASBoolean = Convert.ToInt32(result);
                }

                return tempASBoolean; // Always return a value
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, methodName, FormName, lineNumber);
                return null; // Return safe default instead of crashing
            }
            finally
            {
                // LogError in the catch may already have closed the connection, so the state is
                // checked before closing again.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
    }
}
