/*
 * Five sweep statuses, with Complete as the default zero value.
 */
namespace UIDataModel
{
    public enum eTODSweepStatus
    {
        Complete,
        Disable,
        CoolTime,
        OtherHero,
        Enable,
    }
}
