namespace CymeVan
{
    partial class Result
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Result));
            this.btnClear1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInstituteName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.dgvResultRecords = new System.Windows.Forms.DataGridView();
            this.Update = new System.Windows.Forms.DataGridViewButtonColumn();
            this.RmvResult = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cmbBarcode1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPaperSeries = new System.Windows.Forms.ComboBox();
            this.lblinstitute = new System.Windows.Forms.Label();
            this.btnShowReport1 = new System.Windows.Forms.Button();
            this.cmbBatchid1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.cmbRollNo = new System.Windows.Forms.ComboBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNotVerifiedResCount = new System.Windows.Forms.Label();
            this.btnNotVerifiedRes = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultRecords)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClear1
            // 
            this.btnClear1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear1.Location = new System.Drawing.Point(860, 13);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(126, 26);
            this.btnClear1.TabIndex = 5;
            this.btnClear1.Text = "Clear";
            this.btnClear1.UseVisualStyleBackColor = true;
            this.btnClear1.Click += new System.EventHandler(this.btnClear1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Institute Name :";
            // 
            // cmbInstituteName
            // 
            this.cmbInstituteName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbInstituteName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbInstituteName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstituteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInstituteName.FormattingEnabled = true;
            this.cmbInstituteName.Location = new System.Drawing.Point(122, 13);
            this.cmbInstituteName.Name = "cmbInstituteName";
            this.cmbInstituteName.Size = new System.Drawing.Size(170, 23);
            this.cmbInstituteName.TabIndex = 1;
            this.cmbInstituteName.Visible = false;
            this.cmbInstituteName.SelectedIndexChanged += new System.EventHandler(this.cmbInstituteName_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(293, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Exam Name :  ";
            // 
            // cmbExam
            // 
            this.cmbExam.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbExam.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbExam.FormattingEnabled = true;
            this.cmbExam.Location = new System.Drawing.Point(406, 13);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(170, 23);
            this.cmbExam.TabIndex = 2;
            // 
            // dgvResultRecords
            // 
            this.dgvResultRecords.AllowUserToAddRows = false;
            this.dgvResultRecords.AllowUserToDeleteRows = false;
            this.dgvResultRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResultRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResultRecords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResultRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Update,
            this.RmvResult});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResultRecords.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResultRecords.Location = new System.Drawing.Point(3, 3);
            this.dgvResultRecords.Name = "dgvResultRecords";
            this.dgvResultRecords.Size = new System.Drawing.Size(999, 470);
            this.dgvResultRecords.TabIndex = 8;
            this.dgvResultRecords.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResultRecords_CellContentClick);
            // 
            // Update
            // 
            this.Update.HeaderText = "Update";
            this.Update.Name = "Update";
            // 
            // RmvResult
            // 
            this.RmvResult.HeaderText = "Delete";
            this.RmvResult.Name = "RmvResult";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1002F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1002, 83);
            this.tableLayoutPanel1.TabIndex = 40;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.cmbBarcode1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbPaperSeries);
            this.groupBox1.Controls.Add(this.lblinstitute);
            this.groupBox1.Controls.Add(this.btnShowReport1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbBatchid1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbInstituteName);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.cmbRollNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbExam);
            this.groupBox1.Controls.Add(this.btnClear1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(992, 74);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SEARCH";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(582, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(72, 18);
            this.label23.TabIndex = 123;
            this.label23.Text = "Barcode :";
            // 
            // cmbBarcode1
            // 
            this.cmbBarcode1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBarcode1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBarcode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarcode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBarcode1.FormattingEnabled = true;
            this.cmbBarcode1.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbBarcode1.Location = new System.Drawing.Point(684, 42);
            this.cmbBarcode1.Name = "cmbBarcode1";
            this.cmbBarcode1.Size = new System.Drawing.Size(170, 23);
            this.cmbBarcode1.TabIndex = 122;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(582, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 18);
            this.label3.TabIndex = 117;
            this.label3.Text = "Paper Series :";
            // 
            // cmbPaperSeries
            // 
            this.cmbPaperSeries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPaperSeries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPaperSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPaperSeries.FormattingEnabled = true;
            this.cmbPaperSeries.Items.AddRange(new object[] {
            "--Select--",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cmbPaperSeries.Location = new System.Drawing.Point(684, 13);
            this.cmbPaperSeries.Name = "cmbPaperSeries";
            this.cmbPaperSeries.Size = new System.Drawing.Size(170, 23);
            this.cmbPaperSeries.TabIndex = 116;
            // 
            // lblinstitute
            // 
            this.lblinstitute.Enabled = false;
            this.lblinstitute.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstitute.Location = new System.Drawing.Point(119, 10);
            this.lblinstitute.Name = "lblinstitute";
            this.lblinstitute.Size = new System.Drawing.Size(173, 30);
            this.lblinstitute.TabIndex = 115;
            this.lblinstitute.Text = "institute name";
            this.lblinstitute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblinstitute.UseCompatibleTextRendering = true;
            this.lblinstitute.Visible = false;
            // 
            // btnShowReport1
            // 
            this.btnShowReport1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowReport1.Location = new System.Drawing.Point(860, 42);
            this.btnShowReport1.Name = "btnShowReport1";
            this.btnShowReport1.Size = new System.Drawing.Size(126, 26);
            this.btnShowReport1.TabIndex = 6;
            this.btnShowReport1.Text = "Show Results";
            this.btnShowReport1.UseVisualStyleBackColor = true;
            this.btnShowReport1.Click += new System.EventHandler(this.btnShowReport1_Click);
            // 
            // cmbBatchid1
            // 
            this.cmbBatchid1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbBatchid1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBatchid1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatchid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBatchid1.FormattingEnabled = true;
            this.cmbBatchid1.Location = new System.Drawing.Point(122, 42);
            this.cmbBatchid1.Name = "cmbBatchid1";
            this.cmbBatchid1.Size = new System.Drawing.Size(170, 23);
            this.cmbBatchid1.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(293, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Roll Number  :  ";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(6, 46);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(76, 18);
            this.label44.TabIndex = 83;
            this.label44.Text = "Batch ID : ";
            // 
            // cmbRollNo
            // 
            this.cmbRollNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbRollNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbRollNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRollNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRollNo.FormattingEnabled = true;
            this.cmbRollNo.Location = new System.Drawing.Point(406, 42);
            this.cmbRollNo.Name = "cmbRollNo";
            this.cmbRollNo.Size = new System.Drawing.Size(170, 23);
            this.cmbRollNo.TabIndex = 4;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(877, 55);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(126, 26);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.dgvResultRecords, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 84);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 476F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 476F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1005, 476);
            this.tableLayoutPanel2.TabIndex = 41;
            // 
            // lblNotVerifiedResCount
            // 
            this.lblNotVerifiedResCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotVerifiedResCount.BackColor = System.Drawing.Color.Red;
            this.lblNotVerifiedResCount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblNotVerifiedResCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotVerifiedResCount.ForeColor = System.Drawing.Color.Transparent;
            this.lblNotVerifiedResCount.Location = new System.Drawing.Point(813, 57);
            this.lblNotVerifiedResCount.Name = "lblNotVerifiedResCount";
            this.lblNotVerifiedResCount.Size = new System.Drawing.Size(61, 23);
            this.lblNotVerifiedResCount.TabIndex = 115;
            this.lblNotVerifiedResCount.Text = "NV Cnt";
            this.lblNotVerifiedResCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNotVerifiedResCount.Visible = false;
            // 
            // btnNotVerifiedRes
            // 
            this.btnNotVerifiedRes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNotVerifiedRes.BackColor = System.Drawing.SystemColors.Control;
            this.btnNotVerifiedRes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotVerifiedRes.Location = new System.Drawing.Point(684, 55);
            this.btnNotVerifiedRes.Name = "btnNotVerifiedRes";
            this.btnNotVerifiedRes.Size = new System.Drawing.Size(126, 26);
            this.btnNotVerifiedRes.TabIndex = 114;
            this.btnNotVerifiedRes.Text = "Not Verified";
            this.btnNotVerifiedRes.UseVisualStyleBackColor = false;
            this.btnNotVerifiedRes.Visible = false;
            this.btnNotVerifiedRes.Click += new System.EventHandler(this.btnNotVerifiedRes_Click);
            // 
            // Result
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblNotVerifiedResCount);
            this.Controls.Add(this.btnNotVerifiedRes);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Result";
            this.Text = "Result";
            this.Load += new System.EventHandler(this.Result_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultRecords)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnClear1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbInstituteName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbExam;
        private System.Windows.Forms.DataGridView dgvResultRecords;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnShowReport1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ComboBox cmbBatchid1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox cmbRollNo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblinstitute;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPaperSeries;
        private System.Windows.Forms.Label lblNotVerifiedResCount;
        private System.Windows.Forms.Button btnNotVerifiedRes;
        private System.Windows.Forms.DataGridViewButtonColumn Update;
        private System.Windows.Forms.DataGridViewButtonColumn RmvResult;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbBarcode1;
    }
}
