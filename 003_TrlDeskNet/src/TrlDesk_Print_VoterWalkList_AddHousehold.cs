/*
 * Prints a voter walking list widened to whole households. Launch loads the caller's voter
 * selection and turns each distinct street number, street name and precinct into a condition.
 * These conditions are ORed together, and every voter matching any of them is loaded into a second
 * table that then replaces the first. After an optional per-page note and either a preview or the
 * printer dialog, PrintPage draws the page header and then one household block at a time through
 * PrintPage_Address. PrintPage_CalcSpaceNeeded decides whether the next block fits. PrintRow is
 * the shared cursor into sqlvoter.dtable that these methods advance, and a change of street name
 * starts a new page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Print_VoterWalkList_AddHousehold : TrlDesk_Print
	{
		/// <summary>
		/// sqlvoter reads the caller's selection; sqlvoter2 is the household query whose rows are
		/// printed once Launch swaps it in.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore.TrlCore_SqlTable_Voter sqlvoter2;

		public int RowsPerPage = 8;
		/// <summary>
		/// strGlobalStreetName is the street last printed, carried across pages so that a change of
		/// street can force a page break.
		/// </summary>
		public string strGlobalStreet2Name = "";
		public string strGlobalStreetName = "";

		/// <summary>
		/// strMessage holds the optional note printed under each page header; empty means no note
		/// line.
		/// </summary>
		private string strMessage = "";

		public TrlDesk_Print_VoterWalkList_AddHousehold(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Voter sqlvoterCaller)
			: base(context)
		{
			sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
			sqlvoter2 = new TrlCore.TrlCore_SqlTable_Voter(context);

			// Only sqlvoter takes the caller's table name, so the second query is not limited to
			// the caller's selection.
			sqlvoter.TableNameAs = sqlvoterCaller.TableNameAs;
			sqlvoter.JoinOuter_HomeAddress();
			sqlvoter.SelectAll();
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.StreetName);
			sqlvoter.SelectColumn(sqlvoter.sqladdressHome.StreetNumber);

			sqlvoter2.JoinOuter_HomeAddress();
			sqlvoter2.SelectAll();
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.Street);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.Street2);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.City);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.State);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.ZipCode);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.StreetName);
			sqlvoter2.SelectColumn(sqlvoter2.sqladdressHome.StreetNumber);

		}

		/// <summary>
		/// Resetting the cursor here restarts output from the first row each time the document
		/// prints, for example when printing after a preview.
		/// </summary>
		private void BeginPrint(object sender, PrintEventArgs printeventargs)
		{
			PageNum = 0;
			PrintRow = 0;
		}

		private void EndPrint(object sender, PrintEventArgs printeventargs)
		{
		}

		public void Launch()
		{
			string strOrValue = "";
			string strMatch = "";

			sqlvoter.strOrder = sqlvoter.sqladdressHome.StreetName.SqlColName + ","
				+ sqlvoter.sqladdressHome.StreetNumber.SqlColName + "," + sqlvoter.sqladdressHome.Street2.SqlColName + "," + sqlvoter.sqladdressHome.City.SqlColName;
			sqlvoter.SqlLoad();


			// Rows arrive sorted by street name and then number, so repeated rows of one household
			// are adjacent and strMatch only needs the previous key to skip them.
			for (int iIndex = 0; iIndex < sqlvoter.dtable.Rows.Count; iIndex++)
			{
				sqlvoter.GetData(iIndex);
				if (strMatch == sqlvoter.sqladdressHome.StreetNumber.Text.ToUpper() + sqlvoter.sqladdressHome.StreetName.Text.ToUpper() + sqlvoter.sqladdressHome.PrecinctCode.Text.ToUpper())
				{
					//already processed do nothing
				}
				else
				{
					//new value
					strMatch = sqlvoter.sqladdressHome.StreetNumber.Text.ToUpper() + sqlvoter.sqladdressHome.StreetName.Text.ToUpper() + sqlvoter.sqladdressHome.PrecinctCode.Text.ToUpper();
					strOrValue = "";
					// Each household gives one ANDed condition, such as number 12 AND name Oak AND
					// precinct 5, and these are ORed into sqlvoter2's where clause.
					strOrValue = ExtCore_SqlTable.StringFromRelationAnd(context, strOrValue, sqlvoter.sqladdressHome.StreetNumber, "=", sqlvoter.sqladdressHome.StreetNumber.Text);
					strOrValue = ExtCore_SqlTable.StringFromRelationAnd(context, strOrValue, sqlvoter.sqladdressHome.StreetName, "=", sqlvoter.sqladdressHome.StreetName.Text);
					strOrValue = ExtCore_SqlTable.StringFromRelationAnd(context, strOrValue, sqlvoter.sqladdressHome.PrecinctCode, "=", sqlvoter.sqladdressHome.PrecinctCode.Text);

					sqlvoter2.strWhere = ExtCore_SqlTable.StringFromOr(context, sqlvoter2.strWhere, strOrValue);

				}
			}

			sqlvoter2.strOrder = sqlvoter.sqladdressHome.StreetName.SqlColName + ","
				+ sqlvoter.sqladdressHome.StreetNumber.SqlColName + "," + sqlvoter.sqladdressHome.Street2.SqlColName + "," + sqlvoter.sqladdressHome.City.SqlColName;
			sqlvoter2.Distinct = false;
			sqlvoter2.SqlLoad();
			if (sqlvoter2.dtable.Rows.Count == 0)
			{
				MessageBox.Show("no records found");
				return;
			}
			MessageBox.Show("Records in original file:" + sqlvoter.dtable.Rows.Count + "\nRecords in appended file:" + sqlvoter2.dtable.Rows.Count);
			// From here on sqlvoter points at the household rows, so every print method works on
			// the widened set.
			sqlvoter = sqlvoter2;

			// A Yes answer opens the note dialog; its text is copied before FreeResources releases
			// the dialog.
			DialogResult result1 = MessageBox.Show("Would you like to add\na header to each page\n", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

			if (result1 == DialogResult.Yes)
			{
				TrlDesk_Compact_Print_Note deskprintnote;

				deskprintnote = new TrlDesk_Compact_Print_Note(context, formParent);
				deskprintnote.LaunchAsModalDialog();
				try
				{
					strMessage = deskprintnote.ctlNote.Text;
				}
				finally
				{
					deskprintnote.FreeResources();
				}
			}
			PrintFont = ExtDesk_Font.Arial_8pt_Regular;
			TitleFont = ExtDesk_Font.Arial_12pt_Bold;
			Title2Font = ExtDesk_Font.Arial_8pt_Bold;

			ctlPrint = new PrintDialog();

			ctlPrint.UseEXDialog = true;
			PageSettings pagesettings;
			DialogResult dialogresult;

			PrinterSettings printerSettings = new PrinterSettings();
			ctlPrint.PrinterSettings = printerSettings;

			// Create print document		
			ExtDesk_PrintDocument printdocument = new ExtDesk_PrintDocument(context);
			printdocument.PrinterSettings = printerSettings;

			printdocument.ReportId = 53313;
			printdocument.ReportPreferenceVersion = 1;

			printdocument.ProcessPreferences();

			// Retrieve page metrics from print document
			pagesettings = printdocument.DefaultPageSettings;
			{
				SetPageMetricsNew(pagesettings);
			}

			// BeginPrint resets the cursor and each PrintPage call fills one page from where the
			// previous page stopped.
			printdocument.RegisterBeginPrint(new PrintEventHandler(this.BeginPrint));
			printdocument.RegisterPrintPage(new PrintPageEventHandler(this.PrintPage));
			printdocument.RegisterEndPrint(new PrintEventHandler(this.EndPrint));

			// In preview the preview card drives the document; otherwise the print dialog must
			// return OK before anything is sent to the printer.
			if (PreviewBeforePrinting == true)
			{
				ExtDesk_Card_PrintPreview printpreview = new ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);
				printpreview.ctlPrintPreview.Document = printdocument;
				printpreview.PrintObj = this;
				formParent.CallDialogDepending(printpreview);
			}
			else
			{

				// Show configuration dialog
				dialogresult = ctlPrint.ShowDialog();
				if (dialogresult != DialogResult.OK)
				{
					return;
				}

				printdocument.Print();

			}



		}

		/// <summary>
		/// Each call draws the title, the timestamp from the middle of the body and the page number
		/// right-aligned 10 units in from the right edge. It then prints the optional note and as
		/// many household blocks as fit before closing the page with a shaded band.
		/// </summary>
		void PrintPage(object sender, PrintPageEventArgs printpageeventargs)
		{
			int iSpace;

			PrintPageProlog(sender, printpageeventargs);

			x = MarginLeft;
			y = MarginTop;
			Font = TitleFont;
			DrawString("Voter Walking List");

			Font = PrintFont;

			y = MarginTop;
			x = MarginLeft + (BodyWidth / 2);

			DrawString(System.DateTime.Now.ToString("g"));
			y = MarginTop;
			string strPage = "Page " + PageNum.ToString();
			int iWidth = MeasureStringWidth(strPage);
			x = (MarginLeft + BodyWidth) - (iWidth + 10);

			DrawString(strPage);
			y = MarginTop;
			if (strMessage.Length > 0)
			{
				x = MarginLeft;
				y = y + 5;
				DrawString(strMessage);
				y = y + 15;
			}
			while (PrintRow < sqlvoter.dtable.Rows.Count)
			{
				ExtCore_Application.DoEvents(context);

				sqlvoter.drow = sqlvoter.dtable.Rows[PrintRow];
				sqlvoter.GetData();

				if (sqlvoter.RowIncluded == false)
				{
					continue;
				}
				// A street name different from the one last printed ends the page, so each street
				// starts on a fresh page. The new name is stored before the break so the next page
				// does not break again on the same row.
				if (strGlobalStreetName != "")
				{
					if (strGlobalStreetName != sqlvoter.sqladdressHome.StreetName.Text)
					{
						strGlobalStreetName = sqlvoter.sqladdressHome.StreetName.Text;
						break;
					}
				}
				else
					strGlobalStreetName = sqlvoter.sqladdressHome.StreetName.Text;


				// Space is checked before printing so a household block is not split; when it does
				// not fit, the page ends and the same row is retried on the next page.
				iSpace = PrintPage_CalcSpaceNeeded();
				if (IsSpaceLeft(iSpace) == false)
				{
					break;
				}


				PrintPage_Address();
			}
			x = MarginLeft;

			DrawHorizontalLine(Pens.Gray);
			FillRectangle(Brushes.Linen, -1, 5);

			y = y + 5;
			DrawHorizontalLine(Pens.Gray);

			// HasMorePages stays true while the cursor has not passed the last row, which makes
			// the print system call PrintPage again.
			if (PrintRow < sqlvoter.dtable.Rows.Count)
				printpageeventargs.HasMorePages = true;
			else
				printpageeventargs.HasMorePages = false;
		}

		/// <summary>
		/// Prints one household: a shaded address heading, a row of column headings, then one line
		/// per voter while state, city, street and street2 all equal those of the first row. It
		/// leaves PrintRow on the first row of the next household, or past the end.
		/// </summary>
		void PrintPage_Address()
		{
			Pen pen1 = new Pen(Color.Black, 3);

			string strState = sqlvoter.sqladdressHome.State.Text;
			string strCity = sqlvoter.sqladdressHome.City.Text;
			string strStreet = sqlvoter.sqladdressHome.Street.Text;
			string strStreet2 = sqlvoter.sqladdressHome.Street2.Text;
			xCol = MarginLeft;
			x = xCol;

			OpenSection();
			DrawHorizontalLine(pen1);



			y = y + 5;
			DrawHorizontalLine(Pens.Black);

			FillRectangle(Brushes.Linen, -1, 25);
			y = y + 5;
			DrawHeading("Address   "
				+ sqlvoter.sqladdressHome.Street.Text + " - " + sqlvoter.sqladdressHome.Street2.Text + "   "
				+ sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + " " + sqlvoter.sqladdressHome.ZipCode.Text, false);

			y = y + 20;
			DrawHorizontalLine(Pens.Gray);
			y = y + 5;
			CloseSection();



			OpenSection();
			DrawString("Name", 160);
			DrawString("Party", 60);
			// For one specific site value the precinct column is headed Election District; the
			// value printed beneath it is the same precinct code.
			if (context.@global.Site == "015633")
				DrawString("Election District", 100);
			else
				DrawString("Precinct Code", 100);

			DrawString("Reg Date ", 100);
			DrawString("Vote", 60);
			DrawString("Age", 60);
			DrawString("HomePhone", true);
			CloseSection();

			PrintPage_Name();
			PrintRow++;

			for (; PrintRow < sqlvoter.dtable.Rows.Count; PrintRow++)
			{
				sqlvoter.drow = sqlvoter.dtable.Rows[PrintRow];
				sqlvoter.GetData();
				if (sqlvoter.sqladdressHome.State.Text != strState || sqlvoter.sqladdressHome.City.Text != strCity || sqlvoter.sqladdressHome.Street.Text != strStreet || sqlvoter.sqladdressHome.Street2.Text != strStreet2)
				{
					break;
				}
				PrintPage_Name();
			}
			NewLine();



		}

		/// <summary>
		/// Estimates the height of the household block at PrintRow: 25 for the heading, 45 for each
		/// further voter at the same address and 60 more at the end. A household of three gives 25
		/// + 2 × 45 + 60 = 175. The result is capped at BodyHeight minus 200 so that an oversized
		/// household can still be placed on a page.
		/// </summary>
		int PrintPage_CalcSpaceNeeded()
		{
			string strState;
			string strCity;
			string strStreet;
			string strStreet2;
			int iReturn = 0;
			int iPrintRow;


			strState = sqlvoter.sqladdressHome.State.Text;
			strCity = sqlvoter.sqladdressHome.City.Text;
			strStreet = sqlvoter.sqladdressHome.Street.Text;
			strStreet2 = sqlvoter.sqladdressHome.Street2.Text;


			iReturn = 10;
			RowHeight = 15;
			iReturn = iReturn + RowHeight;
			iPrintRow = PrintRow;
			if (strStreet != null)
			{
				PrintRow++;
				for (; PrintRow < sqlvoter.dtable.Rows.Count; PrintRow++)
				{
					sqlvoter.drow = sqlvoter.dtable.Rows[PrintRow];
					sqlvoter.GetData();
					if (sqlvoter.sqladdressHome.State.Text != strState || sqlvoter.sqladdressHome.City.Text != strCity || sqlvoter.sqladdressHome.Street.Text != strStreet || sqlvoter.sqladdressHome.Street2.Text != strStreet2)
					{
						break;
					}
					iReturn = iReturn + RowHeight;
					iReturn = iReturn + RowHeight;
					iReturn = iReturn + RowHeight;
				}
			}
			// PrintRow and the row data are put back because the caller prints from the current
			// row right after this estimate.
			PrintRow = iPrintRow;
			sqlvoter.drow = sqlvoter.dtable.Rows[PrintRow];

			sqlvoter.GetData();
			iReturn = iReturn + RowHeight;
			iReturn = iReturn + RowHeight;
			iReturn = iReturn + RowHeight;
			iReturn = iReturn + RowHeight;

			if (iReturn > (BodyHeight - 200))
			{
				iReturn = BodyHeight;
				iReturn = iReturn - 200;
			}
			return iReturn;
		}

		/// <summary>
		/// Prints one voter line with a row height of 15.
		/// </summary>
		void PrintPage_Name()
		{
			int iWidth;


			RowHeight = 15;
			OpenSection();

			string strName = sqlvoter.FirstName.Text;
			if (sqlvoter.MiddleName.Text != "") strName += " " + sqlvoter.MiddleName.Text;
			strName += " " + sqlvoter.LastName.Text;
			// The name column is at least 160 wide and otherwise grows to the measured name plus
			// 10, so a name measuring 190 gets 200.
			iWidth = MeasureStringWidth(strName) + 10;
			if (iWidth < 160) { iWidth = 160; }
			DrawString(strName, iWidth);


			DrawString(sqlvoter.Party.Text, 60);

			DrawString(sqlvoter.sqladdressHome.PrecinctCode.Text, 100);

			DrawString(sqlvoter.RegistrationDate.Data.ToString("d"), 100);
			DrawString(sqlvoter.VoteHistoryPercent.Data + "%", 60);
			int iAge;
			// Age is whole elapsed days divided by 365, ignoring leap days, so 14,620 days gives
			// 40.
			TimeSpan ts = sqlvoter.BirthDate.Data.Subtract(System.DateTime.Now);
			ts = ts.Negate();
			iAge = ts.Days / 365;

			DrawString(iAge + "", 60);
			DrawString(sqlvoter.PhoneHome.Text, true);


			CloseSection();
		}





	}
}
