using System;
using System.Configuration.Install;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Data.SQLite;
using Microsoft.Win32;

[RunInstaller(true)]
public class CleanupInstaller : Installer
{
    public override void Install(IDictionary stateSaver)
    {
        base.Install(stateSaver);

        string exeName = "Obvitra OMR System";
        string installDir = Context.Parameters["targetdir"];

        Log("=== Installation Started ===");

        try
        {
            Process[] runningApps = Process.GetProcessesByName(exeName);
            if (runningApps.Length > 0)
            {
                Log("Application is currently running. Prompt user to close.");
            }
            else
            {
                Log("Application is not running.");
            }
            // Get version of existing exe from previous installation
            string oldExePath = Path.Combine(installDir, exeName + ".exe");
            if (File.Exists(oldExePath))
            {
                FileVersionInfo oldVersionInfo = FileVersionInfo.GetVersionInfo(oldExePath);
                string oldVersion = oldVersionInfo.ProductVersion;

                Log("Existing version found: " + oldVersion);

                try
                {
                    if (!string.IsNullOrEmpty(installDir))
                    {
                        string newExePath = Path.Combine(installDir, exeName + ".exe");
                        if (File.Exists(newExePath))
                        {
                            FileVersionInfo newVersionInfo = FileVersionInfo.GetVersionInfo(newExePath);
                            string newVersion = newVersionInfo.ProductVersion;

                            Log("Installing version: " + newVersion);

                            int result = string.Compare(oldVersion, newVersion, StringComparison.OrdinalIgnoreCase);
                            if (result == 0)
                                Log("Same version already exists.");
                            else if (result > 0)
                                Log("Newer version already exists.");
                            else
                                Log("Older version found, proceeding with install.");
                        }
                        else
                        {
                            Log("Could not find new EXE to check version at: " + newExePath);
                        }
                    }
                    else
                    {
                        Log("Installation path not passed to installer (Context.Parameters['targetdir'] is null).");
                    }
                }
                catch (Exception ex)
                {
                    Log("Error checking new version: " + ex.Message);
                }

            }
            else
            {
                Log("No existing version found.");
            }

            Log("Files copied successfully.");
        }
        catch (Exception ex)
        {
            Log("Error during install: " + ex.Message);
        }

        // Perform DB migration after copying files
        PerformSqlServerMigration();

        //SQLite DB migration.
        SQLiteDatabaseMigration();

        Log("=== OMR APP Installation Completed ===");



    }//End Install Method.....



