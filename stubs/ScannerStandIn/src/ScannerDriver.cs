/*
 * Stands in for the test station's USB barcode scanners and their driver (not to be had here),
 * with only what the main program's ScannerAPI calls. A scanner is attached while its folder
 * <temp>/ScannerStandIn/<serial number> exists, and each file put in that folder is one scan, the
 * file's text the barcode (stubs/ScannerStandIn/scan.sh does both). The folders are looked at
 * every 200 ms once Open has been called; the events are raised on that timer's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ScannerStandIn
{
    public class ScannerDriver : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ScannerStandIn");

        readonly HashSet<string> attached = new HashSet<string>();
        Timer timer;

        public event Action<string> ScannerAttached;
        public event Action<string> ScannerDetached;
        /// <summary>Serial number of the scanner, barcode.</summary>
        public event Action<string, string> BarcodeScanned;

        /// <summary>0 when the driver is open; the scanners attached now are in GetScanners.</summary>
        public int Open()
        {
            Directory.CreateDirectory(Folder);
            lock (attached)
                attached.UnionWith(Scanners());
            timer = new Timer(_ => Look(), null, 200, 200);
            return 0;
        }

        public IList<string> GetScanners()
        {
            lock (attached)
                return attached.OrderBy(s => s).ToList();
        }

        static IEnumerable<string> Scanners() =>
            Directory.Exists(Folder) ? Directory.GetDirectories(Folder).Select(Path.GetFileName) : Enumerable.Empty<string>();

        void Look()
        {
            var now = new HashSet<string>(Scanners());
            List<string> added, removed;
            lock (attached)
            {
                added = now.Except(attached).ToList();
                removed = attached.Except(now).ToList();
                attached.UnionWith(added);
                attached.ExceptWith(removed);
            }
            foreach (string serial in removed)
                ScannerDetached?.Invoke(serial);
            foreach (string serial in added)
                ScannerAttached?.Invoke(serial);
            try
            {
                foreach (string serial in now)
                    foreach (string scan in Directory.GetFiles(Path.Combine(Folder, serial)).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string barcode = File.ReadAllText(scan).Trim();
                        File.Delete(scan);
                        BarcodeScanned?.Invoke(serial, barcode);
                    }
            }
            catch (IOException)
            {
                // a scanner unplugged while being looked at: seen on the next look
            }
        }

        public void Dispose() => timer?.Dispose();
    }
}
