namespace CymeVan
{
    partial class LicenceActivationForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox grpActivate;
        private System.Windows.Forms.GroupBox grpRequest;
        private System.Windows.Forms.Label lblLicenceKey;
        private System.Windows.Forms.TextBox txtLicenceKey;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblInstitute;
        private System.Windows.Forms.TextBox txtInstitute;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblPincode;
        private System.Windows.Forms.TextBox txtPincode;
        private System.Windows.Forms.Button btnRequestTrial;
        private System.Windows.Forms.Button btnRequestLicence;
        public DeactivateButton btnDeactivatelicence;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpActivate = new System.Windows.Forms.GroupBox();
            this.grpRequest = new System.Windows.Forms.GroupBox();
            this.lblLicenceKey = new System.Windows.Forms.Label();
            this.txtLicenceKey = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblInstitute = new System.Windows.Forms.Label();
            this.txtInstitute = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblPincode = new System.Windows.Forms.Label();
            this.txtPincode = new System.Windows.Forms.TextBox();
            this.btnRequestTrial = new System.Windows.Forms.Button();
            this.btnRequestLicence = new System.Windows.Forms.Button();
            this.btnDeactivatelicence = new DeactivateButton();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Checking the licence...";
            // 
            // grpActivate
            // 
            this.grpActivate.Location = new System.Drawing.Point(12, 40);
            this.grpActivate.Name = "grpActivate";
            this.grpActivate.Size = new System.Drawing.Size(400, 130);
            this.grpActivate.Text = "Activate Licence";
            this.lblLicenceKey.AutoSize = true;
            this.lblLicenceKey.Location = new System.Drawing.Point(12, 28);
            this.lblLicenceKey.Name = "lblLicenceKey";
            this.lblLicenceKey.Text = "Licence Key";
            this.grpActivate.Controls.Add(this.lblLicenceKey);
            this.txtLicenceKey.Location = new System.Drawing.Point(140, 25);
            this.txtLicenceKey.Name = "txtLicenceKey";
            this.txtLicenceKey.Size = new System.Drawing.Size(220, 20);
            this.grpActivate.Controls.Add(this.txtLicenceKey);
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(12, 58);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail";
            this.grpActivate.Controls.Add(this.lblEmail);
            this.txtEmail.Location = new System.Drawing.Point(140, 55);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(220, 20);
            this.grpActivate.Controls.Add(this.txtEmail);
            this.btnActivate.Location = new System.Drawing.Point(140, 88);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(140, 28);
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            this.grpActivate.Controls.Add(this.btnActivate);
            // 
            // grpRequest
            // 
            this.grpRequest.Location = new System.Drawing.Point(12, 180);
            this.grpRequest.Name = "grpRequest";
            this.grpRequest.Size = new System.Drawing.Size(400, 330);
            this.grpRequest.Text = "Request Licence";
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(12, 28);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "First Name";
            this.grpRequest.Controls.Add(this.lblFirstName);
            this.txtFirstName.Location = new System.Drawing.Point(140, 25);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtFirstName);
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(12, 58);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "Last Name";
            this.grpRequest.Controls.Add(this.lblLastName);
            this.txtLastName.Location = new System.Drawing.Point(140, 55);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtLastName);
            this.lblInstitute.AutoSize = true;
            this.lblInstitute.Location = new System.Drawing.Point(12, 88);
            this.lblInstitute.Name = "lblInstitute";
            this.lblInstitute.Text = "Institute Name";
            this.grpRequest.Controls.Add(this.lblInstitute);
            this.txtInstitute.Location = new System.Drawing.Point(140, 85);
            this.txtInstitute.Name = "txtInstitute";
            this.txtInstitute.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtInstitute);
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(12, 118);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Text = "Phone";
            this.grpRequest.Controls.Add(this.lblPhone);
            this.txtPhone.Location = new System.Drawing.Point(140, 115);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtPhone);
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 148);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address";
            this.grpRequest.Controls.Add(this.lblAddress);
            this.txtAddress.Location = new System.Drawing.Point(140, 145);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtAddress);
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(12, 178);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Text = "Country";
            this.grpRequest.Controls.Add(this.lblCountry);
            this.txtCountry.Location = new System.Drawing.Point(140, 175);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtCountry);
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(12, 208);
            this.lblState.Name = "lblState";
            this.lblState.Text = "State";
            this.grpRequest.Controls.Add(this.lblState);
            this.txtState.Location = new System.Drawing.Point(140, 205);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtState);
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(12, 238);
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "City";
            this.grpRequest.Controls.Add(this.lblCity);
            this.txtCity.Location = new System.Drawing.Point(140, 235);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtCity);
            this.lblPincode.AutoSize = true;
            this.lblPincode.Location = new System.Drawing.Point(12, 268);
            this.lblPincode.Name = "lblPincode";
            this.lblPincode.Text = "Pincode";
            this.grpRequest.Controls.Add(this.lblPincode);
            this.txtPincode.Location = new System.Drawing.Point(140, 265);
            this.txtPincode.Name = "txtPincode";
            this.txtPincode.Size = new System.Drawing.Size(220, 20);
            this.grpRequest.Controls.Add(this.txtPincode);
            this.btnRequestTrial.Location = new System.Drawing.Point(12, 298);
            this.btnRequestTrial.Name = "btnRequestTrial";
            this.btnRequestTrial.Size = new System.Drawing.Size(140, 28);
            this.btnRequestTrial.Text = "Request Trial";
            this.btnRequestTrial.Click += new System.EventHandler(this.btnRequest_Click);
            this.grpRequest.Controls.Add(this.btnRequestTrial);
            this.btnRequestLicence.Location = new System.Drawing.Point(160, 298);
            this.btnRequestLicence.Name = "btnRequestLicence";
            this.btnRequestLicence.Size = new System.Drawing.Size(140, 28);
            this.btnRequestLicence.Text = "Request Licence";
            this.btnRequestLicence.Click += new System.EventHandler(this.btnRequest_Click);
            this.grpRequest.Controls.Add(this.btnRequestLicence);
            // 
            // btnDeactivatelicence
            // 
            this.btnDeactivatelicence.Location = new System.Drawing.Point(12, 520);
            this.btnDeactivatelicence.Name = "btnDeactivatelicence";
            this.btnDeactivatelicence.Size = new System.Drawing.Size(140, 28);
            this.btnDeactivatelicence.Text = "Deactivate Licence";
            this.btnDeactivatelicence.Click += new System.EventHandler(this.btnDeactivatelicence_Click);
            // 
            // LicenceActivationForm
            // 
            this.ClientSize = new System.Drawing.Size(425, 560);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grpActivate);
            this.Controls.Add(this.grpRequest);
            this.Controls.Add(this.btnDeactivatelicence);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LicenceActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence Activation";
            this.Shown += new System.EventHandler(this.LicenceActivationForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LicenceActivationForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
