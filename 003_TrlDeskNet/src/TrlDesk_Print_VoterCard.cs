/*
 * Prints a one-page card for the single voter record loaded in sqlvoter. Launch refuses to run
 * until the record has a positive contact id. It then sets the fonts, builds a print document that
 * carries stored report preferences, wires up BeginPrint, PrintPage and EndPrint, and either opens
 * a preview dialog or shows the printer dialog and prints. PrintPage moves the inherited x/y
 * cursor down the page through headed sections: identification, contact, profile, candidate
 * support and notes. BeginPrint resets the PageNum and PrintRow counters that are shared with the
 * base class.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;

using FecDisclosure;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
public class TrlDesk_Print_VoterCard : TrlDesk_Print {

/// <summary>
/// Must be assigned and populated before Launch; PrintPage reads its field values directly, and
/// PrintPage_CalcSpaceNeeded moves its current row.
/// </summary>
public TrlCore_SqlTable_Voter sqlvoter;

/// <summary>
/// Hides the base property with a typed view; the cast holds because the constructor only accepts a
/// TrlCore_Context.
/// </summary>
new public TrlCore_Context context {
 get { return (TrlCore_Context)base.context; } }

public int RowsPerPage = 8;

public TrlDesk_Print_VoterCard (TrlCore_Context context):base(context) {
}

/// <summary>
/// Runs at the start of each print job, so a preview followed by a real print both start from page
/// and row zero.
/// </summary>
void BeginPrint(object sender, PrintEventArgs printeventargs) {
 try {
  PageNum = 0;
  PrintRow = 0;
 }
 catch (Exception ex) {
  // While the shutdown flag is set the exception is rethrown to the caller instead of being
  // handled by ProcessException.
  if (context.global.ShutdownRequested_UnableToReconnect) {
   throw;}
  ExtCore_Util.ProcessException(context,ex);
 }
}

void EndPrint(object sender, PrintEventArgs printeventargs) {
 try {
 }
 catch (Exception ex) {
  if (context.global.ShutdownRequested_UnableToReconnect) {
   throw;}
  ExtCore_Util.ProcessException(context,ex);
 }
}

public void Launch () {
 // A contact id of zero or less means the record has not been saved yet, so the user is told to
 // Create or Apply first and nothing is printed.
 if (sqlvoter.ContactId.Data <= 0) {
  String msg = "";
  msg = "This function will not work until " + context.global.VoterTitle + " id is set.  Click Create or Apply.";
  ExtDesk_Util.DisplayError(msg);
 }
 else {
  PrintFont  = ExtDesk_Font.Arial_8pt_Regular;
  TitleFont  = ExtDesk_Font.Arial_12pt_Bold;
  Title2Font = ExtDesk_Font.Arial_8pt_Bold;

  // The dialog and the document are given the same PrinterSettings instance, so a printer chosen
  // in the dialog is the one pd.Print uses.
  ctlPrint = new System.Windows.Forms.PrintDialog();
  ctlPrint.UseEXDialog = true;

  PrintDocument             pd;
  PageSettings              pagesettings;
  PrinterSettings           printersettings = new PrinterSettings();
  ctlPrint.PrinterSettings = printersettings;
  System.Windows.Forms.DialogResult result;

  ExtDesk_PrintDocument pdEx = new ExtDesk_PrintDocument(context);
    pd = pdEx;
    pd.PrinterSettings = printersettings;
  // ProcessPreferences is called before DefaultPageSettings is read and handed to
  // SetPageMetricsNew, so the page metrics are taken after the report preferences are applied.
  pdEx.ReportId = 53309;
  pdEx.ReportPreferenceVersion = 1;
  pdEx.ProcessPreferences();

  pagesettings = pd.DefaultPageSettings;
  base.SetPageMetricsNew(pagesettings);
  pdEx.RegisterBeginPrint   (new PrintEventHandler(this.BeginPrint));
  pdEx.RegisterPrintPage    (new PrintPageEventHandler(this.PrintPage));
  pdEx.RegisterEndPrint     (new PrintEventHandler(this.EndPrint));

  // In preview mode the document and this object are handed to the preview dialog, and Print is
  // not called here.
  if (PreviewBeforePrinting) {
   var ctlPrintPreview = new ExtDesk_Card_PrintPreview(context,formParent
    ,ReportTitle);
   ctlPrintPreview.ctlPrintPreview.Document          = pd;
   ctlPrintPreview.PrintObj = this;
   formParent.CallDialogDepending(ctlPrintPreview);
  }
  else {
   result = ctlPrint.ShowDialog();
   // Cancelling or closing the printer dialog returns without printing.
   if (result != System.Windows.Forms.DialogResult.OK) {
    return;}
   pd.Print();
  }
 }
}

void PrintPage(object sender, PrintPageEventArgs printpageeventargs) {
try {
 PrintPageProlog(sender, printpageeventargs);
 // The title starts at the top-left margin. The timestamp goes 70 units right of the body's
 // midpoint, and the page label is right-aligned: with MarginLeft 50, BodyWidth 700 and a label 40
 // wide, x = 50 + 700 - 40 = 710.
 x  = MarginLeft;
 y  = MarginTop;
 Font = TitleFont;
 DrawString(context.global.VoterTitle + " Card for " + sqlvoter.Title.Text + " " + sqlvoter.FirstName.Text + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text + " " + sqlvoter.Suffix.Text, true);
 Font = PrintFont;
 x  = MarginLeft + BodyWidth / 2 + 70;
 DrawString(System.DateTime.Now.ToString("g"));
 var pagecount = "Page " + PageNum.ToString();
 var vw = MeasureStringWidth(pagecount);
 x  = MarginLeft + BodyWidth - vw;
 DrawString(pagecount);

 // Identification coloumn
 xCol  = MarginLeft;
 x     = xCol;
 OpenSection();
 OpenColumn(500);
 x  = MarginLeft;
 y  = y + 20;
 // Sets the line height used for the rest of the card's text lines.
 RowHeight = 15;
 DrawString("NickName: " + sqlvoter.NickName.Text, true);
 DrawString("Address: " + sqlvoter.sqladdressHome.Street.Text + sqlvoter.sqladdressHome.Street2.Text + "    " + sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + " " + sqlvoter.sqladdressHome.ZipCode.Text, true);
 CloseColumn();
 CloseSection();

 xCol  = MarginLeft;
 x     = xCol;
 y  = y + 20;
 // Each section heading is drawn the same way: a rule, a linen band 500 wide and 15 high, the bold
 // title, another rule, then a 10-unit gap before the columns.
 DrawHorizontalLine(Pens.Black, 500);
 FillRectangle(Brushes.Linen, 500, 15);
 Font = Title2Font;
 DrawString("Contact Information: ", true);
 Font = PrintFont;
 DrawHorizontalLine(Pens.Black, 500);
 y  = y + 10;
 OpenSection();
 OpenColumn(225);
 DrawString("Phone Number: " + sqlvoter.PhoneHome.Text, true);
 DrawString("Alt Phone Number: " + sqlvoter.PhoneAlt.Text, true);
 DrawString("Cell Phone Number: " + sqlvoter.PhoneCell.Text, true);
 DrawString("Work Phone Number: " + sqlvoter.PhoneBus.Text, true);
 DrawString("Fax Number: " + sqlvoter.PhoneFax.Text, true);
 DrawString("Work Fax Number: " + sqlvoter.PhoneBusFax.Text, true);
 CloseColumn();
 OpenColumn(225);
 DrawString("E-mail Address: " + sqlvoter.EmailAddress.Text, true);
 DrawString("Alt E-mail Address: " + sqlvoter.AltEmailAddress.Text, true);
 DrawString("WebSite: " + sqlvoter.WebSite.Text, true);
 CloseColumn();
 CloseSection();

 xCol  = MarginLeft;
 x     = xCol;
 y  = y + 20;
 DrawHorizontalLine(Pens.Black, 500);
 FillRectangle(Brushes.Linen, 500, 15);
 Font = Title2Font;
 DrawString("Profile: ", true);
 Font = PrintFont;
 DrawHorizontalLine(Pens.Black, 500);
 y  = y + 10;
 OpenSection();
 OpenColumn(225);   //  1C
 DrawString("Party: " + sqlvoter.Party.Text, true);
 DrawString("State: " + sqlvoter.sqladdressHome.State.Text, true);
 DrawString("CD: " + sqlvoter.sqladdressHome.CD.Text, true);
 DrawString("SD: " + sqlvoter.sqladdressHome.SD.Text, true);
 DrawString("LD: " + sqlvoter.sqladdressHome.LD.Text, true);
 DrawString("Ward: " + sqlvoter.sqladdressHome.VoterWardCode.Text, true);
 DrawString("Precinct: " + sqlvoter.sqladdressHome.PrecinctCode.Text + " - " + sqlvoter.sqladdressHome.PrecinctName.Text, true);
 DrawString("County: " + sqlvoter.sqladdressHome.County.Text, true);
 CloseColumn();
 OpenColumn(225);   //  1D
 // The "d" format gives the short date pattern of the current culture.
 DrawString("Registration Date: " + sqlvoter.RegistrationDate.Data.ToString("d"), true);
 y = y + 10;
 DrawString("Sex: " + sqlvoter.Sex.Text, true);
 DrawString("Birth Date: " + sqlvoter.BirthDate.Data.ToString("d"), true);
 DrawString("Family Size: " + sqlvoter.FamilySize.Data.ToString(), true);
 DrawString("Family Notes: " + sqlvoter.Family.Text, true);
 CloseColumn();
 CloseSection();

 xCol  = MarginLeft;
 x     = xCol;
 y  = y + 20;
 DrawHorizontalLine(Pens.Black, 500);
 FillRectangle(Brushes.Linen, 500, 15);
 Font = Title2Font;
 DrawString("Candidate Support: ", true);
 DrawHorizontalLine(Pens.Black, 500);
 Font = PrintFont;
 y  = y + 10;
 OpenSection();
 OpenColumn(200);   //  1E
 CloseColumn();
 OpenColumn(200);
 CloseColumn();
 CloseSection();

 xCol  = MarginLeft;
 x     = xCol;
 y  = y + 20;
 OpenSection();
 OpenColumn(500);
 Font = Title2Font;
 DrawString("Notes: ", true);
 Font = PrintFont;
 DrawHorizontalLine(Pens.Black, 500);
 y  = y + 10;
 DrawString(sqlvoter.Notes.Text, true);
 CloseColumn();
 CloseSection();

 // The card always fits on one page, so printing stops after the first page.
 printpageeventargs.HasMorePages = false;
}
catch (Exception ex) {
 if (context.global.ShutdownRequested_UnableToReconnect) {throw;}
 ExtCore_Util.ProcessException(context,ex);
}
}

/// <summary>
/// Estimates the vertical space for the record at PrintRow plus any directly following rows that
/// share its home state, city, street and street2. It starts at 30 + RowHeight, adds RowHeight for
/// each matching row, and then adds four more rows for two header lines. For example, a row
/// followed by two matching rows needs 30 + 15 + 15 + 15 + 60 = 135.
/// </summary>
int PrintPage_CalcSpaceNeeded () {
 String estate, ecity, estreet, estreet2;
 int  trc, spaceneeded;

 // determine how much space will be needed for this rec
 estate   = sqlvoter.sqladdressHome.State.Text;
 ecity    = sqlvoter.sqladdressHome.City.Text;
 estreet  = sqlvoter.sqladdressHome.Street.Text;
 estreet2 = sqlvoter.sqladdressHome.Street2.Text;
 spaceneeded = 30;    //  30 is space for contact info line
 RowHeight = 15;
 spaceneeded = spaceneeded + RowHeight;
 trc = PrintRow;
 PrintRow++;
 // The scan stops at the first row with a different address or at the end of the table.
 while (PrintRow < ((DataTable)sqlvoter.dtable).Rows.Count) {
  sqlvoter.drow = ((DataTable)sqlvoter.dtable).Rows[PrintRow];
  sqlvoter.GetData();
  if (estate == sqlvoter.sqladdressHome.State.Text && ecity == sqlvoter.sqladdressHome.City.Text && estreet == sqlvoter.sqladdressHome.Street.Text && estreet2 == sqlvoter.sqladdressHome.Street2.Text) {
   spaceneeded = spaceneeded + RowHeight;
   PrintRow++;
  }
  else {
   break;
  }
 }
 // Restores PrintRow and reloads that row, so the caller's cursor and the loaded voter fields are
 // the same as before the scan.
 PrintRow = trc;
 sqlvoter.drow = ((DataTable)sqlvoter.dtable).Rows[PrintRow];
 sqlvoter.GetData();
 spaceneeded = spaceneeded + RowHeight;   // 1st column header line
 spaceneeded = spaceneeded + RowHeight;
 spaceneeded = spaceneeded + RowHeight;   // 2nd column header line
 spaceneeded = spaceneeded + RowHeight;
 return spaceneeded;
}


void PrintPage_Row () {
}

/// <summary>
/// Turns a one-character voting-history code into text on its own line; a code other than the four
/// listed draws nothing.
/// </summary>
private void VotingHistoryRecord (String str) { 
 switch (str) {
 case "P":
  DrawString("Voted in person", true);
  break;
 case "A":
  DrawString("Voted Absentee", true);
  break;
 case "-":
  DrawString("Did not vote", true);
  break;
 case " ":
  DrawString("Not known", true);
  break;
}
}
}
}
