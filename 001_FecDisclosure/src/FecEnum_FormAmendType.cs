namespace FecDisclosure
{
    /// <summary>
    /// Form type codes of a form 3X filing: new, amended and termination report. The member name is
    /// the code written to the filing.
    /// </summary>
    public enum FecEnum_FormAmendType
    {
        F3XN,
        F3XA,
        F3XT,
    }
}
