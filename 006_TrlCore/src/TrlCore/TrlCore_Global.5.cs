/*
 * Two lazy loaders on the shared global object, each guarded by a null check on its own field so
 * the work runs once per instance. LoadSqlBackupSchedule requires the primary database's license
 * flag, reads the ID and Description columns of the backup schedule table ordered by ID, then
 * caches and returns the table. LoadStreetChanges fills the StreetChanges list with pairs that map
 * street-type spellings to a short form. It returns nothing, so callers must call it before
 * reading StreetChanges.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Data.Common;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore
{
    #region Classes & Collections

    public partial class TrlCore_Global : ExtCore_Global
    {
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        #region LoadSqlBackupSchedule

        public TrlCore_SqlTable_SqlBackupSchedule LoadSqlBackupSchedule()
        {
            // A table that is already loaded is returned as is, so later changes in the database
            // are not seen by this instance.
            if (sqlbackupschedule != null)
                return sqlbackupschedule;

            // The license check runs only on the first load. If it fails, the field stays null, so
            // the next call checks again and throws again.
            if (base.sqldatabasePrimary.IsLicense == false)
                throw new ExtCore_Exception(null);

            sqlbackupschedule = new TrlCore_SqlTable_SqlBackupSchedule(context, base.sqldatabasePrimary);


            // Only these two columns are selected, so other columns of the loaded table hold no
            // values.
            sqlbackupschedule.SelectColumn(sqlbackupschedule.SqlBackupScheduleId);
            sqlbackupschedule.SelectColumn(sqlbackupschedule.Description);

            // Rows are ordered by ID, so callers get the same order every time the table is
            // loaded.
            sqlbackupschedule.SetOrder(sqlbackupschedule.SqlBackupScheduleId);
            sqlbackupschedule.SqlLoad();
            return sqlbackupschedule;
        }
        #endregion
        //////////////////////////////////////////////////////////////////////////////////////////////////////////
        #region LoadStreetChanges
        public void LoadStreetChanges()
        {
            //
            //  Address Util
            //
            if (StreetChanges != null)
                return;

            // The list is created before it is filled, so a second call returns at once even if
            // the list is later emptied.
            StreetChanges = new List<ExtCore_Tuple>();

            #region StreetChanges.Add

            // Each pair holds a spelling as it may appear in an address and the short form to use
            // instead. Spellings are listed one by one, so "Ave." and "Ave.," are separate entries
            // that both map to "Ave".
            StreetChanges.Add(new ExtCore_Tuple(context, "Ave.", "Ave"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Ave.,", "Ave"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Ave/av", "Ave"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Av.", "Ave"));
            // The list keeps misspelled forms such as "Aveue" (two lines down), so a new variant
            // must be added as its own entry.
            StreetChanges.Add(new ExtCore_Tuple(context, "Av", "Ave"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Avenue", "Ave"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Aveue", "Ave"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Blvd.", "Blvd"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Blvd.,", "Blvd"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Boulevard", "Blvd"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Cir.", "Cir"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Circle", "Cir"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Court", "Ct"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Crescent", "Cres"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Cresent", "Cres"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Crecent", "Cres"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Crscnt", "Cres"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Crsent", "Cres"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Crsnt", "Cres"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Ct.", "Ct"));

            // Unlike the other entries, this maps a short form to a longer word, so "Cty" and
            // "Cty." both become "County".
            StreetChanges.Add(new ExtCore_Tuple(context, "Cty", "County"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Cty.", "County"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Dr.", "Dr"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Drive", "Dr"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Ext.", "Ext"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Extension", "Ext"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Highway", "Hwy"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Hwy.", "Hwy"));

            // "La" and "Lane" both map to "Ln".
            StreetChanges.Add(new ExtCore_Tuple(context, "La", "Ln"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Lane", "Ln"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Ln.", "Ln"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Parkway", "Pkwy"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Pl.", "Pl"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Place", "Pl"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Rd.", "Rd"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Road", "Rd"));

            // Singular and plural forms map to different results: "Spring" becomes "Spg", but
            // "Springs" becomes "Spgs".
            StreetChanges.Add(new ExtCore_Tuple(context, "Spng", "Spg"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Spring", "Spg"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Sprng", "Spg"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Spngs", "Spgs"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Sprngs", "Spgs"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Springs", "Spgs"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Square", "Sq"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Sq.", "Sq"));

            StreetChanges.Add(new ExtCore_Tuple(context, "St.", "St"));
            StreetChanges.Add(new ExtCore_Tuple(context, "St.,", "St"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Street", "St"));
            // Combined forms such as "St/rue" are matched as whole spellings and map to "St", like
            // "Ave/av" does for "Ave".
            StreetChanges.Add(new ExtCore_Tuple(context, "St/rue", "St"));

            StreetChanges.Add(new ExtCore_Tuple(context, "Ter.", "Ter"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Terr", "Ter"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Terr.", "Ter"));
            StreetChanges.Add(new ExtCore_Tuple(context, "Terrace", "Ter"));

            // This is the last entry. Any new mapping must go inside this region before the method
            // ends.
            StreetChanges.Add(new ExtCore_Tuple(context, "Trail", "Trl"));

            #endregion
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////////////////////////////////////

    }
    #endregion
}
