/*
 * Numbers six contactor control modes 0 to 5, and NUM, equal to 6, counts them.
 */
namespace PassiveControllerData
{
    public enum ControlModes
    {
        FORCE_OPEN = 0,
        FORCE_CLOSE = 1,
        AUTOMATIC_LOAD = 2,
        AUTOMATIC_POWER_FACTOR = 3,
        EXTERNAL = 4,
        NO_CONTACTOR = 5,
        NUM = 6
    }
}
