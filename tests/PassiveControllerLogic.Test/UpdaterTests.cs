/*
 * Tests three firmware updaters (the hex flash utility, the 008 updater and the 010 updater)
 * against one external device process, plus image selection, image decryption and checksum
 * handling. BootloaderFixture launches that process once for the whole class and collects its
 * standard output under a lock. Each flashing test first switches the device into its bootloader
 * over Modbus, which also clears the collected output. It then runs an updater on the same port
 * and counts programmed lines from the reset message the process prints. The checksum test uses a
 * socat pty pair instead, so that the test itself can act as the bootloader.
 */
extern alias PassiveSoftwareUpdate;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Hex_Flash_Utility;
using PassiveControllerData;
using PassiveControllerEntities;
using Xunit;
using FirmwareUpdateLogic008 = PassiveSoftwareUpdate::PassiveSoftwareUpdate.FirmwareUpdateLogic;
using FirmwareUpdateLogic010 = SinewaveSoftwareUpdate.FirmwareUpdateLogic;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The controller stand-in (stubs/start-device.sh, model 103, revision E) on a free
    /// /dev/ttyUSB&lt;n&gt; of its own. Its output tells
    /// how many lines its bootloader programmed. Needs setup.sh and the pty shim preloaded.
    /// </summary>
    public sealed class BootloaderFixture : IDisposable
    {
        /// <summary>
        /// Serial path the device process serves, built from the port number passed to its start
        /// script.
        /// </summary>
        public readonly string Port;
        /// <summary>
        /// Filled on the process's output thread and read on test threads, so every access locks on
        /// this list.
        /// </summary>
        readonly List<string> output = new List<string>();
        readonly Process device;

        public BootloaderFixture()
        {
            int n = Device.FreePort();
            Port = "/dev/ttyUSB" + n;
            device = new Process { StartInfo = new ProcessStartInfo("bash", $"\"{UpdaterTests.Root}/stubs/start-device.sh\" 103 E {n}") { UseShellExecute = false, RedirectStandardOutput = true } };
            // At end of stream e.Data is null, which is why each reader of this list checks for
            // null lines.
            device.OutputDataReceived += (sender, e) => { lock (output) output.Add(e.Data); };
            device.Start();
            device.BeginOutputReadLine();
            // Blocks until the process prints its banner, so no test opens the port before the
            // device listens.
            DeviceTests.Until(() => { lock (output) return output.Any(line => line != null && line.StartsWith("controller stand-in")); });
        }

        /// <summary>Writes BOOTLOADER_START, as each updater does before it flashes.</summary>
        public void EnterBootloader()
        {
            // The fixture is shared by the class, so clearing here means AssertProgrammed only
            // sees the reset message from this flash.
            lock (output) output.Clear();
            var serialInterface = new SerialInterface(Port, Parity.Even, 115200, 100);
            Assert.True(ModbusInterface.WriteModbusSingle(serialInterface, 10, 900, (int)PRODUCT_MODES.BOOTLOADER));
            // Closes the port so the updater under test can open it next.
            serialInterface.closeComs();
        }

        /// <summary>The revision the device reports in DSP_SW_VER.</summary>
        public string Revision()
        {
            var serialInterface = new SerialInterface(Port, Parity.Even, 115200, 100);
            ModbusPacket reply = ModbusInterface.ReadModbus(serialInterface, 10, (int)UiParameterMap.DSP_SW_VER);
            serialInterface.closeComs();
            Assert.True(reply.isValid);
            return PCLogic.getRevStringFromInt(reply.data[0]);
        }

        /// <summary>A line sent again after 100 ms without an answer is programmed again.</summary>
        public void AssertProgrammed(int lines)
        {
            // Uses >= rather than equality because a resent line counts twice, so a flash of 3
            // records may report 4.
            DeviceTests.Until(() =>
            {
                lock (output)
                    return output.Select(line => Regex.Match(line ?? "", @"^bootloader reset after (\d+) programmed lines"))
                        .Any(match => match.Success && int.Parse(match.Groups[1].Value) >= lines);
            });
        }

        public void Dispose()
        {
            // Runs the external kill command on the process id, then waits at most 5 s for the
            // process to end.
            Process.Start("kill", device.Id.ToString()).WaitForExit();
            device.WaitForExit(5000);
        }
    }

    /// <summary>
    /// xUnit builds one BootloaderFixture for this class, passes it to every test and disposes it
    /// after the last one.
    /// </summary>
    public class UpdaterTests : IClassFixture<BootloaderFixture>
    {
        public static readonly string Root = FindRoot();

        /// <summary>Three data records and the end-of-file record, as the image script writes them.</summary>
        static readonly List<string> HexLines = new List<string>
        {
            ":1000000000070E151C232A31383F464D545B6269A8\r\n",
            ":1000100070777E858C939AA1A8AFB6BDC4CBD2D998\r\n",
            ":10002000E0E7EEF5FC030A11181F262D343B424988\r\n",
            ":00000001FF\r\n",
        };

        readonly BootloaderFixture device;

        public UpdaterTests(BootloaderFixture device)
        {
            this.device = device;
        }

        static string FindRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory ends in a separator, and GetDirectoryName of "a/b/" returns "a/b"
            // itself, so trimming is needed for each step to climb one level.
            while (!File.Exists(Path.Combine(root, "PassiveController.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            return root;
        }

        [Fact]
        public void HexFlashUtilityFlashesAHexFileToDone()
        {
            // GetTempFileName creates an empty file, which the next line overwrites with the
            // records.
            string hexFile = Path.GetTempFileName();
            File.WriteAllText(hexFile, string.Concat(HexLines));
            device.EnterBootloader();

            var flasher = new HexFlashUtility(device.Port, hexFile);
            flasher.RunHexUpdate();

            Assert.Equal(COMMAND_STATE.Done, flasher.CommandState);
            // Three data records are expected; the end-of-file record is not counted.
            device.AssertProgrammed(3);
        }

        /// <summary>
        /// 008 runs 005's form with its flashing under the form's name for it; the device at E,
        /// flashed with the shipped image, then reports the image's revision.
        /// </summary>
        [Fact]
        public void PassiveSoftwareUpdateFlashesThroughItsFirmwareUpdateLogicToDone()
        {
            string images = Path.Combine(Root, "002_PassiveControllerInterface/AppData/Update Images") + Path.DirectorySeparatorChar;
            // Selects the shipped image a Non-Kit device at revision E should get, and checks the
            // device starts at E before flashing.
            Assert.Equal(FirmwareUpdateLogic008.FirmwareUpdateFileException.noError, FirmwareUpdateLogic008.ReadBestUpdateFile("Non-Kit", "E", images, out List<string> lines));
            Assert.Equal("E", device.Revision());
            device.EnterBootloader();

            // The 008 assembly's own HexFlashUtility, reached through the extern alias, takes the
            // image lines instead of a file path.
            var flasher = new PassiveSoftwareUpdate::Hex_Flash_Utility.HexFlashUtility(device.Port, lines);
            flasher.RunHexUpdate();

            Assert.Equal(FirmwareUpdateLogic008.COMMAND_STATE.Done, flasher.CommandState);
            device.AssertProgrammed(9);
            Assert.Equal("CT", device.Revision());
        }

        /// <summary>A device that does not answer (another slave id) ends the device-info read in its error.</summary>
        [Fact]
        public void DeviceInfoOfAnUnansweringDeviceEndsInItsError() => UiThread.Run(() =>
        {
            using (var dialogs = new KitAndReplacementTests.Dialogs())
            using (var form = new FirmwareUpdate(new SerialInterface(device.Port, Parity.Even, 115200, 100), 11))
            {
                // Pumps the message loop for up to 30 s so that the form's work can run and raise
                // its dialog.
                DateTime end = DateTime.Now.AddSeconds(30);
                while (dialogs.Messages.Count == 0 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // Assert.Single also fails if more than one message appeared.
                Assert.Equal("Unable to read device information.", Assert.Single(dialogs.Messages));
            }
        });

        [Fact]
        public void SinewaveSoftwareUpdateFlashesToDone()
        {
            device.EnterBootloader();

            // The 010 logic takes the records directly rather than a file path.
            var flasher = new FirmwareUpdateLogic010(device.Port, HexLines);
            flasher.RunHexUpdate();

            Assert.Equal(FirmwareUpdateLogic010.COMMAND_STATE.Done, flasher.CommandState);
            device.AssertProgrammed(3);
        }

        [Fact]
        public void BestImageIsTheNewestRevisionFolderHoldingOneForTheModel()
        {
            // The GUID in "N" format keeps concurrent runs from sharing a folder.
            string images = Path.Combine(Path.GetTempPath(), "images" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            string shipped = Path.Combine(Root, "002_PassiveControllerInterface/AppData/Update Images/CT/Kit/PQC_Kit_CT.pqc");
            // One copy of the same shipped image per folder, so only the folder names decide which
            // revision is picked.
            foreach (string folder in new[] { "THVD/Kit", "CT/Non-Kit" })
            {
                Directory.CreateDirectory(images + folder);
                File.Copy(shipped, Path.Combine(images + folder, "image.pqc"));
            }

            // The newest revision's folder when it exists, else the newest below it that holds an image.
            Assert.Equal(FirmwareUpdateLogic008.FirmwareUpdateFileException.noError, FirmwareUpdateLogic008.ReadBestUpdateFile("Non-Kit", "E", images, out _));
            Assert.Equal("CT", FirmwareUpdateLogic008.targetRev);
            Assert.Equal(FirmwareUpdateLogic008.FirmwareUpdateFileException.noError, FirmwareUpdateLogic008.ReadBestUpdateFile("Kit", "E", images, out _));
            Assert.Equal("THVD", FirmwareUpdateLogic008.targetRev);
            // Nothing newer than THVD for this model; the newest revision needs none.
            Assert.Equal(FirmwareUpdateLogic008.FirmwareUpdateFileException.noPqcFileFound, FirmwareUpdateLogic008.ReadBestUpdateFile("Kit", "THVD", images, out _));
            Assert.Equal(FirmwareUpdateLogic008.FirmwareUpdateFileException.noSoftwareNeeded, FirmwareUpdateLogic008.ReadBestUpdateFile("Kit", "CT", images, out _));
        }

        [Fact]
        public void ImageMadeByTheScriptDecryptsToItsHexRecords()
        {
            string images = Path.Combine(Root, "010_SinewaveSoftwareUpdate/AppData/Update Images") + Path.DirectorySeparatorChar;

            // Reads the image that the script produced for model SWF at revision E.
            Assert.Equal(FirmwareUpdateLogic010.FirmwareUpdateFileException.noError,
                FirmwareUpdateLogic010.ReadBestUpdateFile("SWF", "E", "F2809", images, out List<string> lines));

            // The first line names the image and is dropped; eight data records, the revision ("CT",
            // low byte first) at FFF0 and the end of file follow.
            Assert.Equal(HexLines.Take(3), lines.Take(3));
            // Skip(8) must yield exactly three entries, so lines holds eleven, the last an empty
            // string.
            Assert.Equal(new[] { ":02FFF000435478\r\n", ":00000001FF\r\n", "" }, lines.Skip(8));
            // Take(10) leaves out the trailing empty string, whose length would make the Range
            // count negative.
            foreach (string record in lines.Take(10))
            {
                // Drops ':' and CR LF, leaving two hex digits per byte; ":00000001FF\r\n" has 13
                // characters and gives 5 bytes, 00 00 00 01 FF.
                byte[] bytes = Enumerable.Range(0, (record.Length - 3) / 2).Select(i => Convert.ToByte(record.Substring(1 + 2 * i, 2), 16)).ToArray();
                // Intel HEX records sum to zero mod 256; the bytes above total 0x100, which is 0
                // mod 256.
                Assert.Equal(0, bytes.Sum(b => b) % 256);
            }
        }

        [Fact]
        public void ReplyWithABadChecksumIsIgnoredAndTheCommandSentAgain()
        {
            string ends = Path.Combine(Path.GetTempPath(), "bootpeer" + Guid.NewGuid().ToString("N"));
            // socat links two raw ptys without echo, so bytes written at one end arrive unchanged
            // at the other.
            Process socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={ends}a pty,raw,echo=0,link={ends}b") { UseShellExecute = false });
            try
            {
                DeviceTests.Until(() => File.Exists(ends + "a") && File.Exists(ends + "b"));
                // A buffer size of 1 keeps the stream from holding back bytes, so each write
                // reaches the flasher at once.
                using (var peer = new FileStream(ends + "b", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    // The flasher talks on end a while the test plays the bootloader on end b.
                    var flasher = new HexFlashUtility(ends + "a", HexLines);
                    Task run = Task.Run(() => flasher.RunHexUpdate());
                    // The handshake command, then acknowledgements ':' 01 00 00 06 00 <checksum> CR LF.
                    Task<int> handshake = Task.Run(() => { int b; while ((b = peer.ReadByte()) != '\n') { } return b; });
                    Assert.True(handshake.Wait(5000));

                    // Bytes 01 00 00 06 00 sum to 7, so the right checksum is 0x100 - 7 = 0xF9;
                    // 0xF8 is deliberately wrong.
                    peer.Write(new byte[] { (byte)':', 1, 0, 0, 6, 0, 0xF8, (byte)'\r', (byte)'\n' }, 0, 9);
                    // Gives the flasher half a second to react; staying in Handshake shows that
                    // the bad reply was dropped.
                    Thread.Sleep(500);
                    Assert.Equal(COMMAND_STATE.Handshake, flasher.CommandState);

                    peer.Write(new byte[] { (byte)':', 1, 0, 0, 6, 0, 0xF9, (byte)'\r', (byte)'\n' }, 0, 9);
                    // With the correct checksum the same reply is accepted and the flasher moves
                    // on to erasing.
                    DeviceTests.Until(() => flasher.CommandState == COMMAND_STATE.Erase);

                    // Stops the update loop so the task can finish and the peer stream can close.
                    flasher.Terminate();
                    Assert.True(run.Wait(5000));
                }
            }
            finally
            {
                // Kills socat in finally so the pty pair is removed even if an assertion fails.
                socat.Kill();
            }
        }
    }
}
