/*
 * Static helpers that run single Modbus request/reply exchanges over a SerialInterface: writing
 * one holding register, reading one or more holding registers, and reading blocks of input
 * registers into trace and history records. Each exchange encodes a ModbusPacket and makes up to
 * maxRetries send attempts. It then polls the interface every millisecond, gathering bytes until
 * Modbus.IsDataComplete accepts the reply, and at that point clears the await flag and decodes.
 * The interface must be open and non-null, or the call fails before anything is sent. Results come
 * back as a bool, a ModbusPacket that may carry only a status, or a PacketStatus.
 */
using ParameterManager;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PassiveControllerData
{
    public static class ModbusInterface
    {
        /// <summary>
        /// This bounds send attempts, not resends after a bad reply. The loops stop at the first
        /// sendPacket that returns true; after three false results counter ends at 4, which is what
        /// the counter &gt; maxRetries checks detect.
        /// </summary>
        private const int maxRetries = 3;

        /// <summary>
        /// Overload that writes to the parameter's Address; param must be non-null because Address
        /// is read before any other check.
        /// </summary>
        public static bool WriteModbusSingle(SerialInterface serialInterface, int modbusSlaveID, Parameter param, int? requested)
        {
            return WriteModbusSingle(serialInterface, modbusSlaveID, param.Address, requested);
        }

        public static bool WriteModbusSingle(SerialInterface serialInterface, int modbusSlaveID, int address, int? requested)
        {
            // A null request means there is nothing to write and is reported as failure, before
            // the serial interface is even examined.
            if (!requested.HasValue)
            {
                return false;
            }
            int value = (int)requested;

            if (serialInterface == null || !serialInterface.isOpen())
            {
                return false;
            }

            // Builds a write of value to a single register (count 1) at address on the given
            // slave.
            ModbusPacket initiation = new ModbusPacket(modbusSlaveID, FunctionCodes.WRITE_HOLDING_REGS, address, value, 1);
            var encoded = Modbus.Encode(initiation);

            int counter = 0;
            // The empty loop body repeats only the send. If sendPacket returns false every time,
            // counter becomes 1, 2, 3 inside the loop and the failing test raises it to 4, so
            // exactly three attempts are made.
            while (counter++ < maxRetries && !serialInterface.sendPacket(encoded.ToArray(), true))
            {
            }
            if (counter > maxRetries)
            {
                Console.WriteLine("Failure to write parameter.\n" + initiation.ToString());
                return false;
            }

            List<byte> reply = new List<byte>();
            // The loop ends only when the interface stops awaiting or a complete frame arrives, so
            // how long it waits depends on SerialInterface.
            while (serialInterface.IsAwaitingResponse)
            {
                Thread.Sleep(1);
                reply.AddRange(serialInterface.getBytes());
                if (Modbus.IsDataComplete(reply))
                {
                    // The await flag is cleared before decoding, so the interface stops waiting
                    // even if the decoded reply is then rejected.
                    serialInterface.clearAwaitResponse();
                    ModbusPacket pkt = Modbus.TryDecode(reply);
                    // Success needs both a well-formed decode and no Modbus exception code in the
                    // reply.
                    return (pkt.isValid && pkt.exception == ExceptionResponses.NO_ERROR);
                }

            }

            // Reached when the interface stopped awaiting before a complete reply was gathered.
            return false;
        }

        public static ModbusPacket ReadModbus(SerialInterface serialInterface, int modbusSlaveID, Parameter param)
        {
            return ReadModbus(serialInterface, modbusSlaveID, param.Address);
        }

        /// <summary>
        /// Returns a status-only packet for a null or closed interface, failed sends or no reply.
        /// Otherwise it returns whatever TryDecode yields, so callers must check validity and the
        /// exception code themselves.
        /// </summary>
        public static ModbusPacket ReadModbus(SerialInterface serialInterface, int modbusSlaveID, int address)
        {

            if (serialInterface == null || !serialInterface.isOpen())
            {
                return new ModbusPacket(PacketStatus.STATUS_FAILURE_TO_SEND);
            }

            // Requests exactly one register.
            ModbusPacket initiation = new ModbusPacket(modbusSlaveID, FunctionCodes.READ_HOLDING_REGS, address, 1);
            var encoded = Modbus.Encode(initiation);
            int counter = 0;
            while (counter++ < maxRetries && !serialInterface.sendPacket(encoded.ToArray(), true))
            {
            }
            if (counter > maxRetries)
            {
                Console.WriteLine("Failure to read parameter.\n" + initiation.ToString());
                return new ModbusPacket(PacketStatus.STATUS_FAILURE_TO_SEND);
            }

            List<byte> reply = new List<byte>();
            while (serialInterface.IsAwaitingResponse)
            {
                Thread.Sleep(1);
                reply.AddRange(serialInterface.getBytes());
                if (Modbus.IsDataComplete(reply))
                {
                    serialInterface.clearAwaitResponse();
                    return Modbus.TryDecode(reply);
                }
            }

            return new ModbusPacket(PacketStatus.STATUS_NO_RESPONSE);
        }

        /// <summary>
        /// Same exchange as the single-register read but for length consecutive holding registers;
        /// unlike that overload, a failed send is not logged to the console.
        /// </summary>
        public static ModbusPacket ReadModbus(SerialInterface serialInterface, int modbusSlaveID, int address, int length)
        {

            if (serialInterface == null || !serialInterface.isOpen())
            {
                return new ModbusPacket(PacketStatus.STATUS_FAILURE_TO_SEND);
            }

            ModbusPacket initiation = new ModbusPacket(modbusSlaveID, FunctionCodes.READ_HOLDING_REGS, address, length);
            var encoded = Modbus.Encode(initiation);
            int counter = 0;
            while (counter++ < maxRetries && !serialInterface.sendPacket(encoded.ToArray(), true))
            {
            }
            if (counter > maxRetries)
            {
                return new ModbusPacket(PacketStatus.STATUS_FAILURE_TO_SEND);
            }

            List<byte> reply = new List<byte>();
            while (serialInterface.IsAwaitingResponse)
            {
                Thread.Sleep(1);
                reply.AddRange(serialInterface.getBytes());
                if (Modbus.IsDataComplete(reply))
                {
                    serialInterface.clearAwaitResponse();
                    return Modbus.TryDecode(reply);
                }
            }

            return new ModbusPacket(PacketStatus.STATUS_NO_RESPONSE);
        }

        /// <summary>
        /// Reads a trace in the chunks given by splitAddresses and splitLengths, writing scaled
        /// values into traceToRead.data in order. data must hold at least the sum of splitLengths,
        /// and splitAddresses must be at least as long as splitLengths. Example: lengths {100, 50}
        /// fill data[0..99] and then data[100..149].
        /// </summary>
        public static PacketStatus ReadModbusTrace(SerialInterface serialInterface, int modbusSlaveID, TraceChannel traceToRead, double scale)
        {
            // Counts chunks that got no reply; these do not stop the loop.
            int failedToResponse = 0;
            int dataInd = 0;

            for (int i = 0; i < traceToRead.splitLengths.Length; i++)
            {
                int address = traceToRead.splitAddresses[i];
                int length = traceToRead.splitLengths[i];

                var status = readChunk(address, length, out double[] data, scale);
                // Values are copied only when the chunk decoded successfully; otherwise data stays
                // empty and the chunk's place is skipped, so later chunks keep their positions.
                if (data.Length > 0)
                {
                    for (int j = 0; j < length; j++)
                    {
                        traceToRead.data[dataInd++] = data[j];
                    }
                }
                else
                {
                    dataInd += length;
                }
                // A failed send or a malformed reply aborts the whole read at once, leaving the
                // slots of later chunks unchanged; chunks with no reply are only counted.
                if (status == PacketStatus.STATUS_NO_RESPONSE)
                {
                    failedToResponse++;
                }
                else if (status == PacketStatus.STATUS_FAILURE_TO_SEND || status == PacketStatus.STATUS_BAD_FORM)
                {
                    return status;
                }
            }
            // Up to three silent chunks still give STATUS_VALID, with their slots left as they
            // were; four or more turn the result into STATUS_NO_RESPONSE.
            if(failedToResponse >= 4)
            {
                return PacketStatus.STATUS_NO_RESPONSE;
            }
            return PacketStatus.STATUS_VALID;

            // Local function that captures serialInterface and modbusSlaveID. It reads with
            // READ_ANALOG_INPUT rather than holding registers, and leaves data empty on any
            // outcome other than STATUS_VALID.
            PacketStatus readChunk(int address, int length, out double[] data, double dataScale = 1.0)
            {

                data = new double[0];
                if (serialInterface == null || !serialInterface.isOpen())
                {
                    return PacketStatus.STATUS_FAILURE_TO_SEND;
                }

                ModbusPacket initiation = new ModbusPacket(modbusSlaveID, FunctionCodes.READ_ANALOG_INPUT, address, length);
                var encoded = Modbus.Encode(initiation);
                int counter = 0;
                while (counter++ < maxRetries && !serialInterface.sendPacket(encoded.ToArray(), true))
                {
                }
                if (counter > maxRetries)
                {
                    Console.WriteLine("Failure to read parameter.\n" + initiation.ToString());
                    return PacketStatus.STATUS_FAILURE_TO_SEND;
                }

                List<byte> reply = new List<byte>();
                while (serialInterface.IsAwaitingResponse)
                {
                    Thread.Sleep(1);
                    reply.AddRange(serialInterface.getBytes());
                    if (Modbus.IsDataComplete(reply))
                    {
                        serialInterface.clearAwaitResponse();
                        var pkt = Modbus.TryDecode(reply);
                        // A reply is accepted only if it holds exactly length registers, which is
                        // what lets the caller copy length values from data without a bounds
                        // check.
                        if (pkt.isValid && pkt.exception == ExceptionResponses.NO_ERROR && pkt.data.Count == length)
                        {
                            int[] rawData = pkt.data.ToArray();
                            data = new double[rawData.Length];
                            for (int i = 0; i < rawData.Length; i++)
                            {
                                // Scaling divides: a raw 1234 with scale 10 becomes 123.4. Under
                                // double arithmetic a scale of 0 gives infinities, or NaN for a
                                // raw 0.
                                data[i] = rawData[i] / dataScale;
                            }
                            return PacketStatus.STATUS_VALID;
                        }
                        else
                        {
                            return PacketStatus.STATUS_BAD_FORM;
                        }

                    }
                }

                return PacketStatus.STATUS_NO_RESPONSE;
            }
        }
        /// <summary>
        /// Reads one history record as eight consecutive input registers starting at baseAddress;
        /// historyToRead.data must hold at least eight entries. On any failure the record's data is
        /// left untouched and the status is passed back as it is.
        /// </summary>
        public static PacketStatus ReadModbusHistory(SerialInterface serialInterface, int modbusSlaveID, HistoryRecord historyToRead)
        {
            int address = historyToRead.baseAddress;
            int length = 8;

            var status = readChunk(address, length, out int[] data);

            // data has eight entries only when status is STATUS_VALID; for example, a register
            // decoded as -1 is stored as 65535.
            if (data.Length > 0)
            {
                for (int j = 0; j < length; j++)
                {
                    historyToRead.data[j] = data[j] & 0xFFFF; // the record words are unsigned (TryDecode gives signed registers)
                }
            }
            return status;

            // Same exchange as the trace's chunk reader but without scaling, copying the decoded
            // integers as they are.
            PacketStatus readChunk(int address, int length, out int[] data)
            {

                data = new int[0];
                if (serialInterface == null || !serialInterface.isOpen())
                {
                    return PacketStatus.STATUS_FAILURE_TO_SEND;
                }

                ModbusPacket initiation = new ModbusPacket(modbusSlaveID, FunctionCodes.READ_ANALOG_INPUT, address, length);
                var encoded = Modbus.Encode(initiation);
                int counter = 0;
                while (counter++ < maxRetries && !serialInterface.sendPacket(encoded.ToArray(), true))
                {
                }
                if (counter > maxRetries)
                {
                    Console.WriteLine("Failure to read parameter.\n" + initiation.ToString());
                    return PacketStatus.STATUS_FAILURE_TO_SEND;
                }

                List<byte> reply = new List<byte>();
                while (serialInterface.IsAwaitingResponse)
                {
                    Thread.Sleep(1);
                    reply.AddRange(serialInterface.getBytes());
                    if (Modbus.IsDataComplete(reply))
                    {
                        serialInterface.clearAwaitResponse();
                        var pkt = Modbus.TryDecode(reply);
                        if (pkt.isValid && pkt.exception == ExceptionResponses.NO_ERROR && pkt.data.Count == length)
                        {
                            int[] rawData = pkt.data.ToArray();
                            data = new int[rawData.Length];
                            for (int i = 0; i < rawData.Length; i++)
                            {
                                data[i] = rawData[i];
                            }
                            return PacketStatus.STATUS_VALID;
                        }
                        else
                        {
                            return PacketStatus.STATUS_BAD_FORM;
                        }

                    }
                }

                return PacketStatus.STATUS_NO_RESPONSE;
            }
        }
    }
    /// <summary>
    /// Outcome of an exchange. NoError and NONE share STATUS_VALID's underlying value, so a
    /// comparison against any of the three matches the others.
    /// </summary>
    public enum PacketStatus
    {
        STATUS_VALID,
        STATUS_FAILURE_TO_SEND,
        STATUS_NO_RESPONSE,
        STATUS_BAD_FORM,
        NoError = STATUS_VALID,
        NONE = STATUS_VALID,
    }


}
