/*
 * Re-attributes an existing contribution to a different contributor from a compact dialog. The
 * user searches contributors by name, picks one from the list box, enters an amount and a date,
 * and presses Update. In the normal mode, ActionApply writes two linked contribution rows inside
 * one audit transaction: a negative row for the original contributor and a positive row for the
 * chosen one. In the mode checked at the top of ActionApply, the existing row is moved to the new
 * contact instead. The caller must set sqlcontributionx, GridCtr and DataGridCtr before Update is
 * pressed, because ActionApply reads them without checking.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_CtrReattribution : TrlDesk_Panel_Form {
 /// <summary>
 /// Holds the voter card opened by OnClickNewContributor until that card is launched and freed.
 /// </summary>
 private TrlDesk_Card_Voter FormCardVoter {get;set;}                   
 ExtDesk_Button ctlReattUpdate; 
 ExtDesk_DateTimePicker ctlDate;
 ExtDesk_DecimalBox ctlAmount;
 ExtDesk_GroupBox ctlreattributionData;
 ExtDesk_GroupBox ctlreattributionDescription;
 ExtDesk_Label ctlreattrLabel;	
 ExtDesk_ListBox ctlListBox;
 ExtDesk_TextBox ctlFirstName;
 ExtDesk_TextBox ctlLastName;

 /// <summary>
 /// Identity of the row that ActionApply works on: in the normal mode the negative offset row, and
 /// in the other mode the existing row being moved.
 /// </summary>
 private int ReattributionContribId = 0;
 public TrlDesk_GridPanel_Contribution GridCtr;
 public TrlDesk_DataGridUnit_Contribution DataGridCtr;
  /// <summary>
  /// Source contribution being re-attributed. ActionApply copies most of its fields into each new
  /// row.
  /// </summary>
  public TrlCore_SqlTable_Contribution sqlcontributionx;
 /// <summary>
 /// Reusable record buffer for the inserts and the update. SqlInitialize is called before each row
 /// so that no values carry over from the previous row.
 /// </summary>
 private TrlCore_SqlTable_Contribution sqlcontributionnew;
 /// <summary>
 /// sqlvoter is used only for the search results in LoadListBox. sqlvoterinfo is used only for
 /// single-row reads in GetVoterName, so those reads cannot overwrite the listed rows.
 /// </summary>
 private TrlCore_SqlTable_Voter sqlvoter;
 private TrlCore_SqlTable_Voter sqlvoterinfo;

//Constructor
 public TrlDesk_Compact_CtrReattribution(TrlCore_Context context, Control controlOwner)
	: base(context, controlOwner){
     sqlcontributionnew = new TrlCore_SqlTable_Contribution(context, true);
     sqlvoter = new TrlCore_SqlTable_Voter(context);
     sqlvoterinfo = new TrlCore_SqlTable_Voter(context);
    
     WindowId = 51610;
     WindowPreferenceVersion = 1;
     }

/// <summary>
/// Chooses one of two paths by application mode. In both paths every write runs in one audit
/// transaction, committed at the end.
/// </summary>
public void ActionApply()
{            
     if (context.global.ApplMode == 43958) 
     {
           ActionApply_Nonprofit();
           return;
     }

     ExtCore_SqlConn sqlconn = null;
     // The connection comes back by reference, and the same connection is passed to every insert
     // and name read below so that they all take part in the one transaction.
     sqlcontributionnew.BeginAuditTran(ref sqlconn, 0, 0, "Re-attribute Contribution");   

     sqlcontributionnew.SqlInitialize();
     sqlcontributionnew.ContactId.Data =  sqlcontributionx.ContactId.Data;
     sqlcontributionnew.CommitteeId.Data =  sqlcontributionx.CommitteeId.Data;

     sqlcontributionnew.ReattributionDate.Data =  ctlDate.Value;
     sqlcontributionnew.ContributionDate.Data =  ctlDate.Value;
     // Writes the entered amount as a negative for the original contact. With 50.00 entered, this
     // row holds -50.00 and the second row holds +50.00 for the selected contact.
     sqlcontributionnew.Amount.Data = Decimal.Zero - ctlAmount.Data;
     sqlcontributionnew.AmountAfterRefunds.Data = Decimal.Zero - ctlAmount.Data;
     sqlcontributionnew.CheckNumber.Text =  sqlcontributionx.CheckNumber.Text;
     sqlcontributionnew.Reported.Data = false;
     // Branches on the DepositId of the freshly initialized buffer, not on the source row. Deposit
     // fields are copied from sqlcontributionx only when that value is non-zero.
     if (sqlcontributionnew.DepositId.Data == 0) {
          sqlcontributionnew.DepositAccountId.NullValue = true;
          sqlcontributionnew.Deposited.Data = false;
          sqlcontributionnew.DepositDate.NullValue = true;
          sqlcontributionnew.DepositId.NullValue = true;
          sqlcontributionnew.IncludeInDeposit.Data = false;
             }
     else {
          sqlcontributionnew.DepositAccountId.Data = sqlcontributionx.DepositAccountId.Data;
          sqlcontributionnew.Deposited.Data = true;
          sqlcontributionnew.DepositDate.Data =  sqlcontributionx.DepositDate.Data;
          sqlcontributionnew.DepositId.Data = sqlcontributionx.DepositId.Data;
          sqlcontributionnew.IncludeInDeposit.Data = true;
          }
		  
     sqlcontributionnew.InsufficientFundsFlag.Data = false;
     sqlcontributionnew.AccountFecTypeId.Data =  sqlcontributionx.AccountFecTypeId.Data;
     sqlcontributionnew.PaymentMethodId.Data = sqlcontributionx.PaymentMethodId.Data;
     sqlcontributionnew.Redesignated.Data = false;
     sqlcontributionnew.Reattributed.Data = true;
     // Links the negative row back to the contribution it offsets.
     sqlcontributionnew.ReattributedContribId.Data = sqlcontributionx.ContributionId.Data;
     sqlcontributionnew.ReturnedCheck.Data = false;
     sqlcontributionnew.Redesignation.Data = false;
     
     sqlcontributionnew.MemoText.Text = "Reattributed to " + GetVoterName(sqlconn, ctlListBox.GetId());
     sqlcontributionnew.ElectionId.Data =  sqlcontributionx.ElectionId.Data;


    sqlcontributionnew.GatewayConfirmMessage.Text  = sqlcontributionx.GatewayConfirmMessage.Text;
    sqlcontributionnew.GatewayCustomerRefInteger.Data   = sqlcontributionx.GatewayCustomerRefInteger.Data;
    sqlcontributionnew.GatewayCustomerRefString.Text = sqlcontributionx.GatewayCustomerRefString.Text;
    sqlcontributionnew.GatewaySettlementDate.Data         = sqlcontributionx.GatewaySettlementDate.Data;
    sqlcontributionnew.GatewaySubscriptionIDString.Text      = sqlcontributionx.GatewaySubscriptionIDString.Text;
    sqlcontributionnew.GatewayTransactionRefIntegerRETIRED.Data  = sqlcontributionx.GatewayTransactionRefIntegerRETIRED.Data;
    sqlcontributionnew.GatewayTransactionRefString.Text    = sqlcontributionx.GatewayTransactionRefString.Text;  

     // The negative row must be inserted first, because its identity is needed to link the
     // positive row below.
     sqlcontributionnew.SqlInsert(sqlconn);

     ReattributionContribId = (int)sqlcontributionnew.GetIdentity(sqlconn);



     // Clears the buffer before the positive row, so that Reattributed, ReattributedContribId and
     // the other fields from the first row do not leak into it.
     sqlcontributionnew.SqlInitialize();

     sqlcontributionnew.ContactId.Data  = ctlListBox.GetId(); //this  is the most important line!
     sqlcontributionnew.CommitteeId.Data =  sqlcontributionx.CommitteeId.Data;
     sqlcontributionnew.CtrRedesignationDate.Data =  ctlDate.Value;
     sqlcontributionnew.ContributionDate.Data =  ctlDate.Value;
     sqlcontributionnew.Amount.Data = ctlAmount.Data;
     sqlcontributionnew.AmountAfterRefunds.Data = ctlAmount.Data;
     sqlcontributionnew.CheckNumber.Text = sqlcontributionx.CheckNumber.Text;
     sqlcontributionnew.Reported.Data = false;
     if (sqlcontributionnew.DepositId.Data == 0) {
          sqlcontributionnew.DepositAccountId.NullValue = true;
          sqlcontributionnew.Deposited.Data = false;
          sqlcontributionnew.DepositDate.NullValue = true;
          sqlcontributionnew.DepositId.NullValue = true;
          sqlcontributionnew.IncludeInDeposit.Data = false;
			 }
     else {
          sqlcontributionnew.DepositAccountId.Data = sqlcontributionx.DepositAccountId.Data;
          sqlcontributionnew.Deposited.Data = true;
          sqlcontributionnew.DepositDate.Data = sqlcontributionx.DepositDate.Data;
          sqlcontributionnew.DepositId.Data = sqlcontributionx.DepositId.Data;
		  }
     sqlcontributionnew.IncludeInDeposit.Data = true;
     sqlcontributionnew.InsufficientFundsFlag.Data = false;
     sqlcontributionnew.AccountFecTypeId.Data = sqlcontributionx.AccountFecTypeId.Data;
     sqlcontributionnew.PaymentMethodId.Data = sqlcontributionx.PaymentMethodId.Data;
  
     sqlcontributionnew.Redesignated.Data = false;
     sqlcontributionnew.ReturnedCheck.Data = false;
     sqlcontributionnew.Reattribution.Data = true;
     // Links the positive row to the negative row inserted above, through the identity read after
     // the first insert.
     sqlcontributionnew.ReattributionContribId.Data = ReattributionContribId;
     // Names the original contact, while the first row's memo names the selected contact. Each row
     // thus points at the other party.
     sqlcontributionnew.MemoText.Text = "Reattributed from " + GetVoterName(sqlconn, sqlcontributionx.ContactId.Data);
     sqlcontributionnew.ElectionId.Data = sqlcontributionx.ElectionId.Data; 


	sqlcontributionnew.GatewayConfirmMessage.Text  = sqlcontributionx.GatewayConfirmMessage.Text;
     sqlcontributionnew.GatewayCustomerRefInteger.Data   = sqlcontributionx.GatewayCustomerRefInteger.Data;
     sqlcontributionnew.GatewayCustomerRefString.Text = sqlcontributionx.GatewayCustomerRefString.Text;
     sqlcontributionnew.GatewaySettlementDate.Data         = sqlcontributionx.GatewaySettlementDate.Data;
     sqlcontributionnew.GatewaySubscriptionIDString.Text      = sqlcontributionx.GatewaySubscriptionIDString.Text;
     sqlcontributionnew.GatewayTransactionRefIntegerRETIRED.Data  = sqlcontributionx.GatewayTransactionRefIntegerRETIRED.Data;
     sqlcontributionnew.GatewayTransactionRefString.Text    = sqlcontributionx.GatewayTransactionRefString.Text;  
     sqlcontributionnew.SqlInsert(sqlconn);

	sqlcontributionnew.CommitAuditTran(ref sqlconn);

     // Reloads the grid after the commit so that both new rows appear.
     GridCtr.RefreshGrid(); 

return;
 	
}
/// <summary>
/// Moves the existing contribution instead of writing offset rows. It loads the row at the grid's
/// current RowNumber, sets its ContactId to the selected contributor, and updates only the row
/// whose ContributionId matches.
/// </summary>
public void ActionApply_Nonprofit()
{            
     ExtCore_SqlConn sqlconn = null;
     sqlcontributionnew.BeginAuditTran(ref sqlconn, 0, 0, "Re-attribute Contribution");
     sqlcontributionnew.SqlInitialize();
     sqlcontributionnew.GetDataThruView(DataGridCtr.RowNumber);
     ReattributionContribId = (int)sqlcontributionnew.GetIdentity(sqlconn);
     TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "reattributionContribId " + ReattributionContribId.ToString(), ExtCore_Debug.GetSourceLoc("ActionApply_Nonprofit", @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_CtrReattribution.CS", 181));
     // The loaded row's ContributionId replaces the value taken from GetIdentity, and this id
     // drives the WHERE clause of the update.
     ReattributionContribId = sqlcontributionnew.ContributionId.Data;
     TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "reattributionContribId " + ReattributionContribId.ToString(), ExtCore_Debug.GetSourceLoc("ActionApply_Nonprofit", @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Compact\TrlDesk_Compact_CtrReattribution.CS", 183));    
     sqlcontributionnew.ContactId.Data = ctlListBox.GetId();
     sqlcontributionnew.AltWhere(sqlcontributionnew.ContributionId, "=",  ReattributionContribId);
	 sqlcontributionnew.SqlUpdate(sqlconn);

     sqlcontributionnew.CommitAuditTran(ref sqlconn);
 	
}
/// <summary>
/// Reads a single voter by id into sqlvoterinfo and returns "First Last". ActionApply uses it to
/// build both memo texts.
/// </summary>
public string GetVoterName(ExtCore_SqlConn sqlconn, int intId)
{
     sqlvoterinfo.SqlRead(sqlconn, intId);
     return sqlvoterinfo.FirstName.Text + " " + sqlvoterinfo.LastName.Text;
}
/// <summary>
/// Rebuilds the list box from a name search. Each entry shows "Last First Suffix, Street" and
/// carries ContactId as its id, which ActionApply later reads through GetId.
/// </summary>
public void LoadListBox()
{ 
     ctlListBox.Clear();
     DialogResult e;
     string strWhere = "";
     bool blnFirst = false;
	 
	 sqlvoter.SqlClear();
     // SetWhere adds to strWhere by reference. The first-name condition is always offered, and the
     // last-name condition is added only when that box is not empty.
     ExtCore_SqlTable.SetWhere(context, sqlvoter.FirstName, ctlFirstName.Text, ref strWhere, ref blnFirst);
     if(ctlLastName.Text != "") ExtCore_SqlTable.SetWhere(context, sqlvoter.LastName, ctlLastName.Text, ref strWhere, ref blnFirst);
     sqlvoter.strWhere = strWhere;
     sqlvoter.SqlLoad();
     if(sqlvoter.dtable.Rows.Count == 0){
          // When the search returns nothing, the user may create a contributor on the spot. The
          // loop below still runs over the same empty result, so that contributor is listed only
          // after another search.
          e = MessageBox.Show("No Contributors Found with the last name\nstarting with the letter(s) " + ctlLastName.Text + ".\nWould you like to create a new Contributor?",
					"No Guarantors Found",
					   MessageBoxButtons.YesNo,
					   MessageBoxIcon.Question);	  
	     if(e == DialogResult.Yes){
             TrlDesk_Card_Voter cardVoter = new TrlDesk_Card_Voter(context, this);
             cardVoter.RecordID = 0;
             cardVoter.Prepare();
             cardVoter.LaunchAsModalDialog();
             cardVoter.FreeResources();
		     }
	    }
     for(int i=0; i<sqlvoter.dtable.Rows.Count; i++){
          sqlvoter.GetData(i);
	     ctlListBox.Add(sqlvoter.LastName.Text + " " + sqlvoter.FirstName.Text + " " + sqlvoter.Suffix.Text + ", " + sqlvoter.sqladdressHome.Street.Text, sqlvoter.ContactId.Data);
	     }
}

public void OnClickCancel(object sender, EventArgs evArgs)
{
     ReturnToParentForm(DialogResult.Cancel); 
}
/// <summary>
/// Enables the list box, which PrepareControls leaves disabled. A last name is required unless the
/// primary database name is "license" (compared without case) or the application is in the
/// alternate mode.
/// </summary>
public void OnClickFindContributor(object sender, EventArgs evArgs)
{    
     ctlListBox.Enabled = true;
     if(context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() != "license" && context.global.ApplMode != 43958){
          if(ctlLastName.Text == "") {
               MessageBox.Show("Last Name required.");
               return;
          }
     }
     LoadListBox();
}

/// <summary>
/// Opens a blank voter card, prefilled with the typed last name. A name longer than one character
/// gets its first letter upper-cased, so "smith" becomes "Smith", while a single character is
/// passed as typed. Marking the field Modified flags the prefilled text as an edit.
/// </summary>
public void OnClickNewContributor()
{
     string strLocal; string strCap1Name; string strRestName;

 FormCardVoter = new TrlDesk_Card_Voter(context, this);
     FormCardVoter.RecordID = 0;
     FormCardVoter.Prepare();
     if(ctlLastName.Text != ""){
          strLocal = ctlLastName.Text;
          if(strLocal.Length > 1){
               strCap1Name = strLocal.Substring(0, 1); strCap1Name = strCap1Name.ToUpper();
               strRestName = strLocal.Substring(1);
               strLocal = strCap1Name + strRestName;
               }
		    FormCardVoter.ctlLastName.Text = strLocal;
          FormCardVoter.ctlLastName.Modified = true;
		  }

     FormCardVoter.LaunchAsModalDialog();
     FormCardVoter.FreeResources();
}
/// <summary>
/// Checks that a contributor is selected and the amount is non-zero before applying, then closes
/// with OK. A negative amount passes this check.
/// </summary>
public void OnClickUpdate(object sender, EventArgs evArgs)
{
     if(ctlListBox.SelectedIndex == -1) {
          MessageBox.Show("Before hitting apply a new contributor must be chosen from the list box.\nTo fill in the list box type in the desired last name in the Last Name textbox \nand click Find Contributor.");
	     return;
	     }
     if(ctlAmount.Data == Decimal.Zero) { 
          MessageBox.Show("Before hitting apply an amount must be entered.");
	     return;
	     }
     ActionApply();
     this.ReturnToParentForm(DialogResult.OK);
}
public void OnIndexChanged(object sender, EventArgs evArgs)
{
}

/// <summary>
/// Sets up the column lists for both voter tables and builds the layout. The list box's width and
/// height are fixed at 375 and 58.
/// </summary>
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {

     Text = "Reattribution";


     sqlvoter.JoinOuter_HomeAddress_IfNormalized(); 
     sqlvoter.SelectColumn(sqlvoter.FirstName); 
     sqlvoter.SelectColumn(sqlvoter.LastName); 
     sqlvoter.SelectColumn(sqlvoter.Suffix); 
     sqlvoter.SelectColumn(sqlvoter.ContactId);
     sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street); 

     // Gives the single-row lookup table its own alias, separate from the search table.
     sqlvoterinfo.TableNameAs = "TB008488";
     sqlvoterinfo.JoinOuter_HomeAddress_IfNormalized();
     sqlvoterinfo.SelectColumn(sqlvoterinfo.FirstName); 
     sqlvoterinfo.SelectColumn(sqlvoterinfo.LastName); 
     sqlvoterinfo.SelectColumn(sqlvoterinfo.Suffix);  
     sqlvoterinfo.SelectColumn(sqlvoterinfo.ContactId);  
     sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressHome.Street); 

     layout.OpenColumn(); 
	ctlreattributionDescription = layout.OpenGroup();
			
		ctlreattrLabel  = layout.CreateLabel("Both contributors have given you permission to allocate a portion of the received contribution as having come from the other contributor instead of the one originally listed.  This refund type creates a negative contribution transaction for the first contributor, and new positive contribution transaction for the new contributor.");
		ctlreattrLabel.Width  += 260;
		ctlreattrLabel.Height += 45;
			
	layout.CloseGroup();
	ctlreattributionDescription.Width  += 265;
	ctlreattributionDescription.Height += 50;
	layout.x += 5;
     layout.y += 55;
	ctlreattributionData = layout.OpenGroup("New Contributor");
	
          ctlLastName = layout.CreateTextBox("Last Name", 120, 120, false);

          layout.x += 20;
          layout.CreateButton("Find Contributor...", 110, new EventHandler(OnClickFindContributor));
          layout.NewLine();

          ctlFirstName = layout.CreateTextBox("First Name", 120, 120, false);
          layout.NewLine();
          layout.y += 10;

          ctlListBox = layout.CreateListBox(375, 58);
          ctlListBox.RegisterSelectedIndexChanged(new EventHandler(OnIndexChanged));
	     // Stays disabled until Find Contributor is pressed, so a selection can only come from a
	     // search.
	     ctlListBox.Enabled = false;
	  layout.NewLine();
          
          // Two decimal places, with a starting value of zero. OnClickUpdate rejects a zero
          // amount, so the user must enter one.
          ctlAmount = layout.CreateDecimalBox("Amount", 120, 2);
              ctlAmount.Data = Decimal.Zero;
          ctlDate   = layout.CreateDateTimePicker("Date", 120);
              ctlDate.Value = System.DateTime.Now;
              ctlDate.ShowCheckBox = false;
          layout.CreateTextBox("Memo", 120, 120);
     layout.CloseGroup();

     layout.CloseColumn();

     // Matches the widths of the description group and the data group.
     layout.SyncWidths(ctlreattributionDescription, ctlreattributionData);


     CreateControlButton("Cancel", new EventHandler(OnClickCancel));
	// Update runs OnClickUpdate, which validates the input and then calls ActionApply.
	ctlReattUpdate = CreateControlButton("Update", new EventHandler(OnClickUpdate));

    }
public void PrepareData()
{
}
public override void VerifyParameters() {/* user can inherit this out due to now reqd data                   */}  
}//end TrlDesk_Compact_CtrReattribution
}
