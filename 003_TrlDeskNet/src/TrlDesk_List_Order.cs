/*
 * Lists sales orders together with their purchaser, status, event and payment type, using an order
 * table joined to its search tables. The constructor turns on edit, file and summary features,
 * labels the billing and shipping address tables, and leaves the grid empty at startup. A
 * developer-only action recomputes the amount fields of each included order from its order lines,
 * writing only changed rows, each in its own audited transaction. New orders open in an order card
 * that receives this list's table.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_Order : TrlDesk_Panel_List
  {
    /// <summary>
    /// Public and assigned to sqltable, so the panel and any caller share one order table.
    /// </summary>
    public TrlCore.TrlCore_SqlTable_Order sqlorder { get; set; }
    /// <summary>
    /// Shortcut to sqlorder.sqlvoter, taken after the optional organization join.
    /// </summary>
    private TrlCore.TrlCore_SqlTable_Voter sqlvoter;

    public TrlDesk_List_Order(TrlCore.TrlCore_Context context)
      : base(context)
    {
      this.EnableMenuEdit = true;
      this.EnableMenuFile = true;
      this.EnableMenuFileInternal = true;
      this.ShowIncludeColumn = true;
      // The grid is not filled when the panel opens.
      this.LoadDataGridAtStartup = false;
      this.ShowNewButton = false;
      this.ShowNewButton = true;
      this.ShowSummary_All = true;
      this.AllowExport = context.global.AllowExport;
      this.AllowEdit = true;
      this.sqlorder = new TrlCore.TrlCore_SqlTable_Order(context);
      this.sqlorder.JoinSearchTables();
      // In internal marketing mode the voter table is also outer-joined to organizations.
      if (this.context.global.IsInternalMarketingMode) this.sqlorder.sqlvoter.JoinOuter_Organization();
      this.sqlvoter = this.sqlorder.sqlvoter;
      this.sqlvoter.LinksEnabled = true;
      this.sqlorder.sqlevent.LinksEnabled = true;
      // The suffixes tell apart the two address tables, which would otherwise share a display
      // name.
      this.sqlorder.sqladdressBilling.DisplayName += " [Billing]";
      this.sqlorder.sqladdressShipping.DisplayName += " [Shipping]";
      this.sqltable = this.sqlorder;
      this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
      this.LaunchTitle = "Sales Orders";
      this.LaunchProgressMessage = "Preparing Sales Order List...";
    }

    public override void ActionOpenNew()
    {
      TrlDesk_Card_Order card;

      card = new TrlDesk_Card_Order(this.context, this);
      card.RecordID = 0;
      // The card gets this list's order table. It is launched as an MDI form rather than as a
      // modal dialog, so it is not freed here.
      card.sqlordercaller = this.sqlorder;
      card.LaunchAsMDIForm();
    }
    public static void Launch(System.Object sender, EventArgs eventargs)
    {
      var context = (TrlCore.TrlCore_Context)sender.GetContext();

      TrlDesk_Panel_List panel = new TrlDesk_List_Order(context);
      panel.formCreator = (ExtDesk_Form)sender;
      panel.LaunchAsMDIForm(true);
    }
    public void OnClickFixAmount(object sender, EventArgs evArgs)
    {
      bool blnUpdate;
      string strMessage;
      int intUpdatedRows = 0;
      decimal decOrderLineSum;
      DialogResult eResult;
      int intI;
      ExtCore.ExtCore_SqlConn eConn = null;

      strMessage = "For each included order, this function will set the order amount to the total of its order line amounts.";
      eResult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
      // Anything other than OK cancels the operation before any data is touched.
      if (eResult != DialogResult.OK) return;

      // This Open/Close pair wraps the EnsureSelected calls, so that every field the loop reads or
      // writes is in the fetched data.
      this.sqlorder.EnsureDataPresentOpen();
      this.sqlorder.EnsureSelected(this.sqlorder.OrderId);
      this.sqlorder.EnsureSelected(this.sqlorder.AmountBeforeDiscount);
      this.sqlorder.EnsureSelected(this.sqlorder.Discount);
      this.sqlorder.EnsureSelected(this.sqlorder.Amount);
      this.sqlorder.EnsureSelected(this.sqlorder.AmountOpen);
      this.sqlorder.EnsureSelected(this.sqlorder.AmountPaid);
      this.sqlorder.EnsureDataPresentClose();
      // If fetching was cancelled, the method returns without showing the progress bar.
      if (this.sqlorder.EnsureDataPresentCancelled) return;

      this.ProgressOpen(this.sqlorder.ViewRowCount);
      try
      {
        for (intI = 0; intI < this.sqlorder.ViewRowCount; intI++)
        {
          // The row is loaded before the cancel check, and a cancel stops the loop with no further
          // updates.
          this.sqlorder.GetDataThruView(intI);
          if (this.ProgressCancel) break;
          this.ProgressStep("Processing " + intI.ToString() + " of " + this.sqlorder.ViewRowCount.ToString());
          // Rows that are not included still step the progress bar but are never changed.
          if (!this.sqlorder.RowIncluded) continue;

          decOrderLineSum = this.sqlorder.GetOrderLineExtensionTotal();

          blnUpdate = false;

          // Order matters, because each line reads the value just assigned above it. With lines
          // totalling 100, a discount of 10 and a gateway fee of 2, Amount becomes 92; with 50
          // paid, AmountOpen becomes 42. blnUpdate becomes true if any of the three values
          // changes.
          this.sqlorder.AmountBeforeDiscount.AssignIfDifferent(decOrderLineSum, ref blnUpdate);
          this.sqlorder.Amount.AssignIfDifferent(this.sqlorder.AmountBeforeDiscount.Data - this.sqlorder.Discount.Data + this.sqlorder.AmountBuyerOptedGatewayFee.Data, ref blnUpdate);
          this.sqlorder.AmountOpen.AssignIfDifferent(this.sqlorder.Amount.Data - this.sqlorder.AmountPaid.Data, ref blnUpdate);

          // Each changed order is saved in its own audited transaction, so rows saved before a
          // failure stay saved. The count includes only rows that were written.
          if (blnUpdate)
          {
            this.sqlorder.BeginAuditTran(ref eConn, 0, 0, "Fix Order Amounts");
            this.sqlorder.SqlUpdate(eConn, (long)this.sqlorder.OrderId.Data);
            this.sqlorder.CommitAuditTran(ref eConn);
            intUpdatedRows++;
          }
        }
      }
      finally
      {
        // Closes the progress display even if the loop throws or is cancelled.
        this.ProgressClose();
      }

      ExtCore_Util.DisplayResult(this.context, this, "Operation complete - " + intUpdatedRows.ToString() + " updated.");
    }
    public void OnClickSetStatus_Filled(object sender, EventArgs eventargs)
    {
      MessageBox.Show("TODO:");
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("Sales Orders");
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
      menuedit.Add("Set Status = Filled", this.OnClickSetStatus_Filled);
    }
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // The print entries are added through base.MenuButton_File, not through the menufile
      // parameter.
      base.MenuButton_File.Add("Print Preview...", this.OnClickPrintPreview);
      base.MenuButton_File.Add("Print...", this.OnClickPrint);
      if (this.context.global.Developer)
      {
        menufileinternalsi.Add("[Internal] Fix order amounts", this.OnClickFixAmount);
      }
    }
    public override void SetHeading()
    {
      // Set to false so that the grid can be edited, matching AllowEdit in the constructor.
      this.DataGridUnit.ReadOnly = false;
      base.DeleteAllColumns();

      base.CreateIncludeColumn();
      base.CreateLinkColumn(this.sqlorder.OrderId, strHeading: "Order ID", intWidth: 50);
      // Columns with width 0 (contact, status and event IDs) are still created, with width 0.
      base.CreateLinkColumn(this.sqlorder.sqlvoter.ContactId, strHeading: "Purchaser " + this.context.global.VoterTitle + " ID", intWidth: 0);
      base.CreateTextBoxColumn_Date(this.sqlorder.OrderDate, strHeading: "Date Ordered");
      base.CreateLinkColumn(this.sqlorder.sqlvoter.LastName, strHeading: "Purchaser Last Name", intWidth: 80);
      base.CreateLinkColumn(this.sqlorder.sqlvoter.FirstName, strHeading: "Purchaser First Name", intWidth: 80);
      base.CreateLinkColumn(this.sqlorder.sqlvoter.MiddleName, strHeading: "Purchaser Middle Name", intWidth: 60);
      // Follows the middle name column, after the order ID, contact ID, date and purchaser name
      // columns.
      base.FreezeColumn();
      base.CreateTextBoxColumn(this.sqlorder.sqlorderstatus.OrderStatusId, strHeading: "Order Status ID", intWidth: 0);
      base.CreateTextBoxColumn(this.sqlorder.sqlorderstatus.OrderStatus, strHeading: "Order Status", intWidth: 60);
      base.CreateLinkColumn(this.sqlorder.sqlevent.EventId, strHeading: "Event ID", intWidth: 0);
      base.CreateLinkColumn(this.sqlorder.sqlevent.EventName, strHeading: "Event Name", intWidth: 150);
      base.CreateTextBoxColumn_Format2(this.sqlorder.Amount, strHeading: "Amount", intWidth: 60);
      // Each ActivateSummary_Total call comes directly after one of the money columns Amount,
      // Amount Paid and Amount Open; keep those pairs together if the columns are reordered.
      base.ActivateSummary_Total();
      base.CreateTextBoxColumn(this.sqlorder.sqlpaymenttype.Description, strHeading: "Payment Type", intWidth: 150);
      base.CreateDecimalColumn(this.sqlorder.AmountPaid, strHeading: "Amount Paid", intWidth: 60);
      base.ActivateSummary_Total();
      base.CreateDecimalColumn(this.sqlorder.AmountOpen, strHeading: "Amount Open", intWidth: 60);
      base.ActivateSummary_Total();
    }
    public override void SetSqlSelect()
    {
      base.SelectClear();

      base.SelectColumn(this.sqlorder.Include);
      base.SelectColumn(this.sqlorder.OrderId);
      base.SelectColumn(this.sqlorder.OrderDate);
      base.SelectColumn(this.sqlorder.Amount);
      base.SelectColumn(this.sqlorder.AmountPaid);
      base.SelectColumn(this.sqlorder.AmountOpen);
      base.SelectColumn(this.sqlorder.sqlevent.EventId);
      base.SelectColumn(this.sqlorder.sqlevent.EventName);
      base.SelectColumn(this.sqlorder.sqlorderstatus.OrderStatusId);
      base.SelectColumn(this.sqlorder.sqlorderstatus.OrderStatus);
      base.SelectColumn(this.sqlorder.sqlvoter.ContactId);
      base.SelectColumn(this.sqlorder.sqlvoter.LastName);
      base.SelectColumn(this.sqlorder.sqlvoter.FirstName);
      base.SelectColumn(this.sqlorder.sqlvoter.MiddleName);
      // Every field that SetHeading shows is selected here, plus Include and the payment type ID,
      // which has no column.
      base.SelectColumn(this.sqlorder.sqlpaymenttype.PaymentTypeId);
      base.SelectColumn(this.sqlorder.sqlpaymenttype.Description);
    }
  }
}
