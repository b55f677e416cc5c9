/*
 * Shows expenditure refunds in an exportable MDI grid list, with invoice and payee fields beside
 * each refund. The constructor builds the refund table, swaps it for the table returned by
 * CreateExportTable and hands that to the base list as sqltable. Launch opens the list from
 * another form: it reads the context from the sender and starts the list as an MDI child.
 * SetHeading defines the visible columns and their totals, and SetSqlSelect picks the fields that
 * feed them.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
  //**************************************************************
  //TrlDesk_List_ExpenditureRefund
  //**************************************************************
  public class TrlDesk_List_ExpenditureRefund : TrlDesk_Panel_List
  {
    /// <summary>
    /// Holds the refund table the list reads. After the constructor runs, it is the same object as
    /// the base sqltable, and its sqlinvoice and sqlPayee joins are what SetHeading and
    /// SetSqlSelect use.
    /// </summary>
    private TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund { get; set; }

    //==============================================================
    //TrlDesk_List_ExpenditureRefund - constructor
    //==============================================================
    public TrlDesk_List_ExpenditureRefund(TrlCore_Context context)
      : base(context)
    {
      ShowIncludeColumn  = true;
      AllowExport        = context.global.AllowExport;
      Text               = "Expenditure Refunds";
      ShowSummary_All    = true;
      sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);
      // Replaces the first table with the one CreateExportTable returns, and the cast throws
      // InvalidCastException if that result is not a refund table. The lines below act on this
      // replacement, so the link and virtual-column settings have to stay after this line.
      sqlexpenditurerefund = (TrlCore_SqlTable_ExpenditureRefund)sqlexpenditurerefund.CreateExportTable();
      sqltable          = sqlexpenditurerefund;
      // Set on the payee join, whose four fields SetHeading builds as link columns.
      sqlexpenditurerefund.sqlPayee.LinksEnabled = true;
      sqlexpenditurerefund.CreateAdditionalVirtualColumns();
      TreeNodeImage     = ExtDesk_Icon.pricelist16;
      LaunchTitle = "Expenditure Refund List";
      LaunchProgressMessage = "Preparing expenditure refund list...";
    }//TrlDesk_List_ExpenditureRefund

    //==============================================================
    //Launch
    //==============================================================
    public static new void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_List_ExpenditureRefund form = new TrlDesk_List_ExpenditureRefund(context);
      // The sender is used twice: as the source of the context and as the form stored in
      // formCreator. A sender that is not an ExtDesk_Form throws InvalidCastException here.
      form.formCreator = (ExtDesk_Form)sender;
      form.LaunchAsMDIForm(true, null);
    }//Launch

    //==============================================================
    //PrepareControls
    //==============================================================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("Expenditure Refunds");
    }// PrepareControls

    //==============================================================
    //PrepareMenu_Edit
    //==============================================================
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }//PrepareMenu_Edit

    //==============================================================
    //PrepareMenu_File
    //==============================================================
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }//PrepareMenu_File

    //==============================================================
    //SetHeading
    //==============================================================
    public override void SetHeading()
    {
      TrlCore_SqlTable_Invoice sqlinvoice = sqlexpenditurerefund.sqlinvoice;
      TrlCore_SqlTable_Payee sqlpayee = sqlexpenditurerefund.sqlPayee;
      // Deletes the existing columns first, so a repeated call rebuilds the columns instead of
      // adding to them.
      DeleteAllColumns();
      CreateIncludeColumn();
      CreateTextBoxColumn(sqlexpenditurerefund.RefundId,          "ID",             40);
      CreateTextBoxColumn_Format2(sqlexpenditurerefund.Amount,    "Refund Amount",  60);
      // Each ActivateSummary_Total sits directly after the money column it goes with. That gives
      // six totals: refund amount, invoice adjustments, discrepancy, original amount, final amount
      // and balance. Keep each pair together when moving columns.
      ActivateSummary_Total();
      CreateTextBoxColumn_Format2(sqlinvoice.AdjustmentsLegacy,   "Invoice Adjust -ments",  60);
      ActivateSummary_Total();
      CreateTextBoxColumn_Format2(sqlexpenditurerefund.Discrepancy, "Discrep -ancy",     60);
      ActivateSummary_Total();
      CreateTextBoxColumn(sqlexpenditurerefund.CheckNumber,       "Check Number",   50);
      CreateTextBoxColumn_Date(sqlexpenditurerefund.Date,         "Refund Date");
      CreateTextBoxColumn(sqlexpenditurerefund.Description,       "Description",    120);
      CreateTextBoxColumn(sqlexpenditurerefund.InvoiceId,         "Invoice ID",     50);
      CreateTextBoxColumn_Date(sqlinvoice.InvoiceDate,            "Invoice Date");
      CreateTextBoxColumn_Format2(sqlinvoice.OriginalAmount,      "Original Invoice Amount",   60);
      ActivateSummary_Total();
      CreateTextBoxColumn_Format2(sqlinvoice.FinalAmount,         "Invoice Amount",   60);
      ActivateSummary_Total();
      CreateTextBoxColumn_Format2(sqlinvoice.Balance,             "Invoice Balance",  60);
      ActivateSummary_Total();
      // The payee fields come from the sqlPayee join and are built as link columns, matching the
      // LinksEnabled flag set in the constructor.
      CreateLinkColumn(sqlpayee.PayeeId,            "Payee ID",               40);
      CreateLinkColumn(sqlpayee.CompanyName,        "Payee Company Name",     140);
      CreateLinkColumn(sqlpayee.LastName,           "Payee Last Name",        140);
      CreateLinkColumn(sqlpayee.FirstName,          "Payee First Name",       140);
    }//SetHeading

    //==============================================================
    //SetSqlSelect
    //==============================================================
    public override void SetSqlSelect()
    {
      // Selects Include plus every field SetHeading displays, though in a different order. Keep
      // the two lists matching when a column is added or removed.
      SelectClear();
      SelectColumn(sqlexpenditurerefund.Include);
      SelectColumn(sqlexpenditurerefund.RefundId);
      SelectColumn(sqlexpenditurerefund.Amount);
      SelectColumn(sqlexpenditurerefund.CheckNumber);
      SelectColumn(sqlexpenditurerefund.Date);
      SelectColumn(sqlexpenditurerefund.Description);
      SelectColumn(sqlexpenditurerefund.InvoiceId);
      SelectColumn(sqlexpenditurerefund.Discrepancy);
      SelectColumn(sqlexpenditurerefund.sqlinvoice.FinalAmount);
      SelectColumn(sqlexpenditurerefund.sqlinvoice.OriginalAmount);
      SelectColumn(sqlexpenditurerefund.sqlinvoice.AdjustmentsLegacy);
      SelectColumn(sqlexpenditurerefund.sqlinvoice.Balance);
      SelectColumn(sqlexpenditurerefund.sqlinvoice.InvoiceDate);
      SelectColumn(sqlexpenditurerefund.sqlPayee.PayeeId);
      SelectColumn(sqlexpenditurerefund.sqlPayee.CompanyName);
      SelectColumn(sqlexpenditurerefund.sqlPayee.LastName);
      SelectColumn(sqlexpenditurerefund.sqlPayee.FirstName);
    }//SetSqlSelect
  }//TrlDesk_List_ExpenditureRefund
}
