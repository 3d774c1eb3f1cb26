/*
 * Stands in for the BOM database (a SQL Server data warehouse, not to be had here) that 001
 * Epicor/BomDatabaseReader reads through System.Data.SqlClient. It speaks as much of TDS 7.4 as
 * that client uses, on 127.0.0.1 only: the pre-login is answered with encryption not supported,
 * any login is accepted, and two query forms are answered from tab-separated table files
 * (<table>.tsv beside the program: a header line of column names, then one row a line, an empty
 * cell being NULL):
 *   SELECT <integer>                                (a SQL batch; one int column)
 *   SELECT * FROM <table> WHERE <column> = @<param>  (an RPC sp_executesql with the parameter)
 * Cells go out as nvarchar in the file's column order; the WHERE compares as the server's default
 * collation does (case-insensitive, trailing spaces ignored). Anything else gets a SQL error.
 * Usage: mono BomStandIn.exe [--port N (14330)] [--data DIR (beside the program)]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BomStandIn
{
    static class Program
    {
        // Packet types (MS-TDS 2.2.3.1.1).
        const byte SqlBatch = 0x01, Rpc = 0x03, TabularResult = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        // Tokens (2.2.7).
        const byte ColMetadata = 0x81, Row = 0xD1, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF, ReturnStatus = 0x79,
            Error = 0xAA, EnvChange = 0xE3, LoginAck = 0xAD;
        const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        const int SpExecuteSql = 10;
        // SQL_Latin1_General_CP1_CI_AS.
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static string dataFolder;

        static void Main(string[] args)
        {
            int port = 14330;
            dataFolder = AppDomain.CurrentDomain.BaseDirectory;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--data") dataFolder = args[i + 1];
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"BOM database stand-in on 127.0.0.1:{port}, tables in {dataFolder}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Session(client)) { IsBackground = true }.Start();
            }
        }

        static void Session(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (ReadMessage(stream, out byte type, out byte[] data))
                    {
                        var reply = new Reply();
                        switch (type)
                        {
                            case PreLogin: PreLoginReply(reply); break;
                            case Login7: LoginReply(reply); break;
                            case SqlBatch: Batch(data, reply); break;
                            case Rpc: RemoteCall(data, reply); break;
                            case Attention: reply.Done(Done, DoneAttn, 0); break;
                            default: reply.Error(4000, $"Request type 0x{type:X2} is not supported by the stand-in."); reply.Done(Done, DoneError, 0); break;
                        }
                        reply.Send(stream);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>Reads packets until the end-of-message one and joins their data.</summary>
        static bool ReadMessage(Stream stream, out byte type, out byte[] data)
        {
            var message = new MemoryStream();
            type = 0;
            data = null;
            while (true)
            {
                byte[] header = new byte[8];
                if (!ReadExactly(stream, header, 8))
                    return false;
                type = header[0];
                int length = header[2] << 8 | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(stream, body, body.Length))
                    return false;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    break;
            }
            data = message.ToArray();
            return true;
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        /// <summary>VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS (off).</summary>
        static void PreLoginReply(Reply reply)
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Byte((byte)i).Byte((byte)(offset >> 8)).Byte((byte)offset).Byte(0).Byte((byte)options[i].Length);
                offset += options[i].Length;
            }
            reply.Byte(0xFF);
            foreach (byte[] option in options)
                reply.Bytes(option);
        }

        /// <summary>Accepts any login: database, collation and packet size, then LOGINACK for TDS 7.4.</summary>
        static void LoginReply(Reply reply)
        {
            // The database is always reported as EpicorDataWarehouse, changed from master,
            // whatever database the LOGIN7 packet names; SQL Server instead switches to the
            // database the login asks for and fails the login if it cannot open it.
            reply.EnvChange(1, "EpicorDataWarehouse", "master");
            var collation = new Reply().Byte(7).Byte(5).Bytes(Collation).Byte(0);
            reply.Byte(EnvChange).UShort(collation.Length).Bytes(collation.ToArray());
            // The packet size granted is always 4096, which is the size Send splits replies by;
            // SQL Server instead grants the packet size the client requests in LOGIN7, within its
            // configured limits.
            reply.EnvChange(4, "4096", "4096");
            var ack = new Reply().Byte(1).Bytes(new byte[] { 0x74, 0, 0, 4 }).BVarChar("BOM stand-in").Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            reply.Byte(LoginAck).UShort(ack.Length).Bytes(ack.ToArray());
            reply.Done(Done, DoneFinal, 0);
        }

        /// <summary>ALL_HEADERS come first in a batch or RPC: skipped by their total length.</summary>
        static int SkipAllHeaders(byte[] data) => BitConverter.ToInt32(data, 0);

        static void Batch(byte[] data, Reply reply)
        {
            int start = SkipAllHeaders(data);
            Query(Encoding.Unicode.GetString(data, start, data.Length - start), new Dictionary<string, string>(), reply, Done);
        }

        /// <summary>sp_executesql: the statement, the parameter declarations, then the parameters.</summary>
        static void RemoteCall(byte[] data, Reply reply)
        {
            int pos = SkipAllHeaders(data);
            int nameLength = BitConverter.ToUInt16(data, pos);
            pos += 2;
            int procId = -1;
            if (nameLength == 0xFFFF)
            {
                procId = BitConverter.ToUInt16(data, pos);
                pos += 2;
            }
            else
                pos += nameLength * 2;
            pos += 2; // option flags
            var values = new List<KeyValuePair<string, string>>();
            while (pos < data.Length)
            {
                string name = Encoding.Unicode.GetString(data, pos + 1, data[pos] * 2);
                pos += 1 + data[pos] * 2 + 1; // name, status flags
                values.Add(new KeyValuePair<string, string>(name, ReadValue(data, ref pos)));
            }
            if (procId != SpExecuteSql || values.Count < 1)
            {
                reply.Error(2812, "Only sp_executesql is supported by the stand-in.");
                reply.Done(DoneProc, DoneError, 0);
                return;
            }
            var parameters = values.Skip(2).ToDictionary(v => v.Key, v => v.Value, StringComparer.OrdinalIgnoreCase);
            Query(values[0].Value, parameters, reply, DoneInProc);
            reply.Byte(ReturnStatus).Int(0);
            reply.Done(DoneProc, DoneFinal, 0);
        }

        /// <summary>One parameter value (TYPE_INFO then data) as text; null for NULL.</summary>
        static string ReadValue(byte[] data, ref int pos)
        {
            byte type = data[pos++];
            switch (type)
            {
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA7: // VARCHAR
                case 0xAF: // CHAR
                    Encoding encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1252);
                    int maxLength = BitConverter.ToUInt16(data, pos);
                    pos += 2 + 5; // max length, collation
                    if (maxLength == 0xFFFF)
                    {
                        // Partially length-prefixed: total length, then chunks ending with a 0 one.
                        ulong total = BitConverter.ToUInt64(data, pos);
                        pos += 8;
                        if (total == ulong.MaxValue)
                            return null;
                        var bytes = new MemoryStream();
                        for (int chunk; (chunk = BitConverter.ToInt32(data, pos)) != 0; pos += chunk)
                        {
                            pos += 4;
                            bytes.Write(data, pos, chunk);
                        }
                        pos += 4;
                        return encoding.GetString(bytes.ToArray());
                    }
                    int length = BitConverter.ToUInt16(data, pos);
                    pos += 2;
                    if (length == 0xFFFF)
                        return null;
                    pos += length;
                    return encoding.GetString(data, pos - length, length);
                case 0x26: // INTN
                    pos++;
                    int size = data[pos++];
                    pos += size;
                    return size == 0 ? null : size == 8 ? BitConverter.ToInt64(data, pos - 8).ToString()
                        : size == 4 ? BitConverter.ToInt32(data, pos - 4).ToString() : size == 2 ? BitConverter.ToInt16(data, pos - 2).ToString() : data[pos - 1].ToString();
                default:
                    throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by the stand-in.");
            }
        }

        static void Query(string sql, Dictionary<string, string> parameters, Reply reply, byte doneToken)
        {
            Match constant = Regex.Match(sql, @"^\s*SELECT\s+(-?\d+)\s*;?\s*$", RegexOptions.IgnoreCase);
            Match select = Regex.Match(sql, @"^\s*SELECT\s+\*\s+FROM\s+\[?(\w+)\]?\s+WHERE\s+\[?(\w+)\]?\s*=\s*(@\w+)\s*;?\s*$", RegexOptions.IgnoreCase);
            // A result inside a procedure is followed by more tokens.
            ushort final = doneToken == DoneInProc ? DoneMore : DoneFinal;
            if (constant.Success && int.TryParse(constant.Groups[1].Value, out int value))
            {
                // One column without a name, of type INT.
                reply.Byte(ColMetadata).UShort(1).Int(0).UShort(0).Byte(0x38).Byte(0);
                reply.Byte(Row).Int(value);
                reply.Done(doneToken, (ushort)(DoneCount | final), 1);
                return;
            }
            if (!select.Success)
            {
                SqlError(reply, doneToken, 102, "The stand-in answers only SELECT <integer> and SELECT * FROM <table> WHERE <column> = @<param>: " + sql);
                return;
            }
            string file = Path.Combine(dataFolder, select.Groups[1].Value + ".tsv");
            if (!File.Exists(file))
            {
                SqlError(reply, doneToken, 208, $"Invalid object name '{select.Groups[1].Value}'.");
                return;
            }
            string[][] lines = File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToArray();
            string[] columns = lines[0];
            int column = Array.FindIndex(columns, c => string.Equals(c, select.Groups[2].Value, StringComparison.OrdinalIgnoreCase));
            if (column < 0)
            {
                SqlError(reply, doneToken, 207, $"Invalid column name '{select.Groups[2].Value}'.");
                return;
            }
            if (!parameters.TryGetValue(select.Groups[3].Value, out string wanted))
            {
                SqlError(reply, doneToken, 137, $"Must declare the scalar variable \"{select.Groups[3].Value}\".");
                return;
            }
            reply.Byte(ColMetadata).UShort(columns.Length);
            foreach (string name in columns)
                reply.Int(0).UShort(0x0001).Byte(0xE7).UShort(8000).Bytes(Collation).BVarChar(name);
            int rows = 0;
            foreach (string[] cells in lines.Skip(1))
            {
                if (wanted == null || column >= cells.Length || !string.Equals(cells[column].TrimEnd(), wanted.TrimEnd(), StringComparison.OrdinalIgnoreCase))
                    continue;
                reply.Byte(Row);
                for (int i = 0; i < columns.Length; i++)
                {
                    if (i >= cells.Length || cells[i].Length == 0)
                        reply.UShort(0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(cells[i]);
                        reply.UShort(text.Length).Bytes(text);
                    }
                }
                rows++;
            }
            reply.Done(doneToken, (ushort)(DoneCount | final), rows);
        }

        static void SqlError(Reply reply, byte doneToken, int number, string message)
        {
            reply.Error(number, message);
            reply.Done(doneToken, (ushort)(DoneError | (doneToken == DoneInProc ? DoneMore : DoneFinal)), 0);
        }

        /// <summary>A reply message being built; Send splits it into packets of the agreed size.</summary>
        class Reply
        {
            readonly MemoryStream buffer = new MemoryStream();

            public int Length => (int)buffer.Length;
            public byte[] ToArray() => buffer.ToArray();
            public Reply Byte(byte b) { buffer.WriteByte(b); return this; }
            public Reply Bytes(byte[] b) { buffer.Write(b, 0, b.Length); return this; }
            public Reply UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
            public Reply Int(int v) => Bytes(BitConverter.GetBytes(v));
            public Reply BVarChar(string s) => Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
            public Reply USVarChar(string s) => UShort(s.Length).Bytes(Encoding.Unicode.GetBytes(s));

            public void EnvChange(byte type, string newValue, string oldValue)
            {
                var change = new Reply().Byte(type).BVarChar(newValue).BVarChar(oldValue);
                Byte(Program.EnvChange).UShort(change.Length).Bytes(change.ToArray());
            }

            public void Done(byte token, ushort status, long rows)
            {
                Byte(token).UShort(status).UShort(0).Bytes(BitConverter.GetBytes(rows));
            }

            public void Error(int number, string message)
            {
                var error = new Reply().Int(number).Byte(1).Byte(16).USVarChar(message).BVarChar("BomStandIn").BVarChar("").Int(1);
                Byte(Program.Error).UShort(error.Length).Bytes(error.ToArray());
            }

            public void Send(Stream stream)
            {
                byte[] data = buffer.ToArray();
                const int maxData = 4096 - 8;
                byte id = 1;
                for (int offset = 0; offset < data.Length || offset == 0; offset += maxData)
                {
                    int size = Math.Min(maxData, data.Length - offset);
                    bool last = offset + size >= data.Length;
                    // Bytes 4 and 5 of each packet header, the SPID, are always 0 here; SQL Server
                    // puts the session's process id there. The packet id restarts at 1 for each
                    // reply message.
                    byte[] header = { TabularResult, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, id++, 0 };
                    stream.Write(header, 0, 8);
                    stream.Write(data, offset, size);
                    if (last)
                        break;
                }
                stream.Flush();
            }
        }
    }
}
