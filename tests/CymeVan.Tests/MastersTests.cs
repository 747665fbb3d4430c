using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    public class MastersTests
    {
        static readonly EventArgs E = EventArgs.Empty;

        static void Click(object form, string handler) => TestDb.Call(form, handler, null, E);
        static T C<T>(object form, string name) => TestDb.Field<T>(form, name);
        static void Pick(object form, string combo, object value) => C<ComboBox>(form, combo).SelectedValue = value;
        static void Set(object form, string box, string text) => C<TextBox>(form, box).Text = text;

        /// <summary>Clicks the named button column of the grid row whose column col holds value.</summary>
        static void GridClick(object form, string grid, string button, string col, string value)
        {
            var g = C<DataGridView>(form, grid);
            var row = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[col].Value.ToString() == value);
            TestDb.Call(form, grid + "_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns[button].Index, row.Index));
        }

        static object Q(string db, string sql) => TestDb.Scalar(db, sql);

        static List<string> GridValues(object form, string grid, string col) =>
            C<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value.ToString()).ToList();

        static string Tmp(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-" + name);

        static string Csv(string name, params string[] lines)
        {
            string p = Tmp(name);
            System.IO.File.WriteAllLines(p, lines);
            return p;
        }

        /// <summary>Organisation 1 with an institute and a country/state/city, as plain rows.</summary>
        static void Seed(string db)
        {
            TestDb.Exec(db, @"INSERT INTO Organization_Details (OrgName, DeleteStatus) VALUES ('Org One', 0);
                INSERT INTO Institute_Master (Name, OrganizationId, CountryId, StateId, CityId, DeleteStatus) VALUES ('Inst One', 1, 1, 1, 1, 0);
                INSERT INTO Country_Master (CName, OrganizationId, DeleteStatus) VALUES ('India', 1, 0);
                INSERT INTO State_Master (SName, Country_id, OrganizationId, DeleteStatus) VALUES ('Goa', 1, 1, 0);
                INSERT INTO City_Master (CName, StateId, CountryId, OrganizationId, DeleteStatus) VALUES ('Panaji', 1, 1, 1, 0);");
        }

        /// <summary>Fills the user panel the way the New button leaves it and presses Save.</summary>
        static void SaveUser(UserMaster f, string name, string email, string pw = "pw1")
        {
            Click(f, "btnCreateNew_Click");
            Pick(f, "cmbInstitute1", 1L);
            Set(f, "txtUserName", name); Set(f, "txtUEmail", email);
            Set(f, "txtUPassword", pw); Set(f, "txtUConfrimPW", pw); Set(f, "txtUMobNo", "9876543210");
            Pick(f, "cmbUCountry", 1L); Pick(f, "cmbUState", 1L); Pick(f, "cmbUCity", 1L);
            Click(f, "btnSaveUser_Click");
        }

        [Fact]
        public void User_AddEditDelete_RefusesDuplicateAndEmptyFields()
        {
            string db = TestDb.Fresh();
            Seed(db);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new UserMaster())
            {
                TestDb.Call(f, "FillInstitute");
                SaveUser(f, "Asha", "asha@one.in");
                Assert.Equal("New User created.", d.Texts[0]);
                Assert.Equal(18L, Q(db, "SELECT COUNT(*) FROM RoleRight_Master WHERE UserId = 2 AND View_Right + Create_Right + Update_Right + Delete_Right = 0"));
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM RoleRight_Master WHERE UserId = 2 AND Form_Names = 'Master Entry - User'"));

                SaveUser(f, "Asha Two", "asha@one.in");
                Assert.StartsWith("Email address already exists", d.Last);
                SaveUser(f, "", "x@one.in");
                Assert.Equal("Please enter the name.", d.Last);
                SaveUser(f, "Nopw", "nopw@one.in", "");
                Assert.Equal("Please enter the password.", d.Last);
                Assert.Equal(2L, Q(db, "SELECT COUNT(*) FROM UserMaster"));

                GridClick(f, "dgvUsers", "UpdateUser", "Email", "asha@one.in");
                Assert.Equal("India", C<ComboBox>(f, "cmbUCountry").Text);
                Set(f, "txtUserName", "Asha K");
                Click(f, "btnSaveUser_Click");
                Assert.Equal("User update successfully.", d.Last);
                Assert.Equal("Asha K", Q(db, "SELECT Name FROM UserMaster WHERE id = 2"));
                var row = C<DataGridView>(f, "dgvUsers").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Email"].Value.ToString() == "asha@one.in");
                Assert.Equal("Verified", row.Cells["IsVerified"].Value);

                GridClick(f, "dgvUsers", "RmvUser", "Email", "asha@one.in");
                Assert.Equal(1L, Q(db, "SELECT DeleteStatus FROM UserMaster WHERE id = 2"));
            }
        }

        [Fact]
        public void User_SearchImportExport()
        {
            string db = TestDb.Fresh();
            Seed(db);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new UserMaster())
            {
                TestDb.Call(f, "FillInstitute");
                d.File = Csv("users.csv", "Institute Name,User Name,Email,Password,Mobile No,Address,Country Name,State Name,City Name",
                    "Inst One,Ravi,ravi@one.in,pw,999,\"Lane 1, Panaji\",India,Goa,Panaji",
                    "Inst One,Nopass,np@one.in,,999,x,India,Goa,Panaji",
                    "Inst One,Lost,lost@one.in,pw,999,x,India,Goa,Nowhere");
                Click(f, "btnImport_Click");
                Assert.Contains("Users Imported: 1", d.Last);
                Assert.Contains("Invalid Entries (null or empty): 1", d.Last);
                Assert.Contains("Lost = City(Nowhere)", d.Last);
                Assert.Equal(18L, Q(db, "SELECT COUNT(*) FROM RoleRight_Master WHERE UserId = (SELECT id FROM UserMaster WHERE Email = 'ravi@one.in')"));

                SaveUser(f, "Asha", "asha@one.in");
                Set(f, "txtUserName_S", "rav");
                Click(f, "btnSearch_Click");
                Assert.Equal(new[] { "ravi@one.in" }, GridValues(f, "dgvUsers", "Email"));

                d.File = Tmp("out.csv");
                Click(f, "btnExport_Click");
                var lines = System.IO.File.ReadAllLines(d.File);
                Assert.Equal("Institute Name,User Name,Email,Password,Mobile No,Address,Country Name,State Name,City Name", lines[0]);
                Assert.Equal("Inst One,Ravi,ravi@one.in,,999,\"Lane 1, Panaji\",India,Goa,Panaji", lines[1]);
            }
        }

        static void SeedRoles(string db) => TestDb.Exec(db, @"INSERT INTO Inst_Department_Master (DPName, InstId, OrganizationId, DeleteStatus) VALUES ('Exams', 1, 1, 0);
            INSERT INTO Inst_Designation_Master (DName, InstId, DeptId, OrganizationId, DeleteStatus) VALUES ('Clerk', 1, 1, 1, 0);
            INSERT INTO Inst_Role_Master (RName, InstId, DeptId, DesgId, OrganizationId, DeleteStatus) VALUES ('Operator', 1, 1, 1, 1, 0);");

        [Fact]
        public void RoleRights_SetSearchExportImport_GateTheRibbon()
        {
            string db = TestDb.Fresh();
            Seed(db); SeedRoles(db);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new UserMaster())
            {
                TestDb.Call(f, "FillInstitute");
                SaveUser(f, "Asha", "asha@one.in");
                C<TabControl>(f, "tabcUser").SelectedTab = C<TabPage>(f, "Role");
                Click(f, "btnCreateRole_Click");
                Pick(f, "cmbUser", 2L);
                Pick(f, "cmbInstitute", 1L); Pick(f, "cmbDepartment", 1L); Pick(f, "cmbDesig", 1L); Pick(f, "cmbRole", 1L);
                var grid = C<DataGridView>(f, "dgvShowRoleRightsForm");
                Assert.Equal(18, grid.Rows.Count);
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Cells[0].Value.ToString() == "Master Entry - Demography")
                        for (int i = 1; i <= 4; i++) r.Cells[i].Value = true;
                // A ticked right turns green.
                TestDb.Call(f, "dgvShowRoleRightsForm_CellContentClick", grid, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(System.Drawing.Color.LightGreen, grid.Rows[0].Cells[1].Style.BackColor);
                Click(f, "btnSaveRoleRights_Click");
                Assert.Equal("New RoleRight created.", d.Last);
                Assert.Equal(4L, Q(db, "SELECT View_Right + Create_Right + Update_Right + Delete_Right FROM RoleRight_Master WHERE UserId = 2 AND Form_Names = 'Master Entry - Demography'"));
                Assert.Equal(18L, Q(db, "SELECT COUNT(*) FROM RoleRight_Master WHERE UserId = 2 AND RoleId = 1"));
                Assert.Equal(new[] { "asha@one.in" }, GridValues(f, "dgvRoleRight", "User Email"));
                Assert.Equal("Verified", C<DataGridView>(f, "dgvRoleRight").Rows[0].Cells["IsVerified"].Value);

                Pick(f, "cmbUser_S", 2L);
                Click(f, "btnSearchRoleRight_Click");
                Assert.Single(GridValues(f, "dgvRoleRight", "User Email"));

                d.File = Tmp("rights.csv");
                Click(f, "btnExport1_Click");
                var lines = System.IO.File.ReadAllLines(d.File);
                Assert.Equal(new[] { "User Email,Institute,Department,Designation,Role,Administrator", "asha@one.in,Inst One,Exams,Clerk,Operator,FALSE" }, lines);
                SaveUser(f, "Bala", "bala@one.in");
                d.File = Csv("rights.csv", lines[0], lines[1], "bala@one.in,Inst One,Exams,Clerk,Operator,TRUE");
                Click(f, "btnImport1_Click");
                Assert.Contains("RoleRight for UserEmail asha@one.in already exists. Skipping this record.", d.Texts);
                Assert.Equal(18L, Q(db, "SELECT SUM(Administrator * View_Right * Delete_Right) FROM RoleRight_Master WHERE UserId = 3 AND RoleId = 1"));
            }

            Login.userid = "asha@one.in"; Login.OrgId = 1; Login.USERID = 2; Login.isAdmin = false;
            using (var d = new Dialogs(DialogResult.Yes))
            using (var main = TestDb.HoldLicenceExit(new MainForm()))
            {
                TestDb.Call(main, "MainForm_Load", null, E);
                Assert.True(C<RibbonPanel>(main, "panelConStCt").Visible);
                Assert.False(C<RibbonPanel>(main, "panelInstMas").Visible);
                Assert.True(C<RibbonTab>(main, "TabMasEnt").Visible);
                Assert.False(C<RibbonTab>(main, "TabExam").Visible);
            }
        }

        [Fact]
        public void Demography_CountryStateCity_AddEditDeleteSearchImportExport()
        {
            string db = TestDb.Fresh();
            Seed(db);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new Contry_State_City())
            {
                TestDb.Call(f, "FillOrganization");
                Click(f, "btnCreateNewCountry_Click");
                Pick(f, "cmbOraganization", 1L); Set(f, "txtCntNew", "Nepal");
                Click(f, "btnSaveCountry_Click");
                Click(f, "btnCreateNewCountry_Click");
                Pick(f, "cmbOraganization", 1L); Set(f, "txtCntNew", "nepal");
                Click(f, "btnSaveCountry_Click");
                Assert.Equal("Country already exists.", d.Last);
                Click(f, "btnViewCountry_Click");
                GridClick(f, "dgvCountry", "UpdateCountry", "Country Name", "Nepal");
                Set(f, "txtCntNew", "Nepal Rep");
                Click(f, "btnSaveCountry_Click");
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM Country_Master WHERE CName = 'Nepal Rep' AND OrganizationId = 1"));

                Click(f, "btnCreateNewST_Click");
                Pick(f, "cmbCountry_StateNew", 2L); Set(f, "txtStateNew", "Bagmati");
                Click(f, "btnStateSave_Click");
                Click(f, "btnCreateNewCT_Click");
                Pick(f, "cmbCountryNewCT", 2L); Pick(f, "cmbStateNewCT", 2L); Set(f, "txtCityNew", "Kathmandu");
                Click(f, "btnSaveCT_Click");
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM City_Master WHERE CName = 'Kathmandu' AND StateId = 2 AND CountryId = 2"));
                GridClick(f, "dgvState", "UpdateState", "State Name", "Bagmati");
                Set(f, "txtStateNew", "Bagmati Pr");
                Click(f, "btnStateSave_Click");
                GridClick(f, "dgvCity", "UpdateCity", "City Name", "Kathmandu");
                Set(f, "txtCityNew", "Ktm");
                Click(f, "btnSaveCT_Click");
                Assert.Equal("Bagmati Pr/Ktm", Q(db, "SELECT S.SName || '/' || C.CName FROM City_Master C JOIN State_Master S ON S.Sid = C.StateId WHERE C.Cid = 2"));

                Pick(f, "cmbCountryCT", 2L);
                Click(f, "btnViewCT_Click");
                Assert.Equal(new[] { "Ktm" }, GridValues(f, "dgvCity", "City Name"));
                Set(f, "txtState", "Bag");
                Click(f, "btnViewSt_Click");
                Assert.Equal(new[] { "Bagmati Pr" }, GridValues(f, "dgvState", "State Name"));
                Set(f, "txtCountry", "Nep");
                Click(f, "btnViewCountry_Click");
                Assert.Equal(new[] { "Nepal Rep" }, GridValues(f, "dgvCountry", "Country Name"));

                foreach (var x in new[] { ("btnExpCountry_Click", "Country Name", "Nepal Rep"), ("btnExpState_Click", "Country Name,State Name", "Nepal Rep,Bagmati Pr"), ("btnExpCity_Click", "Country Name,State Name,City Name", "Nepal Rep,Bagmati Pr,Ktm") })
                {
                    d.File = Tmp("demo.csv");
                    Click(f, x.Item1);
                    Assert.Equal(new[] { x.Item2, x.Item3 }, System.IO.File.ReadAllLines(d.File));
                }

                d.File = Csv("c.csv", "Country Name", "Bhutan", "India");
                Click(f, "btnImpCountry_Click");
                d.File = Csv("s.csv", "Country Name,State Name", "Bhutan,Thimphu");
                Click(f, "btnImpState_Click");
                d.File = Csv("t.csv", "Country Name,State Name,City Name", "Bhutan,Thimphu,Thimphu City", "Bhutan,Nowhere,X");
                Click(f, "btnImpCity_Click");
                Assert.Equal("Thimphu City", Q(db, "SELECT C.CName FROM City_Master C JOIN State_Master S ON S.Sid = C.StateId JOIN Country_Master K ON K.Cid = S.Country_id WHERE K.CName = 'Bhutan'"));
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM Country_Master WHERE CName = 'India'"));
                Assert.Contains(d.Texts, t => t.Contains("Line 3: India") || t.Contains("Non-Existing State Entries: 1"));

                Set(f, "txtCountry", "Nep");
                Click(f, "btnViewCountry_Click");
                GridClick(f, "dgvCountry", "RmvCountry", "Country Name", "Nepal Rep");
                Assert.Equal("1/1/1", Q(db, "SELECT K.DeleteStatus || '/' || S.DeleteStatus || '/' || C.DeleteStatus FROM Country_Master K JOIN State_Master S ON S.Country_id = K.Cid JOIN City_Master C ON C.StateId = S.Sid WHERE K.Cid = 2"));

                d.File = Csv("s2.csv", "State Name,Country Name", "Paro,Bhutan");   // headers in the other order
                Click(f, "btnImpState_Click");
                Assert.Equal("Bhutan", Q(db, "SELECT K.CName FROM State_Master S JOIN Country_Master K ON K.Cid = S.Country_id WHERE S.SName = 'Paro'"));
            }
        }

        [Fact]
        public void Institute_WithLogo_AddEditDeleteSearchImportExport()
        {
            string db = TestDb.Fresh();
            Seed(db);
            string png = Tmp("logo.png");
            using (var bmp = new System.Drawing.Bitmap(4, 4)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new InstituteMaster())
            {
                TestDb.Call(f, "FillOrganization");
                Click(f, "btnCreateNewInstitute_Click");
                Pick(f, "cmbOraganization", 1L);
                Set(f, "txtInstituteNameNew", "Inst Two"); Set(f, "txtPhoneNew", "0832111"); Set(f, "txtEmail", "two@inst.in");
                Pick(f, "cmbCountry", 1L); Pick(f, "cmbState", 1L); Pick(f, "cmbCity", 1L);
                d.File = png;
                Click(f, "btnBrowse_Click");
                Click(f, "btnSaveInst_Click");
                Assert.True(((byte[])Q(db, "SELECT Logo FROM Institute_Master WHERE Name = 'Inst Two'")).Length > 0);

                Set(f, "txtInstituteName", "Two");
                Click(f, "btnViewInstitue_Click");
                Assert.Equal(new[] { "Inst Two" }, GridValues(f, "dgvInstitute", "Institute Name"));
                GridClick(f, "dgvInstitute", "UpdateInstitute", "Institute Name", "Inst Two");
                Assert.NotNull(C<PictureBox>(f, "pbLogo").Image);
                Set(f, "txtPhoneNew", "0832999");
                Click(f, "btnSaveInst_Click");
                Assert.Equal("0832999", Q(db, "SELECT Phone FROM Institute_Master WHERE Name = 'Inst Two'"));

                d.File = Tmp("inst.csv");
                Click(f, "btnExpInst_Click");
                var lines = System.IO.File.ReadAllLines(d.File);
                d.File = Csv("inst.csv", lines[0], lines[1].Replace("Inst Two", "Inst Three"));
                Click(f, "btnImpInst_Click");
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM Institute_Master WHERE Name = 'Inst Three' AND OrganizationId = 1"));

                GridClick(f, "dgvInstitute", "RmvInstitute", "Institute Name", "Inst Two");
                Assert.Equal(1L, Q(db, "SELECT DeleteStatus FROM Institute_Master WHERE Name = 'Inst Two'"));
            }
        }

        /// <summary>An ordinary user of organisation 1 with all four rights on the named screens.</summary>
        static string OrdinaryUser(params string[] screens)
        {
            string db = TestDb.Fresh(1, "asha@one.in", 2);
            Seed(db);
            TestDb.Exec(db, "INSERT INTO UserMaster (InstituteId, Name, Email, Password, OrganizationId, CountryId, StateId, CityId, DeleteStatus) VALUES (1, 'Asha', 'asha@one.in', 'pw', 1, 1, 1, 1, 0)");
            foreach (var s in screens)
                TestDb.Exec(db, $"INSERT INTO RoleRight_Master (UserId, RoleId, DesignationId, DepartmentId, InstituteId, OrganizationId, Form_Names, View_Right, Create_Right, Update_Right, Delete_Right, Administrator, DeleteStatus) VALUES (2, 0, 0, 0, 1, 1, '{s}', 1, 1, 1, 1, 0, 0)");
            return db;
        }

        [Fact]
        public void DepartmentDesignationRole_AddEditDeleteViewDrillDownImportExport()
        {
            string db = OrdinaryUser("Master Entry - Institute");
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new InstituteMaster())
            {
                Click(f, "btnCreateNewDepartment_Click");
                Set(f, "txtNewDept", "Exams");
                Click(f, "btnSaveDepartment_Click");
                Click(f, "btnCreateNewDesignation_Click");
                Pick(f, "cmbDeptDesgNew", 1L); Set(f, "txtDesgNew", "Clerk");
                Click(f, "btnSaveDesignation_Click");
                Click(f, "btnCreateNewRole_Click");
                Pick(f, "cmbDeptRoleNew", 1L); Pick(f, "cmbDesigRoleNew", 1L); Set(f, "txtRoleNew", "Operator");
                Click(f, "btnSaveRole_Click");
                Assert.Equal("Inst One/Exams/Clerk", Q(db, "SELECT I.Name || '/' || P.DPName || '/' || D.DName FROM Inst_Role_Master R JOIN Institute_Master I ON I.Inid = R.InstId JOIN Inst_Department_Master P ON P.DPid = R.DeptId JOIN Inst_Designation_Master D ON D.Did = R.DesgId WHERE R.RName = 'Operator' AND R.OrganizationId = 1"));

                d.File = Csv("dep.csv", "Institute Name,Department Name", "Inst One,Results");
                Click(f, "btnImpDep_Click");
                d.File = Csv("desg.csv", "Institute Name,Department Name,Designation Name", "Inst One,Results,Checker");
                Click(f, "btnImpDesg_Click");
                d.File = Csv("role.csv", "Institute Name,Department Name,Designation Name,Role Name", "Inst One,Results,Checker,Verifier");
                Click(f, "btnImpRole_Click");
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM Inst_Role_Master R JOIN Inst_Designation_Master D ON D.Did = R.DesgId WHERE R.RName = 'Verifier' AND D.DName = 'Checker'"));

                foreach (var v in new[] { "btnViewDepartment_Click", "btnViewDesignation_Click", "btnViewRole_Click" }) Click(f, v);
                Assert.Equal(new[] { "Exams", "Results" }, GridValues(f, "dgvDepartment", "Department Name").OrderBy(x => x));
                var dep = C<DataGridView>(f, "dgvDepartment");
                int results = dep.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Department Name"].Value.ToString() == "Results").Index;
                TestDb.Call(f, "dgvDepartment_CellClick", dep, new DataGridViewCellEventArgs(0, results));
                Assert.Equal(new[] { "Checker" }, GridValues(f, "dgvDesignation", "Designation Name"));
                TestDb.Call(f, "dgvDesignation_CellClick", null, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(new[] { "Verifier" }, GridValues(f, "dgvRole", "Role Name"));

                Click(f, "btnViewRole_Click");
                GridClick(f, "dgvRole", "UpdateRole", "Role Name", "Operator");
                Set(f, "txtRoleNew", "Operator II");
                Click(f, "btnSaveRole_Click");
                Click(f, "btnViewDesignation_Click");
                GridClick(f, "dgvDesignation", "UpdateDesg", "Designation Name", "Clerk");
                Set(f, "txtDesgNew", "Head Clerk");
                Click(f, "btnSaveDesignation_Click");
                GridClick(f, "dgvDepartment", "UpdateDept", "Department Name", "Exams");
                Set(f, "txtNewDept", "Exam Cell");
                Click(f, "btnSaveDepartment_Click");
                Assert.Equal(3L, Q(db, "SELECT (SELECT COUNT(*) FROM Inst_Role_Master WHERE RName = 'Operator II') + (SELECT COUNT(*) FROM Inst_Designation_Master WHERE DName = 'Head Clerk') + (SELECT COUNT(*) FROM Inst_Department_Master WHERE DPName = 'Exam Cell')"));

                foreach (var x in new[] { ("btnExpDep_Click", "Exam Cell"), ("btnExpDesg_Click", "Head Clerk"), ("btnExpRole_Click", "Operator II") })
                {
                    d.File = Tmp("x.csv");
                    Click(f, x.Item1);
                    Assert.Contains(System.IO.File.ReadAllLines(d.File), l => l.Contains(x.Item2));
                }

                Click(f, "btnViewRole_Click");
                GridClick(f, "dgvRole", "RmvRole", "Role Name", "Operator II");
                Click(f, "btnViewDesignation_Click");
                GridClick(f, "dgvDesignation", "RmvDesg", "Designation Name", "Head Clerk");
                Click(f, "btnViewDepartment_Click");
                GridClick(f, "dgvDepartment", "RmvDept", "Department Name", "Exam Cell");
                Assert.Equal(3L, Q(db, "SELECT (SELECT DeleteStatus FROM Inst_Role_Master WHERE Rid = 1) + (SELECT DeleteStatus FROM Inst_Designation_Master WHERE Did = 1) + (SELECT DeleteStatus FROM Inst_Department_Master WHERE DPid = 1)"));

                d.File = Csv("dep2.csv", "Institute Name,Department Name", "", "Inst One,Archive");   // a blank line is passed over
                Click(f, "btnImpDep_Click");
                Assert.Equal(1L, Q(db, "SELECT COUNT(*) FROM Inst_Department_Master WHERE DPName = 'Archive'"));
            }
        }

        /// <summary>
        /// Rows written by an import carry their CRC; a row changed behind the program's back shows
        /// as "Not Verified", is counted, and the filter button leaves only such rows (institute
        /// rows without a CRC, like the seeded one, count as not verified too).
        /// </summary>
        [Theory]
        [InlineData("UserMaster", "btnImport_Click", "LoadUserData", "dgvUsers", "btnNotVerifiedUser_Click", "lblNotVerifiedUserCount", "Email", "b@one.in",
            "Institute Name,User Name,Email,Password,Mobile No,Address,Country Name,State Name,City Name|Inst One,A,a@one.in,pw,1,x,India,Goa,Panaji|Inst One,B,b@one.in,pw,1,x,India,Goa,Panaji",
            "UPDATE UserMaster SET Password = 'changed' WHERE Email = 'b@one.in'")]
        [InlineData("Contry_State_City", "btnImpCountry_Click", "GetCountries", "dgvCountry", "btnNotVerified_Click", "lblNotVerifiedCountryCount", "Country Name", "Bhutan",
            "Country Name|Nepal|Bhutan", "UPDATE Country_Master SET OrganizationId = 9 WHERE CName = 'Bhutan'")]
        [InlineData("InstituteMaster", "btnImpDep_Click", "GetDepartment", "dgvDepartment", "btnNotVerifiedDept_Click", "lblNotVerifiedDeptCount", "Department Name", "Results",
            "Institute Name,Department Name|Inst One,Exams|Inst One,Results", "UPDATE Inst_Department_Master SET DPName = 'Results' WHERE DPName = 'results'; UPDATE Inst_Department_Master SET CreatedBy = 'someone' WHERE DPName = 'Results'")]
        [InlineData("InstituteMaster", "btnImpInst_Click", "GetInstitute", "dgvInstitute", "btnNotVerifiedInst_Click", "lblNotVerifiedInstCount", "Institute Name", "Inst B",
            "Organization Name,Institute Name,Address,Country,State,City,Pincode,Phone,Mobile,Alternative No.,Email,Website|Org One,Inst A,x,India,Goa,Panaji,1,2,3,4,a@i.in,w|Org One,Inst B,x,India,Goa,Panaji,1,2,3,4,b@i.in,w",
            "UPDATE Institute_Master SET Phone = '5' WHERE Name = 'Inst B'")]
        public void Crc_RowChangedOutsideTheProgram_IsNotVerifiedAndFiltered(string form, string import, string load, string grid, string filter, string count, string col, string changed, string csv, string tamper)
        {
            string db = TestDb.Fresh();
            Seed(db);
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = (Form)Activator.CreateInstance(typeof(UserMaster).Assembly.GetType("CymeVan." + form)))
            {
                if (form != "UserMaster") TestDb.Call(f, "FillOrganization");
                d.File = Csv("crc.csv", csv.Split('|'));
                Click(f, import);
                TestDb.Call(f, load);
                Assert.Equal("Verified", C<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>().Single(r => r.Cells[col].Value.ToString() == changed).Cells["IsVerified"].Value);
                int before = int.Parse(C<Label>(f, count).Text);
                TestDb.Exec(db, tamper);
                TestDb.Call(f, load);
                Assert.Equal((before + 1).ToString(), C<Label>(f, count).Text);
                Click(f, filter);
                Assert.Contains(changed, GridValues(f, grid, col));
                Assert.Equal(before + 1, GridValues(f, grid, "IsVerified").Count(v => v == "Not Verified"));
                Assert.Equal(before + 1, C<DataGridView>(f, grid).Rows.Count);
            }
        }

        [Fact]
        public void Duplicates_AreRefused()
        {
            string db = TestDb.Fresh();
            Seed(db);
            using (var d = new Dialogs(DialogResult.Yes))
            {
                using (var f = new UserMaster())
                {
                    TestDb.Call(f, "FillInstitute");
                    SaveUser(f, "Asha", "asha@one.in");
                    SaveUser(f, "Bala", "bala@one.in");
                    GridClick(f, "dgvUsers", "UpdateUser", "Email", "bala@one.in");
                    Set(f, "txtUEmail", "asha@one.in");
                    Click(f, "btnSaveUser_Click");
                    Assert.Equal("Email address already exists. Please choose a different email.", d.Last);
                }
                using (var f = new Contry_State_City())
                {
                    Click(f, "btnCreateNewST_Click");
                    Pick(f, "cmbCountry_StateNew", 1L); Set(f, "txtStateNew", "Goa");
                    Click(f, "btnStateSave_Click");
                    Assert.Equal("The state already exists in the selected country.", d.Last);
                }
                using (var f = new InstituteMaster())
                {
                    TestDb.Call(f, "FillOrganization");
                    Click(f, "btnCreateNewInstitute_Click");
                    Pick(f, "cmbOraganization", 1L);
                    Set(f, "txtInstituteNameNew", "Inst One"); Set(f, "txtPhoneNew", "1"); Set(f, "txtEmail", "one@inst.in");
                    Pick(f, "cmbCountry", 1L); Pick(f, "cmbState", 1L); Pick(f, "cmbCity", 1L);
                    Click(f, "btnSaveInst_Click");
                    Assert.Equal("Institute already exists for this organization.", d.Last);
                }
                Assert.Equal("bala@one.in/1/1", Q(db, "SELECT (SELECT Email FROM UserMaster WHERE id = 3) || '/' || (SELECT COUNT(*) FROM State_Master) || '/' || (SELECT COUNT(*) FROM Institute_Master)"));
            }
        }

        [Fact]
        public void Rights_GateEachJob_AndScopeAnOrdinaryUser()
        {
            string db = OrdinaryUser("Master Entry - User");
            TestDb.Exec(db, @"INSERT INTO RoleRight_Master (UserId, RoleId, DesignationId, DepartmentId, InstituteId, OrganizationId, Form_Names, View_Right, Create_Right, Update_Right, Delete_Right, DeleteStatus) VALUES (2, 0, 0, 0, 1, 1, 'Master Entry - Demography', 1, 0, 0, 0, 0);
                INSERT INTO Institute_Master (Name, OrganizationId, DeleteStatus) VALUES ('Inst Other', 1, 0);
                INSERT INTO UserMaster (InstituteId, Name, Email, Password, OrganizationId, CountryId, StateId, CityId, DeleteStatus) VALUES (2, 'Other', 'other@one.in', 'pw', 1, 1, 1, 1, 0);");
            using (var d = new Dialogs(DialogResult.Yes))
            {
                using (var f = new Contry_State_City())
                {
                    TestDb.Call(f, "GetCountries");
                    Assert.Equal(new[] { "India" }, GridValues(f, "dgvCountry", "Country Name"));
                    Click(f, "btnCreateNewCountry_Click");
                    Assert.Equal("You do not have permission to create new entries in the Demography module.", d.Last);
                    Click(f, "btnImpCountry_Click");
                    Assert.Equal("You do not have permission to import data from the Demography module.", d.Last);
                }
                using (var f = new InstituteMaster())
                {
                    TestDb.Call(f, "GetInstitute");
                    Assert.Equal("You do not have permission to view data in the Institute module.", d.Last);
                }
                using (var f = new UserMaster())
                {
                    TestDb.Call(f, "FillInstitute");
                    TestDb.Call(f, "LoadUserData");
                    Assert.Equal(new[] { "asha@one.in" }, GridValues(f, "dgvUsers", "Email"));
                    Click(f, "btnCreateNew_Click");
                    Assert.Equal("Inst One", C<Label>(f, "lblinstitute1").Text);
                }
            }
        }

        [Fact]
        public void ClearButtons_EmptyTheGridAndHideItsPanel()
        {
            string db = TestDb.Fresh();
            Seed(db);
            var clears = new (Func<Form> form, string handler, string grid, string panel)[]
            {
                (() => new Contry_State_City(), "btnClearCountry_Click", "dgvCountry", "panelCountry"),
                (() => new Contry_State_City(), "btnClearST_Click", "dgvState", "panelState"),
                (() => new Contry_State_City(), "btnClearCity_Click", "dgvCity", "panelCity"),
                (() => new InstituteMaster(), "btnClearDesignation_Click", "dgvDesignation", "panelDesignation"),
                (() => new InstituteMaster(), "btnClearDepartment_Click", "dgvDepartment", "panelDepartment"),
                (() => new InstituteMaster(), "btnClearRole_Click", "dgvRole", "panelRole"),
                (() => new InstituteMaster(), "btnClearInstitute_Click", "dgvInstitute", "panelInstitute"),
                (() => { var u = new UserMaster(); TestDb.Call(u, "FillInstitute"); return u; }, "btnClear_Click", "dgvUsers", "panelUser"),
                (() => new UserMaster(), "btnClearRole_Click", "dgvRoleRight", "panelRoleRight"),
            };
            foreach (var (form, handler, grid, panel) in clears)
                using (var f = form())
                {
                    C<DataGridView>(f, grid).DataSource = new[] { new { Name = "x" } };
                    C<Panel>(f, panel).Visible = true;
                    Click(f, handler);
                    Assert.Empty(C<DataGridView>(f, grid).Columns);
                    Assert.False(TestDb.Shown(C<Panel>(f, panel)), handler);
                }
        }
    }
}
