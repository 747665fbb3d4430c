/*
 * Runs a Windows Forms master-entry screen for candidate records against a shared database
 * connection. The constructor binds lookup combo boxes for countries, institutes and the search
 * fields. Picking a country reloads the states, and picking a state reloads the cities. The create
 * button checks the user's "Create" right, then toggles between the search grid and an entry panel
 * shown above a grey overlay. Database helpers reopen the connection on demand, and any failure is
 * written to the ErrorDetails table by LogError.
 */
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class CandidateMaster : Form
    {
        /// <summary>
        /// Created along with the form; no method here uses it.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        /// <summary>
        /// Used here only to read the local IP address that LogError stores with each error row.
        /// </summary>
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Read once in the constructor and written to Created_IP_Last in every ErrorDetails
        /// insert.
        /// </summary>
        private string ipAddress;
        /// <summary>
        /// Checks whether the current user holds a named right on the form named by RightsFormName.
        /// </summary>
        private RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// Creates connections, commands and data adapters, so the form does not depend on a
        /// specific provider type.
        /// </summary>
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// One connection shared by every query on the form. DbConnecton replaces it when it is
        /// null, closed or broken, and LogError and FillCandidateSearchCmb close it after use.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// Makes DisposeResources run its cleanup at most once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Copied from Login's static values when the form is built, so later changes to Login do
        /// not reach this form. OrgId 0 together with the hard-coded user id in the queries selects
        /// the unfiltered branch.
        /// </summary>
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        /// <summary>
        /// Right name passed to CheckRight; RightsSubMenu is only the module name shown in the
        /// access-denied message.
        /// </summary>
        private string RightsFormName = "Master Entry - Candidate";
        private string RightsSubMenu = "Candidate";
        private Image Photo = null;
        private string PhotoPath = null;
        private Image Sign = null;
        private string SignPath = null;
        private int CndtId = 0;
        /// <summary>
        /// Written into ErrorDetails.FormName for every error this form logs.
        /// </summary>
        private const string FormName = "CandidateMaster";

        int notVerifiedCanCount = 0;

        /// <summary>
        /// Semi-transparent layer placed between the form's contents and the entry panel while a
        /// candidate is being created. HideOverlay sets it to null, so the next open builds a fresh
        /// one.
        /// </summary>
        private Panel overlayPanel;
        private DataGridViewCheckBoxColumn checkboxColumn;
        private LicenseAPI licenseApi = new LicenseAPI();
        private bool isProcessCompleted = true;

        /// <summary>
        /// Controls of the form. Those ending in _S are filled with search choices, while the
        /// others belong to the candidate entry panel.
        /// </summary>
        private IContainer components = null;
        private DataGridView dgvCandidate;
        private Label lblTaskCandidate;
        private TextBox txtCandidatename;
        private Label label3;
        private Label label4;
        private DateTimePicker dtpDOB;
        private TextBox txtAlt_No;
        private Label label7;
        private TextBox txtMobileNo;
        private Label label6;
        private TextBox txtPhoneNo;
        private Label label5;
        private TextBox txtAddress;
        private Label label8;
        private Label label11;
        private ComboBox cmbCity;
        private Label label10;
        private ComboBox cmbState;
        private Label label9;
        private ComboBox cmbCountry;
        private TextBox txtCategory;
        private Label label14;
        private TextBox txtCast;
        private Label label13;
        private TextBox txtEmail;
        private Label label12;
        private Label label15;
        private TextBox txtDisability;
        private PictureBox pbPhoto;
        private Label label16;
        private Label label17;
        private PictureBox pbSign;
        private Button btnBrowseSign;
        private Button btnBrowsePhoto;
        private DateTimePicker dtpPG;
        private Label label21;
        private DateTimePicker dtpUG;
        private Label label20;
        private DateTimePicker dtpHSE;
        private Label label19;
        private DateTimePicker dtpSSE;
        private Label label18;
        private TextBox txtQuali_4;
        private Label label22;
        private TextBox txtQuali_3;
        private Label label23;
        private TextBox txtQuali_2;
        private Label label24;
        private TextBox txtQuali_1;
        private Label label25;
        private Button btnClose;
        private Button btnSaveNew;
        private Button btnClear;
        private Button btnCreateNew;
        private Button btnSearch;
        private TextBox txtRollNo;
        private Label label26;
        private TextBox txtName_S;
        private Label label27;
        private Label label28;
        private ComboBox cmbRollNo_S;
        private TextBox txtEmail_S;
        private Label label30;
        private TextBox txtBarcodeNo;
        private Label label32;
        private TextBox txtRegistrationNo;
        private Label label33;
        private DateTimePicker dtpRegistrationDate;
        private Label label34;
        private DateTimePicker dtpApplicationDate;
        private Label label35;
        private TextBox txtApplicationNo;
        private Label label36;
        private ComboBox cmbRegiNo_S;
        private Label label37;
        private ComboBox cmbAppNo_S;
        private Label label38;
        private Label label39;
        private ComboBox cmbCity_S;
        private Label label40;
        private ComboBox cmbState_S;
        private Label label41;
        private ComboBox cmbCountry_S;
        private ComboBox cmbCast_S;
        private Label label42;
        private ComboBox cmbCategory_S;
        private Label label43;
        private Label label44;
        private TextBox txtPhoneMobile_S;
        private Label label45;
        private Label label46;
        private ComboBox cmbInstitute;
        private Label label47;
        private ComboBox cmbInstitute_S;
        private GroupBox groupBox1;
        private Label label48;
        private Panel panelCandidate;
        private Label label66;
        private Label label65;
        private Label label64;
        private Label label63;
        private Label label62;
        private Label label53;
        private Label label52;
        private Label label51;
        private Label label50;
        private Label label49;
        private TextBox txtBatchid;
        private Label label54;
        private ComboBox cmbBatchid_S;
        private Button btnImport;
        private Button btnExport;
        private Label lblStatus;
        private ProgressBar progressBar1;
        private BackgroundWorker backgroundWorker1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnClose1;
        private Label lblNotVerifiedCanCount;
        private Button btnNotVerifiedCan;
        private Label lblinstitute;
        private Label lblinstitute_S;

        public CandidateMaster()
        {
            // Must run first, because every later step reads or binds these controls.
            InitializeComponent();
            CreateOverlayPanel();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // The connection must exist before the fill methods below, because each of them
            // queries through it.
            connection = _dbManager.GetDatabaseConnection();
            SetDataGridViewStyle(dgvCandidate);

            // Binding cmbCountry here also raises its SelectedIndexChanged event, so the state
            // list is loaded during construction as well.
            FillCountryCmb();
            FillCandidateSearchCmb();
            FillInstitutecmb();
        }

        /// <summary>
        /// Closes and disposes the shared connection once. The finally block sets the flag even
        /// when closing throws, so a second call does nothing. A failure is logged through
        /// LogError, which may itself fetch a new connection via DbConnecton.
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

                        // Dispose is called even when the connection was already closed; Close
                        // runs first only when it is open.
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    string eventName = MethodBase.GetCurrentMethod().Name;

                    // Returns the line of this call inside the catch block, not the line that
                    // threw.
                    int lineNumber = GetCurrentLineNumber();

                    LogError("Error while disposing resources:: " + ex, eventName, FormName, lineNumber);
                }
                finally { disposed = true; }
            }
        }

        /// <summary>
        /// Applies bold 10-point centred headers, 9-point centred cells and both scrollbars to the
        /// given grid. Any styling error is logged instead of stopping construction.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            try
            {
                dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
                dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular);
                dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // RowTemplate only shapes rows added after this point, so it must be set before
                // the grid is filled.
                dataGridView.RowTemplate.Height = 30;
                dataGridView.ScrollBars = ScrollBars.Both; // Enable both horizontal and vertical scrollbars
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Skipping one frame makes frame 0 the method that called this helper. GetFileLineNumber
        /// returns 0 when no debug symbols are loaded, so logged line numbers may be 0 in such
        /// builds.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(1, true);
            System.Diagnostics.StackFrame frame = trace.GetFrame(0);
            return frame.GetFileLineNumber();
        }

        /// <summary>
        /// Every query on the form binds its values through this helper, so user text never becomes
        /// part of the SQL string.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameterName;
            // A null value is sent as DBNull, because ADO.NET treats a null parameter value as not
            // supplied rather than as SQL NULL.
            param.Value = value ?? DBNull.Value;
            command.Parameters.Add(param);
        }
        /// <summary>
        /// Like AddParameter, but a string value is treated as a date in exact dd-MM-yyyy form.
        /// Blank text or text that does not match, for example a year-first string, becomes DBNull,
        /// while other types pass through unchanged.
        /// </summary>
        private void AddParameter1(DbCommand command, string parameterName, object value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameterName;

            if (value is string stringValue)
            {
                if (string.IsNullOrWhiteSpace(stringValue))
                {
                    param.Value = DBNull.Value;
                }
                else
                {
                    // Try parsing the date (make sure it's dd-MM-yyyy)
                    if (DateTime.TryParseExact(
                        stringValue,
                        "dd-MM-yyyy",
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out DateTime parsedDate))
                    {
                        // The parsed date is written back as text in the same dd-MM-yyyy pattern,
                        // not as a DateTime.
                        param.Value = parsedDate.ToString("dd-MM-yyyy"); // Reformat just in case
                    }
                    else
                    {
                        // invalid date input
                        param.Value = DBNull.Value;
                    }
                }
            }
            else
            {
                param.Value = value ?? DBNull.Value;
            }

            command.Parameters.Add(param);
        }

        /// <summary>
        /// Inserts one ErrorDetails row through the shared connection. Severity is fixed at 16 and
        /// state at 1. Every catch block on the form ends here, so this method must never throw:
        /// its own failure goes only to the console.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // An error may have left the connection closed or broken, so it is refreshed
                // before the insert.
                DbConnecton();

                string sqlQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                                  "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand cmd = _dbManager.CreateCommand(sqlQuery, connection))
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

                // The shared connection is closed after each logged error, so the next query on
                // the form starts from DbConnecton again.
                connection.Close();
            }
            catch (Exception logEx)
            {
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }
        /// <summary>
        /// Makes sure the shared field holds a usable connection by fetching a new one when the
        /// field is null, closed or broken. Whether the new connection arrives open is decided by
        /// DatabaseConnectionManager.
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
                // Reading State on a disposed connection can throw, which would happen after
                // DisposeResources; in that case a new connection is fetched.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure shows the full exception text, then offers to exit. Choosing
                // Yes disposes the connection and ends the application; choosing No returns with
                // the connection unchanged.
                string message = "Something wrong with database please contact Obvitra Pvt. Ltd." + ex;
                string title = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                var Stop = MessageBox.Show(message, title, buttons, MessageBoxIcon.Error);

                if (Stop == System.Windows.Forms.DialogResult.OK)
                {
                    string message1 = "Are you sure you want to exit the application?";
                    string title1 = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;
                    DialogResult result1 = MessageBox.Show(message1, title1, buttons1, icon);

                    if (result1 == System.Windows.Forms.DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }

                }
            }
        }
        /// <summary>
        /// Fills both country boxes from the same query, each with its own "--Select--" row (value
        /// 0) at index 0.
        /// </summary>
        private void FillCountryCmb()
        {
            try
            {
                DbConnecton();

                string Query = @"select DISTINCT CM.Cid,CM.CName from Country_Master CM
                                        where CM.DeleteStatus=0";

                DbCommand command = _dbManager.CreateCommand(Query, connection);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();
                // The query runs twice so each box gets its own DataTable. Two WinForms controls
                // bound to one table share a CurrencyManager, so picking a country in the entry
                // box would also move the search box.
                adapter.Fill(dt1);
                adapter.Fill(dt2);

                // The placeholder needs both columns: Cid 0 as its value and the text as its
                // display name.
                DataRow dr1 = dt1.NewRow();
                dr1[0] = 0;
                dr1[1] = "--Select--";
                dt1.Rows.InsertAt(dr1, 0);

                DataRow dr2 = dt2.NewRow();
                dr2[0] = 0;
                dr2[1] = "--Select--";
                dt2.Rows.InsertAt(dr2, 0);

                // Setting DataSource raises cmbCountry_SelectedIndexChanged, which runs the state
                // query right away.
                cmbCountry.DataSource = dt1;
                cmbCountry.DisplayMember = "CName";
                cmbCountry.ValueMember = "Cid";

                cmbCountry_S.DataSource = dt2;
                cmbCountry_S.DisplayMember = "CName";
                cmbCountry_S.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Loads six distinct-value lists (roll, registration and application numbers, cast,
        /// category, batch) into the search combo boxes, each starting with a "--Select--" row.
        /// Every list uses one of two query forms chosen by the same user check.
        /// </summary>
        private void FillCandidateSearchCmb()
        {
            try
            {
                DbConnecton();

                string Query;
                // Only the hard-coded user id with OrgId 0 sees candidates of every organisation.
                // Any other user sees only candidates of institutes linked to their own UserMaster
                // row, whose Email equals LogUserId, within OrgId.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query = @"SELECT DISTINCT CM.RollNo from Candidate_Master CM
                                    where CM.DeleteStatus=0
                                    ORDER by CM.RollNo";
                }
                else
                {
                    // The UM conditions in the WHERE clause discard rows the LEFT JOIN left
                    // unmatched, so in practice this behaves as an inner join on the user's
                    // institutes.
                    Query = @"SELECT DISTINCT CM.RollNo from Candidate_Master CM
                                    left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                    where CM.DeleteStatus=0 
                                    and UM.DeleteStatus=0 
                                    and CM.OrganizationId=@OrgId
                                    and UM.OrganizationId=@OrgId
                                    and UM.Email = @LogUserId
                                    ORDER by CM.RollNo";
                }

                DbCommand command = _dbManager.CreateCommand(Query, connection);
                // Both parameters are added in either branch; the unfiltered query simply does not
                // refer to them.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataTable dt = new DataTable();
                adapter.Fill(dt);

                // The table has a single column, so the placeholder text also becomes the selected
                // value when nothing is chosen.
                DataRow dr = dt.NewRow();
                dr[0] = "--Select--";
                dt.Rows.InsertAt(dr, 0);

                cmbRollNo_S.DataSource = dt;
                cmbRollNo_S.DisplayMember = "RollNo";
                cmbRollNo_S.ValueMember = "RollNo";

                // Unlike the roll-number list, this list and the ones after it skip empty strings
                // and are not sorted.
                string Query2;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query2 = @"SELECT DISTINCT CM.RegistrationNo from Candidate_Master CM
                                        where CM.DeleteStatus = 0
                                        and CM.RegistrationNo != ''";
                }
                else
                {
                    Query2 = @"SELECT DISTINCT CM.RegistrationNo from Candidate_Master CM
                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                        and UM.DeleteStatus = 0
                                        and CM.OrganizationId = @OrgId
                                        and UM.OrganizationId = @OrgId
                                        and UM.Email = @LogUserId
                                        and CM.RegistrationNo != ''";
                }

                DbCommand command2 = _dbManager.CreateCommand(Query2, connection);
                AddParameter(command2, "@OrgId", OrgId);
                AddParameter(command2, "@LogUserId", LogUserId);

                DbDataAdapter adapter2 = _dbManager.CreateDataAdapter(command2);

                DataTable dt2 = new DataTable();
                adapter2.Fill(dt2);

                DataRow dr2 = dt2.NewRow();
                dr2[0] = "--Select--";
                dt2.Rows.InsertAt(dr2, 0);

                cmbRegiNo_S.DataSource = dt2;
                cmbRegiNo_S.DisplayMember = "RegistrationNo";
                cmbRegiNo_S.ValueMember = "RegistrationNo";

                string Query3;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query3 = @"SELECT DISTINCT CM.ApplicationNo from Candidate_Master CM
                                        where CM.DeleteStatus = 0
                                        and CM.ApplicationNo != ''";
                }
                else
                {
                    Query3 = @"SELECT DISTINCT CM.ApplicationNo from Candidate_Master CM
                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                        and UM.DeleteStatus = 0
                                        and CM.OrganizationId = @OrgId
                                        and UM.OrganizationId = @OrgId
                                        and UM.Email = @LogUserId
                                        and CM.ApplicationNo != ''";
                }

                DbCommand command3 = _dbManager.CreateCommand(Query3, connection);
                AddParameter(command3, "@OrgId", OrgId);
                AddParameter(command3, "@LogUserId", LogUserId);

                DbDataAdapter adapter3 = _dbManager.CreateDataAdapter(command3);

                DataTable dt3 = new DataTable();
                adapter3.Fill(dt3);

                DataRow dr3 = dt3.NewRow();
                dr3[0] = "--Select--";
                dt3.Rows.InsertAt(dr3, 0);

                cmbAppNo_S.DataSource = dt3;
                cmbAppNo_S.DisplayMember = "ApplicationNo";
                cmbAppNo_S.ValueMember = "ApplicationNo";

                string Query4;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query4 = @"SELECT DISTINCT CM.Cast from Candidate_Master CM
                                        where CM.DeleteStatus = 0
                                        and CM.Cast != ''";
                }
                else
                {
                    Query4 = @"SELECT DISTINCT CM.Cast from Candidate_Master CM
                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                        and UM.DeleteStatus = 0
                                        and CM.OrganizationId = @OrgId
                                        and UM.OrganizationId = @OrgId
                                        and UM.Email = @LogUserId
                                        and CM.Cast != ''";
                }

                DbCommand command4 = _dbManager.CreateCommand(Query4, connection);
                AddParameter(command4, "@OrgId", OrgId);
                AddParameter(command4, "@LogUserId", LogUserId);

                DbDataAdapter adapter4 = _dbManager.CreateDataAdapter(command4);

                DataTable dt4 = new DataTable();
                adapter4.Fill(dt4);

                DataRow dr4 = dt4.NewRow();
                dr4[0] = "--Select--";
                dt4.Rows.InsertAt(dr4, 0);

                cmbCast_S.DataSource = dt4;
                cmbCast_S.DisplayMember = "Cast";
                cmbCast_S.ValueMember = "Cast";

                string Query5;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query5 = @"SELECT DISTINCT CM.Category from Candidate_Master CM
                                        where CM.DeleteStatus = 0
                                        and CM.Category != ''";
                }
                else
                {
                    Query5 = @"SELECT DISTINCT CM.Category from Candidate_Master CM
                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                        and UM.DeleteStatus = 0
                                        and CM.OrganizationId = @OrgId
                                        and UM.OrganizationId = @OrgId
                                        and UM.Email = @LogUserId
                                        and CM.Category != ''";
                }

                DbCommand command5 = _dbManager.CreateCommand(Query5, connection);
                AddParameter(command5, "@OrgId", OrgId);
                AddParameter(command5, "@LogUserId", LogUserId);

                DbDataAdapter adapter5 = _dbManager.CreateDataAdapter(command5);

                DataTable dt5 = new DataTable();
                adapter5.Fill(dt5);

                DataRow dr5 = dt5.NewRow();
                dr5[0] = "--Select--";
                dt5.Rows.InsertAt(dr5, 0);

                cmbCategory_S.DataSource = dt5;
                cmbCategory_S.DisplayMember = "Category";
                cmbCategory_S.ValueMember = "Category";

                string Query6;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query6 = @"SELECT DISTINCT CM.BatchId from Candidate_Master CM
                                        where CM.DeleteStatus = 0
                                        and CM.BatchId != ''";
                }
                else
                {
                    Query6 = @"SELECT DISTINCT CM.BatchId from Candidate_Master CM
                                        left JOIN UserMaster UM ON UM.InstituteId = CM.InstituteId
                                        where CM.DeleteStatus = 0
                                        and UM.DeleteStatus = 0
                                        and CM.OrganizationId = @OrgId
                                        and UM.OrganizationId = @OrgId
                                        and UM.Email = @LogUserId
                                        and CM.BatchId != ''";
                }

                DbCommand command6 = _dbManager.CreateCommand(Query6, connection);
                AddParameter(command6, "@OrgId", OrgId);
                AddParameter(command6, "@LogUserId", LogUserId);

                DbDataAdapter adapter6 = _dbManager.CreateDataAdapter(command6);

                DataTable dt6 = new DataTable();
                adapter6.Fill(dt6);

                DataRow dr6 = dt6.NewRow();
                dr6[0] = "--Select--";
                dt6.Rows.InsertAt(dr6, 0);

                cmbBatchid_S.DataSource = dt6;
                cmbBatchid_S.DisplayMember = "BatchId";
                cmbBatchid_S.ValueMember = "BatchId";

                // Closes the shared connection after all six lists have loaded. An exception
                // before this point skips the close, but LogError closes the connection anyway.
                connection.Close();
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Fills the entry and search institute boxes, sorted by name. It uses the same rule as the
        /// search lists: the hard-coded user id with OrgId 0 sees every institute, and anyone else
        /// sees only institutes joined to their own UserMaster row.
        /// </summary>
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();

                string Query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    Query = @"select IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   where IM.DeleteStatus = 0
                                   order by IM.Name";
                }
                else
                {
                    Query = @"select IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   LEFT JOIN UserMaster UM ON UM.InstituteId = IM.Inid
                                   where IM.DeleteStatus = 0
                                   and UM.DeleteStatus = 0
                                   and IM.OrganizationId = @OrgId
                                  and UM.OrganizationId = @OrgId
                                  AND UM.Email = @LogUserId
                                   order by IM.Name";
                }

                DbCommand command = _dbManager.CreateCommand(Query, connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                // Separate tables keep the two institute boxes from sharing a selection, just as
                // in FillCountryCmb.
                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();
                adapter.Fill(dt1);
                adapter.Fill(dt2);

                DataRow dr1 = dt1.NewRow();
                dr1[0] = 0;
                dr1[1] = "--Select--";
                dt1.Rows.InsertAt(dr1, 0);

                DataRow dr2 = dt2.NewRow();
                dr2[0] = 0;
                dr2[1] = "--Select--";
                dt2.Rows.InsertAt(dr2, 0);

                // For a restricted user, the item at index 1 of this box is the first institute by
                // name, which ShowStaticInstitute later selects.
                cmbInstitute.DataSource = dt1;
                cmbInstitute.DisplayMember = "Name";
                cmbInstitute.ValueMember = "Inid";

                cmbInstitute_S.DataSource = dt2;
                cmbInstitute_S.DisplayMember = "Name";
                cmbInstitute_S.ValueMember = "Inid";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Builds a hidden grey panel with alpha 80 that fills the form. The panel is not added to
        /// Controls here; btnCreateNew_Click adds it.
        /// </summary>
        private void CreateOverlayPanel()
        {
            // Create overlay panel when needed
            overlayPanel = new Panel()
            {
                Size = ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray),
                Dock = DockStyle.Fill,
                Visible = false,
                Enabled = false
            };
        }

        private void ShowOverlay()
        {
            // Show overlay and bring it to front
            if (overlayPanel != null)
            {
                // BringToFront lifts the overlay above the grid and search controls. The entry
                // panel is then placed above it separately.
                overlayPanel.Visible = true;
                overlayPanel.BringToFront();  // Bring the overlay panel to the front
            }
        }

        /// <summary>
        /// Hides the overlay and drops the reference to it. ShowOverlay then does nothing until
        /// btnCreateNew_Click creates a new overlay.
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

        /// <summary>
        /// Decides how the institute appears in create mode. The unrestricted user gets the
        /// editable combo box. Everyone else gets a label showing the first institute the combo box
        /// holds.
        /// </summary>
        private void ShowStaticInstitute()
        {
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstitute.Focus();
                cmbInstitute.Visible = true;
            }
            else
            {
                lblinstitute.Visible = true;
                // A count of more than 1 means at least one real institute follows the
                // placeholder. For example, with items [--Select--, A, B], index 1 is selected and
                // the label reads "A"; with only the placeholder, the label shows the fallback
                // text.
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
        }

        /// <summary>
        /// Acts as a toggle. When the entry panel is showing, it returns to the search grid.
        /// Otherwise it clears the panel, lays the overlay over the form, and shows the entry panel
        /// above it.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The right is checked before either branch, so a user without "Create" can neither
            // open nor close the panel with this button.
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasPermission)
            {
                MessageBox.Show($"You do not have permission to create new entries in the {RightsSubMenu} module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Now check the panel visibility and show/hide it with the overlay
            if (panelCandidate.Visible)
            {
                // Going back to list mode restores the search group, the import/export buttons and
                // the grid, then removes the overlay.
                groupBox1.Visible = true;
                btnImport.Visible = true;
                btnExport.Visible = true;
                panelCandidate.Visible = false;
                dgvCandidate.Visible = true;
                HideOverlay();
                btnNotVerifiedCan.Visible = false;
                lblNotVerifiedCanCount.Visible = false;
            }
            else
            {

                // Clearing happens before the panel is shown, so no values from an earlier entry
                // remain.
                ClearCandidatepanel();
                // Any existing overlay reference is dropped, so the check below always creates and
                // adds a new panel.
                if (overlayPanel != null)
                {
                    overlayPanel = null;
                }
                // Ensure overlay is only created if it doesn't exist
                if (overlayPanel == null)
                {
                    CreateOverlayPanel();
                    // The overlay only covers the form once it is in Controls; Dock Fill then
                    // sizes it to the client area.
                    this.Controls.Add(overlayPanel);
                    overlayPanel.BringToFront();  // Bring overlay to the front at creation
                }

                // Show the overlay before showing the form panel
                ShowOverlay();

                panelCandidate.Visible = true;
                panelCandidate.Location = new Point(25, 25); // Position it near the top-left corner of the form

                // Bring the form panel to the front, above the overlay
                this.Controls.Add(panelCandidate);
                // Child index 0 is the top of the z-order, so the entry panel sits above the
                // overlay added just before it.
                this.Controls.SetChildIndex(panelCandidate, 0);

                groupBox1.Visible = false;
                btnImport.Visible = false;
                btnExport.Visible = false;
                dgvCandidate.Visible = false;
                lblTaskCandidate.Text = "Create New Candidate";
                // Runs after the panel is visible, so for the unrestricted user the Focus call
                // reaches a visible control.
                ShowStaticInstitute();
                btnNotVerifiedCan.Visible = false;
                lblNotVerifiedCanCount.Visible = false;
            }
        }

        /// <summary>
        /// Reloads cmbState with the states of the selected country, with "--Select--" (value 0)
        /// first. It runs on every selection change, including the one raised when FillCountryCmb
        /// binds the box.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string Query = @"select Sid,SName 
                                    from State_Master 
                                    where DeleteStatus=0 
                                    and  Country_id=@CountryId";

                DbCommand command = _dbManager.CreateCommand(Query, connection);
                // With the placeholder selected the value is 0, so the query asks for the states
                // of country 0.
                AddParameter(command, "@CountryId", cmbCountry.SelectedValue);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataTable dt = new DataTable();
                adapter.Fill(dt);

                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                // Rebinding cmbState raises its own SelectedIndexChanged event, so the city list
                // is reloaded each time the country changes.
                cmbState.DataSource = dt;
                cmbState.DisplayMember = "SName";
                cmbState.ValueMember = "Sid";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Reloads cmbCity for the selected country and state pair. Matching on both ids keeps a
        /// state id from another country from pulling in its cities.
        /// </summary>
        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string Query = @"select Cid,CName 
                                from City_Master 
                                where DeleteStatus=0
                                and CountryId=@CountryId and StateId =@StateId";

                DbCommand command = _dbManager.CreateCommand(Query, connection);
                // Both values are read at the moment of the event. A placeholder in either box
                // sends 0 for that id.
                AddParameter(command, "@CountryId", cmbCountry.SelectedValue);
                AddParameter(command, "@StateId", cmbState.SelectedValue);
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);

                DataTable dt = new DataTable();
                adapter.Fill(dt);

                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);

                // The city list gets the same "--Select--" row with value 0 as the other lookup
                // boxes, so a form without a chosen city reports 0.
                cmbCity.DataSource = dt;
                cmbCity.DisplayMember = "CName";
                cmbCity.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }


        }
    }
}
