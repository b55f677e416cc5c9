/*
 * Shows the assignments of one list header in a grid with include checkboxes, count totals and a
 * caption giving the number of records found. Prepare must run once, after sqllistheaderowner is
 * set: it builds the table with its voter join, lays out the columns and wires the handlers.
 * ActionRefresh reloads the rows through a modal loading form. ActionNew and OpenExisting open a
 * modal card whose created and deleted callbacks update the grid in place and then raise the
 * grid's own events. A newly created assignment becomes the header's primary assignment when the
 * header has none yet.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_DataGridUnit_ListAssignment : TrlDesk_DataGridUnit
  { public TrlCore_SqlTable_ListAssignment sqllistassignment;

    /// <summary>
    /// Header whose assignments are listed; ActionRefresh and OnRecordCreated read its ids, and
    /// Prepare disables New when it is null.
    /// </summary>
    public TrlCore_SqlTable_ListHeader sqllistheaderowner;

    // ctor
    // -------------------------------------------------------------------------
    public TrlDesk_DataGridUnit_ListAssignment(TrlCore_Context context)
      : base(context)
    { ShowToolStrip = true;
      ShowNewButton = true;
      ShowRefreshButton = true;
      ShowSortFilterFormatButtons = true;
      ShowIncludeColumn = true;
      AllowExport = context.global.AllowExport;
      AllowFormatSave = true;
      AllowFormatDefault = true;
      ShowSummary = true;
      MultiSelect = true;

      // The display flags above are set first so they are already in place when PrepareBase runs.
      PrepareBase();
    }
    
    // methods
    // -------------------------------------------------------------------------
    public override void ActionNew()
    { TrlDesk_Card_ListAssignment card = new TrlDesk_Card_ListAssignment(context, panelformOwner);
      // RecordID 0 is passed here, whereas OpenExisting passes the id of the clicked row; the card
      // also gets the header so the new assignment can be tied to it.
      card.RecordID = 0;
      card.sqllistheaderowner = sqllistheaderowner;
      // Callbacks are registered before launch so that saves and deletes made inside the modal
      // card reach this grid; FreeResources runs once the dialog has closed.
      card.RegisterRecordCreated(OnRecordCreated);
      card.RegisterRecordUpdated(OnRecordUpdated);
      card.RegisterRecordDeleted(OnRecordDeleted);
      card.Prepare();
      card.LaunchAsModalDialog();
      card.FreeResources();
    }

    /// <summary>
    /// Does nothing while the header id is 0. Otherwise it clears the rows, rebuilds the column
    /// selection with a column check on both sides, and lets the modal loading form fill
    /// sqllistassignment for that header.
    /// </summary>
    public override void ActionRefresh()
    { if (sqllistheaderowner.ListHeaderId.Data == 0) return;
      sqllistassignment.SqlClear();

      sqllistassignment.VerifyColumnsInSyncWithDescriptors();
      sqllistassignment.SelectRebuild();
      sqllistassignment.VerifyColumnsInSyncWithDescriptors();

      TrlDesk_Compact_LoadListAssignments form = new TrlDesk_Compact_LoadListAssignments(context, this);
      form.ListHeaderID    = sqllistheaderowner.ListHeaderId.Data;
      form.sqllistassignment = this.sqllistassignment;
      form.LaunchAsModalDialog();
      form.FreeResources();

      // After loading, row heights, summary totals and the caption are brought up to date.
      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      SetTitle();
    }

    /// <summary>
    /// Called by the card after it saves a new assignment. The card must hand over its own table
    /// instance, not the grid's, because its values are copied into the grid's table; the same
    /// instance throws an exception.
    /// </summary>
    public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
    { bool bJustAdded = false;
      int intRow;
      TrlCore_SqlTable_ListAssignment sqltableListAssignment;

      sqltableListAssignment = (TrlCore_SqlTable_ListAssignment) sqltable;
      if (sqltableListAssignment == sqllistassignment) throw new ExtCore_Exception(null);

      // A separate voter table selects the same columns as the grid's joined voter. It reads the
      // assigned contact so its values can be copied over the joined voter columns of the new row.
      TrlCore_SqlTable_Voter sqlvoterRelated = new TrlCore_SqlTable_Voter(context);
      sqlvoterRelated.SelectColumnsUsingModel(sqllistassignment.sqlvoter);

      // The grid table's record is initialized and then filled from the card's assignment before
      // the row is created from it.
      sqllistassignment.SqlInitialize();
      sqllistassignment.CopySelectedIfDifferent(sqltableListAssignment, false, ref bJustAdded);

      sqlvoterRelated.SqlRead(sqlconn, sqllistassignment.AssignedToContactId.Data);
      sqllistassignment.sqlvoter.CopySelectedIfDifferent(sqlvoterRelated, false, ref bJustAdded);

      sqllistassignment.Include.Data = true;
      // The new row is checked as included and appended. It is then located in the current view by
      // its assignment id, so the grid moves to it wherever sorting places it.
      sqllistassignment.CreateDataRow();
      intRow = sqllistassignment.FindRowThruView(sqllistassignment.ListAssignmentId.Data);
      PositionRow(intRow);

      PrepareSummaryGrid_Refresh();
      SetTitle();

      // Set the primary to this one if necessary and do an update
      if (sqllistheaderowner.PrimaryListAssignmentId.Data == 0)
      { sqllistheaderowner.PrimaryListAssignmentId.Data = sqllistassignment.ListAssignmentId.Data;
        sqllistheaderowner.SqlUpdate(sqlconn, sqllistheaderowner.ListHeaderId.Data);
      }

      // Listeners receive the header table, which may just have been updated, rather than the
      // assignment.
      if (EventHandler_RecordCreated != null) EventHandler_RecordCreated(sqlconn, sqllistheaderowner, null);
    }


    /// <summary>
    /// Called after the card deletes a record. It removes the grid's current row, so that row must
    /// be the one that was opened. It then refreshes totals and the caption and raises
    /// RecordDeleted with the grid's table.
    /// </summary>
    public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
    { if (sqltable == sqllistassignment) throw new ExtCore_Exception(null);

      sqllistassignment.RemoveCurrentDataRow();

      PrepareSummaryGrid_Refresh();
      SetTitle();

      if (EventHandler_RecordDeleted != null) EventHandler_RecordDeleted(sqlconn, sqllistassignment, null);
    }


    public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
    { 
    }


    public void OpenExisting(int intRow, Int32 intId)
    { TrlDesk_Card_ListAssignment card = new TrlDesk_Card_ListAssignment(context, panelformOwner);
      card.RecordID = intId;
      card.RegisterRecordCreated(OnRecordCreated);
      card.RegisterRecordUpdated(OnRecordUpdated);
      card.RegisterRecordDeleted(OnRecordDeleted);
      card.sqllistheaderowner = sqllistheaderowner;
      card.LaunchAsModalDialog();
      card.FreeResources();
    }


    /// <summary>
    /// The table must exist before Prepare_Format receives it. New is disabled when there is no
    /// header owner, because new cards take their header from this grid.
    /// </summary>
    public void Prepare()
    { Prepare_CreateTable();
      Width = 500;
      Prepare_Format(sqllistassignment);
      PrepareSummaryGrid();
      PrepareHandlers();

      if (sqllistheaderowner == null) toolstripbuttonNew.Enabled = false;
    }


    /// <summary>
    /// Creates the grid's table only once; a second call throws. The voter join supplies the name
    /// columns shown in the grid.
    /// </summary>
    public override ExtCore_SqlTable Prepare_CreateTable()
    { if (sqllistassignment != null)
      throw new ExtCore_Exception("redundant Prepare Table request");

      sqllistassignment = new TrlCore_SqlTable_ListAssignment(context);
      sqllistassignment.Join_Voter();

      sqllistassignment.panelformOwner_Actual = panelformOwner;
      sqllistassignment.SetOwner(panelformOwner);

      return sqllistassignment;
    }


    public override void Prepare_SystemFormat()
    {
      DeleteAllColumns();
      CreateIncludeColumn();
      // Only the ID column opens the existing assignment, through OpenExisting, when its link is
      // clicked.
      CreateLinkColumn(sqllistassignment.ListAssignmentId      , "ID", 50, OpenExisting);

      CreateLinkColumn(sqllistassignment.sqlvoter.ContactId    , context.global.VoterTitle + " ID", 1);
      CreateLinkColumn(sqllistassignment.sqlvoter.LastName     , "Last Name"  , 80);
      CreateLinkColumn(sqllistassignment.sqlvoter.FirstName    , "First Name" , 80);
      CreateLinkColumn(sqllistassignment.sqlvoter.MiddleName   , "MI"         , 20);
      Freeze();
      CreateTextBoxColumn_Date(sqllistassignment.DateAssigned  , "Date Assigned");
      CreateTextBoxColumn_Format0(sqllistassignment.VotersCanvassed , context.global.VoterTitlePlural + " Canvassed", 65);
      // Each ActivateSummary_Total call directly follows the count column whose total it adds to
      // the summary.
      ActivateSummary_Total();
      CreateTextBoxColumn_Format0(sqllistassignment.AddressesCanvassed , "Addresses Canvassed", 65);
      ActivateSummary_Total();

      // This developer-only latitude column matches the developer-only selection in
      // Prepare_SystemSelect.
      if (context.global.Developer)
      { CreateTextBoxColumn(sqllistassignment.LastKnownLatitude,  "[int] Last Latitude", 85);

      }
    }


    public override void Prepare_SystemSelect()
    { sqllistassignment.SelectColumn(sqllistassignment.Include);
      sqllistassignment.SelectColumn(sqllistassignment.ListAssignmentId);
      sqllistassignment.SelectColumn(sqllistassignment.AssignedToContactId);
      sqllistassignment.SelectColumn(sqllistassignment.DateAssigned);
      sqllistassignment.SelectColumn(sqllistassignment.VotersCanvassed);
      sqllistassignment.SelectColumn(sqllistassignment.AddressesCanvassed);

      sqllistassignment.SelectColumn(sqllistassignment.sqlvoter.ContactId);
      sqllistassignment.SelectColumn(sqllistassignment.sqlvoter.LastName);
      sqllistassignment.SelectColumn(sqllistassignment.sqlvoter.FirstName);
      sqllistassignment.SelectColumn(sqllistassignment.sqlvoter.MiddleName);

      if (context.global.Developer)
      { sqllistassignment.SelectColumn(sqllistassignment.LastKnownLatitude);
      }
    }


    public void SetTitle()
    { String strTitle = "Assignments " + sqllistassignment.GetRecordsFoundDescription();
      SetCaptionText(strTitle);
    }
  }
}
