using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   /// <summary>
   /// Returned check of an invoice payment: the committee's check to the payee came back
   /// uncashed. Writes a bank transaction that gives the amount back to the paying account and a
   /// negative payment on the same invoice that refers to it and to the returned payment, in one
   /// audit transaction, like the contribution returned-check dialog.
   /// </summary>
   public class TrlDesk_Compact_InvoiceReturnedCheck : TrlDesk_Panel_Process
   {
      public ExtDesk_DecimalBox ctlAmount;
      public ExtDesk_DateTimePicker ctlDate;
      public ExtDesk_TextBox ctlMemo;

      //-----------------------------------------------------------------------
      public int ExpenditureId;
      public TrlCore_SqlTable_Expenditure sqlexpenditure;
      public TrlCore_SqlTable_Invoice sqlinvoice;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_InvoiceReturnedCheck(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = (int)TrlCore_Enum_CompactWin.InvoiceReturnedCheck;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         if (sqlexpenditure.ReturnedCheck.Data)
         {
            ExtDesk_Util.DisplayError("This payment is already a returned check.");
            return DialogResult.Abort;
         }

         ExtCore_SqlConn sqlconn = null;
         TrlCore_SqlTable_Transaction sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
         TrlCore_SqlTable_Expenditure sqlexpenditurenew = new TrlCore_SqlTable_Expenditure(context, true);

         sqltransaction.BeginAuditTran(ref sqlconn, sqlexpenditure.TableId, ExpenditureId, "Returned Check");

         // Transaction type 7 is the returned-check type the other returned-check dialogs write.
         sqltransaction.SqlInitialize();
         sqltransaction.TransactionTypeId.Data = 7;
         sqltransaction.AccountId.Data = sqlexpenditure.PaymentAccountId.Data;
         sqltransaction.Date.Data = ctlDate.Value;
         sqltransaction.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
         sqltransaction.PaymentAmount.Data = 0 - ctlAmount.Data;
         sqltransaction.Memo.Text = ctlMemo.Text;
         sqltransaction.SqlInsert(sqlconn);
         int intTransactionId = (int)sqltransaction.GetIdentity(sqlconn);

         sqlexpenditurenew.SqlInitialize();
         sqlexpenditurenew.InvoiceId.Data = sqlinvoice.InvoiceId.Data;
         sqlexpenditurenew.PayeeId.Data = sqlexpenditure.PayeeId.Data;
         sqlexpenditurenew.ElectionId.Data = sqlexpenditure.ElectionId.Data;
         sqlexpenditurenew.PaymentAccountId.Data = sqlexpenditure.PaymentAccountId.Data;
         sqlexpenditurenew.PaymentMethodTypeId.Data = sqlexpenditure.PaymentMethodTypeId.Data;
         sqlexpenditurenew.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
         sqlexpenditurenew.ExpenditureDate.Data = ctlDate.Value;
         sqlexpenditurenew.Amount.Data = 0 - ctlAmount.Data;
         sqlexpenditurenew.Memo.Text = ctlMemo.Text;
         sqlexpenditurenew.ReturnedCheck.Data = true;
         sqlexpenditurenew.ReturnedCheckExpId.Data = ExpenditureId;
         sqlexpenditurenew.ReturnedCheckTransactionId.Data = intTransactionId;
         sqlexpenditurenew.SqlInsert(sqlconn);

         sqltransaction.CommitAuditTran(ref sqlconn);

         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Returned Check";

         layout.OpenColumn();

         ExtDesk_Label label = layout.CreateLabel("Your check to the payee was returned uncashed. This creates a negative payment on the invoice and gives the amount back to the account.");
         label.Height += 20;
         label.Width += 250;

         layout.y += 10;

         // The whole payment is returned, so the amount is the payment's and read-only.
         ctlAmount = layout.CreateDecimalBox("Amount", 250, sqlexpenditure.Amount, 2);
         ctlAmount.ReadOnly = true;
         ctlDate = layout.CreateDateTimePicker("Date", 250);
         ctlDate.ShowCheckBox = false;
         ctlMemo = layout.CreateTextBox("Memo", 250, 250);
         ctlMemo.Text = "Returned Check";

         layout.CloseColumn();

         layout.BindDisplay();
      }
      //-----------------------------------------------------------------------
      public override void VerifyParameters()
      {
         if (sqlexpenditure == null)
            ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlexpenditure");

         if (sqlinvoice == null)
            ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlinvoice");
      }
   }
}
