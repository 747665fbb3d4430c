using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class ReportsTests
    {
        string db;
        Form f;
        T C<T>(string name) => TestDb.Field<T>(f, name);
        List<string> Run(string handler) => Dialogs.Answer(() => TestDb.Call(f, handler, null, EventArgs.Empty));
        void Pick(string combo, object value) => C<ComboBox>(combo).SelectedValue = value;

        /// <summary>The rows the viewer shows: the report's data set, one grid per table.</summary>
        DataTable Shown(string viewer)
        {
            var v = C<CrystalReportViewer>(viewer);
            var grid = v.Controls.OfType<DataGridView>().SingleOrDefault();
            if (grid == null) throw new Exception("no grid; errors: " + TestDb.Scalar(db, "SELECT group_concat(EventName || ': ' || ErrorMessage, ' | ') FROM ErrorDetails"));
            return (DataTable)grid.DataSource;
        }
        string[] Col(DataTable t, string col) => t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[col])).ToArray();

        /// <summary>
        /// Institute 1 (org 1) with candidates R001..R005; exam 1 "Maths" (15-03-2024, sections Part A 1-2, Part B 3-4,
        /// 1 mark a question, 0.5 off a wrong one) scanned for all but R004; exam 2 "Science" (20-06-2024) for R001.
        /// </summary>
        void Seed()
        {
            db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO Institute_Master (Inid, Name, Phone, Email, OrganizationId, DeleteStatus) VALUES (1,'Alpha Institute','111','a@x',1,0),(2,'Beta Institute','222','b@x',1,0)");
            TestDb.Exec(db, @"INSERT INTO Candidate_Master (id, FullName, RollNo, RegistrationNo, ApplicationNo, BatchId, DateOfRegistration, InstituteId, OrganizationId, DeleteStatus)
                VALUES (1,'Asha','R001','REG1','APP1','B1','05-01-2024',1,1,0),(2,'Bala','R002','REG2','APP2','B1','06-01-2024',1,1,0),
                       (3,'Chitra','R003','REG3','APP3','B2','07-01-2024',1,1,0),(4,'Deepa','R004','REG4','APP4','B2','08-01-2024',1,1,0),
                       (5,'Esha','R005','REG5','APP5','B2','09-01-2024',1,1,0)");
            TestDb.Exec(db, @"INSERT INTO Exam_Master (Eid, ExamName, Exam_Date, NoQuestion, TotalMarks, Instructions, InstituteId, OrganizationId, DeleteStatus)
                VALUES (1,'Maths','15-03-2024',4,4,'Answer all',1,1,0),(2,'Science','20-06-2024',4,4,'',1,1,0)");
            TestDb.Exec(db, @"INSERT INTO Section_Master (Sid, SectionNo, Name, FromQuestion, ToQuestion, TotalQue, ExamId, InstituteId, OrganizationId, NegativeMarks, TotalMarksPerSection, DeleteStatus)
                VALUES (1,1,'Part A',1,2,2,1,1,1,'0.5','2',0),(2,2,'Part B',3,4,2,1,1,1,'0.5','2',0),(3,1,'All',1,4,4,2,1,1,'0.5','4',0)");
            for (int q = 1; q <= 4; q++)
            {
                TestDb.Exec(db, $"INSERT INTO Generate_Exam (QueNo, Marks, NegativeMarks, Answer, InstId, ExamId, SectionId, Booklate, QuestionId, OrganizationId, DeleteStatus) VALUES ({q},'1','0.5','{"ABCD"[q - 1]}',1,1,{(q < 3 ? 1 : 2)},'A',{10 + q},1,0),({q},'1','0.5','{"ABCD"[q - 1]}',1,2,3,'A',{20 + q},1,0)");
                string pict = q == 4 ? "{\\pict{\\*\\picprop}\\pngblip\\picw1\\pich1\\picwgoal15\\pichgoal15\r\n8950\r\n4e47}" : "";   // a picture in RTF's usual hex form
                TestDb.Exec(db, $"INSERT INTO QuestionBank (Qid, Question, Options, ExamId, InstId, OrganizationId, DeleteStatus) VALUES ({10 + q}, X'{Hex("Question " + q + pict)}', X'{Hex("Options " + q)}', 1, 1, 1, 0)");
            }
            Scan(1, "Maths", "R001", "ABC ", "A", "BC1");   // 3
            Scan(1, "Maths", "R002", "ADCD", "B", "BC2");   // 2.5
            Scan(1, "Maths", "R003", "ABDD", "A", "BC3");   // 2.5
            Scan(1, "Maths", "R005", "    ", "A", "BC5");   // 0
            Scan(2, "Science", "R001", "ABCD", "A", "BC4"); // 4
        }

        static string Hex(string text) => BitConverter.ToString(Encoding.Unicode.GetBytes(@"{\rtf1\ansi " + text + @"\par}")).Replace("-", "");

        /// <summary>A scanned sheet as the scanning job writes it (key ABCD, +1 right, 0.5 off a wrong answer).</summary>
        void Scan(int exam, string name, string roll, string answers, string booklet, string barcode)
        {
            var all = new List<string>(); var pos = new List<string>(); var neg = new List<string>();
            var right = new List<string>(); var wrong = new List<string>(); var na = new List<string>();
            for (int q = 1; q <= 4; q++)
            {
                char a = answers[q - 1], k = "ABCD"[q - 1];
                all.Add($"{q}[{a}]");
                pos.Add($"{q}[{(a == k ? 1 : 0)}]");
                neg.Add($"{q}[{(a != k && a != ' ' ? 0.5 : 0)}]");
                if (a == ' ') na.Add(q.ToString()); else if (a == k) right.Add($"{q}({a})"); else wrong.Add($"{q}({a})");
            }
            double total = right.Count - 0.5 * wrong.Count;
            TestDb.Exec(db, $@"INSERT INTO OMR_Scanned_Answer (ExamId, Exam, RollNo, Batch, Scan_Booklate, Scan_OMR_Sheet_Barcode, No_Of_Questions, All_Attempt_Answer, Positive_Marks,
                Negative_Marks, Answer_Key, Answer_Key_WithoutDigit, Not_Attempt_Questions, Multi_Attempt_Questions, Right_MA_Marks, Wrong_MA_MArks, Total_Attempt_Questions,
                Total_Not_Attempt_Questions, Total_Multi_Attempt_Questions, Not_Attempt_Question_Marks, Total_Right_Answers, Total_Wrong_Answers, Right_Answer_Array,
                Right_MultiAttempt_Answer_Array, Wrong_Answer_Array, Wrong_MultiAttempt_Answer_Array, Scanned_Total_Positive_Marks, Scanned_Total_Negative_Marks,
                Multi_Attempt_Question_Marks, Total_Marks, InstId, OrganizationId, DeleteStatus)
                VALUES ({exam}, '{name}', '{roll}', '', '{booklet}', '{barcode}', 4, '{{{string.Join(",", all)}}}', '{{{string.Join(",", pos)}}}', '{{{string.Join(",", neg)}}}',
                '1(A),2(B),3(C),4(D)', '{{1[A],2[B],3[C],4[D]}}', '{string.Join(",", na)}', '', '', '', {4 - na.Count}, {na.Count}, 0, '0', {right.Count}, {wrong.Count},
                '{string.Join(",", right)}', '', '{string.Join(",", wrong)}', '', '{right.Count}', '{0.5 * wrong.Count}', '0', '{total}', 1, 1, 0)");
        }

        T Open<T>() where T : Form, new()
        {
            var boxes = Dialogs.Answer(() => { f = TestDb.HoldLicenceExit(new T()); f.Show(); });
            Assert.Empty(boxes);
            return (T)f;
        }

        [Fact]
        public void CandidateReports_EachFilterShowsItsRows()
        {
            Seed();
            Open<CandidateReports>();
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Asha", "Bala", "Chitra", "Deepa", "Esha" }, Col(Shown("CandidateReportViewer"), "FullName"));
            var filters = new (string combo, object value, string name)[] { ("cmbCandidateName", 2L, "Bala"), ("cmbRollNo", "R003", "Chitra"), ("cmbRegNo", "REG4", "Deepa"), ("cmbAppNo", "APP5", "Esha") };
            foreach (var (combo, value, name) in filters)
            {
                Run("btnClear_Click");
                Pick(combo, value);
                Run("btnShowReport_Click");
                Assert.Equal(new[] { name }, Col(Shown("CandidateReportViewer"), "FullName"));
            }
            Run("btnClear_Click");
            C<DateTimePicker>("datepicRegDate1").Value = new DateTime(2024, 1, 6);
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Bala" }, Col(Shown("CandidateReportViewer"), "FullName"));
            Run("btnClear_Click");
            Pick("cmbBatchid", "B2");
            Pick("cmbRollNo", "R004");   // a roll number picked within the batch
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Deepa" }, Col(Shown("CandidateReportViewer"), "FullName"));
            Run("btnClear_Click");
            Pick("cmbBatchid", "B2");
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Chitra", "Deepa", "Esha" }, Col(Shown("CandidateReportViewer"), "FullName"));
            TestDb.Exec(db, "UPDATE Candidate_Master SET DeleteStatus = 1 WHERE BatchId = 'B2'");
            Assert.Contains("No data found for the selected Batch ID.", string.Join("|", Run("btnShowReport_Click")));
        }

        [Fact]
        public void ExamReports_EachTabShowsTheScannedResults()
        {
            Seed();
            Open<ExamReports>();
            Run("btnShowReport1_Click");
            Assert.Equal(new[] { "R001", "R001", "R002", "R003", "R005" }, Col(Shown("ExamWiseResultDetailsReportViewer"), "RollNo"));
            C<CheckBox>("chkonereport").Checked = true;
            Pick("cmbExam", 2L);
            Run("btnShowReport1_Click");
            Assert.IsType<ExamWiseResultDetailsReport1>(C<CrystalReportViewer>("ExamWiseResultDetailsReportViewer").ReportSource);
            Assert.Equal(new[] { "4" }, Col(Shown("ExamWiseResultDetailsReportViewer"), "Total_Marks"));
            Pick("cmbInstituteName2", 1L);
            Run("btnShowReport2_Click");
            Assert.Equal(new[] { "R001", "R001", "R002", "R003", "R005" }, Col(Shown("ExamWiseResultReportViewer"), "RollNo").OrderBy(r => r));
            Pick("cmbExam3", 1L);
            Run("btnShowReport3_Click");
            var sections = Shown("ExamWiseResultWithSectionReportViewer");
            Assert.Equal(new[] { "R001 Part A, Part B", "R002 Part A, Part B", "R003 Part A, Part B", "R005 Part A, Part B" }, sections.Rows.Cast<DataRow>().Select(r => r["RollNo"] + " " + r["Name1"]));
        }

        [Fact]
        public void ExamRanking_DenseRankPerExam()
        {
            Seed();
            Open<ExamReports>();
            Run("btnShowReport4_Click");
            var t = Shown("ExamWiseRankingReportViewer");
            var rank = t.Rows.Cast<DataRow>().ToDictionary(r => r["Exam"] + " " + r["RollNo"], r => Convert.ToInt32(r["Rank"]));
            Assert.Equal(new Dictionary<string, int> { ["Maths R001"] = 1, ["Maths R002"] = 2, ["Maths R003"] = 2, ["Maths R005"] = 3, ["Science R001"] = 1 }, rank);
        }

        [Fact]
        public void ExamDateRange_KeepsExamsInsideTheRange()
        {
            Seed();
            Open<ExamReports>();
            C<DateTimePicker>("dtpFromExam").Value = new DateTime(2024, 3, 1);
            C<DateTimePicker>("dtpToExam").Value = new DateTime(2024, 3, 31);
            Run("btnShowReport1_Click");
            Assert.Equal(new[] { "Maths" }, Col(Shown("ExamWiseResultDetailsReportViewer"), "Exam").Distinct());
            C<DateTimePicker>("dtpFromExam").Value = new DateTime(2024, 4, 1);
            Assert.Contains("To date cannot be less than from date", string.Join("|", Run("btnShowReport1_Click")));
            // On tab 2 a date range keeps the chosen exam's report.
            Pick("cmbExam2", 2L);
            foreach (var (picker, day) in new[] { ("dtpFromExam2", new DateTime(2024, 1, 1)), ("dtpToExam2", new DateTime(2024, 12, 31)) })
            {
                C<DateTimePicker>(picker).Checked = true;
                C<DateTimePicker>(picker).Value = day;
            }
            Run("btnShowReport2_Click");
            Assert.Equal(new[] { "Science" }, Col(Shown("ExamWiseResultReportViewer"), "Exam").Distinct());
        }

        [Fact]
        public void ResultReports_StudentFinalAndAbsent()
        {
            Seed();
            Open<ResultReports>();
            Run("btnShowReport1_Click");
            var perQuestion = Shown("IndivisualStudentWiseReportViewer").Rows.Cast<DataRow>().Where(r => (string)r["RollNo"] == "R002" && (string)r["Exam"] == "Maths")
                .Select(r => $"{r["QueNo"]}:{r["All_Attempt_Answer"]}/{r["Answer_Key_WithoutDigit"]} +{r["Positive_Marks"]} -{r["Negative_Marks"]}");
            Assert.Equal(new[] { "1:A/A +1 -0", "2:D/B +0 -0.5", "3:C/C +1 -0", "4:D/D +1 -0" }, perQuestion);
            // Section marks are the marks stored per question, whatever the exam's total.
            TestDb.Exec(db, "UPDATE Exam_Master SET TotalMarks = 8 WHERE Eid = 1");
            // A section taken out of the exam adds no row.
            TestDb.Exec(db, "INSERT INTO Section_Master (Sid, SectionNo, Name, FromQuestion, ToQuestion, TotalQue, ExamId, InstituteId, OrganizationId, NegativeMarks, TotalMarksPerSection, DeleteStatus) VALUES (4,3,'Old',1,4,4,1,1,1,'0.5','4',1)");
            Pick("cmbExam2", 1L);
            Run("btnShowReport2_Click");
            var final = Shown("FinalReportViewer").Rows.Cast<DataRow>().Where(r => (string)r["RollNo"] == "R002")
                .Select(r => $"{r["Name1"]}: {r["Total_Right_Answers"]}R {r["Total_Wrong_Answers"]}W {r["Total_Not_Attempt_Questions"]}N = {r["SectionTotalMarks"]}");
            Assert.Equal(new[] { "Part A: 1R 1W 0N = 0.5", "Part B: 2R 0W 0N = 2" }, final.OrderBy(x => x));
            Pick("cmbExam3", 2L);
            Run("btnShowReport3_Click");
            Assert.Equal(new[] { "R002", "R003", "R004", "R005" }, Col(Shown("AbsentStudentReportViewer"), "RollNo"));
        }

        [Fact]
        public void QuestionPaperReports_ShowsQuestionTextAndPicture()
        {
            Seed();
            Open<QuestionPaperReports>();
            Run("btnShowReport_Click");
            var t = Shown("QuePaperReportViewer");
            Assert.Equal(new[] { "Question 1", "Question 2", "Question 3" }, Col(t, "ExtractedQueText").Take(3).Select(x => x.Trim()));
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, t.Rows[3]["QuesImage"]);
            Assert.Equal(new[] { "1 Part A", "2 Part B" }, t.Rows.Cast<DataRow>().Select(r => r["SectionNo"] + " " + r["SectionName"]).Distinct());
            C<CheckBox>("chkTwoColRep").Checked = true;
            Run("btnShowReport_Click");
            Assert.IsType<QuestionPaper1>(C<CrystalReportViewer>("QuePaperReportViewer").ReportSource);
        }

        [Fact]
        public void InstituteReports_ShowsTheUsersInstitutes()
        {
            Seed();
            Open<InstituteReports>();
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Alpha Institute", "Beta Institute" }, Col(Shown("InstituteReportViewer"), "Name"));
            TestDb.Exec(db, "INSERT INTO UserMaster (id, InstituteId, Email, OrganizationId, DeleteStatus) VALUES (7, 2, 'u@x', 1, 0)");
            TestDb.Exec(db, "INSERT INTO RoleRight_Master (UserId, Form_Names, View_Right, Create_Right, Update_Right, Delete_Right, OrganizationId, DeleteStatus) VALUES (7, 'Reports - Institute', 1, 0, 0, 0, 1, 0)");
            Login.OrgId = 1; Login.userid = "u@x"; Login.USERID = 7;
            Open<InstituteReports>();
            Run("btnShowReport_Click");
            Assert.Equal(new[] { "Beta Institute" }, Col(Shown("InstituteReportViewer"), "Name"));
            TestDb.Exec(db, "UPDATE RoleRight_Master SET View_Right = 0 WHERE UserId = 7");
            Open<InstituteReports>();
            Assert.Equal(new[] { "Access Denied: You do not have permission to view reports in the Institute module." }, Run("btnShowReport_Click"));
        }
    }
}
