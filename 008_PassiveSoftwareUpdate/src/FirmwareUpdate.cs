// 008's window is 005's FirmwareUpdate form, built into this program (see the csproj) rather than
// copied. Under the names that form uses, its flashing runs through 008's FirmwareUpdateLogic, and
// the subclass below takes the model and revision the main window passes and picks the image with
// FirmwareUpdateLogic.ReadBestUpdateFile.
global using COMMAND_STATE = PassiveSoftwareUpdate.FirmwareUpdateLogic.COMMAND_STATE;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveSoftwareUpdate;

namespace Hex_Flash_Utility
{
    /// <summary>
    /// The flasher 005's form creates, here 008's FirmwareUpdateLogic. A hex file is read keeping
    /// each line's CR LF, as the device expects every line terminated.
    /// </summary>
    public class HexFlashUtility : FirmwareUpdateLogic
    {
        public HexFlashUtility(string comPort, List<string> hexLines) : base(comPort, hexLines)
        {
        }

        public HexFlashUtility(string comPort, string hexFile)
            : base(comPort, File.ReadAllText(hexFile).Replace("\r\n", "\r\n?").Split('?').ToList())
        {
        }
    }
}

namespace PassiveSoftwareUpdate
{
    public class FirmwareUpdate : Hex_Flash_Utility.FirmwareUpdate
    {
        private readonly string model;
        private readonly string rev;

        /// <summary>
        /// model is the image folder (Kit, Non-Kit or DataSim) and rev the running revision, as
        /// the main window passes them.
        /// </summary>
        public FirmwareUpdate(SerialInterface serialInterface, int modbusSlaveID, string model, string rev)
            : base(serialInterface, modbusSlaveID)
        {
            this.model = model;
            this.rev = rev;
        }

        /// <summary>
        /// Any result but noError shows why and ends the program, as the form does for a missing image.
        /// </summary>
        protected override List<string> readBestUpdateFile(string detectedModel, string detectedRevision)
        {
            List<string> hexLines;
            FirmwareUpdateLogic.FirmwareUpdateFileException result =
                FirmwareUpdateLogic.ReadBestUpdateFile(model, rev, PCData.updateDirectory, out hexLines);
            if (result == FirmwareUpdateLogic.FirmwareUpdateFileException.noError)
            {
                targetRev = FirmwareUpdateLogic.targetRev;
                return hexLines;
            }
            if (result == FirmwareUpdateLogic.FirmwareUpdateFileException.noSoftwareNeeded)
            {
                MessageBox.Show("Present Software: " + rev + " is the latest PQconnect software.\nNo update needed!", "No Software Update Needed");
            }
            else
            {
                MessageBox.Show("Update image missing.", "Unable to Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Environment.Exit(0);
            return hexLines;
        }
    }
}
