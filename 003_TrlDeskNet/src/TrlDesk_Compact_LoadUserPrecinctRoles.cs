using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>A panel for loading the precinct roles of a user.</summary>
  public class TrlDesk_Compact_LoadUserPrecinctRoles : TrlDesk_Panel_Load
  {
    public int UserId { get; set; }
    public TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole { get; set; }

    public TrlDesk_Compact_LoadUserPrecinctRoles (TrlCore_Context context, Control controlOwner ) : base ( context , controlOwner )
    {
      WindowId = 57833;
      WindowPreferenceVersion = 1;
      Text = "Load Precinct Roles";
    }

    #region LoadData
    /// <summary>Loads the precinct roles of the user.</summary>
    public override void LoadData ( ) 
    {
      // Only the roles of this user are loaded; UserId must be set before LoadData runs.
      sqluserprecinctrole.AltWhere(sqluserprecinctrole.UserId, "=", UserId);
      sqluserprecinctrole.SqlLoad(null);
    }
    #endregion
  }
}
