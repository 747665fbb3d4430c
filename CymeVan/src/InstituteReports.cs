using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;

namespace CymeVan
{
    public partial class InstituteReports : Form
    {
        readonly LicenceActivationForm license = new LicenceActivationForm();
        private List<ReportDocument> reportDocuments = new List<ReportDocument>();
        private ActivityLogger _activityLogger;
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        private DbConnection connection;
        private RoleRightManager roleRightManager = new RoleRightManager();
        private string RightsFormName = "Reports - Institute";
        private string RightsSubMenu = "Institute";
        private const string FormName = "InstituteReports";
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        private bool disposed = false;
        LicenseAPI licenseApi = new LicenseAPI();

        public InstituteReports()
        {
            try
            {
                InitializeComponent();
            }
            catch (TypeInitializationException)
            {
                // Handles Crystal Reports issues
                CrystalReportsRuntimeHelper.ShowInstallerPrompt();
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"An unexpected error occurred: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            FillInstitutecmb();
        }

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
                    LogError("Error while disposing resources:: " + ex, MethodBase.GetCurrentMethod().Name, FormName, GetCurrentLineNumber());
                }
                finally
                {
                    disposed = true;
                }
            }
        }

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
        }

        private int GetCurrentLineNumber()
        {
            StackFrame frame = new StackTrace(1, true).GetFrame(0);
            return frame.GetFileLineNumber();
        }

        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameterName;
            param.Value = value ?? DBNull.Value;
            command.Parameters.Add(param);
        }

        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string insertQuery = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                                     "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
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
        /// The super-user (the UserMaster row of organisation 0) sees every institute; any other
        /// login sees the institutes its own UserMaster rows belong to.
        /// </summary>
        private string InstituteQuery(bool oneInstitute)
        {
            string query = @"SELECT IM.Inid, IM.Name, IM.Phone, IM.Mobile, IM.AlternativeNo, IM.Email, IM.Address, IM.PinCode, IM.WebSite
                             FROM Institute_Master IM
                             WHERE IM.DeleteStatus = 0
                             AND ((@OrgId = 0 AND EXISTS (SELECT 1 FROM UserMaster SU WHERE SU.Email = @LogUserId AND SU.OrganizationId = 0 AND SU.DeleteStatus = 0))
                                  OR EXISTS (SELECT 1 FROM UserMaster UM WHERE UM.InstituteId = IM.Inid AND UM.OrganizationId = @OrgId
                                             AND UM.Email = @LogUserId AND UM.DeleteStatus = 0))";
            return query + (oneInstitute ? " AND IM.Inid = @InstId" : "") + " ORDER BY IM.Name";
        }

        private DataTable LoadInstitutes(string instituteId)
        {
            DbConnecton();
            DataTable table = new DataTable("Institute_DataTable");
            using (DbCommand cmd = _dbManager.CreateCommand(InstituteQuery(instituteId != null), connection))
            {
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);
                if (instituteId != null)
                {
                    AddParameter(cmd, "@InstId", instituteId);
                }
                _dbManager.CreateDataAdapter(cmd).Fill(table);
            }
            connection.Close();
            return table;
        }

        private void FillInstitutecmb()
        {
            try
            {
                DataTable table = LoadInstitutes(null);
                DataRow row = table.NewRow();
                row["Inid"] = 0;
                row["Name"] = "--Select--";
                table.Rows.InsertAt(row, 0);
                cmbInstituteName.DataSource = table;
                cmbInstituteName.DisplayMember = "Name";
                cmbInstituteName.ValueMember = "Inid";
            }
            catch (Exception ex)
            {
                LogError(ex.Message, MethodBase.GetCurrentMethod().Name, FormName, GetCurrentLineNumber());
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            InstituteReportViewer.Visible = false;
            FillInstitutecmb();
        }

        private void btnShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (!roleRightManager.CheckRight(RightsFormName, "View"))
                {
                    MessageBox.Show("You do not have permission to view reports in the " + RightsSubMenu + " module.",
                                 "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                object selected = cmbInstituteName.SelectedValue;
                bool isDefault = selected == null || selected.ToString() == "--Select--" || selected.ToString() == "0";

                DataSet dsInst = new DataSet();
                dsInst.Tables.Add(LoadInstitutes(isDefault ? null : selected.ToString()));
                if (dsInst.Tables["Institute_DataTable"].Rows.Count == 0)
                {
                    MessageBox.Show("No data found for the specified Institute.");
                    return;
                }

                var instituteReport = new InstituteReport();
                instituteReport.SetDataSource(dsInst);
                reportDocuments.Add(instituteReport);
                ReportPageDesignSettings.SetReportPageSettingsLandscape(instituteReport);

                InstituteReportViewer.Visible = true;
                InstituteReportViewer.ReportSource = instituteReport;
                _activityLogger.LogActivity("View Institute Details Reports", "Institute - Institute Details Report", LogUserId);
            }
            catch (Exception ex)
            {
                LogError(ex.Message, MethodBase.GetCurrentMethod().Name, FormName, GetCurrentLineNumber());
            }
        }

        private async void InstituteReports_Load(object sender, EventArgs e)
        {
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();
                if (!isValid)
                {
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            DisposeResources();
            foreach (var report in reportDocuments)
            {
                report.Close();
                report.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
