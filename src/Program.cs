/*
 * Starts the application, stopping with a message on Windows versions whose major number is below
 * 6, otherwise runs formMain.
 */
using System;
using System.Windows.Forms;

namespace MediaStorm
{
    class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if(Environment.OSVersion.Version.Major < 6)
            {
                MessageBox.Show("This program requires Windows 7 to run.", "OS not compatible");
                Application.Exit();            
                // Returning here keeps Application.Run from being reached, since Exit alone does
                // not end Main.
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);
            Application.Run(new formMain());
        }
    }
}
