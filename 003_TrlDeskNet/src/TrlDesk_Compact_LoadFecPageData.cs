using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>A panel for loading the data rows of an FEC report.</summary>
  public class TrlDesk_Compact_LoadFecPageData : TrlDesk_Panel_Load
  {
    /// <summary>
    /// Only rows whose owner key equals this report id are loaded.
    /// </summary>
    public int ReportId { get; }

    public TrlCore_SqlTable SqlData { get; }

    public TrlDesk_Compact_LoadFecPageData (TrlCore_Context context, Control controlOwner, TrlCore_SqlTable sqlData, int intReportId ) : base ( context , controlOwner )
    {
      SqlData = sqlData;
      ReportId = intReportId;

      WindowId = 57809;
      WindowPreferenceVersion = 1;
      Text = "Load FEC Data";
    }

    #region LoadData
    /// <summary>Loads the rows belonging to the report, ordered by identity.</summary>
    public override void LoadData ( ) 
    {
      SqlData.AltWhere(SqlData.descintegerOwnerKey, "=", ReportId);
      // Ordering by identity keeps the rows in the order they were stored.
      SqlData.SetOrder(SqlData.descintegerIdentity);
      SqlData.SqlLoad(null);
    }
    #endregion
  }
}
