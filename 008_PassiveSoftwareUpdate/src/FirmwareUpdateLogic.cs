/*
 * Runs a bootloader firmware update over a serial port. ReadBestUpdateFile picks a revision folder
 * above the device's revision, preferring the highest, then decrypts its .pqc file with AES-CBC
 * and splits the result into CRLF-terminated hex lines. The constructor takes those lines and a
 * port name. RunHexUpdate then polls a state machine that sends a handshake, an erase, erase
 * polls, each program line and a reset, in that order. Replies arrive through readData, which
 * rebuilds a ':'-framed, CRLF-terminated record, checks its checksum and, under stateLock, sets
 * NextCommand from the acknowledge code. NextCommand is shared by the polling loop and the receive
 * handler, while CommandState keeps the last command sent so that a timeout or resend request can
 * repeat it.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using PassiveControllerEntities;

namespace PassiveSoftwareUpdate
{
    public class FirmwareUpdateLogic
    {
        private enum RECORD_TYPE
        {
            REC_DATA,                   //Contains data and a 16-bit starting address for the data
            REC_END_OF_FILE,            //Must occur exactly once per file in the last line of the file.
            REC_EXTENDED_SEGMENT_ADDR,
            REC_START_SEGMENT_ADDR,
            REC_EXTENDED_LINEAR_ADDR,   //contains bits 31:16 of the Segment Base Address
            REC_START_LINEAR_ADDR,
            REC_COMMAND,
            REC_INVALID,
        };

        /// <summary>
        /// Selects which fixed record GetCommand returns; members without a case there, such as
        /// CMD_PROGRAM, give an empty string.
        /// </summary>
        private enum COMMAND_TYPE
        {
            CMD_NO_OP,
            CMD_HANDSHAKE,
            CMD_ERASE,
            CMD_POLL_ERASE,
            CMD_PROGRAM,
            CMD_RESET,
            CMD_INVALID,
        };
               
        /// <summary>
        /// Used both as the loop's next action (NextCommand) and as the public record of the last
        /// command sent (CommandState); AwaitingResponse, Resend, Done and Faulted steer the loop
        /// and send nothing.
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
        /// readData casts the byte after the 0x06 marker straight to this type, so declaration
        /// order fixes the codes: ACK_HANDSHAKE_BOOT is 0, ACK_HANDSHAKE_REC is 1, and so on up to
        /// ACK_REQUEST_RESEND at 7.
        /// </summary>
        private enum ACK_TYPE
        {
            ACK_HANDSHAKE_BOOT,     //Handshake acknowledged - we are in bootloader
            ACK_HANDSHAKE_REC,      //Handshake acknowledged - we are in recovery mode
            ACK_ERASE,              //Erase received, erasing
            ACK_ERASE_COMPLETE,     //Erase Complete Acknowledged
            ACK_PROGRAM_LINE,
            ACK_PROGRAM_COMPLETE,
            ACK_RESET,
            ACK_REQUEST_RESEND,
        };

        /// <summary>
        /// Returned by ReadBestUpdateFile as a result code, not thrown; only noError comes with a
        /// filled hexLines.
        /// </summary>
        public enum FirmwareUpdateFileException
        {
            noError,
            unknownSoftware,
            noSoftwareNeeded,
            noPqcFileFound,
            exceptionFound,
        };

        /// <summary>
        /// Maps uppercase ASCII hex digits to their values 0 to 15; lowercase letters have no
        /// entry.
        /// </summary>
        private static Dictionary<byte, byte> AsciiTable = new Dictionary<byte, byte>
        {
            {(byte)'0', 0 },
            {(byte)'1', 1 },
            {(byte)'2', 2 },
            {(byte)'3', 3 },
            {(byte)'4', 4 },
            {(byte)'5', 5 },
            {(byte)'6', 6 },
            {(byte)'7', 7 },
            {(byte)'8', 8 },
            {(byte)'9', 9 },
            {(byte)'A', 10 },
            {(byte)'B', 11 },
            {(byte)'C', 12 },
            {(byte)'D', 13 },
            {(byte)'E', 14 },
            {(byte)'F', 15 },
        };

        /// <summary>
        /// Written by the RunHexUpdate loop and by readData on the serial event thread; stateLock
        /// covers readData's update and the timeout switch to Resend, so a reply that lands first
        /// is not overwritten by the timeout.
        /// </summary>
        COMMAND_STATE NextCommand;

        private readonly object stateLock = new object();

        /// <summary>
        /// Collects reply bytes across DataReceived events until a CR LF ends a record.
        /// </summary>
        List<byte> InputBuffer;

        /// <summary>
        /// Index into HexLines of the next line to send; it advances after each send, steps back
        /// one on Resend, and feeds GetProgrammingProgress.
        /// </summary>
        int LineToSend;
        /// <summary>
        /// Ends the RunHexUpdate loop; set by ACK_RESET, by Terminate, or by the inactivity check.
        /// </summary>
        bool done;
        string[] HexLines;
        int TotalHexLines = 0;

        /// <summary>
        /// Time of the last valid acknowledge, or of construction if none has arrived yet.
        /// </summary>
        private DateTime inactivityTimer;
        private const int MAX_INACTIVITY_MS = 5000;
        /// <summary>
        /// MAX_INACTIVITY_MS applies in every state except PollEraseComplete, where only the longer
        /// MAX_ERASE_FLASH_MS applies.
        /// </summary>
        private const int MAX_ERASE_FLASH_MS = 30000;

        /// <summary>
        /// Milliseconds to wait for a reply before resending; RunHexUpdate has a DateTime local of
        /// the same name, so it reads this field through this.
        /// </summary>
        private int responseTimeout = 100;

        public PQconnectConnection Connection;

        public COMMAND_STATE CommandState { get; private set; }

        /// <summary>
        /// Set by ReadBestUpdateFile to the chosen revision name, or left empty when none is
        /// chosen.
        /// </summary>
        public static string targetRev;

    /// <summary>
    /// Both states start at Handshake, so the first loop pass sends a handshake; readData is
    /// subscribed before RunHexUpdate opens the port. The inactivity clock starts here, so any
    /// delay before RunHexUpdate counts toward the 5 s limit.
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
      Connection.serialPort.DataReceived += (readData);

      inactivityTimer = DateTime.Now;
    }

    public static void SerialSend(SerialPort sp, string data)
    {
            sp.Write(data);
    }

    /// <summary>
    /// Blocks until done is set, then leaves CommandState at Done or Faulted; an exception also
    /// sets Faulted and closes the port.
    /// </summary>
    public void RunHexUpdate()
    {
            DateTime responseTimeout;
            // Local send time of the current command, compared with the 100 ms field
            // this.responseTimeout.
            responseTimeout = DateTime.Now;
            // repeatCmdCounter and lastProgPcnt count consecutive program sends whose rounded
            // percentage has not changed.
            int repeatCmdCounter = 0;
            double lastProgPcnt = 0;
            try
            {
                Connection.serialPort.Open();
                Console.WriteLine("Com port open");

                while (!done)
                {
                    // First check to see if we've had the standard 5s timeout, if so this is faulted.
                    // Additionally, the erase state requires an extended timeout because the chip is working.
                    if (DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_ERASE_FLASH_MS ||
                        (CommandState != COMMAND_STATE.PollEraseComplete &&
                        DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_INACTIVITY_MS))
                    {
                        // Example: 6 s after the last acknowledge, every state except
                        // PollEraseComplete faults here; at 30 s every state does.
                        ClosePort();
                        CommandState = COMMAND_STATE.Faulted;
                        done = true;
                        break;
                    }
                    switch (NextCommand)
                    {
                        case COMMAND_STATE.AwaitingResponse:
                            // Mono never raises DataReceived, so a waiting reply is read here.
                            if (Type.GetType("Mono.Runtime") != null && Connection.serialPort.BytesToRead > 0) readData(Connection.serialPort, null);
                            // After 100 ms with no valid reply the command is resent; the recheck
                            // under the lock keeps any command that readData set in the meantime.
                            if (DateTime.Now.Subtract(responseTimeout).TotalMilliseconds > this.responseTimeout)
                            {
                                lock (stateLock)
                                {
                                    if (NextCommand == COMMAND_STATE.AwaitingResponse)
                                    {
                                        NextCommand = COMMAND_STATE.Resend;
                                    }
                                }
                            }
                            break;
                        // Each sending case records the send time, sends, stores CommandState for
                        // a later Resend, and waits for a reply.
                        case COMMAND_STATE.Handshake:
                            Console.WriteLine("Requesting Handshake");
                            responseTimeout = DateTime.Now;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_HANDSHAKE));
                            CommandState = COMMAND_STATE.Handshake;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            break;
                        case COMMAND_STATE.Erase:
                            Console.WriteLine("Requesting Erase...");
                            responseTimeout = DateTime.Now;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_ERASE));
                            CommandState = COMMAND_STATE.Erase;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            break;
                        case COMMAND_STATE.PollEraseComplete:
                            Console.WriteLine("Requesting Erase Comlete Confirmation...");
                            responseTimeout = DateTime.Now;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_POLL_ERASE));
                            CommandState = COMMAND_STATE.PollEraseComplete;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            break;
                        case COMMAND_STATE.Program:
                            Console.WriteLine($"Requesting Program - line {LineToSend}");
                            responseTimeout = DateTime.Now;
                            // With 10,000 lines each line adds 0.01 %, so about ten consecutive
                            // sends share one rounded value and keep the counter below climbing.
                            double currentProgPcnt = Math.Round(LineToSend * 100.0 / TotalHexLines, 1);
                            Console.WriteLine(LineToSend * 100.0 / TotalHexLines + "% complete");
                            // Each entry still carries its CR LF from the split in
                            // ReadBestUpdateFile, so it is written unchanged.
                            SerialSend(Connection.serialPort, HexLines[LineToSend]);
                            LineToSend++;
                            CommandState = COMMAND_STATE.Program;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            if (lastProgPcnt == currentProgPcnt)
                            {
                                repeatCmdCounter += 1;
                            }
                            else
                            {
                                repeatCmdCounter = 0;
                            }
                            // More than 100 consecutive sends at one rounded percentage, as when
                            // one line is resent over and over, set NextCommand to Faulted; no
                            // case handles that value, so the loop idles until the inactivity
                            // limit ends it.
                            if (repeatCmdCounter > 100)
                            {
                                repeatCmdCounter = 0;
                                CommandState = COMMAND_STATE.Program;
                                NextCommand = COMMAND_STATE.Faulted;
                            }
                            lastProgPcnt = currentProgPcnt;
                            break;
                        case COMMAND_STATE.Reset:
                            Console.WriteLine("Requesting Reset");
                            responseTimeout = DateTime.Now;
                            SerialSend(Connection.serialPort, GetCommand(COMMAND_TYPE.CMD_RESET));
                            CommandState = COMMAND_STATE.Reset;
                            NextCommand = COMMAND_STATE.AwaitingResponse;
                            break;
                        case COMMAND_STATE.Resend:
                            Console.WriteLine("Resending previous command\n");
                            responseTimeout = DateTime.Now;
                            // Repeats the last command. For Program, LineToSend was already
                            // advanced past the line sent, so it steps back to resend that same
                            // line.
                            NextCommand = CommandState;
                            if(NextCommand == COMMAND_STATE.Program)
                            {
                                LineToSend -= 1;
                            }
                            break;
                        default:
                            break;
                    } // end switch
                } // end while
                // A loop that ends without faulting, including one stopped by Terminate, is marked
                // Done.
                if (CommandState != COMMAND_STATE.Faulted)
                {
                    CommandState = COMMAND_STATE.Done;
                }
                Connection.serialPort.Close();
            }
            catch (IOException e)
            {
                Console.WriteLine(e);
                CommandState = COMMAND_STATE.Faulted;
                ClosePort();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                CommandState = COMMAND_STATE.Faulted;
                if (Connection.serialPort.IsOpen)
                {
                    Connection.serialPort.Close(); //sometimes somehow the port is open when send exception is thrown
                }
            }
        }

    /// <summary>
    /// revision must name a SoftwareRevHierarchy member. Enum.Parse throws ArgumentException on
    /// anything else, which is reported as noPqcFileFound. If revision already names the highest
    /// member, or no member is higher, the result is noSoftwareNeeded and hexLines stays empty.
    /// </summary>
    public static FirmwareUpdateFileException ReadBestUpdateFile(string model, string revision, string updateDirectory, out List<string> hexLines)
    {
      FirmwareUpdateFileException e = FirmwareUpdateFileException.noError;
      hexLines = new List<string>();
            targetRev = string.Empty;
            // The maximum follows the enum's underlying values, not declaration order.
            SoftwareRevHierarchy MaxRevNumber = Enum.GetValues(typeof(SoftwareRevHierarchy))
                                        .Cast<SoftwareRevHierarchy>()
                                        .Max();
            if (revision == MaxRevNumber.ToString())
            {
                e = FirmwareUpdateFileException.noSoftwareNeeded;
            }
            else
            {
                try
                {
                    // Get revision number to compare with other software folders
                    SoftwareRevHierarchy threshold = (SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), revision);
                    // Get list of other software folders if threshold exceeded
                    List<SoftwareRevHierarchy> ValueAboveThreshold = Enum.GetValues(typeof(SoftwareRevHierarchy))
                                        .Cast<SoftwareRevHierarchy>()
                                        .Where(s => s > threshold)
                                        .ToList();
                    Console.WriteLine("Value of ThresholdValue is: " + ValueAboveThreshold.Count);
                    if (ValueAboveThreshold.Count > 0)
                    {
                        string path = string.Empty;
                        path = MaxRevNumber.ToString() + "\\" + model + "\\";
                        // The highest revision is taken as soon as its model folder exists,
                        // without a .pqc check here; the check below then decides the outcome.
                        if (ValueAboveThreshold.Contains(MaxRevNumber) && Directory.Exists(updateDirectory + path))
                        {
                            targetRev = MaxRevNumber.ToString();
                            path = MaxRevNumber.ToString() + "\\" + model + "\\";
                            Console.WriteLine("Max Value was recongized:  " + updateDirectory + path);
                        }
                        else
                        {                           
                            // Iterate list to see if folder exists for model and for pqc file                          
                            Console.WriteLine("Looping through ValueAboveThreshold");
                            // Walks from the end of the list, whose members Enum.GetValues sorts
                            // by value, and stops at the first folder that holds a .pqc file. If
                            // no folder qualifies, path is left at the lowest candidate and the
                            // check below reports noPqcFileFound.
                            for (int i = ValueAboveThreshold.Count - 1; i >= 0; i--)
                            {
                                targetRev = ValueAboveThreshold[i].ToString();
                                path = targetRev + "\\" + model + "\\";
                                Console.WriteLine(path);
                                if (Directory.Exists(updateDirectory + path) &&
                                    Directory.GetFiles(updateDirectory + path, "*.pqc").Length != 0)
                                {
                                    break;
                                }
                            }
                        }                                   
                   
                        // Determine whether if folder chosen does exist
                        if (Directory.Exists(updateDirectory+path) &&
                            Directory.GetFiles(updateDirectory+path, "*.pqc").Length != 0)
                        {
                            // Only the first .pqc file in the directory listing is read.
                            using (FileStream fsSource = new FileStream(Directory.GetFiles(updateDirectory+path, "*.pqc")[0], FileMode.Open))
                            {
                            byte[] key = new byte[]
                            {
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                            };
                            byte[] iv = new byte[]
                            {
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                            };

                            // AES in CBC mode with PKCS7 padding; the CryptoStream removes the
                            // padding, so the bytes read are the plain file contents.
                            var cspParam = new AesManaged
                            {
                                Padding = System.Security.Cryptography.PaddingMode.PKCS7,
                                Mode = CipherMode.CBC
                            };

                            using (CryptoStream decrypted = new CryptoStream(fsSource, cspParam.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                            {
                                List<char> DecryptedChars = new List<char>();
                                int nextChar;
                                while ((nextChar = decrypted.ReadByte()) != -1)
                                {
                                    // Each decrypted byte becomes one char, so the contents are
                                    // read as single-byte text.
                                    DecryptedChars.Add((char)nextChar);
                                }
                                // Split decrypted file contents into separate lines
                                string decryptedFileContents = new string(DecryptedChars.ToArray());

                                // Example: "a\r\nb\r\n" becomes "a\r\n-b\r\n-" and splits into
                                // "a\r\n", "b\r\n" and "". GetRange then skips the first piece,
                                // leaving "b\r\n" and the trailing "".
                                string[] arr1 = decryptedFileContents.Replace("\r\n", "\r\n-").Split('-');
                                hexLines = arr1.ToList<string>().GetRange(1, arr1.Length - 1);
                            }
                            }
                        }
                        else
                        {
                            targetRev = string.Empty;
                            e = FirmwareUpdateFileException.noPqcFileFound;
                        }
                    }
                    else
                    {
                        e = FirmwareUpdateFileException.noSoftwareNeeded;
                    }
                }
                catch (ArgumentException PCQexception)
                {
                    Console.WriteLine(PCQexception.ToString());
                    e = FirmwareUpdateFileException.noPqcFileFound;
                }
                catch (Exception et)
                {
                    Console.WriteLine(et.ToString());
                    e = FirmwareUpdateFileException.exceptionFound;
                }
            }
            return e;
    }

    /// <summary>
    /// Runs on the serial event thread, or from the loop under Mono. Reply bytes are compared as
    /// raw binary values, not as ASCII hex digits. The buffer holds one reply, from a ':' up to a
    /// trailing CR LF, and is cleared after each such record whether or not it was valid.
    /// </summary>
    private void readData(object sender, SerialDataReceivedEventArgs e)
    {
      int numBytesToRead = Connection.serialPort.BytesToRead;
      Connection.receivedData = new byte[numBytesToRead];
      Connection.serialPort.Read(Connection.receivedData, 0, numBytesToRead);

      InputBuffer.AddRange(Connection.receivedData);

      // If the first character is not ':', remove it.  
      while (InputBuffer.Count > 0 && InputBuffer[0] != 0x3A)
      {
        InputBuffer.RemoveAt(0);
      }

      // If we have a CRLF termination, and we're at least 4 bytes in length, then check our checksum
      if (InputBuffer.Count > 3 && InputBuffer[InputBuffer.Count - 2] == 0x0D && InputBuffer[InputBuffer.Count - 1] == 0x0A)
      {
        // Compute checksum 
        byte cs = ComputeChecksum(InputBuffer.GetRange(1, InputBuffer.Count - 4).ToArray());
        byte readChecksum = InputBuffer[InputBuffer.Count - 3];
        // Checksum is 2s off the checksum bytes in the record, and it's a Command record, so state machine time
        if ((cs == readChecksum) && InputBuffer.Count > 5 && (InputBuffer[4] == 0x06))
        {
          // Only a valid acknowledge restarts the inactivity clock; the lock covers the whole
          // switch.
          inactivityTimer = DateTime.Now;
          lock (stateLock)
          switch ((ACK_TYPE)InputBuffer[5])
          {
            case ACK_TYPE.ACK_HANDSHAKE_BOOT:
              Console.WriteLine("Handshake acknowledge received. Bootloader recognized.\n");
              NextCommand = COMMAND_STATE.Erase;
              break;
            case ACK_TYPE.ACK_HANDSHAKE_REC:
              Console.WriteLine("Handshake acknowledge received. Recovery recognized.\n");
              NextCommand = COMMAND_STATE.Erase;
              break;
            case ACK_TYPE.ACK_ERASE:
              Console.WriteLine("Erase acknowledge received.\n");
              NextCommand = COMMAND_STATE.PollEraseComplete;
              break;
            case ACK_TYPE.ACK_ERASE_COMPLETE:
              Console.WriteLine("Erase complete acknowledge received.\n");
              NextCommand = COMMAND_STATE.Program;
              break;
            case ACK_TYPE.ACK_PROGRAM_LINE:
              Console.WriteLine("Program acknowledge received.\n");
              NextCommand = COMMAND_STATE.Program;
              break;
            case ACK_TYPE.ACK_PROGRAM_COMPLETE:
              Console.WriteLine("Program complete acknowledge received.\n");
              NextCommand = COMMAND_STATE.Reset;
              break;
            case ACK_TYPE.ACK_RESET:
              Console.WriteLine("Reset acknowledge received.\n");
              // Ends the loop; NextCommand stays at AwaitingResponse.
              done = true;
              break;
            case ACK_TYPE.ACK_REQUEST_RESEND:
              Console.WriteLine("Resend requested.\n");
              NextCommand = COMMAND_STATE.Resend;
                            break;
            default:
              break;
          }                    
        }
        // Regardless of checksum match, didn't respond, timedout, so discard buffer
        InputBuffer = new List<byte>();
      }

    }

    /// <summary>
    /// Returns the two's complement of the byte sum, so the data plus the checksum total zero
    /// modulo 256. Example: 0x01 and 0x02 sum to 0x03; 0x03 XOR 0xFF is 0xFC, plus one is 0xFD. The
    /// sum wraps in a byte, and a zero sum gives (byte)0x100, which is 0.
    /// </summary>
    static byte ComputeChecksum(byte[] data)
    {
      byte dataSum = 0;

      for (int i = 0; i < data.Count(); i++)
      {
        dataSum += data[i];
      }

      // Complement then add one
      dataSum = (byte)((dataSum ^ 0xFF) + 1);
      return dataSum;
    }

    /// <summary>
    /// Only sets done; the loop notices on its next pass, marks Done unless faulted, and closes the
    /// port.
    /// </summary>
    public void Terminate()
    {
      done = true;
                        
    }

    /// <summary>
    /// Whole-percent integer division; example: 150 of 400 lines gives 37. Returns 0 when there are
    /// no lines.
    /// </summary>
    public int GetProgrammingProgress()
    {
      if (TotalHexLines == 0)
        return (0);

      return ((LineToSend * 100) / TotalHexLines);
    }

    /// <summary>
    /// Closes the port only if it is open; any exception is logged, not rethrown.
    /// </summary>
    public void ClosePort()
    {
            // Ensure that the serial port is closed before exiting. 
      try
      {
                if (Connection.serialPort != null && Connection.serialPort.IsOpen)
                {
                    Connection.serialPort.Close();
                }
                
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        Console.WriteLine(ex.StackTrace);
      }


    }

    /// <summary>
    /// Fixed command records with CRLF appended; program data comes from HexLines instead.
    /// </summary>
    private static string GetCommand(COMMAND_TYPE CommandType)
    {
            switch (CommandType)
            {
                case COMMAND_TYPE.CMD_HANDSHAKE:
                    return (":0100000601F8" + "\r\n");
                case COMMAND_TYPE.CMD_ERASE:
                    return (":0100000602F7" + "\r\n");
                case COMMAND_TYPE.CMD_POLL_ERASE:
                    return (":0100000603F6" + "\r\n");
                case COMMAND_TYPE.CMD_RESET:
                    return (":0100000605F4" + "\r\n");
                default:
                    return (string.Empty);
            }
        }
  }
}
