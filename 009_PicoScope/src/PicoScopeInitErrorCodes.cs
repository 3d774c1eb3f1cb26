/*
 * Device status codes with explicit values 0 to 24, PICO_OK being 0. Because every value is fixed,
 * reordering members keeps the numbers, and casting an int outside 0 to 24 yields an unnamed value
 * for which Enum.IsDefined returns false.
 */
namespace PicoScope
{
    public enum PicoScopeInitErrorCodes
    {
        PICO_OK = 0,
        PICO_OS_NOT_SUPPORTED = 1,
        PICO_OPEN_OPERATION_IN_PROGRESS = 2,
        PICO_EEPROM_CORRUPT = 3,
        PICO_KERNEL_DRIVER_TOO_OLD = 4,
        PICO_FW_FAIL = 5,
        PICO_MAX_UNITS_OPENED = 6,
        PICO_NOT_FOUND = 7,
        PICO_NOT_RESPONDING = 8,
        PICO_USB3_0_DEVICE_NON_USB3_0_PORT = 9,
        PICO_RESOURCE_ERROR = 10,
        PICO_MEMORY_FAIL = 11,
        PICO_HARDWARE_VERSION_NOT_SUPPORTED = 12,
        PICO_INTERNAL_ERROR = 13,
        PICO_POWER_SUPPLY_NOT_CONNECTED = 14,
        PICO_TIMEOUT = 15,
        PICO_DEVICE_NOT_FUNCTIONING = 16,
        PICO_NOT_USED = 17,
        PICO_FPGA_FAIL = 18,
        PICO_INVALID_HANDLE = 19,
        PICO_DRIVER_FUNCTION = 20,
        PICO_BUSY = 21,
        PICO_POWER_SUPPLY_UNDERVOLTAGE = 22,
        PICO_POWER_SUPPLY_CONNECTED = 23,
        PICO_USER_CALLBACK = 24
    }
}
