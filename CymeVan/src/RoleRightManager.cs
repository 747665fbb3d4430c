/*
 * Checks whether the logged-in user may view, create, update or delete on a named form, using rows
 * read from RoleRight_Master into an in-memory list. The constructor opens a connection through
 * DatabaseConnectionManager; DbConnecton replaces it before each query if it is null, closed or
 * broken. CheckRight drives the flow: it reloads the user's rights and then looks up the requested
 * form and right. Failures are written to the ErrorDetails table through LogError, and
 * DisposeResources closes and disposes the shared connection once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public class RoleRightManager
    {
        /// <summary>
        /// Filled only by LoadRoleRights, which appends without clearing, so entries from earlier
        /// loads stay in the list.
        /// </summary>
        private List<RoleRight> roleRights;

        private ActivityLogger _activityLogger;
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        private DbConnection connection;

        /// <summary>
        /// Used as the form name in errors logged from DisposeResources; LoadRoleRights logs under
        /// FormNames instead.
        /// </summary>
        private const string FormName = "RoleRightManager(Class File)";
        private const string FormNames = "RoleRightManager";

        /// <summary>
        /// Set in the finally block of DisposeResources, so the connection is disposed at most once
        /// even if disposal throws.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// These field initializers copy the Login values when the object is built, so later
        /// changes to Login are not seen by this instance.
        /// </summary>
        private int currentUserId = Login.USERID;
        private string userEmail = Login.userid;
        private int oid = Login.OrgId;

        public RoleRightManager()
        {
            roleRights = new List<RoleRight>();

            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();

            _dbManager = new DatabaseConnectionManager();
            // The connection is fetched here and held; DbConnecton later swaps it out when it is
            // closed or broken.
            connection = _dbManager.GetDatabaseConnection();
        }

        public void DisposeResources()
        {
            // Check if already disposed to avoid multiple disposals
            if (!disposed)
            {
                try
                {
                    // Dispose of the database connection
                    if (connection != null)
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }

                        // Dispose the connection after closing it
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // The method name and caller's line are gathered here so the ErrorDetails row
                    // shows where disposal failed.
                    string eventName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, eventName, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }

        }
        /// <summary>
        /// Runs at the start of every query so that a closed, broken or missing connection is
        /// replaced before the command is built.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                if (connection == null || connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                {
                    // Get a new connection if it's closed or broken
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // The underlying connection is disposed, create a new one
                connection = _dbManager.GetDatabaseConnection();

            }
            catch (Exception ex)
            {
                // Handle other exceptions
                string msg = "Something wrong with database please contact Obvitra Pvt. Ltd.." + ex;
                string caption = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;

                DialogResult result;
                // Displays the MessageBox.
                result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Error);
                // Offering to exit follows only after OK on the error box; choosing No leaves the
                // connection as it was and the caller goes on.
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string title = "Confirm Exit";
                    MessageBoxButtons buttonss = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult results = MessageBox.Show(message, title, buttonss, icon);

                    if (results == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        private int GetCurrentLineNumber()
        {
            // Get the stack trace
            StackTrace stackTrace = new StackTrace(1, true); // The "1" skips the current frame to get the caller's frame
            StackFrame frame = stackTrace.GetFrame(0); // Get the first frame (which is the caller's frame)
            return frame.GetFileLineNumber(); // Returns the line number where this method was called
        }

        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null value is sent as DBNull.Value so the column receives SQL NULL rather than an
            // unset parameter.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                // The connection may have been closed by an earlier LogError call, so it is
                // refreshed before inserting.
                DbConnecton();
                string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                               "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@ErrorDateTime", DateTime.Now);
                    AddParameter(command, "@ErrorMessage", errorMessage);
                    // Severity 16 and state 1 are fixed values written with every logged error.
                    AddParameter(command, "@ErrorSeverity", 16);
                    AddParameter(command, "@ErrorState", 1);
                    AddParameter(command, "@EventName", eventName);
                    AddParameter(command, "@FormName", formName);
                    AddParameter(command, "@ErrorLineNumber", lineNumber);
                    AddParameter(command, "@Created_IP_Last", ipAddress);

                    command.ExecuteNonQuery();
                }
                // The connection is closed after each logged error; the next query reopens it
                // through DbConnecton.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Logging failures are only printed, so an error while logging never reaches the
                // caller.
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        public void LoadRoleRights(int userId)
        {
            try
            {
                DbConnecton();
                // Rows marked with a DeleteStatus other than 0 are skipped, so only active rights
                // are loaded.
                string query = @"SELECT Form_Names, View_Right, Create_Right, Update_Right, Delete_Right
                                FROM RoleRight_Master
                                WHERE UserId = @UserId AND DeleteStatus = 0";

                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@UserId", userId);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        while (reader.Read())
                        {
                            string formName = reader["Form_Names"].ToString();
                            // Convert.ToBoolean throws on a NULL column; the catch below logs it,
                            // and rows read before that stay in the list.
                            bool viewRight = Convert.ToBoolean(reader["View_Right"]);
                            bool createRight = Convert.ToBoolean(reader["Create_Right"]);
                            bool updateRight = Convert.ToBoolean(reader["Update_Right"]);
                            bool deleteRight = Convert.ToBoolean(reader["Delete_Right"]);

                            roleRights.Add(new RoleRight(formName, viewRight, createRight, updateRight, deleteRight));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string eventName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormNames, lineNumber);
            }
        }

        public List<RoleRight> GetUserRights()
        {
            return roleRights;
        }

        /// <summary>
        /// Returns true for an empty list, so a user with no loaded rows counts as having no
        /// rights.
        /// </summary>
        public bool UserHasNoRights()
        {
            foreach (var right in roleRights)
            {
                if (!right.HasNoRights()) return false;
            }
            return true;
        }

        public bool CheckRight(string formName, string right)
        {
            // Check if the current user's email is "Obvitra" and OrgId is 0
            if (userEmail == "Obvitra" && oid == 0)
            {
                return true; // Admin has access to all buttons and pages
            }
            // Each call reloads and appends, so after two calls a form appears twice; Find returns
            // the first entry, which comes from the oldest load.
            LoadRoleRights(currentUserId);

            // Form names match case-insensitively, so "usermaster" finds "UserMaster".
            var roleRight = roleRights.Find(r => r.FormName.Equals(formName, StringComparison.OrdinalIgnoreCase));
            if (roleRight == null) return false;

            // Right names match exactly and are case-sensitive; "view" or any other text returns
            // false.
            if (right == "View") return roleRight.ViewRight;
            if (right == "Create") return roleRight.CreateRight;
            if (right == "Update") return roleRight.UpdateRight;
            if (right == "Delete") return roleRight.DeleteRight;
            return false;
        }
    }
}
