/*
 * Handles helper actions for the candidate entry panel. It picks photo and signature images,
 * closes the panel to bring back the candidate grid, resets the panel's inputs, and checks email
 * and phone text. The browse handlers store each chosen image in a form field with its path and
 * also in a preview box, so other code can read Photo, PhotoPath, Sign and SignPath. Each try
 * block sends any exception to LogError with the method name and the value of
 * GetCurrentLineNumber, and does not rethrow it.
 */
using CsvHelper;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Net.Http;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class CandidateMaster : Form
    {
        private void btnBrowsePhoto_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Image Files (*.jpg;*.jpeg;.*.gif;*.png;*.ico;)|*.jpg;*.jpeg;.*.gif;*.png;*.ico";
                // On Cancel nothing changes, so the earlier photo and path stay in place.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The field and the preview each get a separate Bitmap opened from the same
                    // file.
                    Photo = new Bitmap(dlg.FileName);
                    PhotoPath = dlg.FileName;
                    pbPhoto.Image = new Bitmap(dlg.FileName);
                    pbPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
            catch (Exception ex)
            {
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
            }
        }

        private void btnBrowseSign_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Image Files (*.jpg;*.jpeg;.*.gif;*.png;*.ico;)|*.jpg;*.jpeg;.*.gif;*.png;*.ico";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Works like the photo handler but fills Sign, SignPath and the signature
                    // preview.
                    Sign = new Bitmap(dlg.FileName);
                    SignPath = dlg.FileName;
                    pbSign.Image = new Bitmap(dlg.FileName);
                    pbSign.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
            catch (Exception ex)
            {
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            panelCandidate.Visible = false;
            HideOverlay();
            groupBox1.Visible = true;
            btnImport.Visible = true;
            btnExport.Visible = true;
            dgvCandidate.Visible = true;
            // The unverified-candidates button and its count are shown again only when the count
            // is positive; otherwise their visibility is left as it was.
            if (notVerifiedCanCount > 0)
            {
                btnNotVerifiedCan.Visible = true;
                lblNotVerifiedCanCount.Visible = true;
            }


        }

        private void ClearCandidatepanel()
        {
            try
            {
                CndtId = 0;

                txtCandidatename.Text = "";
                txtPhoneNo.Text = "";
                txtMobileNo.Text = "";
                txtAlt_No.Text = "";
                txtEmail.Text = "";
                // Setting SelectedIndex to 0 needs each combo to hold at least one item. An empty
                // combo throws ArgumentOutOfRangeException, which the catch logs, and the fields
                // after it are not cleared.
                cmbCountry.SelectedIndex = 0;
                cmbState.SelectedIndex = 0;
                cmbCity.SelectedIndex = 0;
                cmbInstitute.SelectedIndex = 0;
                txtAddress.Text = "";
                txtCast.Text = "";
                txtDisability.Text = "";
                txtCategory.Text = "";
                txtRollNo.Text = "";
                txtQuali_1.Text = "";
                txtQuali_2.Text = "";
                txtQuali_3.Text = "";
                txtQuali_4.Text = "";
                txtRegistrationNo.Text = "";
                txtApplicationNo.Text = "";

                txtBarcodeNo.Text = "";
                pbPhoto.Image = null;
                pbSign.Image = null;
                txtBatchid.Text = "";
            }
            catch (Exception ex)
            {
                
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
            }
        }

        public bool IsValidEmailAddress(string email)
        {
            try
            {
                // The MailAddress constructor serves only as a parser: a malformed, empty or null
                // address throws, so reaching the return means the text parsed.
                var mailAddress = new MailAddress(email);
                return true;
            }
            catch (Exception ex)
            {
                
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
                // Every rejected address is written to the error log before false is returned.
                return false;
            }
        }
        private bool ValidatePhoneNumber(string phoneNumber)
        {
            // Allows an optional leading plus, an optional digit run and an optional bracketed
            // group, then a run of digits and separators that must end in a digit. At least two
            // characters are needed, so "5" fails while "12" passes.
            string pattern = @"^\+?(\d[\d-. ]+)?(\([\d-. ]+\))?[\d-. ]+\d$";

            // The length cap counts every character, so "1234567890123456" matches the pattern but
            // has 16 characters and returns false.
            if (Regex.IsMatch(phoneNumber, pattern) && phoneNumber.Length <= 15)
            {
                return true;
            }
            return false;
        }

    }
}
