/*
 * Declares three enumerations with the default int underlying type, so their members number from
 * zero in declaration order.
 */
namespace TorleRen.Utils
{
    public enum ArchiveLevel
    {
        Level1,
        Level2,
        Level3
    }

    public enum DateCompareState
    {
        Equal,
        Earlier,
        Later
    }

    public enum ScheduleMode
    {
        Hourly,
        Daily,
        Weekly,
        FirstDayOfMonth,
        LastDayOfMonth,
        DayOfMonth,
        SpecificInterval
    }
}
