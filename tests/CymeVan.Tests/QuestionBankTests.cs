using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class QuestionBankTests : IDisposable
    {
        readonly Dialogs dialogs = new Dialogs();
        public void Dispose() => dialogs.Dispose();
        private static T F<T>(object o, string n) => TestDb.Field<T>(o, n);

        /// <summary>Institute → exam → section → booklet, as a user picks them.</summary>
        private static QuestionBankGenerater Open(string booklet = "A")
        {
            var form = new QuestionBankGenerater();
            TestDb.Call(form, "FillInstitutecmb");
            F<ComboBox>(form, "cmbInstitute").SelectedIndex = 1;
            F<ComboBox>(form, "cmbExam").SelectedIndex = 1;
            F<ComboBox>(form, "cmbSection").SelectedIndex = 1;
            F<ComboBox>(form, "cmbBooklate").SelectedValue = booklet;
            return form;
        }

        private static void Click(QuestionBankGenerater form, string grid, int row, string column)
        {
            var g = F<DataGridView>(form, grid);
            TestDb.Call(form, grid + "_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns[column].Index, row));
        }

        /// <summary>Booklet A's questions stored in the bank, as the edit or import jobs leave them.</summary>
        private static void FillBookletA(string db)
        {
            string hex = BitConverter.ToString(Encoding.Unicode.GetBytes(new RichTextBox { Text = "Q" }.Rtf)).Replace("-", "");
            for (int q = 1; q <= 4; q++)
            {
                TestDb.Exec(db, $"INSERT INTO QuestionBank (Qid, Question, Options, ExamId, InstId, OrganizationId) VALUES ({10 + q}, X'{hex}', X'{hex}', 1, 1, 1)");
                TestDb.Exec(db, $"UPDATE Generate_Exam SET QuestionId = {10 + q}, Answer = '{(q == 1 ? "1,0,0,0" : "0,1,0,0")}' WHERE Booklate = 'A' AND QueNo = {q}");
            }
        }

        [Fact]
        public void EditQuestion_WithFormatting_SavesAndViewsAgain()
        {
            string db = KeySeed.Make();
            var form = Open();
            Click(form, "dgvGenExamQue", 1, "EditEQB");
            Assert.Equal("Edit Question", F<Label>(form, "label13").Text);
            // Save and Close stand below the answer grid, side by side, as the form is scaled for its font.
            Assert.True(F<Button>(form, "btnSaveQue").Top > F<DataGridView>(form, "dgvAnswerQue").Bottom);
            Assert.True(F<Button>(form, "btnCloseQue").Left > F<Button>(form, "btnSaveQue").Right);

            var q = F<RichTextBox>(form, "QuestiondRichTextBox");
            q.Text = "What is two plus two?";
            q.Select(0, 4);
            TestDb.Call(form, "BoldButton_Click", null, EventArgs.Empty);
            TestDb.Call(form, "ChangeSelectedTextColor", Color.Red);
            var font = F<ComboBox>(form, "FontFamilyCombo");
            font.Items.Add(FontFamily.GenericSerif.Name);
            font.SelectedIndex = 0;
            F<TextBox>(form, "rowsTextBox").Text = "2";
            F<TextBox>(form, "columnsTextBox").Text = "3";
            TestDb.Call(form, "TableButton_Click", null, EventArgs.Empty);
            TestDb.Call(form, "BtnOk_Click", null, EventArgs.Empty);
            Assert.Equal(6, q.Controls.OfType<TableLayoutPanel>().Single().Controls.Count);
            string img = Path.Combine(Path.GetDirectoryName(db), "pic.png");
            using (var bmp = new Bitmap(8, 8)) bmp.Save(img);
            TestDb.Call(form, "displayImage", img);
            Assert.True(Clipboard.ContainsImage());
            F<RichTextBox>(form, "OptionsRichTextBox1").Text = "A) 3\nB) 4";
            F<DataGridView>(form, "dgvAnswerQue").Rows[0].Cells["Chk2"].Value = true;

            TestDb.Call(form, "btnSaveQue_Click", null, EventArgs.Empty);

            Assert.True(dialogs.Saw("Question created successfully."));
            Assert.Equal("0,1,0,0", TestDb.Scalar(db, "SELECT Answer FROM Generate_Exam WHERE Booklate='A' AND QueNo=2"));
            Assert.Equal(TestDb.Scalar(db, "SELECT MAX(Qid) FROM QuestionBank"), TestDb.Scalar(db, "SELECT QuestionId FROM Generate_Exam WHERE Booklate='A' AND QueNo=2"));
            var grid = F<DataGridView>(form, "dgvGenExamQue");
            Assert.Equal("What is two plus two?", grid.Rows[1].Cells["Question"].Value.ToString().Trim());

            Click(form, "dgvGenExamQue", 1, "EditEQB");
            Assert.Contains("\\b", q.Rtf);
            Assert.StartsWith("What is two plus two?", q.Text);
            Assert.Equal(true, F<DataGridView>(form, "dgvAnswerQue").Rows[0].Cells["Chk2"].Value);
        }

        [Fact]
        public void SaveQuestion_WithoutAnswer_IsRefused()
        {
            string db = KeySeed.Make();
            var form = Open();
            Click(form, "dgvGenExamQue", 0, "EditEQB");
            F<RichTextBox>(form, "QuestiondRichTextBox").Text = "Q";
            F<RichTextBox>(form, "OptionsRichTextBox1").Text = "O";
            TestDb.Call(form, "btnSaveQue_Click", null, EventArgs.Empty);
            Assert.True(dialogs.Saw("Please select at least one answer for this question."));
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM QuestionBank"));
        }

        [Fact]
        public void BookletJumbling_MapsBookletB_AndRefusesDuplicates()
        {
            string db = KeySeed.Make();
            FillBookletA(db);
            var form = Open();
            TestDb.Call(form, "btnSetBltJumb_Click", null, EventArgs.Empty);
            var grid = F<DataGridView>(form, "dgvGenExamQue");
            Assert.Equal("N.A.", grid.Rows[0].Cells["B"].Value);

            string[] map = { "3", "4", "1", "2" };
            for (int r = 0; r < 4; r++) grid.Rows[r].Cells["B"].Value = map[r];
            grid.Rows[1].Cells["B"].Value = "3";
            Assert.True(dialogs.Saw("The question number 3 is already set for the booklet 'B' inside the question number 1."));
            Assert.Equal("N.A.", grid.Rows[1].Cells["B"].Value);
            grid.Rows[1].Cells["B"].Value = "4";

            TestDb.Call(form, "btnSaveBltJumb_Click", null, EventArgs.Empty);

            Assert.True(dialogs.Saw("Booklet jumbling is saved successfully"));
            Assert.Equal(11L, TestDb.Scalar(db, "SELECT QuestionId FROM Generate_Exam WHERE Booklate='B' AND QueNo=3"));
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT Question FROM Generate_Exam WHERE Booklate='B' AND QueNo=3"));
            Assert.Equal("0,1,0,0|0,1,0,0|1,0,0,0|0,1,0,0", KeySeed.Answers(db, "B"));
            // Set again, each question holds its saved place as one of booklet B's choices ("N.A.", "1".."4").
            TestDb.Call(form, "btnSetBltJumb_Click", null, EventArgs.Empty);
            Assert.Equal(new object[] { "3", "4", "1", "2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["B"].Value));
        }

        [Fact]
        public void BookletJumbling_RefusedUntilBookletAIsFull()
        {
            KeySeed.Make();
            var form = Open();
            TestDb.Call(form, "btnSetBltJumb_Click", null, EventArgs.Empty);
            Assert.True(dialogs.Saw("Please set all questions and options inside Booklet A"));
            Assert.False(F<DataGridView>(form, "dgvGenExamQue").Columns.Contains("B"));
        }

        private const string Head = "Question No.,Question,Options,Answer Option 1,Answer Option 2,Answer Option 3,Answer Option 4,Select All Option";

        [Fact]
        public void ImportExportCsv_ThenClear()
        {
            string db = KeySeed.Make();
            string csv = Path.Combine(Path.GetDirectoryName(db), "in.csv");
            File.WriteAllLines(csv, new[] { Head, "1,\"Capital of France?\",\"Paris, Rome\",TRUE,FALSE,FALSE,FALSE,FALSE", "2,Pick all,a b c d,FALSE,FALSE,FALSE,FALSE,TRUE" });
            // The import reports from its worker thread.
            dialogs.AnyThread = true;
            dialogs.File = csv;
            var form = Open();

            TestDb.Call(form, "btnImport_Click", null, EventArgs.Empty);
            Dialogs.Pump(() => dialogs.Saw("Questions imported successfully") && !F<BackgroundWorker>(form, "backgroundWorker1").IsBusy && F<DataGridView>(form, "dgvGenExamQue").Rows.Count == 4
                && F<DataGridView>(form, "dgvGenExamQue").Rows[0].Cells["Question"].Value.ToString() != "");

            Assert.True(dialogs.Saw("2 Questions imported successfully."));
            Assert.Equal("1,0,0,0|1,1,1,1||", KeySeed.Answers(db, "A"));
            Assert.Equal(2L, TestDb.Scalar(db, "SELECT COUNT(*) FROM QuestionBank"));

            string outCsv = Path.Combine(Path.GetDirectoryName(db), "out.csv");
            dialogs.File = outCsv;
            TestDb.Call(form, "btnExport_Click", null, EventArgs.Empty);
            string text = File.ReadAllText(outCsv);
            Assert.StartsWith(Head, text);
            Assert.Matches("1,\"Capital of France\\?\\s*\",\"Paris, Rome\\s*\",TRUE,FALSE,FALSE,FALSE,FALSE", text);
            Assert.Contains("3,\"\",\"\",FALSE,FALSE,FALSE,FALSE,FALSE", text);

            TestDb.Call(form, "btnClear_Click", null, EventArgs.Empty);
            Assert.Equal(0, F<DataGridView>(form, "dgvGenExamQue").Rows.Count);
            Assert.Equal(0, F<ComboBox>(form, "cmbInstitute").SelectedIndex);
        }

        private static void Import(QuestionBankGenerater form, string db, params string[] lines)
        {
            string csv = Path.Combine(Path.GetDirectoryName(db), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, lines);
            TestDb.Call(form, "backgroundWorker1_DoWork", null, new DoWorkEventArgs(new object[] { csv, "1", "1", "1", "A", 4, "4" }));
        }

        [Fact]
        public void ImportCsv_HeaderChecks_ListMissingAndExtraColumns()
        {
            string db = KeySeed.Make();
            var form = Open();
            Import(form, db, "Question No.,Question,Answer Option 1,Answer Option 2,Answer Option 3,Answer Option 4,Select All Option,Notes", "1,Q,TRUE,,,,,n");
            Assert.True(dialogs.Saw("missing from the CSV file:\nOptions"));
            Assert.True(dialogs.Saw("will be removed:\nNotes"));
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM QuestionBank"));
        }

        [Fact]
        public void ImportCsv_InvalidRowsAreReported_ValidRowsKept()
        {
            string db = KeySeed.Make();
            var form = Open();
            Import(form, db, Head, "1,Q1,O1,FALSE,FALSE,FALSE,FALSE,FALSE", "2,,O2,TRUE,FALSE,FALSE,FALSE,FALSE", "3,Q3,O3,FALSE,FALSE,TRUE,FALSE,FALSE");
            Assert.True(dialogs.Saw("1 Questions imported successfully."));
            Assert.True(dialogs.Saw("Line 1 (Question: 1) - Please set at least one answer option."));
            Assert.True(dialogs.Saw("Line 2 (Question: 2) - Question is missing,"));
            Assert.Equal("||0,0,1,0|", KeySeed.Answers(db, "A"));
        }
    }
}
