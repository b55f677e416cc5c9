namespace TrlCore
{
///public - Enum values must NEVER be changed.  They are user-visible through the API.
    public enum TrlCore_Enum_NotifyType { Login = 50216 };

}
