/*
 * Nation codes: UnitedStates 1, Canada 2, Ireland 106.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Nation
    {
        Canada = 2,
        Ireland = 106,
        UnitedStates = 1,
    };
}
