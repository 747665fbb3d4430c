namespace CymeVan
{
    partial class TemplateSetting
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grbxmain = new System.Windows.Forms.GroupBox();
            this.grbxExmInfo = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ddlexamName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtnoOfQue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtoption = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTotalMark = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtsection = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtAnsBlockSize = new System.Windows.Forms.TextBox();
            this.BtnModifyExam = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ddltemplate = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txttempnameup = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtblock = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtoptblock = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtexamname = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.UpConfidenceLevelNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.GrpCropMark1 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtX1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.txtY1 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.btnmodify = new System.Windows.Forms.Button();
            this.btndeleteTemp = new System.Windows.Forms.Button();
            this.btnRef = new System.Windows.Forms.Button();
            this.btnupdate = new System.Windows.Forms.Button();
            this.btncancelmodify = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtfileupload = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.GrpBoxBoundingBox = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtwidth = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtheight = new System.Windows.Forms.TextBox();
            this.btnaddbox = new System.Windows.Forms.Button();
            this.btndeletebox = new System.Windows.Forms.Button();
            this.btnFINALSAVE = new System.Windows.Forms.Button();
            this.newpanel = new System.Windows.Forms.Panel();
            this.grbxGenTemplate = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtnewTemplateName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtnoofblock = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtnewoptblock = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ConfidenceLevelNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.GrpCropMark = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.insrtTemplate = new System.Windows.Forms.Button();
            this.btnclear = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblNotVerifiedTempCount = new System.Windows.Forms.Label();
            this.btnNotVerifiedTemp = new System.Windows.Forms.Button();
            this.grbximg = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdimageinfo = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grdOtherDetails = new System.Windows.Forms.DataGridView();
            this.imagepanel = new System.Windows.Forms.Panel();
            this.bigimg = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.SrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Section = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.UpConfidenceLevelNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfidenceLevelNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdimageinfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bigimg)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grbxmain.SuspendLayout();
            this.grbxExmInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.GrpCropMark1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.GrpBoxBoundingBox.SuspendLayout();
            this.newpanel.SuspendLayout();
            this.grbxGenTemplate.SuspendLayout();
            this.GrpCropMark.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grbximg.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.imagepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 470F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1360, 760);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.grbxmain);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grbximg);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(2, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1356, 761);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // grbxmain
            // 
            this.grbxmain.Controls.Add(this.groupBox3);
            this.grbxmain.Controls.Add(this.newpanel);
            this.grbxmain.Controls.Add(this.GrpBoxBoundingBox);
            this.grbxmain.Controls.Add(this.groupBox2);
            this.grbxmain.Controls.Add(this.groupBox1);
            this.grbxmain.Controls.Add(this.grbxExmInfo);
            this.grbxmain.Location = new System.Drawing.Point(3, 3);
            this.grbxmain.Name = "grbxmain";
            this.grbxmain.Size = new System.Drawing.Size(370, 1010);
            this.grbxmain.TabIndex = 0;
            this.grbxmain.Text = "Template Setting";
            // 
            // grbxExmInfo
            // 
            this.grbxExmInfo.Controls.Add(this.BtnModifyExam);
            this.grbxExmInfo.Controls.Add(this.txtAnsBlockSize);
            this.grbxExmInfo.Controls.Add(this.label47);
            this.grbxExmInfo.Controls.Add(this.txtsection);
            this.grbxExmInfo.Controls.Add(this.label4);
            this.grbxExmInfo.Controls.Add(this.txtTotalMark);
            this.grbxExmInfo.Controls.Add(this.label3);
            this.grbxExmInfo.Controls.Add(this.txtoption);
            this.grbxExmInfo.Controls.Add(this.label2);
            this.grbxExmInfo.Controls.Add(this.txtnoOfQue);
            this.grbxExmInfo.Controls.Add(this.label1);
            this.grbxExmInfo.Controls.Add(this.ddlexamName);
            this.grbxExmInfo.Controls.Add(this.label17);
            this.grbxExmInfo.Location = new System.Drawing.Point(6, 20);
            this.grbxExmInfo.Name = "grbxExmInfo";
            this.grbxExmInfo.Size = new System.Drawing.Size(356, 205);
            this.grbxExmInfo.TabIndex = 0;
            this.grbxExmInfo.Text = "Exam Information";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(90, 20);
            this.label17.Text = "Exam Name :";
            // 
            // ddlexamName
            // 
            this.ddlexamName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlexamName.Location = new System.Drawing.Point(130, 22);
            this.ddlexamName.Name = "ddlexamName";
            this.ddlexamName.Size = new System.Drawing.Size(215, 24);
            this.ddlexamName.TabIndex = 1;
            this.ddlexamName.SelectedIndexChanged += new System.EventHandler(this.ddlexamName_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.Text = "No. of Questions :";
            // 
            // txtnoOfQue
            // 
            this.txtnoOfQue.Enabled = false;
            this.txtnoOfQue.Location = new System.Drawing.Point(130, 52);
            this.txtnoOfQue.Name = "txtnoOfQue";
            this.txtnoOfQue.Size = new System.Drawing.Size(80, 22);
            this.txtnoOfQue.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.Text = "Options / Que. :";
            // 
            // txtoption
            // 
            this.txtoption.Enabled = false;
            this.txtoption.Location = new System.Drawing.Point(130, 80);
            this.txtoption.Name = "txtoption";
            this.txtoption.Size = new System.Drawing.Size(80, 22);
            this.txtoption.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.Text = "Total Marks :";
            // 
            // txtTotalMark
            // 
            this.txtTotalMark.Enabled = false;
            this.txtTotalMark.Location = new System.Drawing.Point(130, 108);
            this.txtTotalMark.Name = "txtTotalMark";
            this.txtTotalMark.Size = new System.Drawing.Size(80, 22);
            this.txtTotalMark.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.Text = "Sections :";
            // 
            // txtsection
            // 
            this.txtsection.Enabled = false;
            this.txtsection.Location = new System.Drawing.Point(130, 136);
            this.txtsection.Name = "txtsection";
            this.txtsection.Size = new System.Drawing.Size(80, 22);
            this.txtsection.TabIndex = 9;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 167);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(120, 20);
            this.label47.Text = "Ans. Block Size :";
            // 
            // txtAnsBlockSize
            // 
            this.txtAnsBlockSize.Enabled = false;
            this.txtAnsBlockSize.Location = new System.Drawing.Point(130, 164);
            this.txtAnsBlockSize.Name = "txtAnsBlockSize";
            this.txtAnsBlockSize.Size = new System.Drawing.Size(80, 22);
            this.txtAnsBlockSize.TabIndex = 11;
            // 
            // BtnModifyExam
            // 
            this.BtnModifyExam.Visible = false;
            this.BtnModifyExam.Location = new System.Drawing.Point(225, 164);
            this.BtnModifyExam.Name = "BtnModifyExam";
            this.BtnModifyExam.Size = new System.Drawing.Size(120, 30);
            this.BtnModifyExam.TabIndex = 12;
            this.BtnModifyExam.Text = "Modify Exam";
            this.BtnModifyExam.UseVisualStyleBackColor = true;
            this.BtnModifyExam.Click += new System.EventHandler(this.BtnModifyExam_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.btnImport);
            this.groupBox1.Controls.Add(this.btncancelmodify);
            this.groupBox1.Controls.Add(this.btnupdate);
            this.groupBox1.Controls.Add(this.btnRef);
            this.groupBox1.Controls.Add(this.btndeleteTemp);
            this.groupBox1.Controls.Add(this.btnmodify);
            this.groupBox1.Controls.Add(this.btnCreateNew);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.GrpCropMark1);
            this.groupBox1.Controls.Add(this.UpConfidenceLevelNumUpDown);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtexamname);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtoptblock);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtblock);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txttempnameup);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.ddltemplate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(6, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 330);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Template";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 20);
            this.label5.Text = "Template :";
            // 
            // ddltemplate
            // 
            this.ddltemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddltemplate.Location = new System.Drawing.Point(130, 22);
            this.ddltemplate.Name = "ddltemplate";
            this.ddltemplate.Size = new System.Drawing.Size(215, 24);
            this.ddltemplate.TabIndex = 1;
            this.ddltemplate.SelectedIndexChanged += new System.EventHandler(this.ddltemplate_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Visible = false;
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(118, 52);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(12, 20);
            this.label27.Text = "*";
            // 
            // txttempnameup
            // 
            this.txttempnameup.Visible = false;
            this.txttempnameup.Location = new System.Drawing.Point(130, 50);
            this.txttempnameup.Name = "txttempnameup";
            this.txttempnameup.Size = new System.Drawing.Size(215, 22);
            this.txttempnameup.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 20);
            this.label6.Text = "No. of Block :";
            // 
            // txtblock
            // 
            this.txtblock.Enabled = false;
            this.txtblock.Location = new System.Drawing.Point(130, 77);
            this.txtblock.Name = "txtblock";
            this.txtblock.Size = new System.Drawing.Size(80, 22);
            this.txtblock.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 20);
            this.label7.Text = "Option / Block :";
            // 
            // txtoptblock
            // 
            this.txtoptblock.Enabled = false;
            this.txtoptblock.Location = new System.Drawing.Point(130, 105);
            this.txtoptblock.Name = "txtoptblock";
            this.txtoptblock.Size = new System.Drawing.Size(80, 22);
            this.txtoptblock.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.Text = "Exam :";
            // 
            // txtexamname
            // 
            this.txtexamname.Enabled = false;
            this.txtexamname.Location = new System.Drawing.Point(130, 133);
            this.txtexamname.Name = "txtexamname";
            this.txtexamname.Size = new System.Drawing.Size(215, 22);
            this.txtexamname.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 164);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(120, 20);
            this.label18.Text = "Confidence Level :";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Visible = false;
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Location = new System.Drawing.Point(118, 164);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(12, 20);
            this.label30.Text = "*";
            // 
            // UpConfidenceLevelNumUpDown
            // 
            this.UpConfidenceLevelNumUpDown.Enabled = false;
            this.UpConfidenceLevelNumUpDown.Location = new System.Drawing.Point(130, 162);
            this.UpConfidenceLevelNumUpDown.Name = "UpConfidenceLevelNumUpDown";
            this.UpConfidenceLevelNumUpDown.Size = new System.Drawing.Size(80, 22);
            this.UpConfidenceLevelNumUpDown.TabIndex = 12;
            this.UpConfidenceLevelNumUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // GrpCropMark1
            // 
            this.GrpCropMark1.Controls.Add(this.txtY1);
            this.GrpCropMark1.Controls.Add(this.label32);
            this.GrpCropMark1.Controls.Add(this.label20);
            this.GrpCropMark1.Controls.Add(this.txtX1);
            this.GrpCropMark1.Controls.Add(this.label31);
            this.GrpCropMark1.Controls.Add(this.label19);
            this.GrpCropMark1.Location = new System.Drawing.Point(8, 188);
            this.GrpCropMark1.Name = "GrpCropMark1";
            this.GrpCropMark1.Size = new System.Drawing.Size(337, 50);
            this.GrpCropMark1.TabIndex = 13;
            this.GrpCropMark1.Text = "Crop Mark";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(25, 20);
            this.label19.Text = "X :";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Visible = false;
            this.label31.ForeColor = System.Drawing.Color.Red;
            this.label31.Location = new System.Drawing.Point(30, 21);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 20);
            this.label31.Text = "*";
            // 
            // txtX1
            // 
            this.txtX1.Location = new System.Drawing.Point(45, 18);
            this.txtX1.Name = "txtX1";
            this.txtX1.Size = new System.Drawing.Size(80, 22);
            this.txtX1.TabIndex = 2;
            this.txtX1.TextChanged += new System.EventHandler(this.txtX1_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(170, 21);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(25, 20);
            this.label20.Text = "Y :";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Visible = false;
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.Location = new System.Drawing.Point(192, 21);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(12, 20);
            this.label32.Text = "*";
            // 
            // txtY1
            // 
            this.txtY1.Location = new System.Drawing.Point(207, 18);
            this.txtY1.Name = "txtY1";
            this.txtY1.Size = new System.Drawing.Size(80, 22);
            this.txtY1.TabIndex = 5;
            this.txtY1.TextChanged += new System.EventHandler(this.txtY1_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Visible = false;
            this.label25.Location = new System.Drawing.Point(8, 240);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 18);
            this.label25.Text = "Template crop mark X / Y";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Visible = false;
            this.label26.Location = new System.Drawing.Point(170, 240);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(170, 18);
            this.label26.Text = "saved with the template";
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Location = new System.Drawing.Point(8, 262);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(80, 28);
            this.btnCreateNew.TabIndex = 16;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnmodify
            // 
            this.btnmodify.Location = new System.Drawing.Point(93, 262);
            this.btnmodify.Name = "btnmodify";
            this.btnmodify.Size = new System.Drawing.Size(80, 28);
            this.btnmodify.TabIndex = 17;
            this.btnmodify.Text = "Modify";
            this.btnmodify.UseVisualStyleBackColor = true;
            this.btnmodify.Click += new System.EventHandler(this.btnmodify_Click);
            // 
            // btndeleteTemp
            // 
            this.btndeleteTemp.Location = new System.Drawing.Point(178, 262);
            this.btndeleteTemp.Name = "btndeleteTemp";
            this.btndeleteTemp.Size = new System.Drawing.Size(80, 28);
            this.btndeleteTemp.TabIndex = 18;
            this.btndeleteTemp.Text = "Delete";
            this.btndeleteTemp.UseVisualStyleBackColor = true;
            this.btndeleteTemp.Click += new System.EventHandler(this.btndeleteTemp_Click);
            // 
            // btnRef
            // 
            this.btnRef.Location = new System.Drawing.Point(263, 262);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(80, 28);
            this.btnRef.TabIndex = 19;
            this.btnRef.Text = "Refresh";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // btnupdate
            // 
            this.btnupdate.Visible = false;
            this.btnupdate.Location = new System.Drawing.Point(8, 262);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(80, 28);
            this.btnupdate.TabIndex = 20;
            this.btnupdate.Text = "Update";
            this.btnupdate.UseVisualStyleBackColor = true;
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            // 
            // btncancelmodify
            // 
            this.btncancelmodify.Visible = false;
            this.btncancelmodify.Location = new System.Drawing.Point(93, 262);
            this.btncancelmodify.Name = "btncancelmodify";
            this.btncancelmodify.Size = new System.Drawing.Size(80, 28);
            this.btncancelmodify.TabIndex = 21;
            this.btncancelmodify.Text = "Cancel";
            this.btncancelmodify.UseVisualStyleBackColor = true;
            this.btncancelmodify.Click += new System.EventHandler(this.btncancelmodify_Click);
            // 
            // btnImport
            // 
            this.btnImport.Visible = false;
            this.btnImport.Location = new System.Drawing.Point(8, 294);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 28);
            this.btnImport.TabIndex = 22;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Visible = false;
            this.btnExport.Location = new System.Drawing.Point(93, 294);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 28);
            this.btnExport.TabIndex = 23;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.txtfileupload);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new System.Drawing.Point(6, 565);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 80);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.Text = "Template Image";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 20);
            this.label10.Text = "Image :";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Visible = false;
            this.label24.ForeColor = System.Drawing.Color.Red;
            this.label24.Location = new System.Drawing.Point(60, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(12, 20);
            this.label24.Text = "*";
            // 
            // txtfileupload
            // 
            this.txtfileupload.Location = new System.Drawing.Point(75, 21);
            this.txtfileupload.Name = "txtfileupload";
            this.txtfileupload.Size = new System.Drawing.Size(180, 22);
            this.txtfileupload.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(262, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 26);
            this.button1.TabIndex = 3;
            this.button1.Text = "Browse";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 52);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(340, 20);
            this.label33.Text = "Image File (*.jpeg; *.jpg; *.png)";
            // 
            // GrpBoxBoundingBox
            // 
            this.GrpBoxBoundingBox.Controls.Add(this.btnFINALSAVE);
            this.GrpBoxBoundingBox.Controls.Add(this.btndeletebox);
            this.GrpBoxBoundingBox.Controls.Add(this.btnaddbox);
            this.GrpBoxBoundingBox.Controls.Add(this.txtheight);
            this.GrpBoxBoundingBox.Controls.Add(this.label9);
            this.GrpBoxBoundingBox.Controls.Add(this.txtwidth);
            this.GrpBoxBoundingBox.Controls.Add(this.label14);
            this.GrpBoxBoundingBox.Location = new System.Drawing.Point(6, 650);
            this.GrpBoxBoundingBox.Name = "GrpBoxBoundingBox";
            this.GrpBoxBoundingBox.Size = new System.Drawing.Size(356, 100);
            this.GrpBoxBoundingBox.TabIndex = 3;
            this.GrpBoxBoundingBox.Text = "Bounding Box";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 20);
            this.label14.Text = "Width :";
            // 
            // txtwidth
            // 
            this.txtwidth.Location = new System.Drawing.Point(65, 21);
            this.txtwidth.Name = "txtwidth";
            this.txtwidth.Size = new System.Drawing.Size(70, 22);
            this.txtwidth.TabIndex = 1;
            this.txtwidth.TextChanged += new System.EventHandler(this.txtwidth_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(150, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 20);
            this.label9.Text = "Height :";
            // 
            // txtheight
            // 
            this.txtheight.Location = new System.Drawing.Point(210, 21);
            this.txtheight.Name = "txtheight";
            this.txtheight.Size = new System.Drawing.Size(70, 22);
            this.txtheight.TabIndex = 3;
            this.txtheight.TextChanged += new System.EventHandler(this.txtheight_TextChanged);
            // 
            // btnaddbox
            // 
            this.btnaddbox.Visible = false;
            this.btnaddbox.Location = new System.Drawing.Point(8, 58);
            this.btnaddbox.Name = "btnaddbox";
            this.btnaddbox.Size = new System.Drawing.Size(105, 30);
            this.btnaddbox.TabIndex = 4;
            this.btnaddbox.Text = "Draw Box";
            this.btnaddbox.UseVisualStyleBackColor = true;
            this.btnaddbox.Click += new System.EventHandler(this.button3_Click);
            // 
            // btndeletebox
            // 
            this.btndeletebox.Visible = false;
            this.btndeletebox.Location = new System.Drawing.Point(120, 58);
            this.btndeletebox.Name = "btndeletebox";
            this.btndeletebox.Size = new System.Drawing.Size(105, 30);
            this.btndeletebox.TabIndex = 5;
            this.btndeletebox.Text = "Delete Box";
            this.btndeletebox.UseVisualStyleBackColor = true;
            this.btndeletebox.Click += new System.EventHandler(this.btndeletebox_Click);
            // 
            // btnFINALSAVE
            // 
            this.btnFINALSAVE.Visible = false;
            this.btnFINALSAVE.Location = new System.Drawing.Point(232, 58);
            this.btnFINALSAVE.Name = "btnFINALSAVE";
            this.btnFINALSAVE.Size = new System.Drawing.Size(115, 30);
            this.btnFINALSAVE.TabIndex = 6;
            this.btnFINALSAVE.Text = "Save";
            this.btnFINALSAVE.UseVisualStyleBackColor = true;
            this.btnFINALSAVE.Click += new System.EventHandler(this.btnFINALSAVE_Click);
            // 
            // newpanel
            // 
            this.newpanel.Controls.Add(this.grbxGenTemplate);
            this.newpanel.Visible = false;
            this.newpanel.Location = new System.Drawing.Point(6, 755);
            this.newpanel.Name = "newpanel";
            this.newpanel.Size = new System.Drawing.Size(356, 215);
            this.newpanel.TabIndex = 4;
            // 
            // grbxGenTemplate
            // 
            this.grbxGenTemplate.Controls.Add(this.btnclear);
            this.grbxGenTemplate.Controls.Add(this.insrtTemplate);
            this.grbxGenTemplate.Controls.Add(this.GrpCropMark);
            this.grbxGenTemplate.Controls.Add(this.ConfidenceLevelNumUpDown);
            this.grbxGenTemplate.Controls.Add(this.label16);
            this.grbxGenTemplate.Controls.Add(this.txtnewoptblock);
            this.grbxGenTemplate.Controls.Add(this.label13);
            this.grbxGenTemplate.Controls.Add(this.txtnoofblock);
            this.grbxGenTemplate.Controls.Add(this.label11);
            this.grbxGenTemplate.Controls.Add(this.txtnewTemplateName);
            this.grbxGenTemplate.Controls.Add(this.label12);
            this.grbxGenTemplate.Visible = false;
            this.grbxGenTemplate.Location = new System.Drawing.Point(0, 0);
            this.grbxGenTemplate.Name = "grbxGenTemplate";
            this.grbxGenTemplate.Size = new System.Drawing.Size(356, 212);
            this.grbxGenTemplate.TabIndex = 0;
            this.grbxGenTemplate.Text = "Generate Template";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 20);
            this.label12.Text = "Template Name :";
            // 
            // txtnewTemplateName
            // 
            this.txtnewTemplateName.Location = new System.Drawing.Point(130, 21);
            this.txtnewTemplateName.Name = "txtnewTemplateName";
            this.txtnewTemplateName.Size = new System.Drawing.Size(215, 22);
            this.txtnewTemplateName.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.Text = "No. of Block :";
            // 
            // txtnoofblock
            // 
            this.txtnoofblock.Location = new System.Drawing.Point(130, 49);
            this.txtnoofblock.Name = "txtnoofblock";
            this.txtnoofblock.Size = new System.Drawing.Size(80, 22);
            this.txtnoofblock.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(120, 20);
            this.label13.Text = "Option / Block :";
            // 
            // txtnewoptblock
            // 
            this.txtnewoptblock.Location = new System.Drawing.Point(130, 77);
            this.txtnewoptblock.Name = "txtnewoptblock";
            this.txtnewoptblock.Size = new System.Drawing.Size(80, 22);
            this.txtnewoptblock.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 108);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 20);
            this.label16.Text = "Confidence Level :";
            // 
            // ConfidenceLevelNumUpDown
            // 
            this.ConfidenceLevelNumUpDown.Location = new System.Drawing.Point(130, 105);
            this.ConfidenceLevelNumUpDown.Name = "ConfidenceLevelNumUpDown";
            this.ConfidenceLevelNumUpDown.Size = new System.Drawing.Size(80, 22);
            this.ConfidenceLevelNumUpDown.TabIndex = 7;
            this.ConfidenceLevelNumUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // GrpCropMark
            // 
            this.GrpCropMark.Controls.Add(this.txtY);
            this.GrpCropMark.Controls.Add(this.label28);
            this.GrpCropMark.Controls.Add(this.txtX);
            this.GrpCropMark.Controls.Add(this.label29);
            this.GrpCropMark.Location = new System.Drawing.Point(8, 130);
            this.GrpCropMark.Name = "GrpCropMark";
            this.GrpCropMark.Size = new System.Drawing.Size(337, 45);
            this.GrpCropMark.TabIndex = 8;
            this.GrpCropMark.Text = "Crop Mark";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 19);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(25, 20);
            this.label29.Text = "X :";
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(45, 16);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(80, 22);
            this.txtX.TabIndex = 1;
            this.txtX.TextChanged += new System.EventHandler(this.txtX_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(170, 19);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 20);
            this.label28.Text = "Y :";
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(207, 16);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(80, 22);
            this.txtY.TabIndex = 3;
            this.txtY.TextChanged += new System.EventHandler(this.txtY_TextChanged);
            // 
            // insrtTemplate
            // 
            this.insrtTemplate.Location = new System.Drawing.Point(130, 178);
            this.insrtTemplate.Name = "insrtTemplate";
            this.insrtTemplate.Size = new System.Drawing.Size(100, 28);
            this.insrtTemplate.TabIndex = 9;
            this.insrtTemplate.Text = "Create";
            this.insrtTemplate.UseVisualStyleBackColor = true;
            this.insrtTemplate.Click += new System.EventHandler(this.insrtTemplate_Click);
            // 
            // btnclear
            // 
            this.btnclear.Location = new System.Drawing.Point(245, 178);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new System.Drawing.Size(100, 28);
            this.btnclear.TabIndex = 10;
            this.btnclear.Text = "Clear";
            this.btnclear.UseVisualStyleBackColor = true;
            this.btnclear.Click += new System.EventHandler(this.btnclear_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.btnNotVerifiedTemp);
            this.groupBox3.Controls.Add(this.lblNotVerifiedTempCount);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Location = new System.Drawing.Point(6, 975);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(356, 30);
            this.groupBox3.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 18);
            this.label15.Text = "Not Verified Boxes :";
            // 
            // lblNotVerifiedTempCount
            // 
            this.lblNotVerifiedTempCount.AutoSize = true;
            this.lblNotVerifiedTempCount.Visible = false;
            this.lblNotVerifiedTempCount.ForeColor = System.Drawing.Color.Red;
            this.lblNotVerifiedTempCount.Location = new System.Drawing.Point(160, 8);
            this.lblNotVerifiedTempCount.Name = "lblNotVerifiedTempCount";
            this.lblNotVerifiedTempCount.Size = new System.Drawing.Size(40, 18);
            this.lblNotVerifiedTempCount.Text = "0";
            // 
            // btnNotVerifiedTemp
            // 
            this.btnNotVerifiedTemp.Visible = false;
            this.btnNotVerifiedTemp.Location = new System.Drawing.Point(210, 3);
            this.btnNotVerifiedTemp.Name = "btnNotVerifiedTemp";
            this.btnNotVerifiedTemp.Size = new System.Drawing.Size(135, 25);
            this.btnNotVerifiedTemp.TabIndex = 2;
            this.btnNotVerifiedTemp.Text = "Not Verified";
            this.btnNotVerifiedTemp.UseVisualStyleBackColor = true;
            this.btnNotVerifiedTemp.Click += new System.EventHandler(this.btnNotVerifiedTemp_Click);
            // 
            // grbximg
            // 
            this.grbximg.Controls.Add(this.imagepanel);
            this.grbximg.Controls.Add(this.tabControl1);
            this.grbximg.Controls.Add(this.tableLayoutPanel3);
            this.grbximg.Controls.Add(this.tableLayoutPanel2);
            this.grbximg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbximg.Location = new System.Drawing.Point(0, 0);
            this.grbximg.Name = "grbximg";
            this.grbximg.Size = new System.Drawing.Size(960, 750);
            this.grbximg.TabIndex = 0;
            this.grbximg.Text = "Template";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.progressBar1, 1, 0);
            this.tableLayoutPanel2.Visible = false;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(500, 30);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(150, 25);
            this.lblStatus.Text = "Importing, please wait...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 22);
            this.progressBar1.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Controls.Add(this.label23, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.progressBar2, 1, 0);
            this.tableLayoutPanel3.Visible = false;
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 48);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Size = new System.Drawing.Size(500, 30);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(0, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(150, 25);
            this.label23.Text = "Please wait...";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(0, 0);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(300, 22);
            this.progressBar2.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabControl1.Location = new System.Drawing.Point(640, 18);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(320, 730);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdimageinfo);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(312, 704);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Text = "Questions";
            // 
            // grdimageinfo
            // 
            this.grdimageinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdimageinfo.AllowUserToAddRows = false;
            this.grdimageinfo.ReadOnly = true;
            this.grdimageinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SrNo,
            this.Section,
            this.BlockId,
            this.clmx,
            this.clmy});
            this.grdimageinfo.Location = new System.Drawing.Point(0, 0);
            this.grdimageinfo.Name = "grdimageinfo";
            this.grdimageinfo.Size = new System.Drawing.Size(312, 704);
            this.grdimageinfo.TabIndex = 0;
            this.grdimageinfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdimageinfo_CellContentClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grdOtherDetails);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(312, 704);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Text = "Other Details";
            // 
            // grdOtherDetails
            // 
            this.grdOtherDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOtherDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdOtherDetails.Location = new System.Drawing.Point(0, 0);
            this.grdOtherDetails.Name = "grdOtherDetails";
            this.grdOtherDetails.Size = new System.Drawing.Size(312, 704);
            this.grdOtherDetails.TabIndex = 0;
            this.grdOtherDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdOtherDetails_CellContentClick);
            // 
            // imagepanel
            // 
            this.imagepanel.Controls.Add(this.bigimg);
            this.imagepanel.AutoScroll = true;
            this.imagepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagepanel.Location = new System.Drawing.Point(3, 18);
            this.imagepanel.Name = "imagepanel";
            this.imagepanel.Size = new System.Drawing.Size(437, 730);
            this.imagepanel.TabIndex = 3;
            // 
            // bigimg
            // 
            this.bigimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.bigimg.Location = new System.Drawing.Point(0, 0);
            this.bigimg.Name = "bigimg";
            this.bigimg.Size = new System.Drawing.Size(430, 600);
            this.bigimg.TabIndex = 0;
            this.bigimg.TabStop = false;
            this.bigimg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bigimg_MouseDown);
            this.bigimg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bigimg_MouseUp);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Visible = false;
            this.label21.Location = new System.Drawing.Point(0, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(0, 0);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Visible = false;
            this.label22.Location = new System.Drawing.Point(0, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(0, 0);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Visible = false;
            this.label34.Location = new System.Drawing.Point(0, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(0, 0);
            // 
            // SrNo
            // 
            this.SrNo.DataPropertyName = "Ques_No";
            this.SrNo.HeaderText = "Que.No.";
            this.SrNo.Name = "SrNo";
            this.SrNo.ReadOnly = true;
            // 
            // Section
            // 
            this.Section.DataPropertyName = "Section";
            this.Section.HeaderText = "Section";
            this.Section.Name = "Section";
            this.Section.ReadOnly = true;
            // 
            // BlockId
            // 
            this.BlockId.DataPropertyName = "Block";
            this.BlockId.HeaderText = "Ans. Block";
            this.BlockId.Name = "BlockId";
            this.BlockId.ReadOnly = true;
            // 
            // clmx
            // 
            this.clmx.DataPropertyName = "X";
            this.clmx.HeaderText = "X";
            this.clmx.Name = "clmx";
            this.clmx.ReadOnly = true;
            // 
            // clmy
            // 
            this.clmy.DataPropertyName = "Y";
            this.clmy.HeaderText = "Y";
            this.clmy.Name = "clmy";
            this.clmy.ReadOnly = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // TemplateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1360, 760);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TemplateSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Template Setting";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TemplateSetting_Load);
            this.toolTip1.SetToolTip(this.button1, "Browse the template image");
            this.toolTip1.SetToolTip(this.btnaddbox, "Draw a bounding box for the selected rows");
            ((System.ComponentModel.ISupportInitialize)(this.UpConfidenceLevelNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConfidenceLevelNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdimageinfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bigimg)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.grbxmain.ResumeLayout(false);
            this.grbxExmInfo.ResumeLayout(false);
            this.grbxExmInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GrpCropMark1.ResumeLayout(false);
            this.GrpCropMark1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.GrpBoxBoundingBox.ResumeLayout(false);
            this.GrpBoxBoundingBox.PerformLayout();
            this.newpanel.ResumeLayout(false);
            this.grbxGenTemplate.ResumeLayout(false);
            this.grbxGenTemplate.PerformLayout();
            this.GrpCropMark.ResumeLayout(false);
            this.GrpCropMark.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grbximg.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.imagepanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
