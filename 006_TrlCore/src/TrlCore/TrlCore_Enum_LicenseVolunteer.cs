namespace TrlCore {
    ///public - Enum values must NEVER be changed.  They are user-visible through the API.

    public enum TrlCore_Enum_LicenseVolunteer : int {
        /// <summary>
        /// This is a stored record id, so changing it would point the API at a different record.
        /// </summary>
        Incumbent = 26
    };
}
