/*
 * Runs a capture file through a WaveformTable and turns the outcome into error codes, a readable
 * message and data for plotting. ReadExcelData must come first: it imports the file, builds the
 * decimated time-shifted series, then checks each channel's RMS, fundamental percentage and the
 * three-phase imbalance through WaveformMath, and sets the validity flag. GeneratedErrorInfo
 * prints readings that ReadExcelData stored in fields, so it should receive codes from the latest
 * run. The other getters read the shared table directly and reflect whatever its last import or
 * reset left.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace PicoScope
{
    public class WaveformRepo
    {
        /// <summary>
        /// One table is reused for every file; ImportData clears it at the start of each call and
        /// ReadExcelData clears it again when a check fails, so the getters below then see empty
        /// lists and zeroed arrays.
        /// </summary>
        private readonly WaveformTable channelData = new WaveformTable();

        /// <summary>
        /// This list is replaced by a new one on a clean import rather than refilled, so a caller
        /// holding an earlier reference keeps the old contents; the two FFT lists below are instead
        /// cleared and refilled in place by their getters.
        /// </summary>
        public List<List<double>> TimeShiftedChannelData = new List<List<double>>();
        public List<List<double>> ChannelFFTData = new List<List<double>>();
        public List<List<int>> XAxisFFTData = new List<List<int>>();

        /// <summary>
        /// True only when ReadExcelData ends with a single NoError; every other path through it
        /// sets this false.
        /// </summary>
        public bool ValdWaveformData;

        /// <summary>
        /// Compared with a strict greater-than, so an imbalance of exactly 10 passes the check.
        /// </summary>
        private const int Voltage3PhaseImbalanceThreshold = 10;

        /// <summary>
        /// Reset at the start of each ReadExcelData call and read by the imbalance message in
        /// GeneratedErrorInfo.
        /// </summary>
        private double voltageImbalance = 0;

        /// <summary>
        /// These text readings are written only when a check fails, just before the table is reset,
        /// so the messages can still show them; a clean run leaves earlier values in place.
        /// </summary>
        private readonly string[] measuredRms = new string[3];
        private readonly string[] measuredPercFund = new string[3];

        /// <summary>
        /// Returns distinct codes for one file. A null or missing path gives [FailedToImport]
        /// without calling ImportData; an import fault returns the table's codes unchanged;
        /// otherwise the post-import checks append to the [NoError] list, so a failed run returns
        /// NoError first, followed by the failures.
        /// </summary>
        public List<WaveformErrorCodes> ReadExcelData(string filename)
        {

            List<WaveformErrorCodes> errorCodes = new List<WaveformErrorCodes>();

            voltageImbalance = 0;
            if (filename == null || !System.IO.File.Exists(filename))
            {
                errorCodes.Add(WaveformErrorCodes.FailedToImport);
            }

            // ImportData gives back either exactly [NoError] or only fault codes, so its list
            // replaces the local one.
            if (errorCodes.Count == 0)   
            {
                errorCodes = channelData.ImportData(filename);
            }

            // These lists are cleared on every path, so no series from a previous file survives a
            // failed import.
            TimeShiftedChannelData.Clear();
            ChannelFFTData.Clear();
            XAxisFFTData.Clear();

            if (errorCodes.Count == 1 && errorCodes[0] == WaveformErrorCodes.NoError)
            {
                // The result holds four lists: the shifted time, then channels 1 to 3, each
                // keeping every 15th raw sample.
                TimeShiftedChannelData = channelData.TimeShiftChannelData();

                // Decimation keeps raw indices 15, 30 and so on, so a series needs at least 31 raw
                // samples to reach 2 points. With 30 samples, only index 15 survives and
                // FailedToComputeData is added once per short series; the duplicates are removed
                // later.
                foreach (List<double> ErrorChannelWithNoData in TimeShiftedChannelData)
                {
                    if (ErrorChannelWithNoData.Count < 2)
                    {
                        errorCodes.Add(WaveformErrorCodes.FailedToComputeData);
                    }
                }

                // The imbalance comes from the three RMS values that InitilizeFFTStorage computed
                // from the FFT; it is kept in the field for the message text.
                voltageImbalance = WaveformMath.ThreePhaseVoltageImbalanceCalculation(channelData.channel1RMS, channelData.channel2RMS, channelData.channel3RMS, out double result);

               if (!WaveformMath.CheckThreePhaseVoltageIsWithinRange(channelData.channel1RMS))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch1VoltageNotWithinRange);
                }

                if (!WaveformMath.CheckThreePhaseVoltageIsWithinRange(channelData.channel2RMS))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch2VoltageNotWithinRange);
                }

                if (!WaveformMath.CheckThreePhaseVoltageIsWithinRange(channelData.channel3RMS))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch3VoltageNotWithinRange);
                }

                
                // Slot 0 of the percent-fundamental array is harmonic 1, because freqHarmonic[0]
                // is 1, so this tests the fundamental's entry.
                if (!WaveformMath.CheckThreePhaseVoltageIsNotHarmonic(channelData.channel1PercFund[0]))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch1VoltageHasAlotOfHarmonics);
                }

                if (!WaveformMath.CheckThreePhaseVoltageIsNotHarmonic(channelData.channel2PercFund[0]))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch2VoltageHasAlotOfHarmonics);
                }

                if (!WaveformMath.CheckThreePhaseVoltageIsNotHarmonic(channelData.channel3PercFund[0]))
                {
                    errorCodes.Add(WaveformErrorCodes.Ch3VoltageHasAlotOfHarmonics);
                }

                if (voltageImbalance > Voltage3PhaseImbalanceThreshold)
                {
                    errorCodes.Add(WaveformErrorCodes.VoltageImbalanceFound);
                }  

                List<WaveformErrorCodes> parsedErrorCodes = new List<WaveformErrorCodes>();

                // More than one entry means at least one check appended a code after the initial
                // NoError.
                if (errorCodes.Count > 1)
                {
                    // Distinct keeps first-occurrence order, so NoError stays at position 0 and
                    // repeated FailedToComputeData codes collapse to one. The readings are copied
                    // to text before InitData zeroes them.
                    parsedErrorCodes = errorCodes.Distinct().ToList();
                    measuredRms[0] = channelData.channel1RMS.ToString();
                    measuredRms[1] = channelData.channel2RMS.ToString();
                    measuredRms[2] = channelData.channel3RMS.ToString();
                    measuredPercFund[0] = channelData.channel1PercFund[0].ToString();
                    measuredPercFund[1] = channelData.channel2PercFund[0].ToString();
                    measuredPercFund[2] = channelData.channel3PercFund[0].ToString();
                    channelData.InitData();
                    TimeShiftedChannelData.Clear();
                    ValdWaveformData = false;
                }
                else
                {
                    parsedErrorCodes = errorCodes;
                }

                // Validity is judged by the last element because on a failure NoError remains
                // first. For example, [NoError, VoltageImbalanceFound] ends with a fault and
                // leaves the flag false.
                if (parsedErrorCodes[parsedErrorCodes.Count - 1] == WaveformErrorCodes.NoError)
                {
                    ValdWaveformData = true;
                }

                return parsedErrorCodes;
            }
            else
            {
                // Import or path faults skip all checks and leave whatever the table last held; on
                // a missing path ImportData never runs, so the table still holds the previous
                // file's data.
                ValdWaveformData = false;
                return errorCodes;
            }
        }

        /// <summary>
        /// Concatenates one newline-terminated message per code, in list order; every
        /// WaveformErrorCodes member has a case, and an empty list gives an empty string. The
        /// imbalance, RMS and harmonic messages print fields set by the most recent ReadExcelData,
        /// not values carried in the codes.
        /// </summary>
        public string GeneratedErrorInfo(List<WaveformErrorCodes> ErrorCodes)
        {
            List<string> ErrorInfoListBoxString = new List<string>();

            foreach (WaveformErrorCodes code in ErrorCodes)
            {
                switch (code)
                {
                    case WaveformErrorCodes.NoError:
                        ErrorInfoListBoxString.Add("Success!\n");
                        break;
                    case WaveformErrorCodes.TooManyChannels:
                        ErrorInfoListBoxString.Add("More than 3 Channels were captured, check file.\n");
                        break;
                    case WaveformErrorCodes.TwoChannelsAreMissing:
                        ErrorInfoListBoxString.Add("Two out of the 3 channels are missing in the selected file.\n");
                        break;
                    case WaveformErrorCodes.FailedToImport:
                        ErrorInfoListBoxString.Add("File could not be accessed, has been deleted, or is blank.\n");
                        break;
                    case WaveformErrorCodes.XAxisWasNotFound:
                        ErrorInfoListBoxString.Add("File does not timestamp data.\n");
                        break;
                    case WaveformErrorCodes.Ch1WasNotFound:
                        ErrorInfoListBoxString.Add("Channel 1 Data was not Found. \n");
                        break;
                    case WaveformErrorCodes.Ch2WasNotFound:
                        ErrorInfoListBoxString.Add("Channel 2 Data was not Found. \n");
                        break;
                    case WaveformErrorCodes.Ch3WasNotFound:
                        ErrorInfoListBoxString.Add("Channel 3 Data was not Found. \n");
                        break;
                    case WaveformErrorCodes.Ch1LabelWasNotFound:
                        ErrorInfoListBoxString.Add("Ch 1 units were not Found. Channel 1 units are \'Volt\'.\n");
                        break;
                    case WaveformErrorCodes.Ch2LabelWasNotFound:
                        ErrorInfoListBoxString.Add("Ch 2 units were not Found. Channel 2 units are \'Volt\'.\n");
                        break;
                    case WaveformErrorCodes.Ch3LabelWasNotFound:
                        ErrorInfoListBoxString.Add("Ch 3 units weres not Found. Channel 3 units are \'Volt\'.\n");
                        break;
                    case WaveformErrorCodes.NotEnoughData:
                        ErrorInfoListBoxString.Add("The selected file does not have enough data, recapture data.\n");
                        break;
                    case WaveformErrorCodes.SamplingError:
                        ErrorInfoListBoxString.Add("File does not meet sampling requirements, recapture data.\n");
                        break;
                    case WaveformErrorCodes.Ch1NotEnoughData:
                        ErrorInfoListBoxString.Add("Channel 1 does not have enough data \n");
                        break;
                    case WaveformErrorCodes.Ch2NotEnoughData:
                        ErrorInfoListBoxString.Add("Channel 2 does not have enough data \n");
                        break;
                    case WaveformErrorCodes.Ch3NotEnoughData:
                        ErrorInfoListBoxString.Add("Channel 3 does not have enough data \n");
                        break;
                    case WaveformErrorCodes.FailedToComputeData:
                        ErrorInfoListBoxString.Add("Unknown Error with the Program. Contact Engineering. \n");
                        break;
                    case WaveformErrorCodes.VoltageImbalanceFound:
                        // Math.Round uses banker's rounding by default, so 10.5 prints as 10 and
                        // 11.5 as 12.
                        ErrorInfoListBoxString.Add("Voltage Waveform Imbalance greater than 10% was found." +
                            "Voltage Imbalance Found: " + Math.Round(voltageImbalance) + "% \n");
                        break;
                    case WaveformErrorCodes.Ch1VoltageNotWithinRange:
                        // Reads the RMS captured before InitData reset the table on the failed
                        // import.
                        ErrorInfoListBoxString.Add("Ch1 Voltage Waveform with less than 200Vrms. " +
                            "Measured Rms:" + measuredRms[0] + " \n");
                        break;
                    case WaveformErrorCodes.Ch2VoltageNotWithinRange:
                        ErrorInfoListBoxString.Add("Ch2 Voltage Waveform with less than 200Vrms. " +
                            "Measured Rms:" + measuredRms[1] + " \n");
                        break;
                    case WaveformErrorCodes.Ch3VoltageNotWithinRange:
                        ErrorInfoListBoxString.Add("Ch3 Voltage Waveform with less than 200Vrms. " +
                            "Measured Rms:" + measuredRms[2] + " \n");
                        break;
                    case WaveformErrorCodes.Ch1VoltageHasAlotOfHarmonics:
                        ErrorInfoListBoxString.Add("Ch1 Voltage Waveform has Harmonics check Fixture. " +
                            "Measured Fundemntal Harmonic:" + measuredPercFund[0] + " \n");
                        break;
                    case WaveformErrorCodes.Ch2VoltageHasAlotOfHarmonics:
                        ErrorInfoListBoxString.Add("Ch2 Voltage Waveform has Harmonics check Fixture. " +
                            "Measured Fundemntal Harmonic:" + measuredPercFund[1] + " \n");
                        break;
                    case WaveformErrorCodes.Ch3VoltageHasAlotOfHarmonics:
                        ErrorInfoListBoxString.Add("Ch3 Voltage Waveform has Harmonics check Fixture. " +
                            "Measured Fundemntal Harmonic:" + measuredPercFund[2] + " \n");
                        break;
                }
            }

            return string.Join("", ErrorInfoListBoxString.ToArray()).ToString(); ;

        }

        public bool GetIsWaveformDataValid()
        {
            return ValdWaveformData;
        }

        /// <summary>
        /// Any index other than 0 to 2 returns 0. So does any channel after a failed check, since
        /// the table's RMS values are zeroed then.
        /// </summary>
        public double GetChannelRMS(int channel)
        {
            double channelRMS = 0;

            switch (channel)
            {
                case (int)ChannelIndexes.channel1:
                    channelRMS = channelData.channel1RMS;
                    break;
                case (int)ChannelIndexes.channel2:
                    channelRMS = channelData.channel2RMS;
                    break;
                case (int)ChannelIndexes.channel3:
                    channelRMS = channelData.channel3RMS;
                    break;
                default:
                    break;
            }
            return channelRMS;
        }

        /// <summary>
        /// Returns the raw sample count of channel 1, before decimation; it is 0 after a failed
        /// check clears the lists.
        /// </summary>
        internal int GetChannelLength()
        {
            return channelData.GetChannelLength();
        }
        internal int GetdataPointIncr()
        {
            return channelData.GetdataPointIncr();
        }
        /// <summary>
        /// Min and Max run over raw samples and throw InvalidOperationException on an empty list,
        /// which is what the lists are after a failed check. A set validity flag guarantees at
        /// least 31 samples.
        /// </summary>
        internal double GetCh1Max()
        {
            return channelData.channel1.Max();
        }

        internal double GetCh1Min()
        {
            return channelData.channel1.Min();
        }

        internal double GetCh2Max()
        {
            return channelData.channel2.Max();
        }

        internal double GetCh2Min()
        {
            return channelData.channel2.Min();
        }

        internal double GetCh3Max()
        {
            return channelData.channel3.Max();
        }

        internal double GetCh3Min()
        {
            return channelData.channel3.Min();
        }

        /// <summary>
        /// Rebuilds the shared list in place with copies of the three FFT arrays, so references
        /// returned earlier see the new contents.
        /// </summary>
        internal List<List<double>> GetFFTChannelData()
        {
            ChannelFFTData.Clear();
            ChannelFFTData.Add(channelData.channel1FFT.ToList());
            ChannelFFTData.Add(channelData.channel2FFT.ToList());
            ChannelFFTData.Add(channelData.channel3FFT.ToList());
            return ChannelFFTData;
        }

        /// <summary>
        /// freqHarmonic holds 1 to 51 after a successful FFT and zeros after a reset.
        /// </summary>
        internal List<List<int>> GetXAxisFFTData()
        {
            XAxisFFTData.Clear();
            XAxisFFTData.Add(channelData.freqHarmonic.ToList());
            return XAxisFFTData;
        }
    }
}
