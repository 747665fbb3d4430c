using System;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Program name, version and licence state, with the terms and conditions, EULA and privacy
    /// policy pages; each visit is logged for the logged-in user.
    /// </summary>
    public partial class About : Form
    {
        private readonly ActivityLogger _activityLogger = new ActivityLogger();
        private readonly string LogUserId = Login.userid;

        public About()
        {
            InitializeComponent();
        }

        private void About_Load(object sender, EventArgs e)
        {
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
            lblLicence.Text = LicenseAPI.LicenseDetails + " " + LicenseAPI.LicenseStatus;
        }

        private void OpenPage(string url, string activity, string page)
        {
            System.Diagnostics.Process.Start(url);
            _activityLogger.LogActivity(activity, page, LogUserId);
        }

        private void btnTerms_Click(object sender, EventArgs e)
        {
            OpenPage("https://www.vendor.example/terms-and-conditions", "Open Terms and Condition Site", "Terms and Condition");
        }

        private void btnEula_Click(object sender, EventArgs e)
        {
            OpenPage("https://www.vendor.example/eula-end-user-liscense-agreement", "Open EULA Site", "EULA");
        }

        private void btnPrivacy_Click(object sender, EventArgs e)
        {
            OpenPage("https://www.vendor.example/privacy-policy", "Open Privacy Policy Site", "Privacy Policy");
        }
    }
}
