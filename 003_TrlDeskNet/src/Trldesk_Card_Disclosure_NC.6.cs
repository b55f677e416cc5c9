/*
 * Builds the state-specific parts of a disclosure card: two receipt grids for loans and other
 * receipts, a read-only summary tab of paired Period and Cycle figure boxes, an upload tab with
 * filing instructions, and helpers that encode account balances and set row filters on shared
 * table views. Both grid builders follow one sequence: create the unit, place it, set display
 * flags, call PrepareBase, bind a data source, add columns, then call PrepareSummaryGrid and
 * PrepareHandlers. The layout builders open and close layouts, sections, columns and groups in
 * nested pairs, placing each control from the layout's running x and y. Each filter helper builds
 * a relation string with StringFromRelation, picking the grid or SQL column name by context.UseQ,
 * and assigns it to the view's RowFilter.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;


namespace TrlDeskNet
{
public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
{



////  Receipt subtab pages functions


// Subtab 1: Loans
protected void CreateTabPage_Receipts_Loans(ExtDesk_TabPage tabpage)
{
	// The grid is kept in the ctlLoans field, so other members of the class reach this same
	// instance after the page is built.
	ctlLoans = new ExtDesk_DataGridUnit(context);
	tabpage.PlaceControl(ctlLoans);
	
	// Display flags are assigned before PrepareBase. The include-column and summary flags pair
	// with the CreateIncludeColumn and ActivateSummary_Total calls further down.
	ctlLoans.ShowToolStrip = true;
	ctlLoans.ShowSummary = true;
	ctlLoans.ShowSummary_Total = true;
	ctlLoans.ShowIncludeColumn = true;
	ctlLoans.ShowSortFilterFormatButtons = true;

	ctlLoans.PrepareBase();

	// The data source is bound before any column is added, because every column below takes a
	// field from sqlloanxx or from its sqllender member.
	ctlLoans.SetDataSource(sqlloanxx);
	ctlLoans.SetCaptionText("Loans");
	
	// Put columns with elements from columns from sqlloan and sqllender
	ctlLoans.CreateIncludeColumn();
	
	// The third argument is the column width. Date columns are created without one.
	ctlLoans.CreateTextBoxColumn(sqlloanxx.LoanId, "Loan ID", 45);
	ctlLoans.CreateTextBoxColumn_Date(sqlloanxx.Date, "Loan Date");

	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.CompanyName, "Company Name", 170);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.LastName, "Last Name", 75);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.FirstName, "First Name", 75);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.Street, "Street", 80);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.Street2, "Street 2", 5);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.City, "City", 80);	
	// State and Zip captions come from context.globalLabel instead of literals, so both grids show
	// the same shared label text.
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.State, context.globalLabel.General_State.Label, 35);
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.ZipCode, context.globalLabel.General_Zip.Label, 75);	
	ctlLoans.CreateTextBoxColumn(sqlloanxx.sqllender.NationCode, "Nation Code", 35);

	// Freeze is called once, after the identifying and lender columns and before the money
	// columns.
	ctlLoans.Freeze();

	// ActivateSummary_Total is placed directly after each Format2 column it pairs with. Loan
	// Amount, Principal Paid, Interest Paid and Loan Balance each get one, while Date Due, added
	// between them, does not.
	ctlLoans.CreateTextBoxColumn_Format2(sqlloanxx.Amount, "Loan Amount", 77);
	ctlLoans.ActivateSummary_Total();

	ctlLoans.CreateTextBoxColumn_Date(sqlloanxx.DateDue, "Date Due");
	
	ctlLoans.CreateTextBoxColumn_Format2(sqlloanxx.PrincipalPaid, "Principal Paid", 77);
	ctlLoans.ActivateSummary_Total();

	ctlLoans.CreateTextBoxColumn_Format2(sqlloanxx.InterestPaid, "Interest Paid", 77);
	ctlLoans.ActivateSummary_Total();

	ctlLoans.CreateTextBoxColumn_Format2(sqlloanxx.Balance, "Loan Balance", 77);
	ctlLoans.ActivateSummary_Total();

	// These two calls close the build sequence and come only after every column has been added.
	ctlLoans.PrepareSummaryGrid() ;
	ctlLoans.PrepareHandlers();
}
	
// Subtab 2: Receipts
protected void CreateTabPage_Receipts_Other(ExtDesk_TabPage tabpage)
{
	// Same build sequence as the loans grid, but bound to sqlreceipt and stored in
	// ctlReceiptsOther.
	ctlReceiptsOther = new ExtDesk_DataGridUnit(context);
	tabpage.PlaceControl(ctlReceiptsOther);
	
	ctlReceiptsOther.ShowToolStrip = true;
	ctlReceiptsOther.ShowSummary = true;
	ctlReceiptsOther.ShowSummary_Total = true;
	ctlReceiptsOther.ShowIncludeColumn = true;
	ctlReceiptsOther.ShowSortFilterFormatButtons = true;

	ctlReceiptsOther.PrepareBase();

	ctlReceiptsOther.SetDataSource(sqlreceipt);
	ctlReceiptsOther.SetCaptionText("Other Receipts");

	// Put columns with elements from columns from sqlreceipt, sqlpayer and sqlreceipttype	
	ctlReceiptsOther.CreateIncludeColumn();
	
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.ReceiptId, "Receipt ID", 50);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.PayerId, "Payer ID", 50);
	// The date column caption is taken from the strFieldType_Date field, not from a literal.
	ctlReceiptsOther.CreateTextBoxColumn_Date(sqlreceipt.Date, strFieldType_Date);

	
	// Payer columns come from the sqlpayer member of sqlreceipt, in the same layout as the lender
	// columns of the loans grid.
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.CompanyName, "Company", 170);

	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.FirstName, "First Name", 75);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.LastName, "Last Name", 75);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.Street, "Street", 80);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.Street2, "Street2", 5);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.City, "City", 80);	
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.State, context.globalLabel.General_State.Label, 35);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.ZipCode, context.globalLabel.General_Zip.Label, 75);
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlpayer.NationCode, "Nation Code", 35);
	// The freeze point comes after the payer's address columns, leaving type, amount and
	// description after it.
	ctlReceiptsOther.Freeze();
	
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.sqlreceipttype.ReceiptType, "Receipt Type", 110);
	ctlReceiptsOther.CreateTextBoxColumn_Format2(sqlreceipt.Amount, "Amount", 70);
	// Only Amount is totalled in this grid. Receipt Type and Description get no summary call.
	ctlReceiptsOther.ActivateSummary_Total();
	ctlReceiptsOther.CreateTextBoxColumn(sqlreceipt.Description, "Description", 90);

	ctlReceiptsOther.PrepareSummaryGrid() ;
	ctlReceiptsOther.PrepareHandlers();
}


//! Additional State-Specific tab
protected override void CreateTabPage_StateSpecific()
{
	// Add Other tabpage
	tabpageOtherGroup = CreateTabPage("Other");
	// The new page is kept in tabpageOtherGroup and then handed to CreateTabPage_OtherGroup to
	// fill.
	CreateTabPage_OtherGroup(tabpageOtherGroup);
}


/// <summary>
/// Lays out two outer columns: Receipts and Expenditures on the left, Balances and Misc on the
/// right. Each group holds an inner column of width 160 with "Period" and "Cycle" headers, followed
/// by rows of two boxes. The last argument is false for the first control of every row and true for
/// the second, as with the two header labels. Each Period box carries the row label, and its Cycle
/// partner gets a null label.
/// </summary>
protected override void CreateTabPage_Summary(ExtDesk_TabPage tabpage)
{
	ExtDesk_GroupBox grpReceipts, grpExpenditures, grpBalances, grpMisc;
	ExtDesk_Label lblReceipts, lblExpenditures, lblBalances;
	ExtDesk_Layout layout = tabpage.OpenLayout();
	
	//  Receipts
	layout.OpenColumn();

	// Moves the first group 5 units down from the top of the column. The Balances group on the
	// right gets the same offset, so the two columns start level.
	layout.y += 5;
	grpReceipts = layout.OpenGroup("Receipts");
	
	layout.OpenColumn(160);
		// The headers are placed before intLabelWidth is set, so they are shifted by hand to sit
		// above the box columns instead of the label area.
		layout.x += 204;
		layout.CreateLabel("Period", 80, false);
		layout.CreateLabel("Cycle", 80, true);

		// A label width of 200 applies to every box created after this line in the group. Each
		// group below sets it again after its own headers.
		layout.intLabelWidth = 200;
		
		// Receipts boxes set right text alignment one by one, although the whole group is also
		// right-aligned at the end of the method.
		decboxAggregatedContributionsPeriod=layout.CreateDecimalBox("Aggregated Contributions", 80, 2, false);		// Contributions from persons of more than $5,000
		decboxAggregatedContributionsPeriod.TextAlign = HorizontalAlignment.Right;
		// The Cycle box has no label of its own. It lines up beside the Period box on the same
		// row.
		decboxAggregatedContributionsCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxAggregatedContributionsCycle.TextAlign = HorizontalAlignment.Right;

		decboxCtrFromIndividualPeriod = layout.CreateDecimalBox("Individual Contributions", 80, 2, false);		// Contributions from persons $5,000 or less
		decboxCtrFromIndividualPeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrFromIndividualCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrFromIndividualCycle.TextAlign = HorizontalAlignment.Right;

		decboxCtrFromPoliticalPartyPeriod=layout.CreateDecimalBox("Political Parties", 80, 2, false);
		decboxCtrFromPoliticalPartyPeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrFromPoliticalPartyCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrFromPoliticalPartyCycle.TextAlign = HorizontalAlignment.Right;

		decboxCtrFromOtherCommitteePeriod=layout.CreateDecimalBox("Other Committees", 80, 2, false);
		decboxCtrFromOtherCommitteePeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrFromOtherCommitteeCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrFromOtherCommitteeCycle.TextAlign = HorizontalAlignment.Right;

		decboxLoanProceedsPeriod=layout.CreateDecimalBox("Loan Proceeds", 80, 2, false);
		decboxLoanProceedsPeriod.TextAlign = HorizontalAlignment.Right;
		decboxLoanProceedsCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxLoanProceedsCycle.TextAlign = HorizontalAlignment.Right;

		decboxRefundsToCommitteePeriod=layout.CreateDecimalBox("Refunds to Committee", 80, 2, false);
		decboxRefundsToCommitteePeriod.TextAlign = HorizontalAlignment.Right;
		decboxRefundsToCommitteeCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxRefundsToCommitteeCycle.TextAlign = HorizontalAlignment.Right;
	
		decboxInterestEarnedPeriod = layout.CreateDecimalBox("Interest Earned", 80, 2, false);
		decboxInterestEarnedPeriod.TextAlign = HorizontalAlignment.Right;
		decboxInterestEarnedCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxInterestEarnedCycle.TextAlign = HorizontalAlignment.Right;
	
		decboxCtrFromNotForProfitPeriod=layout.CreateDecimalBox("Not for Profit Organizations", 80, 2, false);
		decboxCtrFromNotForProfitPeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrFromNotForProfitCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrFromNotForProfitCycle.TextAlign = HorizontalAlignment.Right;

		decboxCtrFromOutsidePeriod = layout.CreateDecimalBox("Outisde Sources", 80, 2, false);
		decboxCtrFromOutsidePeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrFromOutsideCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrFromOutsideCycle.TextAlign = HorizontalAlignment.Right;

		decboxCtrGnSPeriod=layout.CreateDecimalBox("Goods and Services", 80, 2, false);
		decboxCtrGnSPeriod.TextAlign = HorizontalAlignment.Right;
		decboxCtrGnSCycle = layout.CreateDecimalBox(null, 80, 2, true);
		decboxCtrGnSCycle.TextAlign = HorizontalAlignment.Right;

		//line
		lblReceipts=layout.CreateLabel(null, 365, true);
		// A 5-high label with an etched white and light-gray border draws a rule line under the
		// rows. The same styling repeats in the Expenditures and Balances groups.
		lblReceipts.IsStyled=true;
		lblReceipts.Height=5;
		lblReceipts.BorderStyled=Border3DStyle.Etched;
		lblReceipts.ColorLight=Color.White;
		lblReceipts.ColorDark=Color.LightGray; 

		// Pulls the next row 15 units up so the total row sits just under the rule line rather
		// than a full row below it.
		layout.y -= 15;
			decboxTotalReceiptsPeriod = layout.CreateDecimalBox("Total Receipts", 80, 2, false);
			decboxTotalReceiptsCycle = layout.CreateDecimalBox(null, 80, 2, true);
	// Closes the inner column before its group. Closing in reverse order of opening keeps the
	// nesting intact.
	layout.CloseColumn();

	layout.CloseGroup();

	// Opened in the same outer left column, so Expenditures stacks below Receipts. Its boxes set
	// no TextAlign one by one and rely on the group-wide call at the end.
	grpExpenditures=layout.OpenGroup("Expenditures");
	layout.OpenColumn(160);
		layout.x += 204;
		layout.CreateLabel("Period", 80, false);
		layout.CreateLabel("Cycle", 80, true);

		layout.intLabelWidth = 200;

		decboxOperatingExpPeriod = layout.CreateDecimalBox("Operating Expenditures", 80, 2, false);
		decboxOperatingExpCycle = layout.CreateDecimalBox(null, 80, 2, true);	

		// Contributions to other Committee		
		decboxExpOtherCommitteesPeriod = layout.CreateDecimalBox("Contributions to Other Committees", 80, 2, false);
		decboxExpOtherCommitteesCycle = layout.CreateDecimalBox(null, 80, 2, true);	

		// Coordinated Party
		
		decboxExpCoordinatedPartyPeriod = layout.CreateDecimalBox("Coordinated Party Expenditures", 80, 2, false);
		decboxExpCoordinatedPartyCycle = layout.CreateDecimalBox(null, 80, 2, true);	

		decboxLoanPaymentsPeriod = layout.CreateDecimalBox("Loan Repayments", 80, 2, false);
		decboxLoanPaymentsCycle = layout.CreateDecimalBox(null, 80, 2, true);		

		// Refund From Commitee
		decboxCtrRefundedPeriod = layout.CreateDecimalBox("Refunds from Committee", 80, 2, false);
		decboxCtrRefundedCycle = layout.CreateDecimalBox(null, 80, 2, true);		

		decboxExpInKindPeriod = layout.CreateDecimalBox("Non-Monetary Gifts", 80, 2, false);
		decboxExpInKindCycle = layout.CreateDecimalBox(null, 80, 2, true);	

		//line
		lblExpenditures=layout.CreateLabel(null, 365, true);
		lblExpenditures.IsStyled=true;
		lblExpenditures.Height=5;
		lblExpenditures.BorderStyled=Border3DStyle.Etched;
		lblExpenditures.ColorLight=Color.White;
		lblExpenditures.ColorDark=Color.LightGray; 

		layout.y -= 15;
			decboxTotalExpPeriod = layout.CreateDecimalBox("Total Expenditures", 80, 2, false);		
			decboxTotalExpCycle = layout.CreateDecimalBox(null, 80, 2, true);				
	layout.CloseColumn();
	layout.CloseGroup();


	// Ends the left outer column. The next OpenColumn starts the right one.
	layout.CloseColumn();

	// Left column done, now for the next column

	layout.OpenColumn();
	// Same 5-unit offset as the Receipts group, keeping the tops of both columns aligned.
	layout.y += 5;
	grpBalances=layout.OpenGroup("Balances");

	layout.OpenColumn(160);
		layout.x += 204;
		layout.CreateLabel("Period", 80, false);
		layout.CreateLabel("Cycle", 80, true);

		layout.intLabelWidth = 200;

		decboxBeginBalancePeriod = layout.CreateDecimalBox("Beginning Balance", 80, 2, false);
		decboxBeginBalanceCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		// These are separate controls from the Total Receipts and Total Expenditures boxes in the
		// left column, so each copy holds its own value.
		decboxTotalReceiptsPeriod2 = layout.CreateDecimalBox("+ Total Receipts", 80, 2, false);
		decboxTotalReceiptsCycle2 = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxTotalExpPeriod2 = layout.CreateDecimalBox("- Total Expenditures", 80, 2, false);
		decboxTotalExpCycle2 = layout.CreateDecimalBox(null, 80, 2, true);

		lblBalances=layout.CreateLabel(null, 365, true);
		lblBalances.IsStyled=true;
		lblBalances.Height=5;
		lblBalances.BorderStyled=Border3DStyle.Etched;
		lblBalances.ColorLight=Color.White;
		lblBalances.ColorDark=Color.LightGray; 

		layout.y -= 15;
			// As in the other groups, the ending balance row follows the rule line after the y
			// adjustment above.
			decboxEndBalancePeriod = layout.CreateDecimalBox("Ending Balance", 80, 2, false);
			decboxEndBalanceCycle = layout.CreateDecimalBox(null, 80, 2, true);				
	layout.CloseColumn();
	layout.CloseGroup();

	grpMisc=layout.OpenGroup("Misc.");
	layout.OpenColumn(160);
		layout.x += 204;
		layout.CreateLabel("Period", 80, false);
		layout.CreateLabel("Cycle", 80, true);

		layout.intLabelWidth = 200;
		
		
		// Misc has no rule line or total row. Its inner column simply lists paired boxes.
		decboxCtrInKindAmountPeriod = layout.CreateDecimalBox("InKind Contributions Received", 80, 2, false);
		decboxCtrInKindAmountCycle = layout.CreateDecimalBox(null, 80, 2, true);				

		decboxLoanBalancePeriod = layout.CreateDecimalBox("Loan Balance Total", 80, 2, false);
		decboxLoanBalanceCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxDebtsOwedByCommitteePeriod = layout.CreateDecimalBox("Debts Owed by Committee", 80, 2, false);
		decboxDebtsOwedByCommitteeCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxDebtsOwedToCommitteePeriod = layout.CreateDecimalBox("Debts Owed to Committee", 80, 2, false);
		decboxDebtsOwedToCommitteeCycle = layout.CreateDecimalBox(null, 80, 2, true);

		decboxAccountTransfersPeriod = layout.CreateDecimalBox("Account Transfers", 80, 2, false);
		decboxAccountTransfersCycle = layout.CreateDecimalBox(null, 80, 2, true);

		decboxAdminSupportPeriod = layout.CreateDecimalBox("Administrative Support", 80, 2, false);
		decboxAdminSupportCycle = layout.CreateDecimalBox(null, 80, 2, true);

		decboxForgivenLoansPeriod = layout.CreateDecimalBox("Forgiven Loans", 80, 2, false);
		decboxForgivenLoansCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxNoticesSumPeriod = layout.CreateDecimalBox("Notices Sum", 80, 2, false);
		decboxNoticesSumCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxIndCtrTotalPeriod = layout.CreateDecimalBox("Individual Contributions Total", 80, 2, false);
		decboxIndCtrTotalCycle = layout.CreateDecimalBox(null, 80, 2, true);
		
		decboxTotalCtrPeriod = layout.CreateDecimalBox("Contributions Total", 80, 2, false);
		decboxTotalCtrCycle = layout.CreateDecimalBox(null, 80, 2, true);

		decBoxInterestPaidPeriod = layout.CreateDecimalBox("Interest Paid", 80, 2, false);		
		decBoxInterestPaidCycle = layout.CreateDecimalBox(null, 80, 2, true);

		// An integer box takes no decimal-places argument, unlike the decimal boxes around it that
		// pass 2.
		intboxTotalQualifyCtrPeriod = layout.CreateIntegerBox("Number of Qualify Contributions", 80, false);		
		intboxTotalQualifyCtrCycle = layout.CreateIntegerBox(null, 80, true);

		decboxSumCtrToBeRefundedPeriod = layout.CreateDecimalBox("Contributions to be Refunded", 80, 2, false);		
		decboxSumCtrToBeRefundedCycle = layout.CreateDecimalBox(null, 80, 2, true);				

		decboxAggregatedNonMediaExpPeriod = layout.CreateDecimalBox("Aggregated Non-Media Expenditures", 80, 2, false);		
		decboxAggregatedNonMediaExpCycle = layout.CreateDecimalBox(null, 80, 2, true);				

		decboxTotalLegalExpenseFundPeriod = layout.CreateDecimalBox("Total Legal Exp. Fund-Other Sources", 80, 2, false);		
		decboxTotalLegalExpenseFundCycle = layout.CreateDecimalBox(null, 80, 2, true);				

		decboxTotalExemptSalesPeriod = layout.CreateDecimalBox("Total Exempt Sales", 80, 2, false);		
		decboxTotalExemptSalesCycle = layout.CreateDecimalBox(null, 80, 2, true);

		layout.CloseColumn();
	layout.CloseGroup();

	layout.CloseColumn();

	// Runs after every control exists, so read-only and right alignment reach all boxes in each of
	// the four groups, including the totals.
	grpReceipts.SetReadOnly(true);
	grpReceipts.SetAlignmentRight();
	grpExpenditures.SetReadOnly(true);
	grpExpenditures.SetAlignmentRight();
	grpBalances.SetReadOnly(true);
	grpBalances.SetAlignmentRight();
	grpMisc.SetReadOnly(true);
	grpMisc.SetAlignmentRight();

	// Pairs with the OpenLayout at the start of the method.
	tabpage.CloseLayout();

}




////////// Create Upload Tab


public override void CreateTabPage_Upload(ExtDesk_TabPage tabpage)
{
	// Starts 8 units lower than the page top, then nests a section, column and group that are
	// closed in reverse order at the end.
	ExtDesk_Layout layout = tabpage.OpenLayout();
	layout.y+=8;
	// Controls and Grid
	
	layout.OpenSection();
	layout.OpenColumn();

	layout.OpenGroup("Additional Information Needed to Complete the Filing");
	layout.NewLine();layout.NewLine();
	
	// The link label field is reassigned further down for the folder link, so after this method it
	// refers to that second link. This handler is still attached to the first one.
	ctlLinkLabel=layout.CreateLinkLabel("Click here to email the report to the state of North Carolina.", 400); 
	ctlLinkLabel.RegisterLinkClicked(OnClick_OpenNcSBOELogin);	
	layout.CreateLabel("  The email address is: Campaign.Reporting@ncbe.gov ", 400);

	layout.NewLine();
	layout.CreateLabel("The file to upload is located at: ", 200);

	/////// Location of file to upload

	layout.NewLine();layout.y-=7;layout.x +=intStartPosOrd_10_TRANSFER; 

	// The preceding line drops down, lifts by 7 and indents by intStartPosOrd_10_TRANSFER, so the
	// path box starts at that indent. The path is shown twice, in a read-only box and in a link
	// label wired to OnClick_OpenFolderLocation.
	ctlFileLocation=layout.CreateRichTextBox(600, 40, true);
	ctlFileLocation.ReadOnly=true;
	ctlFileLocation.WordWrap=true;
	ctlFileLocation.SetFixedWidthFont10();
	// strReportPath is read once, when the tab is built. A later change to it does not update this
	// box or the link below.
	ctlFileLocation.Text=strReportPath;
	ctlLinkLabel=layout.CreateLinkLabel(strReportPath, 595);
	ctlLinkLabel.RegisterLinkClicked(OnClick_OpenFolderLocation);	
	
	/////// Instructions
	
	layout.NewLine(); layout.NewLine();layout.NewLine();layout.NewLine();
	// strFileName is likewise read only at build time and joined into the label text.
	layout.CreateLabel(("The file to upload is: " + strFileName), 400);
	layout.y	+=5; layout.NewLine();
	
	// The instructions are built by appending to Text, with embedded newlines giving the line and
	// paragraph breaks.
	ctlUploadDisclaimer=layout.CreateRichTextBox(808, 245, true);
	ctlUploadDisclaimer.ReadOnly=true;
	ctlUploadDisclaimer.WordWrap=true;
	ctlUploadDisclaimer.SetFixedWidthFont10();
	ctlUploadDisclaimer.Text="Remember to print out, fill in, and mail the following forms:\n";
	ctlUploadDisclaimer.Text+=" CRO-1000 (Disclosure Report Cover)\n";
	ctlUploadDisclaimer.Text+=" CRO-1100 (Detailed Summary)\n\n";
	ctlUploadDisclaimer.Text+="UNLESS you have a change of officers. In that case, you will need to print out, fille in, and file the appropriate ";
	ctlUploadDisclaimer.Text+="CRO-2100 (Statement of Organization) form.\n\n";
	ctlUploadDisclaimer.Text+="These forms can be found at:\nhttps://www.ncsbe.gov/ncsbe/Campaign-Finance/reporting-forms/Campaign-Finance/reporting-forms\n\n";
	ctlUploadDisclaimer.Text+="Below this box is a link to obtain data to assist you in completing those forms.\n\n\n";
	ctlUploadDisclaimer.Text+="Contact N.C. Campaign Finance or N.C. State Board of Elections if you have questions about the forms.\n\n";
	// The support phone number is read from context.global when the text is built.
	ctlUploadDisclaimer.Text+="Contact Trail Blazer Customer Support toll free at "+context.global.SupportPhoneNumber+" if you have questions or issues about this process.";

	layout.NewLine();layout.NewLine();
	// Link to Data Access 
   layout.CreateLabel("link or button to obtain data for forms", 165); 
	
	layout.NewLine();layout.NewLine();
	layout.CreateLabel("Send the completed forms to:", 170);
	
	
	// A fixed-width, read-only, word-wrapped box holds the mailing lines, one appended per line.
	ctlNcSboeMailingAddress=layout.CreateRichTextBox(340, 65, true);
	ctlNcSboeMailingAddress.ReadOnly=true;
	ctlNcSboeMailingAddress.WordWrap=true;
	ctlNcSboeMailingAddress.SetFixedWidthFont10();
	ctlNcSboeMailingAddress.Text="Campaign Finance Department \n";
	ctlNcSboeMailingAddress.Text+="North Carolina State Board of Elections\n";
	ctlNcSboeMailingAddress.Text+="PO Box 2755\n";
	ctlNcSboeMailingAddress.Text+="Raleigh, NC 27611-2755";
	layout.y += 3;
	
	// Closes group, column, section and layout in the reverse order of opening.
	layout.CloseGroup();
	layout.CloseColumn();
	layout.CloseSection();
	tabpage.CloseLayout();
}


// Functions, Transactions, Operations, Processing -----------------------------

protected string EncodeDictionaryAccountBalance()
{
	// Encodes each dictionary entry as key, equals sign, the beginning-balance Data value and a
	// pipe. For example, keys 3 and 7 whose Data values print as 100.00 and 0 give
	// "3=100.00|7=0|", with a trailing pipe. An empty dictionary gives an empty string, and
	// entries appear in the dictionary's enumeration order.
	StringBuilder strbld=new StringBuilder();

	foreach	(KeyValuePair<int, TrlDesk_Disclosure_NC_AccountBalance> pair in dictionaryAccountBalance)
	{
		TrlDesk_Disclosure_NC_AccountBalance accountbalance=pair.Value;

		strbld.Append(pair.Key.ToString());
		strbld.Append("=");
		strbld.Append(accountbalance.ctlBeginningBalance.Data);
		strbld.Append("|");
	}
	return(strbld.ToString());
}


public void FilterAccount(string strName)
{
	// The view is made present before its dataview is touched, then any earlier filter is cleared
	// before the new one is set.
	sqlaccountxx.EnsureViewPresent();
	sqlaccountxx.dataview.RowFilter="";

	string strNo;

	// context.UseQ decides which column name goes into the relation: SqlGridColName when true,
	// SqlColName otherwise. The other filter helpers make the same choice.
	if (context.UseQ)
	{
		strNo=ExtCore_SqlTable.StringFromRelation(context, sqlaccountxx.BankName.SqlGridColName, "=", strName);
	}
	else
	{
		strNo=ExtCore_SqlTable.StringFromRelation(context, sqlaccountxx.BankName.SqlColName, "=", strName);
	}

	// Leaves the view showing only rows whose BankName equals strName.
	sqlaccountxx.dataview.RowFilter=strNo;
}

// Overload
public void FilterAccount(int intAccountID)
{
	// Same steps as the name overload, but matching AccountId against an integer.
	sqlaccountxx.EnsureViewPresent();
	sqlaccountxx.dataview.RowFilter="";
	string strYes;

	if (context.UseQ)
	{
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlaccountxx.AccountId.SqlGridColName, "=", intAccountID);
	}
	else
	{
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlaccountxx.AccountId.SqlColName, "=", intAccountID);
	}
	sqlaccountxx.dataview.RowFilter=strYes;
}


public void FilterCommittee(int intCommitteeId)
{
	// Unlike the account filters, this does not clear RowFilter first. The assignment at the end
	// replaces whatever filter was there.
	sqlCommittee.EnsureViewPresent();
	string strYes;

	if (context.UseQ)
	{
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlCommittee.CommitteeId.SqlGridColName, "=", intCommitteeId);
	}
	else
	{
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlCommittee.CommitteeId.SqlColName, "=", intCommitteeId);
	}
	// After this, the committee view shows only the row or rows with the given CommitteeId.
	sqlCommittee.dataview.RowFilter=strYes;
}


public void FilterLoanPayment_Forgiven()
{
	sqlloanpaymentxx.EnsureViewPresent();
	string strYes;
	
	if (context.UseQ)
	{
		// Uses a decimal zero with a strict greater-than, so payments whose PrincipalForgiven is
		// exactly 0 are left out of the view.
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlloanpaymentxx.PrincipalForgiven.SqlGridColName, ">", 0M);
	}
	else
	{
		strYes=ExtCore_SqlTable.StringFromRelation(context, sqlloanpaymentxx.PrincipalForgiven.SqlColName, ">", 0M);
	}
	sqlloanpaymentxx.dataview.RowFilter=strYes;

}

}
}
