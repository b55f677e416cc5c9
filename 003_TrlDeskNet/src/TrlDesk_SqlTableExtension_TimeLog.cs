/*
 * Connects a time log table to the desktop UI. The constructor registers two grid links. GetSearch
 * builds a search that the table and the search both point to. Two handlers edit a row in a modal
 * card: OpenExisting edits the selected record, and OnClickResume, reached through the Resume
 * link, opens a blank card seeded from the current row. After an accepted card, both refresh the
 * grid and raise the table's optional event handlers, and the card's resources are freed on every
 * path.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_TimeLog: ExtDesk_SqlTableExtension
    {
    /// <summary>
    /// Narrows the base context to TrlCore_Context; the cast throws InvalidCastException if the
    /// base holds any other type.
    /// </summary>
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_TimeLog
      (
      TrlCore_Context        context,
      TrlCore_SqlTable_TimeLog sqltimelog
      )

    : base
      (
      context,
      sqltimelog
      )

    // Constructor.

      {
      // Runs after the base constructor, so sqltable is already set when RegisterLinks reads it
      // through sqltimelog.
      RegisterLinks();
      }

    public TrlCore_SqlTable_TimeLog sqltimelog
      {
      get
        {
        return (TrlCore_SqlTable_TimeLog) this.sqltable;
        }
      }

    public override object GetSearch() // overridden
      {
      TrlDesk_Search_TimeLog search =
        new TrlDesk_Search_TimeLog(context);

      search.sqltimelog = sqltimelog;

      // Stores the search on the table too, so each one refers to the other.
      sqltimelog.SearchObject = search;

      return search;
      }

    /// <summary>
    /// Its parameters fit ExtCore_Delegate_OpenExisting, which is how RegisterLinks binds it to the
    /// Resume column. Neither argument is read; the card is seeded from the table's current row
    /// instead.
    /// </summary>
    public void OnClickResume
      (
      int intRow,
      int intTimeLogId
      )

    // In each grid row, resume is a link that does not use ExtCore_DescObj.
    // So when adding the object to form format xml, we specify a method to call
    // with the associated data row number (int) and TimeLogId (int).

      {
      TrlDesk_Card_TimeLog formtimelogcard =
        new TrlDesk_Card_TimeLog
        (
        context,
        sqltable.panelformOwner
        );

      formtimelogcard.RecordID = 0; // Not used by this card. sqltimelog dblclick not allowed.

      formtimelogcard.sqltimeloggrid = this.sqltimelog;

      // Seeding rule: contact, task and comment always; event only when time log events are
      // supported; project, category and client only when the database is licensed.
      formtimelogcard.InitialContactId =
        this.sqltimelog.sqlvoter.ContactId.Data;

      formtimelogcard.InitialContactName =
        this.sqltimelog.sqlvoter.LastFirstMiddleName.Text;

      if (context.global.SupportTimeLogEvents)
        formtimelogcard.InitialEventId =
          this.sqltimelog.EventId.Data;

      if (sqltimelog.sqldatabase.IsLicense)
        {
        formtimelogcard.InitialProjectId =
          this.sqltimelog.ProjectId.Data;

        formtimelogcard.InitialProjectCategoryId =
          this.sqltimelog.ProjectCategoryId.Data;
        }

      formtimelogcard.InitialTaskId =
        this.sqltimelog.sqltask.TaskId.Data;

      if (sqltimelog.sqldatabase.IsLicense)
        formtimelogcard.InitialClientVoterId =
          this.sqltimelog.sqlvoterClient.ContactId.Data;

      formtimelogcard.InitialComment =
        this.sqltimelog.Comment.Text;

      formtimelogcard.AllowUpdate_Type = false; // default is true.

      // FreeResources sits in finally so it runs both after OK and when the early return leaves on
      // cancel.
      try
        {
        if (formtimelogcard.LaunchAsModalDialog() != DialogResult.OK) // Card (resume) data entry occurs here.
          return;
        }
      finally
        {
        formtimelogcard.FreeResources();
        }

      // Reached only on OK: moves the grid to the table's current row, resizes that row, then
      // sizes the summary grid before recalculating its totals.
      sqltimelog.GridControl.PositionRowByCurrentSqlTableRow();
      sqltimelog.GridControl.ResizeRow(sqltimelog.GridControl.CurrentRowIndex);
      sqltimelog.GridControl.PrepareSummaryGrid_Size();
      sqltimelog.GridControl.PrepareSummaryGrid_Calculate();

      if (sqltimelog.EventHandler_Resume != null)
        sqltimelog.EventHandler_Resume();
      }

    /// <summary>
    /// Opens record intId in a card wired back to this table. On OK it either drops the deleted row
    /// or copies the card into the current row and refreshes the derived and display columns.
    /// </summary>
    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // Overridden.

      {
      TrlDesk_Card_TimeLog formtimelog =
        new TrlDesk_Card_TimeLog
        (
        context,
        sqltimelog.panelformOwner
        );

      formtimelog.RecordID = intId;

      formtimelog.sqltimeloggrid = this.sqltimelog;

      formtimelog.PublishDelete = false; // must be false.

      DialogResult result =
        formtimelog.LaunchAsModalDialog(); // Occurs HERE.

      try
        {
        // A non-OK result leaves the row untouched; the finally still frees the card.
        if (result != DialogResult.OK) return;

        if (formtimelog.DeleteOccurred) // launching form gets this so that it may remove displayed text, etc.
          {
          // Delete path: removes the row, refreshes summary and caption count, raises AfterUpdate
          // and returns without copying anything.
          this.sqltimelog.DeleteCurrentDataRow();
          this.sqltimelog.GridControl.PrepareSummaryGrid_Size();
          this.sqltimelog.GridControl.PrepareSummaryGrid_Calculate();

          sqltimelog.GridControl.SetCaptionWithCount("Time Log Records");

          if (sqltimelog.EventHandler_AfterUpdate != null)
            sqltimelog.EventHandler_AfterUpdate();

          return;
          }

        // Copies nulls as well, so a value cleared in the card is cleared in the row.
        this.sqltimelog.CopySelected
          (
          formtimelog.sqltimelogcard,
          true, // overwrite
          true // include null values being copied to allow nulling of all null-able columns. Probably not the safest option.
          );

        // The decimal-to-int cast truncates: 1.75 hours gives 105 minutes, and 1.999 hours gives
        // 119, not 120.
        sqltimelog.MinutesDiff.Data =
          (int) (sqltimelog.Hours.Data * 60m);

        // Refreshes the joined lookup columns by hand. Each id comes from the row's foreign key
        // just copied, and each text comes from the card, so the grid shows the new names without
        // a reread.
        if (sqltimelog.sqlvoter != null)
          {
          this.sqltimelog.sqlvoter.ContactId.Data =
            this.sqltimelog.VoterId.Data;

          this.sqltimelog.sqlvoter.LastFirstMiddleName.Text =
            formtimelog.sqltimelogcard.sqlvoter.LastFirstMiddleName.Text;
          }

        sqltimelog.sqltimetype.TimeTypeId.Data =
          sqltimelog.TimeTypeId.Data;

        sqltimelog.sqltimetype.Description.Text =
          formtimelog.ctlTimeType.Text;

        if (sqltimelog.sqldatabase.IsLicense)
          {
          sqltimelog.sqlproject.ProjectId.Data =
            sqltimelog.ProjectId.Data;

          sqltimelog.sqlproject.Description.Text =
            formtimelog.ctlProject.Text;

          sqltimelog.sqlprojectcategory.ProjectCategoryId.Data =
            sqltimelog.ProjectCategoryId.Data;

          sqltimelog.sqlprojectcategory.Description.Text =
            formtimelog.ctlProjectCategory.Text;

          sqltimelog.sqltask.TaskId.Data =
            sqltimelog.TaskId.Data;

          sqltimelog.sqltask.Description.Text =
            formtimelog.ctlTask.Text;

          // SelectedIndex -1 means no client was chosen, so the client id becomes 0 and the
          // database name becomes empty.
          if (formtimelog.ctlDatabase.SelectedIndex == -1) // None
            {
            sqltimelog.sqlvoterClient.ContactId.Data = 0;
            sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName.Text = "";
            }

          else
            {
            sqltimelog.sqlvoterClient.ContactId.Data = formtimelog.ctlDatabase.GetId();
            sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName.Text = formtimelog.ctlDatabase.Text;
            }
          }

        sqltimelog.SetData();

        if (sqltimelog.EventHandler_AfterUpdate != null)
          sqltimelog.EventHandler_AfterUpdate();

        if (sqltimelog.GridControl != null)
          {
          sqltimelog.GridControl.ResizeRow(intRow);
          sqltimelog.GridControl.PrepareSummaryGrid_Calculate();
          }
        }
      finally
        {
        formtimelog.FreeResources();
        }
      }

    public override void RegisterLinks() // overridden
      {
      // TimeLogId gets a plain link. Resume gets a link whose click calls OnClickResume with the
      // row and its TimeLogId.
      sqltimelog.TimeLogId.RegisterLink();

      sqltimelog.Resume.RegisterLink
        (
        new ExtCore_Delegate_OpenExisting(OnClickResume),
        sqltimelog.TimeLogId
        );
      }
    }
  }
