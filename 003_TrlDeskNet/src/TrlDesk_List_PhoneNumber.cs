/*
 * Lists phone numbers with their committee and assignment date. New records are added through a
 * modal phone-number card. The constructor sets the phone-number table as the base list's
 * `sqltable`. `SetSqlSelect` picks the fields that `SetHeading` turns into columns.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_PhoneNumber : TrlDesk_Panel_List
  {
    #region Private properties
    private TrlCore.TrlCore_SqlTable_PhoneNumber sqlphonenumber { get; set; }

    #endregion
    #region Constructors
    public TrlDesk_List_PhoneNumber(TrlCore_Context context) : base(context)
    {

      this.AllowExport = context.global.AllowExport;

      // SQL table
      this.sqlphonenumber = new TrlCore.TrlCore_SqlTable_PhoneNumber(context);
      this.sqltable = (ExtCore_SqlTable)sqlphonenumber;
      // List properties
      this.TreeNodeImage = ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Phone Number List";
      this.LaunchProgressMessage = "Preparing Phone Number list...";
    }
    #endregion
    #region Class methods

    public override void ActionOpenNew()
    {
      // Uses record ID 0 and `Prepare` to open a card for a new number.
      TrlDesk_Card_PhoneNumber panel = new TrlDesk_Card_PhoneNumber(context, this);

      panel.RecordID = 0;
      panel.Prepare();

      // Launch window as modal dialog
      panel.LaunchAsModalDialog();
      // Ensure memory is freed
      panel.FreeResources();
    }

    public override void ActionRefresh()
    {
      this.StandardRefresh();
    }

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {

      // The sender supplies the context and is cast to `ExtDesk_Form`, so it must be a desk form.
      TrlDesk_List_PhoneNumber panel = new TrlDesk_List_PhoneNumber((TrlCore_Context)sender.GetContext());

      panel.formCreator = (ExtDesk_Form)sender;
      panel.LaunchAsMDIForm(true);
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.SetWindowTitle("Phone Numbers");
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }

    public override void SetHeading()
    {
      // Columns are cleared first, so each call builds the grid from the include column onward.
      this.DeleteAllColumns();
      this.CreateIncludeColumn();
      this.CreateLinkColumn(sqlphonenumber.PhoneNumberId, "ID", 35);
      this.CreateTextBoxColumn(sqlphonenumber.CommitteeId, "Committee Id", 35);
      this.CreateTextBoxColumn(sqlphonenumber.PhoneNumber, "Phone Number", 100);
      // A date-only column, unlike the date-and-time columns used in the payee lock list.
      this.CreateTextBoxColumn_Date(sqlphonenumber.DateAssigned, "Assigned");
    }

    public override void SetSqlSelect()
    {
      SelectClear();

      // `Include` backs the checkbox column. The other four fields are the ones shown by
      // `SetHeading`, listed here in a different order.
      this.SelectColumn(this.sqlphonenumber.Include);
      this.SelectColumn(this.sqlphonenumber.CommitteeId);
      this.SelectColumn(this.sqlphonenumber.DateAssigned);
      this.SelectColumn(this.sqlphonenumber.PhoneNumber);
      this.SelectColumn(this.sqlphonenumber.PhoneNumberId);
    }


    #endregion
  }
}
