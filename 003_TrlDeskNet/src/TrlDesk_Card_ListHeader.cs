/*
 * Provides a desktop card for editing one list header record, with its assignments, voters and
 * addresses shown in tab pages. Read loads the header and its assignment rows in one grouped read,
 * or flags a new record when the id is 0. PrepareControls then builds the fields, wires the status
 * and lawn-sign handlers, and registers the tab pages. The voter and address tabs are registered
 * through RegisterBuildPage, and the sqllistvoter and sqllistaddress fields stay null until those
 * build callbacks run, so the internal File menu actions check for them first. ActionDelete
 * removes the header and every dependent row inside one audit transaction.
 */
namespace TrlDeskNet
{
  using ExtCore;
  using System;
  using System.Data;
  using System.Windows.Forms;
  using ExtDeskNet;
  using TrlCore;

  /// <summary>
  /// Card bound to one list header row; the header table instance in sqllistheader is shared by the
  /// layout controls, the grids and every handler below.
  /// </summary>
  public class TrlDesk_Card_ListHeader : TrlDesk_Panel_Card
    {
    //--List status ids
    const int STATUS_PLANNED = 48944;
    const int STATUS_OPEN = 48945;
    const int STATUS_COMPLETE = 48946;
    /// <summary>
    /// Generated lists are left out of the status combo by LoadStatus, keep the combo disabled in
    /// PrepareControls, and cause an exception if they reach OnSelectedIndexChanged_Status.
    /// </summary>
    const int STATUS_GENERATED = 48952;

    //--Tab page ids
    const int TABPAGE_VOTERS = 48966;
    /// <summary>
    /// Passed to CreateTabPage together with the page title as the page's id.
    /// </summary>
    const int TABPAGE_ADDRESSES = 48977;

    //--Layout Controls
    public ExtDesk_CheckBox ctlIncludeLawnSignSection;
    public ExtDesk_ComboBox ctlScript;
    public ExtDesk_ComboBox ctlStatus;
    public ExtDesk_DateTimePicker ctlDateClosed;
    public ExtDesk_DateTimePicker ctlDateCreated;
    public ExtDesk_DateTimePicker ctlDateOpened;
    public ExtDesk_TextBox ctlLawnSignQuestion;
    ExtDesk_TextBox ctlName;
    /// <summary>
    /// Set by PrepareToolStrip_User to "New List" or to the list description.
    /// </summary>
    public ExtDesk_ToolStripLabel ToolStripLabelDescription;

    //--Related sql objects
    public TrlDesk_DataGridUnit_ListAddress Datagridunitlistaddress;
    /// <summary>
    /// Created in Read rather than in a tab build callback, so CreatePage_Assignments can only run
    /// after Read.
    /// </summary>
    public TrlDesk_DataGridUnit_ListAssignment Datagridunitlistassignment;
    public TrlDesk_DataGridUnit_ListVoter Datagridunitlistvoter;
    /// <summary>
    /// Null until the address tab build callback runs; the same holds for sqllistvoter with the
    /// voter tab.
    /// </summary>
    public TrlCore_SqlTable_ListAddress sqllistaddress;
    public TrlCore_SqlTable_ListAssignment sqllistassignment;
    public TrlCore_SqlTable_ListHeader sqllistheader;
    public TrlCore_SqlTable_ListVoter sqllistvoter;

    //============================================
    public TrlDesk_Card_ListHeader(TrlCore_Context context, object objCreator)
      : base(context, objCreator)
      {
      // The header table is created first because sqltable and every later step read this
      // instance.
      sqllistheader = new TrlCore_SqlTable_ListHeader(context);

      WindowId = 52053;
      WindowPreferenceVersion = 1;
      IncludeTabControl = true;
      EnableMenuFileInternal = true;
      ShowDeleteButton = true;
      sqltable = sqllistheader;

      TreeNodeImage = ExtDesk_Icon.pricelist16;
      }

    //============================================
    public override void ActionDelete()
      {
      DialogResult dialogresult;
      ExtCore_SqlConn sqlconn = null;

      // Only Cancel stops here; any other dialog result goes on to the delete.
      dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "Record will be deleted.  Do you wish to proceed?");
      if (dialogresult == DialogResult.Cancel)
        return;

      // The description is captured before the row is deleted and is used as the audit text.
      string strAuditDescription = "List " + sqllistheader.GetDescription() + " deleted.";
      // sqlconn starts null and is passed by ref; every statement below runs on the connection
      // this call supplies, until CommitAuditTran.
      sqllistheader.BeginAuditTran(ref sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data,
        strAuditDescription);

