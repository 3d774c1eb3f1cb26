/*
 * Polls a Modbus controller over a serial port from a one-shot 1 ms timer and keeps the parameter,
 * trace and history tables current. Each tick performs one step of a cycle that runs through
 * waveform traces, spectrum traces, history records and parameter chains, and then starts again.
 * Queued writes and reads are served first whenever the cycle is in the parameter stage. Until
 * loadParamTable installs a model-specific table, only the default table's parameters are polled.
 * A gate lets callers hold the loop between ticks. Port, baud, parity and slave address come from
 * persisted user settings, and the interface is rebuilt when they change.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using ParameterManager;
using PassiveControllerEntities;

namespace PassiveControllerData
{
    public class PCData
    {
        /// <summary>
        /// Root for data files under the shared application-data folder; the paths below are built
        /// by plain concatenation, so each folder path keeps its trailing backslash.
        /// </summary>
        public static readonly string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EVDARIA\\PQvision\\";
        public static readonly string webdriverDirectory = appData + "webdrivers\\chromedriver.exe";
        public static readonly string scopeCapturesFolder = appData + "ScopeCaptures\\";
        public static readonly string paramTables = appData + "Parameter Tables\\";
        public static readonly string updateDirectory = appData + "Update Images\\";

        /// <summary>
        /// Serialises access to the persisted port and address settings between the background tick
        /// and other callers.
        /// </summary>
        readonly object mbMutex = new object();

        /// <summary>
        /// Entered by the background tick for the length of one step, and locked by
        /// SuspendBackgroundProcess to keep ticks out.
        /// </summary>
        readonly Gate backgroundLoopGate;
        string[] portNames;
        /// <summary>
        /// True only while a model-specific table from loadParamTable is in use; the default table
        /// leaves it false, which pins the loop to parameter polling.
        /// </summary>
        public bool isTableLoaded { get; private set; }
        readonly string defaultTable = "Default\\";
        string loadedTable = "Default\\";
        /// <summary>
        /// Revision and model of the last loadParamTable call, used to skip repeated calls with the
        /// same pair.
        /// </summary>
        string detectedTable = "";
        public string portSelected { get; private set; }
        public SerialInterface serialInterface { get; private set; }

        /// <summary>
        /// Each setter saves at once, and every tick compares the saved baud and parity with the
        /// open interface to decide on a restart; the settings default to 115200 baud, even parity
        /// and slave address 10.
        /// </summary>
        public int modbusSlaveID
        {
            get
            {
                lock (mbMutex)
                {
                    return Properties.Settings.Default.SlaveAddress;
                }
            }
            set
            {
                lock (mbMutex)
                {
                    Properties.Settings.Default.SlaveAddress = value;
                    Properties.Settings.Default.Save();
                }
            }
        }
        public int baud
        {
            get
            {
                lock (mbMutex)
                {
                    return Properties.Settings.Default.baud;
                }
            }
            set
            {
                lock (mbMutex)
                {
                    Properties.Settings.Default.baud = value;
                    Properties.Settings.Default.Save();
                }
            }
        }
        public Parity parity
        {
            get
            {
                lock (mbMutex)
                {
                    return Properties.Settings.Default.Parity;
                }
            }
            set
            {
                lock (mbMutex)
                {
                    Properties.Settings.Default.Parity = value;
                    Properties.Settings.Default.Save();
                }
            }
        }
        /// <summary>
        /// When true, each waveform pass also reads the three spectrum channels of the active
        /// waveform before handing over to DX.
        /// </summary>
        public bool fetchSpectrums { get; set; }
        const int serialPortReadTimeoutTimeMilliseconds = 400;
        bool isWaitingForResponse;
        volatile bool portChangePending;

        readonly System.Timers.Timer dataRefreshTimer;   // timer to drive background activity of fetching new values
        /// <summary>
        /// AutoReset is off, so the timer fires once and each tick re-arms it at its end; ticks
        /// from this timer therefore never overlap.
        /// </summary>
        const int dataRefreshTimerPeriod = 1;
        /// <summary>
        /// Stages of the polling cycle; the normal order is WAVEFORM, DX, HISTORY, PARAMS and then
        /// WAVEFORM again.
        /// </summary>
        enum RefreshState
        {
            WAVEFORM,
            PARAMS,
            HISTORY,
            DX
        }
        RefreshState refreshState;
        bool refreshParamOnlyMode = false;
        bool refreshHistoryIsEnabled = false;

        // DATA TABLES
        public ConcurrentParameterTable ParamTable;
        public ConcurrentTraceTable TraceTable;
        public ConcurrentHistoryTable HistoryTable;

        /// <summary>
        /// Cursors into chainHeads, TraceTable and HistoryTable; they persist between ticks so each
        /// tick resumes where the last one stopped.
        /// </summary>
        int paramUpdateIndex;
        int traceUpdateIndex;
        int dxTraceUpdateIndex;
        int historyUpdateIndex;
        WaveformTypes activeWaveform;
        /// <summary>
        /// Register chains of the current table; each entry is read with one request of ChainLength
        /// registers starting at ChainHead.
        /// </summary>
        List<Parameter> chainHeads; // for background refresh
        /// <summary>
        /// Each trace channel holds 192 points at 128 points per cycle, which is one and a half
        /// cycles.
        /// </summary>
        const int traceChannelSize = 192;
        const int tracePointsPerCycle = 128;
        /// <summary>
        /// TraceTable index where the spectrum traces begin, equal to the spectrum channel count,
        /// 12.
        /// </summary>
        const int dxTraceBase = (int)SpectrumChannels.FFT_CHANNEL_NUM;
        
        /// <summary>
        /// Opens an interface with no port selected, so it stays closed, then loads the default
        /// table and starts the timer; the loop idles until SetPort chooses a port.
        /// </summary>
        public PCData()
        {
            Console.WriteLine(appData);
            TraceTable = new ConcurrentTraceTable();
            HistoryTable = new ConcurrentHistoryTable();

            backgroundLoopGate = new Gate();
            GetPortNames();

            portSelected = "";
            isWaitingForResponse = false;
            RestartComs();

            dataRefreshTimer = new System.Timers.Timer(dataRefreshTimerPeriod);
            dataRefreshTimer.Elapsed += this.OnDataRefreshTick;
            dataRefreshTimer.AutoReset = false;
            dataRefreshTimer.Enabled = true;
            refreshState = RefreshState.WAVEFORM;
            refreshParamOnlyMode = false;
            refreshHistoryIsEnabled = false;
            fetchSpectrums = false;
            loadDefaultTable();
            dataRefreshTimer.Start();
        }

        /// <summary>
        /// The timer is stopped before the port is closed so no new tick starts on a closed
        /// interface; a tick already running can still finish.
        /// </summary>
        public void Terminate()
        {
            dataRefreshTimer.Stop();
            serialInterface.closeComs();
            serialInterface.comWatchdog.Terminate();
        }
        /// <summary>
        /// Returns true when setup is needed, that is when the table folder or the default table
        /// file is missing.
        /// </summary>
        public bool StartupCheck()
        {
            return Directory.Exists(paramTables) == false || File.Exists(paramTables + "Default\\ParameterTable.xml") == false;
        }

        //***************************************************************************
        // BACKGROUND PROCESS LOGIC
        //***************************************************************************
        void OnDataRefreshTick(Object source, ElapsedEventArgs e)
        {
            // Entry is refused while the loop is suspended; in that case the tick only clears the
            // waiting flag once the watchdog reports a packet timeout.
            if (backgroundLoopGate.Enter())
            {

                // Settings changes are applied first so that the step below runs with the current
                // baud and parity.
                manageComPortSettings();

                // An expired connection drops any model table and falls back to the default, which
                // also sends the cycle to PARAMS.
                if (IsCommExpired() && isTableLoaded)
                {
                    loadDefaultTable();
                }

                // With no open port, the gate must be released and the timer re-armed here,
                // because the early return skips the code at the end of the method.
                if (serialInterface == null || !serialInterface.isOpen())
                {
                    backgroundLoopGate.Exit();
                    dataRefreshTimer.Start();
                    return;
                }

                // Parameter-only mode, or having no model table, forces the PARAMS stage on every
                // tick whatever the cycle position.
                if (refreshParamOnlyMode)
                {
                    refreshState = RefreshState.PARAMS;
                }
                else
                {
                    if (!isTableLoaded)
                    {
                        refreshState = RefreshState.PARAMS;
                    }
                }
                // Exactly one Modbus step runs per tick, and each Update method chooses the next
                // stage itself.
                switch (refreshState)
                {
                    case RefreshState.WAVEFORM:
                        UpdateWaveforms();
                        break;
                    case RefreshState.DX:
                        UpdateDXWaveforms();
                        break;
                    case RefreshState.PARAMS:
                        UpdateParameters();
                        break;
                    case RefreshState.HISTORY:
                        UpdateHistory();
                        break;
                    default:
                        refreshState = RefreshState.WAVEFORM;
                        break;
                }

                backgroundLoopGate.Exit();
            }
            else
            {
                if (serialInterface.comWatchdog.PacketTimeout)
                    isWaitingForResponse = false;
            }
            dataRefreshTimer.Start();
        }
        /// <summary>
        /// Restarts when SetPort has selected a new port, or when the saved baud or parity differs
        /// from the open interface and a port is open; if the port is closed, new values take
        /// effect on the next RestartComs, which SetPort triggers.
        /// </summary>
        void manageComPortSettings()
        {
            if (!portChangePending && baud == serialInterface.baudRate && parity == serialInterface.parity)
                return;

            if (portSelected != "" && (portChangePending || serialInterface.isOpen()))
            {
                portChangePending = false;
                RestartComs();
            }
        }
        /// <summary>
        /// Reads one trace channel per tick from the active waveform's group. With activeWaveform 0
        /// and fetchSpectrums false it reads channels 0, 1 and 2, then resets to 0 and moves to DX.
        /// With fetchSpectrums true the index jumps from 3 to 15, reads 15, 16 and 17, then resets
        /// to 0 and moves to DX.
        /// </summary>
        void UpdateWaveforms()
        {
            if (!isTableLoaded)
            {
                refreshState = RefreshState.PARAMS;
                return;
            }
            TraceChannel trace = TraceTable[traceUpdateIndex];
            ModbusInterface.ReadModbusTrace(serialInterface, modbusSlaveID, trace, DataScale.GetScaleFactor(trace.category));
            traceUpdateIndex += 1;

            // Waveform n uses trace channels 3n to 3n+2 and spectrum channels 15+3n to 17+3n: the
            // spectra follow the three DX channels at 12 to 14.
            int channelBase = 3 * (int)activeWaveform;
            int dxBase = dxTraceBase + 3 + 3 * (int)activeWaveform;

            // The read above uses the old index, so after activeWaveform changes, one channel from
            // the previous position is read before the index moves to channelBase.
            if (traceUpdateIndex < channelBase)// out of bounds
            {
                traceUpdateIndex = channelBase;
                return;
            }
            if (traceUpdateIndex >= channelBase + 3)///loops back to beginning of the value
            {
                if (fetchSpectrums == false)
                {
                    traceUpdateIndex = channelBase;
                    refreshState = RefreshState.DX;
                }
                else
                {
                    if (traceUpdateIndex < dxBase)
                    {
                        traceUpdateIndex = dxBase;
                        return;
                    }
                    if (traceUpdateIndex >= dxBase + 3)
                    {
                        traceUpdateIndex = channelBase;
                        refreshState = RefreshState.DX;
                    }
                }
            }

        }
        /// <summary>
        /// Reads the three channels starting at dxTraceBase, one per tick, then moves to HISTORY.
        /// This index starts at 0 and is set only here, so the first call reads channel 0 once and
        /// later calls cycle through 12, 13 and 14.
        /// </summary>
        void UpdateDXWaveforms()
        {
            if (!isTableLoaded)
            {
                refreshState = RefreshState.PARAMS;
                return;
            }
            TraceChannel trace = TraceTable[dxTraceUpdateIndex];
            ModbusInterface.ReadModbusTrace(serialInterface, modbusSlaveID, trace, DataScale.GetScaleFactor(trace.category));
            dxTraceUpdateIndex += 1;


            if (dxTraceUpdateIndex < dxTraceBase)// out of bounds
            {
                dxTraceUpdateIndex = dxTraceBase;
                return;
            }
            if (dxTraceUpdateIndex >= dxTraceBase + 3)///loops back to beginning of the value
            {
                dxTraceUpdateIndex = dxTraceBase;
                refreshState = RefreshState.HISTORY;
            }

        }

        /// <summary>
        /// Controls whether the HISTORY stage reads records; when it is off, that stage passes
        /// straight to PARAMS.
        /// </summary>
        public void setHistoryRefreshEnable()
        {
            refreshHistoryIsEnabled = true;
        }
        public void clearHistoryRefreshEnable()
        {
            refreshHistoryIsEnabled = false;
        }
        /// <summary>
        /// Reads and parses one of the 100 history records per tick; after record 99 the index
        /// wraps to 0 and the cycle moves to PARAMS. Disabling history also resets the index, so
        /// the next enabled pass starts again at record 0.
        /// </summary>
        void UpdateHistory()
        {
            if (!refreshHistoryIsEnabled)
            {
                historyUpdateIndex = 0;
                refreshState = RefreshState.PARAMS;
                return;
            }
            HistoryRecord historyRecord = HistoryTable[historyUpdateIndex];
            ModbusInterface.ReadModbusHistory(serialInterface, modbusSlaveID, historyRecord);
            historyRecord.ParseRawData();
            historyUpdateIndex += 1;
            if (historyUpdateIndex >= 100)
            {

                historyUpdateIndex = 0;
                refreshState = RefreshState.PARAMS;
            }
        }
        /// <summary>
        /// One transaction per tick, in priority order: a queued write, else a queued read, else
        /// the next register chain. Only the chain branch advances the cycle, so queued work keeps
        /// the loop in PARAMS until both queues are empty.
        /// </summary>
        void UpdateParameters()
        {
            try
            {
                Parameter readParam;
                ModbusPacket mbMessage;

                if (ParamTable.HasParamsToWrite())
                {
                    Parameter writeParam = ParamTable.DequeueWriteParam();
                    if (ModbusInterface.WriteModbusSingle(serialInterface, modbusSlaveID, writeParam.Address, writeParam.Requested))
                    {
                        // 1 marks success and -1 marks failure for whoever queued the write.
                        writeParam.IsWriteSuccessful = 1;
                    }
                    else
                    {
                        writeParam.IsWriteSuccessful = -1;
                    }
                }
                else if (ParamTable.HasParamsToRead())
                {
                    readParam = ParamTable.DequeueReadParam();
                    mbMessage = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, readParam.Address);

                    // The value is stored before the result is marked, so whoever waits on the
                    // mark reads the new value. A read counts as successful only when the
                    // response parsed and carries no exception code.
                    StorePacketData(mbMessage, readParam.Address);
                    if (mbMessage.isValid && mbMessage.exception == ExceptionResponses.NO_ERROR)
                        readParam.IsLastReadSuccessful = 1;
                    else
                        readParam.IsLastReadSuccessful = -1;
                }
                else
                {
                    // Round-robin over the chains: control returns to WAVEFORM after 20 chain
                    // reads or when the index wraps to 0. With 45 chains, a pass reads 0 to 19,
                    // then 20 to 39, then 40 to 44 before the wrap.
                    var chainHead = chainHeads[paramUpdateIndex];
                    var mbPacket = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, chainHead.ChainHead, chainHead.ChainLength);
                    StorePacketData(mbPacket, chainHead.ChainHead);

                    paramUpdateIndex = (paramUpdateIndex + 1) % chainHeads.Count;
                    if (paramUpdateIndex % 20 == 0)
                        refreshState = RefreshState.WAVEFORM;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including indexing an empty chain list, is logged, and the tick
                // ends normally so the timer keeps running.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Copies a read-holding-registers response into ParamTable, with register i going to
        /// address+i; for example, address 100 with four values fills 100 to 103. Invalid packets,
        /// packets from another slave and exception responses are dropped.
        /// </summary>
        void StorePacketData(ModbusPacket mbPacket, int address)
        {
            if (!mbPacket.isValid)
            {
                return;
            }
            if (mbPacket.slaveID != modbusSlaveID)
            {
                return;
            }
            if (mbPacket.exception != ExceptionResponses.NO_ERROR)
            {
                return;
            }
            if (mbPacket.functionCode == FunctionCodes.READ_HOLDING_REGS)
            {
                int baseAddress = address;
                int count = mbPacket.data.Count;

                for (int index = 0; index < count; index++)
                {
                    try
                    {
                        ParamTable[index + baseAddress].Value = mbPacket.data[index];
                    }
                    catch (KeyNotFoundException)
                    {
                        Console.WriteLine("Received data for packet that is not in the parameter list");
                    }
                }
            }
        }


        /// <summary>
        /// Replaces ParamTable with the default table and clears isTableLoaded, which keeps the
        /// loop in PARAMS until a model table loads; chainHeads must be refreshed with the table,
        /// and the cursors restart at 0.
        /// </summary>
        public void loadDefaultTable()
        {
            paramUpdateIndex = 0;
            traceUpdateIndex = 0;
            loadedTable = defaultTable;
            detectedTable = "";
            string paramTablePath = Path.GetFullPath(PCData.paramTables);
            Console.WriteLine(paramTablePath + loadedTable);
            ParamTable = new ConcurrentParameterTable(paramTablePath + loadedTable);
            chainHeads = ParamTable.ChainHeads;
            isTableLoaded = false;
        }
        /// <summary>
        /// Loads the table for a detected revision and model, and returns false only when the model
        /// name does not split into two parts or its folder is missing. A repeat call with the same
        /// pair returns true without doing anything, and a non-numeric model returns true without
        /// loading.
        /// </summary>
        public bool loadParamTable(string revision, string model)
        {
            if (detectedTable.Equals(revision + model))
            {
                return true;
            }
            detectedTable = revision + model;
            if (!int.TryParse(model, out int modelNum))
            {
                return true;
            }
            // The enum name must contain exactly one underscore, and its first part names the
            // folder; for example, revision "3" with a name like ABC_1 reads Parameter
            // Tables\3\ABC\. A number not defined in Models formats as digits and fails this
            // check.
            string table = ((Models)modelNum).ToString();
            string[] modelSegments = table.Split('_');
            if (modelSegments.Length != 2)
                return false;

            Console.WriteLine("Loading ParameterTable");
            string paramTableDirectory = Path.GetFullPath(PCData.paramTables) + revision + "\\" + modelSegments[0] + "\\";
            Console.WriteLine(Path.GetFullPath(paramTableDirectory).ToString());
            Console.WriteLine(paramTableDirectory.ToString());
            if (Directory.Exists(paramTableDirectory))
            {
                loadedTable = revision + model;
                ParamTable = new ConcurrentParameterTable(paramTableDirectory);
                // The cursors restart because the old indices may point past the end of the new
                // table's lists.
                chainHeads = ParamTable.ChainHeads;
                isTableLoaded = true;
                paramUpdateIndex = 0;
                traceUpdateIndex = 0;

                return true;
            }
            else
            {
                // A missing folder falls back to the default only if a model table was in use;
                // otherwise the default table stays loaded.
                if (isTableLoaded)
                {
                    loadDefaultTable();
                }
                return false;
            }
        }

        public bool IsCommActive()
        {
            return serialInterface.comWatchdog.IsConnected;
        }
        public bool IsCommExpired()
        {
            return serialInterface.comWatchdog.IsConnectionExpired;
        }

        // Backgorund data process interface
        public void SuspendBackgroundProcess()
        {
            // A second call while the gate is locked returns at once; otherwise the gate is locked
            // so later ticks are refused, and the call spins until isWaitingForResponse is clear.
            if (backgroundLoopGate.IsLocked)
                return;

            backgroundLoopGate.Lock();
            while (isWaitingForResponse)
                ;   // Wait for any communications to complete before setting the PacketManager idle
        }
        public void ReleaseBackgroundProcess()
        {
            // Keeps unlocking until the gate reports unlocked, so a single call releases it fully.
            while (backgroundLoopGate.IsLocked)
            {
                backgroundLoopGate.Unlock();
            }
        }

        /// <summary>
        /// Selects which three-channel group UpdateWaveforms reads; the trace index moves to the
        /// new group over the next waveform ticks.
        /// </summary>
        public void SetActiveWaveform(WaveformTypes activeWaveform)
        {
            this.activeWaveform = activeWaveform;
        }
        public double getWaveformPointsPerCycle()
        {
            return tracePointsPerCycle;
        }
        public double getWaveformDataSize()
        {
            return traceChannelSize;
        }
        public void setParamRefreshOnly()
        {
            refreshParamOnlyMode = true;
        }
        public void clearParamRefreshOnly()
        {
            refreshParamOnlyMode = false;
        }

        public string[] GetPortNames()
        {
            portNames = SerialInterface.GetPortNames();
            return portNames;
        }

        /// <summary>
        /// Returns false when the port is not present or is already selected; otherwise selects it,
        /// and the next background tick rebuilds the interface.
        /// </summary>
        public bool SetPort(string port)
        {
            if (GetPortNames().Contains(port) == false)
                return false;
            if (port.Equals(portSelected) == true)
                return false;
            portSelected = port;
            portChangePending = true;
            return true;
        }

        /// <summary>
        /// Closes the old interface and stops its watchdog before building a new one from the
        /// current settings. With no port selected, the new interface has no port and stays closed.
        /// The constructor already opens the port, so the openComs call here has no effect when
        /// that open succeeded.
        /// </summary>
        void RestartComs()
        {
            if (serialInterface != null)
            {
                serialInterface.closeComs();
                serialInterface.comWatchdog.Terminate();
            }
            serialInterface = new SerialInterface(portSelected, parity, baud, serialPortReadTimeoutTimeMilliseconds);
            serialInterface.openComs();
        }
    }
}
