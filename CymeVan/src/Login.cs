using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Checks a login name (UserMaster.Email) and password against UserMaster. On the start path a
    /// good login fills the session fields the forms read and opens MainForm. Login(false) is the
    /// re-authentication dialog: it leaves the session alone and reports through SpecialLogin
    /// whether the super-user (OrganizationId 0) signed in.
    /// </summary>
    public partial class Login : Form
    {
        public static string userid;
        public static int USERID;
        public static int OrgId;
        public static string OrgName;
        public static string InstName;
        public static bool isAdmin;

        public bool SpecialLogin;

        private readonly bool isStartLogin;
        private bool openedMainForm;

        public Login() : this(true)
        {
        }

        public Login(bool isStartLogin)
        {
            InitializeComponent();
            this.isStartLogin = isStartLogin;
            if (!isStartLogin)
            {
                Text = "Confirm Login";
                StartPosition = FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// The re-authentication asked for before a result is edited ("Yes" from Result's Update button).
        /// </summary>
        public Login(bool isStartLogin, string clickUpdateResultButton) : this(isStartLogin)
        {
            if (clickUpdateResultButton == "Yes")
                Text = "Confirm Login to Update Result";
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtLoginName.Text) || string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                MessageBox.Show("Please enter the login name and the password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataRow user = Authenticate(txtLoginName.Text.Trim(), txtPassword.Text);
            if (user == null)
            {
                MessageBox.Show("Invalid login name or password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Clear();
                return;
            }

            if (!isStartLogin)
            {
                SpecialLogin = Convert.ToInt32(user["OrganizationId"]) == 0;
                if (!SpecialLogin)
                    MessageBox.Show("This needs the super-user's login.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            userid = user["Email"].ToString();
            USERID = Convert.ToInt32(user["id"]);
            OrgId = Convert.ToInt32(user["OrganizationId"]);
            OrgName = user["OrgName"].ToString();
            InstName = user["InstName"].ToString();
            isAdmin = OrgId == 0 || Convert.ToInt32(user["Administrator"]) > 0;
            new ActivityLogger().LogActivity("Login", "Login", userid);

            openedMainForm = true;
            MainForm mainForm = new MainForm();
            mainForm.FormClosed += (s, args) => Application.Exit();
            mainForm.Show();
            Close();
        }

        /// <summary>
        /// The user's row with its organisation and institute names and administrator flag, or null
        /// when no live user has this login name and password.
        /// </summary>
        public static DataRow Authenticate(string loginName, string password)
        {
            var dbManager = new DatabaseConnectionManager();
            using (DbConnection connection = dbManager.GetDatabaseConnection())
            {
                string query = @"SELECT u.id, u.Email, u.OrganizationId,
                                        (SELECT o.OrgName FROM Organization_Details o WHERE o.Oid = u.OrganizationId) AS OrgName,
                                        (SELECT i.Name FROM Institute_Master i WHERE i.Inid = u.InstituteId) AS InstName,
                                        (SELECT COUNT(*) FROM RoleRight_Master r WHERE r.UserId = u.id AND r.Administrator = 1 AND r.DeleteStatus = 0) AS Administrator
                                 FROM UserMaster u
                                 WHERE u.Email = @Email AND u.Password = @Password AND u.DeleteStatus = 0";
                DbCommand command = dbManager.CreateCommand(query, connection);
                AddParameter(command, "@Email", loginName);
                AddParameter(command, "@Password", password);
                var table = new DataTable();
                using (DbDataReader reader = dbManager.CreateDataReader(command))
                {
                    table.Load(reader);
                }
                return table.Rows.Count > 0 ? table.Rows[0] : null;
            }
        }

        private static void AddParameter(DbCommand command, string parameterName, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closing the start login without signing in ends the program.
        /// </summary>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isStartLogin && !openedMainForm)
                Application.Exit();
        }
    }
}
