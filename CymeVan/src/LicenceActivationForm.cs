using System;
using System.Windows.Forms;
using WK.Libraries.TrialMakerNS;

namespace CymeVan
{
    /// <summary>
    /// Opened by the splash screen: checks the licence, and on a verified licence opens Login.
    /// Otherwise it says what is wrong with the licence (CheckValidationFunction) and shows the
    /// activation screen (licence key and e-mail) and the licence-request screen (owner details
    /// for a trial or a full licence). Other forms hold one only to press btnDeactivatelicence
    /// when their own licence check fails.
    /// </summary>
    public partial class LicenceActivationForm : Form
    {
        private const string ApiKey = "YOUR_LICENSE_API_KEY";
        private const string ProductId = "1";
        private const string IniFilePath = "settings.ini";

        /// <summary>Set before a programmatic PerformClick: deactivate without asking.</summary>
        public bool isProgrammaticClick;

        private bool shown;
        private bool openedLogin;

        public LicenceActivationForm()
        {
            InitializeComponent();
        }

        private void LicenceActivationForm_Shown(object sender, EventArgs e)
        {
            shown = true;
            txtEmail.Text = new IniFile(IniFilePath).Read("Email", "UserDetails");
            CheckLicence();
        }

        /// <summary>Opens Login when the licence verifies; else shows why and the activation screens.</summary>
        private void CheckLicence()
        {
            LicenseAPI licenseApi = new LicenseAPI();
            if (licenseApi.CheckLicenseKeyVerifiedLicenceForm())
            {
                openedLogin = true;
                new Login().Show();
                Close();
                return;
            }
            lblStatus.Text = "No verified licence on this computer. Activate a licence key or request a licence.";
            CheckValidationFunction.HandleValidationErrors(TrialMaker.Validate());
        }

        private async void btnActivate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtLicenceKey.Text) || !IsValidEmail(txtEmail.Text))
            {
                MessageBox.Show("Please enter the licence key and a valid e-mail address.", "Activation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            new IniFile(IniFilePath).Write("Email", txtEmail.Text.Trim(), "UserDetails");
            LicenseAPI licenseApi = new LicenseAPI();
            string[] licenseKeys = { txtLicenceKey.Text.Trim() };
            if (licenseApi.VerifyLicenseKeyIsBlocked(ApiKey, licenseKeys[0]))
            {
                MessageBox.Show("This licence key is blocked.", "Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string result = await System.Threading.Tasks.Task.Run(() => licenseApi.ActivateReservedLicenseKey(ApiKey, licenseKeys, txtEmail.Text.Trim(), txtEmail.Text.Trim()));
            MessageBox.Show(result, "Activation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            CheckLicence();
        }

        private async void btnRequest_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFirstName.Text) || string.IsNullOrWhiteSpace(txtInstitute.Text) ||
                string.IsNullOrWhiteSpace(txtPhone.Text) || !IsValidEmail(txtEmail.Text))
            {
                MessageBox.Show("Please fill in the name, institute, phone and a valid e-mail address.", "Licence Request", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            new IniFile(IniFilePath).Write("Email", txtEmail.Text.Trim(), "UserDetails");
            var license = TrialMaker.RetrievedLicense;
            string hardwareIDs = string.Join(", ", license.HardwareIDs);
            string ownerName = (txtFirstName.Text.Trim() + " " + txtLastName.Text.Trim()).Trim();
            string email = txtEmail.Text.Trim();
            LicenseAPI licenseApi = new LicenseAPI();
            string result = sender == btnRequestTrial
                ? await licenseApi.SendRequestTrialLicense(ApiKey, license.LicenseKey, ProductId, ownerName, email, "1", "", "pending",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), email, hardwareIDs, txtFirstName.Text.Trim(), txtLastName.Text.Trim(),
                    txtInstitute.Text.Trim(), txtAddress.Text.Trim(), "", txtCountry.Text.Trim(), txtState.Text.Trim(), txtCity.Text.Trim(),
                    email, txtPhone.Text.Trim(), txtPhone.Text.Trim(), txtPincode.Text.Trim())
                : await licenseApi.SendRequestLicense(ApiKey, license.LicenseKey, ProductId, ownerName, email, "1", "", "pending",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), email, hardwareIDs, txtFirstName.Text.Trim(), txtLastName.Text.Trim(),
                    txtInstitute.Text.Trim(), txtAddress.Text.Trim(), "", txtCountry.Text.Trim(), txtState.Text.Trim(), txtCity.Text.Trim(),
                    email, txtPhone.Text.Trim(), txtPhone.Text.Trim(), txtPincode.Text.Trim());
            MessageBox.Show(result, "Licence Request", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Disables the licence (LicenseManager) and asks the licence server to deactivate its key.
        /// Asks first unless isProgrammaticClick is set.
        /// </summary>
        private async void btnDeactivatelicence_Click(object sender, EventArgs e)
        {
            if (!isProgrammaticClick &&
                MessageBox.Show("Deactivate the licence on this computer?", "Deactivate Licence", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            var license = LicenseManager.DeactivateLicense();
            string email = new IniFile(IniFilePath).Read("Email", "UserDetails");
            string result = await new LicenseAPI().DeActivateLicenseKey(ApiKey, new[] { license.LicenseKey }, email, email);
            if (!isProgrammaticClick)
                MessageBox.Show(result, "Deactivate Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static bool IsValidEmail(string email)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(email ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>Leaving the licence screen without a verified licence ends the program.</summary>
        private void LicenceActivationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (shown && !openedLogin)
                Application.Exit();
        }

        /// <summary>
        /// A button whose PerformClick runs its Click even on a form that was never shown: the other
        /// forms only hold this form as a field and press the button from their licence check.
        /// </summary>
        public class DeactivateButton : Button
        {
            public new void PerformClick()
            {
                OnClick(EventArgs.Empty);
            }
        }
    }
}
