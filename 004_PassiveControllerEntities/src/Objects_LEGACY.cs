/*
 * Holds two process-wide boolean flags that any code can read or set through a static property.
 */
namespace PassiveControllerEntities 
{
    public static class SaveParametersFlag
    {
        public static bool flag { get; set; }
    }

    public static class UpdateInProgressFlag
    {
        public static bool flag { get; set; }
    }

}
