using PicoScope4000Library;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

//This is the PicoScope Class, it contains all 3 scopes information
//And Handles generic APIs such as setting channels

namespace PicoScope
{
    /// <summary>
    /// Holds one scope's handle, status, identity strings and the settings of its three channels;
    /// each repo search creates a fresh instance per opened unit.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PicoScope
    {
        /// <summary>
        /// Sample count per channel; it sizes the driver buffers, the GetTimebase request and the
        /// block run, so all three stay equal.
        /// </summary>
        public readonly int BUFFER_SIZE = 10000;
        /// <summary>
        /// Starting timebase index; SetConnectedPicoTimeBase counts upward from here until the
        /// driver accepts one.
        /// </summary>
        public readonly uint timebase = 1002;
        /// <summary>
        /// Starts as the not-found status so that a scope never opened reads as an error rather
        /// than as OK.
        /// </summary>
        public uint currentStatus = 0x03; //This denotes the scope as Not Found for when error checking, by starting it off in that state, we will enable error tracking for the search function
        public uint calculatedTimebase;
        public int CalculatedTimeInterval;
        public const int MAX_CHANNELS = 3;
        /// <summary>
        /// ChannelSettings is a struct array, so the SettingChannels loop writes the stored
        /// elements in place.
        /// </summary>
        public ChannelSettings[] channelSettings = new ChannelSettings[MAX_CHANNELS];

        public string driverSoftwareVersion; //PICO_DRIVER_VERSION - Version of the software driver that communicated commands to the device
        public string usbSoftwareVersion; //PICO_USB_VERSION - USB version
        public string hardwareVersion; //PICO_HARDWARE_VERSION - The hardware version of the PicoScope
        public string variantInformation; //PICO_VARIANT_INFO - The variant name of the PicoScope
        public string serial;//PICO_BATCH_AND_SERIAL - Show Serial number / Date Of manufacture
        public string dateOfCalibration;//PICO_CAL_DATE - Date of Calibration
        public string kernalVersion;//PICO_KERNEL_DRIVER_VERSION - Version of the driver kernel
        public string digitalHardwareRev;//PICO_DIGITAL_HARDWARE_VERSION - Digital Hardware Revision
        public string analogueHardwareRev;//PICO_ANALOGUE_HARDWARE_VERSION - Analog Hardware Revision
        public string firmwareVersion1; //PICO_FIRMWARE_VERSION_1 - Firmware version (string)
        public string firmwareVersion2; //PICO_FIRMWARE_VERSION_2  - Firmware version (string)

        public short handle;
        /// <summary>
        /// Not read by the shown code; BlockModeSampling keeps its own overflow mask.
        /// </summary>
        public short scopeOverflow = 0;

        //Setting the Desired Channels and the Desired Voltage Ranges
        public void SettingChannels(PicoScope4000Library.Imports.Range currentRange)
        {
            // Channel i maps to ChannelA + i, so channels A, B and C are set and channel D is
            // never configured.
            for (int i = 0; i < MAX_CHANNELS; i++)
            {
                channelSettings[i].enabled = true;
                // Relies on the channel enum values being consecutive from ChannelA.
                channelSettings[i].name = (Imports.Channel)((short)Imports.Channel.ChannelA + (short)i);
                channelSettings[i].coupling = Imports.Coupling.AC;
                // Channel A always gets the 50 V range whatever range is passed; only channels B
                // and C follow the argument.
                if(i ==0)
                {
                    channelSettings[i].range = Imports.Range.Range_50V;
                }
                else
                {
                    channelSettings[i].range = currentRange;
                }
                
                // Zero offset keeps each range centred on 0 V, which the scaling in
                // BlockModeSampling assumes.
                channelSettings[i].analogOffset = 0.0f; // V
            }
        }   
    }

