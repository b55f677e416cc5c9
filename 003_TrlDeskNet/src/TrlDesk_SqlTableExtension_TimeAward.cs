/*
 * Connects the time award table to its search form and edit card, and registers the award id as a
 * link. OpenExisting shows the card with PublishDelete off and then acts on this table's own grid.
 * After a delete it removes the current row and refreshes the summary and caption. Otherwise it
 * copies the card's values back and refreshes the row, whatever the dialog returned.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_SqlTableExtension_TimeAward : ExtCore_SqlTableExtension
  {
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public TrlDesk_SqlTableExtension_TimeAward (TrlCore_Context context, TrlCore_SqlTable_TimeAward sqltimeaward) : base (context, sqltimeaward)
    {
      // constructor

      // *                          *
      // * Register Sql table links *
      // *                          *

      RegisterLinks ();
    }

    public TrlCore_SqlTable_TimeAward sqltimeaward => (TrlCore_SqlTable_TimeAward)sqltable;

    public override object GetSearch ()
    {
      TrlDesk_Search_TimeAward frmsearch = new TrlDesk_Search_TimeAward (context)
      {
        sqltimeaward = sqltimeaward
      };
      return frmsearch;
    }

    public override void OpenExisting (int intRow, int intId)
    {
      // intRow will be 0 when opened from a command

      TrlDesk_Card_TimeAward frmcard = new TrlDesk_Card_TimeAward (context, sqltimeaward.panelformOwner)
      {
        RecordID = intId,
        sqltimeawardcaller = sqltimeaward,
        PublishDelete = false
      };

      // No root table is looked up here, so both branches below work on sqltimeaward and its
      // GridControl directly.
      frmcard.LaunchAsModalDialog ();
      try
      {
        // A delete removes the grid row, shrinks and recalculates the summary grid, and updates
        // the count caption.
        if (frmcard.DeleteOccurred)
        {
          sqltimeaward.DeleteCurrentDataRow ();

          sqltimeaward.GridControl.PrepareSummaryGrid_Size ();
          sqltimeaward.GridControl.PrepareSummaryGrid_Calculate ();

          sqltimeaward.GridControl.SetCaptionWithCount ("Time Award Records");
        }
        else
        {
          sqltimeaward.CopySelected (frmcard.sqltimeaward, true, true);
          // The related voter and time type records get the award's ids and the texts from the
          // card's name and time type controls before SetData, so the row carries the new names as
          // well as the new ids.
          sqltimeaward.sqlvoter.ContactId.Data = sqltimeaward.VoterId.Data;
          sqltimeaward.sqlvoter.LastFirstMiddleName.Text = frmcard.ctlName.Text;
          sqltimeaward.sqltimetype.TimeTypeId.Data = sqltimeaward.TimeTypeId.Data;
          sqltimeaward.sqltimetype.Description.Text = frmcard.ctlTimeType.Text;
          sqltimeaward.SetData ();

          // Row height is recomputed only with word wrap on; the summary totals are recalculated
          // either way.
          if (sqltimeaward.GridControl.WordWrapActive)
            sqltimeaward.GridControl.ResizeRow (intRow);
          sqltimeaward.GridControl.PrepareSummaryGrid_Calculate ();
        }
      }
      finally
      {
        frmcard.FreeResources ();
      }
    }

    public override void RegisterLinks ()
    {
      // *                    *
      // * Register Sql links *
      // *                    *

      sqltimeaward.TimeAwardId.RegisterLink ();
    }
  }
}
