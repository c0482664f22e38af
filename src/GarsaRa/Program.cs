using System;
using System.IO;
using System.Windows.Forms;
using StringTables;

namespace AppShell
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }


        private static Settings settings;

        public static Settings Context()
        {
            // Loaded once and cached. Every caller shares and changes this one instance, and Save
            // writes it.
            return settings ?? (settings = Settings.Load());
        }

        // The program's data folder: the settings, the transfer file and the results database.
        public static string DataFolder()
        {
            // CreateDirectory returns the existing folder or creates it, so callers can write to
            // the result at once.
            return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), StringTable.GetString2())).FullName;
        }

    }
}
