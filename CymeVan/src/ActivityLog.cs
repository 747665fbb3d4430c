/*
 * A read-only grid window that, once the current user holds the View right on the activity-log
 * screen, loads Activity_Log rows into a styled DataGridView with newest first and institute and
 * organization names joined in. The constructor gets a database connection and the local IPv4
 * address through an ActivityLogger. LogError reuses both to write failures into ErrorDetails.
 * Each query method calls DbConnecton first to replace a null, closed or broken connection, and
 * closes the connection when it finishes. After the grid loads, a background license check runs;
 * if it fails, the license is deactivated and the application exits.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZXing;

namespace CymeVan
{
    public class ActivityLog : System.Windows.Forms.Form
    {
        private ActivityLogger _activityLogger;
        /// <summary>
        /// Captured once at construction and written into each ErrorDetails row this form logs; it
        /// is an empty string when the host resolves to no IPv4 address.
        /// </summary>
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every query in the form; DbConnecton replaces it when needed, each query
        /// closes it afterwards, and DisposeResources disposes it.
        /// </summary>
        private System.Data.Common.DbConnection connection;
        private const string FormName = "ActivityLog";
        private System.Windows.Forms.DataGridView dgvActivityLog;
        /// <summary>
        /// Used only to trigger license deactivation when the background license check fails.
        /// </summary>
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        private RoleRightManager roleRightManager = new RoleRightManager();
        /// <summary>
        /// Key passed to RoleRightManager.CheckRight; RightsSubMenu is used only in the
        /// access-denied message text.
        /// </summary>
        private string RightsFormName = "System Setting - Activity Log";
        private string RightsSubMenu = "Activity Log";
        /// <summary>
        /// Makes DisposeResources act once, although both Dispose(bool) and the exit paths can call
        /// it.
        /// </summary>
        private bool disposed = false;
        private int OrgLogid = Login.OrgId;
        private string LogUserEmail = Login.userid;
        LicenseAPI licenseApi = new LicenseAPI();
        private System.ComponentModel.IContainer components = null;
        public ActivityLog()
        {
            // Runs first because the grid control must exist before SetDataGridViewStyle changes
            // its styles.
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            SetDataGridViewStyle(dgvActivityLog);
        }

        /// <summary>
        /// Closes the connection if it is open, then disposes it. Any error goes to ErrorDetails,
        /// and the finally block sets disposed even after a failure, so a failed dispose is never
        /// retried.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    if (connection != null)
                    {
                        if (connection.State == System.Data.ConnectionState.Open)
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
                    LogError("Error while disposing resources:: " + ex?.ToString(), eventName, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Replaces the designer's header style with bold 10-point centered headers, and sets
        /// 9-point centered cells, 30-pixel rows and both scroll bars.
        /// </summary>
        private void SetDataGridViewStyle(System.Windows.Forms.DataGridView dataGridView)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9);
            dataGridView.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridView.RowTemplate.Height = 30;
            dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        }
        /// <summary>
        /// Skipping one frame makes frame 0 the method that called this one, such as the catch
        /// block in GetActivityLog. The result is 0 when no debug symbols are available.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var st = new StackTrace(1, true); // skip 1 frame to get the caller's frame
            var sf = st.GetFrame(0);
            return sf.GetFileLineNumber();
        }
        /// <summary>
        /// A null value is sent as DBNull.Value, so a missing argument is stored as SQL NULL.
        /// </summary>
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Inserts one ErrorDetails row with fixed severity 16 and state 1, the caller's method
        /// name and line, and this form's IP address. Its own failures are only written to the
        /// console, so logging never throws back into the caller.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();

                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (System.Data.Common.DbCommand command = _dbManager.CreateCommand(query, connection))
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
                // Closing leaves the state Closed, so the next DbConnecton call fetches a fresh
                // connection.
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }
        private void DbConnecton()
        {
            try
            {

                // Only a null, Closed or Broken connection is replaced; any other state, such as
                // Open, is reused as it is.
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
                // Any other failure shows the exception and offers to exit. If the user declines,
                // the connection stays as it was and the caller's query fails into its own catch.
                DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd." + ex?.ToString(), "Database", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                if (dialogResult == DialogResult.OK)
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Are you sure you want to exit the application?",
                                        "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {

                        DisposeResources();
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
        }
        /// <summary>
        /// The permission check comes first. Without the View right, the early return leaves the
        /// grid empty and also skips the license check.
        /// </summary>
        private async void ActivityLog_Load(object sender, EventArgs e)
        {
            bool hasViewPermission = roleRightManager.CheckRight(RightsFormName, "View");

            if (!hasViewPermission)
            {
                System.Windows.Forms.MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The grid is filled before the license check, so data is already shown while
            // verification is pending.
            GetActivityLog();
            // Verification runs off the UI thread. On failure it marks the click as programmatic,
            // clicks the deactivate button, warns the user, disposes the connection and exits the
            // application.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (isValid)
                {
                    // Continue executing the form
                }
                else
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick(); // Simulate button click
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    DisposeResources();
                    Application.Exit();
                }
            });
        }
        private void GetActivityLog()
        {
            try
            {
                DbConnecton();
                // The LEFT JOINs keep log rows that have no matching institute or organization.
                // The WHERE clause admits a row when both joined records are not deleted, or when
                // InstId is -1 or OrgId is 0. For example, a row with InstId -1 has no institute
                // match, so IM.DeleteStatus is NULL and the first test fails, but InstId = -1
                // still admits it. Ordering by Aid descending puts the newest rows first.
                string query = @"SELECT
                                                AL.Activity_Date AS [Activity Date],
                                                AL.Activity,
                                                Form_Name AS [Menu Name],
                                                AL.Activity_By AS [Activity By],
                                                IM.name AS [Institute Name],
                                                OD.OrgName AS [Organization Name],
                                                AL.IpAddress AS [IP Address]
                                            FROM Activity_Log AL
                                            LEFT JOIN Institute_Master IM ON IM.Inid = AL.InstId 
                                            LEFT JOIN Organization_Details OD ON OD.Oid = AL.OrgId 
                                            WHERE 
                                                (IM.DeleteStatus = 0 AND OD.DeleteStatus = 0) 
                                                OR AL.InstId = -1 
                                                OR AL.OrgId = 0
                                            ORDER BY AL.Aid DESC";
                System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection);
                System.Data.Common.DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                connection.Close();
                // Grid column headers come from the query's aliases, such as Activity Date and
                // Menu Name.
                dgvActivityLog.DataSource = dataTable;

            }
            catch (Exception ex)
            {
                var eventName = MethodBase.GetCurrentMethod().Name;
                var err = GetCurrentLineNumber();
                // Only the exception message is recorded, not the stack trace.
                LogError(ex.Message, eventName, FormName, err);
            }
        }
        /// <summary>
        /// Designer components are disposed only when disposing is true, but DisposeResources runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityLog));
            this.dgvActivityLog = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivityLog)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvActivityLog
            // 
            this.dgvActivityLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActivityLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvActivityLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvActivityLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActivityLog.Location = new System.Drawing.Point(0, 0);
            this.dgvActivityLog.Name = "dgvActivityLog";
            this.dgvActivityLog.ReadOnly = true;
            this.dgvActivityLog.Size = new System.Drawing.Size(1008, 560);
            this.dgvActivityLog.TabIndex = 1;
            // 
            // ActivityLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.dgvActivityLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ActivityLog";
            this.Text = "Activity Log";
            this.Load += new System.EventHandler(this.ActivityLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivityLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
