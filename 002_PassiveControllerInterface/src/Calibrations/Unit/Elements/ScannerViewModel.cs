/*
 * Tracks barcode scanner connection for the UI and turns each scanned barcode into serial-number
 * or part-number events. StartMonitoring creates the scanner API and subscribes UpdateStatus and
 * ParseBarcodeResult to its events. It also reports the connected scanners as log lines in the
 * returned service and sets the first status. UpdateStatus writes StatusLabel, ButtonColor and
 * IsConnected, each of which raises PropertyChanged for bound controls. ParseBarcodeResult splits
 * multi-value barcodes with SplitIntoPairs and raises one event per piece, choosing the kind by
 * the piece's characters and a lookup in the customs ratings file.
 */
using PassiveControllerData;
using PassiveControllerLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class ScannerViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shown until StartMonitoring sets the first real status.
        /// </summary>
        private string _statusLabel = "CONNECT SCOPE";
        private bool _isConnected;
        private Color _buttonColor = Color.Purple;
        private string _receivedData = string.Empty;
        /// <summary>
        /// Null until StartMonitoring runs.
        /// </summary>
        private ScannerAPI Scanner;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised once per barcode piece; a single scan can raise both events, in the order of the
        /// pieces.
        /// </summary>
        public event Action<string> BarcodeValidSerialNumber;
        public event Action<string> BarcodeValidPartNumber;

        /// <summary>
        /// Each setter raises PropertyChanged even when the new value equals the old one.
        /// </summary>
        public string StatusLabel
        {
            get => _statusLabel;
            set
            {
                _statusLabel = value;
                OnPropertyChanged(nameof(StatusLabel));
            }
        }
        public Color ButtonColor
        {
            get => _buttonColor;
            set
            {
                _buttonColor = value;
                OnPropertyChanged(nameof(ButtonColor));
            }
        }
        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                _isConnected = value;
                OnPropertyChanged(nameof(IsConnected));
            }
        }
        
        public string ReceivedData
        {
            get => _receivedData;
            set
            {
                _receivedData = value;
                OnPropertyChanged(nameof(ReceivedData));
            }
        }

        // Method to start monitoring the scanners
        public void StartMonitoring(out PQconnectFactoryService pQconnectFactoryService)
        {
            Scanner = new ScannerAPI();
            Scanner.OnScannerConnectionChanged += UpdateStatus;

            Scanner.OnBarcodeResultChanged += ParseBarcodeResult;

            pQconnectFactoryService = new PQconnectFactoryService();
            // If the API reports neither Opened nor OpenFailed, nothing is logged and the status
            // stays as it was.
            if (Scanner.sStatus == ScannerAPI.ScannerStatus.Opened && Scanner.ScannersConnected)
            {
                // Handle scanner connected 
                foreach (Scanner scanner in Scanner.TotalScanners)
                {
                    // One log line per detected scanner, added before the status switches to
                    // connected.
                    pQconnectFactoryService.logInformation.Add(("Scanner With ID: " + scanner.ID + " with Model Number: " + scanner.ModelNumber +
                                            " And Type: " + scanner.Type + " Is Connected"));
                }
                UpdateStatus(ScannerAttachement.SCANNER_ATTCHED);
            }
            else if (Scanner.sStatus == ScannerAPI.ScannerStatus.Opened && !Scanner.ScannersConnected)
            {
                pQconnectFactoryService.logInformation.Add(("No Scanners were found to be connected to your Test Environment, Check Connection"));
                UpdateStatus(ScannerAttachement.SCANNER_NOT_CONNECTED);
            }
            else if (Scanner.sStatus == ScannerAPI.ScannerStatus.OpenFailed)
            {
                pQconnectFactoryService.logInformation.Add(("Scanner API Failed, Contact Engineering"));
                UpdateStatus(ScannerAttachement.SCANNER_API_FAILED);
            }
        }
        // Update the UI based on scanner connection
        private void UpdateStatus(ScannerAttachement ScannerAttachment)
        {
            // SCANNER_API_FAILED and any value not named here fall to the last branch.
            if (ScannerAttachment == ScannerAttachement.SCANNER_ATTCHED)
            {
                StatusLabel = "CONNECTED";
                ButtonColor = Color.FromArgb(112, 173, 71);
                IsConnected = true;
            }
            else if (ScannerAttachment == ScannerAttachement.SCANNER_DETTACHED)
            {
                StatusLabel = "nERROR";
                ButtonColor = Color.Red;
                IsConnected = false;
            }
            else if (ScannerAttachment == ScannerAttachement.SCANNER_NOT_CONNECTED)
            {
                StatusLabel = "CONNECT SCANNER";
                ButtonColor = Color.Purple;
                IsConnected = false;
            }
            else
            {
                StatusLabel = "CONTACT ENG";
                ButtonColor = Color.Red;
                IsConnected = false;
            }
        }

        // Parse the barcode result
        private void ParseBarcodeResult(string barcodeData)
        {
            // Start with the whole barcode as a single entry
            List<string> barcodeList = new List<string> { barcodeData };

            Console.WriteLine("Scanned barcode - " + barcodeData);
            // Only barcodes longer than 8 characters that contain '-' are split; "12345678" or
            // "ABC12345" is handled as one piece.
            if (barcodeData.Length > 8 && barcodeData.Contains('-')) // only going to use multiplexed barcodes
            {
                barcodeList = SplitIntoPairs(barcodeData); // splits the serial numbers and the custom if there is one
            }

            if (barcodeList.Count > 0)
            {
                // call the logic to fill in the fields needed
                foreach (string barcodePart in barcodeList)
                {
                    Console.WriteLine(barcodePart);
                    // A piece of only digits and hyphens is looked up in the CUSTOMS Ratings.xml
                    // under PCData.appData. If that lookup yields complete custom data the piece
                    // is a part number, otherwise a serial number. Any other character makes it a
                    // part number without a lookup.
                    if (barcodePart.All(c => (char.IsDigit(c) || c == '-')))
                    {
                        // check to see what kind of data it is
                        if (CustomRatingTableRepo.GetFilterData(PCData.appData + "\\User Average Calibration Tables" + "\\" + "CUSTOMS" + "\\" + "Ratings.xml", barcodePart).IsFilterCustomDataComplete())
                        {
                            // if it is filled out, then its part number OR CUSTOM
                            BarcodeValidPartNumber?.Invoke(barcodePart);

                        }
                        else
                        {
                            BarcodeValidSerialNumber?.Invoke(barcodePart);
                        }
                    }
                    else
                    {
                        BarcodeValidPartNumber?.Invoke(barcodePart);
                    }
                }
            }
        }

        /// <summary>
        /// Null gives an empty string; otherwise the text is trimmed and each dash-like character
        /// is swapped one for one, so the trimmed length is unchanged.
        /// </summary>
        public static string NormalizeHyphens(string s)
        {
            if (s == null)
                return string.Empty;

            // Trim spaces first
            s = s.Trim();

            // Replace all common hyphen-like characters with a regular '-'
            // en dash, em dash, figure dash, minus sign, soft hyphen, etc.
            s = s
                .Replace('‐', '-')  // Hyphen (already normal, but included)
                .Replace('‑', '-')  // Non-breaking hyphen
                .Replace('‒', '-')  // Figure dash
                .Replace('–', '-')  // En dash
                .Replace('—', '-')  // Em dash
                .Replace('―', '-')  // Horizontal bar
                .Replace('−', '-')  // Minus sign
                .Replace('\u00AD', '-'); // Soft hyphen

            return s;
        }

        /// <summary>
        /// Splits an input string by '-' and returns a list of two strings:
        /// - The first string is the part before the hyphen.
        /// - The second string is the part after the hyphen.
        /// If there is no '-' in the string, the entire string is in the first element of the list.
        /// </summary>
        /// <param name="input">The string to split.</param>
        /// <returns>A list of strings containing the split parts.</returns>
        public static List<string> SplitSerialAndSuffix(string input)
        {
            List<string> result = new List<string>();

            if (string.IsNullOrWhiteSpace(input))
                return result;

            // Split the string by hyphen
            string[] split = input.Split('-');

            // Only exactly one hyphen splits: "123-45" gives ["123", "45"], while "1-2-3" comes
            // back whole as ["1-2-3"]; null, empty or whitespace input gives an empty list.
            if (split.Length == 2)
            {
                result.Add(split[0]); // Before hyphen
                result.Add(split[1]); // After hyphen
            }
            else
            {
                result.Add(input); // No hyphen, treat as part # not serial
            }

            return result;
        }
        /// <summary>
        /// Regroups hyphen-separated parts into serial-suffix pairs. A first part with any
        /// non-digit, or an input of three parts, is kept alone and pairing starts at the second
        /// part. "AB12-123-01" gives ["AB12", "123-01"], "123456-7-01" gives ["123456", "7-01"],
        /// and "111-01-222-02" gives ["111-01", "222-02"].
        /// </summary>
        public static List<string> SplitIntoPairs(string input)
        {
            // Split the input string by '-'
            string[] parts = input.Split('-');
            List<string> result = new List<string>();

            // we already know the multiplexed string starts with a serial number
            int start = 0;
            // An empty first part, from a leading '-', has no non-digit and so counts as numeric.
            if (parts[0].Any(c => !char.IsDigit(c)))
            { // we have an edge case where its a three part string
                result.Add(parts[0]);
                start = 1;
            }
            else if (parts.Length == 3)
            {
                result.Add(parts[0]);
                start = 1;
            }
            // Concatenate the pairs of parts with a '-'
            for (int i = start; i < parts.Length - 1; i += 2)
            {
                // When pairing starts at the first part and the part count is odd, the last part
                // is left out: "1-2-3-4-5" gives ["1-2", "3-4"].
                result.Add(parts[i] + '-' + parts[i + 1]);
            }

            return result;
        }


        /// <summary>
        /// With no subscribers nothing is called, so changes made before binding are only stored.
        /// </summary>
        private void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
