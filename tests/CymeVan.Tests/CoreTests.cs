using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CymeVan.Tests
{
    // Start, licence gate, login, the main window's ribbon and the system-setting forms.
    public class CoreTests
    {
        internal static string SuperUser(string db) => (string)TestDb.Scalar(db, "SELECT Email FROM UserMaster WHERE OrganizationId = 0");

        internal static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void Licence_CheckRefusesAndTheDeactivatePathRuns()
        {
            TestDb.Fresh();
            Assert.False(new LicenseAPI().CheckLicenseKeyVerified().Result);
            Assert.False(new LicenseAPI().CheckLicenseKeyVerifiedLicenceForm());

            var license = new LicenceActivationForm();
            // A user's click asks first; the forms' programmatic click does not.
            Assert.Equal(new[] { "Deactivate Licence: Deactivate the licence on this computer?" },
                Dialogs.Answer(() => license.btnDeactivatelicence.PerformClick(), DialogResult.No));
            license.isProgrammaticClick = true;
            Assert.Empty(Dialogs.Answer(() => license.btnDeactivatelicence.PerformClick()));
            Assert.Equal(WK.Libraries.TrialMakerNS.Models.LicenseStatus.Disabled, LicenseManager.GetLicenseStatus().Status);
        }

        [Fact]
        public void Login_ReauthenticationReportsTheSuperUserOnly()
        {
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO UserMaster (Email, Password, OrganizationId, InstituteId, DeleteStatus) VALUES ('clerk@org.example', 'pw', 1, 1, 0)");
            foreach (var (user, special) in new[] { ("clerk@org.example", false), (SuperUser(db), true) })
            {
                var dialog = new Login(false, "Yes");
                Dialogs.Answer(() =>
                {
                    dialog.Shown += (s, e) =>
                    {
                        Control<TextBox>(dialog, "txtLoginName").Text = user;
                        Control<TextBox>(dialog, "txtPassword").Text = user == "clerk@org.example" ? "pw" : user;
                        TestDb.Call(dialog, "btnLogin_Click", null, EventArgs.Empty);
                    };
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                });
                Assert.Equal(special, dialog.SpecialLogin);
            }
            // The dialog leaves the session alone.
            Assert.Equal(SuperUser(db), Login.userid);
        }

        [Fact]
        public void SystemSetting_CreateUpdateDeleteAndTamperedRowNotVerified()
        {
            string db = TestDb.Fresh();
            using (var form = TestDb.HoldLicenceExit(new SystemSetting()))
            {
                Dialogs.Answer(form.Show);
                TestDb.Call(form, "btnCreateNew_Click", null, EventArgs.Empty);
                Control<TextBox>(form, "txtOrgName_N").Text = "North College";
                Control<TextBox>(form, "txtOrgLoc_N").Text = "Pune";
                Control<TextBox>(form, "txtOrgMobNo_N").Text = "9876543210";
                Control<TextBox>(form, "txtOrgEmail_N").Text = "bad-mail";
                Assert.Equal(new[] { "Invalid Email: Please enter a valid email address." },
                    Dialogs.Answer(() => TestDb.Call(form, "btnOrgSave_Click", null, EventArgs.Empty)));
                Control<TextBox>(form, "txtOrgEmail_N").Text = "office@north.example";
                Dialogs.Answer(() => TestDb.Call(form, "btnOrgSave_Click", null, EventArgs.Empty));
                long oid = (long)TestDb.Scalar(db, "SELECT Oid FROM Organization_Details WHERE OrgName = 'North College' AND DeleteStatus = 0");

                var grid = Control<DataGridView>(form, "dgvOrgDetails");
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["ID"].Value) == oid).Index;
                TestDb.Call(form, "dgvOrgDetails_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["UpdateOrg"].Index, row));
                Control<TextBox>(form, "txtOrgLoc_N").Text = "Nashik";
                Dialogs.Answer(() => TestDb.Call(form, "btnOrgSave_Click", null, EventArgs.Empty));
                Assert.Equal("Nashik", TestDb.Scalar(db, "SELECT Location FROM Organization_Details WHERE Oid = " + oid));

                TestDb.Exec(db, "UPDATE Organization_Details SET MobileNo = '9000000000' WHERE Oid = " + oid);
                TestDb.Call(form, "GetOrganization");
                row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["ID"].Value) == oid).Index;
                Assert.Equal("Not Verified", grid.Rows[row].Cells["IsVerified"].Value);

                Dialogs.Answer(() => TestDb.Call(form, "dgvOrgDetails_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["RmvOrg"].Index, row)), DialogResult.Yes);
                Assert.Equal(1L, TestDb.Scalar(db, "SELECT DeleteStatus FROM Organization_Details WHERE Oid = " + oid));
            }
        }

        [Fact]
        public void SystemForms_ActivityLogChangePasswordDatabaseAndAbout()
        {
            string db = TestDb.Fresh();
            string super = SuperUser(db);
            new ActivityLogger().LogActivity("Login", "Login", super);
            using (var log = TestDb.HoldLicenceExit(new ActivityLog()))
            {
                Dialogs.Answer(log.Show);
                Assert.Equal("Login", Control<DataGridView>(log, "dgvActivityLog").Rows[0].Cells["Activity"].Value);
            }

            // An ordinary user changes the password; the row stays verified in the user grid.
            TestDb.Exec(db, @"INSERT INTO Country_Master (Cid, CName, DeleteStatus) VALUES (1, 'India', 0);
                INSERT INTO State_Master (Sid, SName, DeleteStatus) VALUES (1, 'Goa', 0);
                INSERT INTO City_Master (Cid, CName, DeleteStatus) VALUES (1, 'Panaji', 0);
                INSERT INTO Institute_Master (Inid, Name, OrganizationId, DeleteStatus) VALUES (1, 'North College', 1, 0);
                INSERT INTO UserMaster (id, InstituteId, Name, Email, Password, CountryId, StateId, CityId, OrganizationId, CreatedBy, CreatedDate, DeleteStatus, CRC)
                VALUES (7, 1, 'Clerk', 'clerk@org.example', 'old', 1, 1, 1, 1, 'x', '2024-01-01 10:00:00', 0, 'stale');");
            Login.userid = "clerk@org.example";
            var change = new ChangePassword();
            Dialogs.Answer(change.Show);
            Control<TextBox>(change, "txtOldPassword").Text = "wrong";
            Control<TextBox>(change, "txtNewPassword").Text = Control<TextBox>(change, "txtConfirmPassword").Text = "n3w-secret";
            Assert.Equal(new[] { "Change Password: The current password is not correct." },
                Dialogs.Answer(() => TestDb.Call(change, "btnSave_Click", null, EventArgs.Empty)));
            Control<TextBox>(change, "txtOldPassword").Text = "old";
            Assert.Equal(new[] { "Change Password: Password changed successfully." },
                Dialogs.Answer(() => TestDb.Call(change, "btnSave_Click", null, EventArgs.Empty)));
            Assert.NotNull(Login.Authenticate("clerk@org.example", "n3w-secret"));
            Login.userid = super;
            using (var users = TestDb.HoldLicenceExit(new UserMaster()))
            {
                Dialogs.Answer(users.Show);
                var grid = Control<DataGridView>(users, "dgvUsers");
                Assert.Equal("Verified", grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Email"].Value.Equals("clerk@org.example")).Cells["IsVerified"].Value);
            }

            string copy = Path.Combine(Path.GetDirectoryName(db), "copy.db");
            File.Copy(db, copy);
            File.AppendAllText("settings.ini", "[UserDetails]\nEmail=owner@org.example\n");
            var choice = new MultipleDatabaseConnection();
            Dialogs.Answer(choice.Show);
            Control<TextBox>(choice, "txtFilePath").Text = copy;
            Dialogs.Answer(() => TestDb.Call(choice, "btnSave_Click", null, EventArgs.Empty));
            Assert.Equal(copy, new DatabaseConnectionManager().SQLiteDatabasePath);
            Assert.Equal("owner@org.example", new IniFile("settings.ini").Read("Email", "UserDetails"));

            var about = new About();
            about.Show();
            Assert.StartsWith("Version ", Control<Label>(about, "lblVersion").Text);
        }
    }

    // The good login lets the main window's licence check end the process's message loops, so it
    // runs in a class (and a process) of its own.
    public class LoginStartTests
    {
        [Fact]
        public void Login_GoodOpensMainFormBadAndEmptyAreRefused()
        {
            string db = TestDb.Fresh();
            string super = CoreTests.SuperUser(db);
            var login = new Login();
            Dialogs.Answer(login.Show);
            CoreTests.Control<TextBox>(login, "txtLoginName").Text = super;
            Assert.Equal(new[] { "Login: Please enter the login name and the password." },
                Dialogs.Answer(() => TestDb.Call(login, "btnLogin_Click", null, EventArgs.Empty)));
            CoreTests.Control<TextBox>(login, "txtPassword").Text = "wrong";
            Assert.Equal(new[] { "Login: Invalid login name or password." },
                Dialogs.Answer(() => TestDb.Call(login, "btnLogin_Click", null, EventArgs.Empty)));

            Login.userid = null;
            CoreTests.Control<TextBox>(login, "txtPassword").Text = super;
            Dialogs.Answer(() => TestDb.Call(login, "btnLogin_Click", null, EventArgs.Empty));
            Assert.Equal(super, Login.userid);
            Assert.Equal(0, Login.OrgId);
            var main = Application.OpenForms.OfType<MainForm>().Single();
            // The licence check on the main window's Load refuses here, as it does on this machine.
            TestDb.AwaitLicenceExit(main);
            main.Dispose();
        }
    }

    public class RibbonTests
    {
        [Fact]
        public void MainForm_EveryRibbonEntryOpensItsForm()
        {
            TestDb.Fresh();
            // The entries that ask first come before the forms, whose Load starts the licence check that
            // ends this process's message loops.
            using (var main = TestDb.HoldLicenceExit(new MainForm()))
            {
                main.Show();
                var ribbon = TestDb.Field<Ribbon>(main, "ribbonMenus");
                // The opened form, after a few layout passes, is maximised over the whole area below the ribbon.
                void FillsTheAreaBelowTheRibbon()
                {
                    Dialogs.Pump(() => false, 300);
                    var mdi = main.Controls.OfType<MdiClient>().Single();
                    Assert.Equal(Rectangle.FromLTRB(0, ribbon.Bottom, main.ClientSize.Width, TestDb.Field<StatusStrip>(main, "stOmrStatus").Top), mdi.Bounds);
                    Assert.Equal(mdi.ClientSize, main.MdiChildren.Last().ClientSize);
                }
                // Organization asks for the super-user's login first; Change Password is a dialog.
                Form asked = null;
                Dialogs.Answer(() => TestDb.Field<RibbonPanel>(main, "PanelOrganization").PerformClick(), onForm: f => { asked = f; f.Close(); });
                Assert.IsType<Login>(asked);
                Dialogs.Answer(() => TestDb.Field<RibbonPanel>(main, "PanelChangePass").PerformClick(), onForm: f => { asked = f; f.Close(); });
                Assert.IsType<ChangePassword>(asked);
                Assert.Contains("Help", Assert.Single(Dialogs.Answer(() => ribbon.ClickTab(TestDb.Field<RibbonTab>(main, "TabHelp")))));
                Assert.Equal(new[] { "Confirm Exit: Are you sure you want to exit the application?" },
                    Dialogs.Answer(() => ribbon.ClickTab(TestDb.Field<RibbonTab>(main, "TabExit")), DialogResult.No));
                var entries = new (string panel, Type form)[]
                {
                    ("panelConStCt", typeof(Contry_State_City)), ("panelInstMas", typeof(InstituteMaster)), ("panelUserMas", typeof(UserMaster)),
                    ("panelCanReg", typeof(CandidateMaster)), ("PanExaMas", typeof(ExamMaster)), ("PanGenAnsKey", typeof(NewExam)),
                    ("PanExaQueBank", typeof(QuestionBankGenerater)), ("PanIntRep", typeof(InstituteReports)), ("PanCanRep", typeof(CandidateReports)),
                    ("PanExaRep", typeof(ExamReports)), ("PanResRep", typeof(ResultReports)), ("PanQuePaperRep", typeof(QuestionPaperReports)),
                    ("PanelActivity", typeof(ActivityLog)), ("PanelDatabase", typeof(MultipleDatabaseConnection)),
                };
                foreach (var (panel, form) in entries)
                {
                    Dialogs.Answer(() => TestDb.Field<RibbonPanel>(main, panel).PerformClick());
                    Assert.IsType(form, main.MdiChildren.Last());
                    FillsTheAreaBelowTheRibbon();
                }
                foreach (var (tab, form) in new (string, Type)[] { ("TabTempSet", typeof(TemplateSetting)), ("TabScanOMR", typeof(OMR)), ("TabResult", typeof(Result)), ("TabbAbout", typeof(About)) })
                {
                    Dialogs.Answer(() => ribbon.ClickTab(TestDb.Field<RibbonTab>(main, tab)));
                    Assert.IsType(form, main.MdiChildren.Last());
                    FillsTheAreaBelowTheRibbon();
                }
            }
        }
    }

    // The splash ends with Application.Exit, so it runs in a process of its own too.
    public class StartTests
    {
        [Fact]
        public void Start_SplashListsTheMissingDetailsAndStops()
        {
            TestDb.Fresh();
            using (var splash = new SplashScreen())
            {
                splash.Show();
                var boxes = Dialogs.Answer(() => TestDb.Call(splash, "tmr_Tick", null, EventArgs.Empty));
                string box = Assert.Single(boxes);
                Assert.StartsWith("Missing Information: ", box);
                Assert.Contains("The following system information is missing: ", box);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is LicenceActivationForm);
            }
        }
    }
}
