using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Event attendance ids as the voter event search offers them; the same ids as
    /// TrlCore_Enum_AttendType.
    /// </summary>
    public enum TrlTableRef_Attend_Id
    {
        Yes = (int)TrlCore_Enum_AttendType.Yes,
        No = (int)TrlCore_Enum_AttendType.No,
        Idunno = (int)TrlCore_Enum_AttendType.DontKnow,
    }
}
