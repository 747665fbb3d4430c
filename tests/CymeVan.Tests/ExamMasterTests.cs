using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class ExamMasterTests
    {
        string db, file;
        ExamMaster f;
        readonly List<string> seen = new List<string>();
        T C<T>(string name) => TestDb.Field<T>(f, name);
        bool Said(string text) => seen.Any(s => s.EndsWith(": " + text));
        long N(string sql) => Convert.ToInt64(TestDb.Scalar(db, sql));
        void Run(string handler, object args = null, DialogResult answer = DialogResult.OK) =>
            seen.AddRange(Dialogs.Answer(() => TestDb.Call(f, handler, null, args ?? EventArgs.Empty), answer, file: file));

        void Open()
        {
            db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO Institute_Master (Name, OrganizationId, DeleteStatus) VALUES ('Inst A', 1, 0)");
            f = new ExamMaster();
            f.Show();
        }

        void AddSection(string name, int from, int to, int marks)
        {
            C<TextBox>("txtSectionName").Text = name;
            C<ComboBox>("cmbQueFrom").Text = from.ToString();
            C<ComboBox>("cmbToQuetion").Text = to.ToString();
            C<TextBox>("txtTotMarkPerSection").Text = marks.ToString();
            Run("btnAddInList_Click");
        }

        /// <summary>Fills the Create New panel: 10 questions, 4 options, 20 marks, blocks of 5, series A+B, roll number box.</summary>
        void FillNew(string name, bool sections = true)
        {
            Run("btnCreateNew_Click");
            C<ComboBox>("cmbInstitute").SelectedIndex = 1;
            C<TextBox>("txtExamName").Text = name;
            C<NumericUpDown>("nudNoOfQue").Value = 10;
            C<TextBox>("nudOptionPerQue").Text = "4";
            for (int i = 0; i < 4; i++) C<DataGridView>("dgvAnswerInWords").Rows[0].Cells[i].Value = "ABCD"[i].ToString();
            C<ComboBox>("cmbQueMarkType").SelectedIndex = 0;
            C<TextBox>("txtTotalMarks").Text = "20";
            C<ComboBox>("cmbAnsBlockSize").SelectedItem = "5";
            C<CheckBox>("chkUseExistTemp").Checked = false;
            C<ExamMaster.CheckedComboBox>("cmbPaperSeries1").SetItemChecked(1, true);
            C<CheckBox>("checkBox1").Checked = true; C<CheckBox>("chkMulti").Checked = true;
            if (sections) { AddSection("S1", 1, 6, 12); AddSection("S2", 7, 10, 8); }
        }

        void Click(string column, int row = 0, DialogResult answer = DialogResult.OK) =>
            Run("dgvExamMaster_CellContentClick", new DataGridViewCellEventArgs(C<DataGridView>("dgvExamMaster").Columns[column].Index, row), answer);

        [Fact]
        public void Create_writes_exam_sections_keys_details_and_template_rows()
        {
            Open(); FillNew("Maths");
            Run("btnSave_Click");
            Assert.True(Said("New exam created successfully!"));
            Assert.Equal(1, N("SELECT COUNT(*) FROM Exam_Master WHERE ExamName='Maths' AND Answer_In_Word='A,B,C,D' AND DeleteStatus=0"));
            Assert.Equal(2, N("SELECT COUNT(*) FROM Section_Master"));
            Assert.Equal(20, N("SELECT COUNT(*) FROM Generate_Exam"));                       // 10 questions x series A, B
            Assert.Equal(2, N("SELECT COUNT(*) FROM Generate_Exam WHERE QueNo=7 AND Block='Block 2' AND Marks=2"));
            Assert.Equal(9, N("SELECT COUNT(*) FROM OtherDetails_TemplateDetails"));
            Assert.Equal(19, N("SELECT COUNT(*) FROM Template_Child WHERE Capture_Roll_No=1")); // 10 questions + 9 headers
            var g = C<DataGridView>("dgvExamMaster");
            Assert.Equal("Verified", g.Rows[0].Cells["IsVerified"].Value);
        }

        [Fact]
        public void Save_refuses_a_duplicate_name_and_an_empty_section_grid()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            FillNew("Maths"); Run("btnSave_Click");
            Assert.True(Said("Exam name already exists for the selected institute."));
            Run("btnClose_Click");
            FillNew("Physics", sections: false); Run("btnSave_Click");
            Assert.True(Said("Please add section of exam."));
            Assert.Equal(1, N("SELECT COUNT(*) FROM Exam_Master"));
            // A row deleted from the roll-number grid fails the save after the exam row is written:
            // the failure is shown and that exam taken back, so the corrected form saves.
            Run("btnClose_Click");
            FillNew("Physics"); C<DataGridView>("dgvOtherDetailsCapRollNoValue").Rows.RemoveAt(9); Run("btnSave_Click");
            Assert.Contains(seen, s => s.Contains("Exam creation failed."));
            Assert.Equal(1, N("SELECT COUNT(*) FROM Exam_Master WHERE DeleteStatus = 0"));
            C<TextBox>("CaptureRollNumberRows").Text = "9"; Run("btnSave_Click");
            Assert.Equal(2, N("SELECT COUNT(*) FROM Exam_Master WHERE DeleteStatus = 0"));
        }

        [Fact]
        public void Section_rows_are_held_to_the_question_count_and_total_marks()
        {
            Open(); FillNew("Maths", sections: false);
            AddSection("S1", 1, 6, 12);
            AddSection("S2", 7, 11, 4);   // 11 questions > 10
            Assert.True(Said("The questions limit reached at maximum level please check the number of quetions."));
            AddSection("S2", 7, 10, 9);   // 21 marks > 20
            Assert.True(Said("The marks limit reached at maximum level please check the Total Marks."));
            C<TextBox>("txtTotalMarks").Text = "10";   // S1 alone is now over the marks, and S2 over the questions
            AddSection("S2", 7, 11, 4);
            Assert.Equal(1, C<DataGridView>("dgvSection").Rows.Count);   // only the new row is taken out
            C<TextBox>("txtTotalMarks").Text = "20";
            AddSection("S2", 7, 10, 8);
            Assert.Equal(2, C<DataGridView>("dgvSection").Rows.Count);
            Assert.Equal("10", C<TextBox>("txtTotalQue").Text);
            Assert.Equal("20", C<TextBox>("txtTotalMark_Section").Text);
        }

        [Fact]
        public void Search_flags_a_tampered_exam_as_not_verified_and_filters_it()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            FillNew("Physics"); Run("btnSave_Click");
            TestDb.Exec(db, "UPDATE Exam_Master SET TotalMarks='99' WHERE ExamName='Physics'");
            Run("btnSearch_Click");
            Assert.Equal(2, C<DataGridView>("dgvExamMaster").Rows.Count);
            Assert.Equal("1", C<Label>("lblNotVerifiedExamCount").Text);
            Run("btnNotVerifiedExam_Click");
            var g = C<DataGridView>("dgvExamMaster");
            Assert.Equal(1, g.Rows.Count);
            Assert.Equal("Physics", g.Rows[0].Cells["Exam Name"].Value);
        }

        [Fact]
        public void Update_rewrites_sections_adds_a_series_and_delete_hides_the_exam()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            Click("UpdateExam");
            Assert.Equal("Update Existing Exam", C<Label>("lblTaskExam").Text);
            Assert.Equal(2, C<DataGridView>("dgvSection").Rows.Count);
            Assert.Equal("A, B", C<ExamMaster.CheckedComboBox>("cmbPaperSeries1").Text);
            Assert.Equal(10, C<DataGridView>("dgvOtherDetailsCapRollNoValue").Rows.Count);
            Assert.True(C<CheckBox>("chkMulti").Checked);
            C<ExamMaster.CheckedComboBox>("cmbPaperSeries1").SetItemChecked(2, true);
            C<TextBox>("txtExamName").Text = "Maths II";
            Run("btnSave_Click");
            Assert.True(Said("Exam updated successfully."));
            Assert.Equal(30, N("SELECT COUNT(*) FROM Generate_Exam"));
            Assert.Equal(0, N("SELECT COUNT(*) FROM Generate_Exam WHERE SectionId NOT IN (SELECT Sid FROM Section_Master)"));
            Assert.Equal("Verified", C<DataGridView>("dgvExamMaster").Rows[0].Cells["IsVerified"].Value);
            Assert.Equal("Maths II", TestDb.Scalar(db, "SELECT ExamName FROM Exam_Master"));
            // A section saved with "N.A." in its From cell is not updated, and the user is told. The save is
            // called as the row's Save click calls it: under Mono the click's combo cells shift the row's cells.
            Click("UpdateExam");
            C<DataGridView>("dgvSection").Rows[0].Cells[2].Value = "N.A.";
            seen.AddRange(Dialogs.Answer(() => TestDb.Call(f, "SaveUpdatedSection", 0)));
            Assert.Contains(seen, s => s.Contains("The section was not updated"));
            Click("RmvExam", answer: DialogResult.Yes);
            Assert.Equal(1, N("SELECT DeleteStatus FROM Exam_Master"));
            Assert.Equal(0, C<DataGridView>("dgvExamMaster").Rows.Count);
        }

        [Fact]
        public void Update_refuses_the_name_of_another_exam()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            FillNew("Physics"); Run("btnSave_Click");
            Click("UpdateExam", C<DataGridView>("dgvExamMaster").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Exam Name"].Value == "Physics").Index);
            C<TextBox>("txtExamName").Text = "Maths";
            Run("btnSave_Click");
            Assert.True(Said("Exam name already exists for the selected institute. Please choose a different exam name."));
            Assert.Equal(1, N("SELECT COUNT(*) FROM Exam_Master WHERE ExamName='Physics'"));
        }

        [Fact]
        public void Csv_export_writes_the_grid_and_import_adds_only_new_exams()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            file = Path.Combine(Path.GetDirectoryName(db), "out.csv");
            Run("btnExport_Click");
            string[] lines = File.ReadAllLines(file);
            Assert.StartsWith("\"Institute Name\",\"Exam Name\",\"Exam Date\"", lines[0]);
            Assert.StartsWith("\"Inst A\",\"Maths\"", lines[1]);

            string head = "Institute Name,Exam Name,Exam Date,No of Questions,Option Per Question,Total Marks,Answer In Words,Negative Marking,Multi-Attempt,"
                        + "Capture Roll Number,Subject code,Paper Type,OMR BarCode,Mobile Number,Other1,Other2,Other3,Other4";
            string flags = ",FALSE,TRUE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE";
            file = Path.Combine(Path.GetDirectoryName(db), "in.csv");
            File.WriteAllLines(file, new[] { head,
                "Inst A,Bio,01-02-2025,50,4,50,\"A,B,C,D\"" + flags,
                "inst a,maths,01-02-2025,10,4,20,\"A,B,C,D\"" + flags,
                "Inst Z,Chem,01-02-2025,10,4,20,\"A,B,C,D\"" + flags });
            Run("btnImport_Click");
            string summary = seen.Last(s => s.StartsWith("Import Summary"));
            Assert.Contains("Exam Imported : 1", summary);
            Assert.Contains("Duplicate Exams for the Same Institute: 1", summary);
            Assert.Contains("Not-Exist institutes : 1", summary);
            Assert.Equal(1, N("SELECT COUNT(*) FROM Exam_Master WHERE ExamName='Bio' AND MultiAttempt=1"));
            var bio = C<DataGridView>("dgvExamMaster").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Exam Name"].Value == "Bio");
            Assert.Equal("Verified", bio.Cells["IsVerified"].Value);
        }

        [Fact]
        public void Read_only_view_shows_the_exam_without_the_delete_column()
        {
            Open(); FillNew("Maths"); Run("btnSave_Click");
            int inst = Convert.ToInt32(TestDb.Scalar(db, "SELECT Inid FROM Institute_Master"));
            f = new ExamMaster(false, "Maths", inst, "Inst A", 10, 4);
            var g = C<DataGridView>("dgvExamMaster");
            Assert.Equal(1, g.Rows.Count);
            Assert.False(g.Columns["RmvExam"].Visible);
            Assert.False(C<Button>("btnCreateNew").Visible);
        }
    }
}
