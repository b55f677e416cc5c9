namespace TrlDeskNet
{
    /// <summary>
    /// Import column ids that the import cards treat apart from the mappable columns of the
    /// ImportColumn table; LineNbr is the source line number, which no alias may map to.
    /// </summary>
    public enum ImportColumn
    {
        LineNbr = 83501,
    }
}
