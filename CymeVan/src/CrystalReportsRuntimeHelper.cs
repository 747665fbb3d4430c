/*
 * Warns that the Crystal Reports runtime is missing and lets the user start a bundled installer.
 * On Yes it looks for the installer next to the executable. If the installer is there, it is
 * launched and the application is asked to exit; if not, an error is shown and the application
 * keeps running. On No it only explains that reports stay unavailable.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CymeVan
{
    /// <summary>
    /// Helper class to prompt for installing the Crystal Reports runtime when it is missing.
    /// </summary>
    public static class CrystalReportsRuntimeHelper
    {
        /// <summary>
        /// Displays an installer prompt to the user when Crystal Reports runtime is missing.
        /// </summary>
        public static void ShowInstallerPrompt()
        {
            var result = MessageBox.Show(
                "Crystal Reports runtime is not installed on this computer.\n\n" +
                "Click 'Yes' to install it now. The OMR software will close, and the installer will start automatically.\n\n" +
                "After installing Crystal Reports runtime, please restart the OMR software and open the report you want to view.\n\n" +
                "Click 'No' if you want to continue without installing. You will not be able to view reports.",
                "Crystal Reports Missing",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                string installerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OMR_CrystalReportsInstaller.exe");
                if (File.Exists(installerPath))
                {
                    try
                    {
                        // ShellExecute with the runas verb makes Windows show an elevation prompt.
                        // Declining it, or any other launch failure, raises an exception that is
                        // caught below.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = installerPath,
                            UseShellExecute = true,
                            Verb = "runas" // Request admin privileges
                        });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to launch Crystal Reports installer:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Runs whether or not the launch succeeded. Application.Exit asks the message
                    // loops to close and then returns, so the caller's code still runs afterwards.
                    Application.Exit();
                }
                else
                {
                    MessageBox.Show("Crystal Reports installer not found in the application folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("You have chosen not to install Crystal Reports runtime.\n\n" +
                    "You will not be able to view reports until the runtime is installed.",
                    "Reports Unavailable",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }
    }
}
