using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Chooses the database: a SQLite file, or SQL Server with its server, login and database. The
    /// choice is written to settings.ini (the keys DatabaseConnectionManager reads); other lines of
    /// the file are kept.
    /// </summary>
    public partial class MultipleDatabaseConnection : Form
    {
        private const string SettingsFilePath = "settings.ini";
        private static readonly string[] DatabaseKeys = { "DatabaseChoice=", "DatabaseFilePath=", "ServerName=", "UserName=", "Password=", "Database=", "Authentication=" };
        private readonly ActivityLogger _activityLogger = new ActivityLogger();
        private readonly string LogUserId = Login.userid;

        public MultipleDatabaseConnection()
        {
            InitializeComponent();
        }

        private void MultipleDatabaseConnection_Load(object sender, EventArgs e)
        {
            var settings = ReadSettings();
            settings.TryGetValue("DatabaseChoice", out string choice);
            rbtSqlServer.Checked = string.Equals(choice, "MSSQL", StringComparison.OrdinalIgnoreCase);
            rbtSQLite.Checked = !rbtSqlServer.Checked;
            txtFilePath.Text = settings.TryGetValue("DatabaseFilePath", out string path) ? path : new DatabaseConnectionManager().SQLiteDatabasePath;
            txtServerName.Text = settings.TryGetValue("ServerName", out string server) ? server : "";
            txtUserName.Text = settings.TryGetValue("UserName", out string user) ? user : "";
            txtPassword.Text = settings.TryGetValue("Password", out string password) ? password : "";
            txtDatabase.Text = settings.TryGetValue("Database", out string database) ? database : "";
            cmbAuthentication.SelectedIndex = settings.TryGetValue("Authentication", out string authentication) && authentication == "Windows" ? 1 : 0;
        }

        private static Dictionary<string, string> ReadSettings()
        {
            var settings = new Dictionary<string, string>();
            if (!File.Exists(SettingsFilePath)) return settings;
            foreach (string line in File.ReadAllLines(SettingsFilePath))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && !settings.ContainsKey(line.Substring(0, equals).Trim()))
                    settings[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return settings;
        }

        private void rbtChoice_CheckedChanged(object sender, EventArgs e)
        {
            bool sqlite = rbtSQLite.Checked;
            txtFilePath.Enabled = btnBrowse.Enabled = sqlite;
            txtServerName.Enabled = cmbAuthentication.Enabled = txtUserName.Enabled = txtPassword.Enabled = txtDatabase.Enabled = !sqlite;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtFilePath.Text = openFileDialog1.FileName;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            if (rbtSQLite.Checked)
            {
                if (!File.Exists(txtFilePath.Text))
                {
                    MessageBox.Show("Please choose an existing SQLite database file.", "Database", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lines.Add("DatabaseChoice=SQLite");
                lines.Add("DatabaseFilePath=" + Path.GetFullPath(txtFilePath.Text));
            }
            else
            {
                bool windows = cmbAuthentication.SelectedIndex == 1;
                if (string.IsNullOrWhiteSpace(txtServerName.Text) || string.IsNullOrWhiteSpace(txtDatabase.Text) ||
                    (!windows && string.IsNullOrWhiteSpace(txtUserName.Text)))
                {
                    MessageBox.Show("Please fill in the server name, database and login.", "Database", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lines.Add("DatabaseChoice=MSSQL");
                lines.Add("ServerName=" + txtServerName.Text.Trim());
                lines.Add("UserName=" + txtUserName.Text.Trim());
                lines.Add("Password=" + txtPassword.Text);
                lines.Add("Database=" + txtDatabase.Text.Trim());
                lines.Add("Authentication=" + (windows ? "Windows" : "SQL"));
            }
            if (File.Exists(SettingsFilePath))
                lines.AddRange(File.ReadAllLines(SettingsFilePath).Where(line => !DatabaseKeys.Any(key => line.Trim().StartsWith(key, StringComparison.OrdinalIgnoreCase))));
            File.WriteAllLines(SettingsFilePath, lines);
            _activityLogger.LogActivity("Update Database Choice", "System Setting - Database", LogUserId);
            MessageBox.Show(rbtSQLite.Checked
                ? "Database settings saved: " + new DatabaseConnectionManager().SQLiteDatabasePath
                : "Database settings saved. The program connects to SQL Server at its next start.",
                "Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
