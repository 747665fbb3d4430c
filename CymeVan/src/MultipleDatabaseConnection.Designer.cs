namespace CymeVan
{
    partial class MultipleDatabaseConnection
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbtSQLite;
        private System.Windows.Forms.RadioButton rbtSqlServer;
        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblAuthentication;
        private System.Windows.Forms.ComboBox cmbAuthentication;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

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
            this.rbtSQLite = new System.Windows.Forms.RadioButton();
            this.rbtSqlServer = new System.Windows.Forms.RadioButton();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.cmbAuthentication = new System.Windows.Forms.ComboBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // rbtSQLite
            // 
            this.rbtSQLite.Location = new System.Drawing.Point(20, 15);
            this.rbtSQLite.Name = "rbtSQLite";
            this.rbtSQLite.Size = new System.Drawing.Size(100, 24);
            this.rbtSQLite.Text = "SQLite";
            this.rbtSQLite.CheckedChanged += new System.EventHandler(this.rbtChoice_CheckedChanged);
            this.Controls.Add(this.rbtSQLite);
            // 
            // rbtSqlServer
            // 
            this.rbtSqlServer.Location = new System.Drawing.Point(130, 15);
            this.rbtSqlServer.Name = "rbtSqlServer";
            this.rbtSqlServer.Size = new System.Drawing.Size(120, 24);
            this.rbtSqlServer.Text = "SQL Server";
            this.rbtSqlServer.CheckedChanged += new System.EventHandler(this.rbtChoice_CheckedChanged);
            this.Controls.Add(this.rbtSqlServer);
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Location = new System.Drawing.Point(20, 55);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Text = "Database File";
            this.Controls.Add(this.lblFilePath);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(130, 52);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(220, 20);
            this.Controls.Add(this.txtFilePath);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(360, 50);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 24);
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.Controls.Add(this.btnBrowse);
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(20, 90);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Text = "Server Name";
            this.Controls.Add(this.lblServerName);
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(130, 87);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(220, 20);
            this.Controls.Add(this.txtServerName);
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Location = new System.Drawing.Point(20, 120);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Text = "Authentication";
            this.Controls.Add(this.lblAuthentication);
            // 
            // cmbAuthentication
            // 
            this.cmbAuthentication.Location = new System.Drawing.Point(130, 117);
            this.cmbAuthentication.Name = "cmbAuthentication";
            this.cmbAuthentication.Size = new System.Drawing.Size(220, 21);
            this.cmbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuthentication.Items.AddRange(new object[] { "SQL Server Authentication", "Windows Authentication" });
            this.Controls.Add(this.cmbAuthentication);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(20, 150);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User Name";
            this.Controls.Add(this.lblUserName);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(130, 147);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(220, 20);
            this.Controls.Add(this.txtUserName);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(20, 180);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.Controls.Add(this.lblPassword);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 177);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(220, 20);
            this.txtPassword.PasswordChar = '*';
            this.Controls.Add(this.txtPassword);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(20, 210);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Text = "Database";
            this.Controls.Add(this.lblDatabase);
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(130, 207);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(220, 20);
            this.Controls.Add(this.txtDatabase);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(130, 245);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "SQLite database (*.db)|*.db|All files (*.*)|*.*";
            // 
            // MultipleDatabaseConnection
            // 
            this.ClientSize = new System.Drawing.Size(460, 300);
            this.Name = "MultipleDatabaseConnection";
            this.Text = "Database";
            this.Load += new System.EventHandler(this.MultipleDatabaseConnection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
