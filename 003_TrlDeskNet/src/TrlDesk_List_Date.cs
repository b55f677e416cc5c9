/*
 * Lists dates in an editable grid, sorted on Date, with a checkbox column for the time-log open
 * state. The two constructors set the same options and differ only in whether the creating form is
 * passed to the base list. Launch uses the form-taking constructor, and the base list calls
 * SetHeading, SetSqlOrder and SetSqlSelect to build the grid and its query.
 */
using System;
using System.Collections.Generic;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_List_Date : TrlDesk_Panel_List
  {

    TrlCore_SqlTable_Date sqldate { get; set; }


    // constructor
    public TrlDesk_List_Date(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
    {

      AllowEdit = true;
      AllowExport = context.global.AllowExport;

    sqldate = new TrlCore_SqlTable_Date(context);
    base.sqltable = sqldate;

    TreeNodeImage = ExtDesk_Icon.calendar16;
      LoadDataGridAtStartup = false;

      LaunchTitle = "Date List";
      LaunchProgressMessage = "Preparing date list...";

    }

    /// <summary>
    /// Repeats the settings of the constructor above without a creating form, so a change to one
    /// constructor needs the same change in the other.
    /// </summary>
    public TrlDesk_List_Date (TrlCore_Context context) : base(context)
    {
      AllowEdit = true;
      AllowExport = context.global.AllowExport;

            sqldate = new TrlCore_SqlTable_Date(context);
            base.sqltable = sqldate;

      TreeNodeImage = ExtDesk_Icon.calendar16;
      LoadDataGridAtStartup = false;

      LaunchTitle = "Date List";
      LaunchProgressMessage = "Preparing date list...";

    }



    public override void ActionOpenNew()
    {
    }
    



    public static void Launch (object sender, EventArgs eventargs)
    {

      TrlCore_Context     temp_context      = (TrlCore_Context)sender.GetContext();

      // The sender goes to the constructor as the creating form, and it must be an ExtDesk_Form or
      // the cast throws.
      TrlDesk_Panel_List temp_panellist = new TrlDesk_List_Date(temp_context, (ExtDesk_Form)sender);

      temp_panellist.LaunchAsMDIForm(true, null);

    }


    // ===============================
    // Overridden form control
    // ===============================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {

        base.SetWindowTitle("Dates");

    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {

    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {

    }


    public override void SetHeading ()
    {

      DeleteAllColumns();
      CreateIncludeColumn();

      CreateTextBoxColumn(sqldate.DateId  , "Date ID", 1);
      CreateTextBoxColumn_Date(sqldate.Date, "Date");


      CreateCheckBoxColumn(sqldate.OpenState_TimeLog, "Open for Time Log", 60);
      // Registered right after the checkbox column so toggling Open for Time Log is picked up as
      // an edit.
      RegisterBoolChanged();

    }

    public override void SetSqlOrder()
    {
            // Sorts the query on the Date column, so rows appear in date order and not by DateId.
            sqldate.SetOrder(sqldate.Date);

    }


    public override void SetSqlSelect()
    {

            SelectClear();

            SelectColumn(sqldate.Include);
    SelectColumn(sqldate.DateId);
    SelectColumn(sqldate.Date);
    SelectColumn(sqldate.OpenState_TimeLog);

    }



    } // class
} //' module
