/*
 * Prints a fundraising list with one block per included voter row: a shaded header with name,
 * address and phones, then the voter's contributions and event responses. Launch makes sure the
 * needed voter columns are loaded and returns if the user cancels. When the database holds
 * multiple non-affiliated committees, it asks whether to limit contributions to the logged-on
 * committee. It then sets up the document and previews or prints it. PrintPage runs once per page,
 * starting at PrintRow and adding voters until the next one does not fit. PrintRow and
 * NewPageRequested carry the position from one page to the next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;

using FecDisclosure;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
public class TrlDesk_Print_VoterFundraiseList : TrlDesk_Print {

/// <summary>
/// When true, a contribution prints only if its CommitteeId matches the logged-on committee, and
/// only in multi-committee databases.
/// </summary>
public bool flgonlyonecampaign = false;
public TrlCore_SqlTable_Contribution sqlcontribution;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlCore_SqlTable_EventVoter sqlvoterevent;
public int RowsPerPage = 6;

TrlDesk_Compact_Print_VoterFundraiseList compactPrint;

public TrlDesk_Print_VoterFundraiseList (TrlCore_Context context) :base(context) {
}

void BeginPrint (object sender, PrintEventArgs printeventargs) {
 PageNum = 0;
 PrintRow = 0;
}

void EndPrint (object sender, PrintEventArgs printeventargs) {
}

public void Launch () {
 PageSettings              pagesettings;
 PrinterSettings           printersettings = new PrinterSettings();
 // The EnsureDataPresentOpen/Close pair brackets the columns that PrintPage_Row reads; if the user
 // cancels at that step, nothing is printed.
 sqlvoter.EnsureDataPresentOpen();
 sqlvoter.EnsureSelected(sqlvoter.FirstName);                                
 sqlvoter.EnsureSelected(sqlvoter.LastName);                                
 sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);                   
 sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);                     
 sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);                    
 sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);                  
 sqlvoter.EnsureSelected(sqlvoter.PhoneHome);                               
 sqlvoter.EnsureSelected(sqlvoter.PhoneBus);                                
 sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);                                
 sqlvoter.EnsureSelected(sqlvoter.PhoneCell);                               
 sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);                      
 sqlvoter.EnsureDataPresentClose();
 if (sqlvoter.EnsureDataPresentCancelled) {
  return;
 }
 // The committee choice is offered only in multi-committee databases, and the dialog's resources
 // are freed in finally even when it is cancelled.
 if (context.global.sqlcommitteeLogon.sqldatabase.MultipleNonAffiliatedCommittees) {
  compactPrint = new TrlDesk_Compact_Print_VoterFundraiseList(context,formParent);
  compactPrint.LaunchAsModalDialog();
  try {
   if (compactPrint.DialogResult == System.Windows.Forms.DialogResult.Cancel) {
    return;}
   flgonlyonecampaign = compactPrint.ctlOnlyOne.Checked;
  }
  finally {
   compactPrint.FreeResources();
  }
 }
 else {
  flgonlyonecampaign = false;
 }
 PrintFont  = ExtDesk_Font.Arial_8pt_Regular;
 TitleFont  = ExtDesk_Font.Arial_12pt_Bold;
 Title2Font = ExtDesk_Font.Arial_8pt_Bold;

 ExtDesk_PrintDocument pd0 = new ExtDesk_PrintDocument(context);
  pd0.ReportId = 53310;
  pd0.ReportPreferenceVersion = 1;
  pd0.ProcessPreferences();

 pd0.RegisterBeginPrint   (new PrintEventHandler(this.BeginPrint));
 pd0.RegisterPrintPage    (new PrintPageEventHandler(this.PrintPage));
 pd0.RegisterEndPrint     (new PrintEventHandler(this.EndPrint));

 pagesettings = pd0.DefaultPageSettings;
 base.SetPageMetricsNew(pagesettings);

 if (PreviewBeforePrinting) {
  var ctlPrintPreview = new ExtDesk_Card_PrintPreview(context,formParent
   ,ReportTitle);
  ctlPrintPreview.ctlPrintPreview.Document          = pd0;
  ctlPrintPreview.PrintObj = this;
  formParent.CallDialogDepending(ctlPrintPreview);
 }
 else {
  // Here the dialog is bound to pd0 itself, so the user's printer choice lands on the document
  // that is printed.
  ctlPrint           = new System.Windows.Forms.PrintDialog();
  ctlPrint.UseEXDialog = true;
  pd0.PrinterSettings = printersettings;
  ctlPrint.Document  = pd0;
  System.Windows.Forms.DialogResult result = ctlPrint.ShowDialog();
  if (result != System.Windows.Forms.DialogResult.OK) {
   return;}
  pd0.Print();
 }



}

void PrintPage (object sender, PrintPageEventArgs printpageeventargs) {
 // The contribution and event queries are rebuilt on every page, joined to committee, event and
 // response type so their names can be shown.
 sqlcontribution      = new TrlCore_SqlTable_Contribution(context, true);
 sqlcontribution.JoinOuter_Committee();
 sqlcontribution.JoinOuter_Event();
 sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);
 sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
 sqlvoterevent      = new TrlCore_SqlTable_EventVoter (context);
 sqlvoterevent.Join_Event();
 sqlvoterevent.Join_ResponseType();
 sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.BeginTime);
 sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.EventName);
 sqlvoterevent.SelectColumn(sqlvoterevent.sqlresponsetype.ResponseTypeDescription);
 PrintPageProlog(sender, printpageeventargs);
 // Index of the last row that RowsPerPage would allow, clamped to the table: with PrintRow 10, 6
 // per page and 12 rows, 15 becomes 11.
 int laststop = PrintRow + RowsPerPage - 1;
 if (laststop >= sqlvoter.dtable.Rows.Count) {
  laststop  = sqlvoter.dtable.Rows.Count - 1;
 }
 x  = MarginLeft;
 y  = MarginTop;
 Font = TitleFont;
 DrawString("Fundraising List", false);
 Font = PrintFont;
 // The date and page line is right-aligned and then nudged 10 units left.
 String totalheading = "Date/Time: " + System.DateTime.Now.ToString("g") + "   " + "Page: " + PageNum.ToString();
 int width = MeasureStringWidth(totalheading);
 x  = MarginLeft + BodyWidth - width;
 x = x - 10;
 DrawString(totalheading);
 y  = y + 15;
 int needed;
 int available;
 // Rows not marked RowIncluded are skipped without drawing or loading any contributions.
 while (PrintRow < sqlvoter.dtable.ActiveRowCount) {
  ExtCore_Application.DoEvents(context);
  sqlvoter.GetData(PrintRow);
  if (!sqlvoter.RowIncluded) {
   PrintRow++;
   continue;
  }
  sqlcontribution.SqlClear();
  sqlcontribution.SetOrder(sqlcontribution.ContributionDate);
  sqlcontribution.LoadRowsForVoter(sqlvoter.ContactId.Data);
  sqlvoterevent.SqlClear();
  sqlvoterevent.SetOrder(sqlvoterevent.sqlevent.BeginTime);
  sqlvoterevent.LoadRowsForVoter(sqlvoter.ContactId.Data);
  // The height estimate counts contributions only: three contributions need 60 + 45 = 105. When
  // that exceeds the room left, the loop breaks with PrintRow still on this voter, so the voter
  // starts the next page.
  needed = 60 + (sqlcontribution.dtable.Rows.Count * 15);
  available = MarginTop + BodyHeight - y;
  // On a page that continues the list, NewPageRequested is true, so its first voter prints even if
  // taller than the room left rather than being pushed to the next page again.
  if (NewPageRequested == false) {
   if (needed > available) {
    break;
   }
  }
  NewPageRequested = false;
  PrintPage_Row();
  PrintRow++;
 }
 x = MarginLeft;
 DrawHorizontalLine(Pens.Gray);
 FillRectangle(Brushes.Linen, -1, 5);
 y  = y + 5;
 DrawHorizontalLine(Pens.Gray);
 // If rows remain, another page is requested and the flag is set so that page accepts its first
 // voter unconditionally.
 if (PrintRow >= sqlvoter.dtable.Rows.Count) {
  printpageeventargs.HasMorePages = false;
 }
 else {
  printpageeventargs.HasMorePages = true;
  NewPageRequested = true;
 }
}

/// <summary>
/// Draws the voter at the current row. A thick black rule and a linen band 25 high hold a one-line
/// summary; work, alternate and cell phones are added with (W), (A) and (C) only when they are not
/// empty.
/// </summary>
void PrintPage_Row () {
 String s, name;
 Pen hsline = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
 xCol = MarginLeft;
 x  = xCol;
 DrawHorizontalLine(hsline);
 y      = y + 5;
 DrawHorizontalLine(Pens.Black);
 FillRectangle(Brushes.Linen, -1, 25);
 y = y + 5;
 s = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text + ", " 
  + sqlvoter.sqladdressHome.Street.Text + ",  " + sqlvoter.sqladdressHome.City.Text 
  + ", " + sqlvoter.sqladdressHome.State.Text + " " + sqlvoter.sqladdressHome.ZipCode.Text + ", " 
  + sqlvoter.PhoneHome.Text;
 if (sqlvoter.PhoneBus.Text != "") {
  s = s + ", (W) " + sqlvoter.PhoneBus.Text;}
 if (sqlvoter.PhoneAlt.Text != "") {
  s = s + ", (A) " + sqlvoter.PhoneAlt.Text;}
 if (sqlvoter.PhoneCell.Text != "") {
  s = s + ", (C) " + sqlvoter.PhoneCell.Text;}
 DrawHeading(s, false);
 y      = y + 20;
 DrawHorizontalLine(Pens.Gray);
 y      = y + 5;
 RowHeight = 15;
 OpenSection();
 for (int rrr = 0; rrr < sqlcontribution.dtable.Rows.Count; rrr++) {
  sqlcontribution.GetData(rrr);
  // With only-one-campaign on, contributions from other committees are skipped in multi-committee
  // databases.
  if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) {
   if (flgonlyonecampaign) {
    if (sqlcontribution.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data) {
     continue;
    }
   }
  }
  name = context.global.GetElectionName(sqlcontribution.ElectionId.Data);
  DrawString(sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy"), 80);
  // The # digits are optional, so 1234.5 prints as $1,234.50 and 0.5 as $.50.
  DrawString(sqlcontribution.AmountAfterRefunds.Data.ToString("$###,###.00"), 80);
  DrawString(name, 120);
  if (sqlcontribution.sqlevent.EventName.Text.Trim() != "") {
   DrawString("Event:" + sqlcontribution.sqlevent.EventName.Text,false);}
  if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) {
   // In single-committee databases an empty string is drawn instead of the committee name, so each
   // contribution line still ends.
   DrawString(sqlcontribution.sqlcommittee.CommitteeName.Text, true);}
  else {
   DrawString("",true);
  }
 }
 NewLine();
 // Each event the voter is linked to prints its begin date, name and response on its own line.
 for (int rrr = 0; rrr < sqlvoterevent.dtable.Rows.Count; rrr++) {
  sqlvoterevent.GetData(rrr);
  DrawString(sqlvoterevent.sqlevent.BeginTime.Data.ToString("MM/dd/yyyy"), 80);
  DrawString("Event:", false);
  DrawString(sqlvoterevent.sqlevent.EventName.Text, 240);
  DrawString("Response:", false);
  DrawString(sqlvoterevent.sqlresponsetype.ResponseTypeDescription.Text, 100);
  NewLine();
 }
 NewLineHalf();
 CloseSection();
 // The next voter starts below the lowest point reached in this section.
 y = ySectionMax;




}

}
}
