/*
 * Polls a serial Modbus device from a self-restarting timer, alternating between fetching twelve
 * waveform and twelve spectrum buffers and draining the parameter table's write and read queues,
 * and hands the results to callers as lists of doubles. Each tick of OnDataRefreshTick first
 * reconciles the port settings, then either gathers and decodes the reply to the outstanding
 * request or, once idle, sends the next request chosen by refreshState. The background loop keeps
 * one request in flight, and requestedAddress records where a read reply's registers belong,
 * because StorePacketData places replies using that address. Callers that use the port directly
 * bracket that work with SuspendBackgroundProcess and ReleaseBackgroundProcess, which lock the
 * gate each tick checks first. Port name, baud and parity changes rebuild the serial interface on
 * a later tick, while the slave ID is read fresh for every packet.
 */
using System;
using System.IO.Ports;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using ParameterManager;
using PassiveControllerEntities;

namespace PassiveControllerData
{
    /// <summary>
    /// This is the data manager for PassiveController. It acts as a middle man between the various user interface windows
    /// and the serial interface, taking care of any neccessary data formating before/after transmission.
    /// </summary>
    public class PCData
    {

        
        /// <summary>
        /// Guards the three settings-backed properties (slave ID, baud, parity), so a read never
        /// overlaps a write-and-save from another thread.
        /// </summary>
        private readonly object mbMutex = new Object();
        private readonly object mutexInputBuffer = new Object(); 
        /// <summary>
        /// Incoming com data list
        /// </summary>
        private List<Byte> _data = new List<byte>();
        /// <summary>
        /// Incoming com data list
        /// </summary>
        private List<byte> data
        {
            // The getter and setter hand out and replace the one shared list; the receive step in
            // the tick and tryDecodePacket both work on that same instance, not a copy.
            get { lock (_data) { return _data; } }
            set { lock (_data) { _data = value; } }
        }
        /// <summary>
        /// Tells you if the parameter table has been updated. This is helpful for knowing if the table is actually
        /// loaded yet.
        /// </summary>
        public bool isTableLoaded {  get; private set; }
        /// <summary>
        /// Name of the port to open; starts empty and changes only through SetPort, which also
        /// flags the change for manageComPort.
        /// </summary>
        public string portSelected { get; private set; }
        /// <summary>
        /// Serial interface for reading and writing to the com port of the passive contriller
        /// </summary>
        public SerialInterface serialInterface { get; private set; }

        /// <summary>
        /// Parameter table
        /// </summary>
        public ConcurrentParameterTable ParamTable;

        /// <summary>
        /// Set while a sent command is waiting for its reply
        /// </summary>
        private Boolean isWaitingForResponse;
        /// <summary>
        /// Start register of the last read request. Read replies carry only a byte count and data,
        /// not an address, so StorePacketData relies on this value to place them. Writes leave it
        /// unchanged.
        /// </summary>
        private Int32 requestedAddress;
        /// <summary>
        /// Written by SetPort on the caller's thread and read by manageComPort on the timer thread;
        /// volatile makes the timer thread see the write without a lock.
        /// </summary>
        private volatile Boolean portChangePending;
      
        /// <summary>
        /// Runs with AutoReset false, so every exit path of a tick must call Start to schedule the
        /// next one; a path that skipped Start would stop polling for good.
        /// </summary>
        private System.Timers.Timer dataRefreshTimer;
        /// <summary>
        /// 1 ms between the end of one tick and the start of the next, since the timer is restarted
        /// only when the handler finishes.
        /// </summary>
        private const Int32 dataRefreshTimerPeriod = 1; // how often to try and read data from the com port, in milliseconds.
        /// <summary>
        /// Checked at the top of each tick; SuspendBackgroundProcess locks it so the tick leaves
        /// the port alone while a caller works on it directly.
        /// </summary>
        private Gate backgroundLoopGate;

        #region Create path to the parameter tables folder
         
        
        /// <summary>
        /// Root folder for parameter tables under the machine-wide application data folder; the
        /// subfolder paths appended to it end with a backslash.
        /// </summary>
        private String paramTables = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\EVDARIA\\PQvision\\Parameter Tables\\";
        private String defaultTable = "Default\\";
        /// <summary>
        /// Holds either the default folder suffix or the revision-plus-model key of the table now
        /// in ParamTable.
        /// </summary>
        private String loadedTable = "Default\\";
        /// <summary>
        /// Key (revision followed by model) of the last loadParamTable request. An equal key makes
        /// that call return without reloading, and the tick resets it when the link expires so the
        /// next detection loads again.
        /// </summary>
        private String detectedTable = "";
        
        #endregion

