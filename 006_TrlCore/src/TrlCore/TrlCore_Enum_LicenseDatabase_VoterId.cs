namespace TrlCore
{
///public - Enum values must NEVER be changed.  They are user-visible through the API.

    public enum TrlCore_Enum_LicenseDatabase_VoterId : int
    {
        /// <summary>
        /// These values are voter record ids, so each member must keep pointing at the same stored
        /// voter.
        /// </summary>
        Brian = 27,
        Chad = 51,
        Dan = 4011,
        Jane = 86249,
        Jim = 37,
        Joel = 40841,
        Kevin = 53161,
        Kristina = 101630,
        Mark = 461,
        Pat = 38,
        Sue = 25957,
        Tom = 2562,
    };
}
