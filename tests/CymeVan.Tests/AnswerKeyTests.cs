using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    /// <summary>
    /// The rows ExamMaster writes for one exam: institute 1, exam 1 (Paper_Series "A,B", 4 options,
    /// 2 marks each), section 1 (questions 1..n), and per booklet one Generate_Exam row per
    /// question with ExamMaster's 18-part CRC.
    /// </summary>
    internal static class KeySeed
    {
        public static string Make(int n = 4)
        {
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO Institute_Master (Inid, Name, OrganizationId, DeleteStatus) VALUES (1, 'Inst One', 1, 0)");
            TestDb.Exec(db, $@"INSERT INTO Exam_Master (Eid, ExamName, Exam_Date, NoQuestion, OptionPerQue, Negative, TotalMarks, Paper_Series, Block,
                InstituteId, OrganizationId, DeleteStatus) VALUES (1, 'Exam One', '01-01-2024', {n}, 4, 0, {2 * n}, 'A,B', 25, 1, 1, 0)");
            TestDb.Exec(db, $@"INSERT INTO Section_Master (Sid, SectionNo, Name, FromQuestion, ToQuestion, TotalQue, ExamId, InstituteId, OrganizationId,
                NegativeMarks, TotalMarksPerSection, DeleteStatus) VALUES (1, 1, 'Sec One', 1, {n}, {n}, 1, 1, 1, 0, {2 * n}, 0)");
            foreach (string bl in new[] { "A", "B" })
                for (int q = 1; q <= n; q++)
                {
                    string crc = string.Join(",", new[] { q.ToString(), q.ToString(), "2", "0", "4", "", "1", "1", bl, "Block 1", "1", "1",
                        "maker", "2024-01-01 10:00:00", "127.0.0.1", "", "", "" }.Select(CrcUtility.CalculateCRC));
                    TestDb.Exec(db, $@"INSERT INTO Generate_Exam (Sr_No, QueNo, Marks, NegativeMarks, OptionPerQue, InstId, ExamId, SectionId, Booklate,
                        Createdby, CreatedDate, OrganizationId, Block, Created_IP_Last, CRC)
                        VALUES ({q}, {q}, 2, 0, 4, 1, 1, 1, '{bl}', 'maker', '2024-01-01 10:00:00', 1, 'Block 1', '127.0.0.1', '{crc}')");
                }
            return db;
        }

        public static string Answers(string db, string booklet) =>
            string.Join("|", Enumerable.Range(1, 4).Select(q => TestDb.Scalar(db, $"SELECT Answer FROM Generate_Exam WHERE Booklate='{booklet}' AND QueNo={q}")?.ToString()));
    }

    public class AnswerKeyTests : IDisposable
    {
        readonly Dialogs dialogs = new Dialogs();
        public void Dispose() => dialogs.Dispose();
        private static T F<T>(object o, string n) => TestDb.Field<T>(o, n);

        /// <summary>Institute → exam → section → booklet A in Update mode, as a user picks them.</summary>
        private static NewExam Open(string booklet = "A")
        {
            var form = new NewExam();
            F<RadioButton>(form, "rbU").Checked = true;
            F<ComboBox>(form, "cmbInstitute").SelectedIndex = 1;
            F<ComboBox>(form, "cmbExam").SelectedIndex = 1;
            F<ComboBox>(form, "cmbSection").SelectedIndex = 1;
            F<ComboBox>(form, "cmbBooklate").SelectedValue = booklet;
            return form;
        }

        private static void Tick(NewExam form, params int[] optionPerQuestion)
        {
            var grid = F<DataGridView>(form, "dgvGenExam");
            for (int r = 0; r < optionPerQuestion.Length; r++)
                if (optionPerQuestion[r] > 0) grid.Rows[r].Cells["Chk" + optionPerQuestion[r]].Value = true;
        }

        [Fact]
        public void SaveAnswerKey_ReadsBackVerified()
        {
            string db = KeySeed.Make();
            var form = Open();
            var grid = F<DataGridView>(form, "dgvGenExam");
            Assert.Equal(4, grid.Rows.Count);
            Tick(form, 2, 1, 4, 3);
            grid.Rows[0].Cells["Chk3"].Value = true;
            F<MetroFramework.Controls.MetroTextBox>(form, "txtAplyMarksAll").Text = "3";
            TestDb.Call(form, "txtAplyMarksAll_ButtonClick", null, EventArgs.Empty);
            Assert.Equal("12", F<TextBox>(form, "txtTotMarkPerSec_dgv").Text);

            TestDb.Call(form, "btnSave_Click", null, EventArgs.Empty);

            Assert.True(dialogs.Saw("Updated Successfully"));
            Assert.Equal("0,1,1,0|1,0,0,0|0,0,0,1|0,0,1,0", KeySeed.Answers(db, "A"));
            form = Open();
            grid = F<DataGridView>(form, "dgvGenExam");
            Assert.Equal(true, grid.Rows[2].Cells["Chk4"].Value);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("Verified", r.Cells["IsVerified"].Value));
            Assert.Equal("0", F<Label>(form, "lblNotVerifiedAnsKeyCount").Text);
        }

        [Fact]
        public void ExportThenImportCsv_UpdatesKeyAndReloads()
        {
            string db = KeySeed.Make();
            string csv = Path.Combine(Path.GetDirectoryName(db), "key.csv");
            dialogs.File = csv;
            var form = Open();
            Tick(form, 1, 2, 3, 4);
            TestDb.Call(form, "btnExport_Click", null, EventArgs.Empty);

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Sr. No.,Question No.,Marks,Negative Marks,Answer Option 1,Answer Option 2,Answer Option 3,Answer Option 4,Select All Option", lines[0]);
            Assert.Equal("1,1,2,0,true,false,false,false,false", lines[1]);
            lines[4] = "4,4,2,0,false,false,false,false,TRUE";
            File.WriteAllLines(csv, lines);

            TestDb.Call(form, "btnImport_Click", null, EventArgs.Empty);
            Dialogs.Pump(() => dialogs.Saw("successfully imported"));

            Assert.Equal("1,0,0,0|0,1,0,0|0,0,1,0|1,1,1,1", KeySeed.Answers(db, "A"));
            var grid = F<DataGridView>(form, "dgvGenExam");
            Assert.Equal(true, grid.Rows[3].Cells["selectAll"].Value);
            Assert.Equal("Verified", grid.Rows[3].Cells["IsVerified"].Value);
        }

        [Fact]
        public void NotVerifiedFilter_ShowsOnlyTamperedRows()
        {
            string db = KeySeed.Make();
            TestDb.Exec(db, "UPDATE Generate_Exam SET Answer = '1,0,0,0' WHERE Booklate = 'A' AND QueNo = 3");
            var form = Open();
            Assert.Equal("1", F<Label>(form, "lblNotVerifiedAnsKeyCount").Text);

            TestDb.Call(form, "btnNotVerifiedAnsKey_Click", null, EventArgs.Empty);

            var grid = F<DataGridView>(form, "dgvGenExam");
            Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal("3", grid.Rows[0].Cells["Question No."].Value);
        }

        [Fact]
        public void Save_RefusedWhileAQuestionHasNoAnswer()
        {
            string db = KeySeed.Make();
            var form = Open();
            Tick(form, 1, 0, 1, 1);
            TestDb.Call(form, "btnSave_Click", null, EventArgs.Empty);
            Assert.True(dialogs.Saw("following question(s) 2"));
            Assert.Equal("|||", KeySeed.Answers(db, "A"));
        }

        private static void Import(NewExam form, string db, params string[] lines)
        {
            string csv = Path.Combine(Path.GetDirectoryName(db), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, lines);
            var args = new DoWorkEventArgs(new object[] { csv, "1", "1", "1", "A", 4 });
            TestDb.Call(form, "backgroundWorker1_DoWork", null, args);
        }

        [Fact]
        public void ImportCsv_HeaderChecks_ListMissingAndExtraColumns()
        {
            string db = KeySeed.Make();
            var form = Open();
            Import(form, db, "Sr. No.,Question No.,Negative Marks,Answer Option 1,Answer Option 2,Answer Option 3,Answer Option 4,Select All Option,Remarks",
                "1,1,0,true,false,false,false,false,x");
            Assert.True(dialogs.Saw("missing from the CSV file:\nMarks"));
            Assert.True(dialogs.Saw("extra columns are found in the CSV file and will be removed:\nRemarks"));
            Assert.Equal("|||", KeySeed.Answers(db, "A"));
        }

        [Fact]
        public void ImportCsv_RowWithoutAnswer_AbortsWholeImport()
        {
            string db = KeySeed.Make();
            var form = Open();
            const string head = "Sr. No.,Question No.,Marks,Negative Marks,Answer Option 1,Answer Option 2,Answer Option 3,Answer Option 4,Select All Option";
            Import(form, db, head, "1,1,2,0,TRUE,false,false,false,false", "2,2,2,0,false,false,false,false,false");
            Assert.True(dialogs.Saw("following question(s) 2."));
            Assert.Equal("|||", KeySeed.Answers(db, "A"));
            // A row cut short reads its missing cells as empty; a blank line stops the import, and the user is told.
            Import(form, db, head, "1,1,2,0,TRUE");
            Assert.Equal("1,0,0,0|||", KeySeed.Answers(db, "A"));
            Import(form, db, head, "1,1,2,0,false,TRUE,false,false,false", "");
            Assert.True(dialogs.Saw("The import stopped because of an error."));
            Assert.Equal("1,0,0,0|||", KeySeed.Answers(db, "A"));
        }
    }
}
