using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class TemplateTests : IDisposable
    {
        readonly string db, sheet, dir;
        readonly Dialogs dialogs = new Dialogs(DialogResult.Yes);
        readonly TemplateSetting f;

        public TemplateTests()
        {
            db = TestDb.Fresh();
            dir = Path.GetDirectoryName(db);
            // An exam as ExamMaster leaves it: 4 questions in one section, answer blocks of 2, draft
            // Template_Child rows (Temp_Id NULL) per question plus the nine other-details rows.
            TestDb.Exec(db, @"INSERT INTO Institute_Master (Inid, Name, OrganizationId, DeleteStatus) VALUES (1, 'Inst', 1, 0);
                INSERT INTO Exam_Master (Eid, ExamName, NoQuestion, OptionPerQue, Negative, TotalMarks, Block, InstituteId, OrganizationId, DeleteStatus)
                    VALUES (1, 'Maths', 4, 4, 0, 4, 2, 1, 1, 0);
                INSERT INTO Section_Master (Name, ExamId, InstituteId, OrganizationId, DeleteStatus, FromQuestion, ToQuestion, TotalQue)
                    VALUES ('Sec A', 1, 1, 1, 0, 1, 4, 4);");
            for (int q = 1; q <= 4; q++) Child(q.ToString(), "'N.A'", $"'Block {(q + 1) / 2}'");
            foreach (var l in new[] { "Capture Roll No", "Subject Code", "Paper Type", "Barcode", "Mobile Number", "Other 1", "Other 2", "Other 3", "Other 4" })
                Child("NULL", $"'{l}'", "NULL");
            sheet = Path.Combine(dir, "sheet.png");
            using (var bmp = new Bitmap(700, 900))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int q = 0; q < 4; q++)
                    for (int o = 0; o < 4; o++) g.DrawEllipse(Pens.Black, 200 + o * 40, 300 + q * 35, 25, 25);
                bmp.Save(sheet, System.Drawing.Imaging.ImageFormat.Png);
            }
            f = new TemplateSetting();
            // The Load handler's licence check ends the application on this machine: the form is
            // shown without it and its exam list is filled the way Load does.
            f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "TemplateSetting_Load");
            f.Show();
            f.fillexaminfo();
        }

        void Child(string q, string label, string block) => TestDb.Exec(db,
            "INSERT INTO Template_Child (Ques_No, Other_Details_Label, BlockId, ExamId, OrganizationId, Capture_Roll_No, Subject_Code, Paper_Type, OMR_Barcode, Mobile_Number, Other1, Other2, Other3, Other4, Created_By, Created_Date, Delete_Status, Created_IP_Last) " +
            $"VALUES ({q}, {label}, {block}, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, '{Login.userid}', '2025-01-01 10:00:00', 0, '127.0.0.1')");

        public void Dispose() { f.Dispose(); dialogs.Dispose(); }

        T C<T>(string name) => TestDb.Field<T>(f, name);
        void Do(string handler, params object[] args) => TestDb.Call(f, handler, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        string Box(string where) => string.Join(",", new[] { "X", "Y", "Width", "Height" }.Select(c => TestDb.Scalar(db, $"SELECT {c} FROM Template_Child WHERE Temp_Id = 1 AND {where}")));
        void Mouse(string handler, int x, int y) => Do(handler, C<PictureBox>("bigimg"), new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        DataGridView Grid => C<DataGridView>("grdimageinfo");
        DataGridView Other => C<DataGridView>("grdOtherDetails");

        // Picks the exam, browses the sheet image and creates the template from the exam's draft rows.
        void CreateTemplate()
        {
            C<ComboBox>("ddlexamName").SelectedValue = 1L;
            Assert.Equal("--Select--", C<ComboBox>("ddltemplate").Text);
            Assert.True(C<Button>("btnCreateNew").Enabled);
            Do("btnCreateNew_Click");
            C<TextBox>("txtnewTemplateName").Text = "T1";
            dialogs.File = sheet;
            Do("button1_Click");
            Do("insrtTemplate_Click");
        }

        // Chooses the template, then draws a box for the rows of the clicked block.
        void SelectTemplateAndDraw(DataGridView grid, string clickHandler, int row)
        {
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            if (grid == Other) { C<TabControl>("tabControl1").SelectedIndex = 1; grid.Rows[row].Selected = true; }
            Do(clickHandler, grid, new DataGridViewCellMouseEventArgs(0, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            C<TextBox>("txtwidth").Text = "200";
            C<TextBox>("txtheight").Text = "140";
            Do("button3_Click");
            Mouse("bigimg_MouseDown", 100, 70);
            Mouse("bigimg_MouseMove", 150, 120);
            Mouse("bigimg_MouseUp", 150, 120);
        }

        [Fact]
        public void CreateTemplateCopiesExamRowsAndCroppedImage()
        {
            CreateTemplate();
            Assert.Contains("New template created successfully!", dialogs.Texts);
            Assert.Equal("T1", TestDb.Scalar(db, "SELECT Temp_Name FROM Template_Master WHERE Temp_ID = 1"));
            Assert.Equal(13L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Template_Child WHERE Temp_Id = 1"));
            using (var img = new Bitmap(new MemoryStream((byte[])TestDb.Scalar(db, "SELECT Image FROM Template_Master WHERE Temp_ID = 1"))))
                Assert.Equal(new Size(700 - 110, 900 - 210), img.Size);
        }

        [Fact]
        public void CreateWithoutNameWarnsAndWritesNothing()
        {
            C<ComboBox>("ddlexamName").SelectedValue = 1L;
            Do("btnCreateNew_Click");
            Do("insrtTemplate_Click");
            Assert.Contains("Please enter the template name", dialogs.Texts);
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Template_Master"));
        }

        [Fact]
        public void DrawnBoxIsSavedForTheBlockAndShownVerified()
        {
            CreateTemplate();
            SelectTemplateAndDraw(Grid, "grdimageinfo_CellMouseClick", 0);
            Assert.Equal("50,50,200,140", Box("Ques_No = 1"));
            Assert.Equal("50,50,200,140", Box("Ques_No = 2"));
            Assert.Equal(",,,", Box("Ques_No = 3"));
            Assert.Equal("50", Grid.Rows[0].Cells["clmx"].Value.ToString());
            Assert.Equal(Color.LightGreen.ToArgb(), ((Bitmap)C<PictureBox>("bigimg").Image).GetPixel(50, 100).ToArgb());
            Assert.Equal("Verified", Grid.Rows[0].Cells["IsVerified"].Value);
            Assert.False(C<Label>("lblNotVerifiedTempCount").Visible);
        }

        [Fact]
        public void BoxSizeIsCheckedAndAPressOutsideTheBoxLeavesIt()
        {
            CreateTemplate();
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            Do("grdimageinfo_CellMouseClick", Grid, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            C<TextBox>("txtwidth").Text = "";
            C<TextBox>("txtheight").Text = "140";
            Do("button3_Click");
            Assert.Contains("Please enter valid numeric values for width and height.", dialogs.Texts);
            C<TextBox>("txtwidth").Text = "200";
            Do("button3_Click");
            Mouse("bigimg_MouseDown", 600, 800);
            Mouse("bigimg_MouseMove", 620, 820);
            Mouse("bigimg_MouseUp", 620, 820);
            Assert.Equal(",,,", Box("Ques_No = 1"));
        }

        [Fact]
        public void EditButtonMovesTheBoxAndRowClickDeletesIt()
        {
            CreateTemplate();
            SelectTemplateAndDraw(Grid, "grdimageinfo_CellMouseClick", 0);
            // Edit column: the box is highlighted and dragged by 30,20.
            Do("grdimageinfo_CellContentClick", Grid, new DataGridViewCellEventArgs(5, 0));
            Mouse("bigimg_MouseDown", 120, 100);
            Mouse("bigimg_MouseMove", 150, 120);
            Mouse("bigimg_MouseUp", 150, 120);
            Assert.Equal("80,70,200,140", Box("Ques_No = 1"));
            // A plain cell click selects the row's box; Delete Box clears it after Yes.
            Do("grdimageinfo_CellContentClick", Grid, new DataGridViewCellEventArgs(1, 0));
            Do("btndeletebox_Click");
            Assert.Contains("Are You Sure you want to remove this bounding box?", dialogs.Texts);
            Assert.Equal(",,,", Box("Ques_No = 1"));
            Assert.Equal(",,,", Box("Ques_No = 2"));
        }

        [Fact]
        public void ModifyThenCancelRestoresButtons()
        {
            CreateTemplate();
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            Do("btnmodify_Click");
            Assert.Equal("T1", C<TextBox>("txttempnameup").Text);
            Assert.True(C<Button>("btnupdate").Visible);
            Do("btncancelmodify_Click");
            Assert.False(C<Button>("btnupdate").Visible);
            Assert.False(C<TextBox>("txttempnameup").Visible);
        }

        [Fact]
        public void UpdateTemplateThenDeleteIt()
        {
            CreateTemplate();
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            Do("btnmodify_Click");
            C<TextBox>("txttempnameup").Text = "T2";
            C<NumericUpDown>("UpConfidenceLevelNumUpDown").Value = 90;
            foreach (string typed in new[] { "1", "15" }) C<TextBox>("txtX1").Text = typed;   // one key at a time
            Assert.Equal(new Size(590 - 15, 690 - 210), C<PictureBox>("bigimg").Image.Size);
            Do("btnupdate_Click");
            Assert.Contains("Template Updated Successfully.", dialogs.Texts);
            Assert.Equal("T2|15|210|90", TestDb.Scalar(db, "SELECT Temp_Name || '|' || Template_X || '|' || Template_Y || '|' || Confidence_Level FROM Template_Master"));
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            Do("btndeleteTemp_Click");
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT Delete_Status FROM Template_Master"));
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Template_Child WHERE Temp_Id = 1 AND Delete_Status = 0"));
            Assert.Equal(1, C<ComboBox>("ddltemplate").Items.Count); // only "--Select--"
        }

        [Fact]
        public void NewImageClearsEveryBox()
        {
            CreateTemplate();
            SelectTemplateAndDraw(Grid, "grdimageinfo_CellMouseClick", 0);
            Do("btnmodify_Click");
            string other = Path.Combine(dir, "other.png");
            File.Copy(sheet, other);
            dialogs.File = other;
            Do("button1_Click");
            Do("btnupdate_Click");
            Assert.Equal(other, TestDb.Scalar(db, "SELECT Image_Path FROM Template_Master"));
            Assert.Equal(",,,", Box("Ques_No = 1"));
        }

        [Fact]
        public void OtherDetailsTabListsLabelsFlagsAndBoxes()
        {
            CreateTemplate();
            C<ComboBox>("ddltemplate").SelectedValue = 1L;
            C<TabControl>("tabControl1").SelectedIndex = 1;
            Assert.Equal(9, Other.Rows.Count);
            Assert.Equal("Capture Roll No", Other.Rows[0].Cells[0].Value);
            Assert.Equal(1, Other.Rows[0].Cells["CheckBox"].Value);
            Do("btnFINALSAVE_Click");
            Assert.Contains("Please set bounding box for all checked rows in Other Details.", dialogs.Texts);
            SelectTemplateAndDraw(Other, "grdOtherDetails_CellMouseClick", 0);
            Assert.Equal("50,50,200,140", Box("Other_Details_Label = 'Capture Roll No'"));
            C<TabControl>("tabControl1").SelectedIndex = 0;
            C<TabControl>("tabControl1").SelectedIndex = 1;
            Assert.Equal(50, Other.Rows[0].Cells[2].Value);
            Do("btnFINALSAVE_Click");
            Assert.Contains("Image and Details saved successfully!", dialogs.Texts);
        }

        [Fact]
        public void CsvExportThenImportRestoresTheBoxes()
        {
            CreateTemplate();
            SelectTemplateAndDraw(Other, "grdOtherDetails_CellMouseClick", 0);
            SelectTemplateAndDraw(Grid, "grdimageinfo_CellMouseClick", 2);
            string csv = Path.Combine(dir, "boxes.csv");
            dialogs.File = csv;
            Do("btnExport_Click");
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Que.No.,Section,Ans. Block,X,Y,Height,Width", lines[0]);
            Assert.Equal("3,Sec A,Block 2,50,50,140,200", lines[3]);
            Assert.Equal("Fetch Details,CheckBox,X,Y,Height,Width", lines[5]);
            Assert.Equal("Capture Roll No,TRUE,50,50,140,200", lines[6]);

            TestDb.Exec(db, "UPDATE Template_Child SET X = NULL, Y = NULL, Width = NULL, Height = NULL");
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            dialogs.File = csv;
            Do("btnImport_Click");
            Dialogs.Pump(() => dialogs.Texts.Contains("Data imported successfully."));
            Assert.Contains("Data imported successfully.", dialogs.Texts);
            Assert.Equal("50,50,200,140", Box("Ques_No = 4"));
            Assert.Equal(",,,", Box("Ques_No = 1"));
            Assert.Equal("50,50,200,140", Box("Other_Details_Label = 'Capture Roll No'"));
            Assert.Equal("Verified", Grid.Rows[3].Cells["IsVerified"].Value);
        }

        [Fact]
        public void ChangedRowIsNotVerifiedAndFiltered()
        {
            CreateTemplate();
            SelectTemplateAndDraw(Grid, "grdimageinfo_CellMouseClick", 0);
            TestDb.Exec(db, "UPDATE Template_Child SET X = 51 WHERE Temp_Id = 1 AND Ques_No = 2");
            Do("ddltemplate_SelectedIndexChanged");
            Assert.Equal("1", C<Label>("lblNotVerifiedTempCount").Text);
            Assert.True(C<Button>("btnNotVerifiedTemp").Visible);
            Do("btnNotVerifiedTemp_Click");
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("2", Grid.Rows[0].Cells["SrNo"].Value.ToString());
        }

        [Fact]
        public void ModifyExamEmbedsTheExamView()
        {
            C<ComboBox>("ddlexamName").SelectedValue = 1L;
            Do("BtnModifyExam_Click");
            Panel host = C<Panel>("panel1");
            Assert.True(host.Visible);
            Assert.False(C<TableLayoutPanel>("tableLayoutPanel1").Visible);
            Assert.IsType<ExamMaster>(host.Controls[0]);
        }
    }
}
