  /*
   * Groups voter records that have no household yet into new household records, driven by options
   * chosen on a modal panel. ActionProcess reads the voters in home address, last name and birth
   * date order and gathers consecutive rows into a pending group. CompareVoters decides when the
   * current row must start a new group. Each finished group is written either as one household per
   * voter (CreateSeparateHouseholds) or as one shared household (CreateSharedHousehold), each in
   * its own transaction. Three voter tables set up by PrepareVoter share one column layout, so
   * rows can be copied between the reader, a snapshot of the group's first row, and the pending
   * group.
   */
  using System;
  using System.Windows.Forms;
  using System.Data;
  using System.Collections.Generic;
  
  using ExtCore;
  using ExtDeskNet;
  using TrlCore;
  
  namespace TrlDeskNet
  {
    /// <summary>
    /// Process panel whose controls are built in PrepareControls and read back in ActionProcess and
    /// CompareVoters.
    /// </summary>
    public class TrlDesk_Compact_CreateHouseholds: TrlDesk_Panel_Process
    {
      private ExtDeskNet.ExtDesk_CheckBox ctlAddress;
      private ExtDeskNet.ExtDesk_CheckBox ctlLastName;
      private ExtDeskNet.ExtDesk_CheckBox ctlNickName;
      /// <summary>
      /// Created only for developer users, so it stays null otherwise; every read of it in
      /// ActionProcess sits inside a Developer check.
      /// </summary>
      private ExtDeskNet.ExtDesk_CheckBox ctlProcessAll;
      private ExtDeskNet.ExtDesk_CheckBox ctlUseFormal;
      private ExtDeskNet.ExtDesk_NumericUpDown ctlMaxHouseholdMemberCount;
      private ExtDeskNet.ExtDesk_RadioButton ctlAmpersand;
      private ExtDeskNet.ExtDesk_RadioButton ctlAND;
      private ExtDeskNet.ExtDesk_RadioButton ctlSameHomeAddress;
      private ExtDeskNet.ExtDesk_RadioButton ctlSameMailingAddress;
      /// <summary>
      /// Selects between the home-or-mailing radio buttons and the home-only checkbox. It must
      /// match the value in effect when PrepareControls ran, because only the controls for that
      /// mode are created and the other mode's fields stay null.
      /// </summary>
      public bool MEPTestingMailing = true;
  
      /// <summary>
      /// Sets the panel's window identity, preference version and tree icon before any controls are
      /// built.
      /// </summary>
      public TrlDesk_Compact_CreateHouseholds(TrlCore_Context context, Control controlOwner): 
        base(context, controlOwner)
      {
        WindowId = 51597;
        WindowPreferenceVersion = 1;
        
        TreeNodeImage = ExtDesk_Icon.home_green16;
      }
  
      /// <summary>
      /// Confirms intent, builds the voter filter, then streams voters on one connection while
      /// writing households on a second. A group is flushed whenever CompareVoters reports a break,
      /// and once more after the last row. Any cancel or failed write returns Cancel at once;
      /// households already committed stay in place.
      /// </summary>
      public override DialogResult ActionProcess(object sender, EventArgs evArgs)
      {
        TrlCore_SqlTable_Voter
          sqlvoter,
          sqlvoterCompare,
          sqlvoterHousehold;
        TrlCore_SqlTable_Household
          sqlhousehold;
        TrlCore_SqlTable_VoterAttribute
          sqlattrHousehold;
        TrlCore_SqlTable_VoterAttributeAssignment
          sqlvoterAttrassigned;
        ExtCore_SqlConn
          sqlconn = null;
        List<int>
          arrlstintAttributeId;
        SqlResult
          sqlrslt;
        DialogResult
          dlgrslt;
        string
          strQuestion,
          strOrIds,
          strWhere = "";
        sqlvoter = new TrlCore_SqlTable_Voter(context);
        sqlvoterCompare = new TrlCore_SqlTable_Voter(context);
        sqlvoterHousehold = new TrlCore_SqlTable_Voter(context);
        sqlhousehold = new TrlCore_SqlTable_Household(context);
        
        int
          intRowsCreated,
          intRecNumber = 0,
          intRecCount = 0,
          intMaxRecCount;
        
        intRowsCreated = 0;
        // Example: with the default of 6, a group of 7 matching voters is split into 7 single
        // households, while a group of 6 becomes one shared household.
        intMaxRecCount = (int)ctlMaxHouseholdMemberCount.Value;  // Maximum Number Per Household option; if > this number households will be broken up regardless of same last name or not.
        
        strQuestion = "This routine will create household records for all "
            + context.global.VoterTitlePlural.ToLower()
            + " in the database who are currently not assigned a household.  Do you wish to proceed?";
        dlgrslt = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(strQuestion);
  
        // If cancel has been clicked, exit
        if (dlgrslt == DialogResult.Cancel)
          return DialogResult.Cancel;
          
        // Verify Intent to Continue
        if (context.global.Developer)
        {
          // Only developers see this extra confirmation; other users go straight on after the
          // first prompt.
          strQuestion = "The householding logic relies upon the Gender field being set.  Has gender been set?";
          dlgrslt = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(strQuestion);
    
          // If cancel has been clicked, exit
          if (dlgrslt == DialogResult.Cancel)
            return DialogResult.Cancel;
        }        

        // Confirm Process All is Ok
        if (context.global.Developer)
        {
          if (ctlProcessAll.Checked)
          {
            int
              intCount;
            // Process All would re-household voters that already have one, so it is refused unless
            // the household table holds no rows.
            intCount = sqlhousehold.GetCountNet20();
            if (intCount != 0)
            {
              string
                strMsg;
              strMsg = "It appears that household records have already been created."
                + " The Process All option can only be used when the household table is empty.";
              ExtDesk_Util.DisplayError(this, strMsg);
              return DialogResult.Cancel;
            }
          }
        }

        // Setup reader criteria.
        if (!ctlLastName.Checked)
          sqlhousehold.flgConsiderSameSex = true;
        // These flags are set on the single household table object that every household created in
        // this run reuses, so they apply to all of them.
        if (ctlUseFormal.Checked)
          sqlhousehold.flgUseFormal = true;
        if (ctlAmpersand.Checked)
          sqlhousehold.flgAmpersand = true;
        if (ctlNickName.Checked)
          sqlhousehold.flgUseNickname = true;
        
        // Prepare Voter Table - Both the reader and the result table.
        PrepareVoter(sqlvoter);
        // The same column layout on all three tables lets CopySelected move values between the
        // reader, the compare snapshot and the pending group.
        PrepareVoter(sqlvoterCompare);
        PrepareVoter(sqlvoterHousehold);
        
        // Add Exlcusion Criteria
        TrlCore_SqlDatabase sqldatabasePrimary;
        sqldatabasePrimary = (TrlCore_SqlDatabase)context.global.sqldatabasePrimary;
        sqlattrHousehold = sqldatabasePrimary.LoadCached_GetAttributes(true);
        // When the list is empty no exclusion clause is built, strWhere stays empty, and the later
        // NOT clause is skipped by the same count check.
        arrlstintAttributeId = sqlattrHousehold.GetChildAttributeIDs(5);
        if (arrlstintAttributeId.Count != 0)
        {
          sqlvoterAttrassigned = new TrlCore_SqlTable_VoterAttributeAssignment(context);
          // The clause matches assignment rows for this voter's ContactId whose AttributeId is one
          // of the listed children. Wrapped in EXISTS and then negated, it drops any voter holding
          // one of those attributes.
          strOrIds = ExtCore_SqlTable.StringFromIn(context, sqlvoterAttrassigned.AttributeId, arrlstintAttributeId);
          strWhere = ExtCore_SqlTable.StringFromRelation(context,
            sqlvoterAttrassigned.ContactId, "=", sqlvoter.ContactId);
          strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strOrIds);
          strWhere = ExtCore_SqlTable.StringFromExists(context, "TB043304", strWhere);
        }
  
        // Non-developers are always limited to voters with no household. Developers skip that
        // limit only with Process All, which was already checked against an empty household table.
        if (context.global.Developer)
        {
          if (!ctlProcessAll.Checked)
              sqlvoter.Where(sqlvoter.HouseholdId, " IS ", "NULL");
        }
        else
          sqlvoter.Where(sqlvoter.HouseholdId, " IS ", "NULL");
          
        if (arrlstintAttributeId.Count != 0)
          sqlvoter.WhereAnd("(NOT (" + strWhere + "))");
          
        sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
        // CompareVoters compares each row only with the first row of the current group, so members
        // of a household must arrive next to each other. This order keeps equal home address ids
        // and last names adjacent.
        sqlvoter.SetOrder(sqlvoter.AddressMainHomeId, sqlvoter.LastName, sqlvoter.BirthDate);
        
        // Only these household columns are selected, so only they are carried through the insert
        // and update calls below.
        sqlhousehold.SelectColumn(sqlhousehold.HouseholdId);
        sqlhousehold.SelectColumn(sqlhousehold.HouseholdName);
        sqlhousehold.SelectColumn(sqlhousehold.SalutationName);
        sqlhousehold.SelectColumn(sqlhousehold.EnvelopeName);
        sqlhousehold.SelectColumn(sqlhousehold.PrimaryVoterId);
        sqlhousehold.SelectColumn(sqlhousehold.SecondaryVoterId);
        sqlhousehold.SelectColumn(sqlhousehold.AdjustedByUser);
        sqlhousehold.CreateDataTable();
        
        // If the connection cannot be opened, nothing has been written yet, so returning Cancel
        // leaves the database unchanged.
        sqlconn = OpenBulkConnection(sqlvoter.sqldatabase);
        if (sqlconn == null)
          return DialogResult.Cancel;
                    
        try
        {
          // Prepare Counter
          intRecCount = sqlvoter.GetCountNet20(sqlconn, out sqlvoter.SPID);
  
          ExtDesk_Compact_Progress
            dlgProgress;
          
          dlgProgress = new ExtDesk_Compact_Progress(context, null, intRecCount);
          dlgProgress.Launch();              
          
          // Hooking the progress control onto the database lets lower layers report progress; the
          // finally block below clears it again.
          sqlvoter.sqldatabase.ProgressControlSet = dlgProgress.ControlSet_Overall;
            
          // NOLOCK is a SQL Server table hint that reads without taking shared locks, so the long
          // read does not block other sessions.
          sqlvoter.strWith = "NOLOCK";
          sqlvoter.OpenReader(sqlconn);
  
          bool
            flgFirstRow;
  
          // Starting true makes the first row skip CompareVoters, since the snapshot is still
          // empty, and go straight to opening a group.
          flgFirstRow = true;
          // Prepare - Get Records and create - Compare
          try
          {
            // Open Sql Connection
            ExtCore_SqlConn
              sqlconnBulk;
  
            // Inserts and updates go through this second connection, which keeps the reader's
            // connection free while it stays open across the loop.
            sqlconnBulk = OpenBulkConnection(sqlvoter.sqldatabase,
              "Create Household Records");
            if (sqlconnBulk == null)
              return DialogResult.Cancel;
            // At this point since we opened another connection, we must close this connection before we return.
            try
            {
              while (sqlvoter.ReadNext(sqlconn))
              {
                // Each household is committed in its own transaction, so the reported count
                // matches what was saved before cancelling. The finally blocks still close both
                // connections and the progress window.
                if (dlgProgress.Cancel)
                {
                  ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- "
                      + intRowsCreated.ToString()
                      + " household records created before cancelling.");
                  return DialogResult.Cancel;
                }
                
                intRecNumber = intRecNumber + 1;
                dlgProgress.Step(intRecNumber.ToString()
                    + " of "
                    + intRecCount.ToString()
                    + " "
                    + context.global.VoterTitlePlural
                    + " processed");
  
                // A true result means the current row does not belong with the pending group. The
                // flag then triggers a flush and makes this row the start of the next group.
                if (!flgFirstRow)
                  flgFirstRow = CompareVoters(sqlvoter, sqlvoterCompare);
                
                if (flgFirstRow)
                {
                  // After compare column to column,
                  //  If the address is the same and the last name is the same
                  //    Add to the list of addresses and increment the same last names.
                  //
                  // If the address is not the same or the last names are not the same
                  //    If same addresses, last names more than max count
                  //      Create single record for the individual
                  //    Else
                  //      Create a joint record for whole set.
                  //    
                  //    Keep $sqlvoter as results except address and initialize new $sqlvoter.
                  if (sqlvoterHousehold.dtable.Rows.Count != 0)
                  {
                    // A group of one and an oversized group both take the per-voter path. Example:
                    // with a maximum of 6, groups of 1 or 9 give 1 or 9 households, while a group
                    // of 4 gives one shared household.
                    if (sqlvoterHousehold.dtable.Rows.Count == 1
                      || sqlvoterHousehold.dtable.Rows.Count > intMaxRecCount)
                    {
                      sqlrslt = CreateSeparateHouseholds(sqlconnBulk, sqlhousehold, 
                                                         sqlvoterHousehold, ref intRowsCreated);
                                                         
                      if (sqlrslt != SqlResult.OK) 
                        return DialogResult.Cancel;
                    }
                    else
                    {
                      sqlrslt = CreateSharedHousehold(sqlconnBulk, sqlhousehold, 
                                                      sqlvoterHousehold, ref intRowsCreated);
                                                      
                      if (sqlrslt != SqlResult.OK) 
                        return DialogResult.Cancel;
                    }
                    // Emptying the pending table makes room for the group that starts with the
                    // current row, which is appended just below.
                    sqlvoterHousehold.SqlClear();
                  }
                
                  // Copy the Sql Address from the Read to the Compare
                  sqlvoterCompare.CopySelected(sqlvoter, true);
                  // Copies the address that matches the selected mode into the snapshot, keeping
                  // it in step with the address CompareVoters checks.
                  if (MEPTestingMailing)
                  {
                    if (ctlSameHomeAddress.Checked)
                      sqlvoterCompare.sqladdressHome.CopySelected(sqlvoter.sqladdressHome, true);
                    else
                      sqlvoterCompare.sqladdressMailing.CopySelected(sqlvoter.sqladdressMailing, true);
                  }
                  else
                    sqlvoterCompare.sqladdressHome.CopySelected(sqlvoter.sqladdressHome, true);
                    
                  flgFirstRow = false;
                }
                
                // Copy Read to Household Table
                sqlvoterHousehold.CopySelected(sqlvoter, true);
                sqlvoterHousehold.sqladdressHome.CopySelected(sqlvoter.sqladdressHome, true);
                sqlvoterHousehold.CreateDataRow();
              } // WHILE sqlvoter.ReadNext(sqlconn)
              
              // Inside the loop a group is flushed only when a later row breaks it, so the final
              // group is still pending here and needs the same split-or-share rule.
              if (sqlvoterHousehold.dtable.Rows.Count != 0)
              {
                // After the last row on the datatable, Break the table into smaller
                //  tables and call Create routine to break it up into other tables.
                if (sqlvoterHousehold.dtable.Rows.Count == 1
                  || sqlvoterHousehold.dtable.Rows.Count > intMaxRecCount)
                {
                  sqlrslt = CreateSeparateHouseholds(sqlconnBulk, sqlhousehold, 
                                                     sqlvoterHousehold, ref intRowsCreated);
                  if (sqlrslt != SqlResult.OK) return DialogResult.Cancel;
                }
                else
                {
                  sqlrslt = CreateSharedHousehold(sqlconnBulk, sqlhousehold, 
                                                  sqlvoterHousehold, ref intRowsCreated);
                  if (sqlrslt != SqlResult.OK) return DialogResult.Cancel;
                }
              }
            }
            finally
            {
              // The inner finally closes the write connection first, and the outer blocks then
              // close the reader, the progress window and the read connection, even on early
              // returns.
              sqlconnBulk.Close();
            }
          }
          finally
          {
            sqlvoter.CloseReader(sqlconn);
            dlgProgress.Close();
            sqlvoter.sqldatabase.ProgressControlSet = null;
          }
        }
        finally
        {
          sqlconn.Close();
        }
          
        // The message gives households created, not voters touched; a shared household of 4 adds 1
        // to the count.
        ExtCore_Util.DisplayResult(context, this, "Operation complete -- "
            + intRowsCreated.ToString()
            + " household records created for "
            + intRecCount.ToString()
            + " "
            + context.global.VoterTitlePlural.ToLower()
            + ".");
        
        return DialogResult.OK;
      }
  
      /// <summary>
      /// Returns true when the current row must start a new group, and false when it may join the
      /// group whose first row is in sqlvoterCompare. Checks run in order and stop at the first
      /// hit: multi-unit building, address id 0, a different address id, an incomplete street, city
      /// or state, an empty last name, then a different last name if that option is on. Example:
      /// each voter at a multi-unit address returns true, so each ends up in a group of one and
      /// gets a separate household.
      /// </summary>
      public bool CompareVoters(TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter sqlvoterCompare)
      {
        bool
          flgCreateRecord;
  
        flgCreateRecord = false;  // Default is to NOT create record.
        
        if (!MEPTestingMailing)
        {
          // If the records should not be shared,
          if (!flgCreateRecord)
          {
            if (sqlvoter.sqladdressHome.MultiUnitBuildingAddress.Data)
              flgCreateRecord = true;
          }
          if (!flgCreateRecord)
          {
            if (sqlvoter.AddressMainHomeId.Data == 0)
              flgCreateRecord = true;
          }
          if (!flgCreateRecord)
          {
            if (sqlvoter.AddressMainHomeId.Data != sqlvoterCompare.AddressMainHomeId.Data)
              flgCreateRecord = true;
          }
          if (!flgCreateRecord)
          {
            // So the addresses were the same, but did not have a multi unit address and 
            // the address identifiers were the same.
            if (context.global.NationCode == "IE")
            {
              // For nation code "IE" the state is not required; elsewhere an empty state also
              // forces a new group.
              if (sqlvoter.sqladdressHome.Street.Text == ""
                || sqlvoter.sqladdressHome.City.Text == "")
                flgCreateRecord = true;
            }
            else
            {
              if (sqlvoter.sqladdressHome.Street.Text == ""
                || sqlvoter.sqladdressHome.City.Text == ""
                || sqlvoter.sqladdressHome.State.Text == "")
                flgCreateRecord = true;
            }
          }
          if (!flgCreateRecord)	// Check for empty last name
          {
            if (sqlvoter.LastName.Text == "") flgCreateRecord = true;
          }
          if (!flgCreateRecord)	// Check for different last name
          {
            if (ctlLastName.Checked)
            {
              // Runs only when the same-last-name option is checked; otherwise voters sharing an
              // address join one group whatever their last names.
              if (ExtCore_String.CompareTruncated(context, sqlvoter.LastName.Text,
                sqlvoterCompare.LastName.Text, true) != 0)
                flgCreateRecord = true;
            }
          }
        }
        else // if testing with home and mailing addresses
        {
          if (!flgCreateRecord)
          {
            // In this mode the radio choice picks which address's multi-unit flag, id and street
            // fields decide the grouping.
            if (ctlSameHomeAddress.Checked)
            {
              if (sqlvoter.sqladdressHome.MultiUnitBuildingAddress.Data)
                flgCreateRecord = true;
            }
            else
            {
              if (sqlvoter.sqladdressMailing.MultiUnitBuildingAddress.Data)
                flgCreateRecord = true;
            }
          }
          if (!flgCreateRecord)
          {
            if (ctlSameHomeAddress.Checked)
            {
              if (sqlvoter.AddressMainHomeId.Data == 0)
                flgCreateRecord = true;
            }
            else
            {
              if (sqlvoter.AddressMailingId.Data == 0)
                flgCreateRecord = true;
            }
          }
          if (!flgCreateRecord)
          {
            if (ctlSameHomeAddress.Checked)
            {
              if (sqlvoter.AddressMainHomeId.Data != sqlvoterCompare.AddressMainHomeId.Data)
                flgCreateRecord = true;
            }
            else
            {
              if (sqlvoter.AddressMailingId.Data != sqlvoterCompare.AddressMailingId.Data)
                flgCreateRecord = true;
            }
          }
          if (!flgCreateRecord)
          {
            // So the addresses were the same, but did not have a multi unit address and 
            // the address identifiers were the same.
            if (ctlSameHomeAddress.Checked)
            {
              if (context.global.NationCode == "IE")
              {
                if (sqlvoter.sqladdressHome.Street.Text == ""
                  || sqlvoter.sqladdressHome.City.Text == "")
                  flgCreateRecord = true;
              }
              else
              {
                if (sqlvoter.sqladdressHome.Street.Text == ""
                  || sqlvoter.sqladdressHome.City.Text == ""
                  || sqlvoter.sqladdressHome.State.Text == "")
                  flgCreateRecord = true;
              }
            }
            else
            {
              if (context.global.NationCode == "IE")
              {
                if (sqlvoter.sqladdressMailing.Street.Text == ""
                  || sqlvoter.sqladdressMailing.City.Text == "")
                  flgCreateRecord = true;
              }
              else
              {
                if (sqlvoter.sqladdressMailing.Street.Text == ""
                  || sqlvoter.sqladdressMailing.City.Text == ""
                  || sqlvoter.sqladdressMailing.State.Text == "")
                  flgCreateRecord = true;
              }
            }
          }
          if (!flgCreateRecord)	// Check for empty last name
          {
            if (sqlvoter.LastName.Text == "") flgCreateRecord = true;
          }
          if (!flgCreateRecord)	// Check for different last name
          {
            if (ctlLastName.Checked)
            {
              if (ExtCore_String.CompareTruncated(context, sqlvoter.LastName.Text,
                sqlvoterCompare.LastName.Text, true) != 0)
                flgCreateRecord = true;
            }
          }
        }
        return flgCreateRecord;
      }
      
      /// <summary>
      /// Gives each row of the pending group its own household, one transaction per row. A failure
      /// returns that result at once, leaving earlier rows committed. intRowsCreated rises only
      /// after a row's transaction succeeds.
      /// </summary>
      public SqlResult CreateSeparateHouseholds(ExtCore_SqlConn sqlconn,
        TrlCore_SqlTable_Household sqlhousehold,
        TrlCore_SqlTable_Voter sqlvoterHousehold,
        ref int intRowsCreated)
      {
        int
          intRow;
        SqlResult
          sqlrslt;
  
        // Iterate through table of records with the same last name
        intRow = 0;
        while (intRow < sqlvoterHousehold.dtable.Rows.Count)
        {
          // GetData loads the row into the table's column fields, which the insert, update and
          // naming calls below read.
          sqlvoterHousehold.GetData(intRow);
  
          sqlrslt = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
            new ExtCore_Delegate_SqlTransaction_Nested(() =>
            {
              sqlvoterHousehold.BeginAuditTran(sqlconn);
              
              sqlhousehold.SqlInitialize();
    
              // The household is inserted first with a placeholder name so it gets a HouseholdId
              // the voter can point to; the real names are set from the voter afterwards and saved
              // by the second update.
              sqlhousehold.HouseholdName.Text = "-";
              sqlhousehold.SqlInsert(sqlconn);
    
              sqlvoterHousehold.HouseholdId.Data = sqlhousehold.HouseholdId.Data;
              sqlvoterHousehold.SqlUpdate(sqlconn, sqlvoterHousehold.ContactId.Data);
    
              sqlhousehold.SetHouseholdFromSingleVoter(sqlvoterHousehold);
              
              sqlhousehold.SqlUpdate(sqlconn, sqlhousehold.HouseholdId.Data);
              
              sqlvoterHousehold.CommitAuditTran(sqlconn, sqlhousehold.TableId,
                sqlhousehold.HouseholdId.Data, "Create Household: "
                + sqlhousehold.HouseholdName.Text);
              
              return SqlResult.OK;
            }));
          if (sqlrslt != SqlResult.OK)
            return sqlrslt;
  
          intRowsCreated = intRowsCreated + 1;
          intRow = intRow + 1;
        }
        return SqlResult.OK;
      }
      
      /// <summary>
      /// Writes the whole pending group as one household in a single transaction. The household row
      /// is inserted, every member is linked to it, names are built from the full set, and the
      /// household is updated. A success adds exactly 1 to intRowsCreated, whatever the group size.
      /// </summary>
      public SqlResult CreateSharedHousehold(ExtCore_SqlConn sqlconn,
        TrlCore_SqlTable_Household sqlhousehold,
        TrlCore_SqlTable_Voter sqlvoterHousehold,  
        ref int intRowsCreated)
      {
        SqlResult
          sqlrslt;
  
        sqlrslt = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
          new ExtCore_Delegate_SqlTransaction_Nested(() =>
          {
            sqlvoterHousehold.BeginAuditTran(sqlconn);
            
            sqlhousehold.SqlInitialize();
    
            sqlhousehold.HouseholdName.Text = "-";
            sqlhousehold.SqlInsert(sqlconn);
    
            UpdateVoters(sqlconn, sqlhousehold, sqlvoterHousehold); 
            // This runs after UpdateVoters, so the voter rows already carry the new HouseholdId
            // when the names are built from them.
            sqlhousehold.SetHouseholdFromVoterSet(sqlvoterHousehold);
    
            sqlhousehold.SqlUpdate(sqlconn, sqlhousehold.HouseholdId.Data);
            
            sqlvoterHousehold.CommitAuditTran(sqlconn, sqlhousehold.TableId,
              sqlhousehold.HouseholdId.Data, "Create Shared Household: "
              + sqlhousehold.HouseholdName.Text);
            
            return SqlResult.OK;
          }));
        if (sqlrslt != SqlResult.OK)
          return sqlrslt;
  
        intRowsCreated = intRowsCreated + 1;
        return SqlResult.OK;
      }
       
      /// <summary>
      /// Entry point for a menu or form event: it takes the context from the sender, shows the
      /// panel modally, and frees its resources once the dialog closes.
      /// </summary>
      public static void Launch(object sender, EventArgs evArgs)
      {
        TrlCore_Context
          context;
        TrlDesk_Compact_CreateHouseholds
          dlgCreateHouseholds;
  
        context = (TrlCore_Context)sender.GetContext();
        dlgCreateHouseholds = new TrlDesk_Compact_CreateHouseholds(context, (ExtDesk_Form)sender);
        dlgCreateHouseholds.LaunchAsModalDialog();
  
        dlgCreateHouseholds.FreeResources();
      }
  
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
        this.Text = "Create Household Records Where...";
        
        layout.OpenColumn();
        
        layout.OpenGroup("Choice of address");
        // Only one of the two address control sets is created. In home-only mode the checkbox is
        // checked and disabled, so it just shows the rule.
        if (MEPTestingMailing)
        {
          ctlSameHomeAddress = layout.CreateRadioButton(context.global.VoterTitlePlural
              + " have the same home address.", 600, true);
          ctlSameMailingAddress = layout.CreateRadioButton(context.global.VoterTitlePlural
              + " have the same mailing address.", 600, true);
          ctlSameHomeAddress.Checked = true;
        }
        else
        {
            ctlAddress = layout.CreateCheckBox(context.global.VoterTitlePlural
                + " have the same home address.", 600, true);
	        ctlAddress.Checked = true;
	        ctlAddress.Enabled = false;
        }
        layout.CloseGroup();
        
        layout.OpenGroup("Name options");
        ctlLastName = layout.CreateCheckBox(context.global.VoterTitlePlural
            + " must have the same last name to be considered a household.", 600, true);
        layout.CreateLabel("       Uncheck if John Adams and Mary Smith CAN be members of the same household.", 600, true);
        // Checked by default; unchecking it also sets the household's same-sex flag in
        // ActionProcess.
        ctlLastName.Checked = true;
        
        ctlUseFormal = layout.CreateCheckBox("Create FORMAL salutations and envelopes when appropriate data available (each record MUST have a title).", 600, true);
  
        layout.x += 20;
        layout.CreateLabel("Formal Examples  (will include middle names and suffixes if available)", 600, true);
        layout.x += 30;
        layout.CreateLabel("Envelope: Mr. John C Adams, III and Ms. Mary Lynn Smith   or", 600, true);
        layout.x += 30;
        layout.CreateLabel("Envelope: Mr. and Mrs. John C Adams, III  if last names are the same", 600, true);
        layout.x += 30;
        layout.CreateLabel("Salutation: Mr. Adams and Ms. Smith   or", 600, true);
        layout.x += 30;
        layout.CreateLabel("Salutation: Mr. and Mrs. Adams if last names are the same", 600, true); 
        
        layout.x += 20;
        layout.CreateLabel("Informal Examples:", 600, true);
        layout.x += 30;
        layout.CreateLabel("Salutation: John and Mary  Envelope: John and Mary Adams or John Adams and Mary Smith", 600, true);
        ctlNickName = layout.CreateCheckBox("If it exists, use the NICKNAME in the salutation (even on formal salutations).  Otherwise use the first names.", 600, true);
       
        string
          strLabel;
          
        strLabel = "Maximum number of ";
        strLabel += context.global.VoterTitlePlural;
        strLabel += " at same address before breaking into separate households";
        ctlMaxHouseholdMemberCount = layout.CreateNumericUpDown(strLabel, 475, 75);
        // ActionProcess casts this value to int and uses it as the largest group that still
        // becomes one shared household.
        ctlMaxHouseholdMemberCount.Value = 6;
        layout.CloseGroup();
        
        layout.OpenGroup("Style choice for joining names");
        
        ctlAmpersand = layout.CreateRadioButton(
          "Use \"&&\" to join names as in: Jenny && Todd", 600, true);
        ctlAND = layout.CreateRadioButton(
          "Use \"and\" to join names as in: Jenny and Todd", 600, true);
        ctlAmpersand.Checked = true;
        
        layout.CloseGroup();
  
        // The Process All checkbox exists only for developers, which is why every read of
        // ctlProcessAll is guarded the same way.
        if (context.global.Developer)
        {
          layout.NewLine();
          ctlProcessAll = layout.CreateCheckBox(
            "[Internal] Process all, including those previously householded.", 600, true);
        }
        
        layout.CloseColumn();
      }
      
      /// <summary>
      /// Outer joins to both addresses keep voters with no address in the result. Those rows then
      /// carry an address id of 0, which makes CompareVoters start a new group for them.
      /// CreateDataTable is called last, so the table is built over the selected columns.
      /// </summary>
      public void PrepareVoter(TrlCore_SqlTable_Voter sqlvoter)
      {
        sqlvoter.JoinOuter_HomeAddress();
        sqlvoter.JoinOuter_MailingAddress();
        
        sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
        sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
        sqlvoter.SelectColumn(sqlvoter.FirstName);
        sqlvoter.SelectColumn(sqlvoter.MiddleName);
        sqlvoter.SelectColumn(sqlvoter.LastName);
        sqlvoter.SelectColumn(sqlvoter.Suffix);
        sqlvoter.SelectColumn(sqlvoter.NickName);
        sqlvoter.SelectColumn(sqlvoter.LastFirstMiddleName);
        sqlvoter.SelectColumn(sqlvoter.FirstLastName);
        sqlvoter.SelectColumn(sqlvoter.Sex);
        sqlvoter.SelectColumn(sqlvoter.HouseholdId);
        sqlvoter.SelectColumn(sqlvoter.BirthDate);
        sqlvoter.SelectColumn(sqlvoter.ContactId);
        sqlvoter.SelectColumn(sqlvoter.Title);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street3);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.NationCode);
        sqlvoter.SelectColumn(sqlvoter.sqladdressHome.MultiUnitBuildingAddress);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street2);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.Street3);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.City);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.State);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.NationCode);
        sqlvoter.SelectColumn(sqlvoter.sqladdressMailing.MultiUnitBuildingAddress);
        sqlvoter.CreateDataTable();
      }
  
      /// <summary>
      /// Loads each row in turn and updates that voter, by ContactId, to the new HouseholdId.
      /// Afterwards the table's fields hold the values of the last row.
      /// </summary>
      public void UpdateVoters(ExtCore_SqlConn sqlconn, 
        TrlCore_SqlTable_Household sqlhousehold,
        TrlCore_SqlTable_Voter sqlvoter)
      {
        for (int intRow = 0; intRow < sqlvoter.dtable.Rows.Count; intRow++)
        {
          sqlvoter.GetData(intRow);
          sqlvoter.HouseholdId.Data = sqlhousehold.HouseholdId.Data;
          sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
        }
      }
      
      /// <summary>
      /// Performs no checks; the options are read directly from the controls in ActionProcess.
      /// </summary>
      public override void VerifyParameters()
      {
      }
    }
  }
