// Stand-in for the PicoScope 4000 (ps4000a) vendor wrapper library PicoScope4000Library, which is not
// served. It holds only the members that 009_PicoScope calls and simulates one scope unit whose
// channels A, B and C carry a 60 Hz three-phase sine (phases 0, -120 and +120 degrees): the 480 V rms
// line voltages of a PCB calibration fixture seen through 100:1 probes, 4.8 V rms at the inputs.
// With PICOSCOPE_STANDIN_UNPLUGGED=1 in the environment no unit is attached.
// Samples are computed from the channel ranges, the timebase and the sample count that the caller
// sets, as signed 16-bit ADC counts where short.MaxValue is the full scale of the channel's range.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PicoScope4000Library
{
    /// <summary>Info indexes for GetUnitInfo.</summary>
    public enum PicoInfo : uint
    {
        PICO_DRIVER_VERSION,
        PICO_USB_VERSION,
        PICO_HARDWARE_VERSION,
        PICO_VARIANT_INFO,
        PICO_BATCH_AND_SERIAL,
        PICO_CAL_DATE,
        PICO_KERNEL_DRIVER_VERSION,
        PICO_DIGITAL_HARDWARE_VERSION,
        PICO_ANALOGUE_HARDWARE_VERSION,
        PICO_FIRMWARE_VERSION_1,
        PICO_FIRMWARE_VERSION_2
    }

    /// <summary>Keeps an array pinned while the driver may write into it.</summary>
    public class PinnedArray<T> : IDisposable
    {
        private GCHandle handle;

        public PinnedArray(T[] array)
        {
            handle = GCHandle.Alloc(array, GCHandleType.Pinned);
        }

        public T[] Target => (T[])handle.Target;

        public void Dispose()
        {
            if (handle.IsAllocated)
                handle.Free();
        }

        ~PinnedArray()
        {
            Dispose();
        }
    }

    public static class Imports
    {
        public const uint OK = 0x00;
        public const uint POWER_SUPPLY_CONNECTED = 0x119;
        private const uint NOT_FOUND = 0x03;
        private const uint INVALID_HANDLE = 0x0C;

        public enum Channel { ChannelA, ChannelB, ChannelC, ChannelD }
        public enum Coupling { AC }
        /// <summary>Index into the full-scale table below (10 mV ... 50 V).</summary>
        public enum Range { Range_20MV = 1, Range_50V = 11 }
        public enum DownSamplingMode { Average }
        public enum ThresholdDirection { Rising }

        public delegate void ps4000aBlockReady(short handle, short status, IntPtr pVoid);

        private static readonly double[] rangeMv = { 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 50000 };
        private const double SignalHz = 60, SignalPeakMv = 4800 * 1.4142135623730951;
        private const int MaxSamples = 1 << 24;
        private static readonly string[] unitInfo =
        {
            "stand-in 1.0", "2.0", "1", "4444", "SIM01/0001", "01Jan24", "1.0", "1", "1", "1.0", "1.0"
        };

        private static short nextHandle = 1, openHandle;
        private static readonly bool[] enabled = new bool[4];
        private static readonly Range[] ranges = new Range[4];
        private static readonly float[] offsets = new float[4];
        private static readonly short[][] maxBuffers = new short[4][], minBuffers = new short[4][];
        private static int capturedSamples;
        private static double intervalNs;

        private static readonly bool unplugged = Environment.GetEnvironmentVariable("PICOSCOPE_STANDIN_UNPLUGGED") == "1";

        private static bool IsOpen(short handle) => handle != 0 && handle == openHandle;

        // Sample clock of 100 MHz divided by timebase + 1.
        private static double IntervalNs(uint timebase) => (timebase + 1) * 10.0;

        /// <summary>Opens the one simulated unit; with a serial it must match. No unopened unit left gives handle 0.</summary>
        public static uint OpenUnit(ref short handle, StringBuilder serial)
        {
            handle = 0;
            if (unplugged || openHandle != 0 || (serial != null && serial.ToString() != unitInfo[(int)PicoInfo.PICO_BATCH_AND_SERIAL]))
                return NOT_FOUND;
            handle = openHandle = nextHandle++;
            return OK;
        }

        public static uint CloseUnit(short handle)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            openHandle = 0;
            return OK;
        }

        public static uint ps4000aChangePowerSource(short handle, uint powerState) => IsOpen(handle) ? OK : INVALID_HANDLE;

        public static uint PingUnit(short handle) => IsOpen(handle) ? OK : INVALID_HANDLE;

        public static uint Stop(short handle) => IsOpen(handle) ? OK : INVALID_HANDLE;

        public static uint GetUnitInfo(short handle, StringBuilder str, short stringLength, ref short requiredSize, uint info)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            string text = unitInfo[info];
            requiredSize = (short)(text.Length + 1);
            str.Clear().Append(text.Length < stringLength ? text : text.Substring(0, stringLength - 1));
            return OK;
        }

        public static uint SetChannel(short handle, Channel channel, short enabled, Coupling type, Range range, float analogOffset)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            Imports.enabled[(int)channel] = enabled != 0;
            ranges[(int)channel] = range;
            offsets[(int)channel] = analogOffset;
            return OK;
        }

        public static uint GetTimebase(short handle, uint timebase, int noSamples, ref int timeIntervalNanoseconds, ref int maxSamples, uint segmentIndex)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            timeIntervalNanoseconds = (int)IntervalNs(timebase);
            maxSamples = MaxSamples;
            return OK;
        }

        public static uint SetSimpleTrigger(short handle, short enable, Channel source, short threshold, ThresholdDirection direction, uint delay, short autoTrigger_ms)
        {
            // The simulated capture always starts at channel A's rising zero crossing.
            return IsOpen(handle) ? OK : INVALID_HANDLE;
        }

        public static uint SetDataBuffers(short handle, Channel channel, short[] bufferMax, short[] bufferMin, int bufferLth, uint segmentIndex, DownSamplingMode mode)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            maxBuffers[(int)channel] = bufferMax;
            minBuffers[(int)channel] = bufferMin;
            return OK;
        }

        public static uint RunBlock(short handle, int noOfPreTriggerSamples, int noOfPostTriggerSamples, uint timebase, out int timeIndisposedMs, uint segmentIndex, ps4000aBlockReady lpReady, IntPtr pVoid)
        {
            timeIndisposedMs = 0;
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            capturedSamples = Math.Min(noOfPreTriggerSamples + noOfPostTriggerSamples, MaxSamples);
            intervalNs = IntervalNs(timebase);
            timeIndisposedMs = (int)(capturedSamples * intervalNs / 1e6);
            lpReady(handle, 0, pVoid);
            return OK;
        }

        /// <summary>Writes the captured samples into the registered buffers; overflow gets bit n for a clipped channel n.</summary>
        public static uint GetValues(short handle, uint startIndex, ref uint noOfSamples, uint downSampleRatio, DownSamplingMode downSampleRatioMode, uint segmentIndex, ref short overflow)
        {
            if (!IsOpen(handle))
                return INVALID_HANDLE;
            noOfSamples = (uint)Math.Max(0, Math.Min((long)noOfSamples, capturedSamples - (long)startIndex));
            overflow = 0;
            for (int ch = 0; ch < 4; ch++)
            {
                if (!enabled[ch] || maxBuffers[ch] == null)
                    continue;
                double fullScaleMv = rangeMv[(int)ranges[ch]];
                for (int i = 0; i < noOfSamples; i++)
                {
                    double t = (startIndex + i) * intervalNs / 1e9;
                    double mv = SignalPeakMv * Math.Sin(2 * Math.PI * SignalHz * t - ch * 2 * Math.PI / 3) + offsets[ch] * 1000;
                    double counts = Math.Round(mv / fullScaleMv * short.MaxValue);
                    if (Math.Abs(counts) > short.MaxValue)
                    {
                        overflow |= (short)(1 << ch);
                        counts = Math.Sign(counts) * short.MaxValue;
                    }
                    maxBuffers[ch][i] = (short)counts;
                    if (minBuffers[ch] != null)
                        minBuffers[ch][i] = (short)counts;
                }
            }
            return OK;
        }
    }
}
