/*
 * Defines the value types shared with the scanner API: encoding choice, scanner identity, beep and
 * LED commands, event subscriptions, trigger and attachment states, the boot beep setting and
 * status codes. The explicit numbers, gaps included, must stay as written. Reordering entries
 * changes only EncodingStyle and ScannerAttachement, whose values come from position.
 */
using System;

namespace PassiveControllerInterface
{
    /// <summary>
    /// EncodingStyle Enum
    /// Specifies the type of encoding the data needs to be send in to 
    /// the scanner
    /// </summary>
    public enum EncodingStyle
    {
        /// <summary>
        /// Values come from position, so ASCII is 0 and DEFAULT is 4; inserting a member shifts
        /// every value after it.
        /// </summary>
        ASCII,
        UTF8,
        UTF16,
        UTF32,
        DEFAULT
    }

    /// <summary>
    /// Holds the information for the attached scanner
    /// </summary>

    public struct Scanner
    {
        /// <summary>
        /// Scanner is a value type, so assigning one copies all ten field references. Every field
        /// starts null until it is filled.
        /// </summary>
        public string ID;
        public string SerialNumber;
        public string GUID;
        public string VID;
        public string PID;
        public string ModelNumber;
        public string DoM;
        public string Firmware;
        public string Configname;
        public string Type;
    }
    public enum BeeperLEDValues
    {
        /// <summary>
        /// Beep patterns run 0 to 26 and LED commands start at 42 with 44 unused, so a value can't
        /// be computed from its position in the list.
        /// </summary>
        ONE_HIGH_SHORT_BEEP = 0,
        TWO_HIGH_SHORT_BEEPS = 1,
        THREE_HIGH_SHORT_BEEPS = 2,
        FOUR_HIGH_SHORT_BEEPS = 3,
        FIVE_HIGH_SHORT_BEEPS = 4,
        ONE_LOW_SHORT_BEEP = 5,
        TWO_LOW_SHORT_BEEPS = 6,
        THREE_LOW_SHORT_BEEPS = 7,
        FOUR_LOW_SHORT_BEEPS = 8,
        FIVE_LOW_SHORT_BEEPS = 9,
        ONE_HIGH_LONG_BEEP = 10,
        TWO_HIGH_LONG_BEEPS = 11,
        THREE_HIGH_LONG_BEEPS = 12,
        FOUR_HIGH_LONG_BEEPS = 13,
        FIVE_HIGH_LONG_BEEPS = 14,
        ONE_LOW_LONG_BEEP = 15,
        TWO_LOW_LONG_BEEPS = 16,
        THREE_LOW_LONG_BEEPS = 17,
        FOUR_LOW_LONG_BEEPS = 18,
        FIVE_LOW_LONG_BEEPS = 19,
        FAST_WARBLE_BEEP = 20,
        SLOW_WARBLE_BEEP = 21,
        HIGH_LOW_BEEP = 22,
        LOW_HIGH_BEEP = 23,
        HIGH_LOW_HIGH_BEEP = 24,
        LOW_HIGH_LOW_BEEP = 25,
        HIGH_HIGH_LOW_LOW_BEEP = 26,
        GREEN_LED_OFF = 42,
        GREEN_LED_ON = 43,
        YELLOW_LED = 45,
        YELLOW_LED_OFF = 46,
        RED_LED_ON = 47,
        RED_LED_OFF = 48
    }
    public enum EventsToRegister
    {
        /// <summary>
        /// Each value is a single bit, so subscriptions combine with bitwise OR: SUBSCRIBE_BARCODE
        /// | SUBSCRIBE_PNP gives 1 + 16 = 17.
        /// </summary>
        SUBSCRIBE_BARCODE = 1,
        SUBSCRIBE_IMAGE = 2,
        SUBSCRIBE_VIDEO = 4,
        SUBSCRIBE_RMD = 8,
        SUBSCRIBE_PNP = 16,
        SUBSCRIBE_OTHER = 32
    }
    public enum HostTriggerSession 
    {
        START_HOST_TRIGGER = 0,
        STOP_HOST_TRIGGER = 1
    }
    public enum ScannerAttachement
    {
        /// <summary>
        /// Values come from position: attached 0, detached 1, not connected 2, API failed 3.
        /// </summary>
        SCANNER_ATTCHED,
        SCANNER_DETTACHED,
        SCANNER_NOT_CONNECTED,
        SCANNER_API_FAILED
    };

