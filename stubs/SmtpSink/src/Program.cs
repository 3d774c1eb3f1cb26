/*
 * Stands in for the mail server (SMTP) that the crash and result e-mails go to (002
 * EmailNotificationService through HGA_Test_Utility OutlookHelper and System.Net.Mail), on
 * 127.0.0.1 only, without TLS or authentication. It takes every message it is given and stores it
 * as it arrived (the DATA, dot-unstuffed) in its folder as <time>-<n>.eml, with the envelope sender
 * and recipients in X-Envelope-From / X-Envelope-To header lines at the top.
 * Usage: mono SmtpSink.exe [--port N (2525)] [--folder DIR (<temp>/SmtpSink)]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    static class Program
    {
        static string folder;
        static int count;

        static void Main(string[] args)
        {
            int port = 2525;
            folder = Path.Combine(Path.GetTempPath(), "SmtpSink");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--folder") folder = args[i + 1];
            }
            Directory.CreateDirectory(folder);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SMTP sink on 127.0.0.1:{port}, messages in {folder}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Session(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>One SMTP session (RFC 5321 commands HELO/EHLO, MAIL, RCPT, DATA, RSET, NOOP, QUIT).</summary>
        static void Session(TcpClient client)
        {
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, latin1))
            using (var writer = new StreamWriter(stream, latin1) { NewLine = "\r\n", AutoFlush = true })
            {
                string from = null;
                var to = new List<string>();
                writer.WriteLine("220 127.0.0.1 SMTP sink ready");
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The command is picked by its first four characters only, so a line such
                        // as "MAILX" is taken as MAIL; a mail server matches the whole command
                        // word.
                        string verb = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                        switch (verb)
                        {
                            case "EHLO":
                                writer.WriteLine("250-127.0.0.1");
                                writer.WriteLine("250 8BITMIME");
                                break;
                            case "HELO":
                                writer.WriteLine("250 127.0.0.1");
                                break;
                            // MAIL is accepted before any HELO or EHLO greeting, and each MAIL
                            // drops the recipients gathered so far.
                            case "MAIL":
                                from = Address(line);
                                to.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "RCPT":
                                if (from == null)
                                {
                                    writer.WriteLine("503 MAIL first");
                                    break;
                                }
                                to.Add(Address(line));
                                writer.WriteLine("250 OK");
                                break;
                            case "DATA":
                                if (to.Count == 0)
                                {
                                    writer.WriteLine("503 RCPT first");
                                    break;
                                }
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                var message = new StringBuilder();
                                message.Append("X-Envelope-From: " + from + "\r\nX-Envelope-To: " + string.Join(", ", to) + "\r\n");
                                // If the connection closes before the lone "." line, ReadLine
                                // gives null and the partial message is still stored and answered
                                // 250 OK, where a mail server would discard an unfinished message.
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                                string name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref count)}.eml";
                                File.WriteAllText(Path.Combine(folder, name), message.ToString(), latin1);
                                Console.WriteLine($"Stored {name} from {from} to {string.Join(", ", to)}");
                                from = null;
                                to.Clear();
                                writer.WriteLine("250 OK stored as " + name);
                                break;
                            case "RSET":
                                from = null;
                                to.Clear();
                                writer.WriteLine("250 OK");
                                break;
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>The address between angle brackets of a MAIL FROM or RCPT TO line.</summary>
        static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>', start + 1);
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
