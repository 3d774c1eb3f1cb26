/*
 * The test station's barcode scanners, through the scanner driver. The constructor opens the
 * driver (sStatus Opened, or OpenFailed when it cannot be opened) and lists the scanners attached
 * at that time. Later, a scanner plugged in or out raises OnScannerConnectionChanged, and each scan
 * raises OnBarcodeResultChanged with the barcode text; both come on the driver's thread.
 */
using System;
using System.Collections.Generic;
using ScannerStandIn;

namespace PassiveControllerInterface
{
    public class ScannerAPI
    {
        public enum ScannerStatus { Opened, OpenFailed }

        private readonly ScannerDriver driver = new ScannerDriver();
        private readonly List<Scanner> scanners = new List<Scanner>();

        public ScannerStatus sStatus { get; private set; }
        public bool ScannersConnected => scanners.Count > 0;
        public IEnumerable<Scanner> TotalScanners => scanners.ToArray();

        public event Action<ScannerAttachement> OnScannerConnectionChanged;
        public event Action<string> OnBarcodeResultChanged;

        public ScannerAPI()
        {
            driver.ScannerAttached += serial =>
            {
                scanners.Add(NewScanner(serial));
                OnScannerConnectionChanged?.Invoke(ScannerAttachement.SCANNER_ATTCHED);
            };
            // Unplugging one of two scanners leaves the station connected.
            driver.ScannerDetached += serial =>
            {
                scanners.RemoveAll(s => s.SerialNumber == serial);
                OnScannerConnectionChanged?.Invoke(ScannersConnected ? ScannerAttachement.SCANNER_ATTCHED : ScannerAttachement.SCANNER_DETTACHED);
            };
            driver.BarcodeScanned += (serial, barcode) => OnBarcodeResultChanged?.Invoke(barcode);

            try
            {
                sStatus = driver.Open() == (int)ScannerStatusCodes.SUCCESS ? ScannerStatus.Opened : ScannerStatus.OpenFailed;
            }
            catch (Exception)
            {
                sStatus = ScannerStatus.OpenFailed;
            }
            if (sStatus == ScannerStatus.Opened)
            {
                foreach (string serial in driver.GetScanners())
                {
                    scanners.Add(NewScanner(serial));
                }
            }
        }

        private Scanner NewScanner(string serial)
        {
            return new Scanner { ID = (scanners.Count + 1).ToString(), SerialNumber = serial, Type = "USB" };
        }
    }
}
