/*
 * A WinForms help window whose only logic is managing its database connection. It gets that
 * connection and the local IP address when it is built. LogError writes a row to ErrorDetails,
 * first calling DbConnecton to replace a null, closed or broken connection, and closes the
 * connection afterwards. Dispose routes through DisposeResources, which the disposed flag runs
 * only once.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class Help : Form
    {
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// This connection is shared by LogError and DisposeResources, and DbConnecton may swap it
        /// for a new one.
        /// </summary>
        private DbConnection connection;
        private string ipAddress;
        private ActivityLogger _activityLogger;
        private const string FormName = "Help";
        /// <summary>
        /// Once set, later Dispose or DisposeResources calls skip closing the connection.
        /// </summary>
        private bool disposed = false;

        public Help()
        {
            InitializeComponent();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
        }

        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true); // skipFrames = 1 to get caller, not GetCurrentLineNumber itself
            // Because one frame was skipped, frame 0 is the caller. GetFileLineNumber returns 0
            // when no symbol information is available.
            StackFrame frame = stackTrace.GetFrame(0);
            return frame.GetFileLineNumber();
        }

        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null becomes DBNull.Value, so the provider sends SQL NULL instead of rejecting the
            // parameter.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // This lets logging work after DisposeResources. A disposed connection reports
                // Closed, or throws ObjectDisposedException, and is then replaced.
                DbConnecton();
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    // Every logged row gets the fixed severity 16 and state 1.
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
            catch (Exception logEx)
            {
                // Logging failures are swallowed and written to the console, so LogError never
                // throws to its caller, including from DisposeResources' catch.
                Console.WriteLine("Error logging failed: " + logEx.Message);
            }
        }

        private void DbConnecton()
        {
            try
            {
                // An Open or Connecting connection is kept as it is; only a null, Closed or Broken
                // connection is replaced.
                if (connection == null || connection.State == System.Data.ConnectionState.Closed || connection.State == System.Data.ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // Reading State on a disposed connection can throw this, so a fresh connection is
                // fetched instead.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {

                string message = ("Something wrong with database please contact Obvitra Pvt. Ltd.." + ex);
                string title = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                // Any other failure shows an error box, then asks whether to quit. Yes disposes
                // and exits. No returns with the connection left as it was.
                DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message1 = "Are you sure you want to exit the application?";
                    string title1 = "Confirm Exit";
                    MessageBoxButtons buttons1 = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;
                    DialogResult result1 = MessageBox.Show(message1, title1, buttons1, icon);
                    if (result1 == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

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
                    string exmethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    // LogError gets its own usable connection through DbConnecton, even though
                    // this one just failed.
                    LogError("Error while disposing resources:: " + ex.ToString(), exmethod, FormName, lineNumber);
                }
                finally
                {
                    // The flag is set in finally, so a failed close is never retried.
                    disposed = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // This runs on both disposing and finalizer paths; the disposed flag makes repeat
            // calls no-ops.
            DisposeResources();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
    }
}