        /// <summary>
        /// This class provides an interface to access the passive controller data, either for transmitting new data
        /// or accessing new data.
        /// </summary>
        public PCData()
        {
            // The gate and the port are set up before the timer, since every tick uses both.
            backgroundLoopGate = new Gate();
            // Fills portNames with the ports present right now.
            GetPortNames();
            portSelected = "";
            isWaitingForResponse = false;
            requestedAddress = 0;
            // Opens the interface with the empty port name so serialInterface is set before the
            // timer is created; a real port comes later through SetPort.
            RestartComs();

            // setup the refresh timer
            dataRefreshTimer = new System.Timers.Timer(dataRefreshTimerPeriod);
            dataRefreshTimer.Elapsed += new ElapsedEventHandler(OnDataRefreshTick);
            // Single-shot ticks: each handler restarts the timer itself, which keeps ticks from
            // overlapping.
            dataRefreshTimer.AutoReset = false;
            dataRefreshTimer.Enabled = true;

            // Each waveform buffer holds 192 samples, filled by two 96-register replies.
            VLineABWaveform = new Int32[traceChannelSize];
            VLineBCWaveform = new Int32[traceChannelSize];
            VLineCAWaveform = new Int32[traceChannelSize];
            VLoadABWaveform = new Int32[traceChannelSize];
            VLoadBCWaveform = new Int32[traceChannelSize];
            VLoadCAWaveform = new Int32[traceChannelSize];
            ILineAWaveform = new Int32[traceChannelSize];
            ILineBWaveform = new Int32[traceChannelSize];
            ILineCWaveform = new Int32[traceChannelSize];
            ILoadAWaveform = new Int32[traceChannelSize];
            ILoadBWaveform = new Int32[traceChannelSize];
            ILoadCWaveform = new Int32[traceChannelSize];

            // Each spectrum buffer holds 50 values, filled by one 50-register reply.
            VLineABSpectrum = new Int32[spectrumChannelSize];
            VLineBCSpectrum = new Int32[spectrumChannelSize];
            VLineCASpectrum = new Int32[spectrumChannelSize];
            VLoadABSpectrum = new Int32[spectrumChannelSize];
            VLoadBCSpectrum = new Int32[spectrumChannelSize];
            VLoadCASpectrum = new Int32[spectrumChannelSize];
            ILineASpectrum = new Int32[spectrumChannelSize];
            ILineBSpectrum = new Int32[spectrumChannelSize];
            ILineCSpectrum = new Int32[spectrumChannelSize];
            ILoadASpectrum = new Int32[spectrumChannelSize];
            ILoadBSpectrum = new Int32[spectrumChannelSize];
            ILoadCSpectrum = new Int32[spectrumChannelSize];

            // Polling starts in the waveform phase on input voltages with spectrums off; callers
            // change these through SetActiveWaveform and fetchSpectrums.
            refreshState = RefreshState.WAVEFORM;
            activeWaveform = WaveformTypes.INPUT_VOLTAGES;
            waveformRefereshList = new ConcurrentQueue<TraceChannels>();
            spectrumRefereshList = new ConcurrentQueue<SpectrumChannels>();
            fetchSpectrums = false;
            // Starts with the default table and isTableLoaded false, so polling reads parameters
            // only until loadParamTable finds a model-specific table.
            loadDefaultTable();
            dataRefreshTimer.Start();
        }
        /// <summary>
        /// Stops the background polling thread to shut things down
        /// </summary>
        public void Terminate()
        {
            // Stops the timer before closing the port and ending that port's watchdog.
            dataRefreshTimer.Stop();
            serialInterface.closeComs();
            serialInterface.comWatchdog.Terminate();
        }
        /// <summary>
        /// Returns true when the parameter-table folder or the default table's ParameterTable.xml
        /// is missing, and false only when both exist.
        /// </summary>
        public Boolean StartupCheck()
        {
            bool comFilestest = false;
            if (!System.IO.Directory.Exists(paramTables))
            {
                comFilestest = true;
            }
            if (!System.IO.File.Exists(paramTables + "Default\\ParameterTable.xml"))
            {
                comFilestest = true;
            }
            return comFilestest;
        }
        /// <summary>
        /// Background loop to refresh com data.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnDataRefreshTick(Object source, ElapsedEventArgs e)
        {
            if (backgroundLoopGate.Enter())
            {
                // Rebuilds the port first if its settings changed, so the rest of the tick uses
                // the current interface.
                manageComPort();

                // While a request is outstanding, the tick only gathers and decodes bytes; it
                // sends nothing new until the reply is handled or has timed out.
                if (isWaitingForResponse)
                {
                    // Bytes arrive in pieces, so they pile up in data across ticks until
                    // tryDecodePacket finds a complete reply.
                    data.AddRange(serialInterface.getBytes().ToList());

                    // A decoded reply, data or exception, ends the wait. Any bytes after the
                    // packet are dropped with the buffer, and the tick goes on to send the next
                    // request in the same pass.
                    if (tryDecodePacket())
                    {
                        isWaitingForResponse = false;
                        data.Clear();
                    }
                    else
                    {
                        // Without a full reply, the watchdog's packet timeout decides when to give
                        // up: the partial bytes are logged, the port buffer is cleared and the
                        // wait ends, so a later tick sends a fresh request.
                        if (serialInterface.comWatchdog.PacketTimeout)
                        {
                            String strbuff = "";
                            foreach (Byte dataItem in data.ToArray())
                            {
                                strbuff = strbuff + dataItem.ToString() + " ";
                            }
                            Console.WriteLine("Com timeout. " + strbuff);
                            isWaitingForResponse = false;
                            if (serialInterface.isOpen())
                            {
                                serialInterface.clearBuffer();
                            }
                            data.Clear();
                        }
                        // try again next refesh tick
                        backgroundLoopGate.Exit();
                        dataRefreshTimer.Start();
                        return;
                    }
                }

                // When the link has expired, the model-specific table is swapped for the default
                // one and detectedTable is cleared, so the same device loads again when it is next
                // detected.
                if (IsCommExpired() && isTableLoaded)
                {
                    loadDefaultTable();
                    detectedTable = "";
                }
                // Nothing is sent on a closed or missing port; the tick only reschedules.
                if(serialInterface == null || !serialInterface.isOpen())
                {
                    backgroundLoopGate.Exit();
                    dataRefreshTimer.Start();
                    return;
                }

                // Each idle tick sends at most one request, chosen by the current phase.
                switch (refreshState)
                {
                    case RefreshState.WAVEFORM:
                        UpdateWaveforms();
                        break;
                    case RefreshState.PARAMS:
                        UpdateParameters();
                        break;
                    // Any other enum value falls back to the waveform phase without sending.
                    default:
                        refreshState = RefreshState.WAVEFORM;
                        break;
                }
                backgroundLoopGate.Exit();
            }
            else
            {
                // While a caller holds the gate, this lets a timed-out request clear
                // isWaitingForResponse, which is what ends the wait loop in
                // SuspendBackgroundProcess.
                if(serialInterface.comWatchdog.PacketTimeout)
                {
                    isWaitingForResponse = false;
                }


            }
            // Reschedules for both the gate-held path and the normal end of a tick.
            dataRefreshTimer.Start();
        }

