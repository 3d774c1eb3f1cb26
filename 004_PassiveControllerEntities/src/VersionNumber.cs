/*
 * Provides the application version string, both as a static field and through GetVersionNumber.
 */
namespace PassiveControllerEntities 
{
    public static class VersionNumber
    {
        public static readonly string AppVersionNumber = "1.7.3";
        public static string GetVersionNumber() { return AppVersionNumber; }
    }
}
