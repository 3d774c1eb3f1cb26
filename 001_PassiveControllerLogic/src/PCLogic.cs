/*
 * The program's logic over one PCData: commands and keys go out through the ParamTable write
 * queue, register values come back formatted for display, and the revision and model registers
 * choose the parameter table and the update images. The static members need no PCData; the static
 * unlock talks to the controller directly over a SerialInterface, for the updaters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;

namespace PassiveControllerLogic
{
    public class PCLogic
    {
        // Placeholders: one per access level, compared as given.
        const string techPassword = "<tech-password>";
        const string factoryPassword = "<factory-password>";
        const string engineeringPassword = "<engineering-password>";

        readonly PCData data;
        bool saveSettingsInProgress;
        bool clearHistoryInProgress;

        public WaveformTypes activeWaveform { private get; set; }
        public bool doLocalFFT { private get; set; }

        /// <summary>
        /// Chart x values in milliseconds, one per waveform sample, filled by fetchWaveforms.
        /// </summary>
        public List<double> Time { get; private set; } = new List<double>();

        public PCLogic(PCData data)
        {
            this.data = data;
        }

        /// <summary>
        /// True when setup is needed, that is when the model list the calibration screens read is
        /// missing (same sense as PCData.StartupCheck).
        /// </summary>
        public bool StartupCheck()
        {
            return !File.Exists(PCData.appData + "Model List.mrm");
        }

        /// <summary>
        /// Loads the table for the connected revision and model. Nothing is detected while the
        /// revision register reads 0, which counts as success.
        /// </summary>
        public bool UpdateTableFromRev()
        {
            int rev = data.ParamTable[ParamMap.DSP_SW_VER].Value;
            if (rev == 0)
                return true;
            return data.loadParamTable(getRevStringFromInt(rev), data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value.ToString());
        }

        /// <summary>
        /// Points the background loop at the shown waveform, rebuilds Time from the line frequency
        /// (60 Hz when unknown) and, with doLocalFFT, fills the shown spectra from the waveforms
        /// instead of reading them from the board.
        /// </summary>
        public void fetchWaveforms()
        {
            data.SetActiveWaveform(activeWaveform);
            data.fetchSpectrums = !doLocalFFT;

            double frequency = 60;
            if (data.ParamTable.Contains(ParamMap.LINE_FREQ) && data.ParamTable[ParamMap.LINE_FREQ].Value != 0)
                frequency = (double)data.ParamTable[ParamMap.LINE_FREQ].Value / DataScale.GetScaleFactor(DataCategory.FREQUENCY);
            double step = 1000 / (frequency * data.getWaveformPointsPerCycle());
            Time = Enumerable.Range(1, (int)data.getWaveformDataSize()).Select(i => i * step).ToList();

            if (doLocalFFT)
            {
                for (int phase = 0; phase < 3; phase++)
                {
                    int channel = 3 * (int)activeWaveform + phase;
                    localFFT(data.TraceTable[channel], data.TraceTable[(int)UiChannelMap.SPECTRUM_CHANNEL_V_LINE_AB + channel]);
                }
            }
        }

        /// <summary>
        /// Harmonic n + 1 of the first cycle goes to spectrum[n], in percent of the fundamental.
        /// </summary>
        void localFFT(TraceChannel waveform, TraceChannel spectrum)
        {
            int n = (int)data.getWaveformPointsPerCycle();
            double[] samples = waveform.data;
            double[] magnitudes = new double[spectrum.size + 1];
            for (int h = 1; h < magnitudes.Length; h++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < n; i++)
                {
                    re += samples[i] * Math.Cos(2 * Math.PI * h * i / n);
                    im -= samples[i] * Math.Sin(2 * Math.PI * h * i / n);
                }
                magnitudes[h] = Math.Sqrt(re * re + im * im);
            }
            spectrum.data = magnitudes.Skip(1).Select(m => magnitudes[1] == 0 ? 0 : 100 * m / magnitudes[1]).ToArray();
        }

        /// <summary>
        /// The four 16-bit status words from STATUS_FILTER_A on, lowest word first.
        /// </summary>
        public ulong getErrorCode() { return readCode(UiParameterMap.STATUS_FILTER_A); }
        public ulong getEnableCode() { return readCode(UiParameterMap.STATUS_FILTER_A_ENABLE_RO); }
        public ulong getRelayOutputCode() { return readCode(UiParameterMap.STATUS_FILTER_A_RELAY_ACTION_RO); }
        public ulong getActionableCode() { return readCode(UiParameterMap.STATUS_FILTER_A_CNT_ACTION_RO); }
        public void setEnableCode(ulong code) { writeCode(UiParameterMap.STATUS_FILTER_A_ENABLE, code); }
        public void setRelayOutputCode(ulong code) { writeCode(UiParameterMap.STATUS_FILTER_A_RELAY_ACTION, code); }
        public void setActionableCode(ulong code) { writeCode(UiParameterMap.STATUS_FILTER_A_CNT_ACTION, code); }

        ulong readCode(UiParameterMap first)
        {
            ulong code = 0;
            for (int word = 0; word < 4; word++)
                code |= (ulong)(data.ParamTable[(int)first + word].Value & 0xFFFF) << (16 * word);
            return code;
        }

        void writeCode(UiParameterMap first, ulong code)
        {
            for (int word = 0; word < 4; word++)
                data.ParamTable.EnqueueWriteParam((int)first + word, (int)((code >> (16 * word)) & 0xFFFF));
        }

        /// <summary>
        /// The register scaled for display with the connected revision's factor. The baud rate is
        /// stored divided by its factor (Settings writes Baud / 10), so it is multiplied back.
        /// </summary>
        public double getScaledValue(int value, DataCategory category)
        {
            int scale = DataScale.GetScaleFactor(category, data.ParamTable[ParamMap.DSP_SW_VER].Value);
            if (scale == 0)
                return value;
            return category == DataCategory.BAUD ? value * scale : (double)value / scale;
        }

        public void setSaveSettingsInProgress() { saveSettingsInProgress = true; }
        public void setClearHistoryInProgress() { clearHistoryInProgress = true; }

        public bool SaveParameters()
        {
            bool saved = runCommand(ParamStateCommands.SAVE_CURRENT_VALUES);
            saveSettingsInProgress = false;
            return saved;
        }

        public bool ClearHistory()
        {
            bool cleared = runCommand(ParamStateCommands.CLEAR_HISTORY);
            clearHistoryInProgress = false;
            return cleared;
        }

        /// <summary>
        /// Queues the unlock keys: PARAM_KEY_A the level asked for, PARAM_KEY_B its unlock command.
        /// </summary>
        public void WriteAccessKeys(int level, int other = 0)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_KEY_A, level);
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_KEY_B, (int)accessCommand(level));
        }

        /// <summary>
        /// Sends the level's unlock command after the keys, then reads the access level back: true
        /// when the controller reports the level asked for. A lost link (the table the read was
        /// queued on is replaced, see runCommand) ends the wait with false.
        /// </summary>
        public bool UnlockParameterAccess(int level)
        {
            if (!runCommand(accessCommand(level)))
                return false;
            ConcurrentParameterTable table = data.ParamTable;
            Parameter access = table[ParamMap.PARAM_ACCESS_LEVEL_RO];
            table.EnqueueReadParam(ParamMap.PARAM_ACCESS_LEVEL_RO);
            while (access.IsLastReadSuccessful == 0 && data.ParamTable == table)
                Thread.Sleep(1);
            return access.IsLastReadSuccessful == 1 && access.Value == level;
        }

        /// <summary>
        /// Writes the command to PARAM_USER_CMD_REQ through the queue and waits for the write. When
        /// the link drops, PCData replaces its table and the queued write is never made: the wait
        /// then ends with false.
        /// </summary>
        bool runCommand(ParamStateCommands command)
        {
            ConcurrentParameterTable table = data.ParamTable;
            Parameter request = table[ParamMap.PARAM_USER_CMD_REQ];
            table.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, (int)command);
            while (request.IsWriteSuccessful == 0 && data.ParamTable == table)
                Thread.Sleep(1);
            return request.IsWriteSuccessful == 1;
        }

        static ParamStateCommands accessCommand(int level)
        {
            if (level >= (int)AccessLevel.Factory_Settings)
                return ParamStateCommands.SET_FACTORY_ACCESS;
            if (level > (int)AccessLevel.Locked)
                return ParamStateCommands.SET_TECH_ACCESS;
            return ParamStateCommands.SET_USER_ACCESS;
        }

        /// <summary>
        /// The newest revision with an update image (.pqc) for the model under
        /// Update Images\rev\model\; the oldest revision when there is none.
        /// </summary>
        public SoftwareRevHierarchy fetchBestAvailableSoftware(string model)
        {
            return newestRevision(rev => Directory.Exists(PCData.updateDirectory + rev + "\\" + model + "\\")
                && Directory.GetFiles(PCData.updateDirectory + rev + "\\" + model + "\\", "*.pqc").Length > 0);
        }

        /// <summary>
        /// The newest revision that has a folder under Update Images.
        /// </summary>
        public SoftwareRevHierarchy fetchHighestAvailableSoftwareRev()
        {
            return newestRevision(rev => Directory.Exists(PCData.updateDirectory + rev));
        }

        static SoftwareRevHierarchy newestRevision(Func<SoftwareRevHierarchy, bool> isAvailable)
        {
            return ((SoftwareRevHierarchy[])Enum.GetValues(typeof(SoftwareRevHierarchy))).LastOrDefault(isAvailable);
        }

        /// <summary>
        /// Display text of a raw register value: the revision string for the software categories,
        /// the plain number where the category has no scale, else the value over its scale factor
        /// with as many decimals as the factor has zeros (e.g. 1234 VOLTAGE gives "123.4").
        /// </summary>
        public static string getFormattedValue(double value, DataCategory category)
        {
            if (category == DataCategory.SOFTWARE)
                return getRevStringFromInt((int)value);
            int scale = DataScale.GetScaleFactor(category);
            if (scale == 0)
                return ((int)value).ToString(CultureInfo.InvariantCulture);
            return (value / scale).ToString("F" + (scale.ToString().Length - 1), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The revision register holds two ASCII characters, low byte first ("CT"), or one with the
        /// high byte 0 ("E").
        /// </summary>
        public static string getRevStringFromInt(int value)
        {
            return Encoding.ASCII.GetString(BitConverter.GetBytes(value), 0, 2).Replace("\0", "");
        }

        public static string getModelStringFromInt(int value)
        {
            return ModelSelect.ModelStringGet(value);
        }

        /// <summary>
        /// The level a password opens; Locked for any other text.
        /// </summary>
        public static AccessLevel VerifyAccessLevel(string password)
        {
            if (password == factoryPassword)
                return AccessLevel.Factory_Settings;
            if (password == techPassword)
                return AccessLevel.T2_Settings;
            return AccessLevel.Locked;
        }

        public static AccessLevel VerifyEngineeringAccessLevel(string password)
        {
            return password == engineeringPassword ? AccessLevel.Engineering : AccessLevel.Locked;
        }

        /// <summary>
        /// The updaters' unlock, straight over the port: when the password opens at least the
        /// level, writes the keys and the level's unlock command, then reads the access level
        /// back. True when the controller reports at least the level.
        /// </summary>
        public static bool UnlockParameterAccess(SerialInterface serialInterface, int slaveId, string password, ParamAccessLevel level,
            int accessRoAddr, int keyAAddr, int keyBAddr, int userCmdAddr)
        {
            if ((int)VerifyAccessLevel(password) < (int)level)
                return false;
            int command = (int)accessCommand((int)level);
            serialInterface.openComs();
            bool written = ModbusInterface.WriteModbusSingle(serialInterface, slaveId, keyAAddr, (int)level)
                && ModbusInterface.WriteModbusSingle(serialInterface, slaveId, keyBAddr, command)
                && ModbusInterface.WriteModbusSingle(serialInterface, slaveId, userCmdAddr, command);
            ModbusPacket reply = ModbusInterface.ReadModbus(serialInterface, slaveId, accessRoAddr);
            serialInterface.closeComs();
            return written && reply.isValid && reply.data.Count > 0 && reply.data[0] >= (int)level;
        }
    }
}
