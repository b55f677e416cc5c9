/*
 * Search control for any table passed in sqltable. PrepareControls adds a favorites page unless
 * the global application id is one of three listed values, a Column page and a Bad Reference page
 * for developers only, and a SQL page in every case. The SQL page is added directly, so
 * IncludeGenericSearchUnits and the SQL module setting do not affect it.
 */
namespace ExtDeskNet
{
    public class ExtDesk_Search_Generic : ExtDesk_Search
    {
        public ExtDesk_SearchUnit_BadReference SearchUnitBadReference;
        public ExtDesk_SearchUnit_Column SearchUnitColumn;
        public ExtDesk_SearchUnit_SQL SearchUnitSql;
        /// <summary>
        /// Table shared by every unit built here. It must be set before Prepare.
        /// </summary>
        public ExtCore.ExtCore_SqlTable sqltable;
        public ExtDesk_Search_Generic(ExtCore.ExtCore_Context context) : base(context)
        {
        }
        public override ExtDesk_Search CreateNewInstance()
        {
            // The copy takes the same table and master root before Prepare runs.
            ExtDesk_Search_Generic search = new ExtDesk_Search_Generic(context);
            search.sqltable = sqltable;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }

        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16769);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            // Favorites are left out for the three listed application ids. CreateFavoritesPage
            // also leaves them out when IncludeGenericSearchUnits is false.
            if(context.global.ApplID != 44309 && context.global.ApplID != 41934 && context.global.ApplID != 42416)
                CreateFavoritesPage(this.sqltable);
            if (context.global.Developer)
            {
                // For developers the Column page is the selected tab, followed by the Bad
                // Reference page.
                SearchUnitColumn = new ExtDesk_SearchUnit_Column(context, sqltable);
                SelectedTab = CreateSearchPage(null, "Column", SearchUnitColumn);
                SearchUnitBadReference = new ExtDesk_SearchUnit_BadReference(context, sqltable);
                CreateSearchPage(null, "Bad Reference", SearchUnitBadReference);
            }
            // This SQL unit is held in SearchUnitSql, not the base searchunitsql field, so
            // IsCustomSqlPresent returns false for this control.
            SearchUnitSql = new ExtDesk_SearchUnit_SQL(context, sqltable);
            CreateSearchPage(null, "SQL", SearchUnitSql);
        }
        //=============================================================================================================================
        public override System.Windows.Forms.Control SpecifyInitialFocus()
        {
            // Names no control for initial focus.
            return null;
        }
    }
}