    #region Private methods
    private void SQLiteDatabaseMigration()
    {
        string installDir = Context.Parameters["targetdir"];
        string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string relativeDirPath = installDir.Substring(Path.GetPathRoot(installDir).Length).TrimStart('\\');
        string dbFolderPath = Path.Combine(localAppData, "VirtualStore", relativeDirPath);
        string olddbFilePath = Path.Combine(dbFolderPath, "IOS.db");

        try
        {
            string newDbPath = Path.Combine(installDir, "IOS.db");
            string oldDbPath = olddbFilePath;

            List<string> migrationQueries = new List<string>();
            List<string> migrationDescriptions = new List<string>();

            if (File.Exists(newDbPath) && File.Exists(oldDbPath))
            {
                Log("Starting SQLite DB migration...");

                using (var newConn = new System.Data.SQLite.SQLiteConnection($"Data Source={newDbPath};Version=3;"))
                using (var oldConn = new System.Data.SQLite.SQLiteConnection($"Data Source={oldDbPath};Version=3;"))
                {
                    newConn.Open();
                    oldConn.Open();

                    var tableCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table';", newConn);
                    using (var reader = tableCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string tableName = reader.GetString(0);
                            if (tableName == "sqlite_sequence") continue; // Skip internal table
                            Log($"Checking table: {tableName}");

                            bool tableExists = false;
                            using (var checkCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name=@name;", oldConn))
                            {
                                checkCmd.Parameters.AddWithValue("@name", tableName);
                                var exists = checkCmd.ExecuteScalar();
                                tableExists = exists != null;
                            }

                            if (!tableExists)
                            {
                                using (var createCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='table' AND name=@name;", newConn))
                                {
                                    createCmd.Parameters.AddWithValue("@name", tableName);
                                    string createSql = createCmd.ExecuteScalar()?.ToString();
                                    if (!string.IsNullOrWhiteSpace(createSql))
                                    {
                                        migrationQueries.Add(createSql); // Add CREATE TABLE query to list
                                        migrationDescriptions.Add($"Table '{tableName}' will be created.");
                                    }
                                }
                            }
                            else
                            {
                                var newColumns = GetColumnList(newConn, tableName);
                                var oldColumns = GetColumnList(oldConn, tableName);

                                foreach (var column in newColumns)
                                {
                                    if (!oldColumns.ContainsKey(column.Key))
                                    {
                                        string alterQuery = $"ALTER TABLE {tableName} ADD COLUMN {column.Key} {column.Value};";
                                        migrationQueries.Add(alterQuery); // Add ALTER TABLE query to list
                                        migrationDescriptions.Add($"Column '{column.Key}' will be added to table '{tableName}'.");
                                    }
                                }
                            }
                        }
                    }

                    // 🔧 ADDED VIEW MIGRATION CODE
                    var viewCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='view';", newConn);
                    using (var viewReader = viewCmd.ExecuteReader())
                    {
                        while (viewReader.Read())
                        {
                            string viewName = viewReader.GetString(0);
                            Log($"Checking view: {viewName}");

                            bool viewExists = false;
                            using (var checkViewCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='view' AND name=@name;", oldConn))
                            {
                                checkViewCmd.Parameters.AddWithValue("@name", viewName);
                                var exists = checkViewCmd.ExecuteScalar();
                                viewExists = exists != null;
                            }

                            using (var createViewCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='view' AND name=@name;", newConn))
                            {
                                createViewCmd.Parameters.AddWithValue("@name", viewName);
                                string viewSql = createViewCmd.ExecuteScalar()?.ToString();
                                if (!string.IsNullOrWhiteSpace(viewSql))
                                {
                                    if (viewExists)
                                    {
                                        string dropViewSql = $"DROP VIEW IF EXISTS {viewName};";
                                        migrationQueries.Add(dropViewSql);
                                        migrationDescriptions.Add($"Existing view '{viewName}' will be replaced.");
                                    }

                                    migrationQueries.Add(viewSql); // Add CREATE VIEW query to list
                                    migrationDescriptions.Add($"View '{viewName}' will be created.");
                                }
                            }
                        }
                    }

                    // Show confirmation dialog
                    if (migrationQueries.Count > 0)
                    {
                        string message = string.Join(Environment.NewLine, migrationDescriptions);
                        DialogResult result = MessageBox.Show(
                            $"The following SQLite database migration actions will be performed:\n\n{message}\n\nDo you want to apply these changes to the existing SQLite database?",
                            "SQLite Database Migration Confirmation",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                        );

                        if (result == DialogResult.Yes)
                        {
                            // Execute all saved queries
                            foreach (string sql in migrationQueries)
                            {
                                using (var execCmd = new System.Data.SQLite.SQLiteCommand(sql, oldConn))
                                {
                                    execCmd.ExecuteNonQuery();
                                    Log($"Executed: {sql}");
                                }
                            }
                            MessageBox.Show("SQLite database migration completed successfully.", "Migration Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Log("SQLite Database migration completed successfully.");
                        }
                        else
                        {
                            MessageBox.Show("SQLite Database migration is cancelled.", "Migration Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Log("SQLite Database migration was cancelled by the user.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("No SQLite database migration changes found.", "No Changes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Log("No SQLite database migration changes found.");
                    }

                    oldConn.Close();
                    newConn.Close();
                }
            }
            else
            {
                Log("New or old SQLite database file not found. Skipping SQLite DB migration.");
            }
        }
        catch (Exception ex)
        {
            Log("Error during SQLite DB migration: " + ex.Message);
        }
    }

    // Helper method to get columns using existing connection
    private Dictionary<string, string> GetColumnList(System.Data.SQLite.SQLiteConnection conn, string tableName)
    {
        var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var cmd = new System.Data.SQLite.SQLiteCommand($"PRAGMA table_info({tableName});", conn))
        using (var reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                string name = reader["name"].ToString();
                string type = reader["type"].ToString();
                columns[name] = type;
            }
        }
        return columns;
    }


    private void PerformSqlServerMigration()
    {
        string installDir = Context.Parameters["targetdir"];
        string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string relativeDirPath = installDir.Substring(Path.GetPathRoot(installDir).Length).TrimStart('\\');
        string dbFolderPath = Path.Combine(localAppData, "VirtualStore", relativeDirPath);
        string olddbFilePath = Path.Combine(dbFolderPath, "IOS.db");

        try
        {
            Log("Starting SQL DB migration...");

            string newDbPath = Path.Combine(installDir, "IOS.db");
            string oldDbPath = olddbFilePath;
            string idsettingsIniPath = Path.Combine(dbFolderPath, "settings.ini");
            if (!File.Exists(idsettingsIniPath))
            {
                Log("settings.ini file not found. Migration aborted.");
                return;
            }
            Dictionary<string, string> iniData = ReadIniFile(idsettingsIniPath);
            if (iniData.ContainsKey("DatabaseChoice") && iniData["DatabaseChoice"].ToUpper() == "MSSQL")
            {
                Log("SQL database connection is found in settings.ini file.");
                string serverName = iniData["ServerName"];
                string userName = iniData["UserName"];
                string password = iniData["Password"];
                string database = iniData["Database"];
                string oldConnectionString = $"Server={serverName};Database={database};User Id={userName};Password={password};";
                string newConnectionString = $"Data Source={newDbPath};Version=3;";
                SqlServerDatabaseMigration(oldConnectionString, newConnectionString);
            }
            else
            {
                Log("SQL database connection is not found in settings.ini file.");
                string newConnectionString = $"Data Source={newDbPath};Version=3;";
                if (!File.Exists(oldDbPath))
                {
                    Log("Old SQLite DB not found. Migration aborted.");
                    return;
                }
                string oldConnectionString = $"Data Source={oldDbPath};Version=3;";
                PerformSQLiteComparisonAndExport(oldConnectionString, newConnectionString);
            }

        }
        catch (Exception ex)
        {
            Log("Error in PerformSqlServerMigration: " + ex.Message);
        }

    }

    // Helper method to read the settings.ini file and extract configuration variables.
    private Dictionary<string, string> ReadIniFile(string filePath)
    {
        var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var lines = File.ReadAllLines(filePath);

        foreach (var line in lines)
        {
            // Skip empty lines, comments, and section headers.
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("[") || line.StartsWith(";"))
            {
                continue;
            }

            // Use regex for a robust split on the first '=' character.
            var match = System.Text.RegularExpressions.Regex.Match(line, @"^([^=]+)=(.*)$");
            if (match.Success)
            {
                string key = match.Groups[1].Value.Trim();
                string value = match.Groups[2].Value.Trim();
                parameters[key] = value;
            }
        }
        return parameters;
    }

    private void SqlServerDatabaseMigration(string oldConnectionString, string newConnectionString)
    {
        try
        {
            Log("Starting SQL Server DB migration with SQLite as source...");

            List<string> scriptCommands = new List<string>();
            List<string> changeDescriptions = new List<string>();

            using (var newConn = new System.Data.SQLite.SQLiteConnection(newConnectionString))
            using (var oldConn = new System.Data.SqlClient.SqlConnection(oldConnectionString))
            {
                newConn.Open();
                oldConn.Open();

                // === Tables ===
                var tableCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table';", newConn);
                using (var reader = tableCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);
                        if (tableName == "sqlite_sequence") continue; // Skip internal table

                        Log($"Checking table: {tableName}");

                        bool tableExists = false;
                        using (var checkCmd = new System.Data.SqlClient.SqlCommand(@"SELECT 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name;", oldConn))
                        {
                            checkCmd.Parameters.AddWithValue("@name", tableName);
                            var exists = checkCmd.ExecuteScalar();
                            tableExists = exists != null;
                        }

                        if (!tableExists)
                        {
                            using (var createCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='table' AND name=@name;", newConn))
                            {
                                createCmd.Parameters.AddWithValue("@name", tableName);
                                string createSql = createCmd.ExecuteScalar()?.ToString();
                                if (!string.IsNullOrWhiteSpace(createSql))
                                {
                                    // Convert SQLite → SQL Server syntax
                                    createSql = ConvertSQLiteToSqlServerSyntax(createSql);
                                    scriptCommands.Add(createSql);
                                    changeDescriptions.Add($"Table '{tableName}' will be created.");
                                }
                            }
                        }
                        else
                        {
                            var newColumns = GetSQLiteColumnList(newConn, tableName);
                            var oldColumns = GetSqlServerColumnList(oldConn, tableName);

                            foreach (var column in newColumns)
                            {
                                if (!oldColumns.ContainsKey(column.Key))
                                {
                                    string alterQuery = $"ALTER TABLE {tableName} ADD {column.Key} {column.Value};";
                                    scriptCommands.Add(alterQuery);
                                    changeDescriptions.Add($"Column '{column.Key}' will be added to table '{tableName}'.");
                                }
                            }
                        }
                    }
                }

                // === Views ===
                var viewCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='view';", newConn);
                using (var viewReader = viewCmd.ExecuteReader())
                {
                    while (viewReader.Read())
                    {
                        string viewName = viewReader.GetString(0);
                        Log($"Checking view: {viewName}");

                        bool viewExists = false;
                        using (var checkViewCmd = new System.Data.SqlClient.SqlCommand(@"SELECT 1 FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = @name;", oldConn))
                        {
                            checkViewCmd.Parameters.AddWithValue("@name", viewName);
                            var exists = checkViewCmd.ExecuteScalar();
                            viewExists = exists != null;
                        }

                        using (var createViewCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='view' AND name=@name;", newConn))
                        {
                            createViewCmd.Parameters.AddWithValue("@name", viewName);
                            string viewSql = createViewCmd.ExecuteScalar()?.ToString();
                            if (!string.IsNullOrWhiteSpace(viewSql))
                            {
                                viewSql = ConvertSQLiteToSqlServerSyntax(viewSql);

                                // Use ALTER VIEW if the view exists, otherwise use CREATE VIEW.
                                if (viewExists)
                                {
                                    string alterViewSql = ReplaceCaseInsensitive(viewSql, "CREATE VIEW", "ALTER VIEW");
                                    scriptCommands.Add(alterViewSql);
                                    changeDescriptions.Add($"Existing view '{viewName}' will be altered.");
                                }
                                else
                                {
                                    scriptCommands.Add(viewSql);
                                    changeDescriptions.Add($"View '{viewName}' will be created.");
                                }
                            }
                        }
                    }
                }

                newConn.Close();
                oldConn.Close();
            }

            // === Execute or Show Confirmation ===
            if (scriptCommands.Count > 0)
            {
                string message = string.Join(Environment.NewLine, changeDescriptions);
                DialogResult result = MessageBox.Show(
                    $"The following SQL database migration actions will be performed:\n\n{message}\n\nDo you want to apply these changes to the SQL Server database?",
                    "Database Migration Confirmation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                );

                if (result == DialogResult.Yes)
                {
                    List<string> errors = new List<string>();
                    using (var oldConn = new System.Data.SqlClient.SqlConnection(oldConnectionString))
                    {
                        oldConn.Open();
                        foreach (string query in scriptCommands)
                        {
                            try
                            {
                                using (var execCmd = new System.Data.SqlClient.SqlCommand(query, oldConn))
                                {
                                    execCmd.ExecuteNonQuery();
                                    Log($"Executed: {query}");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                string errorMsg = $"Error executing query: {query} | Error: {ex.Message}";
                                Log(errorMsg);
                                errors.Add(errorMsg);
                            }
                        }
                        oldConn.Close();
                    }

                    if (errors.Count > 0)
                    {
                        string errorMessages = string.Join(Environment.NewLine + Environment.NewLine, errors);
                        MessageBox.Show(
                            $"SQL database migration completed with some errors. Please check the log for details.\n\nErrors:\n{errorMessages}",
                            "Migration Completed With Errors",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );
                        Log("SQL Server DB migration completed with some errors.");
                    }
                    else
                    {
                        MessageBox.Show("SQL database migration completed successfully.", "Migration Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Log("SQL Server DB migration completed successfully.");
                    }

                }
                else
                {
                    MessageBox.Show("SQL Database Migration is Cancelled.", "Migration Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Log("SQL Database Migration is Cancelled because the user clicked 'No'.");
                }

            }
            else
            {
                MessageBox.Show("No SQL database migration changes found.", "No Changes Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Log("No SQL database migration changes found.");
            }
        }
        catch (Exception ex)
        {
            Log("Error during SQL Server DB migration: " + ex.Message);
        }
    }

    // Helper method to perform a case-insensitive string replace.
    private string ReplaceCaseInsensitive(string input, string search, string replacement)
    {
        // Use Regex.Escape to avoid issues with special regex characters.
        // Add the .Replace("$", "$$") to handle any '$' characters in the replacement string.
        return System.Text.RegularExpressions.Regex.Replace(input, System.Text.RegularExpressions.Regex.Escape(search), replacement.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }

    // Gets list of columns from a SQL Server table (name → datatype + length if applicable)
    private Dictionary<string, string> GetSqlServerColumnList(SqlConnection conn, string tableName)
    {
        var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        using (var cmd = new System.Data.SqlClient.SqlCommand(@"
        SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH
        FROM INFORMATION_SCHEMA.COLUMNS
        WHERE TABLE_NAME = @tableName;", conn))
        {
            cmd.Parameters.AddWithValue("@tableName", tableName);
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader["COLUMN_NAME"].ToString();
                    string type = reader["DATA_TYPE"].ToString();
                    string length = reader["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value
                        ? reader["CHARACTER_MAXIMUM_LENGTH"].ToString()
                        : null;

                    if (!string.IsNullOrEmpty(length) && length != "-1") // skip MAX
                        type += $"({length})";

                    columns[name] = type;
                }
            }
        }

        return columns;
    }

    private void PerformSQLiteComparisonAndExport(string oldConnectionString, string newConnectionString)
    {
        try
        {
            Log("SQL DB Connection not Found. So, Comparing SQLite databases...");

            List<string> scriptsToRun = new List<string>();
            List<string> changeSummary = new List<string>();

            using (var newConn = new System.Data.SQLite.SQLiteConnection(newConnectionString))
            using (var oldConn = new System.Data.SQLite.SQLiteConnection(oldConnectionString))
            {
                newConn.Open();
                oldConn.Open();

                // === Tables ===
                var tableCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table';", newConn);
                using (var reader = tableCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);
                        if (tableName == "sqlite_sequence") continue; // Skip internal table

                        bool tableExists = false;
                        using (var checkCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name=@name;", oldConn))
                        {
                            checkCmd.Parameters.AddWithValue("@name", tableName);
                            var exists = checkCmd.ExecuteScalar();
                            tableExists = exists != null;
                        }

                        if (!tableExists)
                        {
                            using (var createCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='table' AND name=@name;", newConn))
                            {
                                createCmd.Parameters.AddWithValue("@name", tableName);
                                string createSql = createCmd.ExecuteScalar()?.ToString();
                                if (!string.IsNullOrWhiteSpace(createSql))
                                {
                                    // Convert SQLite syntax → SQL Server syntax
                                    createSql = ConvertSQLiteToSqlServerSyntax(createSql);
                                    scriptsToRun.Add(createSql + ";");
                                    changeSummary.Add($"Table '{tableName}' will be created.");
                                }
                            }
                        }
                        else
                        {
                            var newColumns = GetSQLiteColumnList(newConn, tableName);
                            var oldColumns = GetSQLiteColumnList(oldConn, tableName);

                            foreach (var column in newColumns)
                            {
                                if (!oldColumns.ContainsKey(column.Key))
                                {
                                    string alterQuery = $"ALTER TABLE {tableName} ADD {column.Key} {column.Value};";
                                    scriptsToRun.Add(alterQuery);
                                    changeSummary.Add($"Column '{column.Key}' will be added to table '{tableName}'.");
                                }
                            }
                        }
                    }
                }

                // === Views ===
                var viewCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='view';", newConn);
                using (var viewReader = viewCmd.ExecuteReader())
                {
                    while (viewReader.Read())
                    {
                        string viewName = viewReader.GetString(0);

                        bool viewExists = false;
                        using (var checkViewCmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='view' AND name=@name;", oldConn))
                        {
                            checkViewCmd.Parameters.AddWithValue("@name", viewName);
                            var exists = checkViewCmd.ExecuteScalar();
                            viewExists = exists != null;
                        }

                        using (var createViewCmd = new System.Data.SQLite.SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='view' AND name=@name;", newConn))
                        {
                            createViewCmd.Parameters.AddWithValue("@name", viewName);
                            string viewSql = createViewCmd.ExecuteScalar()?.ToString();
                            if (!string.IsNullOrWhiteSpace(viewSql))
                            {
                                viewSql = ConvertSQLiteToSqlServerSyntax(viewSql);

                                // Use ALTER VIEW if the view exists, otherwise use CREATE VIEW.
                                if (viewExists)
                                {
                                    string alterViewSql = ReplaceCaseInsensitive(viewSql, "CREATE VIEW", "ALTER VIEW");
                                    scriptsToRun.Add(alterViewSql);
                                    changeSummary.Add($"Existing view '{viewName}' will be altered.");
                                }
                                else
                                {
                                    scriptsToRun.Add(viewSql);
                                    changeSummary.Add($"View '{viewName}' will be created.");
                                }
                            }
                        }
                    }
                }

                newConn.Close();
                oldConn.Close();
            }

            // === If No Connection to MSSQL Show Message & Export Script ===
            if (scriptsToRun.Count > 0)
            {
                string message = string.Join(Environment.NewLine, changeSummary);
                DialogResult result = MessageBox.Show(
                    $"The following SQL database migration actions have been identified:\n\n{message}\n\nThe system is currently not connected to the SQL Server database.\nDo you want to export these changes to a SQL file for manual execution later?",
                    "SQL Database Migration Confirmation",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                );

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        string installDir = Context.Parameters["targetdir"];
                        if (!Directory.Exists(installDir))
                        {
                            Directory.CreateDirectory(installDir);
                        }

                        string filePath = Path.Combine(installDir, "SQL_Database_Migration_Queries.sql");

                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("-- SQL Database Migration Script");
                        sb.AppendLine($"-- Generated on: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                        sb.AppendLine("-- ==============================================");
                        sb.AppendLine();

                        foreach (var sql in scriptsToRun)
                        {
                            sb.AppendLine(sql);
                            sb.AppendLine();
                        }

                        File.WriteAllText(filePath, sb.ToString());

                        MessageBox.Show($"SQL DB Migration script saved successfully at:\n{filePath}", "Script File Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Log($"Migration script saved successfully at: {filePath}");
                    }
                    catch (Exception ex)
                    {
                        Log($"Error saving migration script: {ex.Message}");
                        MessageBox.Show($"Error saving migration script: {ex.Message}");
                    }
                }
                else
                {
                    MessageBox.Show("SQL Database Migration is Cancelled.", "Migration Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Log("SQL Database Migration is Cancelled because the user clicked the 'NO' button.");
                }

            }
            else
            {
                MessageBox.Show("No SQL database migration changes found.", "No Changes Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Log("No SQL database migration changes found.");
            }

            Log("SQL DB Connection not Found. So, SQLite comparison completed.");
        }
        catch (Exception ex)
        {
            Log("Error during SQLite comparison(SQL DB Connection Not Found): " + ex.Message);
        }
    }

    private Dictionary<string, string> GetSQLiteColumnList(System.Data.SQLite.SQLiteConnection conn, string tableName)
    {
        var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var cmd = new System.Data.SQLite.SQLiteCommand($"PRAGMA table_info('{tableName}');", conn))
        using (var reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                string name = reader["name"].ToString();
                string type = reader["type"].ToString();

                // Convert SQLite data types to SQL Server equivalents
                string sqlServerType = MapSQLiteTypeToSqlServer(type);

                columns[name] = sqlServerType;
            }
        }
        return columns;
    }

    private string MapSQLiteTypeToSqlServer(string sqliteType)
    {
        sqliteType = sqliteType.ToUpper();

        if (sqliteType.Contains("INTEGER")) return "INT";
        else if (sqliteType.Contains("TEXT") || sqliteType.Contains("CHAR") || sqliteType.Contains("CLOB")) return "NVARCHAR(MAX)";
        else if (sqliteType.Contains("REAL") || sqliteType.Contains("FLOA") || sqliteType.Contains("DOUB")) return "FLOAT";
        else if (sqliteType.Contains("BLOB")) return "VARBINARY(MAX)";
        else if (sqliteType.Contains("DATE") || sqliteType.Contains("TIME")) return "DATETIME";

        // Default fallback
        return "NVARCHAR(MAX)";
    }

    /// <summary>
    /// Converts SQLite CREATE TABLE syntax into SQL Server compatible syntax.
    /// </summary>
    /// <param name="sqliteCreateSql">SQLite 'CREATE TABLE' statement</param>
    /// <returns>SQL Server compatible 'CREATE TABLE' syntax</returns>

    private string ConvertSQLiteToSqlServerSyntax(string sqliteCreateSql)
    {
        // Step 1: Remove double quotes
        sqliteCreateSql = sqliteCreateSql.Replace("\"", "");

        // --- Handle Primary Key / Identity ---

        // Remove redundant AUTOINCREMENT inside PRIMARY KEY(...)
        sqliteCreateSql = Regex.Replace(sqliteCreateSql,
            @"PRIMARY KEY\s*\((\w+)\s+AUTOINCREMENT\)",
            "PRIMARY KEY ($1)",
            RegexOptions.IgnoreCase);

        // Handle "INTEGER NOT NULL UNIQUE PRIMARY KEY(col AUTOINCREMENT)"
        sqliteCreateSql = Regex.Replace(sqliteCreateSql,
            @"(\w+)\s+INTEGER\s+NOT NULL\s+UNIQUE\s*,?\s*PRIMARY KEY\s*\(\1\s+AUTOINCREMENT\)",
            "$1 INT IDENTITY(1,1) PRIMARY KEY,",
            RegexOptions.IgnoreCase);

        // Handle "id INTEGER PRIMARY KEY AUTOINCREMENT"
        sqliteCreateSql = Regex.Replace(sqliteCreateSql,
            @"(\w+)\s+INTEGER\s+PRIMARY KEY\s+AUTOINCREMENT",
            "$1 INT IDENTITY(1,1) PRIMARY KEY",
            RegexOptions.IgnoreCase);

        // --- Data Types ---
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bINTEGER\b", "INT", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bTEXT\b", "NVARCHAR(MAX)", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bNUMERIC\b", "DECIMAL(18,2)", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bREAL\b", "FLOAT", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bBLOB\b", "VARBINARY(MAX)", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bDATETIME\b", "DATETIME", RegexOptions.IgnoreCase);
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\bBOOLEAN\b", "BIT", RegexOptions.IgnoreCase);

        // --- Remove unsupported clauses ---
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"WITHOUT ROWID", "", RegexOptions.IgnoreCase);

        // Step 8: Remove double spaces and clean up
        sqliteCreateSql = Regex.Replace(sqliteCreateSql, @"\s{2,}", " ");

        return sqliteCreateSql.Trim();
    }


    #endregion
    // Uninstall method
    public override void Uninstall(IDictionary savedState)
    {
        string exeName = "Obvitra OMR System";
        string installDir = Context.Parameters["targetdir"];

        // Construct the path to the database referencing the installer's code
        string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        string relativeDirPath = installDir.Substring(Path.GetPathRoot(installDir).Length).TrimStart('\\');
        string databaseFolderPath = Path.Combine(localAppData, "VirtualStore", relativeDirPath);
        string dbFolderPath = Path.Combine(databaseFolderPath, "IOS.db");

        Log("=== Uninstallation Started ===");
        Log($"Database path: {dbFolderPath}");

        // Check if the application is running and log the status
        try
        {
            Process[] runningApps = Process.GetProcessesByName(exeName);
            if (runningApps.Length > 0)
            {
                Log("Application is currently running. You should close it before uninstalling.");
            }
            else
            {
                Log("Application is not currently running.");
            }
        }
        catch (Exception ex)
        {
            Log("Error checking for running process: " + ex.Message);
        }

        // Warn the user that the data files will be deleted during uninstall
        DialogResult result = MessageBox.Show(
            $"The database is located at:\n\n{dbFolderPath}\n\n" +
            "You are about to uninstall the application. This will remove the application and all its files, including the database.\n\n" +
            "Do you want to continue with the uninstallation and delete all files (including the database)?\n\n" +
            "If you Click 'Yes' to proceed, or 'No' to the uninstallation will be canceled, and no files will be deleted.",
            "Uninstall Confirmation",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

        if (result == DialogResult.No)
        {
            Log("User canceled the uninstallation.");
            Log("=== Uninstallation Aborted ===");
            throw new InstallException("User canceled the uninstallation.");
        }

        // Delete the data files in the LocalAppData\VirtualStore directory
        try
        {
            // Get all files in the VirtualStore directory
            if (Directory.Exists(databaseFolderPath))
            {
                string[] files = Directory.GetFiles(databaseFolderPath);
                foreach (string file in files)
                {
                    try
                    {
                        string extension = Path.GetExtension(file).ToLower();

                        // Only delete .db and .ini files specifically
                        if (extension == ".db" || extension == ".ini")
                        {
                            File.Delete(file);
                            Log($"Deleted file: {Path.GetFileName(file)}");
                        }
                    }
                    catch (Exception fileEx)
                    {
                        Log($"Error deleting file {file}: {fileEx.Message}");
                        // Continue with other files even if one fails
                    }
                }
                Log("Selected files (.db, .ini) deleted successfully. Other files preserved.");
            }
            else
            {
                Log("Application directory not found. Nothing to delete.");
            }
        }
        catch (Exception ex)
        {
            Log("Error during uninstallation cleanup: " + ex.Message);
        }

        Log("=== Uninstallation Completed ===");
    }

    private void Log(string message)
    {
        string installDir = Context.Parameters["targetdir"];
        string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        // Trim the drive letter and any leading slashes from installDir
        string relativeDirPath = installDir.Substring(Path.GetPathRoot(installDir).Length).TrimStart('\\');
        string logDir = Path.Combine(localAppData, "VirtualStore", relativeDirPath);
        string logPath = Path.Combine(logDir, "log-file.txt");

        try
        {
            // Ensure the directory exists
            string dirPath = Path.GetDirectoryName(logPath);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            File.AppendAllText(logPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {message}{Environment.NewLine}");
        }
        catch (Exception ex)
        {
            // Try logging to an alternative location
            try
            {
                string altLogPath = Path.Combine(Path.GetTempPath(), "log-file-fallback.txt");
                File.AppendAllText(altLogPath,
                $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - Logging failure: {ex.Message}. Original Message: {message}{Environment.NewLine}");
            }
            catch
            {
            }
        }
    }

}//Class Bracekt End .....
