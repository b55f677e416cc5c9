namespace ExtCore
{
    /// <summary>
    /// Column ids that printing code looks for among the columns it is given.
    /// </summary>
    public enum ExtCore_DescId
    {
        WalkList_BarCode = 48880,   // contact id bar code column of the contact table
    }
}
