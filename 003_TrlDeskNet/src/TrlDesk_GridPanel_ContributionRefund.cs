/*
 * Records refunds of a voter's contributions in a grid panel, keeps a matching payment transaction
 * for each refund, and recalculates each contribution's refunded and remaining amounts.
 * PreparePanel builds the edit controls and fills their lists from the contributions, accounts,
 * committees and events tables. Choosing a contribution runs CheckContribution, which copies that
 * contribution's details into the refund row and enables the card's save buttons. On save,
 * UpdateTransactions first voids the transactions queued by deletions, then inserts or updates one
 * transaction per refund row; UpdateContributions writes the refund totals back into the
 * contribution rows. sqlcontribution, sqlvoter and FormCardVoter are never assigned here and must
 * be set from outside before these methods run.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrailBlazer;

namespace TrlDeskNet
{

public class TrlDesk_GridPanel_ContributionRefund : TrlDesk_GridPanel
{
private ExtDesk_ComboBox ctlAccount;
public ExtDesk_ComboBox ctlCommittee;
/// <summary>
/// Lists the committee's contributions that were not reattributed or redesignated; its selected id
/// is what CheckContribution reads back from the database.
/// </summary>
private ExtDesk_ComboBox ctlContributions;
private ExtDesk_ComboBox ctlEvent;
private ExtDesk_DateTimePicker ctlDate;
private ExtDesk_DecimalBox ctlAmount;
private ExtDesk_TextBox ctlCheckNumber;
private ExtDesk_TextBox ctlMemo;
/// <summary>
/// Card whose Save buttons CheckContribution enables once a deposited contribution is chosen.
/// </summary>
public TrlDesk_Card_Voter FormCardVoter;
/// <summary>
/// The voter's contributions; every method that walks this table saves its current row first and
/// restores it in a finally block.
/// </summary>
public TrlCore_SqlTable_Contribution sqlcontribution;
/// <summary>
/// Current refund row, taken from the base table by PrepareTable.
/// </summary>
public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
public TrlCore_SqlTable_Voter sqlvoter;

/// <summary>
/// Transaction ids of deleted refund rows, held until Void_DeleteSqlArray marks them void and
/// empties the list.
/// </summary>
public ArrayList TransToVoid = new ArrayList();

/// <summary>
/// Single scratch transaction row shared by insert, read, update and void; each use begins with
/// SqlInitialize or SqlRead so values from an earlier row do not carry over.
/// </summary>
public TrlCore_SqlTable_Transaction sqltransaction {get; set;}

/// <summary>   
/// Create a Refund Panel within the given Owner Form
/// </summary>

public TrlDesk_GridPanel_ContributionRefund(TrlCore_Context context) : base (context)
	{sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
   	DeleteMessage = "Contribution Refund will be deleted.";
   	ShowSummaryGrid= true;
	    // With newest dates first, new rows are inserted at the top; otherwise the grid moves to
	    // the last row.
	    if(context.global.ShowMostRecentDateFirst) InsertNewRowsAtTop = true;
	    else PositionLastRow = true;
	}

/// <summary>
/// Returns a nonzero value to refuse a new refund: 1 when the voter has no contribution rows at
/// all, or when the contribution list has no entries; otherwise 0.
/// </summary>
public override int ActionNew_Edit()
     {int error = 0;
      if(sqlcontribution.dtable.Rows.Count == 0)
	  {MessageBox.Show("No Contributions have been made by this " + context.global.VoterTitle.ToLower() + ".\n"
		   + "No refunds will be made.");
	    return 1;}
	if(ctlContributions.Items.Count == 0)
	 {MessageBox.Show("Contributions by this " + context.global.VoterTitle.ToLower() + " have not been deposited.\n"
     		       + "Please deposit contribution(s) and then return");
	   return 1;}
        return error;
     }

public override void ActionNew_SqlTable()
     {
  	sqlcontributionrefund.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
	// Preselects the contribution picked by GetLikelyContribution; when that returns 0,
	// OriginalAmount and OriginalDate are not set.
	sqlcontributionrefund.ContributionId.Data = GetLikelyContribution(out decimal amount, out DateTime date);
	if(sqlcontributionrefund.ContributionId.Data != 0)
           {sqlcontributionrefund.OriginalAmount.Data = amount;
		sqlcontributionrefund.OriginalDate.Data = date;
	   }
	sqlcontributionrefund.VoterId.Data = OwnerKey;
	sqlcontributionrefund.Date.Data = DateTime.Now;
	// A zero account id on the logged-on committee leaves the payment account unset.
	if(context.global.sqlcommitteeLogon.AccountId.Data != 0)
		  sqlcontributionrefund.PaymentAccountId.Data = context.global.sqlcommitteeLogon.AccountId.Data;
     }

public void CheckContribution()
     {//Increases security against tampering
      // Reads a fresh copy of the selected contribution from the database instead of using the
      // in-memory grid row.
      TrlCore_SqlTable_Contribution l_sqlcontribution = new TrlCore_SqlTable_Contribution(context);
      l_sqlcontribution.SelectColumn(l_sqlcontribution.Deposited);
      l_sqlcontribution.SelectColumn(l_sqlcontribution.Amount);
      l_sqlcontribution.SelectColumn(l_sqlcontribution.ContributionDate);
      l_sqlcontribution.SelectColumn(l_sqlcontribution.ContributionId);
      l_sqlcontribution.SelectColumn(l_sqlcontribution.EventId);
	l_sqlcontribution.SqlRead(null, ctlContributions.GetId(), true);
	// An undeposited contribution returns here, so the Save buttons stay as they were and no
	// refund fields are filled.
	if(!l_sqlcontribution.Deposited.Data)
	  {
	    return;}
	FormCardVoter.Button_Save.Enabled=true;
	FormCardVoter.Button_SaveAndClose.Enabled=true;
	// Memo text takes the form "Refund of MM/dd/yy Contribution".
	ctlMemo.Text = "Refund of " + l_sqlcontribution.ContributionDate.Data.ToString("MM/dd/yy") + " Contribution";
	sqlcontributionrefund.OriginalAmount.Data = l_sqlcontribution.Amount.Data;
	sqlcontributionrefund.OriginalDate.Data = l_sqlcontribution.ContributionDate.Data;
	sqlcontributionrefund.ContributionId.Data = l_sqlcontribution.ContributionId.Data;
	sqlcontributionrefund.EventId.Data = l_sqlcontribution.EventId.Data;
	// Copies the memo into Description so the row matches what the control shows.
	sqlcontributionrefund.Description.Text = ctlMemo.Text;
     }

public void Create_SqlTable(ExtCore_SqlConn sqlconn)
     {//Insert all new sqlcontribution rows from the sqlcontribution table database
      //Update all other rows because they may have been edited
      for(int indx=0; indx < sqlcontributionrefund.dtable.Rows.Count; indx++)
	     {sqlcontributionrefund.GetData(indx);
	      // A refund row without a transaction gets a new one inserted; a row that already has one
	      // gets its transaction synchronised instead.
	      if(sqlcontributionrefund.TransactionId.Data == 0)
		       {sqlcontributionrefund.TransactionId.Data = Create_SqlTable_Transactions(sqlconn);
				// Stores the new TransactionId in the refund record, and SetData puts it back into
				// the in-memory row so that later saves take the update branch instead of
				// inserting a second transaction.
				sqlcontributionrefund.SqlUpdate(sqlconn, sqlcontributionrefund.ContributionRefundId.Data);
			    sqlcontributionrefund.SetData();
			   }
	      else if(sqlcontributionrefund.TransactionId.Data !=0)
	         Update_SqlTable_Transactions(sqlconn);
	    	 else throw new ExtCore_Exception();
		    }
      return;
     }

/// <summary>
/// Builds a payment transaction from the current refund row and the voter; returns the
/// TransactionId left on sqltransaction after SqlInsert.
/// </summary>
public int Create_SqlTable_Transactions(ExtCore_SqlConn sqlconn)
     {
	 sqltransaction.SqlInitialize();
	 sqltransaction.AccountId.Data = sqlcontributionrefund.PaymentAccountId.Data;
	 sqltransaction.CheckNumber.Text = sqlcontributionrefund.CheckNumber.Text;
	 sqltransaction.Date.Data = sqlcontributionrefund.Date.Data;
	 sqltransaction.Memo.Assign_Truncate(sqlcontributionrefund.Description.Text);
	 // Payee joins the voter's title, first, middle, last name and suffix with spaces, truncated
	 // to fit the field.
	 sqltransaction.Payee.Assign_Truncate(sqlvoter.Title.Text + " " + sqlvoter.FirstName.Text + " " + sqlvoter.MiddleName.Text + " "
		                              + sqlvoter.LastName.Text + " " + sqlvoter.Suffix.Text);
         sqltransaction.PaymentAmount.Data = sqlcontributionrefund.Amount.Data;
	 // Same type id that Update_SqlTable_Transactions enforces on later saves.
	 sqltransaction.TransactionTypeId.Data = 2;

	 sqltransaction.SqlInsert(sqlconn);
	 return sqltransaction.TransactionId.Data;
      }

/// <summary>
/// Chooses the deposited contribution to the logged-on committee with the highest ContributionId,
/// skipping reattributed and redesignated ones. For example, with deposited id 12 and undeposited
/// id 15 it returns 12 together with that row's amount and date. When nothing qualifies it returns
/// 0, an amount of 0 and DateTime.MinValue.
/// </summary>
public int GetLikelyContribution(out decimal decAmount, out DateTime dateContribute)
     {//Find the most likely contribution that this refund is referring to:
        //Only find the most recent Contribution
     int ContributionId = 0;
     decAmount = 0;
     dateContribute = DateTime.MinValue;
     DataRow drowSave_sqlcontribution = sqlcontribution.drow;
     try{
	for(int indx=0; indx < sqlcontribution.dtable.Rows.Count; indx++)
         {sqlcontribution.GetData(indx);
	  if(sqlcontribution.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data)
	     continue;		  
	  if(!sqlcontribution.Deposited.Data || sqlcontribution.Reattributed.Data || sqlcontribution.Redesignated.Data)
	     {continue;}       //cannot make refunds for contributions that have not been deposited
	  if(sqlcontribution.ContributionId.Data > ContributionId)
	    {ContributionId = sqlcontribution.ContributionId.Data;
		  decAmount = sqlcontribution.Amount.Data;
		  dateContribute = sqlcontribution.ContributionDate.Data;
		}
	 }//for(int indx = 0;
      }
      finally{sqlcontribution.GetData(drowSave_sqlcontribution);}
     return ContributionId;
     }

/// <summary>
/// Sums Amount over refund rows whose ContributionId equals the contribution row currently selected
/// in sqlcontribution, so the caller must position that row first. Refunds of 50 and 25 against id
/// 12 give 75. Rows for which GetData returns nonzero are skipped, and the refund table's current
/// row is not restored afterwards.
/// </summary>
public decimal GetRefundsForContribution()
     {int indx;
      decimal Refunded;
      Refunded = 0;
      for(int i1=0; i1 < sqlcontributionrefund.dtable.Rows.Count; i1++)
        {indx = sqlcontributionrefund.GetData(i1);
	 if(indx == 0)
	   {
	    if(sqlcontributionrefund.ContributionId.Data != sqlcontribution.ContributionId.Data)
		  {continue;}
	    Refunded += sqlcontributionrefund.Amount.Data;
	    }
	 }
	return Refunded;
      }

public override void OnClickDelete(object sender, EventArgs evArgs)
     {if(sqlcontributionrefund.TransactionId.Data != 0) TransToVoid.Add(sqlcontributionrefund.TransactionId.Data);
	ActionDelete();
     }

public void OnContributionChanged(object sender, EventArgs eventargs)
     {
        // Skips CheckContribution while the panel is being filled or bound; an index of -1 means
        // nothing is selected.
        if(Initializing) return;
       if(ctlContributions.SelectedIndex != -1) CheckContribution();
     }

/// <summary>
/// Prepare the Voter Contribution Grid to display data
/// </summary>

public override void PrepareGrid()
     {Datagridunit.CreateTextBoxColumn(sqlcontributionrefund.ContributionRefundId, "Ref ID", 40);
      Datagridunit.CreateTextBoxColumn_Date(sqlcontributionrefund.Date, "Refund Date");
      Datagridunit.CreateTextBoxColumn(sqlcontributionrefund.CheckNumber, "Refund Check #", 55);
      Datagridunit.CreateTextBoxColumn_Format2(sqlcontributionrefund.Amount, "Refund Amount", 50);
      // Summary totals are switched on right after the refund amount column is created.
      Datagridunit.ActivateSummary_Total();
      Datagridunit.CreateTextBoxColumn(sqlcontributionrefund.ContributionId, "Contr ID", 80);

      Datagridunit.ActivateSummary_Total();

      // Sizes the grid to the width needed to show every column fully.
      Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
     }

/// <summary>
///   prepare the controls within the PanelCard
/// </summary>

public override void PreparePanel()
	{ExtDesk_Layout layout = Layout_Ext_GridPanel;
		   // Without update permission for contributions, every control is created display-only.
		   if(!context.global.AllowUpdate_Contribution) layout.DisplayOnly = true;

	 layout.x += 8;
	 layout.y += 10;

	 layout.OpenColumn();
	 layout.y += 5;

	 layout.OpenGroup("Contribution Refunds");
	 layout.y += 5;

	 // The committee selector appears only in two specific application modes.
	 if(context.global.ApplMode == 43957
         || context.global.ApplMode == 44182)
	   {ctlCommittee = layout.CreateComboBox(context.global.GetCommitteeLabel(),
		                       150, 150, sqlcontributionrefund.CommitteeId);
       	    PreparePanel_Committee();
	    ctlCommittee.AutoSizeDropDownWidth();}

	 layout.CreateLabel("Contribution", 100);
       	 // Created with a null caption because the separate label just above supplies it.
       	 ctlContributions = layout.CreateComboBox(null, 150, 150, sqlcontributionrefund.ContributionId);
	 PreparePanel_Contributions();
	 // Registered only after the list is filled; the Initializing guard in the handler covers
	 // later binding.
	 ctlContributions.RegisterSelectedIndexChanged(OnContributionChanged);
         ctlContributions.AutoSizeDropDownWidth();

	 ctlDate = layout.CreateDateTimePicker("Refund Date", 100, sqlcontributionrefund.Date);
	 ctlDate.ShowCheckBox = false;

	 ctlAmount = layout.CreateDecimalBox("Refund Amount", 100, sqlcontributionrefund.Amount);
	 // Negative refund amounts are accepted.
	 ctlAmount.AllowNegative = true;
	 ctlCheckNumber = layout.CreateTextBox("Check #", 100, sqlcontributionrefund.CheckNumber, true, 0, 0);
	 ctlMemo = layout.CreateTextBox("Description", 150, sqlcontributionrefund.Description, true, 0, 0);
         ctlAccount = layout.CreateComboBox("Account Used", 150, 150, sqlcontributionrefund.PaymentAccountId);
         PreparePanel_Accounts();
	 ctlAccount.AutoSizeDropDownWidth();

	 ctlEvent = layout.CreateComboBox("Event", 150, 150, sqlcontributionrefund.EventId);
         PreparePanel_Events();
         ctlEvent.AutoSizeDropDownWidth();

	 layout.CloseGroup();

	 layout.CloseColumn();

      PanelEdit.SizeUsingOccupiedWidth();
	 // Binding runs after all controls exist so each one shows the current row's values.
	 layout.BindDisplay();
	}

/// <summary>
///  Prepare the combo lists of accounts
/// </summary>

public void PreparePanel_Accounts()
     {for(int indx=0; indx < context.global.sqlaccount.dtable.Rows.Count; indx++)
	{context.global.sqlaccount.GetData(indx);
	 // Each account appears by bank name, with its AccountId as the item value.
	 ctlAccount.Add(context.global.sqlaccount.BankName.Text, context.global.sqlaccount.AccountId.Data);
	 }
     }

/// <summary>
/// Prepare the combo list of Committeess
/// </summary>

public void PreparePanel_Committee()
     {ctlCommittee.BeginUpdate();
	// EndUpdate sits in finally so the combo resumes redrawing even if reading committees throws.
	try{for(int indx=0; indx < context.global.sqldatabasePrimary.sqlcommittees.dtable.Rows.Count; indx++)
	      {context.global.sqldatabasePrimary.sqlcommittees.GetData(indx);
		ctlCommittee.Add(context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text,
				    context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data);
		}
	 }
	finally{ctlCommittee.EndUpdate();}
      }

/// <summary>
/// Prepare the combo list of contributions
/// </summary>

public void PreparePanel_Contributions()
     {string ek="";
      // Running total of the committee's contributions in table order, used for the per-item flag
      // passed to Add.
      decimal decBalance = 0;
      ctlContributions.BeginUpdate();
      DataRow drowSave_sqlcontribution = sqlcontribution.drow;
      try{for(int indx=0; indx < sqlcontribution.dtable.Rows.Count; indx++)
	      {sqlcontribution.GetData(indx);
		if(sqlcontribution.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data)
		   continue;
		//Accumulate contribution amounts
		decBalance += sqlcontribution.Amount.Data;   
		// For contributor types 1 and 5 the flag becomes "true" once the running total reaches
		// 200.00. For example, amounts 150 then 75 give "false" at 150 and "true" at 225. Every
		// other type always gets "true".
		switch(sqlvoter.ContributorTypeId.Data)
		   {case 1:  //in excess of amount suggested by report only
		    case 5:
				if(decBalance >= 200.00m) ek = "true"; else ek = "false";
		               break;
		     default: ek = "true";
		               break;
		    }

		// Reattributed and redesignated contributions still count toward the running total, but
		// they are not listed.
		if(!sqlcontribution.Reattributed.Data && !sqlcontribution.Redesignated.Data)
		   ctlContributions.Add(sqlcontribution.Amount.Data.ToString("C")
		   	  + "  " + sqlcontribution.ContributionDate.Data.ToString("MM/dd/yy")
		   	  + "    " + sqlcontribution.CheckNumber.Text + " ID:" + sqlcontribution.ContributionId.Data.ToString(),
		   	  sqlcontribution.ContributionId.Data, ek);
	    }
	}
      finally{sqlcontribution.GetData(drowSave_sqlcontribution);
		ctlContributions.EndUpdate();}
     }

/// <summary>
///  Prepare the combo lists of Events
/// </summary>

public void PreparePanel_Events()
     {ctlEvent.BeginUpdate();
	// "(none)" with id 0 goes first so a refund can have no event; hidden events are left out.
	try{ctlEvent.Add("(none)", 0);
	     context.global.GetEvents();
	     for(int indx=0; indx < context.global.sqlevent.dtable.Rows.Count; indx++)
		 {context.global.sqlevent.GetData(indx);
		  if(context.global.sqlevent.Hide.Data == false)
		   	ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
		  }
	    }
	finally{ctlEvent.EndUpdate();}
   	}


/// <summary>
/// Associate this panel with the Contribution Refund Application Table
/// </summary>

public override void PrepareTable()
     {sqlcontributionrefund = (TrlCore_SqlTable_ContributionRefund) sqltable;
     }

/// <summary>
/// Reads the linked transaction, copies each refund field only when it differs, and writes back
/// only if at least one field changed.
/// </summary>
public void Update_SqlTable_Transactions(ExtCore_SqlConn sqlconn)
     {bool changed = false;
      sqltransaction.SqlRead(sqlconn, sqlcontributionrefund.TransactionId.Data);
      sqltransaction.AccountId.AssignIfDifferent(sqlcontributionrefund.PaymentAccountId.Data, ref changed);
      sqltransaction.CheckNumber.AssignIfDifferent(sqlcontributionrefund.CheckNumber.Text, ref changed);
      sqltransaction.Date.AssignIfDifferent(sqlcontributionrefund.Date.Data, ref changed);
      // Trailing spaces are trimmed so that an unchanged memo does not count as a difference.
      sqltransaction.Memo.AssignIfDifferent(sqlcontributionrefund.Description.Text.TrimEnd(), ref changed);
	string ek = sqlvoter.Title.Text + " " +
		   sqlvoter.FirstName.Text + " " +
		   sqlvoter.MiddleName.Text + " " +
		   sqlvoter.LastName.Text + " " +
		   sqlvoter.Suffix.Text;
      ek = ek.TrimEnd();  //needed for data_is_different compare
      sqltransaction.Payee.AssignIfDifferent_Truncate(ek, ref changed);
      // Forces the transaction type back to the refund payment type if it was changed.
      sqltransaction.PaymentAmount.AssignIfDifferent(sqlcontributionrefund.Amount.Data, ref changed); sqltransaction.TransactionTypeId.AssignIfDifferent(2, ref changed);

      if(changed) sqltransaction.SqlUpdate(sqlconn, sqlcontributionrefund.TransactionId.Data);
     }

/// <summary>
/// For each contribution to the logged-on committee whose GetData result is 0, sets Refunded and
/// AmountAfterRefunds; an amount of 500 with refunds of 75 gives 425. SetData runs only when a
/// value actually changed.
/// </summary>
public void UpdateContributions(ExtCore_SqlConn sqlconn)
     {//Update the contributions that are associated with refunds made above
      int indxSave;
      decimal Refunded;
      decimal AfterRefunds;
      DataRow drowSave_sqlcontribution = sqlcontribution.drow;
      try{for(int indx=0; indx < sqlcontribution.dtable.Rows.Count; indx++)
	      {indxSave = sqlcontribution.GetData(indx);
	       if(indxSave != 0) continue;

	       if(sqlcontribution.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data)
	         continue;   
    	       // Reads the row that GetData just selected, which is why the totals are computed
    	       // inside this loop.
    	       Refunded = GetRefundsForContribution();
		   AfterRefunds = sqlcontribution.Amount.Data - Refunded;
		//Update Refunded amounts for all as they may have changed
		   bool changed = false;
		   sqlcontribution.Refunded.AssignIfDifferent(Refunded, ref changed);
		   sqlcontribution.AmountAfterRefunds.AssignIfDifferent(AfterRefunds, ref changed);
		   if(changed) sqlcontribution.SetData();
	   }//for
       }
    	finally {sqlcontribution.GetData(drowSave_sqlcontribution);}
     }

/// <summary>
/// Voids deleted refunds' transactions before inserting or updating the remaining rows.
/// </summary>
public void UpdateTransactions(ExtCore_SqlConn sqlconn)
     {Void_DeleteSqlArray(sqlconn);

      Create_SqlTable(sqlconn);
     }

public override int Validate ()
     {
      // Always returns 0, so every row passes validation.
      return 0;
     }

///  <summary>
///  Update Transaction table to mark contribution refunds to transactions as VOID
///  </summary>

public void Void_DeleteSqlArray(ExtCore_SqlConn sqlconn)
       {try{if(TransToVoid.Count > 0)
	      {for (int x = 0; x < TransToVoid.Count; x++)
	          {sqltransaction.SqlInitialize();
			   // Overwrites each queued transaction with zero amounts, VOID memo and payee, and
			   // cleared and voided flags, dated now, and writes it by its id.
			   sqltransaction.Cleared.Data = true;
			   sqltransaction.Date.Data = DateTime.Now;
			   sqltransaction.DepositAmount.Data = Decimal.Parse("0.00");
			   sqltransaction.Memo.Text = "VOID";
			   sqltransaction.Payee.Text = "VOID";
			   sqltransaction.PaymentAmount.Data = Decimal.Parse("0.00");
			   sqltransaction.PrintFlag.Data = false;
			   sqltransaction.Voided.Data = true;
			   sqltransaction.SqlUpdate(sqlconn, (int)TransToVoid[x]);
			  }//for
		 }//if
	     // The list is cleared only after every update succeeds; on an exception a message is
	     // shown and the ids stay queued for the next save.
	     TransToVoid.Clear();
	     }//try
		catch (Exception)
	           {MessageBox.Show("Error voiding sqlTransactions");}
	}

}//class TrlDesk_GridPanel_ContributionRefund
}//namespace TrlDeskNet
