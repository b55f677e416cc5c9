namespace TrlCore
{
    /// <summary>
    /// Values are not in declaration order, so never renumber by position; DuplicateFound was added
    /// as 6 after Error.
    /// </summary>
    public enum TrlCore_Enum_MergedRecordStatus
    {
        Merged = 1,
        DuplicateFound = 6, // A similar record exists that was possibly entered by mistake

        DuplicateNotFound = 2, // Entirely new record
        MissingData = 3, // The new record has mandatory fields missing
        NotFound = 4,
        Error = 5,
    };
}
