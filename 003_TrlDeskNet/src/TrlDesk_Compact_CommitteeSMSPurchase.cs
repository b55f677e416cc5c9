using System;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   /// <summary>
   /// Panel that buys a block of text credits for a committee. The blocks and unit prices are the
   /// price rows of the "Text message" service item; the cost is invoiced against the committee's
   /// self service balance (a service invoice with one line) and the credits are added as an SMS
   /// credit row tied to that line. When the balance does not cover the cost, the card payment
   /// panel is opened for the missing amount first.
   /// </summary>
   public class TrlDesk_Compact_CommitteeSMSPurchase : TrlDesk_Panel_Process
   {
      const int ServiceItemId_TextMessage = 50904;

      public ExtDesk_ComboBox ctlBlock;
      public ExtDesk_Label ctlBalanceLabel;

      //-----------------------------------------------------------------------
      public bool FlgCharged = false;
      public TrlCore_SqlTable_Committee sqlcommittee;
      public TrlCore_SqlTable_ServiceItemPrice sqlserviceitemprice;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_CommitteeSMSPurchase(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = (int)TrlCore_Enum_CompactWin.CommitteeSMSPurchase;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         ExtCore_SqlConn sqlconn = null;

         if (ctlBlock.SelectedIndex == -1)
         {
            ExtDesk_Util.DisplayError("Please select a block of text credits.");
            return DialogResult.Abort;
         }

         sqlserviceitemprice.FindRow(sqlserviceitemprice.ServiceItemPriceId, ctlBlock.GetId());
         if (sqlserviceitemprice.drow == null)
            throw new ExtCore_Exception();
         sqlserviceitemprice.GetData();

         int intQuantity = sqlserviceitemprice.Breakpoint.Data;
         decimal decUnitPrice = sqlserviceitemprice.UnitPrice.Data;
         decimal decCost = Decimal.Round(intQuantity * decUnitPrice, 2);
         string strDescription = intQuantity.ToString("N0") + " text message credits";

         DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, strDescription + " will cost " + decCost.ToString("c") + ", taken from your self service balance.  Do you wish to proceed?");
         if (dialogresult != DialogResult.OK)
            return DialogResult.Abort;

         // Funds first: the balance must cover the cost before the invoice is written.
         decimal decBalance = GetServiceBalance();
         if (decBalance < decCost)
         {
            TrlDesk_Compact_CommitteeCardPayment formpanel = new TrlDesk_Compact_CommitteeCardPayment(context, globalDesk.formMain);
            formpanel.sqlcommitteexxxx = sqlcommittee;
            formpanel.FlgLaunchFromSelfServicePurchase = true;
            formpanel.AmtFromCallingWindow = decCost - decBalance;
            formpanel.LaunchAsModalDialog();
            try
            {
               if (!formpanel.FlgCharged)
                  return DialogResult.Abort;
            }
            finally
            {
               formpanel.FreeResources();
            }
            FlgCharged = true;
         }

         TrlCore_SqlTable_ServiceInvoice sqlserviceinvoice = new TrlCore_SqlTable_ServiceInvoice(context);
         TrlCore_SqlTable_ServiceInvoiceLine sqlserviceinvoiceline = new TrlCore_SqlTable_ServiceInvoiceLine(context);
         TrlCore_SqlTable_SmsCredit sqlsmscredit = new TrlCore_SqlTable_SmsCredit(context);
         sqlserviceinvoice.SelectAll();
         sqlserviceinvoiceline.SelectAll();
         sqlsmscredit.SelectAll();

         sqlserviceinvoice.BeginAuditTran(ref sqlconn, sqlserviceinvoice.TableId, 0, "Purchase Text Credits");
         sqlserviceinvoice.SqlInitialize();
         sqlserviceinvoiceline.SqlInitialize();
         sqlsmscredit.SqlInitialize();

         sqlserviceinvoice.CommitteeId.Data = sqlcommittee.CommitteeId.Data;
         sqlserviceinvoice.InvoiceDate.Data = DateTime.Now;
         sqlserviceinvoice.Description.Text = strDescription;
         sqlserviceinvoice.SubTotal.Data = decCost;
         sqlserviceinvoice.SalesTax.Data = 0;
         sqlserviceinvoice.Total.Data = decCost;
         sqlserviceinvoice.SqlInsert(sqlconn);

         sqlserviceinvoiceline.ServiceInvoiceId.Data = sqlserviceinvoice.ServiceInvoiceId.Data;
         sqlserviceinvoiceline.CommitteeId.Data = sqlcommittee.CommitteeId.Data;
         sqlserviceinvoiceline.ServiceItemId.Data = ServiceItemId_TextMessage;
         sqlserviceinvoiceline.Description.Text = strDescription;
         sqlserviceinvoiceline.Quantity.Data = intQuantity;
         sqlserviceinvoiceline.UnitPrice.Data = decUnitPrice;
         sqlserviceinvoiceline.Extension.Data = decCost;
         sqlserviceinvoiceline.SalesTax.Data = 0;
         sqlserviceinvoiceline.Total.Data = decCost;
         sqlserviceinvoiceline.SqlInsert(sqlconn);

         sqlsmscredit.CommitteeId.Data = sqlcommittee.CommitteeId.Data;
         sqlsmscredit.CreditDate.Data = DateTime.Now;
         sqlsmscredit.QuantityPurchased.Data = intQuantity;
         sqlsmscredit.QuantityUsed.Data = 0;
         sqlsmscredit.QuantityReserved.Data = 0;
         sqlsmscredit.ServiceInvoiceLineId.Data = sqlserviceinvoiceline.ServiceInvoiceLineId.Data;
         sqlsmscredit.Note.Text = strDescription;
         sqlsmscredit.SqlInsert(sqlconn);

         sqlserviceinvoice.CommitAuditTran(ref sqlconn);

         FlgCharged = true;
         ExtCore_Util.DisplayResult(context, this, strDescription + " have been added to your account.");

         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      public decimal GetServiceBalance()
      {
         TrlCore_SqlTable_Committee sqlcommitteeBalance = new TrlCore_SqlTable_Committee(context);
         sqlcommitteeBalance.SelectColumn(sqlcommitteeBalance.CommitteeId);
         sqlcommitteeBalance.SelectColumn(sqlcommitteeBalance.ServiceBalance);
         sqlcommitteeBalance.SelectColumn(sqlcommitteeBalance.ServiceInvoiceTotal);
         sqlcommitteeBalance.SelectColumn(sqlcommitteeBalance.ServicePaymentTotal);
         sqlcommitteeBalance.AltWhere(sqlcommitteeBalance.CommitteeId, "=", sqlcommittee.CommitteeId.Data);
         sqlcommitteeBalance.Clear();
         sqlcommitteeBalance.SqlLoad();

         if (sqlcommitteeBalance.dtable.Rows.Count == 0 || sqlcommitteeBalance.GetData(0) != 0)
            throw new ExtCore_Exception("Problems refreshing self service balance - unable to obtain data.");

         return sqlcommitteeBalance.ServiceBalance.Data;
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Purchase Text Credits";

         layout.intLabelWidth = 125;
         layout.OpenSection();
         layout.OpenColumn();

         ExtDesk_Label lbl = layout.CreateLabel("Self service balance:", 235);
         lbl.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
         layout.NewLine();
         ctlBalanceLabel = layout.CreateLabel(GetServiceBalance().ToString("c"), 235, true);
         ctlBalanceLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
         layout.y += 5;

         ctlBlock = layout.CreateComboBox("Text Credits", 300, 0);
         PrepareControls_Block();

         layout.CloseColumn();
         layout.CloseSection();
      }
      //-----------------------------------------------------------------------
      public void PrepareControls_Block()
      {
         // One entry per price row of the text message item, smallest block first; the item id is
         // the price row id.
         sqlserviceitemprice = new TrlCore_SqlTable_ServiceItemPrice(context);
         sqlserviceitemprice.SelectAll();
         sqlserviceitemprice.AltWhere(sqlserviceitemprice.ServiceItemId, "=", ServiceItemId_TextMessage);
         sqlserviceitemprice.SetOrder(sqlserviceitemprice.Breakpoint);
         sqlserviceitemprice.SqlLoad(null);

         for (int intRow = 0; intRow < sqlserviceitemprice.dtable.Rows.Count; intRow++)
         {
            sqlserviceitemprice.GetData(intRow);
            string strText = sqlserviceitemprice.Label2.Text + " at " + sqlserviceitemprice.UnitPrice.Data.ToString("c3") + " each";
            if (sqlserviceitemprice.Label1.Text != "")
               strText += " (" + sqlserviceitemprice.Label1.Text + ")";
            ctlBlock.Add(strText, sqlserviceitemprice.ServiceItemPriceId.Data);
         }
      }
   }
}
