using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OMR_CrystalReportsInstaller;
using Xunit;

namespace Installer.Tests
{
    // Each test shows the form as Program does (its Shown event starts the install, msiexec comes
    // from PATH), reads and closes every message box it puts up, and waits for the form to close.
    public class Step2CrystalReportsFormTests : IDisposable
    {
        const string Msi32 = "CR13SP28MSI32_0-10010309.MSI", Msi64 = "CR13SP28MSI64_0-10010309.MSI";
        static readonly string Setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Crystal Report Setup");
        readonly string installLog, tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Step2CrystalReportsFormTests()
        {
            using (var form = new Step2CrystalReportsForm())
                installLog = (string)typeof(Step2CrystalReportsForm)
                    .GetMethod("GetVirtualStoreLogPath", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            foreach (var f in new[] { installLog, VerboseLog(Msi32), VerboseLog(Msi64) })
                if (File.Exists(f)) File.Delete(f);
            if (Directory.Exists(Setup)) Directory.Delete(Setup, true);
            Directory.CreateDirectory(Setup);
            Directory.CreateDirectory(tempDir);
        }

        public void Dispose() => Directory.Delete(tempDir, true);

        [Fact]
        public void BothPackages_Installs32BitThen64BitAndReportsCompletion()
        {
            Package(Msi32, true);
            Package(Msi64, true);

            Assert.Equal(new[] { "Step 2 Complete: Crystal Reports installation completed successfully!" }, Run());
            foreach (var msi in new[] { Msi32, Msi64 })
                Assert.Contains("Package: " + Path.Combine(Setup, msi), File.ReadAllText(VerboseLog(msi)));
            string log = File.ReadAllText(installLog);
            Assert.True(log.IndexOf("32-bit Crystal Reports installation completed.") < log.IndexOf("Installing 64-bit"));
            Assert.Contains("=== Crystal Reports Installation Completed Successfully ===", log);
        }

        [Fact]
        public void MissingPackage_IsSkipped()
        {
            Package(Msi64, true);

            Assert.Equal(new[] { "Step 2 Complete: Crystal Reports installation completed successfully!" }, Run());
            Assert.False(File.Exists(VerboseLog(Msi32)));
            Assert.DoesNotContain("Installing 32-bit", File.ReadAllText(installLog));
            Assert.True(File.Exists(VerboseLog(Msi64)));
        }

        [Fact]
        public void MsiexecFailing_ShowsErrorWithDescription()
        {
            Package(Msi32, false);
            Package(Msi64, true);

            // msiexec ends with 1619; a Unix exit status keeps its low 8 bits, 83.
            string box = Assert.Single(Run());
            Assert.StartsWith("Error: Error installing Crystal Reports: MSI install failed with exit code 83: Unknown error code 83.", box);
            Assert.False(File.Exists(VerboseLog(Msi64)));
        }

        [Fact]
        public void AnotherMsiexecRunning_IsTurnedAway()
        {
            Package(Msi32, true);
            string fake = Path.Combine(tempDir, "msiexec");
            File.Copy("/bin/sleep", fake);
            // Two, as the code takes one msiexec for the Windows Installer service itself.
            var others = new[] { Process.Start(fake, "60"), Process.Start(fake, "60") };
            try
            {
                Assert.Equal(new[] { "Error: Another installation is already in progress." }, Run());
                Assert.False(File.Exists(VerboseLog(Msi32)));
            }
            finally { foreach (var p in others) p.Kill(); }
        }

        [Fact]
        public void CancelWhileInstalling_EndsMsiexec()
        {
            Package(Msi32, true);
            string slow = Path.Combine(tempDir, "msiexec.exe"), path = Environment.GetEnvironmentVariable("PATH");
            File.WriteAllText(slow, "#!/bin/sh\nexec sleep 60\n");
            Process.Start("chmod", "+x \"" + slow + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", tempDir + ":" + path);
            Process running = null;
            try
            {
                var boxes = Run(form =>
                {
                    var list = (List<Process>)Field(form, "runningProcesses");
                    if (running != null || list.Count == 0) return;
                    running = list[0];
                    ((Button)Field(form, "btnCancel")).PerformClick();
                });
                Assert.Equal(new[] { "Error: Installation cancelled." }, boxes);
                Assert.True(running.HasExited);
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        static string VerboseLog(string msi) => Path.Combine(Path.GetTempPath(), "crystal_install_" + msi + ".log");

        static void Package(string name, bool compoundFile) =>
            File.WriteAllBytes(Path.Combine(Setup, name), compoundFile
                ? new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1, 1, 2, 3 }
                : new byte[] { (byte)'n', (byte)'o', (byte)'t' });

        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Runs the form on its own UI thread; a timer on that thread answers each message box
        // (Mono's MessageBox form keeps its text in msgbox_text) and calls onTick with the form.
        static List<string> Run(Action<Step2CrystalReportsForm> onTick = null)
        {
            var boxes = new List<string>();
            var ui = new Thread(() =>
            {
                var form = new Step2CrystalReportsForm();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        boxes.Add(box.Text + ": " + Field(box, "msgbox_text"));
                        box.Close();
                    }
                    onTick?.Invoke(form);
                };
                timer.Start();
                Application.Run(form);
                timer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(30000), "the form did not close");
            return boxes;
        }
    }
}
