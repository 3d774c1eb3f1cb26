/*
 * Stands in for the filter controller (serial Modbus RTU slave, id 10, 115200 8E1) on this
 * machine, where no controller can be had. It opens its end of a pseudo-terminal pair made by
 * socat (the program's end linked as /dev/ttyUSB<n>; see stubs/start-device.sh) as a plain file
 * and answers there: Modbus RTU FC 03, 04 and 06 with CRC-16, an exception reply for an address it
 * does not hold or a function it lacks, and after BOOTLOADER_START the updaters' bootloader
 * protocol until the reset that ends it.
 *
 * Usage: mono DeviceStandIn.exe <pty> [model number, default 103] [revision, default CT] [Parameter Tables folder]
 * The holding registers come from <folder>\<revision>\<model family>\ParameterTable.xml, the same
 * table the program loads for that model and revision (folder default: the installed
 * PCData.appData + Parameter Tables).
 */
using System;
using System.Collections.Generic;
using System.IO;
using PassiveControllerEntities;

namespace DeviceStandIn
{
    static class Program
    {
        const int SlaveId = 10, MaxRegisters = 125;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DeviceStandIn.exe <pty> [model] [revision] [Parameter Tables folder]");
                return 2;
            }
            int model = args.Length > 1 ? int.Parse(args[1]) : (int)Models.HGP_FACTORY;
            string revision = args.Length > 2 ? args[2] : "CT";
            string tables = args.Length > 3 ? args[3]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EVDARIA", "PQvision", "Parameter Tables");
            // The program's rule for the table folder: the first part of the model's enum name.
            string[] family = ((Models)model).ToString().Split('_');
            if (family.Length != 2)
            {
                Console.Error.WriteLine("model " + model + " has no parameter table folder");
                return 2;
            }
            Controller controller = new Controller(Path.Combine(tables, revision, family[0], "ParameterTable.xml"), model, revision);
            Console.WriteLine("controller stand-in: model " + model + " (" + (Models)model + "), revision " + revision + ", on " + args[0]);

            using (FileStream pty = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                List<byte> received = new List<byte>();
                byte[] chunk = new byte[512];
                Bootloader bootloader = null;
                int count;
                while ((count = pty.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                        received.Add(chunk[i]);
                    byte[] reply;
                    while ((reply = bootloader != null ? bootloader.Next(received) : NextModbus(received, controller)) != null)
                    {
                        pty.Write(reply, 0, reply.Length);
                        pty.Flush();
                        if (bootloader == null && controller.TakeBootloaderRequest())
                        {
                            Console.WriteLine("bootloader started");
                            bootloader = new Bootloader();
                        }
                        else if (bootloader != null && bootloader.Done)
                        {
                            Console.WriteLine("bootloader reset after " + bootloader.LinesProgrammed + " programmed lines"
                                + (bootloader.Revision != null ? ", revision " + bootloader.Revision : ""));
                            controller.Reboot(bootloader.Revision);
                            bootloader = null;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the next request off the front of the buffer and returns its reply (empty when
        /// there is none to send, e.g. another slave's request); null while no whole request has
        /// arrived. Requests of the functions here are 8 bytes; bytes that start no frame with a
        /// good CRC are dropped one at a time.
        /// </summary>
        static byte[] NextModbus(List<byte> received, Controller controller)
        {
            while (received.Count >= 8)
            {
                ushort crc = Crc16(received, 6);
                if (received[6] != (byte)crc || received[7] != (byte)(crc >> 8))
                {
                    received.RemoveAt(0);
                    continue;
                }
                byte[] request = received.GetRange(0, 8).ToArray();
                received.RemoveRange(0, 8);
                if (request[0] != SlaveId)
                    return new byte[0];
                return Reply(request, controller);
            }
            return null;
        }

        static byte[] Reply(byte[] request, Controller controller)
        {
            byte function = request[1];
            int address = request[2] << 8 | request[3];
            int value = request[4] << 8 | request[5];
            List<byte> reply = new List<byte> { SlaveId, function };
            if (function == 3 || function == 4)
            {
                if (value < 1 || value > MaxRegisters)
                    return Exception(function, 3);
                int[] values = controller.Read(function == 3, address, value);
                if (values == null)
                    return Exception(function, 2);
                reply.Add((byte)(2 * value));
                foreach (int v in values)
                {
                    reply.Add((byte)(v >> 8));
                    reply.Add((byte)v);
                }
            }
            else if (function == 6)
            {
                if (!controller.Write(address, value))
                    return Exception(function, 2);
                reply.AddRange(new ArraySegment<byte>(request, 2, 4));
            }
            else
            {
                return Exception(function, 1);
            }
            return WithCrc(reply);
        }

        static byte[] Exception(byte function, byte code)
        {
            return WithCrc(new List<byte> { SlaveId, (byte)(function | 0x80), code });
        }

        static byte[] WithCrc(List<byte> frame)
        {
            ushort crc = Crc16(frame, frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame.ToArray();
        }

        /// <summary>Modbus CRC-16: polynomial 0xA001 (reflected 0x8005), start 0xFFFF, sent low byte first.</summary>
        static ushort Crc16(List<byte> bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
