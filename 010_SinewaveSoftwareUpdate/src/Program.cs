/*
 * Starts the update window from a single '#'-separated command-line argument, then launches
 * PQvision.exe whether or not the update could start. The argument must split into exactly six
 * fields; a wrong count or a non-numeric field leads to an error message box instead of the
 * window.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using PassiveControllerData;

namespace SinewaveSoftwareUpdate
{

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            System.Console.WriteLine("arges: {0}", string.Join(" ", args));
            string[] dataParams = new string[0];
            // More than one argument, or none, leaves dataParams empty, so the count check below
            // fails.
            if (args.Length == 1)
            {
                dataParams = args[0].Split('#');
            }
            try
            {
                System.Console.WriteLine("args.Length:" + args.Length);
                System.Console.WriteLine("dataParams.Length:" + dataParams.Length);
                if (dataParams.Length == 6)
                {
                    // Fields 0, 1 and 2 must parse as integers; field 1 is cast to Parity, where 0
                    // to 4 are None, Odd, Even, Mark and Space.
                    SerialInterface serialInterface = new SerialInterface(@dataParams[3],
                                                                          (Parity)(Convert.ToInt32(dataParams[1])),
                                                                          Convert.ToInt32(dataParams[0]),
                                                                          100);
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Application.Run blocks until the form closes; closeComs runs only after
                    // that.
                    Application.Run(new FirmwareUpdate(serialInterface, Convert.ToInt32(dataParams[2]), Convert.ToString(dataParams[4]), Convert.ToString(dataParams[5])));
                    serialInterface.closeComs();
                }
                else throw new System.ArgumentException("Passed arguments are invalid or missing.");
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);

                System.Windows.Forms.MessageBox.Show("Unable to start update process." + e.Message.ToString(),
                                                     "Update Error",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                //Start PQvision after update process
                if (System.IO.File.Exists(@".\PQvision.exe"))
                {
                    // Runs after success or failure; the path is relative to the working
                    // directory, and field 3 is passed on when at least four fields were given.
                    System.Diagnostics.Process.Start(@".\PQvision.exe", ((dataParams.Length >= 4) ? dataParams[3] : ""));
                }
            }
        }
    }
}
