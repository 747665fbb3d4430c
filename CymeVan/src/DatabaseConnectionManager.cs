/*
 * Picks a database provider and connection string when constructed, then hands out connections,
 * commands, adapters and readers for that provider. Construction reads settings.ini from the
 * working directory: a DatabaseChoice of SQLite takes DatabaseFilePath, MSSQL builds a SQL Server
 * string from the server keys and test-opens it, and a missing file or missing choice uses the
 * App.config DBCN entry. A failed SQL Server test falls back to the DBCN SQLite database, rewrites
 * settings.ini to SQLite and asks the application to exit. Every later factory method branches on
 * providerName, so connections and commands must come from the same instance. Failures are shown
 * in a message box and rethrown as InvalidOperationException.
 */
using System;
using System.Windows;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace CymeVan
{
    /// <summary>
    /// Chooses SQLite or SQL Server from settings.ini in the working directory, with the App.config
    /// DBCN entry as the default SQLite source.
    /// </summary>
    public class DatabaseConnectionManager
    {
        /// <summary>
        /// Set by whichever SetConnectionString path runs last; GetDatabaseConnection and
        /// TestSqlServerConnection use it as is.
        /// </summary>
        public string connectionString;
        /// <summary>
        /// Compared by exact, case-sensitive string equality in every factory method, so only the
        /// two literal values assigned here are recognised.
        /// </summary>
        public string providerName;
        /// <summary>
        /// Filled only when GetDatabaseConnection builds a connection; it stays null until then.
        /// </summary>
        public string dbSourceName;
        /// <summary>
        /// Assigned only on the MSSQL path, from the line whose key is exactly "Database".
        /// </summary>
        public string databaseName;
        /// <summary>
        /// Holds the raw DatabaseFilePath value on the settings path, but the
        /// base-directory-combined path on the App.config path.
        /// </summary>
        public string SQLiteDatabasePath;
        /// <summary>
        /// Static, so after the first fallback message no later instance shows the SQL Server
        /// fallback dialogs again.
        /// </summary>
        public static bool IsMessageCheck = true;
        /// <summary>
        /// Per instance; tells LoadConnectionSettings whether any DatabaseChoice line was seen.
        /// </summary>
        private bool databaseChoiceFound = false;

        /// <summary>
        /// Any failure while loading settings surfaces as InvalidOperationException, usually
        /// wrapping another InvalidOperationException that was already shown in a message box.
        /// </summary>
        public DatabaseConnectionManager()
        {
            try
            {
                // Load the connection settings from settings.ini
                LoadConnectionSettings();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to initialize ConnectionManager", ex);
            }
        }

        /// <summary>
        /// Runs once per instance, so settings.ini is read afresh each time a manager is created.
        /// </summary>
        private void LoadConnectionSettings()
        {
            // A relative path resolved against the current working directory, while App.config
            // database paths are combined with the application base directory.
            string settingsFilePath = "settings.ini";
            try
            {
                // Read settings from the file
                if (File.Exists(settingsFilePath))
                {
                    string[] lines = File.ReadAllLines(settingsFilePath);
                    foreach (string line in lines)
                    {
                        // Only the first DatabaseChoice line counts; the value after the first '='
                        // is used and a line without '=' throws.
                        if (line.StartsWith("DatabaseChoice"))
                        {
                            // Example: "DatabaseChoice = MSSQL" splits into "DatabaseChoice " and
                            // " MSSQL", and Trim gives "MSSQL". Any line that merely starts with
                            // DatabaseChoice, such as "DatabaseChoiceOld=x", also matches.
                            string databaseChoice = line.Split('=')[1].Trim();
                            SetConnectionString(databaseChoice);
                            databaseChoiceFound = true;
                            break;
                        }
                    }
                }
                else
                {
                    // No settings file means the App.config SQLite connection is used.
                    SetConnectionString("SQLite", true);
                }
                // Catches a settings file that exists but has no DatabaseChoice line, which then
                // uses the App.config SQLite source.
                if (!databaseChoiceFound)
                {
                    SetConnectionString("SQLite", true);
                }
            }
            catch (IOException ex)
            {
                // Only a read failure of settings.ini reaches here; errors from
                // SetConnectionString arrive already wrapped and take the generic catch, which
                // shows a second message box.
                MessageBox.Show("IO error: " + ex.Message);
                throw new InvalidOperationException("Failed to load connection settings due to an IO error", ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error: " + ex.Message);
                throw new InvalidOperationException("Failed to load connection settings", ex);
            }
        }

        /// <summary>
        /// When useAppConfig is true or settings.ini is absent, choice is ignored and the DBCN
        /// entry is loaded.
        /// </summary>
        private void SetConnectionString(string choice, bool useAppConfig = false)
        {
            try
            {
                string settingsFilePath = "settings.ini";
                // A single '|' evaluates both sides, which is harmless here since both are plain
                // bools.
                if (!File.Exists(settingsFilePath)|useAppConfig==true)
                {
                    LoadSQLiteConnectionFromAppConfig();
                }
                else
                {
                    // The file is read again here, so values reflect its content at the moment of
                    // this call, including any rewrite made since construction.
                    string[] lines = File.ReadAllLines(settingsFilePath);

                    // Matching ignores case, so "sqlite" and "SQLite" select the same branch.
                    if (choice.Equals("SQLite", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (string line in lines)
                        {
                            // Without a DatabaseFilePath line the connection string keeps its
                            // earlier value, null on a fresh instance.
                            if (line.StartsWith("DatabaseFilePath"))
                            {
                                string sqlitePath = line.Split('=')[1].Trim();
                                SQLiteDatabasePath = sqlitePath;
                                // Example: "DatabaseFilePath=data\app.db" gives "Data
                                // Source=data\app.db;Version=3;", and the existence check below
                                // resolves "data\app.db" against the working directory.
                                connectionString = $@"Data Source={sqlitePath};Version=3;";
                                providerName = "System.Data.SQLite";
                                // The connection string is set before this check, so a thrown
                                // error leaves the fields pointing at the missing file.
                                if (!File.Exists(sqlitePath))
                                {
                                    MessageBox.Show($"SQLite database file not found at path: {sqlitePath}");
                                    throw new FileNotFoundException("SQLite database file not found at the specified path.");
                                }
                                break;
                            }
                        }
                    }
                    else if (choice.Equals("MSSQL", StringComparison.OrdinalIgnoreCase))
                    {
                        // Keys absent from the file stay as empty strings and still go into the
                        // connection string, so the failure shows up only when the test connection
                        // opens.
                        string serverName = "";
                        string userName = "";
                        string password = "";
                        string database = "";

                        // No break, so a key that appears twice takes its later value. The extra
                        // test on the Database line is needed because DatabaseChoice and
                        // DatabaseFilePath also start with "Database".
                        foreach (string line in lines)
                        {
                            // Split('=')[1] cuts a password containing '=' at that character.
                            if (line.StartsWith("ServerName"))
                            {
                                serverName = line.Split('=')[1].Trim();
                            }
                            else if (line.StartsWith("UserName"))
                            {
                                userName = line.Split('=')[1].Trim();
                            }
                            else if (line.StartsWith("Password"))
                            {
                                password = line.Split('=')[1].Trim();
                            }
                            else if (line.StartsWith("Database") && line.Split('=')[0].Trim() == "Database")
                            {
                                database = line.Split('=')[1].Trim();
                                databaseName = database;
                            }
                        }

                        // Values are inserted as is; a value with ';' changes the meaning of the
                        // connection string.
                        connectionString = $"Server={serverName};Database={database};User Id={userName};Password={password};Max Pool Size=10000;";
                        // Example: ServerName=srv, Database=db, UserName=u, Password=p give
                        // "Server=srv;Database=db;User Id=u;Password=p;Max Pool Size=10000;" for
                        // the test open below.
                        providerName = "System.Data.SqlClient";

                        // Validate SQL Server credentials
                        TestSqlServerConnection();
                    }
                    else
                    {
                        // Caught by the generic handler below and rethrown as
                        // InvalidOperationException("Failed to set connection string").
                        throw new ArgumentException("Unknown database choice");
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                // Reached from either SQLite branch or from LoadSQLiteConnectionFromAppConfig; the
                // fallback loader's FileNotFoundException is thrown from inside the SqlException
                // handler, so this catch does not see it.
                MessageBox.Show(ex.Message);
                throw new InvalidOperationException("Database file not found. Please contact to support.", ex);
            }
            catch (SqlException)
            {
                // Only TestSqlServerConnection raises SqlException here, so this handler runs only
                // for the MSSQL choice.
                if(IsMessageCheck == true)
                {
                    if (IsLanConnected() == false)
                    {
                        // Answering No closes the application without loading the fallback
                        // connection.
                        MessageBoxResult results = MessageBox.Show("LAN connectivity is not detected. Are you sure you want to revert to the SQLite database?", "LAN Connectivity Issue", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                        // Returning here leaves connectionString and providerName set to the SQL
                        // Server values built above.
                        if (results == MessageBoxResult.No)
                        {
                            System.Windows.Forms.Application.Exit();
                            return;
                        }
                    }

                    string message = "Reverting back to the SQLite database connection.\n\n" +
                                     "Reason: Unable to connect to the SQL Server due to incorrect credentials or inaccessible database information in settings.ini.\n" +
                                     "The system will now operate using the fallback SQLite database.";

                    MessageBox.Show(message, "Incorrect Information", MessageBoxButton.OK, MessageBoxImage.Information);
                    // Static and cleared after the first notice, so every later SQL Server failure
                    // in the process falls back without any dialog.
                    IsMessageCheck = false;
                }
              
                // Call fallback to SQLite
                LoadSQLiteConnectionFromAppConfigWhenRevertBack();
            }
            catch (ConfigurationErrorsException ex)
            {
                MessageBox.Show("Configuration error: " + ex.Message);
                throw new InvalidOperationException("Failed to set connection string due to a configuration error", ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error: " + ex.Message);
                throw new InvalidOperationException("Failed to set connection string", ex);
            }
        }
        /// <summary>
        /// Consulted only before the fallback, to decide whether to ask the user first. Loopback,
        /// wireless and down adapters do not count, and an error while enumerating adapters returns
        /// false.
        /// </summary>
        private bool IsLanConnected()
        {
            try
            {
                // Get all network interfaces
                var networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                foreach (var networkInterface in networkInterfaces)
                {
                    if (networkInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet &&
                        networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        // Check if it's a LAN connection (Ethernet)
                        var ipProperties = networkInterface.GetIPProperties();
                        // An Ethernet adapter that is up with at least one unicast address counts
                        // as LAN; Wi-Fi never does.
                        if (ipProperties.UnicastAddresses.Count > 0)
                        {
                            return true; // LAN connection is active
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error checking LAN connectivity: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Opens and disposes a throwaway connection purely as a credential check. Only
        /// SqlException is rethrown here; a malformed connection string raises a different
        /// exception that reaches the generic handler in SetConnectionString rather than the SQLite
        /// fallback.
        /// </summary>
        private void TestSqlServerConnection()
        {
            try
            {
                // Attempt to create and open a connection
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    // No Connect Timeout is set, so an unreachable server blocks here for the
                    // provider's default timeout before SqlException arrives.
                    connection.Open();
                    // If successful, no exception is thrown
                }
            }
            catch (SqlException)
            {
                // Rethrow the exception to be handled by the calling code
                throw;
            }
        }
        /// <summary>
        /// Example: DBCN "Data Source=app.db;Version=3;" gives filePath "app.db", and
        /// SQLiteDatabasePath becomes the base directory joined with "app.db".
        /// </summary>
        private void LoadSQLiteConnectionFromAppConfig()
        {
            // A missing DBCN key yields null, and GetSQLiteFilePathFromConnectionString then
            // throws NullReferenceException, which the caller wraps as InvalidOperationException.
            connectionString = ConfigurationManager.AppSettings["DBCN"];
            providerName = "System.Data.SQLite";
            var filePath = GetSQLiteFilePathFromConnectionString(connectionString);
            // Path.Combine returns filePath unchanged when it is already rooted; the existence
            // check uses the raw path, resolved against the working directory.
            string fullDatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath);
            SQLiteDatabasePath = fullDatabasePath;

            if (!File.Exists(filePath))
            {
                MessageBox.Show($"SQLite database file not found at path: {filePath}" + "\n\n Please contact to support.");
                throw new FileNotFoundException("SQLite database file not found at the specified path.Please contact to support.");
            }
        }
        /// <summary>
        /// Used only after a failed SQL Server test. It loads the DBCN connection, makes SQLite the
        /// stored choice in settings.ini with an absolute path, and then requests application exit.
        /// </summary>
        private void LoadSQLiteConnectionFromAppConfigWhenRevertBack()
        {
            connectionString = ConfigurationManager.AppSettings["DBCN"];
            providerName = "System.Data.SQLite";
            var filePath = GetSQLiteFilePathFromConnectionString(connectionString);
           
            // This check resolves a relative path against the working directory, while the path
            // written to settings.ini is resolved against the base directory.
            if (!File.Exists(filePath))
            {
                MessageBox.Show($"SQLite database file not found at path: {filePath}" + "\n\n Please contact to support.");
                throw new FileNotFoundException("SQLite database file not found at the specified path.Please contact to support.");
            }
            // Unreachable with a null path: File.Exists(null) is false, so the throw above happens
            // first.
            if (!string.IsNullOrEmpty(filePath))
            {
                string fullDatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath);
                var settings = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "DatabaseChoice", "SQLite" },
                    { "DatabaseFilePath", fullDatabasePath }

                };
                // Resolved against the working directory, so it is the same file that
                // LoadConnectionSettings reads.
                string settingsFilePath = "settings.ini";
                WriteSettingsToIni(settingsFilePath, settings);
            }
            // Exit only requests shutdown and returns, so the constructor still completes with the
            // SQLite fields set above.
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Example: existing lines "[User Details]", "Theme=Dark", "DatabaseChoice=MSSQL" and
        /// "ServerName=s" with SQLite settings keep "[User Details]" and "ServerName=s", drop the
        /// other two, and append "DatabaseChoice=SQLite" and "DatabaseFilePath=...".
        /// </summary>
        private void WriteSettingsToIni(string filePath, System.Collections.Generic.Dictionary<string, string> settings)
        {
            StringBuilder sb = new StringBuilder();

            // Read the existing file content
            var existingLines = new System.Collections.Generic.List<string>();
            if (File.Exists(filePath))
            {
                // In the RemoveAll below, && binds tighter than ||. A line is removed if it is
                // none of the kept database keys, or is an Authentication line, or starts with a
                // key being rewritten.
                existingLines = File.ReadAllLines(filePath).ToList();
            }

            // Remove existing lines that are not database settings, any Authentication line, and any line rewritten below
            existingLines.RemoveAll(line =>
                !line.Trim().Equals("[User Details]", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("DatabaseChoice=", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("DatabaseFilePath=", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("ServerName=", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("UserName=", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("Password=", StringComparison.OrdinalIgnoreCase) &&
                !line.Trim().StartsWith("Database=", StringComparison.OrdinalIgnoreCase) ||
                line.Trim().StartsWith("Authentication=", StringComparison.OrdinalIgnoreCase) ||
                settings.Keys.Any(key => line.Trim().StartsWith(key + "=", StringComparison.OrdinalIgnoreCase)));

            // Write the new settings
            if (settings.TryGetValue("DatabaseChoice", out var databaseChoice))
            {
                // New values always go after the kept lines; dictionary keys other than those
                // named for the chosen branch are not written.
                sb.AppendLine($"DatabaseChoice={databaseChoice}");

                if (databaseChoice.Equals("MSSQL", StringComparison.OrdinalIgnoreCase))
                {
                    // Writing MSSQL requires all five keys in the dictionary, or the indexer
                    // throws KeyNotFoundException.
                    sb.AppendLine($"ServerName={settings["ServerName"]}");
                    sb.AppendLine($"UserName={settings["UserName"]}");
                    sb.AppendLine($"Password={settings["Password"]}");
                    sb.AppendLine($"Database={settings["Database"]}");
                    sb.AppendLine($"Authentication={settings["Authentication"]}");
                }
                else if (databaseChoice.Equals("SQLite", StringComparison.OrdinalIgnoreCase))
                {
                    sb.AppendLine($"DatabaseFilePath={settings["DatabaseFilePath"]}");
                }
            }

            // AppendLine after the join adds a line break even when no lines were kept, so the
            // file then starts with an empty line. LoadConnectionSettings skips it because it
            // matches by prefix.
            StringBuilder Builder = new StringBuilder();
            Builder.AppendLine(string.Join(Environment.NewLine, existingLines));
            Builder.AppendLine(sb.ToString());

            // Write to file
            File.WriteAllText(filePath, Builder.ToString());
        }
        /// <summary>
        /// Example: "Data Source=app.db;Version=3;" splits into "Data Source=app.db", "Version=3"
        /// and "", returning "app.db". A part with a space before "Data Source" does not match.
        /// </summary>
        private string GetSQLiteFilePathFromConnectionString(string connectionString)
        {
            // Split('=')[1] drops anything after a second '=' in the Data Source value; no Data
            // Source part gives null.
            var parts = connectionString.Split(';');
            foreach (var part in parts)
            {
                if (part.StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Split('=')[1].Trim();
                }
            }
            // Null here makes File.Exists false in both loaders, so they throw
            // FileNotFoundException.
            return null;
        }

        /// <summary>
        /// Each call creates and opens a new connection; the caller owns it and must close or
        /// dispose it.
        /// </summary>
        public DbConnection GetDatabaseConnection()
        {
            DbConnection connection = null;
            try
            {
                // With a provider other than these two, connection stays null and Open throws
                // NullReferenceException, reported as "Failed to create database connection".
                if (providerName == "System.Data.SQLite")
                {
                    connection = new SQLiteConnection(connectionString);
                    dbSourceName = "SQLite Database";
                }
                else if (providerName == "System.Data.SqlClient")
                {
                    connection = new SqlConnection(connectionString);
                    dbSourceName = "SQL Server Database";
                }
                connection.Open();
            }
            catch (System.Data.Common.DbException ex)
            {
                MessageBox.Show("Database error: " + ex.Message);
                throw new InvalidOperationException("Failed to open database connection", ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error: " + ex.Message);
                throw new InvalidOperationException("Failed to create database connection", ex);
            }
            // Returned already open, so callers can execute commands without calling Open.
            return connection;
        }

        /// <summary>
        /// The file is written only if SetConnectionString returns without throwing, so a rejected
        /// choice leaves settings.ini unchanged.
        /// </summary>
        public void UpdateDatabaseChoice(string newChoice)
        {
            try
            {
                // The connection switches first; the file write below replaces only the
                // DatabaseChoice line and keeps the other settings.
                SetConnectionString(newChoice);  // Update the connection string immediately
                string settingsFilePath = "settings.ini";
                // Removal is a case-sensitive prefix match, and the new DatabaseChoice line goes
                // at the end. Other lines keep their order, and when settings.ini was absent the
                // file ends up holding only the choice line.
                var settingsLines = File.Exists(settingsFilePath)
                    ? File.ReadAllLines(settingsFilePath).Where(line => !line.StartsWith("DatabaseChoice")).ToList()
                    : new System.Collections.Generic.List<string>();
                settingsLines.Add($"DatabaseChoice={newChoice}");
                File.WriteAllLines(settingsFilePath, settingsLines);
            }
            catch (IOException ex)
            {
                MessageBox.Show("IO error: " + ex.Message);
                throw new InvalidOperationException("Failed to update database choice due to an IO error", ex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error: " + ex.Message);
                throw new InvalidOperationException("Failed to update database choice", ex);
            }
        }

        /// <summary>
        /// providerName is read at call time, so the connection passed in must come from
        /// GetDatabaseConnection on a manager with the same provider.
        /// </summary>
        public DbCommand CreateCommand(string query, DbConnection connection)
        {
            if (providerName == "System.Data.SQLite")
            {
                // The cast throws InvalidCastException if the connection came from the other
                // provider.
                return new SQLiteCommand(query, (SQLiteConnection)connection);
            }
            else if (providerName == "System.Data.SqlClient")
            {
                return new SqlCommand(query, (SqlConnection)connection);
            }
            else
            {
                throw new InvalidOperationException("Unknown provider name");
            }
        }

        /// <summary>
        /// The command must have been made by CreateCommand on the same provider, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public DbDataAdapter CreateDataAdapter(DbCommand command)
        {
            if (providerName == "System.Data.SQLite")
            {
                return new SQLiteDataAdapter((SQLiteCommand)command);
            }
            else if (providerName == "System.Data.SqlClient")
            {
                return new SqlDataAdapter((SqlCommand)command);
            }
            else
            {
                throw new InvalidOperationException("Unsupported provider");
            }
        }

        /// <summary>
        /// Executes the command immediately; its connection must already be open, and the caller
        /// must dispose the returned reader.
        /// </summary>
        public DbDataReader CreateDataReader(DbCommand command)
        {
            if (providerName == "System.Data.SQLite")
            {
                return ((SQLiteCommand)command).ExecuteReader();
            }
            else if (providerName == "System.Data.SqlClient")
            {
                return ((SqlCommand)command).ExecuteReader();
            }
            else
            {
                throw new InvalidOperationException("Unsupported provider");
            }
        }
    }
}
