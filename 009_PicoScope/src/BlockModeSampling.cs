using PicoScope4000Library;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

//Contains all things block related to samples

namespace PicoScope
{
    #region BlockModeSampling Class
    /// <summary>
    /// Captures one block from the connected scope into raw and scaled buffers. The callback state
    /// is static, so only one capture can be in progress per process.
    /// </summary>
    public class BlockModeSampling
    {
        //This readonly array contains the size of ranges that are adequate for the sensors we're using
        //10mV , 20mV, 50mV, 100mV , 200mV ,500mV , 1V , 2V , 5V , 10V , 20V , 50V
        public static readonly uint[] scopeChannelInputRangesMV = new uint[]
        {
            10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 50000
        };

        /// <summary>
        /// Held in a static field and pinned with a GCHandle so the garbage collector does not
        /// collect the delegate while native code can still call it.
        /// </summary>
        public static PicoScope4000Library.Imports.ps4000aBlockReady _callbackDelegate;//Delegate that is utilized to "Call BACK"
        /// <summary>
        /// Set only by BlockCallback; StartCapture spins on it.
        /// </summary>
        private static bool readyFlag = false;//AKA BUSY FLAG

        // Handle to be accessed accross the whole class
        private static PicoScope connectedScope;
        private static GCHandle _callbackHandle;//Needed for the delegate to work, this is how its attached to C(++)

        //Default base
        protected ScopeData rawScopeData; //Contains the Raw scope Data, directly generated from the Picoscope

        //This book data contains the a data processed to have the voltage corrections (specifciation of sensor), 
        //This data also adjusts it ranges since the capture was created larger than what was needed by using max
        protected ScopeData scaledScopeData;
        public short scopeOverflow = 0;

        public BlockModeSampling(PicoScope portedscope)
        {
            Console.WriteLine("Creating Sample Mode Block Constructor");
            // Static, so a new instance replaces the scope used by every instance.
            connectedScope = portedscope;

            rawScopeData = new ScopeData();
            scaledScopeData = new ScopeData();
        }

        //This is the delegate function, when this is read, all things are said to be "good" to saving and starting capturing

        #region Delegates

        private void BlockCallback(short handle, short status, IntPtr pVoid)
        {
            // indicate that conversion has completed.
            readyFlag = true;
        }
        #endregion

        #region Summary


        /// <summary>
        /// Writes only the scaled data; the raw ADC counts are never saved.
        /// </summary>
        public string SaveData(string scopeCapturesFolder)
        {
            return scaledScopeData.SaveRawDataAsCsv(scopeCapturesFolder);

        }