      //--In the log table, nullify references to records in list voter
      TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log(context);
      // The outer join to list voter lets the filter select only the log rows whose list voter
      // belongs to this header. Their ListContactId is nulled before the list voter rows are
      // deleted, so no log row keeps a reference to a deleted row.
      sqllog.JoinOuter_ListVoter();
      sqllog.SelectColumn(sqllog.LogId);
      sqllog.SelectColumn(sqllog.sqllistvoter.ListHeaderId);
      sqllog.AltWhere(sqllog.sqllistvoter.ListHeaderId, "=", sqllistheader.ListHeaderId.Data);
      sqllog.SqlLoad(sqlconn);
      for(int intI = 0; intI < sqllog.dtable.Rows.Count; intI++)
        {
        sqllog.GetData(intI);
        // Checks that every loaded log row really belongs to this list; if one does not, the
        // method throws before any delete has run.
        if (sqllog.sqllistvoter.ListHeaderId.Data != sqllistheader.ListHeaderId.Data)
          throw new ExtCore_Exception(null);

        sqllog.ListContactId.NullValue = true;
        sqllog.SqlUpdate(sqlconn, sqllog.LogId.Data);
        }

      //--In the list contact table, delete rows associated with this list.
      TrlCore_SqlTable_ListVoter sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
      sqllistvoter.AltWhere(sqllistvoter.ListHeaderId, "=", sqllistheader.ListHeaderId.Data);
      sqllistvoter.SqlDelete(sqlconn);

      //--Delete list address rows
      TrlCore_SqlTable_ListAddress sqllistaddress = new TrlCore_SqlTable_ListAddress(context);
      sqllistaddress.AltWhere(sqllistaddress.ListHeaderId, "=", sqllistheader.ListHeaderId.Data);
      sqllistaddress.SqlDelete(sqlconn);

      // The header's reference to its primary assignment is nulled and saved before the assignment
      // rows are deleted.
      sqllistheader.PrimaryListAssignmentId.NullValue = true;
      sqllistheader.SqlUpdate(sqlconn, sqllistheader.ListHeaderId.Data);

      //--Delete assignment rows
      TrlCore_SqlTable_ListAssignment sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);
      sqllistassignment.AltWhere(sqllistassignment.ListHeaderId, "=",
        sqllistheader.ListHeaderId.Data);
      sqllistassignment.SqlDelete(sqlconn);

      // The header row goes last, after all rows that refer to it.
      sqllistheader.SqlDelete(sqlconn, sqllistheader.ListHeaderId.Data);
      sqllistheader.CommitAuditTran(ref sqlconn);

      // With PublishDelete set, the rows are removed from related lists at once; otherwise
      // DeleteOccurred only records that a delete happened.
      if (PublishDelete)
        DeleteRowsInRelatedLists();
      else
        DeleteOccurred = true;

