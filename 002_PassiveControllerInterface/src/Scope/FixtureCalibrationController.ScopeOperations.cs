/*
 * Holds one captured scope result: device type, names, file path, scope serial number and
 * connection outcome, copied on assignment.
 */
namespace PassiveControllerInterface.Scope
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public struct CapturedDevice
    {
        public PicoScope.DeviceOptions deviceType;

        public string name;

        public string filepath;

        public string nameOfFile;

        public string scopeSerialNumber;
        public PicoScope.ConnectedScopeViewErrorCode outcome;
    }
}
