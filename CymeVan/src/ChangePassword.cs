using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Sets a new password for the logged-in user. The row's CRC is computed again over its sixteen
    /// fields in the order UserMaster verifies them, so the changed row stays "Verified".
    /// </summary>
    public partial class ChangePassword : Form
    {
        private readonly ActivityLogger _activityLogger = new ActivityLogger();
        private readonly DatabaseConnectionManager _dbManager = new DatabaseConnectionManager();

        public ChangePassword()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtOldPassword.Text) || string.IsNullOrWhiteSpace(txtNewPassword.Text))
            {
                MessageBox.Show("Please fill in all the required fields.", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show("The new password and its confirmation do not match.", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (DbConnection connection = _dbManager.GetDatabaseConnection())
            {
                DbCommand select = _dbManager.CreateCommand(
                    @"SELECT id, InstituteId, Name, Email, Password, MobileNo, Address, CountryId, StateId, CityId,
                             CreatedBy, CreatedDate, OrganizationId, Created_IP_Last
                      FROM UserMaster WHERE Email = @Email AND DeleteStatus = 0", connection);
                AddParameter(select, "@Email", Login.userid);
                var table = new DataTable();
                using (DbDataReader reader = _dbManager.CreateDataReader(select))
                {
                    table.Load(reader);
                }
                if (table.Rows.Count == 0 || table.Rows[0]["Password"].ToString() != txtOldPassword.Text)
                {
                    MessageBox.Show("The current password is not correct.", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                DataRow row = table.Rows[0];
                string updatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string ipAddress = _activityLogger.GetLocalIPAddress();
                string mobile = row["MobileNo"].ToString();
                if (mobile == "0") mobile = "";
                string crc = string.Join(",", new[]
                {
                    row["InstituteId"].ToString(), row["Name"].ToString(), row["Email"].ToString(), txtNewPassword.Text,
                    mobile, row["Address"].ToString(), row["CountryId"].ToString(), row["StateId"].ToString(),
                    row["CityId"].ToString(), row["CreatedBy"].ToString(), row["CreatedDate"].ToString(),
                    row["OrganizationId"].ToString(), row["Created_IP_Last"].ToString(), Login.userid, updatedDate, ipAddress
                }.Select(CrcUtility.CalculateCRC));

                DbCommand update = _dbManager.CreateCommand(
                    @"UPDATE UserMaster SET Password = @Password, UpdatedBy = @UpdatedBy, UpdatedDate = @UpdatedDate,
                             Updated_IP_Last = @Updated_IP_Last, CRC = @CRC
                      WHERE id = @id", connection);
                AddParameter(update, "@Password", txtNewPassword.Text);
                AddParameter(update, "@UpdatedBy", Login.userid);
                AddParameter(update, "@UpdatedDate", updatedDate);
                AddParameter(update, "@Updated_IP_Last", ipAddress);
                AddParameter(update, "@CRC", crc);
                AddParameter(update, "@id", row["id"]);
                update.ExecuteNonQuery();
            }
            _activityLogger.LogActivity("Change Password", "System Setting - Change Password", Login.userid);
            MessageBox.Show("Password changed successfully.", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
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
            Close();
        }
    }
}
