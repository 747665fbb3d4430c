/*
 * Installs the Crystal Reports runtime from MSI packages in a folder next to the executable, using
 * a Windows Forms dialog that shows progress and allows cancellation. When the form is shown, a
 * background task runs msiexec for the 32-bit package, then for the 64-bit package on a 64-bit OS,
 * and waits for each one to exit. The worker thread updates the status label and shows the final
 * message box through Invoke, and closing the form ends the program. The Cancel button and the
 * worker share a cancellation token source and a list of running msiexec processes, so the button
 * can both signal the worker and kill a running install. Every step is written to a log file under
 * the user's VirtualStore copy of the executable's folder, with a log in the temp folder as a
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OMR_CrystalReportsInstaller
{
    public class Step2CrystalReportsForm : Form
    {
        /// <summary>
        /// Set once in the constructor, and Log appends every entry to this path.
        /// </summary>
        private string logFilePath;
        /// <summary>
        /// Created when the form is shown. The worker reads its token, and the Cancel button
        /// cancels it.
        /// </summary>
        private CancellationTokenSource cts;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Holds msiexec processes started by RunMsi that have not finished yet. The worker thread
        /// adds and removes entries, while the Cancel handler on the UI thread kills whatever is
        /// listed.
        /// </summary>
        private List<Process> runningProcesses = new List<Process>();
        private System.ComponentModel.IContainer components = null;

        public Step2CrystalReportsForm()
        {
            InitializeComponent();
            this.Text = "Step 2: Installing Crystal Reports Runtime";
            progressBar1.Style = ProgressBarStyle.Marquee;
            // The path is resolved before Shown fires, so the worker's first Log call already has
            // somewhere to write.
            logFilePath = GetVirtualStoreLogPath();
            // Work starts from Shown rather than the constructor, so the window is visible and has
            // a handle before the worker's Invoke calls target it.
            this.Shown += Step2CrystalReportsForm_Shown;
        }

        private void Step2CrystalReportsForm_Shown(object sender, EventArgs e)
        {
            cts = new CancellationTokenSource();
            // Task.Run keeps the UI thread free to animate the marquee bar and handle Cancel. The
            // task is not awaited, so the worker reports only through the Invoke-based helpers.
            Task.Run(() => InstallCrystalReportsRuntime(cts.Token));
        }

        /// <summary>
        /// Runs on a thread-pool thread. Success, cancellation and any exception each end in a
        /// message box that closes the form, so nothing escapes the task.
        /// </summary>
        private void InstallCrystalReportsRuntime(CancellationToken token)
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            // A missing MSI is skipped silently. If neither file exists, the method still reports
            // success.
            string crystalFolder = Path.Combine(basePath, "Crystal Report Setup");

            string msi32 = Path.Combine(crystalFolder, "CR13SP28MSI32_0-10010309.MSI");
            string msi64 = Path.Combine(crystalFolder, "CR13SP28MSI64_0-10010309.MSI");
            string expectedVersion = "13.0.4000.0";

            try
            {
                Log("=== Crystal Reports Installation Started ===");

                // If the check finds another installer, the method returns early after
                // ShowErrorMessage has closed the form, and no MSI is started.
                if (IsAnotherInstallerRunning())
                {
                    Log("Another Windows Installer is already running.");
                    ShowErrorMessage("Another installation is already in progress.");
                    return;
                }

                if (File.Exists(msi32))
                {
                    // Checking here lets a cancel that arrived before this stage skip the install
                    // entirely.
                    token.ThrowIfCancellationRequested();
                    UpdateStatusLabel("Installing 32-bit Crystal Reports...");
                    Log("Installing 32-bit Crystal Reports from: " + msi32);
                    RunMsi(msi32, token);
                    Log("32-bit Crystal Reports installation completed.");
                }

                // The 64-bit package starts only after the 32-bit one has finished, because RunMsi
                // blocks. On 32-bit Windows only the 32-bit MSI runs.
                if (Environment.Is64BitOperatingSystem && File.Exists(msi64))
                {
                    token.ThrowIfCancellationRequested();
                    UpdateStatusLabel("Installing 64-bit Crystal Reports...");
                    Log("Installing 64-bit Crystal Reports from: " + msi64);
                    RunMsi(msi64, token);
                    Log("64-bit Crystal Reports installation completed.");
                }

                UpdateStatusLabel("Installation completed successfully.");
                Log("=== Crystal Reports Installation Completed Successfully ===");
                ShowCompletionMessage("Crystal Reports installation completed successfully!");
            }
            catch (OperationCanceledException)
            {
                // Reached from ThrowIfCancellationRequested here or in RunMsi. This catch must
                // come before the general one below, or cancellation would be reported as an
                // error.
                Log("Installation was cancelled by the user.");
                ShowErrorMessage("Installation cancelled.");
            }
            catch (Exception ex)
            {
                // Any other failure ends up here, including RunMsi's exit-code exception and a
                // failed process start.
                Log("Error installing Crystal Reports: " + ex.Message);
                ShowErrorMessage("Error installing Crystal Reports: " + ex.Message);
            }
        }

        /// <summary>
        /// Starts msiexec for one package, then blocks and polls until it exits, killing it if
        /// cancellation is requested. A verbose msiexec log goes to the temp folder and is named
        /// after the package, so setup.msi logs to crystal_install_setup.msi.log.
        /// </summary>
        private void RunMsi(string msiPath, CancellationToken token)
        {
            var logPath = Path.Combine(Path.GetTempPath(), "crystal_install_" + Path.GetFileName(msiPath) + ".log");
            // The runas verb requests elevation and takes effect only with UseShellExecute set.
            // /quiet and /norestart suppress the installer's UI and any automatic reboot, and /l*v
            // writes the verbose log.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "msiexec.exe",
                    Arguments = $"/i \"{msiPath}\" /quiet /norestart /l*v \"{logPath}\"",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                }
            };
            // The process is added before Start so the Cancel handler can find it as soon as it is
            // running.
            runningProcesses.Add(process);
            // If elevation is declined, Start throws, and the caller's general catch reports the
            // exception.
            process.Start();

            // Polling every 500 ms, instead of calling WaitForExit, lets the token be checked
            // between sleeps, so a cancel is noticed within about half a second.
            while (!process.HasExited)
            {
                if (token.IsCancellationRequested)
                {
                    // Kill can throw if the process has already exited or cannot be accessed. The
                    // error is ignored because cancellation proceeds either way.
                    try { process.Kill(); } catch { }
                    token.ThrowIfCancellationRequested();
                }
                Thread.Sleep(500);
            }

            // Once the process has finished it is removed, so the Cancel handler no longer tries
            // to kill it.
            runningProcesses.Remove(process);
            // Cancel's handler may have ended msiexec itself before the loop saw the request.
            token.ThrowIfCancellationRequested();

            // Any nonzero code throws except 3010, which means the install succeeded and only
            // needs a reboot.
            if (process.ExitCode != 0 && process.ExitCode != 3010)
            {
                // For example, exit code 1618 throws with the "Another installation is already in
                // progress" text followed by the msiexec log path.
                string errorDescription = GetMsiErrorDescription(process.ExitCode);
                Log($"Installer failed with exit code {process.ExitCode}: {errorDescription}. Log: {logPath}");
                throw new Exception($"MSI install failed with exit code {process.ExitCode}: {errorDescription}\nSee log: {logPath}");
            }
        }

        /// <summary>
        /// Maps an msiexec exit code to a user-facing message with a cause and a remedy, and codes
        /// not listed fall to the default text. RunMsi calls it only for codes other than 0 and
        /// 3010.
        /// </summary>
        private string GetMsiErrorDescription(int exitCode)
        {
            switch (exitCode)
            {
                case 0:
                    return "Success: The installation completed successfully.";
                case 1601:
                    return "Error 1601: The Windows Installer service could not be accessed.\n\n" +
                           "Cause: The Windows Installer may be disabled or not installed properly.\n" +
                           "Fix: Make sure the 'Windows Installer' service is running (services.msc).";
                case 1602:
                    return "Error 1602: The installation was canceled by the user.\n\n" +
                           "Cause: The user manually cancelled the installation.";
                case 1603:
                    return "Error 1603: A fatal error occurred during installation.\n\n" +
                           "Cause: This is a generic error, often caused by:\n" +
                           "• The application is already installed.\n" +
                           "• Permission issues.\n" +
                           "• A required resource is in use.\n" +
                           "• Missing prerequisites.\n\n" +
                           "Fix:\n" +
                           "• Check the MSI log for 'Return value 3'.\n" +
                           "• Try running the installer as Administrator.\n" +
                           "• Ensure no other installations are running.\n" +
                           "• Reboot and retry.";
                case 1604:
                    return "Error 1604: Installation suspended, incomplete.\n\n" +
                           "Cause: Installation did not complete successfully.\n" +
                           "Fix: Try restarting the computer and reinstalling.";
                case 1605:
                    return "Error 1605: This action is only valid for products that are currently installed.\n\n" +
                           "Cause: Attempting to uninstall or update a product that isn’t installed.";
                case 1606:
                    return "Error 1606: Feature ID not registered.\n\n" +
                           "Cause: A required feature is not registered correctly in the installer.";
                case 1607:
                    return "Error 1607: Component ID not registered.\n\n" +
                           "Fix: Re-register Windows Installer (msiexec /unregister then msiexec /regserver).";
                case 1608:
                    return "Error 1608: Unknown property.\n\n" +
                           "Cause: An unsupported or misspelled property was passed to msiexec.";
                case 1609:
                    return "Error 1609: Handle is in an invalid state.\n\n" +
                           "Cause: The installer encountered a corrupted handle. Try rebooting.";
                case 1610:
                    return "Error 1610: Configuration data for this product is corrupt.\n\n" +
                           "Fix: Remove the previous installation completely and try again.";
                case 1612:
                    return "Error 1612: Installation source not available.\n\n" +
                           "Fix: Verify the MSI file path and that the source media is accessible.";
                case 1613:
                    return "Error 1613: The installation package cannot be installed by the Windows Installer service.\n\n" +
                           "Cause: MSI may be authored for a different OS.\n" +
                           "Fix: Use the correct installer version (x86/x64) for your system.";
                case 1618:
                    return "Error 1618: Another installation is already in progress.\n\n" +
                           "Fix: Wait for the current installation to finish, then try again.\n" +
                           "Tip: Reboot if stuck.";
                case 1619:
                    return "Error 1619: The installation package could not be opened.\n\n" +
                           "Fix: Ensure the MSI file exists and is not corrupted or blocked.";
                case 1620:
                    return "Error 1620: The installation package could not be opened. Contact the vendor.\n\n" +
                           "Fix: Try redownloading the MSI or running it with admin rights.";
                case 1621:
                    return "Error 1621: There was an error starting the Windows Installer service.\n\n" +
                           "Fix: Restart the Windows Installer service or reboot the machine.";
                case 1622:
                    return "Error 1622: Error opening installation log file.\n\n" +
                           "Fix: Check permissions or specify a valid log path.";
                case 1624:
                    return "Error 1624: Error applying transforms.\n\n" +
                           "Fix: Ensure the transform (MST file) is valid and compatible.";
                case 1638:
                    return "Error 1638: Another version of this product is already installed.\n\n" +
                           "Fix: Uninstall the existing version before installing a new one.";
                case 3010:
                    return "Error 3010: A restart is required to complete the installation.\n\n" +
                           "Fix: Reboot the system to finalize the installation.";
                default:
                    return $"Unknown error code {exitCode}.\n\n" +
                           "Refer to Microsoft MSI documentation for more details:\n" +
                           "https://learn.microsoft.com/en-us/windows/win32/msi/error-codes";
            }
        }



        /// <summary>
        /// Counts processes named msiexec on the whole machine. A count of two or more is treated
        /// as another install in progress, and one instance is tolerated. The check runs before
        /// this form starts any msiexec of its own.
        /// </summary>
        private bool IsAnotherInstallerRunning()
        {
            int msiexecCount = Process.GetProcessesByName("msiexec").Length;

            return msiexecCount > 1;
        }


        /// <summary>
        /// Compares the Version value under Crystal Decisions in both the native and the
        /// WOW6432Node HKLM views against the given text, which must match exactly. A registry
        /// error is logged and reported as not installed.
        /// </summary>
        private bool IsCrystalReportsInstalled(string version)
        {
            try
            {
                // Check both 64-bit and 32-bit registry paths
                string softwareKey64 = @"SOFTWARE\Crystal Decisions";
                string softwareKey32 = @"SOFTWARE\WOW6432Node\Crystal Decisions";

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(softwareKey64))
                {
                    // OpenSubKey returns null for a missing key, and ?. turns a missing value into
                    // null. Either case counts as a mismatch instead of throwing.
                    if (key != null && key.GetValue("Version")?.ToString() == version)
                        return true;
                }

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(softwareKey32))
                {
                    if (key != null && key.GetValue("Version")?.ToString() == version)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Log("Error checking for existing Crystal Reports installation: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Calls from the worker thread go through Invoke, which blocks until the UI thread has
        /// applied the text.
        /// </summary>
        private void UpdateStatusLabel(string text)
        {
            if (lblStatus.InvokeRequired)
                lblStatus.Invoke(new Action(() => lblStatus.Text = text));
            else
                lblStatus.Text = text;
        }

        /// <summary>
        /// Stops the marquee, shows the message modally, then closes the form, which ends
        /// Application.Run in Program. When called from the worker, Invoke blocks it until all of
        /// this is done.
        /// </summary>
        private void ShowCompletionMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    MessageBox.Show(message, "Step 2 Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }));
            }
            else
            {
                progressBar1.Style = ProgressBarStyle.Blocks;
                MessageBox.Show(message, "Step 2 Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// Follows the same steps as ShowCompletionMessage with an error caption. Every failure
        /// path in the worker ends here, so the form closes on each one.
        /// </summary>
        private void ShowErrorMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }));
            }
            else
            {
                progressBar1.Style = ProgressBarStyle.Blocks;
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Appends one line per call, creating the directory first if needed. A failure is written
        /// to a fallback file in the temp folder, and a failure there is swallowed, so logging
        /// never throws into its caller.
        /// </summary>
        private void Log(string message)
        {
            try
            {
                string logDir = Path.GetDirectoryName(logFilePath);
                if (!Directory.Exists(logDir))
                    Directory.CreateDirectory(logDir);

                // Each entry reads as the local time in yyyy-MM-dd HH:mm:ss format, then " - " and
                // the message.
                string logEntry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {message}";
                File.AppendAllText(logFilePath, logEntry + Environment.NewLine);
            }
            catch (Exception ex)
            {
                try
                {
                    string fallbackPath = Path.Combine(Path.GetTempPath(), "log-file-fallback.txt");
                    File.AppendAllText(fallbackPath,
                        $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - Logging failure: {ex.Message}. Original Message: {message}{Environment.NewLine}");
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the per-user VirtualStore path that mirrors the executable's folder. For an exe
        /// in C:\Apps\Setup\, the root C:\ is stripped, leaving Apps\Setup\, and the log becomes
        /// LocalApplicationData\VirtualStore\Apps\Setup\log-file.txt.
        /// </summary>
        private string GetVirtualStoreLogPath()
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // TrimStart removes any leading backslash left after the root. Otherwise Path.Combine
            // would treat the remainder as rooted and drop the VirtualStore prefix.
            string relativePath = exeDir.Substring(Path.GetPathRoot(exeDir).Length).TrimStart('\\');
            string virtualStorePath = Path.Combine(localAppData, "VirtualStore", relativePath);
            return Path.Combine(virtualStorePath, "log-file.txt");
        }

        /// <summary>
        /// Runs on the UI thread. The button is disabled to stop repeat clicks, and cancelling the
        /// token makes the worker's next check throw. Killing the listed processes, iterated over a
        /// ToList copy because the worker may remove entries meanwhile, ends a running msiexec
        /// without waiting for the next poll.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            // cts is still null if Cancel is clicked before the Shown handler has run, and ?.
            // skips the call then.
            cts?.Cancel();

            // Kill all running installation processes
            foreach (var process in runningProcesses.ToList())
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill();
                }
                catch { }
            }

            Log("User requested installation cancellation.");
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release its handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the label, marquee progress bar and Cancel button in a fixed-size, centered
        /// dialog, and loads the window icon from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Step2CrystalReportsForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 60);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(480, 25);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(26, 20);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(216, 19);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Step 2: Installing Crystal Reports...";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(351, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(159, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel Installation";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Step2CrystalReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 130);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Step2CrystalReportsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Step 2: Installing Crystal Reports Runtime";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