    //This is the PicoScopeRepo Class, it performs the API calls that obtains the required information
    //For all PicoScopes, trigers, Channels, and so forth
    public class PicoScopeRepo
    {
        /// <summary>
        /// Every scope opened during a search is kept here so CloseConnections can release each
        /// handle afterwards.
        /// </summary>
        private List<PicoScope> FoundScopes;

        //The Pico Scope that's Being Connected to at the Moment
        public PicoScope ConnectedScope { get; private set; }

        public PicoScopeRepo()
        {
            FoundScopes = new List<PicoScope>();
            // A placeholder scope, so ConnectedScope is never null before a successful connection.
            ConnectedScope = new PicoScope();
        }

        //Starting Connection API that attempts to Open the Picoscope Software
        //*Changes the state of the picoscope depending on the results found when trying to open
        public PicoScopeInitErrorCodes StartConnection(System.Text.StringBuilder SerialNumber)
        {
            //Initializing necessary values
            PicoScope picoConn = new PicoScope();
            // OpenUnit writes the handle here; -1 and 0 are treated as failures below.
            short handle = 0;

            //Attempting to Open a communication tunnel with the PC with the device
            if (SerialNumber == null)
            {
                // A null serial lets the driver open the next unopened unit, which is how
                // SearchingforScopes walks through all attached scopes.
                picoConn.currentStatus = PicoScope4000Library.Imports.OpenUnit(ref handle, null);
            }
            else
            {
                picoConn.currentStatus = PicoScope4000Library.Imports.OpenUnit(ref handle, SerialNumber);
            }



            picoConn.handle = handle;

            #region QC test cout status
            //Quality Control Code
            Console.WriteLine("Passed was able to open correctly");
            Console.WriteLine("Pico Status:" + picoConn.currentStatus);
            Console.WriteLine("Pico Handler:" + picoConn.handle);
            #endregion

            //There is no valid handling for a turned off PicoScope, so using a -1 denotes it as an error state
            if (picoConn.handle == -1)
            {
                // These handle checks run before the status checks, so a bad handle is reported
                // this way even when the status code says something else.
                return PicoScopeInitErrorCodes.PICO_NOT_RESPONDING;
            }

            //There is no valid handling for a turned off PicoScope, so using 0 denotes it as an error state (atleast on this model)
            if (picoConn.handle == 0)
            {
                return PicoScopeInitErrorCodes.PICO_NOT_FOUND; //Pico Scope is Not Found
            }

            // These two statuses mean the unit opened but runs on the wrong power source;
            // ChangePowerSource is sent the same status so the driver accepts that source.
            if (picoConn.currentStatus == 0x11E || picoConn.currentStatus == 0x11A) //==PICO_POWER_SUPPLY_NOT_CONNECTED, USB3.0 device on non-USB3.0 port
            {
                picoConn.currentStatus = PicoScope4000Library.Imports.ps4000aChangePowerSource(picoConn.handle, picoConn.currentStatus);

                // Any result but OK or power-supply-connected after switching aborts here without
                // the scope being stored or adopted.
                if (picoConn.currentStatus != Imports.OK &&
                    picoConn.currentStatus != Imports.POWER_SUPPLY_CONNECTED)
                {
                    Imports.CloseUnit(picoConn.handle);
                    return GeneratedErrorCodes(picoConn.currentStatus) ;
                }
            }

            // Only a usable open adds the scope to FoundScopes and replaces ConnectedScope, so a
            // failed attempt leaves the previous connection in place.
            if ((picoConn.currentStatus == Imports.OK || picoConn.currentStatus == Imports.POWER_SUPPLY_CONNECTED))
            {
                // Found PicoScopes i the loop
                picoConn = GetPicoScopeInfo(picoConn);
                FoundScopes.Add(picoConn);

                this.ConnectedScope = picoConn;
            }
            else
            {
                Imports.CloseUnit(picoConn.handle);
            }

            // Returns the mapped status; unknown codes come back as PICO_NOT_FOUND.
            return GeneratedErrorCodes(picoConn.currentStatus);
        }

