using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class CandidateTests
    {
        static readonly string[] Headers = { "Institute Name", "Candidate Name", "Batch ID", "Roll No.", "Barcode No.", "Date of Birth", "Phone No.", "Mobile No.", "Alternative No.", "Address", "Country", "State", "City", "Email",
            "Registration No.", "Date of Registration", "Application No.", "Date of Application", "Cast", "Category", "Disability",
            "Date of SSC", "Date of HSC", "Date of Graduation", "Date of Post Graduation", "Qualification1", "Qualification2", "Qualification3", "Qualification4" };

        /// <summary>A fresh IOS.db (super-user session) with one institute and one country, state and city.</summary>
        internal static string Seed()
        {
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO Institute_Master (Inid, Name, OrganizationId, DeleteStatus) VALUES (1, 'Inst A', 1, 0)");
            TestDb.Exec(db, "INSERT INTO Country_Master (Cid, CName, DeleteStatus) VALUES (1, 'India', 0)");
            TestDb.Exec(db, "INSERT INTO State_Master (Sid, SName, Country_id, DeleteStatus) VALUES (1, 'Goa', 1, 0)");
            TestDb.Exec(db, "INSERT INTO City_Master (Cid, CName, StateId, CountryId, DeleteStatus) VALUES (1, 'Panaji', 1, 1, 0)");
            return db;
        }

        internal static void AddCand(string db, string roll, string name, string batch = "B1", string cast = "GEN", string cat = "OPEN", string reg = "", string app = "")
        {
            TestDb.Exec(db, "INSERT INTO Candidate_Master (InstituteId, FullName, BatchId, RollNo, RegistrationNo, ApplicationNo, [Cast], Category, PhoneNo, Email, CountryId, StateId, CityId, OrganizationId, DeleteStatus) " +
                $"VALUES (1, '{name}', '{batch}', '{roll}', '{reg}', '{app}', '{cast}', '{cat}', '9876543210', 'a@b.in', 1, 1, 1, 1, 0)");
        }

        static CandidateMaster NewForm()
        {
            var f = new CandidateMaster();
            f.CreateControl();
            return f;
        }

        static void Set(Form f, params string[] nameText)
        {
            for (int i = 0; i < nameText.Length; i += 2) TestDb.Field<Control>(f, nameText[i]).Text = nameText[i + 1];
        }

        static DataGridView Grid(Form f) => TestDb.Field<DataGridView>(f, "dgvCandidate");

        static void Click(Form f, string handler) => TestDb.Call(f, handler, null, EventArgs.Empty);

        static void ClickCell(Form f, string column, int row) =>
            TestDb.Call(f, "dgvCandidate_CellContentClick", null, new DataGridViewCellEventArgs(Grid(f).Columns[column].Index, row));

        static void FillNew(Form f, params string[] changes)
        {
            Click(f, "btnCreateNew_Click");
            Set(f, "cmbInstitute", "Inst A", "txtCandidatename", "Asha", "txtBatchid", "B1", "txtRollNo", "101", "txtPhoneNo", "9876543210",
                "txtEmail", "asha@x.in", "cmbCountry", "India", "cmbState", "Goa", "cmbCity", "Panaji");
            Set(f, changes);
        }

        static string Image(string db, string name)
        {
            string path = Path.Combine(Path.GetDirectoryName(db), name);
            using (var b = new Bitmap(40, 30)) { using (var g = Graphics.FromImage(b)) g.Clear(Color.Red); b.Save(path, System.Drawing.Imaging.ImageFormat.Png); }
            return path;
        }

        static string[] Row(string inst, string name, string roll, string phone = "9876543210", string email = "c@d.in") =>
            new[] { inst, name, "B1", roll, "", "01-01-2000", phone, "", "", "Addr", "India", "Goa", "Panaji", email, "REG" + roll, "02-02-2020", "APP" + roll, "03-03-2020",
                "GEN", "OPEN", "None", "01-04-2015", "01-04-2017", "01-04-2020", "", "BSc", "", "", "Q4" };

        static string Csv(string db, string[] headers, params string[][] rows)
        {
            string path = Path.Combine(Path.GetDirectoryName(db), "cand.csv");
            File.WriteAllLines(path, new[] { string.Join(",", headers) }.Concat(rows.Select(r => string.Join(",", r))));
            return path;
        }

        /// <summary>Runs the import worker's DoWork on this thread; returns its result (null when refused) and the boxes.</summary>
        static object[] DoWork(Form f, string csv, out List<string> boxes)
        {
            var args = new DoWorkEventArgs(csv);
            boxes = Dialogs.Answer(() => TestDb.Call(f, "backgroundWorker1_DoWork", null, args), DialogResult.Yes);
            return (object[])args.Result;
        }

        [Fact]
        public void Register_with_photo_and_sign_edit_and_refusals()
        {
            string db = Seed();
            var f = NewForm();
            FillNew(f);
            Dialogs.Text(() => Click(f, "btnBrowsePhoto_Click"), Image(db, "photo.png"));
            Dialogs.Text(() => Click(f, "btnBrowseSign_Click"), Image(db, "sign.png"));
            Assert.Contains("New candidate created.", Dialogs.Text(() => Click(f, "btnSaveNew_Click")));
            Assert.Equal(new FileInfo(Image(db, "photo.png")).Length, TestDb.Scalar(db, "SELECT length(Photo) FROM Candidate_Master WHERE RollNo = '101'"));
            Assert.NotNull(TestDb.Scalar(db, "SELECT Sign FROM Candidate_Master WHERE RollNo = '101'"));

            var refusals = new[] {
                new[] { "txtRollNo", "101", "A candidate with the same roll number and institute already exists." },
                new[] { "txtPhoneNo", "12ab", "Please enter a valid phone number." },
                new[] { "txtEmail", "bad@", "Please enter a valid email." },
                new[] { "txtCandidatename", " ", "Please enter the Candidate name." } };
            foreach (var r in refusals)
            {
                FillNew(f, "txtRollNo", "102", r[0], r[1]);
                Assert.Contains(r[2], Dialogs.Text(() => Click(f, "btnSaveNew_Click")));
            }
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Candidate_Master"));

            // Edit: the grid's Update button loads the row, Save updates it and keeps the photo.
            Click(f, "btnSearch_Click");
            ClickCell(f, "UpdateCndt", 0);
            Assert.Equal("Update Existing Candidate", TestDb.Field<Label>(f, "lblTaskCandidate").Text);
            Assert.Equal("Asha", TestDb.Field<TextBox>(f, "txtCandidatename").Text);
            Set(f, "txtCandidatename", "Asha Rao");
            Assert.Contains("Candidate update successfully.", Dialogs.Text(() => Click(f, "btnSaveNew_Click")));
            Assert.Equal("Asha Rao", TestDb.Scalar(db, "SELECT FullName FROM Candidate_Master WHERE RollNo = '101' AND Photo IS NOT NULL"));
        }

        [Fact]
        public void Search_filters_each_narrow_the_grid()
        {
            string db = Seed();
            AddCand(db, "201", "Meena", batch: "B1", cast: "GEN", cat: "OPEN", reg: "R-1", app: "A-1");
            AddCand(db, "202", "Kiran", batch: "B2", cast: "OBC", cat: "SC", reg: "R-2", app: "A-2");
            var f = NewForm();
            Click(f, "btnSearch_Click");
            Assert.Equal(2, Grid(f).Rows.Count);
            var filters = new[] { new[] { "cmbRollNo_S", "202" }, new[] { "cmbRegiNo_S", "R-2" }, new[] { "cmbAppNo_S", "A-2" }, new[] { "cmbCast_S", "OBC" },
                new[] { "cmbCategory_S", "SC" }, new[] { "cmbBatchid_S", "B2" }, new[] { "txtName_S", "Kir" } };
            foreach (var filter in filters)
            {
                Click(f, "btnClear_Click");
                Set(f, filter);
                Click(f, "btnSearch_Click");
                Assert.Equal("Kiran", Grid(f).Rows.Cast<DataGridViewRow>().Single().Cells["Candidate Name"].Value);
            }
        }

        [Fact]
        public void Delete_one_then_the_checked_rows_with_their_answers()
        {
            string db = Seed();
            AddCand(db, "301", "A"); AddCand(db, "302", "B"); AddCand(db, "303", "C");
            TestDb.Exec(db, "INSERT INTO OMR_Scanned_Answer (RollNo, InstId, OrganizationId, DeleteStatus) VALUES ('301', 1, 1, 0), ('302', 1, 1, 0)");
            var f = NewForm();
            Click(f, "btnSearch_Click");
            Assert.Contains("Candidate 301 has related data", Dialogs.Text(() => ClickCell(f, "RmvCndt", 0)));
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT DeleteStatus FROM Candidate_Master WHERE RollNo = '301'"));
            Assert.Equal(1L, TestDb.Scalar(db, "SELECT DeleteStatus FROM OMR_Scanned_Answer WHERE RollNo = '301'"));

            Assert.Equal(2, Grid(f).Rows.Count);
            foreach (DataGridViewRow row in Grid(f).Rows) row.Cells["checkBoxColumn"].Value = true;
            Assert.Contains("2 candidates deleted successfully.", Dialogs.Text(() => ClickCell(f, "RmvCndt", 0)));
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Candidate_Master WHERE DeleteStatus = 0"));
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM OMR_Scanned_Answer WHERE DeleteStatus = 0"));
            Assert.Equal(0, Grid(f).Rows.Count);
        }

        [Fact]
        public void Import_through_the_worker_then_export()
        {
            string db = Seed();
            var f = NewForm();
            var worker = TestDb.Field<BackgroundWorker>(f, "backgroundWorker1");
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string boxes = Dialogs.Text(() =>
            {
                Click(f, "btnImport_Click");
                Assert.True(TestDb.Shown(TestDb.Field<ProgressBar>(f, "progressBar1")));
                while (worker.IsBusy) { Application.DoEvents(); Thread.Sleep(10); }
                Application.DoEvents();
            }, Csv(db, Headers, Row("Inst A", "Uma", "401"), Row("Inst A", "Bad Mail", "402", email: "bad@")));
            Assert.Contains("1 candidates were imported successfully.", boxes);
            Assert.Contains("Bad Mail not imported because Email is not valid. (Line 2)", boxes);
            Assert.False(TestDb.Shown(TestDb.Field<ProgressBar>(f, "progressBar1")));
            Assert.Equal("Q4", TestDb.Scalar(db, "SELECT Qualification4 FROM Candidate_Master WHERE RollNo = '401'"));
            Assert.Equal(1, Grid(f).Rows.Count);

            string export = Path.Combine(Path.GetDirectoryName(db), "out.csv");
            Dialogs.Text(() => Click(f, "btnExport_Click"), export);
            string[] lines = File.ReadAllLines(export);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Institute Name,Candidate Name,Batch ID,Roll No.", lines[0]);
            Assert.DoesNotContain("CRC", lines[0]);
            Assert.StartsWith("Inst A,Uma,B1,401", lines[1]);
        }

        [Fact]
        public void Not_verified_rows_are_counted_and_filtered()
        {
            string db = Seed();
            var f = NewForm();
            DoWork(f, Csv(db, Headers, Row("Inst A", "Uma", "501"), Row("Inst A", "Veer", "502")), out _);
            Click(f, "btnSearch_Click");
            Assert.False(TestDb.Shown(TestDb.Field<Button>(f, "btnNotVerifiedCan")));
            TestDb.Exec(db, "UPDATE Candidate_Master SET FullName = 'Veera' WHERE RollNo = '502'");
            Click(f, "btnSearch_Click");
            Assert.Equal("1", TestDb.Field<Label>(f, "lblNotVerifiedCanCount").Text);
            Assert.True(TestDb.Shown(TestDb.Field<Button>(f, "btnNotVerifiedCan")));
            Click(f, "btnNotVerifiedCan_Click");
            Assert.Equal("Veera", Grid(f).Rows.Cast<DataGridViewRow>().Single().Cells["Candidate Name"].Value);
            Assert.Equal(Color.Red, Grid(f).Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void Import_header_is_refused_when_a_column_is_missing_extra_or_repeated()
        {
            string db = Seed();
            var f = NewForm();
            var bad = Headers.Where(h => h != "Email").Concat(new[] { "Notes", "Batch ID" }).ToArray();
            Assert.Null(DoWork(f, Csv(db, bad, Row("Inst A", "Uma", "601").Concat(new[] { "x" }).ToArray()), out var boxes));
            string msg = boxes.Single();
            Assert.Contains("Duplicate column names found: Batch ID", msg);
            Assert.Contains("missing from the CSV file:\nEmail", msg);
            Assert.Contains("extra columns are found in the CSV file and will be removed:\nNotes", msg);
            Assert.Equal(0L, TestDb.Scalar(db, "SELECT COUNT(*) FROM Candidate_Master"));
        }

        [Fact]
        public void Import_rows_are_checked_in_order_and_only_good_rows_inserted()
        {
            string db = Seed();
            AddCand(db, "700", "Old");
            var f = NewForm();
            var result = DoWork(f, Csv(db, Headers,
                Row("", "NoInst", "701"), Row("Inst A", "BadPhone", "702", phone: "12ab"), Row("Inst Z", "Unknown", "703"),
                Row("Inst A", "Dup", "700"), Row("Inst A", "Good", "704"), new[] { "Inst A", "Short" }), out _);
            var invalid = (List<string>)result[1];
            Assert.Equal(1, result[2]);
            Assert.Contains("NoInst not imported because Institute Name is required. (Line 1)", invalid[0]);
            Assert.Contains("BadPhone not imported because Phone Number is not valid. (Line 2)", invalid[1]);
            Assert.Contains("Unknown not imported because institute does not exist in the master. (Line 3)", invalid[2]);
            Assert.Contains("already exists. Candidate Name: Dup, Roll Number: 700 (Line 4)", invalid[3]);
            Assert.Contains("Short not imported because", invalid[4]);
            Assert.Equal("Good", TestDb.Scalar(db, "SELECT FullName FROM Candidate_Master WHERE RollNo = '704'"));
        }

        [Fact]
        public void Crc_of_imported_created_and_updated_rows_verifies()
        {
            Assert.Equal("cbf43926", CrcUtility.CalculateCRC("123456789"));
            string db = Seed();
            var f = NewForm();
            DoWork(f, Csv(db, Headers, Row("Inst A", "Uma", "801")), out _);
            FillNew(f, "txtRollNo", "802");
            Dialogs.Text(() => Click(f, "btnSaveNew_Click"));
            Click(f, "btnSearch_Click");
            ClickCell(f, "UpdateCndt", 0);
            Set(f, "txtAddress", "New street");
            Dialogs.Text(() => Click(f, "btnSaveNew_Click"));
            Assert.Equal(new[] { "Verified", "Verified" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["IsVerified"].Value));
            Assert.Equal("801", TestDb.Scalar(db, "SELECT RollNo FROM Candidate_Master WHERE Address1 = 'New street' AND UpdatedBy IS NOT NULL"));
        }
    }
}
