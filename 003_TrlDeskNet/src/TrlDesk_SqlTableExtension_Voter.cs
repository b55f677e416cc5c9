/*
 * Connects the voter table to the desktop UI. GetSearch builds a voter search on the table's
 * database. OnFormatFilter opens a filter dialog limited by what the clicked column supports.
 * OpenExisting first checks the record and its delete date with its own query, then loads the grid
 * row into the root table and opens the voter card. Two static helpers fill a checked list panel
 * and a combobox with a fixed set of named ids.
 */
using System.ComponentModel; // Win Forms
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_SqlTableExtension_Voter: ExtCore_SqlTableExtension
    {
    public TrlCore_Context context
      {
      get
        {
        return (TrlCore_Context) base.context;
        }
      }

    public TrlDesk_SqlTableExtension_Voter
      (
      TrlCore_Context       context,
      TrlCore_SqlTable_Voter sqlvoter
      )

    : base
      (
      context,
      sqlvoter
      )

    // Constructor.

      {
      RegisterLinks();
      }

    public TrlCore_SqlTable_Voter sqlvoter
      {
      get
        {
        return (TrlCore_SqlTable_Voter) this.sqltable;
        }
      }

    public override object GetSearch() // overridden
      {
      // Unlike the other searches in this namespace, the voter search also receives the table's
      // database.
      TrlDesk_Search_Voter search =
        new TrlDesk_Search_Voter(context, sqlvoter.sqldatabase);

      search.sqlvoter = this.sqlvoter;

      return search;
      }

    /// <summary>
    /// Adds nine fixed name and id pairs, each with false as the third AddFull argument; context is
    /// not read.
    /// </summary>
    public static void LoadCheckedListPanel_TrailBlazerEmployees
      (
      TrlCore_Context            context,
      ExtDesk_CheckedListPanel checkedlistpanel
      )
      {
      checkedlistpanel.AddFull("Adams, Carl"      ,    37, false);
      checkedlistpanel.AddFull("Baker, Ned"       ,    27, false);
      checkedlistpanel.AddFull("Baker, Owen"      ,    38, false);
      checkedlistpanel.AddFull("Cole, Dana"       , 101630, false);
      checkedlistpanel.AddFull("Drake, Eli"       ,  40841, false);
      checkedlistpanel.AddFull("Ellis, Finn"      ,   461, false);
      checkedlistpanel.AddFull("Frost, Glen"      , 53161, false);
      checkedlistpanel.AddFull("Grant, Hugo"      ,   2562, false);
      checkedlistpanel.AddFull("Hayes, Ivan"      ,   4011, false);
      }

    /// <summary>
    /// Adds the same nine pairs as the panel loader but in a different order, so combobox positions
    /// do not match panel positions.
    /// </summary>
    public static void LoadCombobox_TrailBlazerEmployees
      (
      TrlCore_Context     context,
      ExtDesk_ComboBox combobox
      )
      {
      combobox.Add("Adams, Carl"       ,    37);
      combobox.Add("Drake, Eli"        ,  40841);
      combobox.Add("Baker, Ned"        ,    27);
      combobox.Add("Baker, Owen"       ,    38);
      combobox.Add("Cole, Dana"        , 101630);
      combobox.Add("Ellis, Finn"       ,   461);
      combobox.Add("Frost, Glen"       , 53161);
      combobox.Add("Grant, Hugo"       ,   2562);
      combobox.Add("Hayes, Ivan"       ,   4011);
      }

    public override void OnFormatFilter // override.
      (
      ExtCore_DataTable     datatable,
      DataRow             datarow,
      ExtCore_DescObj        descobj
      )

    // descobj is the column object which occurred when the format filter button was clicked.

      {
      TrlDesk_Compact_FormatFilter filterform =
        new TrlDesk_Compact_FormatFilter
        (
        context,
        sqlvoter.panelformOwner_Actual
        );

      filterform.sqltabletrl = sqlvoter;
      filterform.Datatable = datatable;
      filterform.Datarow = datarow;

      // These are set true before the descobj checks, so the checks can still turn them off;
      // setting them after would undo those checks. Committee filtering is only switched off here,
      // otherwise it keeps the form's default.
      filterform.IncludeElectionFilter = true; // originally true, except tweets.
      filterform.IncludeEventFilter = true; // originally true, except tweets.

      if (!descobj.FilteringByCommitteeSupported)
        filterform.IncludeCommitteeFilter = false;

      if (!descobj.FilteringByElectionSupported)
        filterform.IncludeElectionFilter = false;

      filterform.LaunchAsModalDialog();
      filterform.FreeResources();
      }

    public override void OpenExisting
      (
      int intRow,
      int intId
      )

    // override.

      {
      // A separate table on the same database reads just the id, name and delete-date columns for
      // intId, so the check leaves the grid's own table untouched.
      TrlCore_SqlTable_Voter sqlvoterRecord =
        new TrlCore_SqlTable_Voter(
        context,
        sqlvoter.sqldatabase
        );

      sqlvoterRecord.SelectColumn(sqlvoterRecord.ContactId);
      sqlvoterRecord.SelectColumn(sqlvoterRecord.LastName);
      sqlvoterRecord.SelectColumn(sqlvoterRecord.FirstName);
      sqlvoterRecord.SelectColumn(sqlvoterRecord.MiddleName);
      sqlvoterRecord.SelectColumn(sqlvoterRecord.DeleteDate);

      sqlvoterRecord.AltWhere(sqlvoterRecord.ContactId, "=", intId);

      int intCount =
        sqlvoterRecord.SqlReadConditional(null);

      if (intCount != 0)
        {
        ExtDesk_MessageBox.DisplayError
          (
          null,
          context.global.VoterTitle +
          " id = " + intId + " not present in database"
          );

        return;
        }

      // A non-null DeleteDate marks a removed record. The message names it through
      // GetFullNameWithId and prints the date as MM/dd/yyyy.
      if (!sqlvoterRecord.DeleteDate.NullValue)
        {
        ExtDesk_MessageBox.DisplayError
          (
          null,
          context.global.VoterTitle + " \"" +
          sqlvoterRecord.GetFullNameWithId() + "\" not present in database -- was deleted on " +
          sqlvoterRecord.DeleteDate.Data.ToString("MM/dd/yyyy") + "."
          );

        return;
        }

      // Saved here and restored after launch, so opening the card leaves the global window state
      // as it was.
      FormWindowState formwindowstateValue = context.GlobalDesk().FormWindowState;

      // The card is fed from the root table: GetDataThruView copies grid row intRow into it. Its
      // current DataRow and a reference to it are then handed to the card as its caller.
      ExtCore_SqlTable search =
        sqlvoter.FindRootSqlTable();

      search.GetDataThruView(intRow); // overwrite search with data of searching form grid row.

      TrlDesk_Card_Voter formvoter =
        new TrlDesk_Card_Voter(
        context,
        search.panelformOwner_Actual,
        (TrlCore_SqlDatabase) search.sqldatabase
        );

      formvoter.RecordID = intId;

      formvoter.CallerDataRow = search.drow;

      formvoter.sqltableCaller =
        ExtCore_SqlTable.GetReference_Static(context, search);

      formvoter.LaunchTitle = sqlvoter.GetFullNameIfSelected();

      formvoter.LaunchAsMDIForm(true, null); // May be invisible -- see function.

      // Debug text is set only in developer mode and only for one particular user id.
      if (context.global.Developer)
        {
        if (context.global.UserId == 5)
          context.global.SetDebugText();
        }

      context.GlobalDesk().FormWindowState = formwindowstateValue;
      }

    public override void RegisterLinks()
      {
      // The id and every name column, including the combined LastFirstMiddleName, become links.
      sqlvoter.ContactId.RegisterLink();
      sqlvoter.FirstName.RegisterLink();
      sqlvoter.MiddleName.RegisterLink();
      sqlvoter.LastName.RegisterLink();
      sqlvoter.LastFirstMiddleName.RegisterLink();
      }
    }
  }