        //The Searching Function that performs all the necessary API calls to find a pico scope
        public List<string> SearchingforScopes()
        {
            List<string> picoscopeSNAvailable = new List<string>();

            // Each call opens one more unit; the loop stops at the first non-OK result, usually
            // when no unopened unit is left.
            PicoScopeInitErrorCodes currentStatus = StartConnection(null);
            // PICO_USER_CALLBACK also counts as success here, matching the SetChannel handling.
            while (currentStatus == PicoScopeInitErrorCodes.PICO_OK || currentStatus==PicoScopeInitErrorCodes.PICO_USER_CALLBACK )
            {
                currentStatus = StartConnection(null);
                Console.WriteLine(currentStatus.ToString());       
            }
            Console.WriteLine("Finishing Searching for Pico Scopes, founding Pico Scopes are the following");
            //Printing out all the scopes found
            foreach(var pico in FoundScopes)
            {
                Console.Write("=====Pico Scope====");
                string picoInfo = "PicoScope:" + pico.variantInformation + "       " + pico.serial;
                Console.WriteLine(picoInfo);
                picoscopeSNAvailable.Add(picoInfo);
                Console.WriteLine();
            }

            //Closing all open handlers from API access
            CloseConnections();
            return picoscopeSNAvailable;
        }

        public void CloseConnections()
        {
            foreach(var pico in FoundScopes)
            {
                Console.Write("=====Closing Scopes====");
                // CloseUnit is called on every found handle, and again on ConnectedScope, which is
                // normally one of them as well.
                Imports.CloseUnit(pico.handle);
            }

            // ConnectedScope keeps its handle value after closing, so later driver calls with it
            // go to a closed unit.
            Imports.CloseUnit(ConnectedScope.handle);
            // Clearing the list lets the next search start from an empty set.
            FoundScopes.Clear();
        }

        public void CloseConnectedPico()
        {
            Imports.CloseUnit(ConnectedScope.handle);
        }

        /// <summary>
        /// The channel enum value is used directly as the index into channelSettings, so only
        /// channels A to C are valid here; channel D would index past the end.
        /// </summary>
        public void SetIndividualChannel(Imports.Range range, Imports.Channel channelnum)
        {
            // The range is stored before the driver call and put back if SetChannel fails; the
            // scaling in StartCapture reads this stored value.
            var previousRange = ConnectedScope.channelSettings[(int)channelnum].range;
            ConnectedScope.channelSettings[(int)channelnum].range = range;
            uint status = 0;
            
            status = PicoScope4000Library.Imports.SetChannel(
                                                        ConnectedScope.handle,
                                                        ConnectedScope.channelSettings[(int)channelnum].name,                 // channel ( Channels A-D)
                                                        (short)(ConnectedScope.channelSettings[(int)channelnum].enabled ? 1 : 0),        // enabled
                                                        (Imports.Coupling)ConnectedScope.channelSettings[(int)channelnum].coupling,               // type of coupling
                                                        (Imports.Range)ConnectedScope.channelSettings[(int)channelnum].range,              // voltage range
                                                        ConnectedScope.channelSettings[(int)channelnum].analogOffset);        // analog offset
            // Failures are only logged; the caller is not told that the channel was left
            // unchanged.
            if (status != PicoScope4000Library.Imports.OK)
            {
                switch (status)
                {
                    case 0x00000023: // PICO_USER_CALLBACK                         // An extra value is used to indicate a successful return
                        Console.WriteLine("Channel {0} Error:  PICO_USER_CALLBACK",channelnum);
                        break;
                    case 0x0000000C: // PICO_INVALID_HANDLE
                        Console.WriteLine("Channel {0} Error:  PICO_INVALID_HANDLE", channelnum);
                        break;
                    case 0x00000010: // PICO_INVALID_CHANNEL
                        Console.WriteLine("Channel {0} Error:  PICO_INVALID_CHANNEL", channelnum);
                        break;
                    case 0x0000000F: // PICO_INVALID_VOLTAGE_RANGE
                        Console.WriteLine("Channel {0} Error:  PICO_INVALID_VOLTAGE_RANGE", channelnum);
                        break;
                    case 0x00000043: // PICO_DRIVER_FUNCTION                       // The driver was called in the wrong sequence, e.g. attempting to stop the scope before it has started running, or retrieving trigger, channel or calculated timebase settings without triggering, or calling GetValues before the run has finished
                        Console.WriteLine("Channel {0} Error:  PICO_DRIVER_FUNCTION", channelnum);
                        break;
                    case 0x00000045: // PICO_INVALID_COUPLING
                        Console.WriteLine("Channel {0} Error:  PICO_INVALID_COUPLING", channelnum);
                        break;
                    case 0x00000050: // PICO_INVALID_ANALOGUE_OFFSET
                        Console.WriteLine("Channel {0} Error:  PICO_INVALID_ANALOGUE_OFFSET", channelnum);
                        break;
                    case 0x00000157: // PICO_WARNING_PROBE_CHANNEL_OUT_OF_SYNC     // A connected probe has changed scale in a way that means the scope is no longer synchronized across all channels. Please run SetChannel again for the other three channels
                        Console.WriteLine("Channel {0} Error:  PICO_WARNING_PROBE_CHANNEL_OUT_OF_SYNC", channelnum);
                        break;
                    // These two codes, and any code not listed, are dropped with nothing logged.
                    case 0x0000000D:
                    case 0x0000000E:
                    default:
                        break;
                }
                if (status != 0x00000023)
                {
                    ConnectedScope.channelSettings[(int)channelnum].range = previousRange;
                }
            }

        }

