/*
 * Steps a flashing session moves through, tracked by the update loop.
 */
namespace Hex_Flash_Utility
{
    public enum COMMAND_STATE
    {
        AwaitingResponse,
        Handshake,
        Erase,
        PollEraseComplete,
        Program,
        Reset,
        Resend,
        Done
    }
}
