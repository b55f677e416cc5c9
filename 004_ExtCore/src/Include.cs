/*
 * Holds process-wide on/off switches as static, settable properties with defaults, shared by every
 * caller in the process. Changing one at runtime affects all later readers, and the class does no
 * locking around them.
 */
namespace ExtCore
{
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /// <summary>
    /// Enhancements to the framework functions that are not necessarily backward compatible.
    /// </summary>
    public static class Include
    {
        /// <summary>
        /// Each switch is an auto-property, so any code can set it before or during use.
        /// </summary>
        public static bool AvoidSqlInsertIfNotFoundProc { get; set; } = true;
        public static bool BackgroundServicesUpdate { get; set; } = true;
        public static bool DebugCanvassingUniqueConstraintError { get; set; } = true;
        public static bool FECPacLoanIssue { get; set; } = true;
        /// <summary>
        /// The one switch here that starts out false; the other twelve start true.
        /// </summary>
        public static bool fix_vchar_to_numeric_error { get; set; } = false;
        public static bool NewImportFeature { get; set; } = true;
        public static bool EnhancedImportAddressMerge { get; set; } = true;
        public static bool OrginalImportLineText { get; set;} = true;
        public static bool ImportMessageProject { get; set; } = true;
        public static bool ImportPerformance { get; set; } = true;
        public static bool SupportForLongDataType { get; set; } = true;
        public static bool BackupFunction { get; set; } = true;

    }
}
