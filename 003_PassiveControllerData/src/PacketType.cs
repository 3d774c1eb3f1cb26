/*
 * Tells a command from a response, with 0 for unknown.
 */
namespace PassiveControllerData
{
    public enum PacketType
    {
        UNKNOWN = 0,
        COMMAND = 1,
        RESPONSE = 2
    }
}