        /// <summary>
        /// Runs at the start of every tick on the timer thread and compares the saved settings with
        /// the live interface, so setting baud or parity takes effect on the next tick.
        /// </summary>
        private void manageComPort()
        {
            // A restart happens when the stored baud or parity differs from the open interface. A
            // new port name from SetPort also triggers a restart here.
            if (serialInterface == null || portChangePending || baud != serialInterface.baudRate || parity != serialInterface.parity)
            {
                // When no port is chosen and the interface is open, the restart is skipped.
                // Otherwise the pending flag is cleared and the interface is rebuilt with the
                // current port name, parity and baud.
                if (portSelected != "" || !serialInterface.isOpen())
                {
                    // need to refresh the serial interface
                    portChangePending = false;
                    RestartComs();
                }
            }
        }
       
        /// <summary>
        /// This loop handles sending waveform refresh requests
        /// </summary>
        private void UpdateWaveforms()
        {
            // Waveform requests wait for a model-specific table; until one loads, every pass hands
            // over to the parameter phase without sending.
            if (!isTableLoaded)
            {
                refreshState = RefreshState.PARAMS;
                return;
            }

            // find which group to refresh
            if (activeWaveform == WaveformTypes.INPUT_VOLTAGES)
            {
                // Queues are refilled for the selected group only when both are empty, so a group
                // already in progress finishes before a change from SetActiveWaveform takes
                // effect. Each group queues the _1 and _2 halves of three channels and, with
                // fetchSpectrums set, three spectrum channels.
                if (waveformRefereshList.Count == 0 && spectrumRefereshList.Count == 0)
                {
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_AB_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_AB_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_BC_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_BC_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_CA_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LINE_CA_2);

                    if (fetchSpectrums)
                    {
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LINE_AB);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LINE_BC);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LINE_CA);
                    }
                }
            }
            else if (activeWaveform == WaveformTypes.INPUT_CURRENTS && spectrumRefereshList.Count == 0)
            {
                // Same refill rule as above; here the empty-spectrum check sits in the branch
                // condition instead of inside it.
                if (waveformRefereshList.Count == 0)
                {
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_A_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_A_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_B_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_B_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_C_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LINE_C_2);

                    if (fetchSpectrums)
                    {
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LINE_A);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LINE_B);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LINE_C);
                    }
                }

            }
            else if (activeWaveform == WaveformTypes.LOAD_VOLTAGES && spectrumRefereshList.Count == 0)
            {
                if (waveformRefereshList.Count == 0)
                {
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_AB_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_AB_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_BC_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_BC_2);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_CA_1);
                    waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_V_LOAD_CA_2);

                    if (fetchSpectrums)
                    {
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LOAD_AB);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LOAD_BC);
                        spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_V_LOAD_CA);
                    }
                }
            }
            else if (activeWaveform == WaveformTypes.LOAD_CURRENTS && spectrumRefereshList.Count == 0 && waveformRefereshList.Count == 0)
            {
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_A_1);
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_A_2);
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_B_1);
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_B_2);
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_C_1);
                waveformRefereshList.Enqueue(TraceChannels.TRACE_CHANNEL_I_LOAD_C_2);
                if (fetchSpectrums)
                {
                    spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LOAD_A);
                    spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LOAD_B);
                    spectrumRefereshList.Enqueue(SpectrumChannels.FFT_CHANNEL_I_LOAD_C);
                }
            }

            List<Byte> packet;
            TraceChannels channel;
            // Waveform halves go first; a spectrum channel is requested only when no waveform half
            // is left in the queue.
            if (waveformRefereshList.TryDequeue(out channel))
            {
                // Each half is 96 registers starting at channel × 96. For example, enum value 3
                // gives address 288, and StorePacketData maps that to the second half of the
                // buffer for index 2.
                requestedAddress = (Int32)channel * waveformRefreshReadSize;
                packet = Modbus.Encode(new ModbusPacket(modbusSlaveID, FunctionCodes.READ_ANALOG_INPUT, requestedAddress, waveformRefreshReadSize));
                sendCommand(packet.ToArray());
            }
            else
            {
                SpectrumChannels spectrumChannel;
                if (spectrumRefereshList.TryDequeue(out spectrumChannel))
                {
                    // spectrum data starts at modbus address 2304
                    requestedAddress = 2304 + ((Int32)spectrumChannel * spectrumChannelSize);
                    // Each spectrum channel is 50 registers, so index 5 gives 2304 + 250 = 2554;
                    // indexes 0 to 11 cover 2304 to 2903, the range StorePacketData accepts.
                    packet = Modbus.Encode(new ModbusPacket(modbusSlaveID, FunctionCodes.READ_ANALOG_INPUT, requestedAddress, spectrumChannelSize));
                    sendCommand(packet.ToArray());
                }
            }

            // if no more waveforms to refresh, change to param refreshing state
            if (waveformRefereshList.Count == 0)
            {
                // The phase flips to parameters as soon as the waveform queue is empty, including
                // right after a spectrum request. Traced: six ticks send the six halves, and the
                // sixth flips to PARAMS. After that parameter phase, each waveform pass finds only
                // spectrums queued, sends one and flips back, so every spectrum request is
                // followed by a parameter phase.
                refreshState = RefreshState.PARAMS;
            }
            
        }

        /// <summary>
        /// This loop handles sending parameter read and write requests
        /// </summary>
        /// <returns></returns>
        private Boolean UpdateParameters()
        {
            // Sends at most one request per call, and a pending write wins over a pending read.
            // The result is sendCommand's, or false when nothing was sent; the tick ignores it.
            List<Byte> packet;
            Boolean isOk = false;

            // check to see if we have parameters to write and read
            ModbusPacket mbpacket = null;
            if (ParamTable.HasParamsToWrite())
            {
                // A null from the dequeue sends nothing and leaves readWriteSendCount unchanged.
                Parameter writeParam = ParamTable.DequeueWriteParam();
                if (writeParam != null)
                {
                    // Writes one register with the requested value, then queues a read of the same
                    // address so the table picks up what the device reports back. The write reply
                    // stores nothing, and requestedAddress is left as it was.
                    mbpacket = new ModbusPacket(modbusSlaveID,  FunctionCodes.WRITE_HOLDING_REGS, writeParam.Address, writeParam.Requested.Value,1);
                    ParamTable.EnqueueReadParam(writeParam.Address, true);
                }
            }
            else if (ParamTable.HasParamsToRead())
            {
                Parameter readParam = ParamTable.DequeueReadParam();
                if (readParam != null)
                {
                    // The reply is stored from requestedAddress, which is the ChainHead where the
                    // request starts. The request covers ChainLength registers.
                    requestedAddress = readParam.ChainHead;
                    // With ChainHead 100 and ChainLength 4, registers 100 to 103 are read, and
                    // StorePacketData writes table entries 100 to 103.
                    mbpacket = new ModbusPacket(modbusSlaveID, FunctionCodes.READ_HOLDING_REGS, readParam.ChainHead, readParam.ChainLength);
                }
            }

            if (mbpacket != null)
            {
                packet = Modbus.Encode(mbpacket);
                isOk = sendCommand(packet.ToArray());
                // Counts attempts, failed sends included, toward the cap of 30 requests for this
                // phase.
                readWriteSendCount++;
            }

            // Reads as (no reads and no writes) or count ≥ 30. The phase ends when both queues are
            // empty or after 30 requests, so a long backlog cannot hold off the waveforms: 40
            // queued reads go out as 30, then a waveform phase, then the remaining 10.
            if(!ParamTable.HasParamsToRead() && !ParamTable.HasParamsToWrite() || readWriteSendCount >= 30)
            {
                refreshState = RefreshState.WAVEFORM;
                readWriteSendCount = 0;
            }

            return isOk;
        }
        /// <summary>
        /// Can be called to setup a single register write. The manager will take over monitoring for a reply.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Boolean WriteModbusSingle(Int32 address, Int32 value)
        {
            // Sends one single-register write outside the parameter queues. sendCommand marks a
            // reply as pending, so a later tick reads and decodes the acknowledgement. Returns
            // false when the port is missing or closed.
            Boolean isOk = false;
            if(serialInterface != null && serialInterface.isOpen())
            {
                List<Byte> packet = Modbus.Encode(new ModbusPacket(modbusSlaveID, FunctionCodes.WRITE_HOLDING_REGS, address, value, 1));
                isOk = sendCommand(packet.ToArray());
            }
            return isOk;
        }
        /// <summary>
        /// Can be called to setup a single register read. The manager will take over monitoring for a reply.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public Boolean ReadModbusSingle(Int32 address)
        {
            // Sets requestedAddress before sending so the one-register reply lands at that address
            // in ParamTable; an address not in the table is only logged.
            Boolean isOk = false;
            if (serialInterface != null && serialInterface.isOpen())
            {
                requestedAddress = address;
                List<Byte> packet = Modbus.Encode(new ModbusPacket(modbusSlaveID, FunctionCodes.READ_HOLDING_REGS, address,1));
                isOk = sendCommand(packet.ToArray());
            }
            return isOk;
        }

        private void StorePacketData(ModbusPacket mbPacket)
        {
            // Only a valid reply is stored; an invalid packet or a reply from another slave ID is
            // dropped with nothing written.
            if (!mbPacket.isValid)
            {
                return;
            }
            if (mbPacket.slaveID != modbusSlaveID)
            {
                return;
            }
            if (mbPacket.functionCode == FunctionCodes.READ_ANALOG_INPUT)
            {
                // Waveform and spectrum refresh
                Int32 address = requestedAddress;
                // Placement comes from requestedAddress, not from the reply: 2904 and above is
                // past the last spectrum slot, 2304 to 2903 is spectrum, and anything lower is
                // waveform.
                if (address >= 2904)
                {
                    // out of bounds of the plot buffer
                    return;
                }
                else if (address >= 2304)
                {
                    // wrote data to the spectrum buffer
                    Int32 spectrumChannel = (requestedAddress - 2304) / spectrumChannelSize;
                    // For requestedAddress 2554, the channel is (2554 - 2304) / 50 = 5; the loop
                    // stops at the shorter of the reply length and 50.
                    for (Int32 i = 0; i < mbPacket.data.Count && i < spectrumChannelSize; i++)
                    {
                        switch ((SpectrumChannels)spectrumChannel)
                        {
                            case SpectrumChannels.FFT_CHANNEL_V_LINE_AB:
                                VLineABSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_V_LINE_BC:
                                VLineBCSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_V_LINE_CA:
                                VLineCASpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LINE_A:
                                ILineASpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LINE_B:
                                ILineBSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LINE_C:
                                ILineCSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_V_LOAD_AB:
                                VLoadABSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_V_LOAD_BC:
                                VLoadBCSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_V_LOAD_CA:
                                VLoadCASpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LOAD_A:
                                ILoadASpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LOAD_B:
                                ILoadBSpectrum[i] = mbPacket.data[i];
                                break;
                            case SpectrumChannels.FFT_CHANNEL_I_LOAD_C:
                                ILoadCSpectrum[i] = mbPacket.data[i];
                                break;
                        }
                    }
                }
                else
                {
                    // wrote data to the waveform buffer
                    Int32 waveformChannel = requestedAddress / waveformRefreshReadSize;
                    // For requestedAddress 288: 288 / 96 = 3, rounded down to the even value 2,
                    // and the offset is 288 % 192 = 96, so the reply fills indices 96 to 191 of
                    // the buffer for index 2. Address 192 gives index 2 with offset 0. After this
                    // rounding only even values reach the switch, whose cases name only the _1
                    // members.
                    waveformChannel = waveformChannel - (waveformChannel % 2);
                    Int32 address_offset = requestedAddress % traceChannelSize;

                    if (waveformChannel >= 36)
                    {
                        return;
                    }
                    // A reply that would run past the 192-sample buffer is dropped whole rather
                    // than written in part; at offset 96 the limit is 96 values.
                    if (address_offset + mbPacket.data.Count > traceChannelSize)
                    {
                        return;
                    }

                    for (Int32 i = 0; i < mbPacket.data.Count && i < traceChannelSize; i++)
                    {
                        switch ((TraceChannels)waveformChannel)
                        {
                            case TraceChannels.TRACE_CHANNEL_V_LINE_AB_1:
                                VLineABWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_V_LINE_BC_1:
                                VLineBCWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_V_LINE_CA_1:
                                VLineCAWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_V_LOAD_AB_1:
                                VLoadABWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_V_LOAD_BC_1:
                                VLoadBCWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_V_LOAD_CA_1:
                                VLoadCAWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LINE_A_1:
                                ILineAWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LINE_B_1:
                                ILineBWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LINE_C_1:
                                ILineCWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LOAD_A_1:
                                ILoadAWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LOAD_B_1:
                                ILoadBWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                            case TraceChannels.TRACE_CHANNEL_I_LOAD_C_1:
                                ILoadCWaveform[i + address_offset] = mbPacket.data[i];
                                break;
                        }
                    }
                }
            }
            else if (mbPacket.functionCode == FunctionCodes.WRITE_HOLDING_REGS)
            {
                // write acknowledged, nothing to store
            }
            else if (mbPacket.functionCode == FunctionCodes.READ_HOLDING_REGS)
            {
                // Register i of the reply belongs to address requestedAddress + i. The catch
                // treats KeyNotFoundException as an address not in the table and logs it, so the
                // remaining registers are still stored.
                Int32 paramRefreshAddress = requestedAddress;
                for(Int32 i = 0; i < mbPacket.data.Count;i++)
                {
                    try{
                        ParamTable[i + paramRefreshAddress].Value = mbPacket.data[i];
                    }
                    catch(KeyNotFoundException)
                    {
                        //nothing to do, this means this isn't a parameter
                        Console.WriteLine("Received data for packet that is not in the parameter list");
                    }
                }
            }
        }


        /// <summary>
        /// Loads the default parameter table and marks the table as not loaded.
        /// </summary>
        public void loadDefaultTable()
        {
            // Replaces ParamTable with a new table built from the default folder. isTableLoaded is
            // false afterwards, which keeps UpdateWaveforms from sending.
            loadedTable = defaultTable;
            ParamTable = new ConcurrentParameterTable(paramTables + loadedTable);
            isTableLoaded = false;
        }
        /// <summary>
        /// call this function to attempt to load the parameter table based on the model number and the FW revision.
        /// If this succeeds, the passive controller is detected.
        /// </summary>
        /// <param name="revision"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean loadParamTable(String revision, String model)
        {
            // The key is set before the lookup, so repeating the same revision and model after a
            // failed lookup returns true without trying again. It tries again only after the key
            // is cleared by link expiry or a different pair arrives.
            if (!detectedTable.Equals(revision + model))
            {
                detectedTable = revision + model;
                int moduleID;
                if (Int32.TryParse(model, out moduleID))
                {
                    // The model number is cast to Models and its name is split on underscores. A
                    // number with no enum member formats as plain digits and gives one part; a
                    // model that fails to parse skips this block. In both cases the call falls
                    // through to return true without loading anything.
                    String[] modelInfo = ((Models)moduleID).ToString().Split('_');
                    if (modelInfo.Count() == 3)
                    {
                        // With name parts p0, p1 and p2, the folder is tables\revision\p0\p2p1\,
                        // with the last two parts joined in reverse order.
                        String path = paramTables + revision + "\\" + modelInfo[0] + "\\" + modelInfo[2] + modelInfo[1] + "\\";
                        if (System.IO.Directory.Exists(path))
                        {
                            loadedTable = revision + model;
                            ParamTable = new ConcurrentParameterTable(path);
                            isTableLoaded = true;
                            return true;
                        }
                        else
                        {
                            // A missing folder drops back to the default table only if a
                            // model-specific table was loaded; a default table already in use is
                            // kept.
                            if (isTableLoaded)
                            {
                                loadDefaultTable();
                            }
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// A convenience function
        /// </summary>
        /// <returns></returns>
        public Boolean IsCommActive()
        {
            // Read from the current interface's watchdog, which RestartComs replaces along with
            // the interface.
            return serialInterface.comWatchdog.IsConnected;
        }
        /// <summary>
        /// A convenience function
        /// </summary>
        /// <returns></returns>
        public Boolean IsCommExpired()
        {
            return serialInterface.comWatchdog.IsConnectionExpired;
        }

        /// <summary>
        /// Call this function before doing any kind of direct com manipulation. This is important.
        /// </summary>
        public void SuspendBackgroundProcess()
        {
            // Locks the gate, then spins until no request is outstanding. The flag clears when a
            // tick decodes its reply or when the gate-blocked branch of a tick sees the packet
            // timeout. A call made while the gate is already locked returns at once without
            // waiting.
            if(!backgroundLoopGate.IsLocked)
            {
                backgroundLoopGate.Lock();
                // wait for com timeout or com response 
                while (isWaitingForResponse) { }
            }
        }
        /// <summary>
        /// Call this function after using direct com manipulation
        /// </summary>
        public void ReleaseBackgroundProcess()
        {
            // Calls Unlock until IsLocked reports false.
            while(backgroundLoopGate.IsLocked)
            {
                backgroundLoopGate.Unlock();
            }
        }

        #region Public Accessors
        public void SetActiveWaveform(WaveformTypes activeWaveform)
        {
            // Takes effect when both refresh queues next run empty; requests already queued for
            // the old group are still sent.
            this.activeWaveform = activeWaveform;
        }

        /// <summary>
        /// Each fetch copies the whole buffer into a new list of doubles; the buffer itself keeps
        /// being overwritten by later replies on the timer thread.
        /// </summary>
        public List<double> fetchVLineABWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLineABWaveform[i]);
            }
            return array;
        }
        public List<double> fetchVLineBCWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLineBCWaveform[i]);
            }
            return array;
        }
        public List<double> fetchVLineCAWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLineCAWaveform[i]);
            }
            return array;
        }
        public List<double> fetchILineAWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILineAWaveform[i]);
            }
            return array;
        }
        public List<double> fetchILineBWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILineBWaveform[i]);
            }
            return array;
        }
        public List<double> fetchILineCWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILineCWaveform[i]);
            }
            return array;
        }
        public List<double> fetchVLoadABWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLoadABWaveform[i]);
            }
            return array;
        }
        public List<double> fetchVLoadBCWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLoadBCWaveform[i]);
            }
            return array;
        }
        public List<double> fetchVLoadCAWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(VLoadCAWaveform[i]);
            }
            return array;
        }

        public List<double> fetchILoadAWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILoadAWaveform[i]);
            }
            return array;
        }
        public List<double> fetchILoadBWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILoadBWaveform[i]);
            }
            return array;
        }
        public List<double> fetchILoadCWaveform()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < traceChannelSize; i++)
            {
                array.Add(ILoadCWaveform[i]);
            }
            return array;
        }

        /// <summary>
        /// Spectrum copies are 50 values long, while waveform copies are 192.
        /// </summary>
        public List<double> fetchVLineABSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLineABSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchVLineBCSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLineBCSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchVLineCASpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLineCASpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILineASpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILineASpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILineBSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILineBSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILineCSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILineCSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchVLoadABSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLoadABSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchVLoadBCSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLoadBCSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchVLoadCASpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(VLoadCASpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILoadASpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILoadASpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILoadBSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILoadBSpectrum[i]);
            }
            return array;
        }
        public List<double> fetchILoadCSpectrum()
        {
            List<double> array = new List<double>();
            for (int i = 0; i < spectrumChannelSize; i++)
            {
                array.Add(ILoadCSpectrum[i]);
            }
            return array;
        }

        /// <summary>
        /// Fixed at 128 samples per cycle, so a 192-sample buffer spans 1.5 cycles; the value
        /// equals tracePointsPerCycle but is returned as a literal.
        /// </summary>
        public Double getWaveformPointsPerCycle()
        {
            return 128.0;
        }

        public Double getWaveformDataSize()
        {
            return (Double)traceChannelSize;
        }

        #endregion

        #region COM area
        /// <summary>
        /// Convenience function to get the names of all available ports
        /// </summary>
        /// <returns></returns>
        public String[] GetPortNames()
        {
            // Keeps the list in portNames as well as returning it.
            portNames = SerialInterface.GetPortNames();
            return portNames;
        }
        /// <summary>
        /// Sets the selected port
        /// </summary>
        /// <param name="port"></param>
        /// <returns>Returns false if the port is invalid</returns>
        public Boolean SetPort(String port)
        {
            // Accepts only a port present right now that differs from the current one. Selecting
            // the same port again returns false and causes no restart. The reopen itself happens
            // on the next tick.
            if(GetPortNames().Contains(port) && !port.Equals(portSelected))
            {
                portSelected = port;
                // refresh com ports on the next background tick
                portChangePending = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each get reads the application settings, and each set saves them at once, under mbMutex.
        /// A new slave ID is used from the next encoded packet and in the reply check in
        /// StorePacketData, with no port restart.
        /// </summary>
        public Int32 modbusSlaveID
        {
            get
            {
                lock (mbMutex)
                {
                    return (PassiveControllerData.Properties.Settings.Default.SlaveAddress);
                }
            }
            set
            {
                lock (mbMutex)
                {
                    PassiveControllerData.Properties.Settings.Default.SlaveAddress = value;
                    PassiveControllerData.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// A new baud, or a new parity below, no longer matches the live interface's value, which
        /// makes manageComPort rebuild the port on the next tick.
        /// </summary>
        public Int32 baud
        {
            get
            {
                lock (mbMutex)
                {
                    return (PassiveControllerData.Properties.Settings.Default.baud);
                }
            }
            set
            {
                lock (mbMutex)
                {
                    PassiveControllerData.Properties.Settings.Default.baud = value;
                    PassiveControllerData.Properties.Settings.Default.Save();
                }
            }
        }

        public Parity parity
        {
            get
            {
                lock (mbMutex)
                {
                    return (PassiveControllerData.Properties.Settings.Default.Parity);
                }
            }
            set
            {
                lock (mbMutex)
                {
                    PassiveControllerData.Properties.Settings.Default.Parity = value;
                    PassiveControllerData.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Convenience function used in background loop. This sends the given command.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private Boolean sendCommand(Byte[] command)
        {
            // The flag is raised before the send, so a failed or throwing send still leaves the
            // tick waiting until the watchdog packet timeout clears it.
            try
            {
                isWaitingForResponse = true;
                return serialInterface.sendPacket(command);
            }
            catch (Exception)
            {
                // Any exception from the port is swallowed and reported as false.
                return false;
            }
        }
        
        /// <summary>
        /// Convenience function used in the background loop. Looks through receive buffer to find the given packet and
        /// make sure it is formatted correctly.
        /// </summary>
        /// <returns></returns>
        private Boolean tryDecodePacket()
        {
            // need to remove any unused data in the front of the input buffer we don't need
            List<Byte> inputBuffer = data;
            // Collects exactly the bytes the expected reply shape needs, read from the front of
            // the buffer; bytes beyond that are not looked at.
            List<Byte> packetCmp = new List<byte>();
            try{
                // Starts at -1 so the first increment points at index 0; the frame is taken to
                // begin at the first buffered byte.
                Int32 bufferIndex = -1;
                if (inputBuffer.Count > 0)
                {
                    ++bufferIndex;
                    // Each out-of-bytes return means the reply is still incomplete; the tick keeps
                    // the buffer and tries again with more bytes on a later tick.
                    if (bufferIndex >= inputBuffer.Count)
                    {
                        // out of bytes
                        return false;
                    }
                    packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // slave address
                    ++bufferIndex;
                    if (bufferIndex >= inputBuffer.Count)
                    {
                        // out of bytes
                        return false;
                    }
                    packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // function
                    // Read replies are slave, function, byte count, that many data bytes, then CRC
                    // low and high; a byte count of 4 needs 1 + 1 + 1 + 4 + 2 = 9 bytes.
                    if (inputBuffer[bufferIndex] == (Byte)FunctionCodes.READ_ANALOG_INPUT || inputBuffer[bufferIndex] == (Byte)FunctionCodes.READ_HOLDING_REGS)
                    {
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // byte count
                        int byteCount = inputBuffer[bufferIndex];
                        for (Int32 i = 0; i < byteCount; i++)
                        {
                            ++bufferIndex;
                            if (bufferIndex >= inputBuffer.Count)
                            {
                                // out of bytes
                                return false;
                            }
                            packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // data bytes
                        }
                    }
                    else if (inputBuffer[bufferIndex] == (Byte)FunctionCodes.WRITE_HOLDING_REGS)
                    {
                        // Write replies echo four bytes after the function code, so a complete one
                        // is 8 bytes with the CRC.
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // start address high byte
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // start address low byte
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // data address high byte
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // data address low byte
                    }
                    else if (inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.READ_ANALOG_INPUT ||
                             inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.READ_HOLDING_REGS ||
                             inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.WRITE_HOLDING_REGS ||
                             inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.READ_COIL ||
                             inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.READ_DISCRETE_INPUT ||
                             inputBuffer[bufferIndex] == 0x80 + (Byte)FunctionCodes.WRITE_COIL)
                    {
                        // A function code with the top bit set is an exception reply; it carries
                        // one exception code before the CRC, 5 bytes in total.
                        ++bufferIndex;
                        if (bufferIndex >= inputBuffer.Count)
                        {
                            // out of bytes
                            return false;
                        }
                        packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // exception code
                    }

                    // Every shape ends with two CRC bytes; a function code that matches none of
                    // the branches above contributes only slave, function and CRC.
                    ++bufferIndex;
                    if (bufferIndex >= inputBuffer.Count)
                    {
                        // out of bytes
                        return false;
                    }
                    packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // crc low
                    ++bufferIndex;
                    if (bufferIndex >= inputBuffer.Count)
                    {
                        // out of bytes
                        return false;
                    }
                    packetCmp.Add((Byte)Convert.ToByte(inputBuffer[bufferIndex])); // crc high
                }
            }
             catch(ArgumentOutOfRangeException e)
             {
                 // An out-of-range index is logged, and whatever was collected before it still
                 // goes to the decoder below.
                 Console.WriteLine(e.Message);
                 Console.WriteLine(e.StackTrace);

             }



             if (packetCmp.Count > 0)
             {
                 // Modbus.TryDecode makes the final call on validity. An exception reply counts as
                 // handled, so the wait ends, but nothing is stored.
                 ModbusPacket mbpacket = Modbus.TryDecode(packetCmp);
                 if (mbpacket.exception != ExceptionResponses.NO_ERROR)
                 {
                     String dataAddress = mbpacket.dataAddress.ToString();
                     Console.WriteLine("Exception response recieved: " + mbpacket.exception + " " + mbpacket.functionCode + " " + dataAddress);
                     return true;
                 }
                 else if (mbpacket.isValid)
                 {
                     // Store the data that was recieved
                     StorePacketData(mbpacket);
                     return true;
                 }
                 else
                 {
                     // An invalid frame is logged with the whole buffer and false is returned, so
                     // the tick keeps waiting and collecting bytes until the packet timeout.
                     String strbuff = "";
                     foreach (Byte dataItem in inputBuffer.ToArray())
                     {
                         strbuff = strbuff + dataItem.ToString() + " ";
                     }
                     Console.WriteLine("bad packet recieved. " + strbuff);
                 }
             }
             return false;
        }
        /// <summary>
        /// sets up the com interface
        /// </summary>
        private void RestartComs()
        {
            // The old interface is closed and its watchdog ended before a new one is built from
            // the current port name, parity, baud and the 400 ms read timeout; the new watchdog
            // then backs IsCommActive and IsCommExpired.
            if (serialInterface != null)
            {
                serialInterface.closeComs();
                serialInterface.comWatchdog.Terminate();
            }
            serialInterface = new SerialInterface(portSelected, parity, baud, serialPortReadTimeoutTimeMilliseconds);
            serialInterface.openComs();
        }
        /// <summary>
        /// A convenience function
        /// </summary>
        /// <returns></returns>
        public SerialInterface GetComInterface()
        {
            // Returns the live interface, which a later restart replaces; a caller holding the old
            // reference keeps the old, closed instance.
            return serialInterface; 
        }
        #endregion

        #region private variables
        /// <summary>
        /// Requests sent in the current parameter phase; reset to 0 when the phase hands back to
        /// waveforms.
        /// </summary>
        private Int32 readWriteSendCount = 0;

        private String[] portNames;
        /// <summary>
        /// Passed to SerialInterface as its read timeout, in milliseconds.
        /// </summary>
        private const Int32 serialPortReadTimeoutTimeMilliseconds = 400;

        /// <summary>
        /// 192 samples per waveform buffer, fetched as two 96-register halves; 50 values per
        /// spectrum buffer, and 2304 + 12 × 50 = 2904 is the first address StorePacketData rejects.
        /// </summary>
        private const Int32 traceChannelSize = 192;
        private const Int32 spectrumChannelSize = 50;
        private Int32[] VLineABWaveform;
        private Int32[] VLineBCWaveform;
        private Int32[] VLineCAWaveform;
        private Int32[] ILineAWaveform;
        private Int32[] ILineBWaveform;
        private Int32[] ILineCWaveform;
        private Int32[] VLoadABWaveform;
        private Int32[] VLoadBCWaveform;
        private Int32[] VLoadCAWaveform;
        private Int32[] ILoadAWaveform;
        private Int32[] ILoadBWaveform;
        private Int32[] ILoadCWaveform;

        private Int32[] VLineABSpectrum;
        private Int32[] VLineBCSpectrum;
        private Int32[] VLineCASpectrum;
        private Int32[] ILineASpectrum;
        private Int32[] ILineBSpectrum;
        private Int32[] ILineCSpectrum;      
        private Int32[] VLoadABSpectrum;
        private Int32[] VLoadBCSpectrum;
        private Int32[] VLoadCASpectrum;
        private Int32[] ILoadASpectrum;
        private Int32[] ILoadBSpectrum;
        private Int32[] ILoadCSpectrum;       

        private const Int32 tracePointsPerCycle = 128;
        /// <summary>
        /// Registers per waveform request, half of traceChannelSize, so each channel takes a _1
        /// request and a _2 request.
        /// </summary>
        private const Int32 waveformRefreshReadSize = 96;

        /// <summary>
        /// These two variables is what gets the waveforms rolling
        /// </summary>
        private RefreshState refreshState;
        /// <summary>
        /// Read only when the queues are refilled, so changing it affects the next group queued,
        /// not the one in progress.
        /// </summary>
        public Boolean fetchSpectrums { get; set; }
        /// <summary>
        /// Written by SetActiveWaveform on a caller's thread and read at refill time on the timer
        /// thread.
        /// </summary>
        private WaveformTypes activeWaveform;

        /// <summary>
        /// Filled one group at a time by UpdateWaveforms and drained one entry per request.
        /// </summary>
        private ConcurrentQueue<TraceChannels> waveformRefereshList;
        private ConcurrentQueue<SpectrumChannels> spectrumRefereshList;

        #endregion

        /// <summary>
        /// The phase logic sets only WAVEFORM and PARAMS; the tick's switch sends any other value
        /// back to WAVEFORM.
        /// </summary>
        private enum RefreshState
        {
            PARAMTER,
            WAVEFORM,
            SETPOINTS,
            PARAMS
        }


    }
}
