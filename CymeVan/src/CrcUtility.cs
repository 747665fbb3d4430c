/*
 * Stores text alongside its CRC in a database table and later checks the text against that CRC.
 * InsertData and VerifyData first make the shared connection usable through DbConnecton, hash the
 * text, check the table and column names, then run a parameterised command built by the connection
 * manager. Any failure is caught and written by LogError into ErrorDetails, which closes the
 * connection afterwards.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CymeVan
{
    public class CrcUtility
    {
        private string connectionString;
        private ActivityLogger _activityLogger;
        private static readonly Crc32 Crc32 = new Crc32();
        private const string FormName = "CrcUtility";
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        /// <summary>
        /// Shared by every database method; DbConnecton replaces it when it is null, closed, broken
        /// or disposed.
        /// </summary>
        private System.Data.Common.DbConnection connection;

        private bool disposed = false;
        public enum DatabaseType
        {
            SQLite,
            MSSQL
        }

        // Constructor with connection string
        public CrcUtility(string connectionString)
        {
            this.connectionString = connectionString;
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            connection = _dbManager.GetDatabaseConnection();

        }

        /// <summary>
        /// Calculates the CRC32 checksum of the given input string.
        /// </summary>
        /// <param name="input">The input string to calculate the CRC for.</param>
        /// <returns>The calculated CRC as a lowercase hexadecimal string.</returns>
        public static string CalculateCRC(string input)
        {
            // ASCII turns every non-ASCII character into '?', so strings that differ only in such
            // characters get the same CRC; a null input throws.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);

            // A fresh instance keeps the result independent of earlier calls, because Crc32
            // carries its running value between calls. For an empty string the value stays at the
            // seed, and its complement gives 00000000.
            byte[] hashBytes = new Crc32().ComputeHash(inputBytes);

            return BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
        }

        private void DbConnecton()
        {
            try
            {
                // Closed is also the state LogError leaves behind, so the first call after an
                // error log reacquires the connection.
                if (connection == null || connection.State == System.Data.ConnectionState.Closed || connection.State == System.Data.ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            // The connection was already disposed; get a new connection
            {
                // Reading State on a disposed connection throws ObjectDisposedException, which
                // lands here and also triggers a replacement.
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                // Any other failure is shown to the user, and the connection field is left as it
                // was; the calling method then goes on with it.
                DialogResult result = MessageBox.Show("Something wrong with database please contact Obvitra Pvt. Ltd.." + ex.ToString(), "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string title = "Confirm Exit";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;

                    DialogResult results = MessageBox.Show(message, title, buttons, icon);

                    if (results == DialogResult.Yes)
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
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("Error while disposing resources:: " + ex, eventName, FormName, lineNumber);
                }
                finally
                {
                    // Set in finally so that a failed Close or Dispose is logged once and not
                    // retried.
                    disposed = true;
                }
            }
        }


        private int GetCurrentLineNumber()
        {
            // Get the current stack trace
            var frame = new System.Diagnostics.StackTrace(true).GetFrame(1);
            // Frame 1 is the caller, so this returns the line of the call inside the caller's
            // catch block, not the throw site. Without debug symbols it returns 0.
            return frame.GetFileLineNumber();
        }

        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null value is sent as DBNull.Value so the provider stores SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private static bool IsValidIdentifier(string name)
        {
            // Names are pasted into the SQL text because they cannot be parameters. Only a letter
            // or underscore followed by letters, digits or underscores passes: Crc_Data1 is
            // accepted, while 1col, my-table or names with spaces or semicolons are rejected.
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                const string query = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (var command = _dbManager.CreateCommand(query, connection))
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
                // Logging failures go only to the console and are not rethrown, so an error inside
                // logging cannot loop back into LogError.
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        public void InsertData(string tableName, string dataColumn, string crcColumn, string data)
        {
            try
            {
                DbConnecton();
                string crc = CalculateCRC(data);

                // The check runs after DbConnecton and hashing, so an invalid name still gets a
                // connection. The ArgumentException is caught below and only logged.
                if (!IsValidIdentifier(tableName) || !IsValidIdentifier(dataColumn) || !IsValidIdentifier(crcColumn))
                {
                    throw new ArgumentException("Invalid table or column name");
                }

                string query = $"INSERT INTO {tableName} ({dataColumn}, {crcColumn}) VALUES (@data, @crc)";
                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    command.CommandText = query;
                    AddParameter(command, "@data", data);
                    AddParameter(command, "@crc", crc);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets no signal that the row was
                // not written.
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
            }
        }

        public bool VerifyData(string tableName, string dataColumn, string crcColumn, string data)
        {
            try
            {
                DbConnecton();
                string crc = CalculateCRC(data);

                if (!IsValidIdentifier(tableName) || !IsValidIdentifier(dataColumn) || !IsValidIdentifier(crcColumn))
                {
                    throw new ArgumentException("Invalid table or column name");
                }

                string query = $"SELECT {crcColumn} FROM {tableName} WHERE {dataColumn} = @data";
                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    command.CommandText = query;
                    AddParameter(command, "@data", data);
                    // ExecuteScalar yields the first column of the first matching row, or null
                    // when nothing matches. With duplicate data values only that first row is
                    // checked.
                    string result = command.ExecuteScalar()?.ToString();

                    // Ordinal comparison, so a stored CRC must be the same lowercase eight-digit
                    // hex string; no row gives null and thus false, as does any caught error
                    // below.
                    return result == crc;
                }
            }
            catch (Exception ex)
            {
                string eventName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, eventName, FormName, lineNumber);
                return false;
            }
        }
    }
}
