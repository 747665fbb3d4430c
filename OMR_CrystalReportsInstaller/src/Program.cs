/*
 * Starts the app with visual styles enabled and runs the Crystal Reports installation form as its
 * main window.
 */
using System;
using System.Windows.Forms;

namespace OMR_CrystalReportsInstaller
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Step2CrystalReportsForm());
        }
    }
}
