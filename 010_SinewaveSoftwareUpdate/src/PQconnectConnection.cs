/*
 * Holds the serial port that reaches the bootloader, configured but not opened on construction,
 * and the last chunk of bytes read from it.
 */
using System.IO.Ports;

namespace SinewaveSoftwareUpdate
{
    public class PQconnectConnection
    {
        #region props   
        public SerialPort serialPort;
        /// <summary>
        /// Replaced by readData with each chunk read, not accumulated.
        /// </summary>
        public byte[] receivedData;
        #endregion

        #region Serial Connection Methods
        public void SerialPortInit(string ComPort)
        {
            serialPort.PortName = ComPort;
            serialPort.BaudRate = 115200;
            serialPort.Parity = Parity.Even;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
        }
        #endregion

        #region constructor
        public PQconnectConnection(
            string ComPort)
        {
            serialPort = new SerialPort();

            this.SerialPortInit(ComPort);
        }
        #endregion
    }
}