      ReturnToParentForm(DialogResult.OK);
      }

    //============================================
    public void CreatePage_Addresses(ExtDesk_TabControl tabcontrol)
      {
      // Only the page and its id are created here; the grid is built later by
      // CreatePage_Addresses_BuildPage.
      ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Addresses", TABPAGE_ADDRESSES);
      tabpage.RegisterBuildPage(CreatePage_Addresses_BuildPage);
      }

    //============================================
    public void CreatePage_Addresses_BuildPage(ExtDesk_TabPage tabpage)
      {
      // The grid owns the list address table. Its reference is kept in the field so that the menu
      // handlers can work on the rows loaded here.
      Datagridunitlistaddress = new TrlDesk_DataGridUnit_ListAddress(context);
      Datagridunitlistaddress.LocationId = 51500;
      Datagridunitlistaddress.Prepare();
      sqllistaddress = Datagridunitlistaddress.sqllistaddress;
      sqllistaddress.panelformOwner_Actual = this;

      // Only a saved header (id not 0) loads rows through the modal loader; a new list keeps an
      // empty grid.
      if (sqllistheader.ListHeaderId.Data != 0)
        {
        TrlDesk_Compact_LoadListAddress panelLoadListAddress = new TrlDesk_Compact_LoadListAddress(context, this);
        panelLoadListAddress.ListHeaderID = sqllistheader.ListHeaderId.Data;
        panelLoadListAddress.sqllistaddress = sqllistaddress;
        panelLoadListAddress.LaunchAsModalDialog();
        panelLoadListAddress.FreeResources();
        }

      // Title and summary are set after loading so that they use the loaded rows.
      Datagridunitlistaddress.SetTitle();
      Datagridunitlistaddress.PrepareSummaryGrid_Calculate();
      Datagridunitlistaddress.sqllistheaderowner = sqllistheader;
      tabpage.PlacePanel(Datagridunitlistaddress);
      Datagridunitlistaddress.PrepareAfter();
      }

    //============================================
    public void CreatePage_Assignments()
      {
      // Unlike the other two tabs, this page is built at once, using the assignment grid that Read
      // already prepared.
      ExtDesk_TabPage tabpage = CreateTabPage("Assignments");
      Datagridunitlistassignment.SetTitle();
      tabpage.PlacePanel(Datagridunitlistassignment);
      }

    //============================================
    public void CreatePage_Voters(ExtDesk_TabControl tabcontrol)
      {
      // The page title comes from the global voter wording, not a fixed string.
      ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage(context.global.VoterTitlePlural,
        TABPAGE_VOTERS);
      tabpage.RegisterBuildPage(CreatePage_Voters_BuildPage);
      }

    //============================================
    public void CreatePage_Voters_BuildPage(ExtDesk_TabPage tabpage)
      {
      // Mirrors the address tab: the grid's list voter table is kept in sqllistvoter for the menu
      // handlers.
      Datagridunitlistvoter = new TrlDesk_DataGridUnit_ListVoter(context);
      Datagridunitlistvoter.LocationId = 51499;
      Datagridunitlistvoter.Prepare();
      sqllistvoter = Datagridunitlistvoter.sqllistvoter;
      sqllistvoter.panelformOwner_Actual = this;

      // Rows are loaded through the modal loader only for a saved header.
      if (sqllistheader.ListHeaderId.Data != 0)
        {
        TrlDesk_Compact_LoadListVoter panelLoadListVoter = new TrlDesk_Compact_LoadListVoter(context, this);
        panelLoadListVoter.ListHeaderID = sqllistheader.ListHeaderId.Data;
        panelLoadListVoter.sqllistvoter = sqllistvoter;
        panelLoadListVoter.LaunchAsModalDialog();
        panelLoadListVoter.FreeResources();
        }

      Datagridunitlistvoter.SetTitle();
      Datagridunitlistvoter.PrepareSummaryGrid_Calculate();
      Datagridunitlistvoter.sqllistheaderowner = sqllistheader;
      tabpage.PlacePanel(Datagridunitlistvoter);
      Datagridunitlistvoter.PrepareAfter();
      }

    //============================================
    public void LoadScript()
      {
      TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
      sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute;

      // BeginUpdate is paired with EndUpdate in finally, so the combo leaves update mode even if
      // the loop throws.
      ctlScript.BeginUpdate();
      try
        {
        // The loop walks the shared global attribute table with GetData, which moves that table's
        // current row.
        for(int intI = 0; intI < sqlvoterattribute.dtable.Rows.Count; intI++)
          {
          sqlvoterattribute.GetData(intI);

          // A row becomes a script choice only if it is a folder and is also marked as a
          // canvassing script; its name is the text and its id is the value.
          if (!sqlvoterattribute.IsFolder.Data)
            continue;

          if (!sqlvoterattribute.CanvassingScript.Data)
            continue;

          ctlScript.Add(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
          }
        }
      finally
        {
        ctlScript.EndUpdate();
        }
      }

    //============================================
    public void LoadStatus()
      {
      TrlCore_SqlTable_ListStatus sqlliststatus;
      sqlliststatus = context.global.GetListStatuses();

      // The status table comes from the global context; each row's description and id are added to
      // the combo.
      for(int intI = 0; intI < sqlliststatus.dtable.Rows.Count; intI++)
        {
        sqlliststatus.GetData(intI);
        // Generated is skipped so the user can never choose it.
        if (sqlliststatus.ListStatusId.Data == STATUS_GENERATED)
          continue;

        ctlStatus.Add(sqlliststatus.Description.Text, sqlliststatus.ListStatusId.Data);
        }
      }

    //============================================
    public void OnCheckedChanged_IncludeLawnSignSection(object sender, EventArgs eventargs)
      {
      // Checking enables the question box and fills it with the stored question, or with "Lawn
      // Sign?" when the stored text is empty. Unchecking disables the box and clears it.
      if (ctlIncludeLawnSignSection.Checked)
        {
        ctlLawnSignQuestion.Enabled = true;

        string strQuestion = sqllistheader.LawnSignQuestion.Text;
        if (strQuestion == "")
          strQuestion = "Lawn Sign?";
          ctlLawnSignQuestion.Assign(strQuestion);
        }
      else
        {
        ctlLawnSignQuestion.Enabled = false;
        ctlLawnSignQuestion.Assign("");
        }
      }

    //============================================
    public void OnClick_ClearAddressValues(object sender, EventArgs eventargs)
      {
      int intUpdated = 0;
      ExtCore_SqlConn sqlconn = null;

      // Only OK goes on; Cancel or any other result returns without changes.
      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The address canvassing-date and canvassed-by " +
        "values will be cleared.  Do you wish to proceed?  Note that the " +
        "associated " + context.global.VoterTitle + " records and script attributes will NOT be cleared by this operation.");
      if (result != DialogResult.OK)
        return;

      // The rows come from the address grid, so nothing can be cleared until that tab has been
      // built.
      if (sqllistaddress == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate Address tabpage below, and then attempt the clear option again.");
        return;
        }

      for(int intI = 0; intI < sqllistaddress.dtable.Rows.Count; intI++)
        {
        // As in every row loop in this class, rows for which GetData returns a nonzero value are
        // skipped.
        int intId = sqllistaddress.GetData(intI);
        if (intId != 0)
          continue;

        if (!sqllistaddress.RowIncluded)
          continue;

        // Rows with both dates already null are skipped; a row with either date set has both
        // dates, the transaction number and the canvasser cleared. Example: if 5 included rows are
        // loaded and 2 have a canvassed date, the message reports 2 updated.
        if (sqllistaddress.DateCanvassed.NullValue && sqllistaddress.DateServerProcessed.NullValue)
          continue;

        // Each row gets its own audit transaction, begun and committed inside the loop.
        sqllistaddress.BeginAuditTran(ref sqlconn, sqllistaddress.TableId,
          sqllistaddress.ListAddressId.Data, "Clear list address canvassing values");
        sqllistaddress.DateCanvassed.NullValue = true;
        sqllistaddress.DateServerProcessed.NullValue = true;
        // The transaction number is reset to 0 together with the null dates.
        sqllistaddress.TransactionNumber.Data = 0;
        sqllistaddress.CanvassedById.NullValue = true;
        sqllistaddress.SqlUpdate(sqlconn, sqllistaddress.ListAddressId.Data);
        sqllistaddress.CommitAuditTran(ref sqlconn);
        sqllistaddress.SetData();
        intUpdated++;
        }

      ExtCore_Util.DisplayResult(context, "Operation complete -- " + intUpdated.ToString() + " records updated.");
      return;
      }

    //============================================
    public void OnClick_ClearContactValues(object sender, EventArgs eventargs)
      {
      // Same flow as OnClick_ClearAddressValues, applied to the list voter rows loaded by the
      // voter tab.
      int intUpdated = 0;
      ExtCore_SqlConn sqlconn = null;

      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The " + context.global.VoterTitle + " canvassing-date and canvassed-by " +
        "values will be cleared.  Do you wish to proceed?  Note that the " +
        "associated script attributes will NOT be cleared by this operation.");
      if (result != DialogResult.OK)
        return;

      if (sqllistvoter == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate the " + context.global.VoterTitlePlural + " tabpage below, and then attempt the clear option again.");
        return;
        }

      for(int intI = 0; intI < sqllistvoter.dtable.Rows.Count; intI++)
        {
        int intId = sqllistvoter.GetData(intI);
        if (intId != 0)
          continue;

        if (!sqllistvoter.RowIncluded)
          continue;

        // Only rows with a canvassed or server-processed date are cleared; here the canvasser
        // field is CanvassedBy, not CanvassedById.
        if (sqllistvoter.DateCanvassed.NullValue && sqllistvoter.DateServerProcessed.NullValue)
          continue;

        // One audit transaction per row, keyed to the list voter id.
        sqllistvoter.BeginAuditTran(ref sqlconn, sqllistvoter.TableId,
          sqllistvoter.ListVoterId.Data, "Clear list contact values");
        sqllistvoter.DateCanvassed.NullValue = true;
        sqllistvoter.DateServerProcessed.NullValue = true;
        sqllistvoter.TransactionNumber.Data = 0;
        sqllistvoter.CanvassedBy.NullValue = true;
        sqllistvoter.SqlUpdate(sqlconn, sqllistvoter.ListVoterId.Data);
        sqllistvoter.CommitAuditTran(ref sqlconn);
        sqllistvoter.SetData();
        intUpdated++;
        }

      ExtCore_Util.DisplayResult(context, "Operation complete -- " + intUpdated.ToString() + " records updated.");
      return;
      }

    //============================================
    public void OnClick_CreateAddressRecords(object sender, EventArgs eventargs)
      {
      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Address records will be created.  Do you wish to proceed?");
      if (result != DialogResult.OK)
        return;

      // Both tabs must have been built, because the voter table creates records into the address
      // table that is passed in.
      if (sqllistvoter == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate the Voter tabpage below, and then attempt the create option again.");
        return;
        }

      if (sqllistaddress == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate the Address tabpage below, and then attempt the create option again.");
        return;
        }

      // The address rows are created for this header's id.
      sqllistvoter.CreateAddressRecords(sqllistheader.ListHeaderId.Data, sqllistaddress, true, false);
      ExtCore_Util.DisplayResult(context, "Operation complete -- list-address records created.");
      }

    //============================================
    public void OnClick_DeleteAddressRecords(object sender, EventArgs eventargs)
      {
      int intDeleted = 0;

      // Cancel or any other non-OK result leaves all rows untouched.
      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "All address records will be deleted.  Do you wish to proceed?");
      if (result != DialogResult.OK)
        return;

      if (sqllistaddress == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate Address tabpage below, and then attempt the delete option again.");
        return;
        }

      //--Do an initial pass thru the rows to see if any records have been canvassed
      //  before starting an audit tran and deleting rows
      int intCanvassed = 0;
      // The first pass only counts rows and has no RowIncluded test, unlike the clear and set
      // handlers. A row counts as canvassed if either date is set.
      for(int intI = 0; intI < sqllistaddress.dtable.Rows.Count; intI++)
        {
        int intId = sqllistaddress.GetData(intI);
        if (intId != 0)
          continue;

        if (!sqllistaddress.DateCanvassed.NullValue || !sqllistaddress.DateServerProcessed.NullValue)
          intCanvassed++;
        }

      //--If a record has been canvassed, don't allow the deletion
      if (intCanvassed != 0)
        {
        ExtDesk_MessageBox.DisplayError(this, string.Format("Delete operation not allowed -- {0} record(s) are marked as having been canvassed.", intCanvassed));
        return;
        }

      ExtCore_SqlConn sqlconn = null;
      // One audit transaction covers every deletion. It is keyed to the header table and id rather
      // than to an address row.
      sqllistaddress.BeginAuditTran(ref sqlconn, sqllistheader.TableId, sqllistheader.ListHeaderId.Data,
        sqllistheader.GetDescription() + " : Delete list address records ");
      for(int intI = 0; intI < sqllistaddress.dtable.Rows.Count; intI++)
        {
        int intId = sqllistaddress.GetData(intI);
        if (intId != 0)
          continue;

        // Each qualifying row is deleted by its list address id.
        sqllistaddress.SqlDelete(sqlconn, sqllistaddress.ListAddressId.Data);
        intDeleted++;
        }
      sqllistaddress.CommitAuditTran(ref sqlconn);

      ExtCore_Util.DisplayResult(context, "Operation complete -- " + intDeleted.ToString() + " records deleted.");
      return;
      }

    //============================================
    public void OnClick_SetAddressValues(object sender, EventArgs eventargs)
      {
      int intUpdated = 0;
      ExtCore_SqlConn sqlconn = null;

      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The address canvassing-date and canvassed-by " +
        "values for non-set records will be set using the current date/time and the current logged on user.  This option is primarily " +
        "for use in testing the mobile canvassing function.  Do you wish to proceed?");
      if (result != DialogResult.OK)
        return;

      if (sqllistaddress == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate Address tabpage below, and then attempt the set option again.");
        return;
        }

      // A separate header instance that selects only the id and the transaction counter, so that
      // bumping the counter leaves the card's own header fields alone.
      TrlCore_SqlTable_ListHeader sqllistheaderTemp = new TrlCore_SqlTable_ListHeader(context);
      sqllistheaderTemp.SelectColumn(sqllistheaderTemp.ListHeaderId);
      sqllistheaderTemp.SelectColumn(sqllistheaderTemp.LastTransactionNumber);

      for(int intI = 0; intI < sqllistaddress.dtable.Rows.Count; intI++)
        {
        int intId = sqllistaddress.GetData(intI);
        if (intId != 0)
          continue;

        if (!sqllistaddress.RowIncluded)
          continue;

        // Only rows with both dates set are skipped; a row missing either date gets both dates
        // set.
        if (!sqllistaddress.DateCanvassed.NullValue && !sqllistaddress.DateServerProcessed.NullValue)
          continue;

        sqllistaddress.BeginAuditTran(ref sqlconn, sqllistaddress.TableId,
          sqllistaddress.ListAddressId.Data, "Set list address canvassing values");

        // Inside the row's transaction, the header is reread, its counter is incremented and
        // saved, and the new value is stamped on the row. Example: with LastTransactionNumber 7,
        // the first updated row gets 8 and the second gets 9.
        sqllistheaderTemp.SqlRead(sqlconn, sqllistheader.ListHeaderId.Data);
        sqllistheaderTemp.LastTransactionNumber.Data++;
        sqllistheaderTemp.SqlUpdate(sqlconn, sqllistheaderTemp.ListHeaderId.Data);

        // Both dates receive the current local time.
        sqllistaddress.DateCanvassed.Data = DateTime.Now;
        sqllistaddress.DateServerProcessed.Data = DateTime.Now;
        sqllistaddress.TransactionNumber.Data = sqllistheaderTemp.LastTransactionNumber.Data;
        // The canvasser is the logged-on user's id as found in the voter table.
        sqllistaddress.CanvassedById.Data = context.global.LogonUserIdFromVoterTable;
        sqllistaddress.SqlUpdate(sqlconn, sqllistaddress.ListAddressId.Data);
        sqllistaddress.CommitAuditTran(ref sqlconn);
        sqllistaddress.SetData();
        intUpdated++;
        }

      ExtCore_Util.DisplayResult(context, "Operation complete -- " + intUpdated.ToString() + " records updated.");
      return;
      }

    //============================================
    public void OnClick_SetContactValues(object sender, EventArgs eventargs)
      {
      // Same flow as OnClick_SetAddressValues, applied to the list voter rows and their
      // CanvassedBy field.
      int intUpdated = 0;
      ExtCore_SqlConn sqlconn = null;

      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "The " + context.global.VoterTitle + " canvassing-date and canvassed-by " +
        "values will be set using the current date/time and the currently logged on user id.  This function is primarily " +
        "to assist in the development and testing of the mobile app canvassing " +
        "function.  Do you wish to proceed?  Note that the " +
        "associated script attributes will NOT be cleared by this operation.");
      if (result != DialogResult.OK)
        return;

      if (sqllistvoter == null)
        {
        ExtCore_Util.DisplayInformation(context, "Please activate the " + context.global.VoterTitlePlural + " tabpage below, and then attempt the set option again.");
        return;
        }

      TrlCore_SqlTable_ListHeader sqllistheaderTemp = new TrlCore_SqlTable_ListHeader(context);
      sqllistheaderTemp.SelectColumn(sqllistheaderTemp.ListHeaderId);
      sqllistheaderTemp.SelectColumn(sqllistheaderTemp.LastTransactionNumber);

      for(int intI = 0; intI < sqllistvoter.dtable.Rows.Count; intI++)
        {
        int intId = sqllistvoter.GetData(intI);
        if (intId != 0)
          continue;

        if (!sqllistvoter.RowIncluded)
          continue;

        // Rows missing either date are set; rows with both dates already set are skipped.
        if (!sqllistvoter.DateCanvassed.NullValue && !sqllistvoter.DateServerProcessed.NullValue)
          continue;

        sqllistvoter.BeginAuditTran(ref sqlconn, sqllistvoter.TableId,
          sqllistvoter.ListVoterId.Data, "Set list contact values");

        // The header counter is reread and incremented per row, so every voter row updated in one
        // run gets a distinct, increasing transaction number.
        sqllistheaderTemp.SqlRead(sqlconn, sqllistheader.ListHeaderId.Data);
        sqllistheaderTemp.LastTransactionNumber.Data++;
        sqllistheaderTemp.SqlUpdate(sqlconn, sqllistheaderTemp.ListHeaderId.Data);

        sqllistvoter.DateCanvassed.Data = DateTime.Now;
        sqllistvoter.DateServerProcessed.Data = DateTime.Now;
        sqllistvoter.TransactionNumber.Data = sqllistheaderTemp.LastTransactionNumber.Data;
        sqllistvoter.CanvassedBy.Data = context.global.LogonUserIdFromVoterTable;
        sqllistvoter.SqlUpdate(sqlconn, sqllistvoter.ListVoterId.Data);
        sqllistvoter.CommitAuditTran(ref sqlconn);
        sqllistvoter.SetData();
        intUpdated++;
        }

      ExtCore_Util.DisplayResult(context, "Operation complete -- " + intUpdated.ToString() + " records updated.");
      return;
      }

    //============================================
    public void OnRecordCreated_Assignment(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable,
      ExtCore_SqlTable sqltableAddedParm)
      {
      // Raised by the assignment grid registered in Read; any table other than this card's header
      // instance is treated as an error.
      if (sqltable != sqllistheader)
        throw new ExtCore_Exception(null);

      // Passes the header change on with the same connection the grid used for the new assignment.
      SignalRecordUpdated(sqlconn, sqllistheader, null);
      return;
      }

    //============================================
    public void OnSelectedIndexChanged_Status(object sender, EventArgs eventargs)
      {
      int intStatusId = ctlStatus.GetId();
      DateTime dtNow = DateTime.Now;

      // Planned unchecks both dates. Open unchecks Date Closed and sets Date Opened to now only if
      // it was not already checked, so an earlier open date is kept. Complete checks Date Closed
      // and sets it to now each time, and leaves Date Opened as it was.
      switch(intStatusId)
        {
        // Generated and any unknown id throw, because LoadStatus never offers them.
        case STATUS_GENERATED:
          throw new ExtCore_Exception(null);

        case STATUS_PLANNED:
          ctlDateOpened.AssignCheckedIfDifferent(false);
          ctlDateClosed.AssignCheckedIfDifferent(false);
          break;

        case STATUS_OPEN:
          ctlDateClosed.AssignCheckedIfDifferent(false);

          //--If not assigned, set it to now
          if (!ctlDateOpened.Checked)
            {
            ctlDateOpened.AssignCheckedIfDifferent(true);
            ctlDateOpened.AssignValueIfDifferent(dtNow);
            }
          break;

        case STATUS_COMPLETE:
          ctlDateClosed.AssignCheckedIfDifferent(true);
          ctlDateClosed.AssignValueIfDifferent(dtNow);
          break;

        default:
          throw new ExtCore_Exception(null);
        }
      }

    //============================================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      // The window caption uses the header description even for a new record.
      Text = sqllistheader.GetDescription() + " List";

      layout.EventHandler_Activity = ActionActivity;

      layout.OpenColumn();

      // Three columns each hold one group; SyncHeights at the end gives the three groups matching
      // heights.
      ExtDesk_GroupBox groupA = layout.OpenGroup();
      ctlName = layout.CreateTextBox("List Name", 200, sqllistheader.Description, true, 0, 0);
      ctlStatus = layout.CreateComboBox("Status", 110, 0, null, sqllistheader.ListStatusId);
      ctlDateCreated = layout.CreateDateTimePicker("Date Created", 110, sqllistheader.DateCreated);
      // The three dates are read-only; only the status handler changes Date Opened and Date
      // Closed.
      ctlDateCreated.ReadOnly = true;
      ctlDateOpened = layout.CreateDateTimePicker("Date Opened", 110, sqllistheader.DateOpened);
      ctlDateOpened.ReadOnly = true;
      ctlDateClosed = layout.CreateDateTimePicker("Date Closed", 110, sqllistheader.DateClosed);
      ctlDateClosed.ReadOnly = true;
      layout.CloseGroup();

      layout.CloseColumn();
      layout.OpenColumn();

      ExtDesk_GroupBox groupB = layout.OpenGroup();
      ctlScript = layout.CreateComboBox("Script", 200, 0, null, sqllistheader.ScriptAttributeId);
      layout.CloseGroup();

      layout.CloseColumn();
      layout.OpenColumn();

      ExtDesk_GroupBox groupC = layout.OpenGroup();
      ctlIncludeLawnSignSection = layout.CreateCheckBox("Include lawn sign section", 300,
        sqllistheader.IncludeLawnSignQuestion);
      ctlLawnSignQuestion = layout.CreateTextBox("Question:", 200, sqllistheader.LawnSignQuestion,
        true, 40, 0);
      layout.CloseGroup();

      layout.CloseColumn();
      layout.SyncHeights(groupA, groupB, groupC);

      // A generated list gets a disabled, empty status combo and no change handler; other lists
      // get the statuses loaded before the handler is registered.
      if (sqllistheader.ListStatusId.Data == STATUS_GENERATED)
        {
        ctlStatus.Enabled = false;
        }
      else
        {
        LoadStatus();
        ctlStatus.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Status);
        }

      // Sets the initial enabled state from the stored flag; after that, the checkbox handler
      // controls it.
      if (!sqllistheader.IncludeLawnSignQuestion.Data)
        ctlLawnSignQuestion.Enabled = false;
        
      ctlIncludeLawnSignSection.RegisterCheckedChanged(OnCheckedChanged_IncludeLawnSignSection);

      LoadScript();
      ctlScript.AutoSizeDropDownWidth();

      // Assignments must come after Read has prepared its grid; the voter and address pages are
      // only registered here.
      CreatePage_Assignments();
      CreatePage_Voters(TabControl);
      CreatePage_Addresses(TabControl);

      // Without voter update rights, the name, status, date and script groups become read-only;
      // the lawn sign group stays editable.
      if (!context.global.AllowUpdate_Voter)
        {
        groupA.SetReadOnly(true);
        groupB.SetReadOnly(true);
        }
      }

    //============================================
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
      ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      // The internal submenu may be null, and then none of these test and maintenance actions are
      // offered.
      if (menufileinternalsi != null)
        {
        menufileinternalsi.Add("[Internal] Clear address canvassed-date and canvassed-by values", OnClick_ClearAddressValues);
        menufileinternalsi.Add("[Internal] Set address canvassed-date and canvassed-by values", OnClick_SetAddressValues);
        menufileinternalsi.Add("[Internal] Clear contact canvassed-date and canvassed-by values", OnClick_ClearContactValues);
        menufileinternalsi.Add("[Internal] Set contact canvassed-date and canvassed-by values", OnClick_SetContactValues);
        menufileinternalsi.Add("[Internal] Delete list-address records", OnClick_DeleteAddressRecords);
        menufileinternalsi.Add("[Internal] Create list-address records", OnClick_CreateAddressRecords);
        }
      }

    //============================================
    public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
      {
      toolstrip.AddSeparator();
      // An id of 0 means an unsaved record.
      if (sqllistheader.ListHeaderId.Data == 0)
        ToolStripLabelDescription = toolstrip.AddLabel("New List", null);
      else
        ToolStripLabelDescription = toolstrip.AddLabel(sqllistheader.GetDescription() + " List", null);
      ToolStripLabelDescription.SetFontBold();
      }

    //============================================
    public override int Read(int intId)
      {
      // Only these columns are selected, and CreateDataTable is called after them so that the
      // table has this shape.
      sqllistheader.SelectColumn(sqllistheader.ListHeaderId);
      sqllistheader.SelectColumn(sqllistheader.DateCreated);
      sqllistheader.SelectColumn(sqllistheader.DateOpened);
      sqllistheader.SelectColumn(sqllistheader.DateClosed);
      sqllistheader.SelectColumn(sqllistheader.Description);
      sqllistheader.SelectColumn(sqllistheader.ListStatusId);
      sqllistheader.SelectColumn(sqllistheader.ScriptAttributeId);
      sqllistheader.SelectColumn(sqllistheader.PrimaryListAssignmentId);
      sqllistheader.SelectColumn(sqllistheader.IncludeLawnSignQuestion);
      sqllistheader.SelectColumn(sqllistheader.LawnSignQuestion);
      sqllistheader.CreateDataTable();

      // The assignment grid is prepared for both new and existing records, so
      // CreatePage_Assignments always has a grid to place.
      Datagridunitlistassignment = new TrlDesk_DataGridUnit_ListAssignment(context);
      Datagridunitlistassignment.sqllistheaderowner = sqllistheader;
      Datagridunitlistassignment.panelformOwner = this;
      Datagridunitlistassignment.RegisterRecordCreated(OnRecordCreated_Assignment);
      Datagridunitlistassignment.LocationId = 51498;
      Datagridunitlistassignment.Prepare();
      sqllistassignment = Datagridunitlistassignment.sqllistassignment;

      // A new record stops here with CreateNewFlag set and runs no SQL.
      if (intId == 0)
        {
        CreateNewFlag = true;
        return 0;
        }

      // The header and its assignment rows are read in one group that shares the single id
      // parameter.
      SqlGroupOpen();
      ExtCore_SqlParm parmId = SqlGroupAddParm_Integer(intId);
      SqlGroupRead(sqllistheader, sqllistheader.SelectID_New(parmId));
      SqlGroupRead(sqllistassignment, sqllistassignment.SelectRowsForListHeader(parmId));
      SqlGroupClose();

      int intReturn = 0;
      // A missing header shows a message and returns 1; every other path returns 0.
      if (sqllistheader.dtable.Rows.Count == 0)
        {
        MessageBox.Show("List header number " + intId.ToString() + " not found.");
        return 1;
        }

      // RecordID is taken from the loaded row, and a row whose id differs from the one requested
      // throws.
      sqllistheader.RecordID = sqllistheader.ListHeaderId.Data;
      if (sqllistheader.ListHeaderId.Data != intId)
        throw new ExtCore_Exception("id mismatch");

      return intReturn;
      }
    }
}
