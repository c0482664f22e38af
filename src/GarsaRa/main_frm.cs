using System;
using System.Windows.Forms;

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


        private static Settings fc;

        public static Settings Context
        {
            get { return fc; }
            set { fc = value; }
        }

    }
}