    /// <summary>
    /// Indicates the beep that should be played after the next power cycle.
    /// </summary>
    public enum BeepOnNextBootup
    {
        DISABLE_BEEP = 0,
        ENABLE_BEEP = 1
    }
    public enum ScannerStatusCodes
    {
        /// <summary>
        /// Codes are grouped by hundreds: 100s for argument and device errors, 200s for open and
        /// close state, 300s for XML, 400s for pointer and client, 500s for firmware update. Only
        /// SUCCESS and the two STATUS entries lack the ERROR prefix.
        /// </summary>
        SUCCESS = 0,
        STATUS_LOCKED = 10,
        ERROR_INVALID_APPHANDLE = 100,
        ERROR_COMMLIB_UNAVAILABLE = 101,
        ERROR_NULL_BUFFER_POINTER = 102,
        ERROR_INVALID_BUFFER_POINTER = 103,
        ERROR_INCORRECT_BUFFER_SIZE = 104,
        ERROR_DUPLICATE_TYPES = 105,
        ERROR_INCORRECT_NUMBER_OF_TYPES = 106,
        ERROR_INVALID_ARG = 107,
        ERROR_INVALID_SCANNERID = 108,
        ERROR_INCORRECT_NUMBER_OF_EVENTS = 109,
        ERROR_DUPLICATE_EVENTID = 110,
        ERROR_INVALID_EVENTID = 111,
        ERROR_DEVICE_UNAVAILABLE = 112,
        ERROR_INVALID_OPCODE = 113,
        ERROR_INVALID_TYPE = 114,
        ERROR_ASYNC_NOT_SUPPORTED = 115,
        ERROR_OPCODE_NOT_SUPPORTED = 116,
        ERROR_OPERATION_FAILED = 117,
        ERROR_REQUEST_FAILED = 118,
        ERROR_OPERATION_NOT_SUPPORTED = 119,
        ERROR_DEVICE_BUSY = 120,
        ERROR_ALREADY_OPENED = 200,
        ERROR_ALREADY_CLOSED = 201,
        ERROR_CLOSED = 202,
        ERROR_INVALID_INXML = 300,
        ERROR_XMLREADER_NOT_CREATED = 301,
        ERROR_XMLREADER_INPUT_NOT_SET = 302,
        ERROR_XMLREADER_PROPERTY_NOT_SET = 303,
        ERROR_XMLWRITER_NOT_CREATED = 304,
        ERROR_XMLWRITER_OUTPUT_NOT_SET = 305,
        ERROR_XMLWRITER_PROPERTY_NOT_SET = 306,
        ERROR_XML_ELEMENT_CANT_READ = 307,
        ERROR_XML_INVALID_ARG = 308,
        ERROR_XML_WRITE_FAIL = 309,
        ERROR_XML_INXML_EXCEED_LENGTH = 310,
        ERROR_XML_EXCEED_BUFFER_LENGTH = 311,
        ERROR_NULL_POINTER = 400,
        ERROR_DUPLICATE_CLIENT = 401,
        ERROR_FW_INVALID_DATFILE = 500,
        ERROR_FW_UPDATE_FAILED_IN_SCN = 501,
        ERROR_FW_READ_FAILED_DATFILE = 502,
        ERROR_FW_UPDATE_INPROGRESS = 503,
        ERROR_FW_UPDATE_ALREADY_ABORTED = 504,
        ERROR_FW_UPDATE_ABORTED = 505,
        ERROR_FW_SCN_DETTACHED = 506,
        STATUS_FW_SWCOMP_RESIDENT = 600
    }
}
