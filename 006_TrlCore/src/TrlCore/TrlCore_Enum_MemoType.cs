/*
 * Memo type codes: Standard 1 and CaliforniaScheduleG 2.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_MemoType
    {
        CaliforniaScheduleG = 2,
        Standard = 1,
    };
}
