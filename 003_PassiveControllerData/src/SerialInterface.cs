/*
 * Wraps one serial port for the Modbus layer: the DataReceived handler collects incoming bytes
 * into a locked buffer that getBytes drains, and sendPacket writes a request and marks the
 * interface as awaiting a reply. That mark expires after serialTimeoutMS without activity, so a
 * lost reply does not block sending permanently. Each received byte refreshes the connection
 * watchdog.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using PassiveControllerEntities;

namespace PassiveControllerData
{
    public class SerialInterface
    {
        public string portName { get; private set; }
        public int serialTimeoutMS { get; private set; }
        public Parity parity { get; private set; }
        public int baudRate { get; private set; }
        private bool _IsAwaitingResponse;
        /// <summary>
        /// Cleared lazily when read, once more than serialTimeoutMS has passed since the last send
        /// or receive; with 400 ms, a request that gets no reply is released 400 ms later, while
        /// arriving bytes push the deadline back.
        /// </summary>
        public bool IsAwaitingResponse 
        { 
            get
            {
                if (_IsAwaitingResponse)
                    if (DateTime.Now.Subtract(TimeOfLastActivity).TotalMilliseconds > serialTimeoutMS)
                        _IsAwaitingResponse = false;
                return _IsAwaitingResponse; 
            }
            private set { _IsAwaitingResponse = value; }
        }
        private DateTime TimeOfLastActivity { get; set; }
        public ConnectionWatchdog comWatchdog { get; private set; }
        //
        // INTERIOR VARIABLES
        //
        private List<byte> _data = new List<byte>();
        private List<byte> data 
        {
            get
            {
                lock (dataLock)
                {
                    return _data;
                }
            }
            set
            {
                lock (dataLock)
                {
                    _data = value;
                }
            }
        }
        object dataLock = new object();

        SerialPort port; // serial port variable
      
        /// <summary>
        /// An empty port name leaves no SerialPort, so isOpen stays false; otherwise the port is
        /// configured and opened here.
        /// </summary>
        public SerialInterface(string port, Parity parity, int baudRate, int timeoutMS) // constructor for the serial class
        {
            portName = port;
            this.parity = parity;
            this.baudRate = baudRate;
            serialTimeoutMS = timeoutMS;
            comWatchdog = new ConnectionWatchdog();

            if (port == "")
                return;
            this.port = new SerialPort(port, baudRate, parity); //Initialize data recieved event
            this.port.DtrEnable = true;
            this.port.DataReceived += this.port_DataReceived; //Sets port_DataReceived to be the event handler when the serial port receives data

            this.port.ReadTimeout = serialTimeoutMS;

            openComs();
        }

        public void openComs()
        {
            try
            {
                if (port != null)
                {
                    if (port.IsOpen == false)
                    {
                        port.Open();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        public void closeComs()
        {
            if (port is null)
                return;
            if (port.IsOpen)
            {
                port.Close();
                port.Dispose();
            }
        }

        public bool isOpen()
        {
            if (port == null)
                return false;

            if (port.IsOpen)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Takes and clears the collected bytes in one locked step, so bytes that arrive meanwhile
        /// go to the next call rather than being lost.
        /// </summary>
        public byte[] getBytes()
        {
            byte[] toReturn;
            lock (dataLock)
            {
                // Mono never raises DataReceived, so bytes still waiting in the driver are
                // collected here as well.
                if (isOpen() && port.BytesToRead > 0)
                    port_DataReceived(port, null);
                toReturn = _data.ToArray();
                _data.Clear();
            }
            return toReturn;
        }

        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Refuses to send while a previous request still awaits its reply or the port is closed;
        /// any write error is logged and reported as false.
        /// </summary>
        public bool sendPacket(byte[] packet, bool awaitResponse)
        {
            try
            {
                if (IsAwaitingResponse)
                    return false;

                if (port.IsOpen == false)
                    return false;

                port.Write(packet, 0, packet.Length);

                IsAwaitingResponse = awaitResponse;
                TimeOfLastActivity = DateTime.Now;
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Discards both the driver's input buffer and the bytes already collected, so the next
        /// read starts empty.
        /// </summary>
        public void clearBuffer()
        {
            if (port != null && port.IsOpen == true)
            {
                port.DiscardInBuffer();
                lock (dataLock)
                {
                    _data.Clear();
                }
            }
        }
        public void clearAwaitResponse()
        {
            IsAwaitingResponse = false;
        }

        //
        // New Event Handler
        //
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the serial port's event thread and reads every available byte, refreshing
            // the watchdog for each one; the batch is appended under dataLock so getBytes never
            // sees a partly added batch.
            try
            {
                TimeOfLastActivity = DateTime.Now;
                List<byte> bytes = new List<byte>();
                lock (dataLock)
                {
                    while (port.BytesToRead > 0)
                    {
                        bytes.Add((byte)port.ReadByte());
                        comWatchdog.Refresh();
                    }
                    data.AddRange(bytes);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
    }
}
