/*
 * Load panel that fetches update-header rows for one record. LoadData filters sqlupdateheader by
 * TableName and RowKey and then loads it. The caller must set all three public fields before the
 * load runs.
 */
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_LoadUpdateHeaders:ExtDesk_Panel_Load
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtCore_SqlTable_UpdateHeader sqlupdateheader;
    public int RowKey;
    public string TableName;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_LoadUpdateHeaders(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 51928;
      WindowPreferenceVersion = 1;

      Text = "Load Update Headers";
    }

    /*********************************************************************************/
    // Operations

    public override void LoadData()
    {
      // AltWhere starts the filter on table name, and AltWhereAnd adds the row-key condition, so
      // only rows matching both are loaded.
      sqlupdateheader.AltWhere(sqlupdateheader.SqlTableName, "=", TableName);
      sqlupdateheader.AltWhereAnd(sqlupdateheader.RowKey, "=", RowKey);
      sqlupdateheader.SqlLoad(null);
    }

    /*********************************************************************************/
  }
}
