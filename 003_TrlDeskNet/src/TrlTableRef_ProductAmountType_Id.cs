namespace TrlDeskNet
{
    /// <summary>
    /// The financial choices of the voter event search: 1 selects voters who contributed to the
    /// event, 2 voters who pledged to it.
    /// </summary>
    public enum TrlTableRef_ProductAmountType_Id
    {
        Contributed = 1,
        Pledged = 2,
    }
}
