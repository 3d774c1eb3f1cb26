/*
 * Entry point. It expects a single argument of six '#'-separated fields, opens a SerialInterface
 * from fields 0, 1 and 3, and runs the FirmwareUpdate form with fields 2, 4 and 5. Afterwards it
 * always tries to start a companion executable.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using PassiveControllerData;

namespace PassiveSoftwareUpdate
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string[] splitArgs = new string[0];

            if (args.Length == 1)
            {
                //split the arguments on delimeter
                splitArgs = args[0].Split('#');
            }

            try
            {
                // Any other field count, including when args is not exactly one string, throws
                // here and is reported in a message box.
                if (splitArgs.Length == 6)
                {
          //Create serial interface
                    var serialInterface = new SerialInterface(splitArgs[3], (Parity)Convert.ToInt32(splitArgs[1]), Convert.ToInt32(splitArgs[0]), 100);

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new FirmwareUpdate(serialInterface, Convert.ToInt32(splitArgs[2]), Convert.ToString(splitArgs[4]), Convert.ToString(splitArgs[5])));
                    serialInterface.closeComs();
                }
                else
                {
                    throw new ArgumentException("Passed arguments are invalid or missing.");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                //Log failure and exit
                MessageBox.Show("Unable to start update process." + e.Message.ToString(), "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after a failure; field 3 is passed on when at least four fields were
                // supplied, otherwise an empty argument.
                if (File.Exists(".\\PQvision.exe"))
                {
                    Process.Start(".\\PQvision.exe", splitArgs.Length >= 4 ? splitArgs[3] : "");
                }
            }
        }
    }
}
