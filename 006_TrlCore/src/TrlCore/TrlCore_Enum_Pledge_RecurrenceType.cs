/*
 * Pledge recurrence patterns numbered 0 to 6, with Daily as the default; SingleOccurrence at 83425
 * lies far outside that range.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Pledge_RecurrenceType
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        MontNth = 3,
        Yearly = 4,
        YearNth = 5,
        Quarterly = 6,
        SingleOccurrence = 83425,
    };
}
