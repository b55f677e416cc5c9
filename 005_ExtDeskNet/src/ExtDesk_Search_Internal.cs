/*
 * Search control with a Column page and a Bad Ref page for one table, both added in every case by
 * PrepareControls. The base class nests it as the developer-only Internal page through
 * CreateSearchGroupPage, which sets the master root before calling Prepare. The table is fixed at
 * construction, and the table's database is captured at the same time.
 */
namespace ExtDeskNet
{
    public class ExtDesk_Search_Internal : ExtDesk_Search
    {
        ExtCore.ExtCore_SqlDatabase sqldatabase;
        ExtCore.ExtCore_SqlTable sqltable;
        public ExtDesk_Search_Internal(ExtCore.ExtCore_Context context,ExtCore.ExtCore_SqlTable sqltable) : base(context)
        {
            this.sqltable = sqltable;
            // The table must not be null, because its database is read immediately.
            this.sqldatabase = sqltable.sqldatabase;
        }
        //=============================================================================================================================
        public override ExtDesk_Search CreateNewInstance()
        {
            ExtDesk_Search_Internal search = new ExtDesk_Search_Internal(context,sqltable);
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16770);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            // Both units use the constructor's table and are added in a fixed order, Column first.
            CreateSearchPage(null, "Column", new ExtDesk_SearchUnit_Column(context,sqltable));
            CreateSearchPage(null, "Bad Ref", new ExtDesk_SearchUnit_BadReference(context,sqltable));
        }
    }
}
