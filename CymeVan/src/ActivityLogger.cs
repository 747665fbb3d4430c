/*
 * Writes audit rows to Activity_Log and error rows to ErrorDetails, each stamped with the
 * machine's first IPv4 address. LogActivity first looks up the user's institute id in UserMaster
 * by the e-mail copied from Login. It then inserts the activity together with the organization id
 * captured at construction. Each statement goes through DbConnecton to reopen the shared
 * connection and closes it afterwards. Failures in LogActivity and in the institute lookup are
 * passed to LogError, whose own failures reach only the console.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZXing;

namespace CymeVan
{
    public class ActivityLogger
    {
        private DatabaseConnectionManager _dbManager;
        private System.Data.Common.DbConnection connection;
        private const string FormName = "ActivityLogger";
        /// <summary>
        /// Set by getInstituteId before each activity insert; -1 when no user matches the e-mail or
        /// the institute is NULL.
        /// </summary>
        private int instId;
        /// <summary>
        /// Copied from Login's static fields when the logger is constructed, so later changes to
        /// Login are not seen by this instance.
        /// </summary>
        private int OrgLogid = Login.OrgId;
        private string LogUserEmail = Login.userid;
        private bool disposed = false;
        public ActivityLogger()
        {
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
        }
        /// <summary>
        /// Frame 0, after skipping this method, is the caller. The result is 0 when debug symbols
        /// are missing.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            var st = new StackTrace(1, true); // skip 1 frame to get the caller's frame
            var sf = st.GetFrame(0);
            return sf.GetFileLineNumber();
        }
        private void AddParameter(System.Data.Common.DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Same ErrorDetails insert as the viewer form, but the IP address is resolved on each
        /// call. Failures are only written to the console, so callers' catch blocks never throw.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                //getting ip address
                var ipAddress = GetLocalIPAddress();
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
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the connection when it is null, Closed or Broken. Other errors offer the user
        /// an exit, which disposes the connection first.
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
                DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd." + ex?.ToString(), "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (dialogResult == DialogResult.OK)
                {
                    DialogResult result1 = System.Windows.Forms.MessageBox.Show("Are you sure you want to exit the application?",
                                        "Confirm Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {

                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// The finally block marks the logger disposed even when closing fails, so the cleanup runs
        /// at most once.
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
        /// Example: an e-mail that matches a row with InstituteId 7 gives instId 7; no row gives
        /// null, and a NULL column gives DBNull, both becoming -1. If the query throws, instId
        /// keeps its previous value, which starts at 0.
        /// </summary>
        private void getInstituteId()
        {
            try
            {
                DbConnecton();
                String query = "SELECT InstituteId FROM UserMaster WHERE Email = @Email";
                using (System.Data.Common.DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@Email", LogUserEmail);
                    object result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        instId = Convert.ToInt32(result);
                    }
                    else
                    {
                        instId = -1;
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                var eventName = MethodBase.GetCurrentMethod().Name;
                var err = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, err);
            }
        }
        public void LogActivity(string activity, string formName, string activityBy)
        {
            try
            {
                // The lookup must run first so instId holds this user's institute when it is bound
                // below.
                getInstituteId();
                DbConnecton();
                //getting ip address
                var ipAddress = GetLocalIPAddress();
                string query = @"INSERT INTO Activity_Log (Activity, Form_Name, Activity_By, Activity_Date,InstId,OrgId,IpAddress) 
                                 VALUES (@Activity, @FormName, @ActivityBy, @ActivityDate,@InstId,@OrgId,@IpAddress)";

                using (System.Data.Common.DbCommand command = _dbManager.CreateCommand(query, connection))
                {

                    AddParameter(command, "@Activity", activity);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ActivityBy", activityBy);
                    // The date is stored as day-first text, which does not sort chronologically;
                    // the viewer therefore orders rows by Aid instead.
                    AddParameter(command, "@ActivityDate", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                    AddParameter(command, "@InstId", instId);
                    AddParameter(command, "@OrgId", OrgLogid);
                    AddParameter(command, "@IpAddress", ipAddress);

                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                var eventName = MethodBase.GetCurrentMethod().Name;
                var err = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, err);
            }
        }

        /// <summary>
        /// Resolves the host name through DNS and returns the first IPv4 address in list order. It
        /// returns an empty string when only IPv6 or no addresses are found.
        /// </summary>
        public string GetLocalIPAddress()
        {
            string ipAddress = "";

            // Get the host name of the local machine
            string hostName = Dns.GetHostName();

            // Get the IP address(es) associated with the host name
            IPHostEntry hostEntry = Dns.GetHostEntry(hostName);

            // Loop through the IP addresses to find the first IPv4 address
            foreach (IPAddress address in hostEntry.AddressList)
            {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ipAddress = address.ToString();
                    break;
                }
            }

            // Return the IP address
            return ipAddress;
        }
    }
}
