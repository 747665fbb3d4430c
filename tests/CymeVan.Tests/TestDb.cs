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

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }

    /// <summary>
    /// Runs an action on the test thread while a timer on that thread answers every message box it
    /// opens (Mono's box keeps its text in msgbox_text) and hands any other modal form to onForm.
    /// Boxes opened by other threads (the forms' licence checks) are left alone.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> onForm = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !seen.Contains(f) && !f.InvokeRequired && f.Modal).ToList())
                    {
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text == null) { seen.Add(form); onForm?.Invoke(form); continue; }
                        seen.Add(form);
                        texts.Add(form.Text + ": " + text.GetValue(form));
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
