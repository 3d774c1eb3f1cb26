/*
 * Entry point that takes a single argument holding four '#'-separated fields, opens a
 * SerialInterface from fields 3, 1 and 0, and runs the FirmwareUpdate form with field 2 as an
 * integer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using PassiveControllerData;

namespace Hex_Flash_Utility {
	public static class Program {
		[STAThread]
		public static void Main(string[] args) {
			string[] taskArgs = new string[0];

			try {
				if(args.Length == 1) {
					taskArgs = args[0].Split('#');
				}

				if(taskArgs.Length == 4) {
					SerialInterface useTopInterface = new SerialInterface(taskArgs[3], (System.IO.Ports.Parity)Convert.ToInt32(taskArgs[1]), Convert.ToInt32(taskArgs[0]), 100);
					try {
						Application.EnableVisualStyles();
						Application.SetCompatibleTextRenderingDefault(false);
						Application.Run(new FirmwareUpdate(useTopInterface, Convert.ToInt32(taskArgs[2])));
					}
					finally {
						// Runs after the form closes or throws, so the interface is closed either
						// way.
						useTopInterface.closeComs();
					}
				} else {
					throw new ArgumentException("Passed arguments are invalid or missing.");
				}
			}
			catch(Exception ex) {
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
				MessageBox.Show("Unable to start update process.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
            {
				// Runs on success and on failure alike, starting PQvision.exe from the working
				// directory with field 3 when four fields were parsed.
				if (System.IO.File.Exists(@".\PQvision.exe"))
				{
					Process.Start(@".\PQvision.exe", (taskArgs.Length == 4 ? taskArgs[3] : ""));
				}
            }
		}
	}
}
