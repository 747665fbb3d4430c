using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class ResultTests
    {
        /// <summary>
        /// Institute 1 with candidates 11, 12, 13; exams 1 (Maths) and 2 (Science) with answer keys; scanned
        /// results: Stud 1 = roll 11 in Maths, Stud 2 = roll 13 in Maths, Stud 3 = roll 11 in Science.
        /// </summary>
        static string Seed()
        {
            string db = CandidateTests.Seed();
            CandidateTests.AddCand(db, "11", "Asha", batch: "B1");
            CandidateTests.AddCand(db, "12", "Ravi", batch: "B2");
            CandidateTests.AddCand(db, "13", "Uma", batch: "B2");
            TestDb.Exec(db, "INSERT INTO Exam_Master (Eid, ExamName, InstituteId, OrganizationId, DeleteStatus) VALUES (1, 'Maths', 1, 1, 0), (2, 'Science', 1, 1, 0)");
            TestDb.Exec(db, "INSERT INTO Generate_Exam (ExamId, InstId, OrganizationId, QueNo, Answer, DeleteStatus) VALUES (1, 1, 1, 1, 'A', 0), (2, 1, 1, 1, 'B', 0)");
            TestDb.Exec(db, "INSERT INTO OMR_Scanned_Answer (Stud_Id, RollNo, InstId, OrganizationId, ExamId, Exam, Batch, Scan_OMR_Sheet_Barcode, Scan_Booklate, Total_Marks, Createdby, CreatedDate, DeleteStatus, CRC) VALUES " +
                "(1, '11', 1, 1, 1, 'Maths', 'B1', 'BC1', 'A', 4, 'u', '2024-01-01 10:00:00', 0, 'bad'), " +
                "(2, '13', 1, 1, 1, 'Maths', 'B2', 'BC2', 'B', 3, 'u', '2024-01-01 10:00:00', 0, 'bad'), " +
                "(3, '11', 1, 1, 2, 'Science', 'B1', 'BC3', 'A', 5, 'u', '2024-01-01 10:00:00', 0, NULL)");
            return db;
        }

        static Result NewForm()
        {
            var f = new Result();
            f.CreateControl();
            // What Load does before its search and licence check.
            TestDb.Field<ComboBox>(f, "cmbPaperSeries").SelectedIndex = 0;
            TestDb.Call(f, "FillInstitutecmb");
            return f;
        }

        static DataGridView Grid(Form f) => TestDb.Field<DataGridView>(f, "dgvResultRecords");

        static void Click(Form f, string handler) => TestDb.Call(f, handler, null, EventArgs.Empty);

        static DataGridViewRow Stud(Form f, int id) => Grid(f).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["Stud_Id"].Value) == id);

        static void ClickCell(Form f, string column, DataGridViewRow row) =>
            TestDb.Call(f, "dgvResultRecords_CellContentClick", null, new DataGridViewCellEventArgs(Grid(f).Columns[column].Index, row.Index));

        [Fact]
        public void Search_filters_and_not_verified_filter()
        {
            Seed();
            var f = NewForm();
            // Before an institute is picked, the lists offer every exam and roll number.
            Assert.Equal(new[] { 3, 4 }, new[] { "cmbExam", "cmbRollNo" }.Select(c => TestDb.Field<ComboBox>(f, c).Items.Count));
            Click(f, "btnShowReport1_Click");
            Assert.Equal(3, Grid(f).Rows.Count);
            var filters = new[] { new[] { "cmbExam", "Science", "3" }, new[] { "cmbRollNo", "13", "2" }, new[] { "cmbBatchid1", "B2", "2" },
                new[] { "cmbPaperSeries", "B", "2" }, new[] { "cmbBarcode1", "BC3", "3" } };
            foreach (var filter in filters)
            {
                Click(f, "btnClear1_Click");
                TestDb.Field<ComboBox>(f, filter[0]).Text = filter[1];
                Click(f, "btnShowReport1_Click");
                Assert.Equal(filter[2], Grid(f).Rows.Cast<DataGridViewRow>().Single().Cells["Stud_Id"].Value.ToString());
            }

            Click(f, "btnClear1_Click");
            TestDb.Field<ComboBox>(f, "cmbInstituteName").Text = "Inst A";
            Click(f, "btnShowReport1_Click");
            Assert.Equal(3, Grid(f).Rows.Count);
            Assert.Equal("2", TestDb.Field<Label>(f, "lblNotVerifiedResCount").Text);
            Assert.True(TestDb.Shown(TestDb.Field<Button>(f, "btnNotVerifiedRes")));
            Click(f, "btnNotVerifiedRes_Click");
            Assert.Equal(new[] { "1", "2" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Stud_Id"].Value.ToString()).OrderBy(x => x));
            Assert.All(Grid(f).Rows.Cast<DataGridViewRow>(), r => Assert.Equal(System.Drawing.Color.Red, r.DefaultCellStyle.BackColor));
        }

        [Fact]
        public void Roll_number_is_updated_after_the_relogin_with_a_new_crc()
        {
            string db = Seed();
            var f = NewForm();
            Click(f, "btnShowReport1_Click");
            // The update asks for the super-user's login first.
            Dialogs.Answer(() => ClickCell(f, "Update", Stud(f, 1)), DialogResult.Yes, login =>
            {
                TestDb.Field<TextBox>(login, "txtLoginName").Text = (string)TestDb.Scalar(db, "SELECT Email FROM UserMaster WHERE OrganizationId = 0");
                TestDb.Field<TextBox>(login, "txtPassword").Text = (string)TestDb.Scalar(db, "SELECT Password FROM UserMaster WHERE OrganizationId = 0");
                TestDb.Call(login, "btnLogin_Click", null, EventArgs.Empty);
            });
            Assert.Equal("Save", Stud(f, 1).Cells["Update"].Value);
            Assert.False(Stud(f, 1).Cells["Roll Number"].ReadOnly);

            // Refused: a roll number no candidate has, and one that already has a Maths result.
            foreach (var refused in new[] { new[] { "99", "The entered roll number is invalid." }, new[] { "13", "The result for the entered roll number already exists." } })
            {
                Stud(f, 1).Cells["Roll Number"].Value = refused[0];
                Assert.Contains(refused[1], Dialogs.Text(() => ClickCell(f, "Update", Stud(f, 1))));
                Assert.Equal("11", Stud(f, 1).Cells["Roll Number"].Value);
            }

            Stud(f, 1).Cells["Roll Number"].Value = "12";
            Assert.Contains("Result updated successfully.", Dialogs.Text(() => ClickCell(f, "Update", Stud(f, 1))));
            Assert.Equal("12", TestDb.Scalar(db, "SELECT RollNo FROM OMR_Scanned_Answer WHERE Stud_Id = 1"));
            Assert.Equal("Verified", Stud(f, 1).Cells["IsVerified"].Value);
            Assert.Equal("Update", Stud(f, 1).Cells["Update"].Value);
            Assert.Equal("Not Verified", Stud(f, 2).Cells["IsVerified"].Value);
        }

        [Fact]
        public void Delete_is_a_soft_delete()
        {
            string db = Seed();
            var f = NewForm();
            Click(f, "btnShowReport1_Click");
            Assert.Contains("Result deleted successfully.", Dialogs.Text(() => ClickCell(f, "RmvResult", Stud(f, 2))));
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT DeleteStatus FROM OMR_Scanned_Answer WHERE Stud_Id = 2 AND DeletedBy IS NOT NULL"));
            Assert.Equal(2, Grid(f).Rows.Count);
        }

        [Fact]
        public void Export_writes_the_visible_columns()
        {
            string db = Seed();
            var f = NewForm();
            TestDb.Field<ComboBox>(f, "cmbInstituteName").Text = "Inst A";
            TestDb.Field<ComboBox>(f, "cmbExam").Text = "Science";
            Click(f, "btnShowReport1_Click");
            string path = Path.Combine(Path.GetDirectoryName(db), "results.csv");
            Assert.Contains("Result data has been successfully exported", Dialogs.Text(() => Click(f, "btnExport_Click"), path));
            Assert.Equal(new[] {
                "Institute Name,Exam Name,Roll Number,Batch ID,Barcode,Total Positive Marks,Total Negative Marks,Multi-Attempt Marks,Total Obtain Marks",
                "Inst A,Science,11,B1,BC3,,,,5" }, File.ReadAllLines(path));
        }
    }
}
