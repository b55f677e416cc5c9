/*
 * Provides the grid-and-edit panel for a loan's payments. PrepareTable casts the base table.
 * PreparePanel builds editors for the date, the money fields, the description, the transaction
 * type, the check number and the bank account, and fills both combo boxes from lookup tables.
 * PrepareGrid adds money columns with totals plus a transaction id column one unit wide. Deleting
 * a stored row records its transaction id in AryTransDeleted before the base delete runs, and
 * every editor is locked when financial updates are not allowed.
 */
#region Using directives
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion


namespace TrlDeskNet
{
  public class TrlDesk_GridPanel_LoanPayment : TrlDesk_GridPanel
  {

//==============================================================================
#region CLASS-Level Variables, Properties 
//  declare class-level variables

    public ExtCore_ArrayList AryTransDeleted { get; set; }

    private ExtDesk_CheckBox ctlCbPaymentCleared { get; set; }
    private ExtDesk_CheckBox ctlCbPaymentPaid { get; set; }

    private ExtDesk_ComboBox ctlAccount { get; set; }
    public ExtDesk_ComboBox ctlPaymentExpenditureType { get; set; }

    private ExtDesk_DateTimePicker ctlLoanDate { get; set; }

    private ExtDesk_DecimalBox ctlAmount { get; set; }
    /// <summary>
    /// Created only when context.global.Developer is set, so this may be null.
    /// </summary>
    private ExtDesk_DecimalBox ctlAmountForgiven { get; set; }
    private ExtDesk_DecimalBox ctlInterest { get; set; }
    private ExtDesk_DecimalBox ctlPrincipal { get; set; }


//  declare class-level properties
    public ExtDesk_Layout Layout { get; set; }
    private ExtDesk_TextBox ctlCheckNumber { get; set; }
    private ExtDesk_TextBox ctlDescription { get; set; }

    public TrlDesk_Card_Loan_Payment FormCardLoanPayment { get; set; }

    public TrlCore_SqlTable_Account sqlaccount { get; set; }
    public TrlCore_SqlTable_LoanPayment sqlloanpayment { get; set; }
    public TrlCore_SqlTable_TransactionType sqltransactiontype { get; set; }


#endregion
//==============================================================================


