/*
 * Drives a serial bootloader through handshake, erase, erase polling, line-by-line programming and
 * reset, sending text records and reacting to checksummed reply frames. RunHexUpdate runs a
 * polling loop on the caller's thread that sends whatever NextCommand names and then waits.
 * readData, raised by the port's DataReceived event or polled under Mono, parses replies and sets
 * NextCommand and done, which the loop reads. CommandState keeps the last command sent so that a
 * timeout or a resend request can repeat it. Callers build the object and call RunHexUpdate, and
 * may watch CommandState and GetProgrammingProgress or call Terminate meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;
using PassiveControllerLogic;

namespace Hex_Flash_Utility
{
    public class HexFlashUtility
    {
        /// <summary>
        /// Maps uppercase ASCII hex digit characters to their 4-bit values; lowercase letters are
        /// not keys, so looking one up throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<byte, byte> AsciiTable = new Dictionary<byte, byte>
        { {(byte)'0',0 },{(byte)'1',1 },{(byte)'2',2 },{(byte)'3',3 },{(byte)'4',4 },{(byte)'5',5 },{(byte)'6',6 },{(byte)'7',7 },{(byte)'8',8 },{(byte)'9',9 },
            { (byte)'A',10 },{ (byte)'B',11 },{ (byte)'C',12 },{ (byte)'D',13 },{ (byte)'E',14 },{ (byte)'F',15 }
        };

        /// <summary>
        /// Reply codes compared against the byte at index 5 of a reply frame in readData, so their
        /// order fixes the numeric values they match.
        /// </summary>
        private enum ACK_TYPE
        {
            ACK_HANDSHAKE_BOOT = 0,
            ACK_HANDSHAKE_REC,
            ACK_ERASE,
            ACK_ERASE_COMPLETE,
            ACK_PROGRAM_LINE,
            ACK_PROGRAM_COMPLETE,
            ACK_RESET,
            ACK_REQUEST_RESEND
        }

        private enum COMMAND_TYPE
        {
            CMD_NO_OP = 0,
            CMD_HANDSHAKE,
            CMD_ERASE,
            CMD_POLL_ERASE,
            CMD_PROGRAM,
            CMD_RESET,
            CMD_INVALID
        }

        private enum RECORD_TYPE
        {
            REC_DATA = 0x00,
            REC_END_OF_FILE = 0x01,
            REC_EXTENDED_SEGMENT_ADDR = 0x02,
            REC_START_SEGMENT_ADDR = 0x03,
            REC_EXTENDED_LINEAR_ADDR = 0x04,
            REC_START_LINEAR_ADDR = 0x05,
            REC_COMMAND = 0x06,
            REC_INVALID = 0x07
        }

        /// <summary>
        /// Holds the last command actually sent, or Done/Faulted at the end; Resend copies it back
        /// into NextCommand to repeat it.
        /// </summary>
        public COMMAND_STATE CommandState { get; private set; }
        /// <summary>
        /// Collects bytes across DataReceived events until a frame that starts with ':' and ends
        /// with CR LF is complete, then is cleared whether or not that frame validated.
        /// </summary>
        private List<byte> InputBuffer;
        /// <summary>
        /// Index into HexLines of the next line to send; it is post-incremented on send, stepped
        /// back on resend, and is also the numerator of the progress figure.
        /// </summary>
        private int LineToSend;
        /// <summary>
        /// Loop exit flag, set by Terminate, by a reset acknowledgement or by the inactivity check.
        /// </summary>
        private bool done;
        /// <summary>
        /// Step the loop performs on its next pass; it is written both by the loop and by readData.
        /// </summary>
        private COMMAND_STATE NextCommand;

        private string[] HexLines;
        private int TotalHexLines;

        /// <summary>
        /// Reset only when a reply frame passes both its checksum and its type check, so garbage
        /// bytes or bad frames do not keep the session alive.
        /// </summary>
        private DateTime inactivityTimer;
        private const int MAX_INACTIVITY_MS = 5000;
        /// <summary>
        /// Longer limit that applies while polling for erase completion; in every other state the
        /// 5000 ms limit trips first.
        /// </summary>
        private const int MAX_ERASE_FLASH_MS = 30000;
        private string ComPort;
        
        private SerialPort serialPort;

        private PassiveControllerData.SerialInterface serialInterface;
        /// <summary>
        /// Milliseconds the loop waits after a send before it schedules a resend.
        /// </summary>
        private int responseTimeout = 100;
        private byte[] receivedData;

        public HexFlashUtility(string comPort, string hexFile)
        {
            // Each piece keeps its CR LF terminator. For example "A\r\nB\r\n" becomes
            // "A\r\n?B\r\n?", which splits into "A\r\n", "B\r\n" and a trailing empty string, and
            // that empty string is also counted in TotalHexLines.
            HexLines = File.ReadAllText(hexFile).Replace("\r\n", "\r\n?").Split('?');
            TotalHexLines = HexLines.Length;
            HexFlashInit(comPort);
        }

        public HexFlashUtility(string comPort, List<string> hexLines)
        {
            HexLines = hexLines.ToArray();
            TotalHexLines = HexLines.Length;
            HexFlashInit(comPort);
        }

        /// <summary>
        /// Shared setup for both constructors; here the port is only created and given its handler,
        /// while its settings and Open come in RunHexUpdate. The inactivity clock starts here, so
        /// time between construction and RunHexUpdate counts toward the first timeout.
        /// </summary>
        private void HexFlashInit(string comPort)
        {
            InputBuffer = new List<byte>();
            LineToSend = 0;
            done = false;
            NextCommand = COMMAND_STATE.Handshake;
            CommandState = COMMAND_STATE.Handshake;
            ComPort = comPort;
            serialPort = new SerialPort();
            serialPort.DataReceived += new SerialDataReceivedEventHandler(readData);
            inactivityTimer = DateTime.Now;
        }

        public void Terminate()
        {
            done = true;
        }

        /// <summary>
        /// Integer percentage of lines handed to the port, e.g. 50 of 200 lines gives 25; returns 0
        /// when there are no lines, so it never divides by zero.
        /// </summary>
        public int GetProgrammingProgress()
        {
            if (TotalHexLines == 0)
            {
                return 0;
            }

            return (LineToSend * 100 / TotalHexLines);
        }

        public void ClosePort()
        {
            try
            {
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Configures the port as 115200 baud, 8 data bits, even parity and one stop bit, then
        /// loops until done. The loop has no delay of its own, so it keeps re-checking the timeouts
        /// and NextCommand.
        /// </summary>
        public void RunHexUpdate()
        {
            serialPort.PortName = ComPort;
            serialPort.BaudRate = 115200;
            serialPort.Parity = Parity.Even;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
            // Time of the last send, compared with responseTimeout while in AwaitingResponse.
            DateTime txTimeStamp = DateTime.Now;
            
            try
            {
                serialPort.Open();
                Console.WriteLine("Com port open");
                while (!done)
                {
                    //if TimeNow - TimeLastRX > timeout -> Exit()
                    if ( ((DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_ERASE_FLASH_MS) || ((CommandState != COMMAND_STATE.PollEraseComplete) && (DateTime.Now.Subtract(inactivityTimer).TotalMilliseconds >= MAX_INACTIVITY_MS))))
                    {
                        // Either limit ends the session as Faulted; for example, 6000 ms with no
                        // valid reply faults during Program but not during PollEraseComplete,
                        // which allows up to 30000 ms.
                        ClosePort();
                        CommandState = COMMAND_STATE.Faulted;
                        done = true;
                    }
                    else
                    {
                        switch (NextCommand)
                        {
                            // readData replaces NextCommand when a valid reply arrives; if none
                            // comes within responseTimeout, the last command is scheduled again.
                            case COMMAND_STATE.AwaitingResponse:
                                // Mono never raises DataReceived, so a waiting reply is read here.
                                if (Type.GetType("Mono.Runtime") != null && serialPort.BytesToRead > 0) readData(serialPort, null);
                                //if awaiting ack && (TimeNow - LastTX timestamp) > timeout -> resend command
                                if (DateTime.Now.Subtract(txTimeStamp).TotalMilliseconds > responseTimeout)
                                {
                                    NextCommand = COMMAND_STATE.Resend;
                                }
                                break;
                            case COMMAND_STATE.Handshake:
                                Console.WriteLine("Requesting Handshake");
                                txTimeStamp = DateTime.Now;
                                SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_HANDSHAKE));
                                CommandState = COMMAND_STATE.Handshake;
                                NextCommand = COMMAND_STATE.AwaitingResponse;
                                break;
                            case COMMAND_STATE.Erase:
                                Console.WriteLine("Requesting Erase...");
                                txTimeStamp = DateTime.Now;
                                SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_ERASE));
                                CommandState = COMMAND_STATE.Erase;
                                NextCommand = COMMAND_STATE.AwaitingResponse;
                                break;
                            case COMMAND_STATE.PollEraseComplete:
                                Console.WriteLine("Requesting Erase Comlete Confirmation...");
                                txTimeStamp = DateTime.Now;
                                SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_POLL_ERASE));
                                CommandState = COMMAND_STATE.PollEraseComplete;
                                NextCommand = COMMAND_STATE.AwaitingResponse;
                                break;
                            // This step repeats after each program acknowledgement until an
                            // ACK_PROGRAM_COMPLETE reply moves the loop to Reset.
                            case COMMAND_STATE.Program:
                                Console.WriteLine("Requesting Program - line " + LineToSend);
                                txTimeStamp = DateTime.Now;
                                // Uses double division, so 3 of 8 lines prints 37.5.
                                Console.WriteLine((LineToSend * 100.0d / TotalHexLines) + "% complete");
                                CommandState = COMMAND_STATE.Program;
                                NextCommand = COMMAND_STATE.AwaitingResponse;
                                //send hex line
                                SerialSend(serialPort, HexLines[LineToSend++]);
                                break;
                            case COMMAND_STATE.Reset:
                                Console.WriteLine("Requesting Reset");
                                txTimeStamp = DateTime.Now;
                                SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_RESET));
                                CommandState = COMMAND_STATE.Reset;
                                NextCommand = COMMAND_STATE.AwaitingResponse;
                                break;
                            case COMMAND_STATE.Resend:
                                Console.WriteLine("Resending previous command\n");
                                txTimeStamp = DateTime.Now;
                                NextCommand = CommandState;
                                if (NextCommand == COMMAND_STATE.Program)
                                {
                                    LineToSend--;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Terminate or a reset acknowledgement ends here as Done, while a timeout keeps
                // Faulted.
                if (CommandState != COMMAND_STATE.Faulted)
                {
                    CommandState = COMMAND_STATE.Done;
                }

                serialPort.Close();
            }
            catch (IOException ex)
            {
                // I/O errors from opening or writing the port mark the session Faulted.
                Console.WriteLine(ex);
                CommandState = COMMAND_STATE.Faulted;
                ClosePort();
            }
            catch (Exception ex)
            {
                // Any other exception also faults the session; the port is closed only if it is
                // still open.
                Console.WriteLine(ex);
                CommandState = COMMAND_STATE.Faulted;
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
        }

        /// <summary>
        /// Appends all available bytes to InputBuffer and drops everything before the first ':'.
        /// When the buffer ends with CR LF, it is treated as one frame of raw byte values: index 4
        /// must be 6 and index 5 selects the reply.
        /// </summary>
        private void readData(object sender, SerialDataReceivedEventArgs e)
        {
            int bytesToRead = serialPort.BytesToRead;
            receivedData = new byte[bytesToRead];
            serialPort.Read(receivedData, 0, bytesToRead);
            InputBuffer.AddRange(receivedData);

            //remove preceding garbage chars
            while ((InputBuffer.Count > 0) && InputBuffer[0] != ':') 
            {
                InputBuffer.RemoveAt(0);
            }

            //find end codes
            if ((InputBuffer.Count > (3)) && (InputBuffer[InputBuffer.Count - 2] == '\r') && (InputBuffer[InputBuffer.Count - 1] == '\n'))
            {
                //assume that the byte before the line end is the checksum
                byte calcChecksum = ComputeChecksum(InputBuffer.GetRange(1, InputBuffer.Count - 4).ToArray());
                // The checksum covers indices 1 through Count-4 and sits just before CR LF. For
                // example, the frame ':' 01 00 00 06 04 F5 CR LF sums to 0x0B, and ComputeChecksum
                // returns 0xF5, which matches.
                byte rcvdChecksum = (byte)InputBuffer[InputBuffer.Count - 3];
                //if computed checksum & received checksum match
                if ((calcChecksum == rcvdChecksum) && InputBuffer[4] == 6)
                {
                    inactivityTimer = DateTime.Now;
                    // Both handshake replies lead to Erase; codes not listed leave NextCommand
                    // unchanged, so the loop keeps waiting and resends after responseTimeout.
                    switch (InputBuffer[5])
                    {
                        case ((int)ACK_TYPE.ACK_HANDSHAKE_BOOT):
                            Console.WriteLine("Handshake acknowledge received. Bootloader recognized.\n");
                            NextCommand = COMMAND_STATE.Erase;
                            break;
                        case ((int)ACK_TYPE.ACK_HANDSHAKE_REC):
                            Console.WriteLine("Handshake acknowledge received. Recovery recognized.\n");
                            NextCommand = COMMAND_STATE.Erase;
                            break;
                        case ((int)ACK_TYPE.ACK_REQUEST_RESEND):
                            Console.WriteLine("Resend requested.\n");
                            NextCommand = COMMAND_STATE.Resend;
                            break;
                        case ((int)ACK_TYPE.ACK_ERASE):
                            Console.WriteLine("Erase acknowledge received.\n");
                            NextCommand = COMMAND_STATE.PollEraseComplete;
                            break;
                        case ((int)ACK_TYPE.ACK_ERASE_COMPLETE):
                            Console.WriteLine("Erase complete acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Program;
                            break;
                        case ((int)ACK_TYPE.ACK_PROGRAM_LINE):
                            Console.WriteLine("Program acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Program;
                            break;
                        case ((int)ACK_TYPE.ACK_PROGRAM_COMPLETE):
                            Console.WriteLine("Program complete acknowledge received.\n");
                            NextCommand = COMMAND_STATE.Reset;
                            break;
                        case ((int)ACK_TYPE.ACK_RESET):
                            Console.WriteLine("Reset acknowledge received.\n");
                            // Ends the loop, and RunHexUpdate then reports Done.
                            done = true;
                            break;
                    }
                }

                // The buffer is dropped even when validation fails, so after a bad frame the
                // loop's resend timer decides what happens next.
                InputBuffer.Clear();
            }
        }

        private static void SerialSend(SerialPort sp, byte[] data)
        {
            sp.Write(data, 0, data.Length);
        }

        private static void SerialSend(SerialPort sp, string data)
        {
            // Every text send, whether a command or a hex line, waits 5 ms first.
            Thread.Sleep(5);
            sp.Write(data);
        }

        /// <summary>
        /// Fixed command lines for the steps other than programming; CMD_NO_OP, CMD_PROGRAM and
        /// CMD_INVALID return an empty string.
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

        /// <summary>
        /// Two's complement of the byte sum modulo 256, so the data plus the result sums to 0 mod
        /// 256. For example, 0x10 and 0x20 sum to 0x30, 0x30 XOR 0xFF is 0xCF, and adding 1 gives
        /// 0xD0; empty input gives 0.
        /// </summary>
        private static byte ComputeChecksum(byte[] data)
        {
            byte sum = 0;
            for (int i = 0; i < data.Count(); i++)
            {
                sum += data[i];
            }
            sum = (byte)(((((uint)sum) ^ 0xFF) + 1) & 0xFF);
            return sum;
        }

        private static byte[] EncodeToHex(string ToConvert)
        {
            int totalBytes = ((ToConvert.Length - 3) / 2) + 3;
            byte[] dataBytes = new byte[totalBytes];

            dataBytes[0] = (byte)ToConvert[0];
            dataBytes[totalBytes - 1] = (byte)ToConvert[ToConvert.Length - 1];
            dataBytes[totalBytes - 2] = (byte)ToConvert[ToConvert.Length - 2];

            int i = 1;
            int dataPtr = 1;
            while (i < (ToConvert.Length - 2))
            {
                byte upperVal = AsciiTable[(byte)ToConvert[i]];
                byte lowerVal = AsciiTable[(byte)ToConvert[i + 1]];
                dataBytes[dataPtr] = (byte)((byte)(upperVal << 4) + lowerVal);
                i += 2;
                dataPtr++;
            }

            return dataBytes;
        }
    }

    /// <summary>
    /// Done and Faulted are set only at the end of RunHexUpdate, by its timeout check or in its
    /// catch blocks.
    /// </summary>
    public enum COMMAND_STATE
    {
        Init = 0,
        AwaitingResponse,
        Handshake,
        Erase,
        PollEraseComplete,
        Program,
        Reset,
        Resend,
        Done,
        Faulted
    }
}
