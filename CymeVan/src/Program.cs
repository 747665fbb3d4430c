/*
 * Starts the WinForms app by first making sure IOS.db exists beside the executable, building it
 * once from schema.sql, then runs the splash screen as the main form.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CymeVan.Tests")]

namespace CymeVan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CreateDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IOS.db"));
            Application.Run(new SplashScreen());
        }

        /// <summary>
        /// Makes the SQLite database from schema.sql (shipped beside the exe) when the file does not exist yet.
        /// </summary>
        public static void CreateDatabase(string path)
        {
            // Any existing file is left untouched, whatever its contents; only a missing file
            // leads to creation.
            if (File.Exists(path)) return;
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (var connection = new SQLiteConnection($"Data Source={path};Version=3;"))
            {
                connection.Open();
                using (var command = new SQLiteCommand(schema, connection))
                {
                    // The whole script is sent as one command text, so schema.sql can hold several
                    // statements.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
