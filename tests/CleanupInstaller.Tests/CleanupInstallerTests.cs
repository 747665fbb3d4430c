using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Drives CleanupInstaller as installutil does: an InstallContext holding /targetdir, then Install or Uninstall.
// Under Mono, LocalApplicationData is $XDG_DATA_HOME, so the VirtualStore folder lands in a temp dir.
public class CleanupInstallerTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "cleanup-" + Guid.NewGuid().ToString("N"));
    readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    readonly string target, store;
    readonly CleanupInstaller installer = new CleanupInstaller();

    public CleanupInstallerTests()
    {
        target = Path.Combine(root, "app", "OMR");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
        store = Path.Combine(root, "data", "VirtualStore", target.TrimStart('/'));
        Directory.CreateDirectory(target);
        Directory.CreateDirectory(store);
        // Mono's InstallContext keeps the '/' in "/targetdir" and lowercases values, so targetdir is set as a correct host would.
        installer.Context = new InstallContext(Path.Combine(root, "install.log"), new string[0]);
        installer.Context.Parameters["targetdir"] = target;
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldXdg);
        Directory.Delete(root, true);
    }

    static void Db(string path, params string[] sql)
    {
        using (var c = new SQLiteConnection($"Data Source={path};"))
        {
            c.Open();
            foreach (var s in sql) new SQLiteCommand(s, c).ExecuteNonQuery();
        }
    }

    static string Query(string path, string sql)
    {
        using (var c = new SQLiteConnection($"Data Source={path};"))
        using (var r = new SQLiteCommand(sql, c.OpenAndReturn()).ExecuteReader())
        {
            var rows = new List<string>();
            while (r.Read()) rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r[i].ToString())));
            return string.Join(";", rows);
        }
    }

    // Runs the installer, answering every message box it shows; returns the captions seen.
    static List<string> Answer(DialogResult answer, Action act)
    {
        var seen = new List<string>();
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(f.Text);
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            act();
        }
        return seen;
    }

    string Log => File.ReadAllText(Path.Combine(store, "log-file.txt"));

    [Fact]
    public void Install_MigratesOlderSqliteDbInVirtualStore()
    {
        File.Copy(typeof(object).Assembly.Location, Path.Combine(target, "Obvitra OMR System.exe"));
        string oldDb = Path.Combine(store, "IOS.db");
        Db(oldDb, "CREATE TABLE Student(Id INTEGER, Name TEXT)", "INSERT INTO Student VALUES (1, 'Asha')");
        Db(Path.Combine(target, "IOS.db"), "CREATE TABLE Student(Id INTEGER, Name TEXT, Email TEXT)",
            "CREATE TABLE Exam(Id INTEGER, Title TEXT)", "INSERT INTO Exam VALUES (7, 'Maths')",
            "CREATE VIEW StudentNames AS SELECT Name FROM Student");

        var dialogs = Answer(DialogResult.Yes, () => installer.Install(new Hashtable()));

        Assert.Equal(new[] { "SQLite Database Migration Confirmation", "Migration Completed" }, dialogs);
        Assert.Equal("1|Asha|", Query(oldDb, "SELECT Id, Name, Email FROM Student"));
        Assert.Equal("0", Query(oldDb, "SELECT COUNT(*) FROM Exam"));
        Assert.Equal("Asha", Query(oldDb, "SELECT Name FROM StudentNames"));
        Assert.Contains("Application is not running.", Log);
        Assert.Contains("Same version already exists.", Log);
        Assert.Contains("SQLite Database migration completed successfully.", Log);
    }

    [Fact]
    public void Install_SettingsChoosingMssql_TakesSqlServerPath()
    {
        File.WriteAllText(Path.Combine(store, "settings.ini"),
            "[Database]\nDatabaseChoice=MSSQL\nServerName=localhost\nUserName=sa\nPassword=pw\nDatabase=IOS\n");
        Db(Path.Combine(target, "IOS.db"), "CREATE TABLE Exam(Id INTEGER)");

        var dialogs = Answer(DialogResult.Yes, () => installer.Install(new Hashtable()));

        Assert.Empty(dialogs);
        Assert.Contains("SQL database connection is found in settings.ini file.", Log);
        Assert.Contains("Error during SQL Server DB migration: ", Log);
    }

    [Fact]
    public void Uninstall_DeletesDbAndIniFromVirtualStoreOnly()
    {
        foreach (var f in new[] { "IOS.db", "settings.ini", "notes.txt" }) File.WriteAllText(Path.Combine(store, f), "x");

        var dialogs = Answer(DialogResult.Yes, () => installer.Uninstall(null));

        Assert.Equal(new[] { "Uninstall Confirmation" }, dialogs);
        Assert.Equal(new[] { "log-file.txt", "notes.txt" }, Directory.GetFiles(store).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Contains("=== Uninstallation Completed ===", Log);
    }
}
