namespace CymeVan
{
    partial class About
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblLicence;
        private System.Windows.Forms.Button btnTerms;
        private System.Windows.Forms.Button btnEula;
        private System.Windows.Forms.Button btnPrivacy;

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
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblLicence = new System.Windows.Forms.Label();
            this.btnTerms = new System.Windows.Forms.Button();
            this.btnEula = new System.Windows.Forms.Button();
            this.btnPrivacy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(20, 20);
            this.lblProduct.Name = "lblProduct";
            this.Controls.Add(this.lblProduct);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(20, 45);
            this.lblVersion.Name = "lblVersion";
            this.Controls.Add(this.lblVersion);
            // 
            // lblLicence
            // 
            this.lblLicence.AutoSize = true;
            this.lblLicence.Location = new System.Drawing.Point(20, 70);
            this.lblLicence.Name = "lblLicence";
            this.Controls.Add(this.lblLicence);
            // 
            // btnTerms
            // 
            this.btnTerms.Location = new System.Drawing.Point(20, 110);
            this.btnTerms.Name = "btnTerms";
            this.btnTerms.Size = new System.Drawing.Size(170, 28);
            this.btnTerms.Text = "Terms and Conditions";
            this.btnTerms.Click += new System.EventHandler(this.btnTerms_Click);
            this.Controls.Add(this.btnTerms);
            // 
            // btnEula
            // 
            this.btnEula.Location = new System.Drawing.Point(200, 110);
            this.btnEula.Name = "btnEula";
            this.btnEula.Size = new System.Drawing.Size(90, 28);
            this.btnEula.Text = "EULA";
            this.btnEula.Click += new System.EventHandler(this.btnEula_Click);
            this.Controls.Add(this.btnEula);
            // 
            // btnPrivacy
            // 
            this.btnPrivacy.Location = new System.Drawing.Point(300, 110);
            this.btnPrivacy.Name = "btnPrivacy";
            this.btnPrivacy.Size = new System.Drawing.Size(100, 28);
            this.btnPrivacy.Text = "Privacy Policy";
            this.btnPrivacy.Click += new System.EventHandler(this.btnPrivacy_Click);
            this.Controls.Add(this.btnPrivacy);
            // 
            // About
            // 
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.Name = "About";
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