        //Proceed to set Channel A trough C its settings
        public void SetConnectedPicoChannels(PicoScope4000Library.Imports.Range ch2_4Range )
        {
            // Must run after a successful StartConnection, because every SetChannel call uses
            // ConnectedScope.handle.
            Console.WriteLine("setting Connected Pico Scope Channels");

            //This function deals with setting online and the Ranges
            ConnectedScope.SettingChannels(ch2_4Range);

            uint status = 0;
            // The loop starts at the ChannelA enum value but ends at MAX_CHANNELS, so it assumes
            // ChannelA is 0.
            for (int ch = (int)PicoScope4000Library.Imports.Channel.ChannelA; ch < PicoScope.MAX_CHANNELS; ch++)
            {
                //This performs a Set Channel during a Pico State.
                //This is highly Unstable and may need adjustments
                //Sets the Channel Based off the following conditions
                //Channel Name, Whether its on/off, Coupling Type , Range of Voltage and the Analog Offset
                //**This command has a lot of checking status to ensure its always correct
                status = PicoScope4000Library.Imports.SetChannel(
                                                            ConnectedScope.handle, 
                                                            ConnectedScope.channelSettings[ch].name,                 // channel
                                                            (short)(ConnectedScope.channelSettings[ch].enabled ? 1 : 0),        // enabled
                                                            (PicoScope4000Library.Imports.Coupling)ConnectedScope.channelSettings[ch].coupling,               // type of coupling
                                                            (PicoScope4000Library.Imports.Range)ConnectedScope.channelSettings[ch].range,              // voltage range
                                                            ConnectedScope.channelSettings[ch].analogOffset);        // analog offset  
                // A failing status is stored in ConnectedScope.currentStatus, so ConnectToScope
                // reports failure after a channel failed; the user-callback code counts as success.
                if (status != PicoScope4000Library.Imports.OK)
                {
                    switch (status)
                    {
                        case 0x00000023: // PICO_USER_CALLBACK                         // An extra value is used to indicate a successful return
                            Console.WriteLine("Channel {0} Error:  PICO_USER_CALLBACK", ch);
                            break;
                        case 0x0000000C: // PICO_INVALID_HANDLE
                            Console.WriteLine("Channel {0} Error:  PICO_INVALID_HANDLE", ch);
                            break;
                        case 0x00000010: // PICO_INVALID_CHANNEL
                            Console.WriteLine("Channel {0} Error:  PICO_INVALID_CHANNEL", ch);
                            break;
                        case 0x0000000F: // PICO_INVALID_VOLTAGE_RANGE
                            Console.WriteLine("Channel {0} Error:  PICO_INVALID_VOLTAGE_RANGE", ch);
                            break;
                        case 0x00000043: // PICO_DRIVER_FUNCTION                       // The driver was called in the wrong sequence, e.g. attempting to stop the scope before it has started running, or retrieving trigger, channel or calculated timebase settings without triggering, or calling GetValues before the run has finished
                            Console.WriteLine("Channel {0} Error:  PICO_DRIVER_FUNCTION", ch);
                            break;
                        case 0x00000045: // PICO_INVALID_COUPLING
                            Console.WriteLine("Channel {0} Error:  PICO_INVALID_COUPLING", ch);
                            break;
                        case 0x00000050: // PICO_INVALID_ANALOGUE_OFFSET
                            Console.WriteLine("Channel {0} Error:  PICO_INVALID_ANALOGUE_OFFSET", ch);
                            break;
                        case 0x00000157: // PICO_WARNING_PROBE_CHANNEL_OUT_OF_SYNC     // A connected probe has changed scale in a way that means the scope is no longer synchronized across all channels. Please run SetChannel again for the other three channels
                            Console.WriteLine("Channel {0} Error:  PICO_WARNING_PROBE_CHANNEL_OUT_OF_SYNC", ch);
                            break;
                        case 0x0000000D:
                        case 0x0000000E:
                        default:
                            break;
                    }
                    // The first failing channel ends the loop, and the channels after it are not
                    // sent to the driver.
                    if (status != 0x00000023)
                    {
                        ConnectedScope.currentStatus = status;
                        return;
                    }
                }                
            }
        }

