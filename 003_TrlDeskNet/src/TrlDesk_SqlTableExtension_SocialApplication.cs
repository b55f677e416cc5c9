/*
 * Gives the social application table its desktop editing action. Opening a record finds the root
 * table that owns the grid, loads the chosen row through its view, and shows the record in a modal
 * card. The card gets the root table's current data row and a reference back to it, and is freed
 * once the dialog closes.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_SocialApplication : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_SocialApplication (TrlCore_Context context, TrlCore_SqlTable_SocialApplication sqlsocialapplication) : base (context, sqlsocialapplication)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_SocialApplication sqlsocialapplication => (TrlCore_SqlTable_SocialApplication)sqltable;

    public override void OpenExisting (int intRow, int intId)
    {
      // intRow will be 0 when opened from a command

      TrlDesk_Card_SocialApplication frmcard;
      ExtCore_SqlTable sqlrootsqltable;

      sqlrootsqltable = sqlsocialapplication.FindRootSqlTable ();
      // The row must be loaded before the card is built, because the card takes
      // sqlrootsqltable.drow as its caller row.
      sqlrootsqltable.GetDataThruView (intRow);

      frmcard = new TrlDesk_Card_SocialApplication (context, sqlrootsqltable.panelformOwner_Actual)
      {
        RecordID = intId,
        CallerDataRow = sqlrootsqltable.drow,
        sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlrootsqltable)
      };

      frmcard.LaunchAsModalDialog ();

      frmcard.FreeResources ();
    }
  }
}
