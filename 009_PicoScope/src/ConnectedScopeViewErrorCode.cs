/*
 * Two connection states; NULL aliases NotConnected (0) and SUCCESS aliases Connected (1).
 */
namespace PicoScope
{
    public enum ConnectedScopeViewErrorCode
    {
        NotConnected,
        Connected,
        NULL = NotConnected,
        SUCCESS = Connected
    }
}
