/*
 * Backup kinds numbered 1 to 3: Full, Differential and Log.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SqlBackupType
    {
        Full = 1,
        Differential = 2,
        Log = 3,
    };
}
