/*
 * Loads a comma-separated capture of a time column and three voltage channels, validates its two
 * header rows, parses the numeric rows and derives per-channel FFT magnitude, phase, percent of
 * fundamental and RMS through WaveformMath. ImportData runs the sequence: InitData clears the
 * lists and arrays, ExcelPrecheck reads the file and keeps its lines only if the headers pass,
 * CalculateChannelData parses the matching rows, EnoughDataPointsCheck tests each channel and
 * InitilizeFFTStorage fills the 51-slot arrays. TimeShiftChannelData is a later, separate step
 * that returns decimated series. Results live in public fields that the next import or reset
 * overwrites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Security.Policy;


namespace PicoScope
{
    public class WaveformTable
    {
        private double[] freq;

        /// <summary>
        /// Header cells are matched exactly and case-sensitively: row 1 must contain x-axis, 1, 2
        /// and 3, and row 2 must contain second and Volt. A cell with extra spaces or other casing
        /// does not match.
        /// </summary>
        private const string EXCEL_X_ASIS_KEY = "x-axis";
        private const string EXCEL_CH1_KEY = "1";
        private const string EXCEL_CH2_KEY = "2";
        private const string EXCEL_CH3_KEY = "3";
        private const string EXCEL_SECOND_KEY = "second";
        private const string EXCEL_VOLT = "Volt";

        /// <summary>
        /// Set only when ExcelPrecheck ends in a lone NoError, and not cleared by InitData; it
        /// still holds both header rows, which the row regex in CalculateChannelData does not
        /// match.
        /// </summary>
        private List<string> rawDataStorage; // Initilized on load, checked if there are more than 3 columns
        /// <summary>
        /// Holds harmonic numbers 1 to 51 after an FFT, and all zeros after InitializeArrays.
        /// </summary>
        public int[] freqHarmonic { get; private set; }
        public double[] channel1FFT;
        public double[] channel2FFT;
        public double[] channel3FFT;

        /// <summary>
        /// Phase per harmonic, with each channel shifted so that its own slot 0 reads 0.
        /// </summary>
        public double[] channel1PhAng;
        public double[] channel2PhAng;
        public double[] channel3PhAng;

        public double[] channel1PercFund;
        public double[] channel2PercFund;
        public double[] channel3PercFund;
        /// <summary>
        /// These RMS values are derived from the FFT magnitudes rather than from raw samples.
        /// </summary>
        public double channel1RMS;
        public double channel2RMS;
        public double channel3RMS;

        /// <summary>
        /// Decimation step for TimeShiftChannelData: raw indices 15, 30, 45 and so on are kept.
        /// </summary>
        private readonly int dataPointIncr=15;
        /// <summary>
        /// Divides the sampling rate to give samples per fundamental cycle; for example, a 0.0001
        /// time step gives 10000 / 60, about 166.7.
        /// </summary>
        private readonly double fundFreq = 60;

        protected List<double> timeData { get; set; }
        /// <summary>
        /// channel1 voltageA
        /// channel2 voltageB
        /// channel3 voltageC
        /// </summary>
        /// 
        public List<double> channel1 { get; private set; }
        public List<double> channel2 { get; private set; }
        public List<double> channel3 { get; private set; }

        /// <summary>
        /// The lists must exist before InitData runs, because it clears them rather than creating
        /// them.
        /// </summary>
        public WaveformTable()
        {
            timeData = new List<double>();

            channel1 = new List<double>();
            channel2 = new List<double>();
            channel3 = new List<double>();

            InitData();

        }

        /// <summary>
        /// rawDataStorage is not cleared here, so the lines from the last clean precheck remain.
        /// </summary>
        public void InitData() // Initilizes the waveform data
        {
            timeData.Clear();

            channel1.Clear();
            channel2.Clear();
            channel3.Clear();

            InitializeArrays();
        }

        public int GetChannelLength() // Returns Length of channel
        {
            return channel1.Count();
        }
        public int GetdataPointIncr() // Returns the data point increment
        {
            return dataPointIncr;
        }

        /// <summary>
        /// Creates fresh zero-filled 51-slot arrays, so arrays handed out earlier are detached
        /// rather than cleared; the literal 51 matches Constants.totalHarmonics but is not tied to
        /// it.
        /// </summary>
        private void InitializeArrays()
        {
            channel1FFT = new double[51];
            channel2FFT = new double[51];
            channel3FFT = new double[51];
            freq = new double[51];
            freqHarmonic = new int[51];

            channel1PhAng = new double[51];
            channel2PhAng = new double[51];
            channel3PhAng = new double[51];

            channel1PercFund = new double[51];
            channel2PercFund = new double[51];
            channel3PercFund = new double[51];
            channel1RMS = 0;
            channel2RMS = 0;
            channel3RMS = 0;

        }

        /// <summary>
        /// Returns either exactly [NoError] or a distinct list of fault codes without NoError. The
        /// file must exist, as the StreamReader in ExcelPrecheck throws otherwise. The FFT is
        /// computed only when the headers and every channel's point check pass; otherwise the
        /// arrays stay zeroed.
        /// </summary>
        public List<WaveformErrorCodes> ImportData(string fileName)
        {
            InitData();

            List<WaveformErrorCodes> ErrorCodes = ExcelPrecheck(fileName);

            // Only a lone NoError from the precheck leads to parsing; header faults are returned
            // as found, after de-duplication.
            if (ErrorCodes.Count == 1 && ErrorCodes[ErrorCodes.Count - 1] == WaveformErrorCodes.NoError)
            {
                ErrorCodes.Clear();
                // If there are no potential errors, Calculate matrix
                Console.WriteLine("Valid File");
                CalculateChannelData();

                List<WaveformErrorCodes> tempErrorCode = new List<WaveformErrorCodes>();
                // All three checks share timeData, so a too-short time column makes each of them
                // return SamplingError; Distinct below leaves only one.
                tempErrorCode.Add(EnoughDataPointsCheck(timeData, channel1));
                tempErrorCode.Add(EnoughDataPointsCheck(timeData, channel2));
                tempErrorCode.Add(EnoughDataPointsCheck(timeData, channel3));

                // The loop position maps NotEnoughData to its channel: 0 is channel 1, 1 is
                // channel 2 and 2 is channel 3.
                int tempErrorCodeIndexer = 0;
                bool SubErrorFound = false;
                foreach (WaveformErrorCodes CodeChecker in tempErrorCode)
                {
                    Console.WriteLine(CodeChecker);
                    if (CodeChecker == WaveformErrorCodes.NotEnoughData)
                    {
                        if (tempErrorCodeIndexer == 0)
                        {
                            ErrorCodes.Add(WaveformErrorCodes.Ch1NotEnoughData);
                        }
                        else if (tempErrorCodeIndexer == 1)
                        {
                            ErrorCodes.Add(WaveformErrorCodes.Ch2NotEnoughData);
                        }
                        else if (tempErrorCodeIndexer == 2)
                        {
                            ErrorCodes.Add(WaveformErrorCodes.Ch3NotEnoughData);
                        }
                        SubErrorFound = true;
                    }
                    if (CodeChecker == WaveformErrorCodes.SamplingError)
                    {
                        ErrorCodes.Add(WaveformErrorCodes.SamplingError);
                        SubErrorFound = true;
                    }
                    tempErrorCodeIndexer += 1;
                }
                // Skipping the FFT here keeps the zeroed arrays from InitData, so RMS and
                // percent-fundamental reads return 0.
                if (!SubErrorFound)
                {
                    // If there is no sub wavevform errors, continue
                    InitilizeFFTStorage(timeData, channel1, channel2, channel3);
                }

            }

            // An empty list means every check passed, and it becomes [NoError].
            List<WaveformErrorCodes> parsedErrorCodes = ErrorCodes.Distinct().ToList();
            if (parsedErrorCodes.Count == 0)
            {
                parsedErrorCodes.Add(WaveformErrorCodes.NoError);
            }
            return parsedErrorCodes;

        }

        /// <summary>
        /// Fills timeData and the three channel lists from the stored lines; it needs more than one
        /// stored line, otherwise nothing is added.
        /// </summary>
        protected void CalculateChannelData() // Converts Excel Data into a Table, Calculates Power Matrix
        {
            if (rawDataStorage != null && rawDataStorage.Count > 1)
            {
                // Checks if dataformat is proper (to make sure that there are spaces)
                Regex DataFormatRegexCheck = new Regex(@"^(\+|-)?\d*(\.\d*)?(E(\+|-)\d*)?,(\+|-)?\d*(\.\d*)?(E(\+|-)\d*)?,(\+|-)?\d*(\.\d*)?(E(\+|-)\d*)?,(\+|-)?\d*(\.\d*)?(E(\+|-)\d*)?$");

                foreach (string line in rawDataStorage)
                {
                    // A line matches only with exactly four comma-separated fields. Each field is
                    // an optional sign, digits, an optional decimal part and an optional exponent
                    // written as E followed by a mandatory sign. So -1.5E-03,0.2,0.3,0.4 is
                    // parsed, while 1e5, a value with spaces, and both header rows are skipped
                    // silently. An empty field also matches and is stored as 0.
                    if (DataFormatRegexCheck.IsMatch(line))
                    {
                        ParseLineResaveCSV(line);
                    }
                }
            }
        }

        /// <summary>
        /// Time is shifted and scaled first, then every list keeps the same raw indices, so
        /// position k in each output still refers to one sample. For example, 100 samples yield 6
        /// points, from indices 15 to 90.
        /// </summary>
        public List<List<double>> TimeShiftChannelData() // Makes time start from 0 increments, (not txt time)
        {
            List<double> arrangedTimeCol = EveryNDataPoints(ShiftTimeStamp(timeData), dataPointIncr);
            List<double> arrangedChannel1Col = EveryNDataPoints(channel1, dataPointIncr);
            List<double> arrangedChannel2Col = EveryNDataPoints(channel2, dataPointIncr);
            List<double> arrangedChannel3Col = EveryNDataPoints(channel3, dataPointIncr);

            return new List<List<double>> { arrangedTimeCol, arrangedChannel1Col, arrangedChannel2Col, arrangedChannel3Col };
        }

        /// <summary>
        /// Splits on commas and uses the first four fields; a field that fails to parse is stored
        /// as 0, and all four lists grow together so they stay the same length. Blank lines, or
        /// lines with fewer than four fields, add nothing and yield NotEnoughData.
        /// </summary>
        protected WaveformErrorCodes ParseLineResaveCSV(string line)
        {
            // Parse All lines to CSV, store the raw data in List<double> 4x

            WaveformErrorCodes ErrorCode = WaveformErrorCodes.NoError;
            if (!String.IsNullOrWhiteSpace(line.ToString()))
            {
                string[] lineStorage = line.Split(',');
                if (lineStorage.Count() >= 4)
                {
                    double.TryParse(lineStorage[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double columnOne);
                    double.TryParse(lineStorage[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double columnTwo);
                    double.TryParse(lineStorage[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double columnThree);
                    double.TryParse(lineStorage[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double columnFour);
                    timeData.Add(columnOne);
                    channel1.Add(columnTwo);
                    channel2.Add(columnThree);
                    channel3.Add(columnFour);
                }
                else
                {
                    ErrorCode = WaveformErrorCodes.NotEnoughData;
                }
            }
            else
            {
                ErrorCode = WaveformErrorCodes.NotEnoughData;
            }

            return ErrorCode;
        }

        /// <summary>
        /// Multiplies by 1000, subtracts the first scaled value and adds 0.01, so [0.002, 0.0021]
        /// becomes [0.01, 0.11]; fewer than two stamps give an empty list.
        /// </summary>
        protected List<double> ShiftTimeStamp(List<double> insertedTimeStamp) // Changes current draw time to start at (0,0)
        {
            List<double> tempList = new List<double>();
            tempList.Clear();

            if (insertedTimeStamp != null && insertedTimeStamp.Count > 1)
            {
                double firstTimeStamp = -insertedTimeStamp[0] * 1000;

                for (int i = 0; i < insertedTimeStamp.Count(); i++)
                {
                    tempList.Add(insertedTimeStamp[i] * 1000 + firstTimeStamp + 0.01);
                }
            }

            return tempList;
        }

        /// <summary>
        /// Skips index 0 and keeps the indices divisible by pointIncrement; null input, fewer than
        /// two items or an increment below 1 give an empty list. With an increment of 1, every item
        /// but the first is kept.
        /// </summary>
        protected static List<double> EveryNDataPoints(List<double> list, int pointIncrement)
        {
            // Simulates skipping data, (Not data jumping.), checks between data points, skips data based on smallest data point.

            List<double> tempList = new List<double>();
            tempList.Clear();

            if (list == null || list.Count < 2 || pointIncrement < 1)
            {
                return tempList;
            }
            
            Console.WriteLine("list is not null");
            for (int i = 1; i < list.Count; i++)
            {
                if (i % pointIncrement == 0) // For index
                {
                    tempList.Add(list[i]);
                }


            }
            return tempList;
        }

        /// <summary>
        /// Needs at least two timestamps and FFT outputs with at least 51 slots; ImportData calls
        /// it only after EnoughDataPointsCheck has seen more than two timestamps. The sampling rate
        /// comes from the first step alone, rounded to 0.1, and freqInc is samples per cycle, as in
        /// EnoughDataPointsCheck.
        /// </summary>
        protected void InitilizeFFTStorage(List<double> timeStamp, List<double> ch1, List<double> ch2, List<double> ch3)
        {
            InitializeArrays(); // Reset the arrays

            // Calculate FFT of Data Points

            //FFT Start
            double freqTemp = Math.Round(1 / (timeStamp[1] - timeStamp[0]), 1); // Assuming data is clean and there are no anomolies in data taking.
            double freqInc = freqTemp / fundFreq;

            // calculate the fft
            WaveformMath.DoFFT(freqInc, ch1.ToArray(), out channel1FFT, out channel1PhAng);
            WaveformMath.DoFFT(freqInc, ch2.ToArray(), out channel2FFT, out channel2PhAng);
            WaveformMath.DoFFT(freqInc, ch3.ToArray(), out channel3FFT, out channel3PhAng);

            // Each channel is referenced to its own slot 0, not to channel 1, so slot 0 of every
            // phase array becomes 0.
            double phzRef = channel1PhAng[0];
            double phzRefB = channel2PhAng[0];
            double phzRefC = channel3PhAng[0];

            for (int i = 0; i < 51; i++)
            {
                channel1PhAng[i] = channel1PhAng[i] - phzRef;
                channel2PhAng[i] = channel2PhAng[i] - phzRefB;
                channel3PhAng[i] = channel3PhAng[i] - phzRefC;
            }

            for (int j = 1; j <= 51; j++)
            {
                freqHarmonic[j - 1] = j;
            }
            for (int j = 1; j <= 51; j++)
            {
                freq[j - 1] = j * fundFreq;
            }
            // Calculate Percent Fundamental
            WaveformMath.PercentFundamental(channel1FFT, out channel1PercFund, 51);
            WaveformMath.PercentFundamental(channel2FFT, out channel2PercFund, 51);
            WaveformMath.PercentFundamental(channel3FFT, out channel3PercFund, 51);

            // Rms of Channels
            WaveformMath.ChannelRMSValue(channel1FFT, out channel1RMS, 51);
            WaveformMath.ChannelRMSValue(channel2FFT, out channel2RMS, 51);
            WaveformMath.ChannelRMSValue(channel3FFT, out channel3RMS, 51); 

        }

        /// <summary>
        /// Multiplies the lists element by element; null input or unequal lengths return an empty
        /// list after a console message.
        /// </summary>
        protected List<double> PowerCalculation(List<double> voltage,List<double> current) // Absolete but, could be re-added.
        {
            List<double> tempPowerStorage = new List<double>();
            tempPowerStorage.Clear();
            // Check if data is present
            if (voltage == null || current == null)
            {
                Console.WriteLine("ERROR: Voltage and Currents were found to be null.");
                return tempPowerStorage;
            }
            // Check if there is enough data points

            if (voltage.Count() != current.Count())
            {
                Console.WriteLine("ERROR: Number of data points between lists not equal.");
                return tempPowerStorage;
            }

            double powerStorage;
            for (int i = 0; i < voltage.Count(); i++)
            {
                powerStorage = voltage[i] * current[i];
                tempPowerStorage.Add(powerStorage);
            }
            return tempPowerStorage;

        }

        /// <summary>
        /// Reads every line except exact ,,, rows, then checks row 1 for column names and row 2 for
        /// units, returning fault codes or a lone NoError. The lines are kept for parsing only on a
        /// lone NoError.
        /// </summary>
        protected List<WaveformErrorCodes> ExcelPrecheck(string filename)
        {
            // Checks excel data
            List<WaveformErrorCodes> Errors = new List<WaveformErrorCodes>();
            List<string> RawDataStorage = new List<string>(); // parsed line delimited by comma
            string line = string.Empty;

            using (StreamReader readtext = new StreamReader(filename))
            {
                while ((line = readtext.ReadLine()) != null)
                {
                    if (line != ",,,")
                    {
                        RawDataStorage.Add(line);
                    }
                }
            }

            // List.ToString returns the type name, which is never blank, so the line count decides
            // this branch; fewer than two kept lines give FailedToImport.
            if (!String.IsNullOrWhiteSpace(RawDataStorage.ToString()) && RawDataStorage.Count > 1)
            {

                string[] FirstRow;
                int[] ValidRegisterSectionRow1 = new int[] { -1, -1, -1, -1 };

                FirstRow = RawDataStorage[0].Split(',');

                // Names are matched by value, not by position, so 1,x-axis,2,3 marks all four
                // slots.
                foreach (string cell in FirstRow)
                {
                    switch (cell)
                    {
                        case EXCEL_X_ASIS_KEY:
                            ValidRegisterSectionRow1[0] = 1;
                            break;
                        case EXCEL_CH1_KEY:
                            ValidRegisterSectionRow1[1] = 1;
                            break;
                        case EXCEL_CH2_KEY:
                            ValidRegisterSectionRow1[2] = 1;
                            break;
                        case EXCEL_CH3_KEY:
                            ValidRegisterSectionRow1[3] = 1;
                            break;
                        default:
                            break;
                    }
                }

                string[] SecondRow;
                int[] ValidRegisterSectionRow2 = new int[] { -1, -1, -1, -1 };

                SecondRow = RawDataStorage[1].Split(',');
                Console.WriteLine("FirstRow Length:" + FirstRow.Length);
                Console.WriteLine("SecondRow Length:" + SecondRow.Length);

                int tempColumn = 0;
                // If either row has more than 4 cells or fewer than 3, a single code is returned
                // at once, skipping the name checks.
                if (SecondRow.Length > 4 || FirstRow.Length > 4) // Columns should always has to be 4
                {
                    Errors.Add(WaveformErrorCodes.TooManyChannels);
                    return Errors;
                }

                if (SecondRow.Length < 3 || FirstRow.Length < 3)
                {
                    Errors.Add(WaveformErrorCodes.TwoChannelsAreMissing);
                    return Errors;
                }

                // If it's not a normal(4 Column format) Table, checks for 3 channel column format
                if (SecondRow.Length != 4)
                {
                    // For a 3-cell row, tempColumn starts at 1, which shifts where Volt and
                    // unknown cells are recorded.
                    tempColumn = 4 - SecondRow.Length;
                }

                // Table is Ok, Check Column Table Name
                foreach (string cell in SecondRow)
                {
                    Console.WriteLine("Temp column length: " + tempColumn);
                    switch (cell)
                    {
                        case EXCEL_SECOND_KEY: // should be Second
                            ValidRegisterSectionRow2[0] = 1;
                            break;
                        // In a 4-cell row, each Volt marks the slot at its own position, so
                        // second,Volt,Volt,Volt marks slots 0 to 3. In a 3-cell row, a Volt at
                        // tempColumn 3 marks slot 3, and one earlier marks the slot before
                        // tempColumn.
                        case EXCEL_VOLT:
                            if (tempColumn <= 3)
                            {
                                if (SecondRow.Length != 4) // If it's a 3 column table
                                {
                                    if (tempColumn == 3)
                                    {
                                        ValidRegisterSectionRow2[tempColumn] = 1;
                                        break;
                                    }
                                }
                                else
                                { // If it's a 4 column table
                                    ValidRegisterSectionRow2[tempColumn] = 1;
                                    break;
                                }
                                ValidRegisterSectionRow2[tempColumn - 1] = 1;
                                break;
                            }
                            break;
                        default:
                            // An unrecognised cell clears the slot at its position.
                            ValidRegisterSectionRow2[tempColumn] = -1;
                            break;

                    }
                    // The cap keeps tempColumn from passing 4; with at most 4 cells and a start of
                    // 0 or 1, the slot index stays within 0 to 3.
                    if (tempColumn < 4)
                    {
                        tempColumn += 1;
                    }
                }

                Console.WriteLine(RawDataStorage[0]);
                Console.WriteLine(RawDataStorage[1]);

                Console.WriteLine("FirstRowValidRegister");
                foreach (int i in ValidRegisterSectionRow1)
                {
                    Console.WriteLine(i);
                }
                Console.WriteLine("SecondRowValidRegister");
                foreach (int i in ValidRegisterSectionRow2)
                {
                    Console.WriteLine(i);
                }

                // Checks for Table Sanity
                for (int index = 0; index < 4; index++)
                {
                    // A slot fails when either row lacks its mark. Slot 0 gives XAxisWasNotFound.
                    // For a channel slot, a present name with a missing unit gives the Label code,
                    // and anything else gives the WasNotFound code. For example, with full names
                    // in row 1, a row 2 of second,Volt,Volt,mV gives Ch3LabelWasNotFound.
                    if (ValidRegisterSectionRow1[index] != 1 || ValidRegisterSectionRow2[index] != 1)
                    {
                        if ((index) == 0)
                        {
                            Errors.Add(WaveformErrorCodes.XAxisWasNotFound);
                        }
                        if ((index) == 1)
                        {
                            if (ValidRegisterSectionRow2[index] != 1 && ValidRegisterSectionRow1[index] == 1)
                            {
                                Errors.Add(WaveformErrorCodes.Ch1LabelWasNotFound);
                            }
                            else
                            {
                                Errors.Add(WaveformErrorCodes.Ch1WasNotFound);
                            }
                        }
                        if ((index) == 2)
                        {
                            if (ValidRegisterSectionRow2[index] != 1 && ValidRegisterSectionRow1[index] == 1)
                            {
                                Errors.Add(WaveformErrorCodes.Ch2LabelWasNotFound);
                            }
                            else
                            {
                                Errors.Add(WaveformErrorCodes.Ch2WasNotFound);
                            }
                        }
                        if ((index) == 3)
                        {
                            if (ValidRegisterSectionRow2[index] != 1 && ValidRegisterSectionRow1[index] == 1)
                            {
                                Errors.Add(WaveformErrorCodes.Ch3LabelWasNotFound);
                            }
                            else
                            {
                                Errors.Add(WaveformErrorCodes.Ch3WasNotFound);
                            }
                        }
                    }
                }
                Console.WriteLine("Finished Calculating Error");
                if (Errors.Count < 1)
                {
                    Errors.Add(WaveformErrorCodes.NoError);
                }
            }
            else
            {
                Errors.Add(WaveformErrorCodes.FailedToImport);
            }

            // Lines are kept only after a clean precheck; on failure the previously stored lines
            // stay, but ImportData then skips parsing.
            if (Errors.Count == 1 && Errors[0] == WaveformErrorCodes.NoError)
            {
                rawDataStorage = RawDataStorage;
            }

            return Errors;
        }

        /// <summary>
        /// Needs more than two timestamps, otherwise it returns SamplingError. A channel shorter
        /// than one fundamental cycle gives NotEnoughData: a 0.0001 step means 166.7 samples per
        /// cycle, so 150 samples fail and 167 pass. Identical first two stamps divide by zero to
        /// Infinity, and every count is below that.
        /// </summary>
        protected WaveformErrorCodes EnoughDataPointsCheck(List<double> timestamp, List<double> requestedChannel)
        { // Checks if data has enough points
            WaveformErrorCodes Errors = WaveformErrorCodes.NoError;


            if (timestamp != null && requestedChannel != null && timestamp.Count > 2)
            {
                double timestampIncrement = timestamp[1] - timestamp[0];
                double freqTemp = Math.Round(1 / timestampIncrement, 1);
                Console.WriteLine("Sampling Rate:" + freqTemp);
                // Calculated sampled points
                double freqInc = freqTemp / fundFreq;
                Console.WriteLine("PointsPerCycle:" + freqInc);
                if (requestedChannel.Count < freqInc)
                {
                    Errors = WaveformErrorCodes.NotEnoughData;
                }
            }
            else
            {
                Errors = WaveformErrorCodes.SamplingError;
            }

            return Errors;
        }

    }

}
