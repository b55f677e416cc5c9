/*
 * Connects the soft credit table to its search form and compact edit dialog, and registers the
 * soft credit id as a link. Opening a record loads the root table's row and shows the dialog. Only
 * when the dialog returns OK and contribution updates are allowed does it delete or update the
 * record. When PerformSqlUpdate is set, the change is also written to the database inside an audit
 * transaction, and that path requires the soft credit table to be the root. Otherwise only the
 * grid is changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_SoftCredit : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_SoftCredit (TrlCore_Context context, TrlCore_SqlTable_SoftCredit sqlsoftcredit) : base (context, sqlsoftcredit)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_SoftCredit sqlsoftcredit => (TrlCore_SqlTable_SoftCredit)sqltable;

    public override object GetSearch ()
    {
      TrlDesk_Search_SoftCredit frmsearch = new TrlDesk_Search_SoftCredit (context)
      {
        sqlsoftcredit = sqlsoftcredit
      };
      return frmsearch;
    }

    public override void OpenExisting (int intRow, int intId)
    {
      // intRow will be 0 when opened from a command

      TrlDesk_Compact_EditContributionSoftCredit frmcard;
      DialogResult dlgrsl;
      ExtCore_SqlTable sqlrootsqltable;
      ExtCore_SqlConn sqlconn = null;

      sqlrootsqltable = sqlsoftcredit.FindRootSqlTable ();
      sqlrootsqltable.GetDataThruView (intRow);

      frmcard = new TrlDesk_Compact_EditContributionSoftCredit (context, sqlrootsqltable.panelformOwner_Actual)
      {
        sqlcontribution = sqlsoftcredit.sqlcontribution,
        sqlsoftcredit = sqlsoftcredit
      };
      // The dialog result is taken before the try, so the finally block frees the card on every
      // path after the dialog closes, including each early return.
      dlgrsl = frmcard.LaunchAsModalDialog ();
      try
      {
        if (dlgrsl != DialogResult.OK)
          return;

        // Cancelling, or lacking contribution update rights, leaves the database, the grid and the
        // modified flags as they were.
        if (!context.global.AllowUpdate_Contribution)
          return;

        // delete

        if (frmcard.DeleteRequested)
        {
          if (sqlsoftcredit.PerformSqlUpdate)
          {
            // The database path expects the soft credit table to be the root itself; shown under
            // another root table, an exception is raised before any transaction begins.
            if (sqlrootsqltable != sqlsoftcredit)
              throw new ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SqlTableExtension\\TrlDesk_SqlTableExtension_SoftCredit.CS", "OpenExisting", 58);
            // sqlconn starts null and is passed by reference to the begin and commit calls, which
            // share it with the delete between them.
            sqlsoftcredit.BeginAuditTran (ref sqlconn, sqlsoftcredit.TableId, sqlsoftcredit.SoftCreditId.Data, "Delete soft credit");
            sqlsoftcredit.SqlDelete (sqlconn, sqlsoftcredit.SoftCreditId.Data);
            sqlsoftcredit.CommitAuditTran (ref sqlconn);
          }

          // The grid row is removed even when no SQL update is performed; the summary grid is then
          // resized and recalculated for the shorter list.
          sqlrootsqltable.DeleteCurrentDataRow ();

          sqlrootsqltable.GridControl.PrepareSummaryGrid_Size ();
          sqlrootsqltable.GridControl.PrepareSummaryGrid_Calculate ();

          // The count caption is refreshed only on the database path, where this table is known to
          // be the root grid.
          if (sqlsoftcredit.PerformSqlUpdate)
            sqlsoftcredit.GridControl.SetCaptionWithCount ("Soft Credit List");

          return;
        }

        // update

        if (sqlsoftcredit.PerformSqlUpdate)
        {
          if (sqlrootsqltable != sqlsoftcredit)
            throw new ExtCore_Exception (null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_SqlTableExtension\\TrlDesk_SqlTableExtension_SoftCredit.CS", "OpenExisting", 74);
          sqlsoftcredit.BeginAuditTran (ref sqlconn, sqlsoftcredit.TableId, sqlsoftcredit.SoftCreditId.Data, "Update soft credit");
          sqlsoftcredit.SqlUpdate (sqlconn, sqlsoftcredit.SoftCreditId.Data);
          sqlsoftcredit.CommitAuditTran (ref sqlconn);
        }
      }
      finally
      {
        frmcard.FreeResources ();
      }

      // Runs only after the update branch: cancel, denied rights, delete and any exception all
      // leave the method before reaching SetData and ResetModifiedFlags.
      sqlsoftcredit.SetData ();
      sqlsoftcredit.ResetModifiedFlags ();
    }

    public override void RegisterLinks ()
    {
      sqlsoftcredit.SoftCreditId.RegisterLink ();
    }
  }
}
