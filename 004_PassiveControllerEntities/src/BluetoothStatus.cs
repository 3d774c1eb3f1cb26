/*
 * Bluetooth module states numbered 0 to 6, plus alias names that reuse those numbers. For example,
 * ERROR shares 5 with FirmwareMisMatch and Connected shares 2 with Connection. Because a value can
 * have several names, Enum.ToString may return any one of them, so compare values rather than
 * text.
 */
namespace PassiveControllerEntities
{
    public enum BluetoothStatus
    {
        Idle               = 0,
        AwaitingConnection = 1,
        Connection         = 2, 
        NotResponding      = 3,
        RadioDisabled      = 4,
        FirmwareMisMatch   = 5,
        UnknownError       = 6,
        IDLE                = Idle,
        AWAITING_CONNECTION = AwaitingConnection,
        CONNECTION          = Connection,
        Connected           = Connection,
        RESPONSE_ERROR      = NotResponding,
        DISABLED            = RadioDisabled,
        ModuleDisabled      = RadioDisabled,
        FIRMWARE_MISMATCH   = FirmwareMisMatch,
        ERROR               = FirmwareMisMatch
    }
}
