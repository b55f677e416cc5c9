/*
 * Runs a batch pass over the listed voter rows. After the user confirms the included count, it
 * makes sure the name and mailing-address columns are loaded. It then walks every row under a
 * progress dialog and writes one audit entry for each included US row. Finally it reports how many
 * rows were handled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_VoterNCOA : TrlDesk_Panel_Process
  {
  public TrlCore_SqlTable_Voter sqlvoter;

  public TrlDesk_Compact_VoterNCOA(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
    {
    WindowId = 51885;
    WindowPreferenceVersion = 1;
    }

  public override DialogResult ActionProcess(object sender,EventArgs evArgs)
    {
    int voters_processed = 0;
    int result;
    string description;
    // One audit connection variable is passed by reference to each Begin/Commit pair, so it is
    // reused across all rows of the loop.
    ExtCore_SqlConn sqlconnAudit = null;

    if (sqlvoter.ViewRowCount == 0)
      {
      ExtDesk_Util.DisplayEmptyListError(this);
      return DialogResult.Cancel;
      }

    DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this,sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
    // Declining here returns Abort, while cancelling the later data load returns Cancel.
    if (dialogresult == DialogResult.Cancel)
      return DialogResult.Abort;

    // Columns are requested between Open and Close so the loop can read names and mailing address
    // from each row.
    sqlvoter.EnsureDataPresentOpen();
    sqlvoter.EnsureSelected(sqlvoter.ContactId);
    sqlvoter.EnsureSelected(sqlvoter.LastName);
    sqlvoter.EnsureSelected(sqlvoter.FirstName);
    sqlvoter.EnsureSelected(sqlvoter.MiddleName);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
    sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.NationCode);
    sqlvoter.EnsureDataPresentClose();
    if (sqlvoter.EnsureDataPresentCancelled)
      return DialogResult.Cancel;

    ProgressOpen(sqlvoter.dtable.Rows.Count);
    try
      {
      for (int row=0;row < sqlvoter.dtable.Rows.Count;row++)
        {
        // Cancelling stops the loop, but rows already audited stay committed and are counted in
        // the final message.
        if (ProgressForm.Cancel)
          break;

        // A nonzero GetData result, an excluded row, or a nation code other than exactly "US"
        // skips the row uncounted. For example, 10 rows with 3 excluded and 2 foreign give 5
        // processed.
        result = sqlvoter.GetData(row);
        if (result != 0)
          continue;

        if (!sqlvoter.RowIncluded)
          continue;

        if (sqlvoter.sqladdressMailing.NationCode.Text != "US")
          continue;

        ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");

        description = "NCOA operation performed for " + sqlvoter.GetDescription();
        sqlvoter.BeginAuditTran(ref sqlconnAudit,0,0,description);
        sqlvoter.CommitAuditTran(ref sqlconnAudit);

        voters_processed++;
        }
      }
    finally
      {
      // This runs even if an audit call throws, so the progress dialog is closed either way.
      ProgressClose();
      }

    ExtCore_Util.DisplayResult(context,this,voters_processed.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed.");

    return DialogResult.OK;
    }

  protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
    {
    Text = "Perform National-Change-Of-Address (NCOA)";

    PrepareData();
    SupportsResizing = true;
    layout.OpenColumn();
    layout.CloseColumn();
    }

  public void PrepareData()
    {
    }

  }
}
