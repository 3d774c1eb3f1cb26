/*
 * Holds the serial port for the update logic, which the constructor sets to 115200 baud, 8 data
 * bits, even parity, one stop bit and no flow control, along with the last bytes read into
 * receivedData.
 */
using System.IO.Ports;

namespace PassiveSoftwareUpdate
{
    public class PQconnectConnection
    {
        public SerialPort serialPort;
        public byte[] receivedData;

       public void SerialPortInit(string ComPort)
       {            
            serialPort.PortName = ComPort;
            serialPort.BaudRate = 115200;
            serialPort.Parity = Parity.Even;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
        }
        public PQconnectConnection(string ComPort)
        {
            serialPort = new SerialPort();
            SerialPortInit(ComPort);
        }
    }
}
