/*
 * Deletes the files in the scope captures folder, loads settings into a shared static field, then
 * runs the main form with the first command-line argument if there is one. Cleanup errors only go
 * to the console and never block startup.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    static class Program
    {
        // Public so it can be accessed from other parts of the application.
        public static AppSettings AppSettings;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Only files directly in the folder are deleted; subfolders and their contents are
                // kept.
                DirectoryInfo direc = new DirectoryInfo(PassiveControllerData.PCData.scopeCapturesFolder);
                if (Directory.Exists(PassiveControllerData.PCData.scopeCapturesFolder))
                {
                    foreach (FileInfo file in direc.GetFiles())
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                // Settings load first, so AppSettings is set before any form exists; a load
                // failure skips the form and shows the error.
                AppSettings = ConfigService.LoadConfig();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Arguments after the first are ignored.
                if(args.Length != 0)
                    Application.Run(new FrmInterface(args[0]));
                else
                    Application.Run(new FrmInterface());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
