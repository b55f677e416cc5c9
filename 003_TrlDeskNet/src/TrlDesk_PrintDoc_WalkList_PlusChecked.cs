/*
 * Builds a walk list of voters, grouped by street and household, and shows it in a print preview.
 * Launch is the entry point: it takes the voter list panel's query and form, shows an options
 * dialog, copies its checkboxes into the public flags and calls Run. Run makes sure the needed
 * voter columns are selected and adds a header object. It then walks each street group and each
 * household, passing print objects to AddPrintObjects in order. For each voter, PrintVoter builds
 * a cache entry and reads that voter's log, lawn sign and contribution rows in one group read. The
 * sqlvoter field acts as a shared cursor: GetData moves it to a row, and PrintVoter and the
 * household method read whichever row it currently holds, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//                               GLOBAL

namespace TrlDeskNet
{
	/// <summary>
	/// Each option flag below starts out false (BreakPageOnStreetChange starts out true), and
	/// Launch sets them from the options dialog before calling Run.
	/// </summary>
	public class TrlDesk_PrintDoc_WalkList_PlusChecked : TrlDesk_PrintDocument
	{
		/// <summary>
		/// Passed as the first argument to Household_GetStreetGroups when Run builds the street
		/// groups.
		/// </summary>
		public bool OddEvenOrder = false;
		public bool PrintContributionOpt = false;
		public bool PrintGridLines = false;
		public bool PrintGroupOpt = false;
		public bool PrintIssueOpt = false;
		public bool PrintLawnSignOpt = false;
		public bool PrintNoteOpt = false;
		public bool PrintSupportOpt = false;
		public bool PrintVolunteerOpt = false;
		/// <summary>
		/// When true, a household is dropped only if none of its voters has a non-empty home phone.
		/// </summary>
		public bool SkipHouseholdWhenPhoneNumbersMissing = false;
		/// <summary>
		/// Only read when BreakPageOnStreetChange is true, and only for breaks placed between
		/// streets.
		/// </summary>
		public bool StartStreetOnOddPage = false;

		/// <summary>
		/// Filled by Run; each element is cast to TrlCore_StreetGroup.
		/// </summary>
		private ExtCore_ArrayList StreetGroupArray;

		/// <summary>
		/// These three tables are reused for every voter, and PrintVoter refills them through one
		/// group read before the helpers read their rows.
		/// </summary>
		private TrlCore_SqlTable_Contribution sqlcontribution;

		private TrlCore_SqlTable_Log sqllog;

		/// <summary>
		/// Not created here; Launch assigns the list panel's query, so it must be set before Run is
		/// called.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter;

		private TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign;

		public TrlCore_Context context { get => base.context; }

		public bool BreakPageOnStreetChange = true;

		public TrlDesk_PrintDoc_WalkList_PlusChecked (
			TrlCore_Context context
			)
			: base (context)
		{
			sqlcontribution = new TrlCore_SqlTable_Contribution (context, true);
			sqllog = new TrlCore_SqlTable_Log (context, true);
			ReportId = 53239;
			ReportPreferenceVersion = 1;
			ProcessPreferences ();

			//           SQLINFENCE

			sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign (context);
			// The outer join keeps a lawn sign row even when it has no matching address row.
			sqlvoterlawnsign.JoinOuter_Address ();
			
			sqlvoterlawnsign.SelectAll ();
			// PrintVoter_PrintLawnSign reads PrecinctCode, PrecinctName and Street from these
			// added address columns.
			sqlvoterlawnsign.SelectColumn (sqlvoterlawnsign.sqladdress.PrecinctCode);
			sqlvoterlawnsign.SelectColumn (sqlvoterlawnsign.sqladdress.PrecinctName);
			sqlvoterlawnsign.SelectColumn (sqlvoterlawnsign.sqladdress.Street);
			sqlvoterlawnsign.SelectColumn (sqlvoterlawnsign.sqladdress.Street2);
			sqlvoterlawnsign.SelectColumn (sqlvoterlawnsign.sqladdress.City);
		}

		public void DefineHeader ()
		{
			// Added once, before any street content, so the header comes first among the print
			// objects.
			var printobj = new TrlDesk_PrintObj_WalkingList (context);
			printobj.bodystyle = "staticheaderwithemail";
			printobj.flgPrintGridlines = PrintGridLines;
			AddPrintObjects (printobj);
		}

		public void GetGroups ()
		{
		}

		/// <summary>
		/// Returns true when the user cancelled the data load, which Run and Launch treat as an
		/// abort; returns false once the view is present.
		/// </summary>
		public bool GetVoterData ()
		{
			// Every column request between EnsureDataPresentOpen and EnsureDataPresentClose
			// belongs to one batch; BirthDate is requested both here and in GetVoterData_Select.
			sqlvoter.EnsureDataPresentOpen ();
			GetVoterData_Select ();
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.AddressId);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.County);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.City);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.PrecinctCode);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.PrecinctName);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.StreetName);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.StreetNumber);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.StreetFraction);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.IsStreetOdd);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.BlockNumber);
			sqlvoter.EnsureSelected (sqlvoter.BirthDate);
			sqlvoter.EnsureSelected (sqlvoter.User001);
			sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
			sqlvoter.EnsureSelected (sqlvoter.AltEmailAddress);
			sqlvoter.EnsureDataPresentClose ();
			// On cancel, the method returns before EnsureViewPresent, so no view is prepared.
			if (sqlvoter.EnsureDataPresentCancelled) return true;
			sqlvoter.EnsureViewPresent ();
			return false;
		}

		/// <summary>
		/// Selects the columns that PrintVoter and the household method later read from the current
		/// voter row.
		/// </summary>
		public void GetVoterData_Select ()
		{
			sqlvoter.EnsureSelected (sqlvoter.ContactId);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.City);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.State);
			sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected (sqlvoter.FirstName);
			sqlvoter.EnsureSelected (sqlvoter.MiddleName);
			sqlvoter.EnsureSelected (sqlvoter.LastName);
			sqlvoter.EnsureSelected (sqlvoter.Party);
			sqlvoter.EnsureSelected (sqlvoter.BirthDate);
			sqlvoter.EnsureSelected (sqlvoter.RegistrationDate);
			sqlvoter.EnsureSelected (sqlvoter.PhoneHome);
			sqlvoter.EnsureSelected (sqlvoter.VoteHistoryPercent);
			sqlvoter.EnsureSelected (sqlvoter.Notes);
		}

		public static void Launch (
			object sender,
			EventArgs eventargs
			)
		{
			// The sender is cast to TrlDesk_List_Voter below, so any other sender type throws
			// InvalidCastException at that cast.
			var context = (TrlCore_Context) sender.GetContext ();
			var report = new TrlDesk_PrintDoc_WalkList_PlusChecked (
				context)
			{
				IsReport = true,
				isStaticHeader = true
			};
			var listPanel = (TrlDesk_List_Voter)sender;
			report.frmParent = listPanel.formContainer;
			// Reuses the panel's voter query object, so the report works from that query and adds
			// its required columns to it.
			report.sqlvoter = listPanel.sqlvoter;
			report.GetGroups ();
			var frmreport = new TrlDesk_Compact_Print_WalkingList (context, report.frmParent);
			frmreport.LaunchAsModalDialog ();
			// The finally block frees the dialog on every path, including Cancel and an aborted
			// Run, and only after its control values have been read.
			try
			{
				if (frmreport.DialogResult == DialogResult.Cancel) return;
				report.Title = frmreport.ctlTitle.Text;
				report.OddEvenOrder = frmreport.ctlOddEvenOrder.Checked;
				report.BreakPageOnStreetChange = frmreport.ctlNewPageOnStreetChange.Checked;
				report.StartStreetOnOddPage = frmreport.ctlStartStreetOnOddPage.Checked;
				report.SkipHouseholdWhenPhoneNumbersMissing = frmreport.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
				report.PrintGridLines = frmreport.ctlPrintGridLines.Checked;
				report.PrintGroupOpt = frmreport.ctlPrintGroup.Checked;
				report.PrintIssueOpt = frmreport.ctlPrintIssue.Checked;
				report.PrintSupportOpt = frmreport.ctlPrintSupport.Checked;
				report.PrintLawnSignOpt = frmreport.ctlPrintLawnSignOpt.Checked;
				report.PrintVolunteerOpt = frmreport.ctlPrintVolunteer.Checked;
				report.PrintNoteOpt = frmreport.ctlPrintNote.Checked;

				// A true result means the data load was cancelled, so no preview is shown.
				if (report.Run ()) return;
			}
			finally
			{
				frmreport.FreeResources ();
			}

			//            DISPLAY PREVIEW

			var ctlPrintPreview = new ExtDesk_Card_PrintPreview (
				context, report.frmParent, "");
			// The preview card renders the report through its document property.
			ctlPrintPreview.ctlPrintPreview.Document = report;

			report.frmParent.CallDialogDepending (ctlPrintPreview);
		}

		/// <summary>
		/// Measures text with the form's graphics and PrintFont; Convert.ToInt32 on the float width
		/// rounds to the nearest even integer, so 12.5 gives 12 and 13.5 gives 14.
		/// </summary>
		public int MeasureString (string strText)
		{
			Graphics formgraphics = frmParent.CreateGraphics ();
			SizeF stringSize = formgraphics.MeasureString (strText,
					PrintFont);
			//The framework function MeasureString
			//does not return an integer.
			int intwidth = System.Convert.ToInt32 (stringSize.Width);
			return intwidth;
		}

		//                               *** PRINT PERSON ***
		//                               *** PRINT PERSON ***
		//                               *** PRINT PERSON ***
		//                               *** PRINT PERSON ***

		public TrlCore_Cache_Voter_List_Print PrintVoter ()
		{
			TrlCore_Cache_Voter_List_Print cachevoterlistprint;
			cachevoterlistprint = new TrlCore_Cache_Voter_List_Print (context);
			// First and last names are trimmed but the middle name is not, so an empty middle name
			// leaves two spaces between the first name and the last name, followed by the contact
			// id in brackets.
			cachevoterlistprint.name = sqlvoter.FirstName.Text.Trim () + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text.Trim () + " [" + sqlvoter.ContactId.Data.ToString () + "]";
			cachevoterlistprint.party = sqlvoter.Party.Text.Trim ();

			if (sqlvoter.BirthDate.NullValue) {
				cachevoterlistprint.BirthDateMissing = true;
				cachevoterlistprint.age = "";
			}
			else {
				// The age is a difference of calendar years only: for a birth year 30 years before
				// the current year it gives "30", even if the birthday has not yet come this year.
				DateTime dt = DateTime.Now;
				var CurrentYear = dt.Year;
				cachevoterlistprint.birthdate = sqlvoter.BirthDate.Data;
				var YearBorn = cachevoterlistprint.birthdate.Year;
				var intAge = CurrentYear - YearBorn;
				cachevoterlistprint.age = intAge.ToString ();
			}

			cachevoterlistprint.Regdate = sqlvoter.RegistrationDate.Data;
			cachevoterlistprint.phoneNumber = sqlvoter.PhoneHome.Text.Trim ();
			// The percent sign is appended to the number as text, so 75 gives "75%".
			cachevoterlistprint.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString () + "%";
			cachevoterlistprint.emailPrimary = sqlvoter.EmailAddress.Text;
			cachevoterlistprint.emailAlt = sqlvoter.AltEmailAddress.Text;


			//SQL GroupRead

			var sqlgroupread = new ExtCore_SqlGroupRead (context);

			// One integer parameter is shared by the three queued reads, and Send issues them; the
			// PrintVoter_ helpers iterate each table's dtable, so they must run after Send.
			var sqlparmcontactid = sqlgroupread.AddParm_Integer (sqlvoter.ContactId.Data);

			sqlgroupread.Read (sqllog, sqllog.SelectRowsForVoter (sqlparmcontactid));
			sqlgroupread.Read (sqlvoterlawnsign, sqlvoterlawnsign.SelectRowsForVoter (sqlparmcontactid));
			sqlgroupread.Read (sqlcontribution, sqlcontribution.SelectRowsForVoter (sqlparmcontactid));

			sqlgroupread.Send ();

			//           PROCESS

			if (PrintGroupOpt) PrintVoter_PrintGroups (ref cachevoterlistprint);

			if (PrintIssueOpt) PrintVoter_PrintIssues (ref cachevoterlistprint);

			if (PrintSupportOpt) PrintVoter_PrintSupport (ref cachevoterlistprint);

			// Lawn sign lines are added to the cache entry only when this option is chosen.
			if (PrintLawnSignOpt) {
				PrintVoter_PrintLawnSign (ref cachevoterlistprint);
			}

			if (PrintVolunteerOpt) PrintVoter_PrintVolunteer (ref cachevoterlistprint);

			if (PrintContributionOpt) PrintVoter_PrintContribution (ref cachevoterlistprint);

			return cachevoterlistprint;
		}

		public void PrintVoter_PrintContribution (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
			// Each line is "[MM/dd/yyyy] " followed by the amount in the current culture's
			// currency format and the trimmed non-monetary description; under en-US, an amount of
			// 25 prints as "$25.00".
			if (sqlcontribution.dtable.Rows.Count > 0) {
				for (int intindex = 0; intindex < sqlcontribution.dtable.Rows.Count; intindex++) {
					// GetData loads the indexed row into the table's field objects, so those
					// fields must be read after this call.
					sqlcontribution.GetData (intindex);
					cachevoterlistprint.aryContributions.Add ("[" + sqlcontribution.ContributionDate.Data.ToString ("MM/dd/yyyy") + "] " + sqlcontribution.Amount.Data.ToString ("C") + " " + sqlcontribution.NonMonetaryDescription.Text.Trim ());
				}
			}
		}

		public void PrintVoter_PrintGroups (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
		}

		public void PrintVoter_PrintIssues (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
		}

		//X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X
		//         L A W N      S I G N
		//X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X\\X

		public void PrintVoter_PrintLawnSign (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
			if (sqlvoterlawnsign.dtable.Rows.Count > 0) {
				for (int intindex = 0; intindex < sqlvoterlawnsign.dtable.Rows.Count; intindex++) {
					sqlvoterlawnsign.GetData (intindex);

					// Joins the signer's name, the status word, the precinct code and name, and
					// the street with single spaces; an unknown status gives an empty word and so
					// a double space.
					var strdata = sqlvoterlawnsign.sqlvoter.GetLastFirstMiddle ()
						+ " " + PrintVoter_PrintLawnSign_Translate_Status (sqlvoterlawnsign.Status.Data)
						+ " " + sqlvoterlawnsign.sqladdress.PrecinctCode.Text.Trim ()
						+ " " + sqlvoterlawnsign.sqladdress.PrecinctName.Text.Trim ()
						+ " " + sqlvoterlawnsign.sqladdress.Street.Text.Trim ()
						;
					cachevoterlistprint.aryLawnSign.Add (strdata);
				}
			}
		}

		//*  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *
		//                             *
		//      T R A N S L A T E      S T A T U S
		//                             *
		//*  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *
		//*  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *  *

		public string PrintVoter_PrintLawnSign_Translate_Status (
			Int32 intStatus)
		{
			string strStatus = "";
			// Only the codes 1, 2 and 3 map to words; every other code gives an empty string.
			switch (intStatus) {
				case 1:
					strStatus = "Requested";
					break;
				case 2:
					strStatus = "Installed";
					break;
				case 3:
					strStatus = "Removed";
					break;
				default:
					strStatus = "";
					break;
			}
			return strStatus;
		}

		public void PrintVoter_PrintLogs (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
			if (sqllog.dtable.Rows.Count > 0) {
				for (int intindex = 0; intindex < sqllog.dtable.Rows.Count; intindex++) {
					sqllog.GetData (intindex);
					// Each log line is the creation date in MM/dd/yyyy format, in brackets,
					// followed by the untrimmed content.
					cachevoterlistprint.aryLogs.Add ("[" + sqllog.DateTimeCreated.Data.ToString ("MM/dd/yyyy") + "] " + sqllog.Content.Text);
				}
			}
		}

		public void PrintVoter_PrintNote (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint,
			String strNote)
		{
		}

		public void PrintVoter_PrintSupport (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
		}

		public void PrintVoter_PrintVolunteer (
			ref TrlCore_Cache_Voter_List_Print cachevoterlistprint)
		{
		}

		public new bool Run ()
		{
			// The font is set before any print object is built, because the household objects copy
			// PrintFont_Arial8.
			PrintFont = PrintFont_Arial8;

			// A cancelled data load returns true at once, before any header or body objects are
			// added.
			if (GetVoterData ()) return true;
			DefineHeader ();

			//                          PROCESS

			StreetGroupArray = sqlvoter.Household_GetStreetGroups (OddEvenOrder, true);

			// The progress maximum equals the street count; Step runs before each street, so at
			// index 0 of 5 the text reads "0 of 5 streets processed."
			ExtDesk_Compact_Progress frmProgress = new ExtDesk_Compact_Progress (context, frmParent, StreetGroupArray.Count);
			frmProgress.Launch ();
			frmProgress.SetText ("Preparing Walk List...");
			try {
				for (int intStreetGroupIndex = 0;
				intStreetGroupIndex < StreetGroupArray.Count;
				intStreetGroupIndex++) {
					frmProgress.Step ();
					frmProgress.SetText (intStreetGroupIndex.ToString () + " of " + StreetGroupArray.Count + " streets processed.");
					// Cancel stops the remaining streets, but the objects already added stay in
					// place and Run still returns false, so Launch previews a partial list.
					if (frmProgress.Cancel) {
						break;
					}

					TrlCore_StreetGroup streetgroup;
					streetgroup = (TrlCore_StreetGroup) StreetGroupArray[intStreetGroupIndex];
					Run_PrintStreet (streetgroup, intStreetGroupIndex, StreetGroupArray.Count);
				}
			}
			finally {
				// Runs on exception too, so the progress form never stays open.
				frmProgress.Close ();
			}

			return false;
		}

		public void Run_PrintStreet (
			TrlCore_StreetGroup streetgroup, Int32 intNumber, Int32 intCount)
		{
			TrlCore_HouseholdGroup householdgroup;
			for (
				int intHouseholdGroupIndex = 0;
				intHouseholdGroupIndex < streetgroup.Households.Count;
				intHouseholdGroupIndex++) {
				householdgroup = (TrlCore_HouseholdGroup) streetgroup.Households[intHouseholdGroupIndex];
				Run_PrintStreet_PrintHousehold (streetgroup, householdgroup);
			}
			// Breaks go only between streets: with 3 streets, indices 0 and 1 get a break after
			// them and index 2 does not.
			if (BreakPageOnStreetChange) {
				if (intNumber + 1 < intCount) {
					var printobject = new TrlDesk_PrintObj_WalkingList (context);
					if (StartStreetOnOddPage) printobject.bodystyle = "pagebreakodd";
					else printobject.bodystyle = "pagebreak";
					printobject.flgPrintGridlines = PrintGridLines;
					AddPrintObjects (printobject);
				}
			}
		}

		public void Run_PrintStreet_PrintHousehold (
			TrlCore_StreetGroup streetgroup,
			TrlCore_HouseholdGroup householdgroup)
		{
			TrlDesk_PrintObj_WalkingList printobject;
			TrlCore_Cache_Voter_List_Print cachevoterlistprint;

			var strAddress = "";

			Int32 SkipThisHousehold = 0;
			Int32 intIndex = 0;
			// The scan stops at the first voter with a phone; the household is skipped only when
			// the count stays 0.
			if (SkipHouseholdWhenPhoneNumbersMissing) {
				SkipThisHousehold = 0;
				for (intIndex = 0; intIndex < householdgroup.Voters.Count; intIndex++) {
					DataRow datarow = (DataRow) householdgroup.Voters[intIndex];
					sqlvoter.GetData (datarow);
					if (sqlvoter.PhoneHome.Text != "") {
						SkipThisHousehold++;
						break;
					}
				}
				if (SkipThisHousehold == 0) return;
			}

			// The first voter's row is reloaded here, after any phone scan moved the cursor,
			// because the address and PrintVoter below read the current row.
			DataRow row1 = (DataRow) householdgroup.Voters[0];
			sqlvoter.GetData (row1);

			printobject = new TrlDesk_PrintObj_WalkingList (context);
			printobject.bodystyle = "bodyPlusChecked";
			printobject.flgPrintGridlines = PrintGridLines;
			printobject.FontNormal = PrintFont_Arial8;
			printobject.FontBold = PrintFont_Arial8Bold;
			// Voter rows are laid out in four columns of 187 units each, in the "bodyPlusChecked"
			// style.
			printobject.ColumnCount = 4;
			printobject.ColumnWidth = 187;
			printobject.ShowLawnSignOpt = PrintLawnSignOpt;

			strAddress = sqlvoter.sqladdressHome.Street.Text.Trim ();
			// Street2 is added with a comma only when it is non-empty; city, state and trimmed zip
			// code always follow.
			if (sqlvoter.sqladdressHome.Street2.Text != "")
				strAddress += ", " + sqlvoter.sqladdressHome.Street2.Text;
			strAddress +=
				", " + sqlvoter.sqladdressHome.City.Text +
				", " + sqlvoter.sqladdressHome.State.Text +
				"  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim ();

			// The precinct captions come from context.globalLabel, and the values come from the
			// street group rather than from the voter row.
			strAddress += "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", " + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";

			printobject.strAddress = strAddress.Trim ();

			// PrintVoter reads the current sqlvoter row, which here is the first voter.
			cachevoterlistprint = PrintVoter ();
			printobject.VoterArry.Add (cachevoterlistprint);

			AddPrintObjects (printobject);

			//           *** NOTE ***

			if (sqlvoter.Notes.Text.Trim () != "" && PrintNoteOpt) {
				// The note gets its own print object, placed right after that voter's entry.
				printobject = new TrlDesk_PrintObj_WalkingList (context);
				printobject.Note = sqlvoter.Notes.Text;
				printobject.bodystyle = "bodynote";
				AddPrintObjects (printobject);
			}

			//                   ALL VOTERS AFTER FIRST
			for (intIndex = 1; intIndex < householdgroup.Voters.Count; intIndex++) {
				// Each later voter is loaded into the cursor before PrintVoter reads it.
				DataRow datarow = (DataRow) householdgroup.Voters[intIndex];
				sqlvoter.GetData (datarow);
				cachevoterlistprint = PrintVoter ();
				printobject = new TrlDesk_PrintObj_WalkingList (context);
				printobject.bodystyle = "bodyPlusChecked";
				printobject.flgPrintGridlines = PrintGridLines;
				printobject.ColumnCount = 4;
				printobject.ColumnWidth = 187;
				// A null address means only the household's first row carries the address text.
				printobject.strAddress = null;
				printobject.ShowLawnSignOpt = PrintLawnSignOpt;
				printobject.VoterArry.Add (cachevoterlistprint);
				AddPrintObjects (printobject);
				//           *** NOTE ***
				if (sqlvoter.Notes.Text.Trim () != "" && PrintNoteOpt) {
					printobject = new TrlDesk_PrintObj_WalkingList (context);
					printobject.Note = sqlvoter.Notes.Text;
					printobject.bodystyle = "bodynote";
					AddPrintObjects (printobject);
				}
			}
		}
	}
}
