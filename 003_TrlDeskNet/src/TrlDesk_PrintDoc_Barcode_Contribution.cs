/*
 * Prints one entry per contribution row with a zero-padded contact id and contact details, from a
 * contribution table supplied by the caller. Launch swaps that table in, sorts its view by last
 * then first name, runs this class's Run and, unless that reports a cancel, opens a print preview.
 * Run first calls GetVoterData to make sure the address, birth date and email columns are loaded,
 * then adds a static header object followed by one object per row read through the sorted view. A
 * true result from GetVoterData or Run means the data step was cancelled and nothing is shown.
 */
using System;
using System.Drawing.Printing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_Barcode_Contribution:TrlDesk_PrintDocument
	{
		/// <summary>
		/// Table the report reads from; the constructor fills it with its own instance, but Launch
		/// replaces it with the caller's table before Run.
		/// </summary>
		public TrlCore_SqlTable_Contribution sqlcontributionPrint;
		TrlCore_SqlTable_Contribution sqlcontributions;

		//==========

		public TrlCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		/// <summary>
		/// ctr
		/// </summary>
		public TrlDesk_PrintDoc_Barcode_Contribution(TrlCore_Context context): base(context)
		{
			//======

			sqlcontributionPrint = new TrlCore_SqlTable_Contribution(context, true);
			sqlcontributions = new TrlCore_SqlTable_Contribution(context);

			//======

			ReportId = 53152;
			ReportPreferenceVersion = 1;

			//==========

			base.ProcessPreferences(new Margins(25, 25, 25, 25));
		}

		/// <summary>
		/// GetVoterData
		/// </summary>
		public bool GetVoterData()
		{
			// The EnsureSelected calls sit between EnsureDataPresentOpen and
			// EnsureDataPresentClose, and the cancelled flag is read only after the close.
			sqlcontributionPrint.EnsureDataPresentOpen();

			//====================

			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.County);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.City);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.PrecinctCode);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.PrecinctName);

			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.StreetName);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.Street);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.Street2);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.City);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.State);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.ZipCode);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.StreetNumber);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.StreetFraction);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.IsStreetOdd);

			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.sqladdressHome.BlockNumber);

			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.BirthDate);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.User001);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.EmailAddress);
			sqlcontributionPrint.EnsureSelected(sqlcontributionPrint.sqlvoter.AltEmailAddress);

			//====================

			sqlcontributionPrint.EnsureDataPresentClose();
			// A cancelled data step returns true so Run stops; otherwise the view is ensured and
			// false is returned.
			if (sqlcontributionPrint.EnsureDataPresentCancelled) return true;

			sqlcontributionPrint.EnsureViewPresent();

			return false;
		}

		/// <summary>
		/// Launch
		/// </summary>
		public static void Launch(TrlCore_Context context, ExtDesk_Form formParent, TrlCore_SqlTable_Contribution sqlcontribution)
		{
			TrlDesk_PrintDoc_Barcode_Contribution PrintDocBarcode = new TrlDesk_PrintDoc_Barcode_Contribution(context);

			PrintDocBarcode.IsReport = true;
			PrintDocBarcode.isStaticHeader = true;

			PrintDocBarcode.sqlcontributionPrint = sqlcontribution;

			// The view is ensured before its Sort is set on the next line.
			PrintDocBarcode.sqlcontributionPrint.EnsureViewPresent();

			// Sorts by the grid column names of last name, then first name; Run reads rows through
			// this view, so the printout follows that order.
			PrintDocBarcode.sqlcontributionPrint.dataview.Sort = PrintDocBarcode.sqlcontributionPrint.sqlvoter.LastName.SqlGridColName + "," +  PrintDocBarcode.sqlcontributionPrint.sqlvoter.FirstName.SqlGridColName;

			// Run is declared with new, so this call reaches this class's version because
			// PrintDocBarcode has the concrete type; a call through a TrlDesk_PrintDocument
			// reference would run the base Run. A true result ends Launch without a preview.
			if (PrintDocBarcode.Run()) return;

			//======

			ExtDesk_Card_PrintPreview PrintPreview = new ExtDesk_Card_PrintPreview(context, formParent, "");

			PrintPreview.ctlPrintPreview.Document = PrintDocBarcode;

			formParent.CallDialogDepending(PrintPreview);
		}

		/// <summary>
		/// LoadList
		/// </summary>
		public void LoadList()
		{
		}

		/// <summary>
		/// Run
		/// </summary>
		public new bool Run()
		{
			if (GetVoterData()) return true;

			//======

			TrlDesk_PrintObj_Barcode_Voter PrintObjBarcode;

			string sStreet;
			DateTime DtNow = DateTime.Now;

			int YearNow = DtNow.Year;
			int j;

			string strwork;

			//==========

			PrintFont = PrintFont_Arial8;
			ShowGridLine = false;

			PrintObjBarcode = new TrlDesk_PrintObj_Barcode_Voter(context);
			// The static header object is added once, before any row objects.
			PrintObjBarcode.bodystyle = "staticheader";
			this.AddPrintObjects(PrintObjBarcode);

			j = 0;

			while (j < sqlcontributionPrint.dtable.Rows.Count)
			{
				// Each index is read through the sorted view, so the j-th object follows the
				// last-name, first-name order.
				sqlcontributionPrint.GetDataThruView(j);

				PrintObjBarcode = new TrlDesk_PrintObj_Barcode_Voter(context);
				PrintObjBarcode.bodystyle = "bodyVolunteer3";

				strwork = sqlcontributionPrint.sqlvoter.ContactId.Data.ToString();
				// Left-pads the contact id with zeros to ten characters: ContactId 4321 becomes
				// 0000004321, and an id already ten or more digits long is left unchanged.
				strwork = strwork.PadLeft(10, '0');

				PrintObjBarcode.voterid = strwork;
				PrintObjBarcode.name = sqlcontributionPrint.sqlvoter.LastName.Text.Trim() + ", " + sqlcontributionPrint.sqlvoter.FirstName.Text.Trim();
				PrintObjBarcode.phoneNumber = sqlcontributionPrint.sqlvoter.PhoneHome.Text.Trim();
				// Street and Street2 are joined with a space and the result trimmed, so an empty
				// Street2 leaves no trailing space.
				sStreet = sqlcontributionPrint.sqlvoter.sqladdressHome.Street.Text.Trim() + " " + sqlcontributionPrint.sqlvoter.sqladdressHome.Street2.Text.Trim();
				PrintObjBarcode.strAddress = sStreet.Trim();
				// Formats as City, State Zip; the comma and spaces stay even when some parts are
				// empty.
				PrintObjBarcode.strCityStateZip = sqlcontributionPrint.sqlvoter.sqladdressHome.City.Text.Trim() + ", " + sqlcontributionPrint.sqlvoter.sqladdressHome.State.Text.Trim() + " " + sqlcontributionPrint.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
				PrintObjBarcode.email = sqlcontributionPrint.sqlvoter.EmailAddress.Text;
				PrintObjBarcode.Occupation = sqlcontributionPrint.sqlvoter.Occupation.Text;
				PrintObjBarcode.Employer = sqlcontributionPrint.sqlvoter.Employer.Text;
				PrintObjBarcode.strmemo =  sqlcontributionPrint.MemoText.Text;

				AddPrintObjects(PrintObjBarcode);

				j++;
			}
			//==========

			return false;
		}
	}
}
