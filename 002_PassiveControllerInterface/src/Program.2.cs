/*
 * Empties the scope captures folder, then runs the FrmInterface window, handing it the first
 * command-line argument when one exists. Cleanup errors go to the console without stopping
 * startup, and errors while the form runs are shown in a message box.
 */
using System;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerInterface;
using System.IO;

namespace PassiveControllerInterface
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(PCData.scopeCapturesFolder);

                // Only files directly in the folder are deleted, and subfolders stay.
                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                Application.EnableVisualStyles();
                // Both settings must be applied before any window is created, so they come before
                // Application.Run.
                Application.SetCompatibleTextRenderingDefault(false);


                // Arguments after the first are ignored.
                if (args.Length >0)
                {
                    Application.Run(new FrmInterface(args[0]));
                }
                else
                {
                    Application.Run(new FrmInterface());
                }
                
            }
            catch (Exception e) { MessageBox.Show(e.ToString()); }

           
            
        }
    }
}
