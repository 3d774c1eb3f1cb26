using System;
using System.Collections.Generic;
using System.IO.Ports;
using PassiveControllerEntities;

namespace PassiveControllerData
{
    /// <summary>
    /// Object used to manage the serial interface
    /// </summary>
    public class SerialInterface
    {
        //Serial port
        private SerialPort port;

        //Name and serial port settings
        private String portName;
        public Parity parity { get; private set; }
        public int baudRate   { get; private set; }

        //Serial reception buffer
        private List<byte> data
        {
            // The lock only guards fetching or replacing the list reference, not later calls on
            // it, so getBytes locks _data directly to copy and clear together.
            get { lock (_data) return _data; }
            set { lock (_data) _data = value; }
        }
        /// <summary>
        /// Shared by the receive event thread and callers of getBytes; every multi-step change must
        /// lock this list.
        /// </summary>
        private List<byte> _data = new List<byte>();
        
        private int serialPortReadTimeout;
        public ConnectionWatchdog comWatchdog { get; private set; }

        /// <summary>
        /// An empty port name builds no SerialPort, so openComs, isOpen and clearBuffer do nothing,
        /// while sendPacket throws inside its try and returns false.
        /// </summary>
        public SerialInterface(String port, Parity parity, int baudRate, int timeout)
        {
            this.portName = port;
            this.parity = parity;
            this.baudRate = baudRate;
            this.serialPortReadTimeout = timeout;
            this.comWatchdog = new ConnectionWatchdog();
            if (port != "")
            {
                // The link is fixed at 8 data bits and one stop bit; only the name, parity and
                // baud rate are configurable.
                this.port = new SerialPort(port, baudRate, parity, 8, StopBits.One);
                this.port.DtrEnable = true;
                this.port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                this.port.ReadTimeout = serialPortReadTimeout;
                // Open failures are only written to the console, so callers must check isOpen
                // afterwards.
                openComs();
            }
        }

        /// <summary>
        /// Opens communications through the serial port
        /// </summary>
        public void openComs()
        {
            try
            {
                if (this.port != null && !this.port.IsOpen)
                {
                    this.port.Open();
                }
            }
            catch ( Exception e )
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Closes communication through the serial port
        /// </summary>
        public void closeComs()
        {
            if ( port != null && port.IsOpen )
            {
                port.Close();
                // After Dispose the port cannot be reopened, so openComs after closeComs leaves
                // the link closed.
                port.Dispose();
            }
        }

        /// <summary>
        /// Check if the port is open
        /// </summary>
        /// <returns> true if the port is open. False otherwise </returns>
        public bool isOpen()
        {
            if (port == null) return false;
            return port.IsOpen;
        }

        /// <summary>
        /// Returns all received bytes since the last time getBytes was called
        /// </summary>
        /// <returns> An array of bytes with all the incomming data from the SP </returns>
        public byte[] getBytes()
        {
            byte[] array;
            // Copy and clear happen under one lock so bytes arriving in between are neither lost
            // nor returned twice.
            lock (_data)
            {
                array = _data.ToArray();
                _data.Clear();
            }
            return array;
        }

        /// <summary>
        /// Returns the names of the available serial ports
        /// </summary>
        /// <returns></returns>
        public static String[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Sends an array of bytes to the serial port
        /// </summary>
        /// <param name="packet"> The packet to be sent </param>
        /// <returns> True if successfully sent </returns>
        public bool sendPacket(byte[] packet)
        {
            try
            {
                // A null port raises an exception here that the catch turns into a false result.
                if (!port.IsOpen) return false;
                port.Write(packet, 0, packet.Length);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                return false;
            }
        }

        public void clearBuffer()
        {
            // Drops only bytes still in the driver; bytes already moved into _data stay until
            // getBytes is called.
            if (port != null && port.IsOpen)
                port.DiscardInBuffer();
        }

        //HANDLERS
        /*--------------------------------------------------------------------------------*/

        /// <summary>
        /// Called everytime a byte is received through the serial port 
        /// </summary>
        /// <param name="sender"> The sender of the message </param>
        /// <param name="e"> Conatiner of the received bytes </param>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                List<byte> temp = new List<byte>();
                // Runs on a thread-pool thread raised by SerialPort, so it can overlap with
                // getBytes on the caller's thread.
                while (port.BytesToRead > 0)
                {
                    temp.Add((byte)port.ReadByte());
                    // Refreshed once per byte, so any received traffic keeps the watchdog from
                    // expiring.
                    comWatchdog.Refresh();
                }
                // Bytes are appended in one call after the loop, so a caller never sees half of
                // one event's batch.
                lock (_data) _data.AddRange(temp);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
    }
}