    public TrlDesk_GridPanel_LoanPayment
        (TrlCore_Context context)
        : base(context)
    {
      // The account and transaction type tables are loaded later, in PreparePanel, to fill the two
      // combo boxes.
      this.AryTransDeleted = new ExtCore_ArrayList(context);

      sqlaccount = new TrlCore_SqlTable_Account(context, true);
      sqltransactiontype = new TrlCore_SqlTable_TransactionType(context, true);

      this.DeleteMessage = "Loan Payment will be deleted.";
      // ShowSummaryGrid goes with the ActivateSummary_Total calls made in PrepareGrid.
      this.ShowSummaryGrid = true;
    }//==========================================================================

//==============================================================================
    public override void ActionNew_SqlTable()
    {
      // A new payment defaults to the current date and to account id 1.
      sqlloanpayment.Date.Data = DateTime.Now;
      sqlloanpayment.PaymentAccountId.Data = 1;
    }//==========================================================================

//==============================================================================
    public void Delete_Transaction()
    {
      // Column 1 is the Tran ID column, the second one PrepareGrid creates; an id of 0 is not
      // recorded.
      Int32 TransID = (Int32)Datagridunit.GetCellValue((Int32)1, Datagridunit.CurrentRowIndex);
      if (TransID != 0) AryTransDeleted.Add(TransID);
    }//==========================================================================

//==============================================================================
    public void DisableControls()
    {
      ctlLoanDate.ReadOnly = true;
      ctlAmount.ReadOnly = true;
      // The null check is needed because the forgiven-amount box exists only for developers.
      if (ctlAmountForgiven != null) ctlAmountForgiven.ReadOnly = true;
      ctlPrincipal.ReadOnly = true;
      ctlInterest.ReadOnly = true;
      ctlDescription.ReadOnly = true;
      ctlPaymentExpenditureType.ReadOnly = true;
      ctlCheckNumber.ReadOnly = true;
      ctlAccount.ReadOnly = true;

      ctlCbPaymentPaid.Enabled = false;
      ctlCbPaymentCleared.Enabled = false;
    
      ctlToolNew.Enabled = false;
      ctlToolDelete.Enabled = false;
    }//==========================================================================

//==============================================================================
    public override void OnClickDelete(object sender, EventArgs evArgs)
    {
      try
      {
        // A row still in the Added state was never stored, so it has no transaction to record
        // before the base delete.
        if (sqlloanpayment.drow.RowState != DataRowState.Added)
            Delete_Transaction();

        base.ActionDelete();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect) throw;
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }//==========================================================================


//==============================================================================
    public override void PrepareGrid()
    {
      Datagridunit.CreateTextBoxColumn(sqlloanpayment.LoanPaymentId, "ID", 30);
      // The transaction id keeps position 1 at a width of 1, because Delete_Transaction reads it
      // by that index.
      Datagridunit.CreateTextBoxColumn(sqlloanpayment.TransactionId, "Tran ID", 1);
      Datagridunit.CreateTextBoxColumn_Date(sqlloanpayment.Date, "Date");
      Datagridunit.CreateTextBoxColumn_Format2(sqlloanpayment.AmountTotal, "Amount", 70);
      // ActivateSummary_Total is called right after each money column; the date and description
      // columns get none.
      Datagridunit.ActivateSummary_Total();
      // The forgiven-amount column appears only for developers, which matches the optional editor
      // in PreparePanel.
      if (context.global.Developer)
      {
        Datagridunit.CreateTextBoxColumn_Format2(sqlloanpayment.PrincipalForgiven, "[Internal] Amount Forgiven", 70);
        Datagridunit.ActivateSummary_Total();
      }
      Datagridunit.CreateTextBoxColumn(sqlloanpayment.Description, "Description", 110);
      Datagridunit.CreateTextBoxColumn_Format2(sqlloanpayment.AmountPrincipal, "Principal", 70);
      Datagridunit.ActivateSummary_Total();
      Datagridunit.CreateTextBoxColumn_Format2(sqlloanpayment.AmountInterest, "Interest", 65);
      Datagridunit.ActivateSummary_Total();

      // Once every column is added, the grid is resized to the width of its fully visible columns.
      Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
    }//==========================================================================


//==============================================================================
    public override void PreparePanel()
    {
      PanelEdit.Width += 60;
      this.Datagridunit.CaptionText = "";

      this.Layout = base.Layout_Ext_GridPanel;
      this.Layout.y += 5;
      this.Layout.x += 5;

      Layout.OpenGroup("Loan Payment Information");
      ctlLoanDate = Layout.CreateDateTimePicker("Date", 100,sqlloanpayment.Date);
      ctlAmount = Layout.CreateDecimalBox("Amount", 100, sqlloanpayment.AmountTotal, 2);
      if (context.global.Developer)
        ctlAmountForgiven = Layout.CreateDecimalBox("[Int] Amt Forgiven", 100, sqlloanpayment.PrincipalForgiven, 2);
      ctlPrincipal = Layout.CreateDecimalBox("Principal", 100, sqlloanpayment.AmountPrincipal, 2);
      ctlInterest = Layout.CreateDecimalBox("Interest", 100, sqlloanpayment.AmountInterest, 2);
      ctlDescription = Layout.CreateTextBox("Description", 150,sqlloanpayment.Description, true, 0, 0);
      ctlPaymentExpenditureType = Layout.CreateComboBox("Transaction Type", 150,150,sqlloanpayment.TransactionTypeId);
      // Each combo box is filled right after it is created, here and for bank accounts below.
      PreparePanel_ExpenditureTypes();
      ctlCheckNumber = Layout.CreateTextBox("Check Number", 100,sqlloanpayment.CheckNumber, true, 0, 0);
      ctlAccount = Layout.CreateComboBox("Bank Account", 150,150,sqlloanpayment.PaymentAccountId);
      PreparePanel_BankAccounts();

      ctlLoanDate.ShowCheckBox = false;
      Layout.CloseGroup();

      // Runs after every editor exists, which DisableControls relies on.
      if (context.global.AllowUpdate_Financial == false) this.DisableControls();
    }//==========================================================================

//==============================================================================
    public void PreparePanel_BankAccounts()
    {
      // Each account becomes an item labeled with the bank name and account name, with AccountId
      // as its value.
      sqlaccount.SqlLoad();

      for (var nCtr = 0; nCtr < sqlaccount.dtable.Rows.Count; nCtr++)
      {
        sqlaccount.GetData(nCtr);
        ctlAccount.Add(sqlaccount.BankName.Text + " " + sqlaccount.AccountName.Text, sqlaccount.AccountId.Data);
      }
    }//==========================================================================

//==============================================================================
    public void PreparePanel_ExpenditureTypes()
    {
      var ctr = 0;

      sqltransactiontype.SqlLoad();

      for (ctr = 0; ctr < sqltransactiontype.dtable.Rows.Count; ctr++)
      {
        sqltransactiontype.GetData(ctr);

        // Only transaction type ids 2, 4, 6, 8 and 10 are offered; every other type is skipped.
        switch (sqltransactiontype.TransactionTypeId.Data)
        {
          case 2:
          case 4:
          case 6:
          case 8:
          case 10:
            ctlPaymentExpenditureType.Add(sqltransactiontype.TransactionType.Text,
                                      sqltransactiontype.TransactionTypeId.Data);
            break;
        }
      }
    }//==========================================================================

//==============================================================================
    public override void PrepareTable()
    {
      // The base table is cast to the payment type, and every column binding in PreparePanel and
      // PrepareGrid reads from it.
      sqlloanpayment = (TrlCore_SqlTable_LoanPayment)sqltable;
    }//==========================================================================

//==============================================================================

  }
}
