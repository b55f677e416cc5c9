using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Event response ids as the voter event search offers them; the same ids as
    /// TrlCore_Enum_ResponseType.
    /// </summary>
    public enum TrlTableRef_Event_Id
    {
        None = (int)TrlCore_Enum_ResponseType.None,
        Yes = (int)TrlCore_Enum_ResponseType.Yes,
        No = (int)TrlCore_Enum_ResponseType.No,
        Maybe = (int)TrlCore_Enum_ResponseType.Maybe,
    }
}
