/*
 * Drives a serial bootloader through handshake, erase, erase-complete polling, line-by-line
 * programming and reset, and also picks and decrypts the firmware file that feeds it.
 * ReadBestUpdateFile produces the list of lines that the constructor takes. RunHexUpdate then
 * blocks in a polling loop until the device acknowledges reset, Terminate is called, or a timeout
 * faults. The loop and readData share NextCommand, done, InputBuffer and inactivityTimer: the loop
 * sends one command and waits, and readData checks each CR LF-terminated reply and picks the next
 * step. CommandState keeps the last command sent so that a timeout or a resend request can repeat
 * it, and it ends as Done or Faulted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.IO.Ports;
using PassiveControllerEntities;
using System.Windows.Forms;


namespace SinewaveSoftwareUpdate
{
    public class FirmwareUpdateLogic
    {
        #region properties

        /// <summary>
        /// Machine-wide application data folder plus a fixed subfolder; the trailing backslash lets
        /// a file name be appended directly.
        /// </summary>
        public readonly static string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EVDARIA\PQvision Sine Wave\";

        //There was a bug in the updates we pushed out that allowed multiple updates to be thrown
        //at the bootloader without waiting for a response from the bootloader which implicitly serialized update activities.
        //All FW builds after D2.1 have the serialization logic injected so the assumption of serialized interactions with the bootloader are valid.
        //The next rev that is greater than max hierarchy states is the upper bound to begin searching for FW, of a particular device
        public static string targetRev = string.Empty;

        static Dictionary<byte, byte> AsciiTable = new Dictionary<byte, byte>
        {
            {48,0},  // '0'
            {49,1},  // '1'
            {50,2},  // '2'
            {51,3},  // '3'
            {52,4},  // '4'
            {53,5},  // '5'
            {54,6},  // '6'
            {55,7},  // '7'
            {56,8},  // '8'
            {57,9},  // '9'
            {65,10}, // 'A'
            {66,11}, // 'B'
            {67,12}, // 'C'
            {68,13}, // 'D'
            {69,14}, // 'E'
            {70,15}, // 'F'
        };

        /// <summary>
        /// Reply codes read from byte 5 of a reply; readData compares them with the underlying
        /// values 0 to 7, so the member order is the wire format and must not change.
        /// </summary>
        private enum ACK_TYPE
        {
            ACK_HANDSHAKE_BOOT,
            ACK_HANDSHAKE_REC,
            ACK_ERASE,
            ACK_ERASE_COMPLETE,
            ACK_PROGRAM_LINE,
            ACK_PROGRAM_COMPLETE,
            ACK_RESET,
            ACK_REQUEST_RESEND
        };

        /// <summary>
        /// Serves two roles: NextCommand holds the step the loop runs next, and CommandState holds
        /// the last command sent, which Resend repeats; only Done and Faulted are final results.
        /// </summary>
        public enum COMMAND_STATE
        {
            Init,
            AwaitingResponse,
            Handshake,
            Erase,
            PollEraseComplete,
            Program,
            Reset,
            Resend,
            Done,
            Faulted
        };

        /// <summary>
        /// Input to GetCommand; only handshake, erase, poll-erase and reset map to fixed frames,
        /// because programming sends file lines instead.
        /// </summary>
        private enum COMMAND_TYPE
        {
            CMD_NO_OP,
            CMD_HANDSHAKE,
            CMD_ERASE,
            CMD_POLL_ERASE,
            CMD_PROGRAM,
            CMD_RESET,
            CMD_INVALID
        };

        /// <summary>
        /// Only REC_COMMAND, value 6, is checked, against byte 4 of a reply; the member order sets
        /// the values.
        /// </summary>
        private enum RECORD_TYPE
        {
            REC_DATA,                   //record type 0
            REC_END_OF_FILE,            //record type 1
            REC_EXTENDED_SEGMENT_ADDR,  //record type 2
            REC_START_SEGMENT_ADDR,     //record type 3
            REC_EXTENDED_LINEAR_ADDR,   //record type 4
            REC_START_LINEAR_ADDR,      //record type 5
            REC_COMMAND,                //record type 6
            REC_INVALID
        };

        /// <summary>
        /// Result codes returned by ReadBestUpdateFile, not thrown.
        /// </summary>
        public enum FirmwareUpdateFileException
        {
            noError,
            unknownSoftware,
            noSoftwareNeeded,
            noPqcFileFound,
            exceptionFound
        }

        /// <summary>
        /// Last command sent, repeated on Resend; set to Done or Faulted when RunHexUpdate
        /// finishes.
        /// </summary>
        public COMMAND_STATE CommandState { get; private set; }
        /// <summary>
        /// Written both by the loop and by readData when a valid reply arrives.
        /// </summary>
        private COMMAND_STATE NextCommand;

        /// <summary>
        /// Reply bytes gathered across DataReceived events until a frame ending in CR LF can be
        /// checked.
        /// </summary>
        private List<byte> InputBuffer;
        /// <summary>
        /// Index into HexLines of the next line to send; advanced after each send and stepped back
        /// by Resend.
        /// </summary>
        private int LineToSend;
        /// <summary>
        /// Loop exit flag, set by a reset acknowledgement, by Terminate or by the timeout check.
        /// </summary>
        private bool done;

        private string[] HexLines;
        private int TotalHexLines;

        /// <summary>
        /// Time of the last accepted reply, or of construction; the loop faults when this grows too
        /// old.
        /// </summary>
        private DateTime inactivityTimer;
        private const int MAX_INACTIVITY_MS = 5000;
        /// <summary>
        /// Erase may take up to this long, so the 5 s limit is waived while PollEraseComplete is
        /// the last command sent.
        /// </summary>
        private const int MAX_ERASE_FLASH_MS = 30000;

        /// <summary>
        /// Milliseconds to wait for a reply to one command before the loop switches to Resend.
        /// </summary>
        private int responseTimeout = 100;

        public PQconnectConnection Connection;
        #endregion

        #region constructor
        /// <summary>
        /// Starts in Handshake. The port is built and its DataReceived handler attached here, but
        /// the port is opened only by RunHexUpdate. Time spent before RunHexUpdate counts against
        /// the first inactivity limit.
        /// </summary>
        public FirmwareUpdateLogic(string comPort, List<string> hexLines)
        {
            HexLines = hexLines.ToArray();
            TotalHexLines = HexLines.Length;

            InputBuffer = new List<byte>();
            LineToSend = 0;
            done = false;

            NextCommand = COMMAND_STATE.Handshake;
            CommandState = COMMAND_STATE.Handshake;

            Connection = new PQconnectConnection(comPort);

            Connection.serialPort.DataReceived += new SerialDataReceivedEventHandler(readData);

            inactivityTimer = DateTime.Now;
        }
        #endregion

        #region methods      

        /// <summary>
        /// SerialPort.Write(string) encodes the text with the port's Encoding; file lines keep
        /// their own CR LF, so nothing is appended.
        /// </summary>
        public static void SerialSend(SerialPort sp, string data)
        {
            sp.Write(data);
        }

        /// <summary>
        /// Blocks the caller until done is set. Each pass either sends one command and switches to
        /// AwaitingResponse, or checks that wait for a timeout; readData is what moves NextCommand
        /// forward on success.
        /// </summary>
        public void RunHexUpdate()
        {
            DateTime start = DateTime.Now;
            // thesame counts back-to-back Program sends whose progress, rounded to 0.1 %, has not
            // changed; lasts holds the previous rounded value.
            int thesame = 0;
            double lasts = 0;

            try
            {
                Connection.serialPort.Open();
                Console.WriteLine("Com port open");

                while (!done)
                {
                    //30 seconds to erase flash is max. Only take this amount of time in PollEraseComplete so that a longer erase does not timeout before we have a change to PollForErase complete
                    if (DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_ERASE_FLASH_MS || (this.CommandState != COMMAND_STATE.PollEraseComplete && DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_INACTIVITY_MS))
                    {
                        // Example: 6 s after the last accepted reply faults in any state except
                        // PollEraseComplete, which is allowed up to 30 s. inactivityTimer moves
                        // only when readData accepts a reply, so resends do not extend it.
                        this.ClosePort();
                        CommandState = COMMAND_STATE.Faulted;

                        //stop the updating.
                        done = true;
                        break;
                    }

                    switch (NextCommand)
                    {
                        case COMMAND_STATE.AwaitingResponse:
                            // Mono never raises DataReceived, so a waiting reply is read here.
                            if (Type.GetType("Mono.Runtime") != null && Connection.serialPort.BytesToRead > 0) readData(Connection.serialPort, null);
                            // Checked on every pass with no sleep; after 100 ms without readData
                            // changing NextCommand, the previous command is repeated.
                            if (DateTime.Now.Subtract(start).TotalMilliseconds > responseTimeout)
                            {
                                NextCommand = COMMAND_STATE.Resend;
                            }
                            break;
                        // Each send case records start, stores itself in CommandState for Resend,
                        // and sets AwaitingResponse before writing, so a fast reply handled by
                        // readData is not overwritten afterwards.
                        case COMMAND_STATE.Handshake:
                            Console.WriteLine("Requesting Handshake");
                            start = DateTime.Now;
                            CommandState = COMMAND_STATE.Handshake;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_HANDSHAKE));
                            break;
                        case COMMAND_STATE.Erase:
                            Console.WriteLine("Requesting Erase...");
                            start = DateTime.Now;
                            CommandState = COMMAND_STATE.Erase;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_ERASE));
                            break;
                        case COMMAND_STATE.PollEraseComplete:
                            Console.WriteLine("Requesting Erase Comlete Confirmation...");
                            start = DateTime.Now;
                            CommandState = COMMAND_STATE.PollEraseComplete;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_POLL_ERASE));
                            break;
                        case COMMAND_STATE.Program:
                            Console.WriteLine("Requesting Program - line " + LineToSend);
                            start = DateTime.Now;

                            // Computed before LineToSend is incremented, so it reports the lines
                            // already sent.
                            var rounded_progress = Math.Round((LineToSend * 100.0) / TotalHexLines, 1);
                            Console.WriteLine((LineToSend * 100.0) / TotalHexLines + "% complete");
                            CommandState = COMMAND_STATE.Program;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            // After the last line the device must answer with
                            // ACK_PROGRAM_COMPLETE, since another Program step would index past
                            // the array and the outer catch would turn that into Faulted.
                            SerialSend(Connection.serialPort, HexLines[LineToSend++]);

                            if (lasts == rounded_progress)
                            {
                                thesame++;
                            }
                            else
                            {
                                thesame = 0;
                            }

                            // Example: with 200000 lines each 0.1 % step spans about 200 sends, so
                            // more than 100 equal values in a row set NextCommand to Faulted. No
                            // case handles Faulted, so unless a later reply sets NextCommand
                            // again, the loop idles until the inactivity check ends it.
                            if (thesame > 100)
                            {
                                thesame = 0;
                                CommandState = COMMAND_STATE.Program;
                                NextCommand = COMMAND_STATE.Faulted;
                            }

                            lasts = rounded_progress;
                            break;
                        case COMMAND_STATE.Reset:
                            Console.WriteLine("Requesting Reset");
                            start = DateTime.Now;
                            CommandState = COMMAND_STATE.Reset;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_RESET));
                            break;
                        // Reached by a reply timeout or by ACK_REQUEST_RESEND; for Program the
                        // index is stepped back so the same line goes out again.
                        case COMMAND_STATE.Resend:
                            Console.WriteLine("Resending previous command\n");
                            start = DateTime.Now;
                            NextCommand = this.CommandState;

                            if (NextCommand == COMMAND_STATE.Program)
                            {
                                --LineToSend;
                            }
                            break;
                    }

                }
                // Any exit other than the timeout fault, including Terminate, is reported as Done.
                if (this.CommandState != COMMAND_STATE.Faulted)
                {
                    CommandState = COMMAND_STATE.Done;
                }

                Connection.serialPort.Close();
            }
            catch (IOException ioexception)
            {
                Console.WriteLine(ioexception);
                // IOException from opening, reading or writing the port ends as Faulted; ClosePort
                // logs any error from closing.
                CommandState = COMMAND_STATE.Faulted;
                this.ClosePort();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Any other exception, including an index past the end of HexLines, also ends as
                // Faulted.
                CommandState = COMMAND_STATE.Faulted;

                if (Connection.serialPort.IsOpen)
                {
                    Connection.serialPort.Close();
                }
            }
        }

        /// <summary>
        /// Picks the newest revision above the device's current one whose folder updateDirectory,
        /// revision, detectedMCUModule, model holds a .pqc file. It decrypts the first such file
        /// and returns its lines through hexLines. revision must be a SoftwareRevHierarchy member,
        /// or the result is unknownSoftware.
        /// </summary>
        public static FirmwareUpdateFileException ReadBestUpdateFile(string model, string revision, string detectedMCUModule, string updateDirectory, out List<string> hexLines)
        {
            Console.WriteLine("Got past first check ");

            FirmwareUpdateFileException returnStatus = FirmwareUpdateFileException.noError;

            // Assigned first so that the out list is empty on every failure path.
            hexLines = new List<string>();

            // Cleared so that an early return leaves no revision from an earlier call.
            targetRev = string.Empty;

            // Max compares underlying values, so the member with the highest value counts as the
            // newest revision.
            SoftwareRevHierarchy maxHierarchy = Enum.GetValues(typeof(SoftwareRevHierarchy)).Cast<SoftwareRevHierarchy>().Max <SoftwareRevHierarchy>();
            Console.WriteLine("Got past second check " + maxHierarchy);
            //Don't allow continuing update
            if (revision == maxHierarchy.ToString())
            {
                // The current revision is already the newest; this is checked by name before
                // parsing.
                return FirmwareUpdateFileException.noSoftwareNeeded;
            }

            // Update current desired software revision (x-asset) message
            // to adjust for need for C1.4 FW when current FW is a C1.3 FW.
            // New desired FW in these cases will be C1.4.
            // Inverter FW does not currently support this work-around.
            // This work-around will not be needed for next generation of products.
            // Foundation is being set to be more forgiving for future
            // need to limit FW revs like this throughout its development.
            try
            {
                // Enum.Parse accepts a member name or a numeric string; anything else throws
                // ArgumentException, which is reported below as unknownSoftware.
                var thresholdValue = (SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), revision);
                // Enum.GetValues returns members sorted by value, so this list runs from the
                // oldest newer revision to the newest.
                var valuesAboveThreshold = Enum.GetValues(typeof(SoftwareRevHierarchy)).Cast<SoftwareRevHierarchy>().Where(s => s > thresholdValue).ToList();
                Console.WriteLine("Value of ThresholdValue is: " + valuesAboveThreshold.ToString());

                //Only execute if a valid review has been found.
                if (valuesAboveThreshold.Count > 0)
                {
                    string dirStructure = string.Empty;

                    System.Console.WriteLine("Detected module " + detectedMCUModule + "");
                    // updateDirectory is concatenated as is, so it must end with a backslash.
                    dirStructure = maxHierarchy.ToString() + "\\" + detectedMCUModule + "\\" + model + "\\";

                    // The newest revision is taken when its folder exists, without checking for a
                    // .pqc file. If that folder holds none, the check below returns noPqcFileFound
                    // rather than trying older revisions.
                    if (valuesAboveThreshold.Contains(maxHierarchy) && Directory.Exists(updateDirectory + dirStructure))
                    {
                        targetRev = maxHierarchy.ToString();

                        Console.WriteLine("Max Value was recongized:  " + updateDirectory + dirStructure + "");
                    }
                    else
                    {
                        //If the max value is not recognized go through hierarchy from greatest to least to determine what to update to
                        Console.WriteLine("Looping through ValueAboveThreshold");

                        // Walks from newest to oldest and stops at the first folder that has a
                        // .pqc file. Example: with newer revisions X below Y and only X holding a
                        // file, Y is tried first and then X is kept. If none match, targetRev and
                        // dirStructure stay at the oldest revision tried and the check below
                        // fails.
                        for (int i = valuesAboveThreshold.Count - 1; i >= 0; i--)
                        {
                            targetRev = valuesAboveThreshold[i].ToString();
                            dirStructure = targetRev + "\\" + detectedMCUModule + "\\" + model + "\\";
                            System.Console.WriteLine(updateDirectory + dirStructure + "");

                            if (Directory.Exists(updateDirectory + dirStructure) && Directory.GetFiles(updateDirectory + dirStructure, "*.pqc").Count() > 0)
                            {
                                break;
                            }
                        }
                    }

                    if (Directory.Exists(updateDirectory + dirStructure) && Directory.GetFiles(updateDirectory + dirStructure, "*.pqc").Count() > 0)
                    {
                        // Only the first path GetFiles returns is used, and that method does not
                        // guarantee an order, so with several .pqc files the choice is not fixed.
                        using (FileStream fileStream = new FileStream(Directory.GetFiles(updateDirectory + dirStructure, "*.pqc")[0], FileMode.Open))
                        {
                            byte[] key = new byte[16];
                            byte[] iv = new byte[16];
                            AesManaged aesManaged = new AesManaged();
                            aesManaged.Padding = PaddingMode.PKCS7;
                            aesManaged.Mode = CipherMode.CBC;
                            // Reads through an AES-CBC decryptor built from the key and iv arrays;
                            // PKCS7 padding is stripped at the end, and a padding mismatch throws
                            // CryptographicException, reported as exceptionFound.
                            CryptoStream cryptoStream = new CryptoStream(fileStream, aesManaged.CreateDecryptor(key, iv), CryptoStreamMode.Read);

                            List<char> characters = new List<char>();
                            int i = 0;
                            // Each decrypted byte becomes one char with the same code.
                            while ((i = cryptoStream.ReadByte()) != -1)
                            {
                                characters.Add((char)i);
                            }

                            string file = new string(characters.ToArray());
                            // Adds a '-' after every CR LF and splits on '-', so each piece keeps
                            // its CR LF, then drops the first piece. Example: lines :A and :B,
                            // each ending in CR LF, split into :A, :B and an empty string, and the
                            // last two are kept. A '-' inside a line would also split it.
                            hexLines = file.Replace("\r\n", "\r\n-").Split('-').ToList().GetRange(1, (file.Replace("\r\n", "\r\n-").Split('-').ToList().Count())-1);

                            return returnStatus;
                        }
                    }
                    else
                    {
                        return FirmwareUpdateFileException.noPqcFileFound;
                    }
                }
                else
                {
                    return FirmwareUpdateFileException.noSoftwareNeeded;
                }
            }
            catch (ArgumentException e)
            {
                // Besides an unknown revision name, this also catches argument errors from the
                // file and directory calls.
                Console.WriteLine(e.ToString());
                returnStatus = FirmwareUpdateFileException.unknownSoftware;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                returnStatus = FirmwareUpdateFileException.exceptionFound;
            }

            return returnStatus;
        }

        /// <summary>
        /// Runs on the DataReceived thread, or from the loop under Mono, and appends the waiting
        /// bytes. A reply is a binary frame: ':' first, record type at index 4, ack code at index
        /// 5, then a checksum byte, CR and LF. Only a frame with a matching checksum and record
        /// type 6 changes NextCommand or resets the timer; partial frames stay buffered.
        /// </summary>
        private void readData(object sender, SerialDataReceivedEventArgs e)
        {
            int iBytes = Connection.serialPort.BytesToRead;
            Connection.receivedData = new byte[iBytes];
            Connection.serialPort.Read(Connection.receivedData, 0, iBytes);
            InputBuffer.AddRange(Connection.receivedData);

            //discard input characters until finding a start character.
            while (InputBuffer.Count > 0 && InputBuffer[0] != ':')
            {
                // Drops bytes before the start byte so that the field positions line up.
                InputBuffer.RemoveAt(0);
            }

            if (InputBuffer.Count > 3 && InputBuffer[(InputBuffer.Count) - 2] == 13 && InputBuffer[(InputBuffer.Count) - 1] == 10)    //check for CR LF
            {
                // Covers the bytes after ':' up to, but not including, the checksum, CR and LF.
                // Example: a 9-byte buffer sums indexes 1 to 5 and compares the result with index
                // 6.
                byte checksum_calc = ComputeChecksum(InputBuffer.GetRange(1, InputBuffer.Count - 4).ToArray());
                byte checksum = InputBuffer[InputBuffer.Count - 3];

                if (checksum_calc == checksum && InputBuffer[4] == (byte)RECORD_TYPE.REC_COMMAND)
                {
                    inactivityTimer = DateTime.Now;
                    // Unknown codes still reset the timer but leave NextCommand at
                    // AwaitingResponse, so the loop resends after its timeout.
                    switch (InputBuffer[5])
                    {
                        case (byte)ACK_TYPE.ACK_HANDSHAKE_BOOT:
                            Console.WriteLine("Handshake acknowledge received. Bootloader recognized.\n");
                            NextCommand = COMMAND_STATE.Erase;
                            break;
                        /* This case is not expected since it indicates recovery so old device was probably used*/
                        case (byte)ACK_TYPE.ACK_HANDSHAKE_REC:
                            Console.WriteLine("Handshake acknowledge received. Recovery recognized.\n");
                            NextCommand = COMMAND_STATE.Erase;
                            break;
                        case (byte)ACK_TYPE.ACK_ERASE:
                            Console.WriteLine("Erase acknowledge received.\n");
                            NextCommand = COMMAND_STATE.PollEraseComplete;
                            break;
                        case (byte)ACK_TYPE.ACK_ERASE_COMPLETE:
                            Console.WriteLine("Erase complete acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Program;
                            break;
                        case (byte)ACK_TYPE.ACK_PROGRAM_LINE:
                            Console.WriteLine("Program acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Program;
                            break;
                        case (byte)ACK_TYPE.ACK_PROGRAM_COMPLETE:
                            Console.WriteLine("Program complete acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Reset;
                            break;
                        case (byte)ACK_TYPE.ACK_RESET:
                            Console.WriteLine("Reset acknowledge received.\n");
                            // Reset is the last step; the loop ends on its next pass and reports
                            // Done.
                            done = true;
                            break;
                        case (byte)ACK_TYPE.ACK_REQUEST_RESEND:
                            Console.WriteLine("Resend requested.\n");
                            NextCommand = COMMAND_STATE.Resend;
                            break;
                    }
                }

                // Every complete frame is dropped after checking, valid or not; a bad frame gets
                // no answer, so the loop's timeout brings a resend.
                InputBuffer = new List<byte>();
            }

        }

        //compute two's complement of summation of all bytes (except checksum)
        private static byte ComputeChecksum(byte[] data)
        {
            // The sum wraps modulo 256, and XOR with 0xFF plus one gives the two's complement; a
            // zero sum gives 256, which the cast turns back to 0. Example: 0x10 and 0x20 sum to
            // 0x30, giving 0xCF + 1 = 0xD0; 0xFF and 0x02 wrap to 0x01, giving 0xFF.
            byte checksum = 0;

            for (int i = 0; i < data.Count(); i++)
            {
                checksum += data[i];
            }

            checksum = (byte)((checksum ^ 0xFF) + 1);

            return checksum;
        }

        /// <summary>
        /// RunHexUpdate stops at its next pass, closes the port and reports Done.
        /// </summary>
        public void Terminate()
        {
            done = true;
        }

        /// <summary>
        /// Whole percent of lines sent, rounded down. Example: 37 of 200 lines gives 3700 / 200 =
        /// 18.
        /// </summary>
        public int GetProgrammingProgress()
        {
            if (TotalHexLines == 0) return 0;

            return LineToSend * 100 / TotalHexLines;
        }

        /// <summary>
        /// Closes the port only if it exists and is open, and logs rather than rethrows any error.
        /// </summary>
        public void ClosePort()
        {
            try
            {

                if (Connection.serialPort != null && Connection.serialPort.IsOpen)
                {
                    Connection.serialPort.Close();
                }
            }
            catch (Exception error)
            {
                System.Console.WriteLine(error.Message);
                System.Console.WriteLine(error.StackTrace);
            }
        }

        /// <summary>
        /// Returns the fixed frame for a control command, ending in CR LF like a file line; other
        /// types give an empty string.
        /// </summary>
        private static string GetCommand(COMMAND_TYPE CommandType)
        {
            switch (CommandType)
            {
                case COMMAND_TYPE.CMD_HANDSHAKE:
                    return ":0100000601F8\r\n";
                case COMMAND_TYPE.CMD_ERASE:
                    return ":0100000602F7\r\n";
                case COMMAND_TYPE.CMD_POLL_ERASE:
                    return ":0100000603F6\r\n";
                case COMMAND_TYPE.CMD_RESET:
                    return ":0100000605F4\r\n";
                default:
                    return string.Empty;
            }
        }

        #endregion

    }

}
