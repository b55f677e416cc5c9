/*
 * Overrides two hooks of TrlDesk_Panel_ProcessAllDatabases. ActionProcess_Detail receives one
 * database and renames its derived columns, reporting to the phase progress set.
 * PrepareControls_Title sets the window title.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RenameDerivedColumns : TrlDesk_Panel_ProcessAllDatabases
    {
    //-------
    //-------
    public TrlDesk_Compact_RenameDerivedColumns(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51946;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    protected override void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase)
      {
      sqldatabase.RenameDerivedColumns(ControlSet_Phase);
      }

    //-------
    //-------
    protected override void PrepareControls_Title()
      {
      Text = "Rename Derived Columns";
      }
    }
  }
