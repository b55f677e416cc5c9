/*
 * Builds a printable lawn-sign report grouped by voter. Run loads the report rows and first adds a
 * header print object. It then walks the rows in order. Each new voter gets one "bodyname" object,
 * followed by a "bodyaddress" object and any wrapped "bodynote" objects for each consecutive row
 * with that voter id. AddNote breaks long note text into lines using MeasureString, which measures
 * with the print font on a Graphics created from frmParent, so frmParent must be set before a note
 * is added.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

    /// <summary>
    /// Summary description for TrlDesk_PrintDoc_LawnSigns_Voter.
    /// </summary>
    public class TrlDesk_PrintDoc_LawnSigns_Voter : TrlDesk_PrintDocument
    {
        #region Fields
     
        public bool Installed = false;
        public bool newHeader = false;
        public decimal decContributions = 0.00m;
        public decimal decContributionTotal = 0.00m;

        public decimal decCost = 0.00m;
        public decimal decCostTotal = 0.00m;

        public decimal decInvoiceTotal = 0.00m;

        public decimal decPaymentTotal = 0.00m;

        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        public DateTime DtInstalled;
        public DateTime DtRequested;

        public string bodyStyle;

        #endregion

        #region Dependencies

        /// <summary>
        /// Hides the base context with a typed view; the cast throws InvalidCastException if the
        /// base context is not a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        #endregion

        /// <summary>
		/// Constructor
		/// </summary>
		public TrlDesk_PrintDoc_LawnSigns_Voter(TrlCore_Context context) : base(context)
		{
			// The report id and preference version are set before the base preference processing
			// runs, so both are already in place when it reads them.
			this.ReportId = 53209;
            this.ReportPreferenceVersion = 1;
			base.ProcessPreferences();
		}
	
        /// <summary>
        /// Wraps one note into several "bodynote" print objects. It measures ever longer pieces of
        /// the text and, once a piece reaches the width limit, emits the last shorter piece. The
        /// final piece is emitted when the loop reaches the last character.
        /// </summary>
        public void AddNote(string strTemp)
        {
            TrlDesk_PrintObj_LawnSigns printobj = new TrlDesk_PrintObj_LawnSigns(context);

            // Newlines become spaces, so the note is measured and printed as a single run of text.
            strTemp = strTemp.Replace('\n', ' ');

            int start = 0;
            int end = 1;

            string stringbuilder = "";

            string hold = "";

            for (int i = 0; i < strTemp.Length; i++)
                {
                    hold = stringbuilder;
                    stringbuilder = strTemp.Substring(start, end);

                    // A width of 725 or more (in MeasureString units) means the piece no longer
                    // fits, so hold, the piece measured one step earlier, becomes a printed line.
                    if (MeasureString(stringbuilder) >= 725)
                    {
                        printobj = new TrlDesk_PrintObj_LawnSigns(context);
                        printobj.bodyStyle = "bodynote";
                        printobj.note = hold;

                        base.AddPrintObjects(printobj);

                        hold = "";
                        start = end;
                        end = 0;

                        stringbuilder = strTemp.Substring(start, end + 1);
                    }

                    // On the last character, whatever has built up since the last break is
                    // emitted, so the tail of the note is never dropped.
                    if (i + 1 == strTemp.Length)
                    {
                        printobj = new TrlDesk_PrintObj_LawnSigns(context);
                        printobj.bodyStyle = "bodynote";
                        printobj.note = stringbuilder;

                        base.AddPrintObjects(printobj);

                        stringbuilder = "";
                        hold = "";
                        end = 0;
                    }
                    end++;
                }
        }

		/// <summary>
		/// Entry point for a menu or event: takes the context from the sender and hands a new
		/// instance of this report to the shared base launcher.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{	
			TrlCore_Context context;
			context = (TrlCore_Context)sender.GetContext();		

			TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_LawnSigns_Voter(context));
		}

        public int MeasureString(string strText)
        {
            Graphics gObject = frmParent.CreateGraphics();
            SizeF stringsize = gObject.MeasureString(strText, base.PrintFont);
            // Convert.ToInt32 rounds half to even, so a width of 724.5 becomes 724 and 725.5
            // becomes 726.
            int hold = Convert.ToInt32(stringsize.Width);
            return hold;
        }
        
        /// <summary>
        /// Always returns false, including when the data request was cancelled after the header
        /// object was added.
        /// </summary>
        public override bool Run()
        {
            int intCurrentId;

            string stringNote;

            TrlDesk_Card_Reports_Data trlreports = new TrlDesk_Card_Reports_Data(context);

            // Fills trlreports with the lawn-sign and voter tables that the rest of the method
            // reads through sqllawnsign and sqlvoter.
            trlreports.Rpt_LawnSigns_byVoter();

            TrlDesk_PrintObj_LawnSigns call = new TrlDesk_PrintObj_LawnSigns(context);

            call.bodyStyle = "header";
            AddPrintObjects(call);

            // The EnsureSelected calls must stay between EnsureDataPresentOpen and
            // EnsureDataPresentClose. Every field read in the loop below is in this list, so a new
            // printed field needs its own EnsureSelected line here.
            trlreports.sqllawnsign.EnsureDataPresentOpen();

            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.VoterId);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.sqladdress.Street);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.sqladdress.Street2);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.sqladdress.City);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.sqladdress.State);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.sqladdress.ZipCode);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.DateRequested);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.Status);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqllawnsign.Note);

            // The voter name columns are requested through sqllawnsign, so one data request
            // returns both sign and voter fields.
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqlvoter.Title);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqlvoter.FirstName);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqlvoter.MiddleName);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqlvoter.LastName);
            trlreports.sqllawnsign.EnsureSelected(trlreports.sqlvoter.Suffix);

            trlreports.sqllawnsign.EnsureDataPresentClose();

            // On cancel, nothing but the header object has been added.
            if (trlreports.sqllawnsign.EnsureDataPresentCancelled) return false;

            // The loop has no increment clause. i advances either when a row is excluded or inside
            // the inner voter loop, which consumes a whole run of rows.
            for (int i = 0; i < trlreports.sqllawnsign.dtable.Rows.Count; )
            {
                trlreports.sqllawnsign.GetData(i);

                if (!trlreports.sqllawnsign.RowIncluded)
                {
                    i++;
                    continue;
                }

                call = new TrlDesk_PrintObj_LawnSigns(context);

                call.bodyStyle = "bodyname";

                // Only non-blank name parts are used, each followed by a space except the suffix.
                // Title "Dr", FirstName "Ann", LastName "Lee" gives "Dr Ann Lee ", which keeps the
                // trailing space.
                if (trlreports.sqlvoter.Title.Text.Trim() != "") call.sponser = trlreports.sqlvoter.Title.Text + " ";
                if (trlreports.sqlvoter.FirstName.Text.Trim() != "") call.sponser = call.sponser + trlreports.sqlvoter.FirstName.Text + " ";
                if (trlreports.sqlvoter.MiddleName.Text.Trim() != "") call.sponser = call.sponser + trlreports.sqlvoter.MiddleName.Text + " ";
                if (trlreports.sqlvoter.LastName.Text.Trim() != "") call.sponser = call.sponser + trlreports.sqlvoter.LastName.Text + " ";
                if (trlreports.sqlvoter.Suffix.Text.Trim() != "") call.sponser = call.sponser + trlreports.sqlvoter.Suffix.Text;

                AddPrintObjects(call);

                // The voter id of the first row in the group. Rows are merged under one name only
                // while they are adjacent, so one voter's rows must be consecutive in dtable to
                // print under a single name.
                intCurrentId = trlreports.sqllawnsign.VoterId.Data;

                while (intCurrentId == trlreports.sqllawnsign.VoterId.Data)
                {
                    call = new TrlDesk_PrintObj_LawnSigns(context);

                    call.bodyStyle = "bodyaddress";

                    call.DtRequested = trlreports.sqllawnsign.DateRequested.Data;
                    call.Status = trlreports.sqllawnsign.Status.Data;
                    call.address = trlreports.sqllawnsign.sqladdress.Street.Text;
                    call.Address2 = trlreports.sqllawnsign.sqladdress.Street2.Text;
                    call.city = trlreports.sqllawnsign.sqladdress.City.Text;
                    call.state = trlreports.sqllawnsign.sqladdress.State.Text;
                    call.zip = trlreports.sqllawnsign.sqladdress.ZipCode.Text;

                    AddPrintObjects(call);

                    stringNote = trlreports.sqllawnsign.Note.Text.Trim();

                    // A blank note adds nothing; a non-empty one goes to AddNote and may become
                    // several lines.
                    if (stringNote.Length > 0) AddNote(stringNote);
                    
                    // Loading the next row before the while test lets the loop compare that row's
                    // VoterId. At the last row the break leaves i equal to the row count, which
                    // also ends the outer loop.
                    i++;
                    if (i < trlreports.sqllawnsign.dtable.Rows.Count) trlreports.sqllawnsign.GetData(i); 
                    else break;
                }
            }
            return false;
        }
   
	}
}
