/*
 * Validates Windows Forms input before a user record or a role-right assignment is saved, without
 * writing anything itself. Each method checks its controls in a fixed order, shows a warning for
 * the first field that fails and returns false; true means every check passed. Combo boxes count
 * as unselected when their text is empty, no item is selected, or the selected value is "0".
 */
using System;
using System.Data.Common;
using System.Net.Mail;
using System.Windows.Forms;

namespace CymeVan
{
    public class SaveOperations
    {
        private DbConnection connection;


        public SaveOperations(DbConnection connection)
        {
            this.connection = connection;
        }

        public bool IsValidEmailAddress(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                // MailAddress throws on null, empty or malformed text, and every such case is
                // reported as invalid.
                return false;
            }
        }


        private void ShowWarning(string message, string title)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
        }

        public bool UserMasterSave(ComboBox cmbInstitute, TextBox txtUserName, TextBox txtUEmail, Label lblTaskUser, ComboBox cmbUCountry, ComboBox cmbUState, ComboBox cmbUCity, TextBox txtUConfrimPW, TextBox txtUPassword, TextBox txtUMobNo, int OrgId)
        {
            try
            {
                // IsNullOrWhiteSpace already covers the empty case, so a name of only spaces is
                // also refused.
                if (string.IsNullOrEmpty(txtUserName.Text) || string.IsNullOrWhiteSpace(txtUserName.Text))
                {
                    ShowWarning("Please enter the name.", "Enter Name");
                    return false;
                }

                if (string.IsNullOrEmpty(txtUEmail.Text) || string.IsNullOrWhiteSpace(txtUEmail.Text))
                {
                    ShowWarning("Please enter the email.", "Enter Email");
                    return false;
                }

                if (!IsValidEmailAddress(txtUEmail.Text))
                {
                    ShowWarning("Please enter a valid email.", "Valid Email");
                    return false;
                }


                if (string.IsNullOrEmpty(txtUMobNo.Text) || string.IsNullOrWhiteSpace(txtUMobNo.Text))
                {
                    ShowWarning("Please enter the mobile number.", "Enter Mobile Number");
                    return false;
                }

                // A selected value of "0" is treated as no choice; a null SelectedValue throws
                // here and ends in the catch below.
                if (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1 || cmbInstitute.SelectedValue.ToString() == "0")
                {
                    ShowWarning("Please select the institute.", "Select Institute");
                    return false;
                }

                if (string.IsNullOrEmpty(cmbUCountry.Text) || cmbUCountry.SelectedIndex == -1 || cmbUCountry.SelectedValue.ToString() == "0")
                {
                    ShowWarning("Please select the country.", "Select Country");
                    return false;
                }

                if (string.IsNullOrEmpty(cmbUState.Text) || cmbUState.SelectedIndex == -1 || cmbUState.SelectedValue.ToString() == "0")
                {
                    ShowWarning("Please select the state.", "Select State");
                    return false;
                }

                if (string.IsNullOrEmpty(cmbUCity.Text) || cmbUCity.SelectedIndex == -1 || cmbUCity.SelectedValue.ToString() == "0")
                {
                    ShowWarning("Please select the city.", "Select City");
                    return false;
                }

                // Password fields are required only when the form is in "Create New User" mode;
                // in other modes they are ignored even if filled.
                if (lblTaskUser.Text == "Create New User")
                {
                    if (string.IsNullOrEmpty(txtUPassword.Text) || string.IsNullOrWhiteSpace(txtUPassword.Text))
                    {
                        ShowWarning("Please enter the password.", "Enter Password");
                        return false;
                    }

                    if (string.IsNullOrEmpty(txtUConfrimPW.Text) || string.IsNullOrWhiteSpace(txtUConfrimPW.Text))
                    {
                        ShowWarning("Please enter confirm password.", "Confirm Password");
                        return false;
                    }

                    // The comparison is exact and case-sensitive, so "Pass1" and "pass1" do not
                    // match.
                    if (txtUConfrimPW.Text != txtUPassword.Text)
                    {
                        ShowWarning("The password does not match. Please check and enter again.", "Password Not Matched");
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null SelectedValue, returns false after printing the
                // message only; no warning box is shown.
                Console.WriteLine("Save is not done!!!: " + ex.Message);
                return false;
            }
        }

        public bool SaveRoleRightsSave(ComboBox cmbInstitute, ComboBox cmbDepartment, ComboBox cmbDesig, ComboBox cmbRole, ComboBox cmbUser)
        {
            // The user box is checked first even though it is the last parameter; unlike
            // UserMasterSave there is no try block, so a null SelectedValue throws to the caller.
            if (string.IsNullOrEmpty(cmbUser.Text) || cmbUser.SelectedIndex == -1 || cmbUser.SelectedValue.ToString() == "0")
            {
                ShowWarning("Please select the user.", "Select User");
                return false;
            }

            if (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1 || cmbInstitute.SelectedValue.ToString() == "0")
            {
                ShowWarning("Please select the institute.", "Select Institute");
                return false;
            }

            if (string.IsNullOrEmpty(cmbDepartment.Text) || cmbDepartment.SelectedIndex == -1 || cmbDepartment.SelectedValue.ToString() == "0")
            {
                ShowWarning("Please select the department.", "Select Department");
                return false;
            }

            if (string.IsNullOrEmpty(cmbDesig.Text) || cmbDesig.SelectedIndex == -1 || cmbDesig.SelectedValue.ToString() == "0")
            {
                ShowWarning("Please select the designation.", "Select Designation");
                return false;
            }

            if (string.IsNullOrEmpty(cmbRole.Text) || cmbRole.SelectedIndex == -1 || cmbRole.SelectedValue.ToString() == "0")
            {
                ShowWarning("Please select the role.", "Select Role");
                return false;
            }

            return true;
        }
    }
}
