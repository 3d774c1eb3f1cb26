using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using Xunit;

// Test classes run one after another: each PCData loads the installed parameter table, and under
// Mono a second, concurrent open of that file in the process fails with a sharing violation
// (ConcurrentParameterTable opens it read-write), leaving that PCData with an empty table.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The controller stand-in (stubs/start-device.sh, model 103 HGP_FACTORY, revision CT) on a
    /// /dev/ttyUSB<n> of its own, polled by a PCData on that port. Needs setup.sh (the data folder and
    /// the pty shim) and the shim preloaded in the test process (LD_PRELOAD).
    /// </summary>
    public sealed class DeviceFixture : IDisposable
    {
        public readonly PCData Data;
        readonly Device device = new Device();

        public DeviceFixture()
        {
            Data = new PCData { baud = 115200, parity = System.IO.Ports.Parity.Even, modbusSlaveID = 10 };
            Data.SetPort(device.Port);
        }

        public void Dispose()
        {
            Data.Terminate();
            device.Dispose();
        }
    }

    /// <summary>
    /// The controller stand-in alone, on a /dev/ttyUSB&lt;n&gt; of its own; killed on dispose.
    /// </summary>
    sealed class Device : IDisposable
    {
        public readonly string Port;
        readonly Process process;

        public Device()
        {
            int n = FreePort();
            Port = "/dev/ttyUSB" + n;
            process = Process.Start(new ProcessStartInfo("bash", $"\"{UpdaterTests.Root}/stubs/start-device.sh\" 103 CT {n}") { UseShellExecute = false });
            DeviceTests.Until(() => File.Exists(Port));
        }

        static int nextPort;

        /// <summary>
        /// A free /dev/ttyUSB&lt;n&gt; not used before in this run: a link an earlier test left
        /// open, and reopened on its own, never reaches a later test's device.
        /// </summary>
        public static int FreePort()
        {
            int n = nextPort;
            while (File.Exists("/dev/ttyUSB" + n))
                n++;
            nextPort = n + 1;
            return n;
        }

        bool paused;

        /// <summary>Stops or resumes the stand-in's answers, as a link that drops and comes back.</summary>
        public void Pause(bool paused)
        {
            this.paused = paused;
            Process.Start("pkill", $"-{(paused ? "STOP" : "CONT")} -f \"DeviceStandIn-{Path.GetFileName(Port)} \"").WaitForExit();
        }

        /// <summary>A stopped stand-in is resumed first: it would keep the kill pending and stay.</summary>
        public void Dispose()
        {
            if (paused)
                Pause(false);
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(5000);
        }
    }

    public class DeviceTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;

        public DeviceTests(DeviceFixture device)
        {
            data = device.Data;
        }

        public static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(10);
            Assert.True(condition());
        }

        [Fact]
        public void ReportedModelAndRevisionTableLoadsThenParametersWaveformsAndHistoryAreRead()
        {
            Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0 && data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value != 0);
            Assert.True(new PCLogic(data).UpdateTableFromRev());
            Assert.True(data.isTableLoaded);
            Assert.Matches(@"CT[\\/]HGP[\\/]ParameterTable\.xml$", data.ParamTable.CurrentTable);

            data.setHistoryRefreshEnable();
            Until(() => data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 4800);
            // Line voltage AB: a sine of the rated 480 V (held in tenths), peak 678.8 V.
            Until(() => data.TraceTable[0].Maximum() > 678 && data.TraceTable[0].Minimum() < -678);
            Until(() => data.HistoryTable[99].GetFormatedChecksumString() == "OK");
        }

        [Fact]
        public void QueuedWriteReachesTheDeviceAndReadsBack()
        {
            Parameter mode = data.ParamTable[ParamMap.SYS_CONTROL_MODE];
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 2);
            Until(() => mode.IsWriteSuccessful != 0);
            Assert.Equal(1, mode.IsWriteSuccessful);

            // The controller mirrors the control mode in its read-only copy.
            Parameter mirror = data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO];
            data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE_RO, false);
            Until(() => mirror.IsLastReadSuccessful != 0);
            Assert.Equal(2, mirror.Value);
        }

        [Fact]
        public void ReadOfAnAddressTheDeviceLacksIsAnExceptionReply()
        {
            data.SuspendBackgroundProcess();
            try
            {
                ModbusPacket reply = ModbusInterface.ReadModbus(data.serialInterface, data.modbusSlaveID, 5000);
                Assert.True(reply.isValid);
                Assert.Equal(ExceptionResponses.ILLEGAL_DATA_ADDRESS, reply.exception);
            }
            finally
            {
                data.ReleaseBackgroundProcess();
            }
        }

        [Fact]
        public void TraceChunkWithNoReplyKeepsTheNextInItsPlace()
        {
            string ends = Path.Combine(Path.GetTempPath(), "tracepeer" + Guid.NewGuid().ToString("N"));
            Process socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={ends}a pty,raw,echo=0,link={ends}b") { UseShellExecute = false });
            try
            {
                Until(() => File.Exists(ends + "a") && File.Exists(ends + "b"));
                using (var peer = new FileStream(ends + "b", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    var serialInterface = new SerialInterface(ends + "a", System.IO.Ports.Parity.Even, 115200, 100);
                    serialInterface.openComs();
                    var trace = new TraceChannel(1000, 240, "trace", DataCategory.V);
                    Task<PacketStatus> read = Task.Run(() => ModbusInterface.ReadModbusTrace(serialInterface, 10, trace, 1));
                    // Two requests of 120 registers: only the second is answered, each register 7.
                    var request = new byte[8];
                    for (int chunk = 0; chunk < 2; chunk++)
                        for (int n = 0; n < 8; )
                            n += peer.Read(request, n, 8 - n);
                    var reply = new List<byte> { 10, 4, 240 };
                    for (int i = 0; i < 120; i++)
                        reply.AddRange(new byte[] { 0, 7 });
                    ushort crc = Modbus.Crc16(reply, reply.Count);
                    reply.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
                    peer.Write(reply.ToArray(), 0, reply.Count);

                    Assert.Equal(PacketStatus.STATUS_VALID, read.Result);
                    Assert.Equal(0, trace.data[0]);
                    Assert.Equal(7, trace.data[120]);
                    serialInterface.closeComs();
                }
            }
            finally
            {
                socat.Kill();
            }
        }
    }
}
