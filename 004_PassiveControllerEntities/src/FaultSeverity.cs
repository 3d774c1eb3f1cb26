/*
 * Fault severities numbered 0 to 3 and fault groups. Fault picks its colours from the severity,
 * and FaultManager filters by the group.
 */
namespace PassiveControllerEntities
{
    public enum FaultSeverity
    {
        noFault,
        information,
        caution,
        critical
    }

    public enum FaultType
    {
        line,
        filter,
        load,
        none
    }
}
