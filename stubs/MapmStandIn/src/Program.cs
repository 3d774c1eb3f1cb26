/*
 * Stands in for the MAPM measurement program (not to be had here) that the unit-calibration wizard
 * starts and reads (002 MAPM/MAPMClient.cs). It serves a named pipe on this machine in newline-
 * delimited UTF-8 JSON, one request a line: {"Op":"GetSnapshot"} is answered by
 * {"Ok":true,"Error":null,"Data":{snapshot}}, {"Op":"Subscribe"} by a snapshot a second as
 * {"Ok":true,"Event":"SnapshotUpdated","Data":{snapshot}} until the client goes, any other line by
 * {"Ok":false,"Error":...}. A snapshot is measured once a second from the scope (009 PicoScope, on
 * the scope stand-in): the rms of a captured block of channels A, B and C gives the line voltages
 * AB, BC and AC, and the line currents are those that a balanced resistive test load of
 * --load-ohms a phase (wye) draws at those voltages. Without a scope PicoConnected is false and the
 * readings 0.
 * Usage: mono MapmStandIn.exe [--pipe NAME (MAPM)] [--load-ohms R (4)]; setup.sh installs it where
 * the wizard starts it, C:\Program Files (x86)\MAPM\MAPM.exe.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PicoScope;
using PicoScope4000Library;

namespace MapmStandIn
{
    static class Program
    {
        static string latest;
        static double loadOhms = 4;

        static void Main(string[] args)
        {
            string pipeName = "MAPM";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--pipe") pipeName = args[i + 1];
                if (args[i] == "--load-ohms") loadOhms = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
            }
            // The scope code reports each capture on standard output; MAPM's own lines go to
            // standard error.
            Console.SetOut(TextWriter.Null);
            latest = Measure(null);
            new Thread(MeasureLoop) { IsBackground = true }.Start();
            Console.Error.WriteLine("MAPM stand-in on pipe " + pipeName);
            while (true)
            {
                var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                pipe.WaitForConnection();
                new Thread(() => Serve(pipe)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers one client's requests until it closes the pipe.</summary>
        static void Serve(NamedPipeServerStream pipe)
        {
            try
            {
                using (pipe)
                using (var reader = new StreamReader(pipe, new UTF8Encoding(false)))
                using (var writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true })
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string op = Regex.Match(line, "\"Op\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
                        if (op == "GetSnapshot")
                            writer.WriteLine("{\"Ok\":true,\"Error\":null,\"Data\":" + latest + "}");
                        else if (op == "Subscribe")
                            while (true)
                            {
                                writer.WriteLine("{\"Ok\":true,\"Event\":\"SnapshotUpdated\",\"Data\":" + latest + "}");
                                Thread.Sleep(1000);
                            }
                        else
                            writer.WriteLine("{\"Ok\":false,\"Error\":\"Unknown request: " + line.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",\"Data\":null}");
                    }
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
        }

        static void MeasureLoop()
        {
            PicoScopeRepo scope = null;
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    if (scope == null)
                        scope = Connect();
                    latest = Measure(scope);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Measurement failed: " + ex.Message);
                    scope = null;
                    latest = Measure(null);
                }
            }
        }

        /// <summary>Connects to the first scope found, channels on the 50 V range; null if none.</summary>
        static PicoScopeRepo Connect()
        {
            var repo = new PicoScopeRepo();
            var found = repo.SearchingforScopes();
            if (found.Count == 0 || !repo.ConnectToScope(found[0].Split(' ').Last()))
                return null;
            repo.SetConnectedPicoChannels(Imports.Range.Range_50V);
            return repo;
        }

        class Capture : BlockModeSampling
        {
            public Capture(PicoScope.PicoScope scope) : base(scope) { }
            public ScopeData Scaled => scaledScopeData;
        }

        /// <summary>One snapshot as JSON: the rms of each channel over whole 60 Hz cycles.</summary>
        static string Measure(PicoScopeRepo scope)
        {
            double[] v = new double[3];
            if (scope != null)
            {
                var capture = new Capture(scope.ConnectedScope);
                capture.StartCapture();
                capture.Cleanup();
                double pointsPerCycle = 1e9 / (Constants.gridFrequency * (double)scope.ConnectedScope.CalculatedTimeInterval);
                for (int ch = 0; ch < 3; ch++)
                {
                    if (!WaveformMath.DoFFT(pointsPerCycle, capture.Scaled.GetChannelData(ch).ToArray(), out double[] fft, out _))
                        continue;
                    WaveformMath.ChannelRMSValue(fft, out v[ch], Constants.totalHarmonics);
                }
            }
            Func<double, string> f = x => x.ToString("0.###", CultureInfo.InvariantCulture);
            Func<double, string> i = vll => f(vll / Math.Sqrt(3) / loadOhms);
            return "{\"VoltageAB\":" + f(v[0]) + ",\"VoltageBC\":" + f(v[1]) + ",\"VoltageAC\":" + f(v[2]) +
                ",\"CurrentA\":" + i(v[0]) + ",\"CurrentB\":" + i(v[1]) + ",\"CurrentC\":" + i(v[2]) +
                ",\"PicoConnected\":" + (scope != null ? "true" : "false") +
                ",\"TimestampUtc\":\"" + DateTime.UtcNow.ToString("o") + "\"}";
        }
    }
}
