/*
 * Stands in for the filter controller (serial Modbus RTU slave): its registers and what it does
 * with them. Holding registers are the parameters of the shipped ParameterTable.xml (address and
 * Default of each), with the model and firmware revision from the settings (the revision then as
 * the last image the bootloader programmed carries it, while the process runs). Input registers are
 * computed on each read: sine waveforms of the rated voltage and current, their spectra, the
 * history records and the diagnostic waveforms. Writes to the command, key, calibration and
 * control registers act as the program's code expects; a 100 ms tick runs the timed parts
 * (calibrations, restart).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PassiveControllerEntities;
using static PassiveControllerEntities.UiParameterMap;
using States = PassiveControllerEntities.SystemState.SystemStates;

namespace DeviceStandIn
{
    class Controller
    {
        const int WaveformPoints = 192, PointsPerCycle = 128, SpectrumPoints = 50;
        const int SpectrumBase = 2304, HistoryBase = 2904, HistoryRecords = 100, DiagnosticBase = 4504;
        /// <summary>Registers restored by RESTORE_UNIT_CAL_DEFAULTS and kept by RESTORE_NON_CAL_DEFAULTS.</summary>
        const int CalibrationFirst = 700, CalibrationLast = 899;
        const int NullTimerStart = 600, NullTimerStep = 10, MagBitTicks = 5, Calibrated = 63;

        enum Calibration { None, Null, MagOffsets, MagBits }

        readonly Dictionary<int, int> registers = new Dictionary<int, int>();
        readonly Dictionary<int, int> defaults = new Dictionary<int, int>();
        /// <summary>Address of each parameter's _RO mirror, where the table has one.</summary>
        readonly Dictionary<int, int> mirrors = new Dictionary<int, int>();
        Dictionary<int, int> flash;
        readonly int model;
        int revision;
        bool historyCleared, bootloaderRequested;
        Calibration calibration;
        int calibrationTicks;
        DateTime bootStart = DateTime.MinValue;
        readonly System.Threading.Timer ticker;

        public Controller(string parameterTable, int model, string revision)
        {
            this.model = model;
            this.revision = Revision(revision);
            var names = new Dictionary<string, int>();
            XmlDocument doc = new XmlDocument();
            doc.Load(parameterTable);
            foreach (XmlNode p in doc.DocumentElement.SelectNodes("Parameter"))
            {
                int address = int.Parse(p["Address"].InnerText);
                defaults[address] = p["Default"] == null ? 0 : (ushort)int.Parse(p["Default"].InnerText);
                names[p["BaseName"].InnerText] = address;
            }
            foreach (var name in names)
                if (names.TryGetValue(name.Key + "_RO", out int mirror))
                    mirrors[name.Value] = mirror;
            Restore(defaults, a => true);
            flash = new Dictionary<int, int>(registers);
            ticker = new System.Threading.Timer(_ => Tick(), null, 100, 100);
        }

        /// <summary>
        /// Holding (FC 03) or input (FC 04) registers; null when any address in the range is not
        /// held, which the link answers with an exception.
        /// </summary>
        public int[] Read(bool holding, int address, int count)
        {
            lock (this)
            {
                int[] values = new int[count];
                for (int i = 0; i < count; i++)
                {
                    int? value = holding ? Holding(address + i) : Input(address + i);
                    if (value == null)
                        return null;
                    values[i] = value.Value & 0xFFFF;
                }
                return values;
            }
        }

        /// <summary>
        /// The held value, null when not held; with the contactor forced open no current flows in
        /// the line. CNT_CLOSED reports the contactor as the state closes it.
        /// </summary>
        int? Holding(int address)
        {
            if (!registers.TryGetValue(address, out int value))
                return null;
            if (address == (int)CNT_CLOSED)
                return State() == States.FORCE_CLOSE || State() == States.DEBUG_FORCE_CLOSE || State() == States.AUTO_LOAD_CLOSE ? 1 : 0;
            bool open = registers[(int)SYS_CONTROL_MODE] == (int)SystemControlModes.FORCE_OPEN;
            bool lineCurrent = address == (int)I_LINE_A_RMS || address == (int)I_LINE_B_RMS || address == (int)I_LINE_C_RMS;
            return open && lineCurrent ? 0 : value;
        }

        /// <summary>False when the register is not held.</summary>
        public bool Write(int address, int value)
        {
            lock (this)
            {
                if (!registers.ContainsKey(address))
                    return false;
                Set(address, value);
                if (address == (int)PARAM_USER_CMD_REQ)
                    Command((ParamStateCommands)value);
                else if (address == (int)SYS_MAG_CAL_ENABLE && value != 0 && calibration == Calibration.None)
                    StartCalibration(Calibration.MagOffsets);
                else if (address == (int)SYS_NULL_EN && value != 0 && calibration == Calibration.None)
                    StartCalibration(Calibration.Null);
                else if (address == (int)BOOTLOADER_START && value != 0)
                    bootloaderRequested = true;
                UpdateState();
                return true;
            }
        }

        /// <summary>True once after BOOTLOADER_START was written: the link then speaks the bootloader protocol.</summary>
        public bool TakeBootloaderRequest()
        {
            lock (this)
            {
                bool requested = bootloaderRequested;
                bootloaderRequested = false;
                return requested;
            }
        }

        /// <summary>
        /// A restart: the saved values come back, access drops to the lowest level and the system
        /// state passes through INIT, INIT_PARAMS and POWER_ON_DELAY for a second. After a flash the
        /// revision is the one the programmed image carries, when it carries one.
        /// </summary>
        public void Reboot(string flashedRevision = null)
        {
            lock (this)
            {
                if (flashedRevision != null)
                    revision = Revision(flashedRevision);
                Restore(flash, a => true);
                calibration = Calibration.None;
                Set((int)PARAM_ACCESS_LEVEL_RO, 0);
                bootStart = DateTime.Now;
                UpdateState();
            }
        }

        void Command(ParamStateCommands command)
        {
            switch (command)
            {
                case ParamStateCommands.SET_USER_ACCESS:
                case ParamStateCommands.SET_TECH_ACCESS:
                case ParamStateCommands.SET_FACTORY_ACCESS:
                    // The level asked for is in key A, and key B must hold the same unlock command.
                    if (registers[(int)PARAM_KEY_B] == (int)command)
                        Set((int)PARAM_ACCESS_LEVEL_RO, registers[(int)PARAM_KEY_A]);
                    break;
                case ParamStateCommands.SAVE_CURRENT_VALUES:
                    flash = new Dictionary<int, int>(registers);
                    break;
                case ParamStateCommands.LOAD_FLASH_VALUES:
                    Restore(flash, a => true);
                    break;
                case ParamStateCommands.CLEAR_HISTORY:
                    historyCleared = true;
                    break;
                case ParamStateCommands.RESTORE_DEFAULTS:
                    RestoreDefaults(a => true);
                    break;
                case ParamStateCommands.RESTORE_NON_CAL_DEFAULTS:
                    RestoreDefaults(a => a < CalibrationFirst || a > CalibrationLast);
                    break;
                case ParamStateCommands.RESTORE_UNIT_CAL_DEFAULTS:
                    RestoreDefaults(a => a >= CalibrationFirst && a <= CalibrationLast);
                    Set((int)SYS_MAG_CAL_STATUS, 0);
                    flash[(int)SYS_MAG_CAL_STATUS] = 0;
                    break;
                case ParamStateCommands.REBOOT:
                    Reboot();
                    break;
            }
        }

        /// <summary>Defaults go to the live values and to the saved ones, like the controller's flash.</summary>
        void RestoreDefaults(Func<int, bool> which)
        {
            Restore(defaults, which);
            foreach (int a in defaults.Keys.Where(which))
                flash[a] = registers[a];
        }

        /// <summary>The access level is kept, and the model and revision stay as the settings (or the last flash) give them.</summary>
        void Restore(Dictionary<int, int> from, Func<int, bool> which)
        {
            int access = registers.TryGetValue((int)PARAM_ACCESS_LEVEL_RO, out int level) ? level : from[(int)PARAM_ACCESS_LEVEL_RO];
            foreach (var r in from)
                if (which(r.Key))
                    registers[r.Key] = r.Value;
            registers[(int)PARAM_ACCESS_LEVEL_RO] = access;
            Set((int)DSP_SW_VER, revision);
            Set((int)DSP_MODEL_NUM, model);
            Set((int)SYS_CONTROL_MODE, registers[(int)SYS_CONTROL_MODE]);
        }

        /// <summary>DSP_SW_VER's value: the revision's two ASCII characters, low byte first (the high byte 0 for one).</summary>
        static int Revision(string revision)
        {
            return revision[0] | (revision.Length > 1 ? revision[1] << 8 : 0);
        }

        /// <summary>Stores a 16-bit value and copies it to the register's _RO mirror.</summary>
        void Set(int address, int value)
        {
            registers[address] = value & 0xFFFF;
            if (mirrors.TryGetValue(address, out int mirror))
                registers[mirror] = value & 0xFFFF;
        }

        void StartCalibration(Calibration kind)
        {
            calibration = kind;
            calibrationTicks = 0;
            // A magnitude calibration's timer also counts its six magnitude steps.
            Set((int)SYS_NULL_TMR, NullTimerStart + (kind == Calibration.MagOffsets ? 6 * MagBitTicks * NullTimerStep : 0));
            if (kind == Calibration.MagOffsets)
                Set((int)SYS_MAG_CAL_STATUS, 0);
        }

        /// <summary>
        /// The null timer counts down from 600 in 6 s; a null (PCB) calibration then sets
        /// SYS_NULL_STAT. A magnitude calibration's timer starts 3 s higher: after the offsets it
        /// sets one SYS_MAG_CAL_STATUS bit every half second, the sixth (63) as the timer ends.
        /// </summary>
        void Tick()
        {
            lock (this)
            {
                if (calibration != Calibration.None)
                    Set((int)SYS_NULL_TMR, Math.Max(0, registers[(int)SYS_NULL_TMR] - NullTimerStep));
                if (calibration == Calibration.Null && registers[(int)SYS_NULL_TMR] == 0)
                {
                    Set((int)SYS_NULL_STAT, 1);
                    calibration = Calibration.None;
                }
                else if (calibration == Calibration.MagOffsets && registers[(int)SYS_NULL_TMR] <= 6 * MagBitTicks * NullTimerStep)
                    calibration = Calibration.MagBits;
                else if (calibration == Calibration.MagBits && ++calibrationTicks % MagBitTicks == 0)
                {
                    Set((int)SYS_MAG_CAL_STATUS, registers[(int)SYS_MAG_CAL_STATUS] << 1 | 1);
                    if (registers[(int)SYS_MAG_CAL_STATUS] == Calibrated)
                        calibration = Calibration.None;
                }
                UpdateState();
            }
        }

        void UpdateState()
        {
            Set((int)SYS_STATE, (int)State());
        }

        States State()
        {
            double sinceBoot = (DateTime.Now - bootStart).TotalSeconds;
            if (sinceBoot < 1)
                return sinceBoot < 0.3 ? States.INIT : sinceBoot < 0.6 ? States.INIT_PARAMS : States.POWER_ON_DELAY;
            if (calibration == Calibration.Null || calibration == Calibration.MagOffsets)
                return States.CALIBRATE_OFFSETS;
            if (calibration == Calibration.MagBits)
                return States.CALIBRATE_MAG;
            switch ((SystemControlModes)registers[(int)SYS_CONTROL_MODE])
            {
                case SystemControlModes.FORCE_OPEN: return States.FORCE_OPEN;
                // Not yet magnitude calibrated, the force-close mode waits for SYS_MAG_CAL_ENABLE.
                case SystemControlModes.FORCE_CLOSE: return registers[(int)SYS_MAG_CAL_STATUS] == Calibrated ? States.FORCE_CLOSE : States.PRE_CAL;
                // The stand-in's line always carries its load, so the automatic-load mode closes.
                case SystemControlModes.AUTOMATIC_LOAD: return States.AUTO_LOAD_CLOSE;
                case SystemControlModes.AUTOMATIC_KVAR: return States.AUTO_PF_OPEN;
                case SystemControlModes.EXTERNAL: return States.EXTERNAL_OPEN;
                case SystemControlModes.DEBUG_FORCE_CLOSE: return States.DEBUG_FORCE_CLOSE;
                default: return States.NO_CONTACTOR;
            }
        }

        /// <summary>
        /// Input register map: 4 groups (line V, line I, load V, load I) x 3 phases x 192 points of
        /// waveform at 0-2303, the 12 matching 50-point spectra at 2304-2903, 100 history records of
        /// 8 words at 2904, and the three diagnostic (line current) waveforms at 4504/4696/4888.
        /// </summary>
        int? Input(int address)
        {
            if (address < SpectrumBase)
                return Waveform(address / WaveformPoints, address % WaveformPoints);
            if (address < HistoryBase)
                return Spectrum((address - SpectrumBase) / SpectrumPoints, (address - SpectrumBase) % SpectrumPoints);
            if (address < HistoryBase + 8 * HistoryRecords)
                return History((address - HistoryBase) / 8)[(address - HistoryBase) % 8];
            if (address >= DiagnosticBase && address < DiagnosticBase + 3 * WaveformPoints)
                return Waveform(3 + (address - DiagnosticBase) / WaveformPoints, (address - DiagnosticBase) % WaveformPoints);
            return null;
        }

        /// <summary>
        /// Channel 3g+p: phase p of group g, a sine of the rated voltage (even groups, its register
        /// in tenths of a volt) or current (odd groups, whole amps) at 128 points per cycle, scaled
        /// by 10 as the program reads waveforms.
        /// </summary>
        int Waveform(int channel, int point)
        {
            double rated = channel / 3 % 2 == 0 ? registers[(int)RATED_VOLTAGE] / 10.0 : registers[(int)RATED_CURRENT];
            double angle = 2 * Math.PI * point / PointsPerCycle - channel % 3 * 2 * Math.PI / 3;
            return (int)Math.Round(rated * Math.Sqrt(2) * 10 * Math.Sin(angle));
        }

        /// <summary>
        /// Point i of the channel's spectrum: harmonic i + 1 over one cycle in percent of the
        /// fundamental, in tenths as the program reads spectra (0 while there is no fundamental).
        /// </summary>
        int Spectrum(int channel, int point)
        {
            double fundamental = Magnitude(channel, 1);
            return fundamental == 0 ? 0 : (int)Math.Round(1000 * Magnitude(channel, point + 1) / fundamental);
        }

        /// <summary>Magnitude of harmonic k of the channel's waveform over one cycle.</summary>
        double Magnitude(int channel, int harmonic)
        {
            double re = 0, im = 0;
            for (int n = 0; n < PointsPerCycle; n++)
            {
                double angle = 2 * Math.PI * harmonic * n / PointsPerCycle;
                re += Waveform(channel, n) * Math.Cos(angle);
                im -= Waveform(channel, n) * Math.Sin(angle);
            }
            return Math.Sqrt(re * re + im * im);
        }

        /// <summary>
        /// Record i: seconds 3600(i+1) over two words, then the 10 ms count (high byte) with the
        /// power-cycle count (low byte), four fault words and a checksum making the 8 words sum to 0
        /// mod 65536. All zero after CLEAR_HISTORY.
        /// </summary>
        int[] History(int i)
        {
            int[] words = new int[8];
            if (historyCleared)
                return words;
            int seconds = 3600 * (i + 1);
            words[0] = seconds & 0xFFFF;
            words[1] = seconds >> 16;
            words[2] = (i % 100) << 8 | (1 + i / 20);
            words[3] = i % 4 == 0 ? 1 : 0;
            words[5] = i % 5 == 0 ? 2 : 0;
            words[7] = (0x10000 - words.Take(7).Sum() % 0x10000) % 0x10000;
            return words;
        }
    }
}
