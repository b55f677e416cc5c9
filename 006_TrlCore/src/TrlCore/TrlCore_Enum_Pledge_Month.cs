/*
 * Pledge months numbered 1 to 12, the same as DateTime.Month, so a month number casts straight to
 * its member.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Pledge_Month
    {
        January = 1,
        February = 2,
        March = 3,
        April = 4,
        May = 5,
        June = 6,
        July = 7,
        August = 8,
        September = 9,
        October = 10,
        November = 11,
        December = 12,
    };
}
