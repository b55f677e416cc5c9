/*
 * Backup schedule codes: Auto 1 and Never 3; no member has 2.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_SqlBackupSchedule
    {
        Auto = 1,
        Never = 3,
    };
}
