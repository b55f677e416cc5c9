  /*
   * Groups voters into household records by their legacy household identifier, as a confirmed,
   * modal desk process. ActionProcess reads voters with contributor type 1, limited to those
   * without a household except on the developer process-all path. They are ordered by legacy
   * household record, last name and birth date, so members of one legacy household arrive one
   * after another. Each row is buffered in a placeholder table, and when CompareVoters reports a
   * break the buffered set becomes one household: it is inserted, UpdateVoters stamps its voters
   * with the new id, and it is filled from the set and updated. PrepareVoter runs on all three
   * voter tables before the scan so they share one column layout, and all writes go through one
   * audit transaction.
   */
  using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

// Define.
using Layout = ExtDeskNet.ExtDesk_Layout;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_CreateHouseholds_FromLegacy
  : TrlDesk_Panel_Process
  {
    //
    // Class Members.
    //
    ExtDesk_CheckBox ctlAddress;
    /// <summary>
    /// When cleared, ActionProcess sets the household table's flgConsiderSameSex flag; the address
    /// box is always checked and disabled, so this is the only grouping option that changes a run.
    /// </summary>
    ExtDesk_CheckBox ctlLastName;
    //
    ExtDesk_CheckBox ctlProcessAll;
    //
    // Public:
    //
    public TrlDesk_Compact_CreateHouseholds_FromLegacy
    (
      TrlCore_Context context,
      Control         controlOwner
    )
    : base(context, controlOwner)
    {
      WindowId                 = 51598;
      WindowPreferenceVersion  = 1;
      //
      TreeNodeImage  = ExtDesk_Icon.home_green16;
      //
    }
    //
    public override DialogResult ActionProcess
    (
	    object sender,
	    EventArgs evArgs
    )
    {
      //
      // Structured Query Language Tables.
      //
      var sqlvoter = new TrlCore_SqlTable_Voter(context);
      // Holds the voter that opened the current group; it is refreshed only when a new group
      // starts, and CompareVoters tests each incoming voter against it.
      var sqlvoterPrevious = new TrlCore_SqlTable_Voter(context);
      //
      var sqlvoterPlaceHolder = new TrlCore_SqlTable_Voter(context);
      //
      var sqlhousehold = new TrlCore_SqlTable_Household(context);
      //
      // Audit Logging.
      ExtCore_SqlConn sqlconnAudit = null;
      //
      DialogResult dialogResult;
      string message;
      int count;
      // Households inserted so far, reported both on cancel and on completion.
      int countHousehold = 0;
      int index = 0;
      //
      message = "This routine creates householding from legacy household information.  Are you sure you want to use this one rather than the standard routine?";
      // Each confirmation returns Cancel before any table is prepared or connection opened, so
      // backing out writes nothing.
      dialogResult = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(message);
      if (dialogResult == DialogResult.Cancel)
      	return DialogResult.Cancel;
      //
      message = "This routine will create household records for all individuals in the database who are currently not assigned a household.  Do you wish to proceed?";
      dialogResult = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(message);
      if (dialogResult == DialogResult.Cancel)
      	return DialogResult.Cancel;
      //
      if (context.global.Developer)
      {
      	//
      	message = "The householding logic relies upon the Gender field being set.  Has gender been set?";
      	dialogResult = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(message);
      	if (dialogResult == DialogResult.Cancel)
      		return DialogResult.Cancel;
      	//
      }
      //
      if (context.global.Developer)
      {
      	//
      	if (ctlProcessAll.Checked == false)
      	{
      		//
      		count = sqlhousehold.GetCountNet20(null);
      		// Reached only on the developer path with process-all cleared; any existing household
      		// row stops the run before the voter query is built.
      		if (count != 0)
      		{
      			message = "It appears that household records have already been created. The Process All option can only be used when the household table is empty.";
      			ExtDesk_Util.DisplayError(this, message);
      			return DialogResult.Cancel;
      		}
      		//
      	}
      	//
      }
      //
      if (ctlLastName.Checked == false)
      	sqlhousehold.flgConsiderSameSex = true;
      //
      PrepareVoter(sqlvoter);
      // All three voter tables get the same join and selected columns, so rows copied between them
      // line up.
      PrepareVoter(sqlvoterPrevious);
      PrepareVoter(sqlvoterPlaceHolder);
      //
      sqlvoter.Where(sqlvoter.ContributorTypeId, "=", 1);
      //
      if (context.global.Developer)
      {
      	//
      	if (ctlProcessAll.Checked == false)
  	      sqlvoter.WhereAnd(sqlvoter.HouseholdId, " IS ", "NULL", false);
      	//
      }
      else
      	sqlvoter.WhereAnd(sqlvoter.HouseholdId, " IS ", "NULL", false);
      //
      sqlvoter.SetOrder(sqlvoter.Legacy_Household_HouseholdRecord, sqlvoter.LastName, sqlvoter.BirthDate);
      //
      sqlhousehold.SelectColumn(sqlhousehold.HouseholdId);
      sqlhousehold.SelectColumn(sqlhousehold.HouseholdName);
      sqlhousehold.SelectColumn(sqlhousehold.SalutationName);
      sqlhousehold.SelectColumn(sqlhousehold.EnvelopeName);
      //
      sqlhousehold.SelectColumn(sqlhousehold.PrimaryVoterId);
      sqlhousehold.SelectColumn(sqlhousehold.SecondaryVoterId);
      //
      sqlhousehold.CreateDataTable();
      //
      ExtCore_SqlConn sqlconn = sqlvoter.OpenConnection
      (
        SqlConnectionType.Dynamic, 
        SqlConnectionUsage.Bulk, 
        false
      );
      //
      try
      {
        // The number of matching voters sizes the progress window and appears in the final
        // message; the server process id comes back through SPID.
        count = sqlvoter.GetCountNet20(sqlconn, out  sqlvoter.SPID);
        //
        ExtDesk_Compact_Progress ui = new ExtDesk_Compact_Progress(context, null, count);
        ui.Launch();
        //
        sqlvoter.sqldatabase.ProgressControlSet = ui.ControlSet_Overall;
        //
        sqlvoter.OpenReader(sqlconn);
        //
        bool flgFirstRead = true;
        //
        try
        {
          //
          message = "Household " + context.global.VoterTitlePlural;
          // Every insert and update below is given sqlconnAudit, so it runs inside this audit
          // transaction, which is committed on normal completion and on cancel alike.
          sqlhousehold.BeginAuditTran(100, ref sqlconnAudit, 0, 0, message);
          //
          while (sqlvoter.ReadNext(sqlconn))
          {
            //
            if (ui.Cancel)
            {
              // Cancelling commits what was written rather than undoing it, so households created
              // so far stay, and voters still buffered in the placeholder get no household; the
              // finally blocks still close the reader, progress window and connection.
              sqlhousehold.CommitAuditTran(ref sqlconnAudit);
              ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- " + countHousehold.ToString() + " household records created before cancelling.");
              return DialogResult.Cancel;
            }
            //
            index++;
            ui.Step(index.ToString() + " of " +  count.ToString() + " " + context.global.VoterTitlePlural + " processed");
            //
            if (flgFirstRead == false)
              flgFirstRead = CompareVoters(sqlvoter, sqlvoterPrevious);
            //
            if (flgFirstRead == true)
            {
              // A break means the buffered voters, if any, form one household; on the very first
              // row the buffer is empty, so nothing is written. For example, legacy records 17,
              // 17, 18 buffer the first two, flush them as one household when 18 arrives, and
              // leave 18 for the flush after the loop.
              if (sqlvoterPlaceHolder.dtable.Rows.Count != 0)
              {
                //
              	sqlhousehold.SqlInitialize();
                // The placeholder name lets the row be inserted before its members are known;
                // UpdateVoters then reads HouseholdId.Data from the insert to stamp each buffered
                // voter.
                sqlhousehold.HouseholdName.Text = "-";
              	sqlhousehold.SqlInsert(sqlconnAudit);
                //
                UpdateVoters(sqlconnAudit, sqlhousehold, sqlvoterPlaceHolder);
          
                // The household is filled from the buffered set only after its voters carry the
                // id, then rewritten by that HouseholdId.
                sqlhousehold.SetHouseholdFromVoterSet(sqlvoterPlaceHolder);                  
                sqlhousehold.SqlUpdate(sqlconnAudit, sqlhousehold.HouseholdId.Data);
                countHousehold++;
                // Checkpointing may replace sqlconnAudit, which is why it is passed by ref.
                sqlhousehold.CheckpointIfLimitReached(ref sqlconnAudit);

                // The buffer is emptied here so the incoming voter, added just below, starts the
                // new set alone.
                sqlvoterPlaceHolder.SqlClear();
                //
              }
              // The comparison row changes only at a group start, with its home address sub-table
              // copied separately.
              sqlvoterPrevious.CopySelected(sqlvoter, true);
              sqlvoterPrevious.sqladdressHome.CopySelected(sqlvoter.sqladdressHome, true);
              flgFirstRead = false;
            }
            //
            sqlvoterPlaceHolder.CopySelected(sqlvoter, true);
            // Every voter, whether it starts a group or not, is buffered with its home address
            // fields, and CreateDataRow appends it as a row.
            sqlvoterPlaceHolder.sqladdressHome.CopySelected(sqlvoter.sqladdressHome, true);
            //
            sqlvoterPlaceHolder.CreateDataRow();
            //
          }
          //
          if (sqlvoterPlaceHolder.dtable.Rows.Count != 0)
          {
            //
          	sqlhousehold.SqlInitialize();
            // The last group never meets a break inside the loop, so it is written here the same
            // way without a checkpoint, since the commit follows; an empty query leaves the buffer
            // empty and creates nothing.
            sqlhousehold.HouseholdName.Text = "-";
          	sqlhousehold.SqlInsert(sqlconnAudit);
            //
            UpdateVoters(sqlconnAudit, sqlhousehold, sqlvoterPlaceHolder);
      
            sqlhousehold.SetHouseholdFromVoterSet(sqlvoterPlaceHolder);                  
            sqlhousehold.SqlUpdate(sqlconnAudit, sqlhousehold.HouseholdId.Data);
            countHousehold++;
            //
          }
          //
          sqlhousehold.CommitAuditTran(ref sqlconnAudit);
          //
        }
        finally
        {
          // Runs on normal exit, on cancel and on exceptions, detaching the progress control
          // before the outer finally closes the connection.
          sqlvoter.CloseReader(sqlconn);
          ui.Close();
    	  sqlvoter.sqldatabase.ProgressControlSet = null;
        }
        //        
      }
      finally
      {
        sqlconn.Close();
      }
      //
      ExtCore_Util.DisplayWarning(context, this, "Operation complete -- " + countHousehold.ToString() + " household records created for " + count.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".");
      //
      return DialogResult.OK;
      //
    }
    //
    public bool CompareVoters(TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter sqlvoterCompare)
    {
      //
      bool flgMismatch = false;
      //
      if (flgMismatch == false)
      {
      	// Only the incoming voter's flag is tested, so a voter at a multi-unit building always
      	// starts a new group, yet a following voter with the same legacy record compares against
      	// that voter and joins its group.
      	if (sqlvoter.sqladdressHome.MultiUnitBuildingAddress.Data == true)
      		flgMismatch = true;
      }
      //
      if (flgMismatch == false)
      {
      	// An exactly empty legacy record forces a break, so voters without one are never merged; a
      	// record of only spaces passes this test but then compares equal to another such record
      	// after trimming.
      	if (sqlvoter.Legacy_Household_HouseholdRecord.Text == "")
      		flgMismatch = true;
      }
      //
      if (flgMismatch == false)
      {
        // Trimming makes records that differ only by surrounding spaces count as the same
        // household.
        if (sqlvoter.Legacy_Household_HouseholdRecord.Text.Trim() != sqlvoterCompare.Legacy_Household_HouseholdRecord.Text.Trim())
          flgMismatch = true;
      }
      // True means start a new household group, which ActionProcess stores in flgFirstRead.
      return flgMismatch;
      //
    }
    //
    public static void Launch
    (
      object sender,
      EventArgs evArgs
    )
    {
      //
      TrlCore_Context context = (TrlCore_Context) sender.GetContext();
      //
      var panel = new TrlDesk_Compact_CreateHouseholds_FromLegacy(context, (ExtDesk_Form) sender);
      // Blocks until the dialog closes, after which the panel's resources are freed.
      panel.LaunchAsModalDialog();
      panel.FreeResources();
      //
    }
    //    
    protected override void PrepareControls
    (
      ExtDesk_Panel panel,
      ExtDesk_Layout layout
    )
    {
      //
      Text = "Create Household Records -- From Legacy Householding";
      //
      //
      layout.OpenColumn();
      //
      layout.OpenGroup("Create households where...");
      //
      ctlAddress = layout.CreateCheckBox(context.global.VoterTitlePlural + " have the same home address.", 300, true);
      // Address matching is shown but cannot be switched off.
      ctlAddress.Checked = true;
      ctlAddress.Enabled = false;
      //
      ctlLastName = layout.CreateCheckBox(context.global.VoterTitlePlural + " have the same last name.", 300, true);
      // Defaults to checked, so flgConsiderSameSex stays unset unless the user clears it.
      ctlLastName.Checked = true;
      //
      layout.CloseGroup();
      //
      if (context.global.Developer)
      {
      	//
      	layout.NewLine();
      	//
      	ctlProcessAll = layout.CreateCheckBox("[Internal] Process all, including those previously householded", 300, true);
      	//
      }
      //
      layout.CloseColumn();
      //
      if (ctlProcessAll != null)
      {
        // ctlProcessAll exists only for developers, hence the null check; after layout it is
        // forced on and locked.
        ctlProcessAll.Checked = true;
        ctlProcessAll.Enabled = false;
      }
      //
    }
    //
    public void PrepareVoter(TrlCore_SqlTable_Voter sqlvoter)
    {
      //
      sqlvoter.JoinOuter_HomeAddress();
      //
      sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
      //
      sqlvoter.SelectColumn(sqlvoter.FirstName);
      sqlvoter.SelectColumn(sqlvoter.MiddleName);
      sqlvoter.SelectColumn(sqlvoter.LastName);
      sqlvoter.SelectColumn(sqlvoter.NickName);
      sqlvoter.SelectColumn(sqlvoter.LastFirstMiddleName);
      sqlvoter.SelectColumn(sqlvoter.FirstLastName);
      sqlvoter.SelectColumn(sqlvoter.Sex);
      //
      sqlvoter.SelectColumn(sqlvoter.HouseholdId);
      // CompareVoters groups on this column and on MultiUnitBuildingAddress below, and reads no
      // other voter columns.
      sqlvoter.SelectColumn(sqlvoter.Legacy_Household_HouseholdRecord);
      //
      sqlvoter.SelectColumn(sqlvoter.BirthDate);
      //
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      //
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street3);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City); 
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.NationCode);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.MultiUnitBuildingAddress);
      //
      sqlvoter.CreateDataTable();
      //
    }
    //
    public void UpdateVoters(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Household sqlhousehold, TrlCore_SqlTable_Voter sqlvoter)
    {
      //
      for (int row = 0; row < sqlvoter.dtable.Rows.Count; row++)
      {
        //
        sqlvoter.GetData(row);
        //
        sqlvoter.HouseholdId.Data = sqlhousehold.HouseholdId.Data;
        //
        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
        //
      }
      //
    }
    //
    public override void VerifyParameters(){}
    //
  }
}
