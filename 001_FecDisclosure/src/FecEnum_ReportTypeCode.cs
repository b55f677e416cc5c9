namespace FecDisclosure
{
    /// <summary>
    /// Report type codes of a filing; the member name is the code. TER is the termination report.
    /// </summary>
    public enum FecEnum_ReportTypeCode
    {
        TER,
    }
}
