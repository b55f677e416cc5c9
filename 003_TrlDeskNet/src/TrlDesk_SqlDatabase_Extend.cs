/*
 * Extension methods that cache a database's log type table on the database object itself. The
 * table is loaded through a modal dialog only when the cache is empty, and a flag lets the caller
 * clear the cache to force a reload.
 */
using System;

using ExtCore;

using TrlCore;
using TrlDeskNet;

using ExtDeskNet;

namespace TrlDeskNet  // TrailBlazer/TrlDeskNet/TrlDesk_SqlDatabase_Extend.cs
{
public static class TrlDesk_SqlDatabase_Extend
  {
    /// <summary>
    /// Passing true discards the cached table so that the call below reloads it. Passing false
    /// behaves exactly like the one-argument overload.
    /// </summary>
    public static TrlCore_SqlTable_LogType LoadCached_GetLogTypes_WithDialog
    (
      this TrlCore_SqlDatabase sqldatabase,
                               bool   flgClear
    )
    {
      if ( flgClear )
        sqldatabase.sqllogtype = null; // GC will delete (hopefully)
        
      return sqldatabase.LoadCached_GetLogTypes_WithDialog();
    }
    
    public static TrlCore_SqlTable_LogType LoadCached_GetLogTypes_WithDialog
    (
      this TrlCore_SqlDatabase sqldatabase
    )
    {
      TrlCore_Context context = sqldatabase.context;

      // On a cache hit it returns the same table object, with no query and no dialog.
      if ( sqldatabase.sqllogtype != null )
      {
        return sqldatabase.sqllogtype;
      }
    
      // Stores the new table in the cache field before loading it, so later calls return this
      // instance without opening the dialog again.
      sqldatabase.sqllogtype = new TrlCore_SqlTable_LogType( context, sqldatabase );

      // Selects all columns and orders the rows by log type name.
      sqldatabase.sqllogtype.SelectAll();
      sqldatabase.sqllogtype.SetOrder( sqldatabase.sqllogtype.LogTypeName );

      ExtDesk_Compact_LoadTable loadtable = new ExtDesk_Compact_LoadTable( context, null );
      loadtable.Text        = "Load log types";
      loadtable.sqltable    = sqldatabase.sqllogtype;

      // The modal dialog loads the table assigned to sqltable, and its resources are freed once it
      // closes.
      loadtable.LaunchAsModalDialog();
      loadtable.FreeResources();

      return sqldatabase.sqllogtype;
    }

  }

}
