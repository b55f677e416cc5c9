/*
 * Runs a one-off address pass over included voters, warning the user to review its logic before
 * running. ActionProcess loads the voters' address pointer columns, confirms using that warning,
 * and prepares the address-link table joined to address details such as street parts, city, state
 * and zip. It then walks the voter view inside one audited transaction. For each included voter,
 * ActionProcess_Detail loads that voter's non-former links in a fixed order and makes no writes,
 * and a checkpoint follows every included voter.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
  public class TrlDesk_Compact_FixVoterAddressFlags_AdHoc : TrlDesk_Panel_Process {
    /// <summary>
    /// Address table joined to sqlvoteraddress, so each link row also carries its street, city,
    /// state and zip.
    /// </summary>
    public TrlCore_SqlTable_Address sqladdress;
    /// <summary>
    /// Voter table that is read but not created here, so it must be set before ActionProcess runs.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;
    public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

    public TrlDesk_Compact_FixVoterAddressFlags_AdHoc(TrlCore_Context context, Control controlOwner) : base(context, controlOwner) {
      this.WindowId = (int)TrlCore_Enum_CompactWin.FixVoterAddressFlags_AdHoc;        // Must be set
      this.WindowPreferenceVersion = 1;  // Must be set
    }

    // ************************************************************************
    // =========================================================== Action Process
    // ************************************************************************
    public override DialogResult ActionProcess(object sender, System.EventArgs evArgs) {
      int intRecord;
      int intRecordsProcessed = 0;
      int intRecordsUpdated = 0;
      ExtCore_SqlConn sqlconn = null;

      // Unlike the standard flag fix, VoterNumber is not requested here.
      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
      sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;
      // The prompt asks for a code review before proceeding; answering Cancel returns Abort.
      string warnMessage = "This function will correct address flags and pointers based upon logic in TrlCore/Compact/FixVoterAddressFlags/AdHoc.  ";
      warnMessage += "Please review and change code before proceeding.  ";
      warnMessage += sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?";
      DialogResult dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, warnMessage);
      if (dlgrslt == DialogResult.Cancel) return DialogResult.Abort;

      sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
      // The join is set up first because the SelectColumn calls below take sqladdress fields.
      sqladdress = sqlvoteraddress.Join_Address();
      sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
      sqlvoteraddress.SelectColumn(sqladdress.Street);
      sqlvoteraddress.SelectColumn(sqladdress.Street2);
      sqlvoteraddress.SelectColumn(sqladdress.StreetName);
      sqlvoteraddress.SelectColumn(sqladdress.StreetNumber);
      sqlvoteraddress.SelectColumn(sqladdress.City);
      sqlvoteraddress.SelectColumn(sqladdress.State);
      sqlvoteraddress.SelectColumn(sqladdress.ZipCode);
      sqlvoteraddress.CreateDataTable();

      ProgressOpen(sqlvoter.ViewRowCount);
      try {
        string strAuditName = "Fix " + context.global.VoterTitle + " Address Information";
        // The audit transaction is tagged with 0 rather than a voter ContactId.
        sqlvoter.BeginAuditTran(100, ref sqlconn, sqlvoter.TableId, 0, strAuditName);
        for (intRecord = 0; intRecord < sqlvoter.ViewRowCount; intRecord++) {
          if (ProgressForm.Cancel) break;
          sqlvoter.GetDataThruView(intRecord);

          intRecordsProcessed++;
          if (!sqlvoter.RowIncluded) continue;
          ProgressStep("Processing " + (intRecord).ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " rows, " + intRecordsUpdated.ToString() + " rows updated.");
          ActionProcess_Detail(sqlconn, ref intRecordsUpdated);
          // The checkpoint runs after each included voter, not only after updated ones.
          sqlvoter.CheckpointIfLimitReached(ref sqlconn);
        }
        sqlvoter.CommitAuditTran(ref sqlconn);
      }
      finally {
        ProgressClose();
      }
      // Unlike the standard fix, this result call passes the panel as owner.
      ExtCore_Util.DisplayResult(context, this, intRecordsProcessed.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + intRecordsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
      return DialogResult.OK;
    }

    /// <summary>
    /// For the voter currently in sqlvoter, loads only links whose Flag_Former is false; the rows
    /// stay in sqlvoteraddress, and nothing is written or counted.
    /// </summary>
    public void ActionProcess_Detail(ExtCore_SqlConn sqlconn, ref int intRowsUpdated) {
      sqlvoteraddress.SqlClear();
      sqlvoteraddress.AltWhere(sqlvoteraddress.Flag_Former, "=", false);
      // The order is given as a raw string of column codes instead of through SetOrder.
      sqlvoteraddress.strOrder = "CL044787,CL044790 DESC,CL044807 DESC,CL044791 DESC,CL044808 DESC";
      sqlvoteraddress.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
    }

    /// <summary>
    /// Shows an empty 160-wide column; there are no options.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
      PrepareData();
      SupportsResizing = true;

      layout.OpenColumn(160);
      // ***********************
      // ***   Column Close  ***
      // ***********************
      layout.CloseColumn();

    }

    public void PrepareData() {
    }
  }
}
