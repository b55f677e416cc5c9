/*
 * Connects the task table to its search form and edit card, and registers the task id and
 * description as links. Opening a task loads the row through the root table's view and shows the
 * card modally. On OK with a grid present, it either resizes the summary grid after a deletion or
 * copies the edited values back and refreshes the row. The summary totals are recalculated in both
 * cases, and the card is freed afterwards.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_Task : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_Task (TrlCore_Context context, TrlCore_SqlTable_Task sqltask) : base (context, sqltask)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_Task sqltask
    {
      get
      {
        return (TrlCore_SqlTable_Task) sqltable;
      }
    }

    public override object GetSearch ()
    {
      TrlDesk_Search_Task frmsearch = new TrlDesk_Search_Task (context)
      {
        sqltask = sqltask
      };
      return frmsearch;
    }

    public override void OpenExisting (int intRow, int intId)
    {
      // intRow will be 0 when opened from a command

      TrlDesk_Card_Task frmcard;
      ExtCore_SqlTable sqlrootsqltable;

      sqlrootsqltable = sqltask.FindRootSqlTable ();
      sqlrootsqltable.GetDataThruView (intRow);

      frmcard = new TrlDesk_Card_Task (context, sqlrootsqltable.panelformOwner_Actual)
      {
        RecordID = intId
      };
      // Caller details go to the card only when the task table is itself the root, matching the
      // sync system pattern.
      if (sqlrootsqltable == sqltask)
      {
        frmcard.CallerDataRow = sqlrootsqltable.drow;
        frmcard.sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlrootsqltable);
      }

      DialogResult dlgrsl = frmcard.LaunchAsModalDialog ();
      try
      {
        if (dlgrsl != DialogResult.OK)
          return;

        // Without a grid there is nothing to refresh, so an OK result changes nothing here.
        if (sqlrootsqltable.GridControl != null)
        {
          // After a deletion only the grid size is adjusted; the copy-back and row refresh are
          // skipped.
          if (frmcard.DeleteOccurredAlt)
            sqlrootsqltable.GridControl.PrepareSummaryGrid_Size ();
          else
          {
            sqltask.CopySelected (frmcard.sqltask, true, true);
            sqlrootsqltable.SetData ();

            // With word wrap on, the row's height is recomputed; intRow is 0 when opened from a
            // command, so row 0 is the one resized then.
            if (sqlrootsqltable.GridControl.WordWrapActive)
              sqlrootsqltable.GridControl.ResizeRow (intRow);
          }
          sqlrootsqltable.GridControl.PrepareSummaryGrid_Calculate ();
        }
      }
      finally
      {
        frmcard.FreeResources ();
      }
    }

    /// <summary>
    /// Both the id and the description are registered as links.
    /// </summary>
    public override void RegisterLinks ()
    {
      sqltask.TaskId.RegisterLink ();
      sqltask.Description.RegisterLink ();
    }
  }
}
