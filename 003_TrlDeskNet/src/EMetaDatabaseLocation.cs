namespace TrlDeskNet
{
    /// <summary>
    /// Ids of the fixed server locations offered by the meta-database search (ctlLocation); -1 and
    /// -2 are taken by the ignore and other entries, so these ids only need to differ from them.
    /// </summary>
    public enum EMetaDatabaseLocation
    {
        el_Mssql_alrolor_com = 83503,
        el_Mssql1_alrolor_com = 83504,
        el_Mssql6_alrolor_com = 83505,
    }
}
