using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    /// <summary>An exam of 10 questions (2 blocks of 5, options A-D) with its key and template, and sheets drawn at the template's places.</summary>
    public static class Sheet
    {
        public const int OffX = 110, OffY = 210, Cell = 40, RollCell = 30;
        public static readonly string[] Key = { "A", "B", "C", "D", "A", "B", "C", "D", "A", "B" };
        static Point Block(int b) => new Point(200 + b * 250, 350);
        static readonly Point Roll = new Point(200, 650), Code = new Point(450, 650);

        public static string Setup(string barcodeType = null)
        {
            string db = TestDb.Fresh();
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TestDb.Exec(db, "INSERT INTO Institute_Master (Inid, Name, DeleteStatus, OrganizationId) VALUES (1, 'Test Institute', 0, 0)");
            TestDb.Exec(db, "INSERT INTO Candidate_Master (RollNo, BatchId, InstituteId, OrganizationId, DeleteStatus) VALUES ('123', 'B1', 1, 0, 0)");
            TestDb.Exec(db, "INSERT INTO Exam_Master (Eid, ExamName, NoQuestion, OptionPerQue, Mark_Type, Negative, MultiAttempt, TotalMarks, Answer_In_Word, Block, InstituteId, OrganizationId, TempASBoolean, DeleteStatus) " +
                "VALUES (1, 'Unit Exam', 10, 4, 'Circle', 'Yes', 0, '20', 'A,B,C,D', '5', 1, 0, 0, 0)");
            TestDb.Exec(db, "INSERT INTO Section_Master (Sid, SectionNo, Name, FromQuestion, ToQuestion, TotalQue, ExamId, InstituteId, OrganizationId, NegativeMarks, TotalMarksPerSection, DeleteStatus) VALUES (1, 1, 'S1', 1, 10, 10, 1, 1, 0, '0.5', '20', 0)");
            TestDb.Exec(db, "INSERT INTO Template_Master (Temp_ID, Temp_Name, Confidence_Level, No_Of_Block, No_Of_Question, Total_Mark, Exam_ID, Opt_Per_Block, Template_X, Template_Y, Create_By, Created_Date, OrganizationID, Delete_Status) " +
                $"VALUES (1, 'T1', 100, 10, 10, '20', 1, 4, {OffX}, {OffY}, 'u', '{now}', 0, 0)");
            for (int q = 1; q <= 10; q++)
            {
                string ans = string.Join(",", "ABCD".Select(c => c.ToString() == Key[q - 1] ? "1" : "0"));
                TestDb.Exec(db, "INSERT INTO Generate_Exam (Sr_No, QueNo, Marks, NegativeMarks, Answer, OptionPerQue, InstId, ExamId, SectionId, Booklate, Block, OrganizationId, DeleteStatus) " +
                    $"VALUES ({q}, {q}, '2', '0.5', '{ans}', 4, 1, 1, 1, 'A', 'Block {(q - 1) / 5 + 1}', 0, 0)");
                Point p = Block((q - 1) / 5);
                // The exam's draft row (no template, no box) as the exam form writes it, and the template's copy with its box.
                foreach (string box in new[] { "NULL, NULL, NULL, NULL, NULL", $"1, {p.X - OffX}, {p.Y - OffY}, {4 * Cell}, {5 * Cell}" })
                    TestDb.Exec(db, "INSERT INTO Template_Child (Temp_Id, X, Y, Width, Height, Ques_No, BlockId, ExamId, OrganizationId, Other_Details_Label, Capture_Roll_No, Subject_Code, Paper_Type, OMR_Barcode, Mobile_Number, Other1, Other2, Other3, Other4, Created_By, Created_Date, Delete_Status) " +
                        $"VALUES ({box}, {q}, 'Block {(q - 1) / 5 + 1}', 1, 0, 'N.A', 1, 0, 0, {(barcodeType != null ? 1 : 0)}, 0, 0, 0, 0, 0, 'u', '{now}', 0)");
            }
            Detail(db, "Capture Roll No", "Circle", 10, 3, Roll, 3 * RollCell, 10 * RollCell, now);
            if (barcodeType != null) Detail(db, "Barcode", barcodeType, 1, 1, Code, 360, 140, now);
            return db;
        }

        static void Detail(string db, string name, string markType, int rows, int cols, Point at, int w, int h, string now)
        {
            string arr = rows == 1 && cols == 1 ? "[()]" : "[" + string.Join("," + Environment.NewLine, Enumerable.Range(0, rows).Select(r => "(" + string.Join(",", Enumerable.Repeat(r.ToString(), cols)) + ")")) + "]";
            TestDb.Exec(db, "INSERT INTO OtherDetails_TemplateDetails (ExamId, OtherDetails_Name, OtherDetails_Checked_Unchecked, OtherDetails_Mark_Type, OtherDetails_Rows, OtherDetails_Columns, OtherDetails_Array, InstituteId, OrganizationId) " +
                $"VALUES (1, '{name}', 1, '{markType}', {rows}, {cols}, '{arr}', 1, 0)");
            TestDb.Exec(db, "INSERT INTO Template_Child (Temp_Id, Ques_No, BlockId, ExamId, OrganizationId, X, Y, Width, Height, Other_Details_Label, Capture_Roll_No, Created_By, Created_Date, Delete_Status) " +
                $"VALUES (1, NULL, NULL, 1, 0, {at.X - OffX}, {at.Y - OffY}, {w}, {h}, '{name}', 1, 'u', '{now}', 0)");
        }

        /// <summary>Draws a sheet: answers[q] holds the letters marked for question q+1 ("" = none), the roll number's digits, an optional barcode.</summary>
        public static Bitmap Draw(string[] answers, string roll, Bitmap barcode = null, double angle = 0)
        {
            var bmp = new Bitmap(900, 1200, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (angle != 0) { g.TranslateTransform(450, 600); g.RotateTransform((float)-angle); g.TranslateTransform(-450, -600); }
                g.DrawString("OMR SHEET", new Font(FontFamily.GenericSansSerif, 30), Brushes.Black, 300, 260);
                var pen = new Pen(Color.Black, 2);
                for (int q = 0; q < 10; q++)
                    for (int o = 0; o < 4; o++)
                    {
                        Point b = Block(q / 5);
                        var r = new Rectangle(b.X + o * Cell + 7, b.Y + (q % 5) * Cell + 7, Cell - 14, Cell - 14);
                        g.DrawEllipse(pen, r);
                        if (answers[q].Contains("ABCD"[o])) g.FillEllipse(Brushes.Black, r);
                    }
                for (int c = 0; c < 3; c++)
                    for (int d = 0; d < 10; d++)
                    {
                        var r = new Rectangle(Roll.X + c * RollCell + 6, Roll.Y + d * RollCell + 6, RollCell - 12, RollCell - 12);
                        g.DrawEllipse(pen, r);
                        if (roll != null && roll[c] - '0' == d) g.FillEllipse(Brushes.Black, r);
                    }
                if (barcode != null) g.DrawImage(barcode, Code.X + 20, Code.Y + 10, 320, 120);
            }
            return bmp;
        }

        public static Bitmap Barcode(ZXing.BarcodeFormat format, string text)
        {
            var writer = new ZXing.BarcodeWriter { Format = format, Options = new ZXing.Common.EncodingOptions { Width = 320, Height = 120, Margin = 2 } };
            // A copy in GDI+'s own memory: ZXing's bitmap can't be rotated under libgdiplus.
            return new Bitmap(writer.Write(text));
        }

        public static OMR OpenForm()
        {
            var f = new OMR();
            // Load ends with the licence check, which closes the application on this machine: the form is
            // shown without it and set up the way Load does.
            f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "OMR_Load");
            f.Show();
            foreach (var s in typeof(OMR).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Where(x => !x.IsLiteral))
                s.SetValue(null, s.FieldType == typeof(string) ? "" : s.FieldType.IsValueType ? Activator.CreateInstance(Nullable.GetUnderlyingType(s.FieldType) ?? s.FieldType) : null);
            foreach (string on in new[] { "RadioButtonExisting", "rbtnTWain", "rbtScanner" }) Get<RadioButton>(f, on).Checked = true;
            Get<CheckBox>(f, "chkAutoCrop").Checked = true;
            TestDb.Call(f, "FillInstitutecmb");
            Combo(f, "cmbInstitute").SelectedIndex = 1;
            Combo(f, "cmbExam").SelectedIndex = 1;
            Combo(f, "cmbTemplate").SelectedIndex = 1;
            return f;
        }

        public static ComboBox Combo(OMR f, string name) => TestDb.Field<ComboBox>(f, name);
        public static T Get<T>(OMR f, string name) => TestDb.Field<T>(f, name);

        /// <summary>Puts the pages in the scanner's feeder and presses Scan Image; the next message brings them in.
        /// Message boxes get the answer given, an input box gets the text typed.</summary>
        public static System.Collections.Generic.List<string> Scan(OMR f, Bitmap page, DialogResult answer = DialogResult.OK, string typed = null)
        {
            Twain.FeedFolder = Folder(page);
            return Dialogs.Answer(() =>
            {
                TestDb.Call(f, "btnScanImg_Click", null, EventArgs.Empty);
                var m = new Message();
                ((IMessageFilter)f).PreFilterMessage(ref m);
            }, answer, form => Type(form, typed));
        }

        public static void Type(Form form, string text)
        {
            TextBox box = Dialogs.All(form).OfType<TextBox>().FirstOrDefault();
            if (box != null && text != null) box.Text = text;
            form.DialogResult = text != null ? DialogResult.OK : DialogResult.Cancel;
        }


        public static string Folder(params Bitmap[] pages)
        {
            string dir = Path.Combine(Path.GetTempPath(), "sheets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < pages.Length; i++) pages[i].Save(Path.Combine(dir, $"p{i + 1}.png"), ImageFormat.Png);
            return dir;
        }
    }

    public class OmrTests
    {
        static readonly string[] Marked = { "A", "C", "", "AD", "A", "B", "", "D", "B", "B" };

        static object Q(string db, string sql) => TestDb.Scalar(db, sql);

        [Fact]
        public void ScannerSheetIsReadMarkedAndSaved()
        {
            string db = Sheet.Setup();
            var f = Sheet.OpenForm();
            Assert.Empty(Sheet.Scan(f, Sheet.Draw(Marked, "123")));
            Assert.Equal("123|B1|{1[A],2[C],3[ ],4[AD],5[A],6[B],7[ ],8[D],9[B],10[B]}|3,7|4:AD|5|2|1|10.00|1.00|-0.50|8.50",
                Q(db, "SELECT RollNo||'|'||Batch||'|'||All_Attempt_Answer||'|'||Not_Attempt_Questions||'|'||Multi_Attempt_Questions||'|'||Total_Right_Answers||'|'||Total_Wrong_Answers||'|'||Total_Multi_Attempt_Questions||'|'||Scanned_Total_Positive_Marks||'|'||Scanned_Total_Negative_Marks||'|'||Multi_Attempt_Question_Marks||'|'||Total_Marks FROM OMR_Scanned_Answer"));
            Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM OMR_Scanned_Image i JOIN OMR_Scanned_Answer a ON a.Stud_Id = i.StudId WHERE length(i.OMR_Sheet_Image) > 0"));
            Assert.Equal("42.50%", Sheet.Get<TextBox>(f, "txtPer").Text);
            // A sheet of rounded-rectangle marks is read row by row in each block.
            TestDb.Exec(db, "UPDATE Exam_Master SET Mark_Type = 'Rounded Rectangle'");
            TestDb.Exec(db, "INSERT INTO Candidate_Master (RollNo, BatchId, InstituteId, OrganizationId, DeleteStatus) VALUES ('456', 'B2', 1, 0, 0)");
            Sheet.Scan(f, Sheet.Draw(Marked, "456"));
            Assert.Equal("{1[A],2[C],3[ ],4[AD],5[A],6[B],7[ ],8[D],9[B],10[B]}|8.50", Q(db, "SELECT All_Attempt_Answer||'|'||Total_Marks FROM OMR_Scanned_Answer WHERE RollNo = '456'"));
            f.Close();
        }

        [Fact]
        public void UnknownRollNumberIsAskedForAndDuplicateReplaces()
        {
            string db = Sheet.Setup();
            // Roll 999 is not registered: the operator types 123. The second sheet for 123: replace (Yes).
            var f = Sheet.OpenForm();
            Sheet.Scan(f, Sheet.Draw(Marked, "999"), typed: "123");
            Assert.Equal(new[] { "Results Exist: Results already exist for this roll number. Do you want to replace them?", "Update Success: Result updated successfully!" },
                Sheet.Scan(f, Sheet.Draw(Sheet.Key, "123"), DialogResult.Yes));
            Assert.Equal("123|20.00", Q(db, "SELECT group_concat(RollNo||'|'||Total_Marks) FROM OMR_Scanned_Answer"));
            f.Close();
        }

        [Fact]
        public void FolderOfSheetsIsProcessedWithProgress()
        {
            string db = Sheet.Setup();
            TestDb.Exec(db, "INSERT INTO Candidate_Master (RollNo, BatchId, InstituteId, OrganizationId, DeleteStatus) VALUES ('456', 'B2', 1, 0, 0)");
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample Image");
            Directory.CreateDirectory(sample);
            Sheet.Draw(Marked, "123").Save(Path.Combine(sample, "a.png"));
            Sheet.Draw(Sheet.Key, "456").Save(Path.Combine(sample, "b.png"));
            try
            {
                var f = Sheet.OpenForm();
                Sheet.Get<RadioButton>(f, "rbtFolder").Checked = true;
                System.Collections.Generic.List<string> RunFolder() => Dialogs.Answer(() =>
                {
                    TestDb.Call(f, "btnSelectScanImagesFolder_Click", null, EventArgs.Empty);
                    for (int i = 0; i < 200 && Sheet.Get<ProgressBar>(f, "ImageCountableProgressbar").Visible; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                }, DialogResult.OK, form => form.DialogResult = DialogResult.OK);
                var seen = RunFolder();
                Assert.Contains("Processing Complete: All images have been processed.", seen);
                Assert.Equal(2, Sheet.Get<ProgressBar>(f, "ImageCountableProgressbar").Value);
                Assert.Equal("123|8.50,456|20.00", Q(db, "SELECT group_concat(RollNo||'|'||Total_Marks) FROM OMR_Scanned_Answer"));
                // The same folder again, with rounded-rectangle marks.
                TestDb.Exec(db, "DELETE FROM OMR_Scanned_Answer; UPDATE Exam_Master SET Mark_Type = 'Rounded Rectangle'");
                RunFolder();
                Assert.Equal("123|8.50,456|20.00", Q(db, "SELECT group_concat(RollNo||'|'||Total_Marks) FROM OMR_Scanned_Answer"));
                f.Close();
            }
            finally { Directory.Delete(sample, true); }
        }
    
        [Fact]
        public void ScannedKeySheetSetsTheAnswerKey()
        {
            string db = Sheet.Setup();
            var f = Sheet.OpenForm();
            Sheet.Get<CheckBox>(f, "chkGenAnsKey").Checked = true;
            var booklet = Sheet.Combo(f, "cmbBooklate1");
            booklet.SelectedIndex = booklet.FindStringExact("A");
            Sheet.Scan(f, Sheet.Draw(new[] { "D", "C", "B", "A", "D", "C", "B", "A", "D", "C" }, null));
            Assert.Equal("0,0,0,1|0,0,1,0|0,1,0,0|1,0,0,0|0,0,0,1|0,0,1,0|0,1,0,0|1,0,0,0|0,0,0,1|0,0,1,0",
                Q(db, "SELECT group_concat(Answer, '|') FROM (SELECT Answer FROM Generate_Exam WHERE Booklate = 'A' ORDER BY QueNo)"));
            // Rounded-rectangle marks are read row by row in each block as well.
            TestDb.Exec(db, "UPDATE Exam_Master SET Mark_Type = 'Rounded Rectangle'");
            Sheet.Scan(f, Sheet.Draw(Sheet.Key, null));
            Assert.Equal("1,0,0,0|0,1,0,0|0,0,1,0|0,0,0,1|1,0,0,0|0,1,0,0|0,0,1,0|0,0,0,1|1,0,0,0|0,1,0,0",
                Q(db, "SELECT group_concat(Answer, '|') FROM (SELECT Answer FROM Generate_Exam WHERE Booklate = 'A' ORDER BY QueNo)"));
            f.Close();
        }

        [Fact]
        public void ScannedSheetBecomesANewTemplate()
        {
            string db = Sheet.Setup();
            var f = Sheet.OpenForm();
            Sheet.Get<RadioButton>(f, "RadioButtonNew").Checked = true;
            Assert.Equal(new[] { "Template Creation Information: Please click the 'Create Template' button, otherwise your template will not be saved." },
                Sheet.Scan(f, Sheet.Draw(new string[10].Select(_ => "").ToArray(), null)));
            Sheet.Get<TextBox>(f, "txtTamplateName").Text = "Scanned";
            Assert.Contains("Template Creation Success: Template created successfully!", Dialogs.Answer(() => TestDb.Call(f, "btnCreateTemplateName_Click", null, EventArgs.Empty)));
            Assert.Equal("1|110|210|100|1", Q(db, "SELECT Exam_ID||'|'||Template_X||'|'||Template_Y||'|'||Confidence_Level||'|'||(length(Image) > 0) FROM Template_Master WHERE Temp_Name = 'Scanned'"));
            Assert.Equal(10L, Q(db, "SELECT COUNT(*) FROM Template_Child c JOIN Template_Master m ON m.Temp_ID = c.Temp_Id WHERE m.Temp_Name = 'Scanned' AND c.CRC IS NOT NULL"));
            f.Close();
        }

        [Fact]
        public void ResultsAreBrowsedBlockByBlock()
        {
            Sheet.Setup();
            var f = Sheet.OpenForm();
            Sheet.Scan(f, Sheet.Draw(Marked, "123"));
            var caption = Sheet.Get<TextBox>(f, "SheetPortionTB");
            var shown = new System.Collections.Generic.List<string>();
            foreach (string button in new[] { "NextButton_Click", "NextButton_Click", "PrevButton_Click", "PrevButton_Click" })
            {
                TestDb.Call(f, button, null, EventArgs.Empty);
                shown.Add(caption.Text.Trim());
            }
            Assert.Equal(new[] { "Block 1", "Block 2", "Block 1", "Capture Roll No" }, shown);
            Assert.Equal(5, Sheet.Get<DataGridView>(f, "dgv").SelectedRows.Count);
            var grid = Sheet.Get<DataGridView>(f, "dataGridViewResult");
            TestDb.Call(f, "dataGridViewResult_CellClick", grid, new DataGridViewCellEventArgs(0, 7));
            Assert.Equal("Block 2", caption.Text);
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["Ques. No."].Value)).OrderBy(q => q));
            f.Close();
        }

        [Theory]
        [InlineData("1D - Horizontal", ZXing.BarcodeFormat.CODE_128)]
        [InlineData("2D", ZXing.BarcodeFormat.QR_CODE)]
        public void BarcodeOnTheSheetIsSaved(string markType, ZXing.BarcodeFormat format)
        {
            string db = Sheet.Setup(markType);
            var f = Sheet.OpenForm();
            Sheet.Scan(f, Sheet.Draw(Marked, "123", Sheet.Barcode(format, "OMR-2024-17")));
            Assert.Equal("123|OMR-2024-17", Q(db, "SELECT RollNo||'|'||Scan_OMR_Sheet_Barcode FROM OMR_Scanned_Answer"));
            // The roll's new sheet, with a new barcode, replaces its result when the operator says Yes.
            Assert.Equal(new[] { "Results Exist: Results already exist for this roll number. Do you want to replace them?", "Update Success: Result updated successfully!" },
                Sheet.Scan(f, Sheet.Draw(Sheet.Key, "123", Sheet.Barcode(format, "OMR-2024-18")), DialogResult.Yes));
            Assert.Equal("123|OMR-2024-18|20.00", Q(db, "SELECT group_concat(RollNo||'|'||Scan_OMR_Sheet_Barcode||'|'||Total_Marks) FROM OMR_Scanned_Answer"));
            // Another roll's sheet with that barcode is skipped when the operator says No.
            TestDb.Exec(db, "INSERT INTO Candidate_Master (RollNo, BatchId, InstituteId, OrganizationId, DeleteStatus) VALUES ('456', 'B1', 1, 0, 0)");
            Assert.Equal(new[] { "Results Exist: Results already exist for this barcode. Do you want to replace them?", "Sheet Result Skipped: Scanning cancelled. Sheet result will be skipped." },
                Sheet.Scan(f, Sheet.Draw(Sheet.Key, "456", Sheet.Barcode(format, "OMR-2024-18")), DialogResult.No));
            Assert.Equal("123|OMR-2024-18|20.00", Q(db, "SELECT group_concat(RollNo||'|'||Scan_OMR_Sheet_Barcode||'|'||Total_Marks) FROM OMR_Scanned_Answer"));
            f.Close();
        }
    
        [Fact]
        public void MainFormScanImagesOpensEachPageInAWindow()
        {
            TestDb.Fresh();
            Twain.FeedFolder = Sheet.Folder(Sheet.Draw(Marked, "123"), Sheet.Draw(Sheet.Key, "456"));
            using (var main = new MainForm())
            {
                TestDb.Call(main, "BtnAcquire_Click", null, EventArgs.Empty);
                Assert.False(main.Enabled);
                var m = new Message();
                Assert.True(((IMessageFilter)main).PreFilterMessage(ref m));
                Assert.False(TestDb.Field<bool>(main, "msgfilter"));
                Assert.Equal(new[] { "ScanPass1_Pic1", "ScanPass1_Pic2" }, main.MdiChildren.OfType<PicForm>().Select(p => p.Text).OrderBy(t => t));
                Assert.Equal(900, main.MdiChildren.OfType<PicForm>().First().Controls.OfType<PictureBox>().Single().Image.Width);
            }
        }
    
        static Bitmap Gray(Bitmap b) => new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721).Apply(b);

        [Fact]
        public void BubblesAreReadRowByRowAgainstTheBlockAverage()
        {
            string db = Sheet.Setup();
            var f = Sheet.OpenForm();
            // Block 1 of a sheet: row 2 blank, row 3 marked twice.
            Bitmap block = Gray(Sheet.Draw(new[] { "A", "", "AD", "C", "B", "", "", "", "", "" }, null)).Clone(new Rectangle(200, 350, 160, 200), PixelFormat.Format24bppRgb);
            Assert.Equal("A, ,AD,C,B", TestDb.Call(f, "FindFilledBubblesResultBlockWise", block, new Rectangle(0, 0, 160, 200), 4, 5, 1));
            // Blocks of three questions with four options: the fourth column still reads D.
            TestDb.Exec(db, "UPDATE Exam_Master SET Block = '3'");
            Assert.Equal("A, ,AD,C,B", TestDb.Call(f, "FindFilledBubblesResultBlockWise", block, new Rectangle(0, 0, 160, 200), 4, 5, 1));
            f.Close();
        }

        [Fact]
        public void AnswersAreMarkedRightWrongOrNotAttempted()
        {
            string db = Sheet.Setup();
            // Question 3 has two right options (A and C).
            TestDb.Exec(db, "UPDATE Generate_Exam SET Answer = '1,0,1,0' WHERE QueNo = 3");
            var f = Sheet.OpenForm();
            TestDb.Call(f, "ShowScannedAnswerGrid");
            var grid = Sheet.Get<DataGridView>(f, "dataGridViewResult");
            string[] given = { "A", "A", "AC", "AD", " ", "B", "C", "D", "A", "B" };
            for (int i = 0; i < 10; i++) grid.Rows[i].Cells["Answer"].Value = given[i];
            TestDb.Call(f, "Process");
            Assert.Equal("R 2 0|W 0 0.5|R 2 0|W 0 0.5|N 0 0|R 2 0|R 2 0|R 2 0|R 2 0|R 2 0",
                string.Join("|", Enumerable.Range(0, 10).Select(i => $"{grid.Rows[i].Cells["R_W_N"].Value} {grid.Rows[i].Cells["Pos. Marks"].Value} {grid.Rows[i].Cells["Neg. Marks"].Value}")));
            f.Close();
        }

        [Theory]
        [InlineData("Horizontal", ZXing.BarcodeFormat.CODE_128, RotateFlipType.RotateNoneFlipNone, "OMR-2024-17")]
        [InlineData("Vertical", ZXing.BarcodeFormat.CODE_39, RotateFlipType.Rotate270FlipNone, "ROLL77")]
        [InlineData("2D", ZXing.BarcodeFormat.QR_CODE, RotateFlipType.RotateNoneFlipNone, "OMR-2024-17")]
        [InlineData("Horizontal", ZXing.BarcodeFormat.CODE_128, RotateFlipType.RotateNoneFlipNone, null)]
        public void BarcodesAreReadInTheirOrientation(string orientation, ZXing.BarcodeFormat format, RotateFlipType turn, string text)
        {
            TestDb.Fresh();
            using (var f = new OMR())
            {
                var image = new Bitmap(400, 400);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    if (text != null) { Bitmap code = Sheet.Barcode(format, text); code.RotateFlip(turn); g.DrawImage(code, 20, 20); }
                }
                string read = null;
                var seen = Dialogs.Answer(() => read = (string)TestDb.Call(f, "ReadBarcodeFromImage", Gray(image), orientation));
                Assert.Equal(text ?? "", read);
                Assert.Equal(text == null ? new[] { "Warning: Barcode not found in the image." } : new string[0], seen);
            }
        }

        [Fact]
        public void SkewedSheetIsStraightened()
        {
            TestDb.Fresh();
            using (var f = new OMR())
            {
                Bitmap skewed = Sheet.Draw(Marked, "123", angle: 3);
                var checker = new AForge.Imaging.DocumentSkewChecker();
                Assert.InRange(checker.GetSkewAngle(Gray(skewed)), 2.7, 3.3);
                Bitmap straight = f.deskew_image(skewed);
                Assert.InRange(checker.GetSkewAngle(Gray(straight)), -0.3, 0.3);
            }
        }
    }
}