        //Get the timebase Ratio from the PicoScope, it is what sets its resolution and maximum capture length
        //The more data points, the longer it takes to capture but the higher the resolution
        //**There is a minimum values and a maximum based off the overall points and scale all set offset if by 8, go check the docs for the picoscope
        public void SetConnectedPicoTimeBase()
        {
            // Skipped unless the connection reached a usable state.
            if (ConnectedScope.currentStatus == Imports.OK || ConnectedScope.currentStatus == Imports.POWER_SUPPLY_CONNECTED)
            {
                //Find the most appropriate timebase index
                uint timebaseIndex = 8;
                int returnedMaxSamples = 0;
                try
                {
                    // A field read does not throw, so the catch never runs and the search always
                    // starts at the configured index.
                    timebaseIndex = ConnectedScope.timebase;
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                // Increases the index until the driver accepts BUFFER_SIZE samples at it; any
                // error other than an invalid timebase ends the search and is kept as the status.
                uint status;
                while ((status = PicoScope4000Library.Imports.GetTimebase(
                    ConnectedScope.handle, 
                    timebaseIndex,
                    ConnectedScope.BUFFER_SIZE,
                    ref ConnectedScope.CalculatedTimeInterval,
                    ref returnedMaxSamples,
                    0)) != 0)//Note : On The driver imported "out returnedMaxSamples"  and "CalculatedTimeInterval" have been changed to ref from out, else error
                {
                    if (status != 0x0000000E) // PICO_INVALID_TIMEBASE
                    {
                        ConnectedScope.currentStatus = status;
                        return;
                    }
                    // A higher index means a longer sample interval, so the first accepted index
                    // is the fastest rate that works.
                    timebaseIndex++;
                }
                // RunBlock uses this accepted index, not the configured starting value.
                ConnectedScope.calculatedTimebase = timebaseIndex;
                // The message prints the configured starting index; the index actually used is
                // calculatedTimebase.
                Console.WriteLine("USB scope timebase index chosen is: " + ConnectedScope.timebase.ToString() + " which corresponds to a " + ConnectedScope.CalculatedTimeInterval.ToString() + " ns sample interval.");
            }
        }

        //Sets the Triggers from the PicoScope
        //**This occurs before the buffers are set!
        //*There are multiple functions to set the trigger, this function corresponds to a manual set
        public void SetConnectedPicoTriggers()
        {
            // Must run after the channels are set; channel A is the trigger source.
            if (ConnectedScope.currentStatus == Imports.OK || ConnectedScope.currentStatus == Imports.POWER_SUPPLY_CONNECTED)
            {
                // Setup trigger on Channel A 

                short threshold = 0; // -32512 <= threshold <= 32512
                // The trigger result overwrites currentStatus, so a trigger failure makes
                // ConnectToScope return false.
                if ((ConnectedScope.currentStatus = PicoScope4000Library.Imports.SetSimpleTrigger(
                     ConnectedScope.handle,                                       // device identifier
                     1,                                    // enable or disable =1/0
                     Imports.Channel.ChannelA,             // source
                     threshold,                            // threshold in 16-bit ADC counts
                     Imports.ThresholdDirection.Rising,    // direction
                     0,                                    // delay
                     10000)                                    // auto Trigger after 10000 ms
                     ) != PicoScope4000Library.Imports.OK)
                {
                    Console.WriteLine("Cannot set trigger, Error code :" + ConnectedScope.currentStatus.ToString());
                }
                else
                {
                    Console.WriteLine("USB scope manual trigger set");
                }
            }
        }

        //The Main Function that Links all other Scope Functions, This Function does all the API calls to get a
        //PicoScope to be online and reporting information
        //returns true if scope is found and able to be connected to
        public bool ConnectToScope(string serialNumber)
        {
            //Start with Pinging the Scopes.
            //This function helps turn the USB device to start providing power

            System.Text.StringBuilder serialBuilder = new System.Text.StringBuilder(serialNumber);
            // A failed open leaves the previous ConnectedScope in place, so the steps below are
            // skipped and false is returned.
            PicoScopeInitErrorCodes openStatus = StartConnection(serialBuilder);
            if (openStatus != PicoScopeInitErrorCodes.PICO_OK && openStatus != PicoScopeInitErrorCodes.PICO_POWER_SUPPLY_CONNECTED)
            {
                return false;
            }

            //Setting Pico Channels
            SetConnectedPicoChannels(PicoScope4000Library.Imports.Range.Range_20MV);

            //Get Timebase Ratio
            SetConnectedPicoTimeBase();

            //Set Up Triggers
            SetConnectedPicoTriggers();

            // The result depends on the status saved by the last step that stores one, which is
            // normally the trigger call.
            if (ConnectedScope.currentStatus == Imports.OK || ConnectedScope.currentStatus == Imports.POWER_SUPPLY_CONNECTED)
            {
                return true;
            }
            return false;
        }

        //Returns the Ping of a device
        public PicoScopeInitErrorCodes PingConnectedPico()
        {
            // The ping result overwrites currentStatus, so a failed ping makes the capture setup
            // methods skip their work.
            ConnectedScope.currentStatus = PicoScope4000Library.Imports.PingUnit(ConnectedScope.handle);
            return GeneratedErrorCodes(ConnectedScope.currentStatus);
        }

        //This maps the driver status codes to the generated error codes
        public PicoScopeInitErrorCodes GeneratedErrorCodes(uint Status)
        {
            // Any code that is not mapped is reported as not found.
            PicoScopeInitErrorCodes returnError = PicoScopeInitErrorCodes.PICO_NOT_FOUND;

            switch (Status)
            {
                case 0x00000000: // PICO_OK
                    returnError = PicoScopeInitErrorCodes.PICO_OK;
                    break;
                case 0x0000000B: // PICO_OS_NOT_SUPPORTED                      // The PicoScope 4000 Series (A API) driver is not supported by the current version of the Windows operating system. Please check that you are running Service Pack 3 or later of Windows 7 or Windows 8.1
                    returnError = PicoScopeInitErrorCodes.PICO_OS_NOT_SUPPORTED;
                    break;
                case 0x00000005: // PICO_OPEN_OPERATION_IN_PROGRESS            // Returned by OpenUnitAsync, OpenUnitProgress
                    returnError = PicoScopeInitErrorCodes.PICO_OPEN_OPERATION_IN_PROGRESS;
                    break;
                case 0x0000000A: // PICO_EEPROM_CORRUPT                        // The unit's internal EEPROM is corrupted. Contact your PicoScope supplier for information about how to return the device for repair
                    returnError = PicoScopeInitErrorCodes.PICO_EEPROM_CORRUPT;
                    break;
                case 0x00000009: // PICO_KERNEL_DRIVER_TOO_OLD                 // The kernel driver version is too old: reboot the PC
                    returnError = PicoScopeInitErrorCodes.PICO_KERNEL_DRIVER_TOO_OLD;
                    break;
                case 0x00000004: // PICO_FW_FAIL                               // Unable to download firmware
                    returnError = PicoScopeInitErrorCodes.PICO_FW_FAIL;
                    break;
                case 0x00000001: // PICO_MAX_UNITS_OPENED                      // An attempt has been made to open more than PS4000A_MAX_UNITS
                    returnError = PicoScopeInitErrorCodes.PICO_MAX_UNITS_OPENED;
                    break;
                case 0x00000003: // PICO_NOT_FOUND                             // No scope can be found
                    returnError = PicoScopeInitErrorCodes.PICO_NOT_FOUND;
                    break;
                case 0x00000007: // PICO_NOT_RESPONDING                        //  The scope is not responding to commands from the PC
                    returnError = PicoScopeInitErrorCodes.PICO_NOT_RESPONDING;
                    break;
                case 0x0000011E: // PICO_USB3_0_DEVICE_NON_USB3_0_PORT         // The device is a USB 3.0 device, but is connected to a USB 2.0 port
                    returnError = PicoScopeInitErrorCodes.PICO_USB3_0_DEVICE_NON_USB3_0_PORT;
                    break;
                case 0x00000140: // PICO_RESOURCE_ERROR                        // Some other application may already be using the device
                    returnError = PicoScopeInitErrorCodes.PICO_RESOURCE_ERROR;
                    break;
                case 0x00000002: // PICO_MEMORY_FAIL                           // Unable to allocate memory
                    returnError = PicoScopeInitErrorCodes.PICO_MEMORY_FAIL;
                    break;
                case 0x00000130: // PICO_HARDWARE_VERSION_NOT_SUPPORTED        // The hardware version of the device is not supported in the current driver. Check the hardware version with the manufacturer to confirm that the device is performing correctly
                    returnError = PicoScopeInitErrorCodes.PICO_HARDWARE_VERSION_NOT_SUPPORTED;
                    break;
                case 0x00000145: // PICO_INTERNAL_ERROR                        // An unknown internal error has occurred in the driver
                    returnError = PicoScopeInitErrorCodes.PICO_INTERNAL_ERROR;
                    break;
                case 0x0000011A: // PICO_POWER_SUPPLY_NOT_CONNECTED            // 4-series USB 2.0 devices: the DC power supply is not connected
                    returnError = PicoScopeInitErrorCodes.PICO_POWER_SUPPLY_NOT_CONNECTED;
                    break;
                case 0x00000143: // PICO_TIMEOUT                               // The driver has timed out waiting for a response from the unit, which may have stopped responding or lost power
                    returnError = PicoScopeInitErrorCodes.PICO_TIMEOUT;
                    break;
                case 0x00000144: // PICO_DEVICE_NOT_FUNCTIONING                // One or more of the hardware sub-systems in this device is not functioning
                    returnError = PicoScopeInitErrorCodes.PICO_DEVICE_NOT_FUNCTIONING;
                    break;
                case 0x0000003F: // PICO_NOT_USED                                 // Initialisation was not attempted because of a previous error. Please use GetDriverError to check the error.
                    returnError = PicoScopeInitErrorCodes.PICO_NOT_USED;
                    break;
                case 0x0000004E: // PICO_FPGA_FAIL
                    returnError = PicoScopeInitErrorCodes.PICO_FPGA_FAIL;
                    break;
                case 0x0000000C: // PICO_INVALID_HANDLE                        // An invalid unit id has been passed
                    returnError = PicoScopeInitErrorCodes.PICO_INVALID_HANDLE;
                    break;
                case 0x00000043: // PICO_DRIVER_FUNCTION                       // A call has been made to CloseUnit() without OpenUnit() having been called, or perhaps a call to OpenUnit() has returned with an invalid unit id. Will also occur if OpenUnitProgress returns a progress percentage even after OpenUnit has returned an invalid handle. Calls can only be made to OpenUnitProgress() even after OpenUnit() has returned a valid handle if 100% progress has already been reported
                    returnError = PicoScopeInitErrorCodes.PICO_DRIVER_FUNCTION;
                    break;
                case 0x00000027: // PICO_BUSY                                     // Returned by OpenUnit or OpenUnitAsync if the device is already being opened (by the current or another process)
                    returnError = PicoScopeInitErrorCodes.PICO_BUSY;
                    break;
                case 0x0000011C: // PICO_POWER_SUPPLY_UNDERVOLTAGE
                    returnError = PicoScopeInitErrorCodes.PICO_POWER_SUPPLY_UNDERVOLTAGE;
                    break;
                case 0x00000119: // PICO_POWER_SUPPLY_CONNECTED
                    returnError = PicoScopeInitErrorCodes.PICO_POWER_SUPPLY_CONNECTED;
                    break;
                default:
                    returnError = PicoScopeInitErrorCodes.PICO_NOT_FOUND;
                    break;
            }
            return returnError;
        }

        //Obtains the Picoscope Information (Serial Number)
        private PicoScope GetPicoScopeInfo(PicoScope _Scope)
        {
            // Capacity 80 matches the length passed to GetUnitInfo below.
            System.Text.StringBuilder line = new System.Text.StringBuilder((int)80);

            short requiredSize = 0;
            // Info indexes 0 to PICO_FIRMWARE_VERSION_2 are requested, so every case in the switch
            // below can be reached.
            for (uint i = 0; i <= (uint)PicoInfo.PICO_FIRMWARE_VERSION_2; i++)
            {
                // The same builder is reused for every index; a failed query leaves its field unset.
                if (Imports.GetUnitInfo(_Scope.handle, line, (short)80, ref requiredSize, i) != Imports.OK)
                {
                    continue;
                }

                switch (i)
                {
                    case (uint)PicoInfo.PICO_DRIVER_VERSION:
                        _Scope.driverSoftwareVersion = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_USB_VERSION:
                        _Scope.usbSoftwareVersion = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_HARDWARE_VERSION:
                        _Scope.hardwareVersion = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_VARIANT_INFO:
                        _Scope.variantInformation = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_BATCH_AND_SERIAL:
                        _Scope.serial = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_CAL_DATE:
                        _Scope.dateOfCalibration = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_KERNEL_DRIVER_VERSION:
                        _Scope.kernalVersion = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_DIGITAL_HARDWARE_VERSION:
                        _Scope.digitalHardwareRev = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_ANALOGUE_HARDWARE_VERSION:
                        _Scope.analogueHardwareRev = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_FIRMWARE_VERSION_1:
                        _Scope.firmwareVersion1 = line.ToString();
                        break;
                    case (uint)PicoInfo.PICO_FIRMWARE_VERSION_2:
                        _Scope.firmwareVersion2 = line.ToString();
                        break;
                }
            }

            // Returns the same instance it was given, now with the info fields filled in.
            return _Scope;
        }
    }
}
