/*
 * Lists payers with their address, phone and receipts. The list has checkable rows, summary
 * values, and a New button that opens a blank payer card. The constructor attaches the payer
 * table, with its search joins, as the base list's `sqltable`. `SetSqlSelect` picks the same payer
 * fields that `SetHeading` lays out as columns, plus `Include`.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_Payer : TrlDesk_Panel_List
  {
    #region Private properties
    private TrlCore_SqlTable_Payer sqlpayer { get; set; }


    #endregion
    #region Constructors
    public TrlDesk_List_Payer(TrlCore_Context context) : base(context)
    {

      this.ShowIncludeColumn = true;
      // Enables summaries for the list; the actual total is activated in `SetHeading` once the
      // columns exist.
      this.ShowSummary_All = true;

      this.AllowExport = context.global.AllowExport;

      // SQL table
      this.sqlpayer = new TrlCore_SqlTable_Payer(context);
      this.sqlpayer.JoinSearchTables();
      this.sqltable = (ExtCore_SqlTable)sqlpayer;
      // List properties
      this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;
      this.LaunchTitle = "Payer List";
      this.LaunchProgressMessage = "Preparing payer list...";
    }

    #endregion
    #region Class methods


    /// <summary>
    /// A record ID of 0 prepares the card for a new payer. `Prepare` must run before the launch so
    /// the card holds its defaults when shown.
    /// </summary>
    public override void ActionOpenNew()
    {
      TrlDesk_Card_Payer panel = new TrlDesk_Card_Payer(this.context, this);

      // Open window with all default values
      panel.RecordID = 0;
      panel.Prepare();

      // Launch window
      panel.LaunchAsMDIForm();
    }


    public static void Launch(object sender, EventArgs eventargs)
    {

      // The context is taken from the sender, which is then also cast to `ExtDesk_Form`, so the
      // sender must be a desk form.
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_List_Payer panel = new TrlDesk_List_Payer(context);

      panel.formCreator = (ExtDesk_Form)sender;
      panel.LaunchAsMDIForm(true);
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.SetWindowTitle("Payer List");

      // Users without financial update rights cannot start new payers from this list.
      if (!context.global.AllowUpdate_Financial)
        this.DisableNewButton();
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }

    public override void SetHeading()
    {
      // Existing columns are deleted first, so the include column and payer columns are rebuilt
      // from an empty grid on each call.
      this.DeleteAllColumns();
      this.CreateIncludeColumn();
      this.CreateLinkColumn(sqlpayer.PayerId, "ID", 35);
      this.CreateLinkColumn(sqlpayer.CompanyName, "Company Name", 190);
      this.CreateLinkColumn(sqlpayer.FirstName, "First Name", 100);
      this.CreateLinkColumn(sqlpayer.LastName, "Last Name", 100);
      this.CreateTextBoxColumn(sqlpayer.Street, "Street", 190);
      this.CreateTextBoxColumn(sqlpayer.Street2, "Street 2", 5);
      this.CreateTextBoxColumn(sqlpayer.City, "City", 100);
      this.CreateTextBoxColumn(sqlpayer.State, "State", 40);
      this.CreateTextBoxColumn(sqlpayer.ZipCode, "Zip Code", 80);
      this.CreateTextBoxColumn(sqlpayer.Phone, "Phone", 90);
      this.CreateTextBoxColumn_Format2(sqlpayer.Receipts, "Receipts", 70);
      // Turns on the total summary after the numeric Receipts column has been created.
      ActivateSummary_Total();
    }

    public override void SetSqlSelect()
    {
      SelectClear();

      // `Include` backs the checkbox column; the other fields match the heading's columns one for
      // one.
      this.SelectColumn(this.sqlpayer.Include);
      this.SelectColumn(this.sqlpayer.PayerId);
      this.SelectColumn(this.sqlpayer.CompanyName);
      this.SelectColumn(this.sqlpayer.FirstName);
      this.SelectColumn(this.sqlpayer.LastName);
      this.SelectColumn(this.sqlpayer.Street);
      this.SelectColumn(this.sqlpayer.Street2);
      this.SelectColumn(this.sqlpayer.City);
      this.SelectColumn(this.sqlpayer.State);
      this.SelectColumn(this.sqlpayer.ZipCode);
      this.SelectColumn(this.sqlpayer.Phone);
      this.SelectColumn(this.sqlpayer.Receipts);
    }




    #endregion
  }
}
