/*
 * Sensing modes numbered 0 to 4; CurrentTransformerMode is another name for ABC (2).
 */
namespace PassiveControllerEntities
{
    public enum ConfigSensingMode
    {
        NULL = 0,
        AUTO = 1,
        ABC = 2,
        AC = 3,
        NUM = 4,
        CurrentTransformerMode = ABC,
    }
}
