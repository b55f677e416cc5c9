/*
 * Links a time requirement table to the desktop UI. The constructor registers the id link,
 * GetSearch returns a search bound to the table, and OpenExisting edits one record in a modal
 * card. After the dialog, a delete made in the card removes the grid row. Otherwise the card's
 * values are copied into the current row, and the grid's row height and totals are refreshed.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_TimeRequirement: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        // Narrows the base context; the cast throws InvalidCastException if the base holds another
        // type.
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_TimeRequirement
      (
      TrlCore_Context           context,
      TrlCore_SqlTable_TimeRequirement sqltimerequirement
      )

    : base
      (
      context,
      sqltimerequirement
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_TimeRequirement sqltimerequirement
      {
      get
        {
        return (TrlCore_SqlTable_TimeRequirement) this.sqltable;
        }
      }

    public override object GetSearch() // overridden
      {
      TrlDesk_Search_TimeRequirement search =
        new TrlDesk_Search_TimeRequirement(context);

      search.sqltimerequirement = sqltimerequirement;

      return search;
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      TrlDesk_Card_TimeRequirement formtimerequirement =
        new TrlDesk_Card_TimeRequirement
        (
        context,
        sqltimerequirement.panelformOwner
        );

      formtimerequirement.RecordID = intId;

      formtimerequirement.sqltimerequirementcaller = sqltimerequirement;

      formtimerequirement.PublishDelete = false; // must be false.

      formtimerequirement.LaunchAsModalDialog(); // Occurs HERE.

      try
        {
        if (formtimerequirement.DeleteOccurred) // launching form gets this so that it may remove displayed text, etc.
          {
          this.sqltimerequirement.DeleteCurrentDataRow();
          this.sqltimerequirement.GridControl.PrepareSummaryGrid_Size();
          this.sqltimerequirement.GridControl.PrepareSummaryGrid_Calculate();

          sqltimerequirement.GridControl.SetCaptionWithCount("Time Requirement Records");
          return;
          }

        // Copies the card's table into the current row, nulls included. The joined voter id is
        // then taken from the row's VoterId and the name from the card's name control.
        this.sqltimerequirement.CopySelected((TrlCore_SqlTable)
          formtimerequirement.sqltimerequirement,
          true, // overwrite
          true // include null values being copied to allow nulling of all null-able columns. Probably not the safest option.
          );

        sqltimerequirement.sqlvoter.ContactId.Data =
          sqltimerequirement.VoterId.Data;

        sqltimerequirement.sqlvoter.LastFirstMiddleName.Text =
          formtimerequirement.ctlName.Text;

        sqltimerequirement.SetData();

        // Only word-wrapped grids get the row resized; totals are recalculated in either case.
        if (sqltimerequirement.GridControl.WordWrapActive)
          sqltimerequirement.GridControl.ResizeRow(intRow);

        sqltimerequirement.GridControl.PrepareSummaryGrid_Calculate();
        }
      finally
        {
        formtimerequirement.FreeResources();
        }
      }

    public override void RegisterLinks() // overridden
      {
      // Only the id column is registered as a link for this table.
      sqltimerequirement.TimeRequirementId.RegisterLink();
      }
    }
  }
