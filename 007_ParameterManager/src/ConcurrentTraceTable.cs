/*
 * Holds a fixed table of 27 TraceChannel descriptors and hands them out by position. Each
 * descriptor is built from two integers, a name and a data category. The constructor fills every
 * slot through LoadTraceTable, so a new instance has no null entry unless a caller later stores
 * one through the indexer setter. Entries 0–14 use 192 as their second argument and entries 15–26
 * use 50. Callers read entries by index and bound their loops with Length.
 */
using System.Collections.Concurrent;
using System.Dynamic;
using System.Xml.Serialization;

namespace ParameterManager
{
    /*****************************************************************************************************************************************
    * To use this class, create an instance and use the indexer to get the TraceChannel object stored at a position in the table.
        Interface with:

        TraceTable[]
        TraceTable.Length    
    ******************************************************************************************************************************************/
    public class ConcurrentTraceTable
    {
        /// <summary>
        /// Sized to exactly the 27 entries LoadTraceTable assigns. Growing the table needs both a
        /// larger size here and a new assignment there, or the extra slots stay null.
        /// </summary>
        TraceChannel[] Traces = new TraceChannel[27];

        
        /// <summary>
        /// Reports the array size, always 27, so a loop bounded by it visits every slot
        /// LoadTraceTable filled.
        /// </summary>
        public int Length
        {
            get
            {
                return Traces.Length;
            }
        }
        public ConcurrentTraceTable()
		{
            LoadTraceTable();
		}
        /// <summary>
        /// Builds a new TraceChannel for every slot, so calling it after construction replaces
        /// anything stored through the indexer. Within each group the first argument steps by the
        /// second: waveforms run 0, 192, 384 … 2112 and spectra run 2304, 2354 … 2854.
        /// </summary>
        public void LoadTraceTable()
        {
            Traces[0] = new TraceChannel(0, 192, "VLineABWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[1] = new TraceChannel(192, 192, "VLineBCWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[2] = new TraceChannel(384, 192, "VLineCAWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[3] = new TraceChannel(576, 192, "ILineAWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[4] = new TraceChannel(768, 192, "ILineBWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[5] = new TraceChannel(960, 192, "ILineCWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[6] = new TraceChannel(1152, 192, "VLoadABWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[7] = new TraceChannel(1344, 192, "VLoadBCWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[8] = new TraceChannel(1536, 192, "VLoadCAWaveform", PassiveControllerEntities.DataCategory.VWaveform);
            Traces[9] = new TraceChannel(1728, 192, "ILoadAWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[10] = new TraceChannel(1920, 192, "ILoadBWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[11] = new TraceChannel(2112, 192, "ILoadCWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            // The first argument jumps from 2112 to 4504 rather than continuing at 2304. The
            // twelve spectrum entries below start at 2304 and step by 50, and 2304 + 12 × 50 =
            // 2904, so the two groups don't overlap.
            Traces[12] = new TraceChannel(4504, 192, "DXAWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[13] = new TraceChannel(4696, 192, "DXBWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            Traces[14] = new TraceChannel(4888, 192, "DXCWaveform", PassiveControllerEntities.DataCategory.IWaveform);
            // Spectrum entries pass 50 as the second argument, so each first argument is the
            // previous one plus 50.
            Traces[15] = new TraceChannel(2304, 50, "VLineABSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[16] = new TraceChannel(2354, 50, "VLineBCSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[17] = new TraceChannel(2404, 50, "VLineCASpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[18] = new TraceChannel(2454, 50, "ILineASpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[19] = new TraceChannel(2504, 50, "ILineBSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[20] = new TraceChannel(2554, 50, "ILineCSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[21] = new TraceChannel(2604, 50, "VLoadABSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[22] = new TraceChannel(2654, 50, "VLoadBCSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[23] = new TraceChannel(2704, 50, "VLoadCASpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[24] = new TraceChannel(2754, 50, "ILoadASpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[25] = new TraceChannel(2804, 50, "ILoadBSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
            Traces[26] = new TraceChannel(2854, 50, "ILoadCSpectrum", PassiveControllerEntities.DataCategory.VSpectrum);
        }
        /// <summary>
        /// Reads or replaces a slot directly, with no range check of its own. An address outside
        /// 0–26 throws IndexOutOfRangeException from the array, and the setter accepts null.
        /// </summary>
        public TraceChannel this[int address]
        {
            get
            {
                return Traces[address];
            }
            set
            {
                Traces[address] = value;
            }
        }
    }

}