        public void StartCapture()
        {
            Console.WriteLine("Getting Capture Data");

            // Equals the size passed to GetTimebase, so the run stays within the sample count the
            // driver accepted.
            uint sampleCount = (uint)connectedScope.BUFFER_SIZE;     // make sample buffer the same size as scope buffer for max resolution
            // Sized for four channels but only the first three are filled; the PinnedArray
            // wrappers keep the arrays still while the driver writes into them after the method
            // returns.
            PinnedArray<short>[] pinnedRawDriverBuffers = new PinnedArray<short>[(int)Imports.Channel.ChannelD + 1];
            PinnedArray<short>[] pinnedRawDriverMaxBuffers = new PinnedArray<short>[(int)Imports.Channel.ChannelD + 1];


            // Must be cleared before RunBlock, or a flag left from the last run would skip the
            // wait.
            readyFlag = false;  // clear the ready flag

            for (int i = (int)Imports.Channel.ChannelA; i < PicoScope.MAX_CHANNELS; i++)
            {
                short[] Buffer = new short[sampleCount];
                short[] BufferMax = new short[sampleCount];

                //Block Capture, Use Max Buffer as this one contains the max values (its doing negative corrections "abs")
                pinnedRawDriverBuffers[i] = new PinnedArray<short>(Buffer);
                pinnedRawDriverMaxBuffers[i] = new PinnedArray<short>(BufferMax);

                // The max buffer is registered first, then the min buffer. Only the status of the
                // last channel survives in currentStatus.
                connectedScope.currentStatus = PicoScope4000Library.Imports.SetDataBuffers(connectedScope.handle,
                                                                                                        (PicoScope4000Library.Imports.Channel)i,
                                                                                                        BufferMax,
                                                                                                        Buffer,
                                                                                                        (int)sampleCount,
                                                                                                        0, // segment index
                                                                                                        Imports.DownSamplingMode.Average);
            }

            int timeIndisposed;

            _callbackDelegate = BlockCallback;
            // The pinned handle is not freed here; Cleanup must be called once per capture, and a
            // second StartCapture before that overwrites the earlier handle.
            _callbackHandle = GCHandle.Alloc(_callbackDelegate);

            // Start it collecting, then wait for completion
            //=> Start a Block - PICO_STATUS ps4000aRunBlock(int16_t handle, int32_t noOfPreTriggerSamples, int32_t noOfPostTriggerSamples, uint32_t timebase, int32_t * timeIndisposedMs, uint32_t segmentIndex, ps4000aBlockReady lpReady, void * pParameter);
            connectedScope.currentStatus = PicoScope4000Library.Imports.RunBlock(connectedScope.handle, 0, (int)sampleCount, connectedScope.calculatedTimebase, out timeIndisposed, 0, _callbackDelegate, IntPtr.Zero);
            Console.WriteLine("Number of time that was disposed: " + timeIndisposed);
            // Busy-waits with no timeout; it is skipped when RunBlock failed, but if the callback
            // otherwise never fires, this loop never ends.
            while (!readyFlag && connectedScope.currentStatus == 0)
            {
                Thread.Sleep(0);  // wait for oscilloscope data to be ready
            }

            // False after the loop only when RunBlock failed, which reaches the error branch below.
            if (readyFlag)
            {
                scopeOverflow = 0;

                // Copies samples into the registered buffers and sets scopeOverflow to a bitmask
                // with one bit per channel, bit 0 being channel A.
                connectedScope.currentStatus = PicoScope4000Library.Imports.GetValues(connectedScope.handle,
                                                 0,
                                                 ref sampleCount,
                                                 1,
                                                 Imports.DownSamplingMode.Average,
                                                 0,
                                                 ref scopeOverflow);
                CheckScopeOverflow();

                // clear buffers before using them for the first time
                rawScopeData.SetupBuffers(PicoScope.MAX_CHANNELS);
                scaledScopeData.SetupBuffers(PicoScope.MAX_CHANNELS);

                if (connectedScope.currentStatus != 0)
                {
                    Console.WriteLine("USB scope error getting values :" + connectedScope.currentStatus);
                    return;
                }

                for (int i = 0; i < sampleCount; i++)
                {
                    // The interval is in nanoseconds; for example 1000 ns at i = 5 gives 0.000005
                    // s.
                    double time = (connectedScope.CalculatedTimeInterval / Math.Pow(10, 9)) * i; //This is because its Nano time (ns)
                    rawScopeData.AddTime(time);
                    scaledScopeData.AddTime(time);
                    for (int ch = 0; ch < PicoScope.MAX_CHANNELS; ch++)
                    {
                        // Only the max buffer is read; the min buffer is filled but not used.
                        short channelData = pinnedRawDriverMaxBuffers[ch].Target[i];
                        rawScopeData.AddValue(ch, channelData);

                        // scale bits 
                        // V/(bits per volt) = V per bit, 
                        //Only if channel enabled index execution, else is it will default to "0" in the next scaling value

                        double millivolts = ADC_To_mv(channelData, connectedScope.channelSettings[ch].range);
                        // Converts millivolts to volts before the probe factor is applied.
                        double units = millivolts * 0.001;
                        
                        //This function is there to take into account the specification of the sensor that is connected
                        //To the Pico Scope (clamp and probe) in order to get the proper current and voltage information

                        //Probe Scaling is a function that adjusts the data collected received by its sensor
                        //It could be still doing data that is not valid for its measurement and require further QC implementations
                        //(being capture values in the 13000 range for a specific channel,although that information is completely
                        //thrown away because the input has a max =10 or 11. Its as of 11 it clears when triggered by ADC)
                        double scaledValue = ProbeScaling(units, ch);

                        scaledScopeData.AddValue(ch, scaledValue);

                    }
                }

                // The range check only runs when the hardware reported no overflow, so hardware
                // bits are never mixed with these software bits.
                if (scopeOverflow == 0)
                {
                    for (int i = 0; i < PicoScope.MAX_CHANNELS; ++i)
                    {
                        Imports.Range range = connectedScope.channelSettings[i].range;
                        double maxValue = scaledScopeData.GetMaxChannelData(i);//This function gets the maximum value inside of the channel data
                        Console.WriteLine("Max channel data: " + maxValue);
                        // Converts the range in millivolts to the same scaled units as the data
                        // before comparing. For the 20 mV range, full scale of 0.02 V scales to 2.
                        double maxInputRange = ProbeScaling(scopeChannelInputRangesMV[(int)range] * 0.001, i);
                        Console.WriteLine("Max Input Range: " + maxInputRange);

                        if (maxValue >= maxInputRange)
                        {
                            // Marks channel i in the same bit layout the driver uses.
                            scopeOverflow |= (short)(1 << i);
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("USB scope error running block :" + connectedScope.currentStatus);
            }
        }

        //Function that contains the API of Stop, this stops the scope from saving
        public void StopCapture()
        {
            connectedScope.currentStatus = PicoScope4000Library.Imports.Stop(connectedScope.handle);
        }

        //This check data integrity
        private void CheckScopeOverflow()
        {
            String strChannelsOverflow = "";

            if (scopeOverflow != 0)
            {
                strChannelsOverflow = GetScopeOverflowChannelString();
                Console.WriteLine("USB scope data has overflow clipping on channels " + strChannelsOverflow + ".");
            }
        }
        #endregion

        #region Private Methods

        public string GetScopeOverflowChannelString()
        {
            uint channelBitMask = 1;
            string strChannelsOverflow = "";

            // ch counts from 1, so bit 0 is reported as channel 1.
            for (int ch = 1; ch <= PicoScope.MAX_CHANNELS; ch++)
            {
                if ((scopeOverflow & channelBitMask) != 0)
                {
                    if (strChannelsOverflow != "")
                        strChannelsOverflow += ",";
                    strChannelsOverflow += string.Format("{0:0}", ch);
                }
                channelBitMask <<= 1;
            }
            return strChannelsOverflow;
        }

        /////////////////////////////////////////////////////////////

        // Calculates data values for a given channel
        private double ADC_To_mv(int raw, Imports.Range range)
        {
            // Full scale maps to the full range; for example 16256 counts on the 20 mV range gives
            // 20 × 16256 / 32767 ≈ 9.92 mV. The range enum value must index
            // scopeChannelInputRangesMV, so it assumes Range_10MV is 0.
            return ((double)scopeChannelInputRangesMV[(int)range] * raw) / (short.MaxValue);
        }

        //Scales a proble if meeting the conditions of a certain ish
        private double ProbeScaling(double data, int ch)
        {
            double scaled = 0;
            //a-Phase 4902, b-phase 4904,  C-phase 4905,  Neutral-4901
            switch (ch)
            {
                case 0:
                    // The input here is in volts, so this multiplies volts by 100; for example
                    // 0.005 V becomes 0.5.
                    scaled = data * 100;//mV * 1A/10mV scale,Current Probe, 10 = 1 Amps, so 1 mV = 100 Amp (so, bits * 100 = amps)
                    break;
                case 1:
                    scaled = data * 100;//mV * 1A/10mV scale,Current Probe, 10 = 1 Amps, so 1 mV = 100 Amp (so, bits * 100 = amps)
                    break;
                case 2:
                    scaled = data * 100;//mV * 1A/10mV scale,Current Probe, 10 = 1 Amps, so 1 mV = 100 Amp (so, bits * 100 = amps)
                    break;
                case 3:
                    scaled = data * 100;//Regular olc was mV * 1A/10mV scale,
                    break;
            }

            return scaled;
        }
        #endregion

        public void Cleanup()
        {
            // Frees the handle from the last StartCapture; calling it before any capture or
            // calling it twice throws.
            _callbackHandle.Free();
        }

    }
    #endregion
}
