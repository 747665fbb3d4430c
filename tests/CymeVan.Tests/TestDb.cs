using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CymeVan.Tests
{
    /// <summary>
    /// A fresh IOS.db made from the shipped schema.sql, chosen through settings.ini in the working
    /// directory the way DatabaseConnectionManager reads it, with Login's session fields set.
    /// </summary>
    public static class TestDb
    {
        public static string Fresh(int orgId = 0, string userid = null, int userId = 0)
        {
            string dir = Path.Combine(Path.GetTempPath(), "cymevan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "IOS.db");
            Program.CreateDatabase(db);
            File.WriteAllText("settings.ini", "DatabaseChoice=SQLite\nDatabaseFilePath=" + db + "\n");
            // Without a user name the session is the seeded super-user (OrganizationId 0).
            Login.OrgId = orgId; Login.userid = userid ?? (string)Scalar(db, "SELECT Email FROM UserMaster WHERE OrganizationId = 0"); Login.USERID = userId; Login.isAdmin = orgId == 0;
            return db;
        }

        public static object Scalar(string db, string sql)
        {
            using (var c = new SQLiteConnection($"Data Source={db};Version=3;"))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c)) return cmd.ExecuteScalar();
            }
        }

        public static void Exec(string db, string sql)
        {
            using (var c = new SQLiteConnection($"Data Source={db};Version=3;"))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The licence check that a form starts on Load fails here by design, and its failure path
        /// (deactivate, a message box on a pool thread, Application.Exit) would end the test run.
        /// This parks that path on its pool thread after the deactivation, so a test can show the form.
        /// </summary>
        public static T HoldLicenceExit<T>(T form) where T : Form
        {
            foreach (var field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (field.FieldType == typeof(LicenceActivationForm))
                    ((LicenceActivationForm)field.GetValue(form)).btnDeactivatelicence.Click += (s, e) =>
                    {
                        if (System.Threading.Thread.CurrentThread.IsThreadPoolThread) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                    };
            return form;
        }

        /// <summary>
        /// Lets a shown form's failing licence check run to its end: waits for its message on the
        /// pool thread, answers it there, and waits while its Application.Exit closes the forms.
        /// </summary>
        public static void AwaitLicenceExit(Form form)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Form box = null;
            while (box == null && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.InvokeRequired && f.Text == "Warning");
                System.Threading.Thread.Sleep(20);
            }
            Assert.NotNull(box);
            box.BeginInvoke(new Action(() => box.DialogResult = DialogResult.OK));
            while (!form.IsDisposed && form.Visible && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Calls a form's private handler or method by name.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        /// <summary>The control's own Visible flag (Visible reads false while the form is not shown).</summary>
        public static bool Shown(Control c) => (bool)typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }

    /// <summary>
    /// While alive, a timer on the test thread answers the modal forms that thread opens: a message box is
    /// recorded (Mono's box keeps its text in msgbox_text) and answered OK, or Reply when it asks Yes/No;
    /// Mono's file dialog ("DialogForm") gets File typed into its name combo and its Open/Save button pressed;
    /// any other modal form goes to OnForm. Boxes of other threads (the forms' licence checks, which then
    /// exit) are left alone unless a test sets AnyThread for a worker's box.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>(), Titled = new List<string>();
        public string File;
        public DialogResult Reply;
        public Action<Form> OnForm;
        public bool AnyThread;
        readonly HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        readonly Timer timer = new Timer { Interval = 50 };
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Mono's file dialog opens on the Desktop folder and, when it is missing (a fresh machine), stops Open/Save on
        // a box of its own, which this timer can't answer from inside the tick that pressed the button.
        static Dialogs() => Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

        public Dialogs(DialogResult reply = DialogResult.OK, string file = null)
        {
            Reply = reply; File = file;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => (AnyThread || !f.InvokeRequired) && f.Modal).ToList())
                {
                    var type = form.GetType();
                    if (type.Name == "DialogForm" && File != null && form.Visible)
                    {
                        All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = File;
                        All(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                        continue;
                    }
                    if (!seen.Add(form)) continue;
                    var text = type.GetField("msgbox_text", Private);
                    if (text == null) { OnForm?.Invoke(form); continue; }
                    Texts.Add((string)text.GetValue(form));
                    Titled.Add(form.Text + ": " + Texts.Last());
                    form.DialogResult = (MessageBoxButtons)type.GetField("msgbox_buttons", Private).GetValue(form) == MessageBoxButtons.YesNo ? Reply : DialogResult.OK;
                }
            };
            timer.Start();
        }

        public string Last => Texts.LastOrDefault() ?? "";
        public bool Saw(string part) => Texts.Any(t => t.Contains(part));
        public void Dispose() => timer.Dispose();

        /// <summary>Runs the action with the forms it opens answered; returns the boxes as "title: text".</summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> onForm = null, string file = null)
        {
            using (var dialogs = new Dialogs(answer, file) { OnForm = onForm })
            {
                action();
                return dialogs.Titled;
            }
        }

        /// <summary>Answer's boxes joined by " | ", a Yes/No box answered Yes.</summary>
        public static string Text(Action action, string file = null) => string.Join(" | ", Answer(action, DialogResult.Yes, file: file));

        /// <summary>Runs the message loop until the condition holds (or the time passes).</summary>
        public static void Pump(Func<bool> done, int milliseconds = 30000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
    }
}
