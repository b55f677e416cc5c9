/*
 * Prints an invoice for a single pledge. Launch is given the voter, pledge header and pledge
 * detail tables, stores them on a new report and calls Run. If Run does not return true, Launch
 * shows the result in a print preview dialog owned by the given form. Run reads the voter and
 * header fields as they stand, so those tables must already hold the pledge's row. It adds print
 * objects in a fixed order: sender address, customer block, pledge note, amount due, open lines,
 * totals, an optional contingency section and the footer.
 */
using System;
using System.Drawing.Printing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description for TrlDesk_PrintDoc_LicenseDBInvoice.
	/// </summary>
	public class TrlDesk_PrintDoc_LicenseDBInvoice : TrlDesk_PrintDocument
	{

        /// <summary>
        /// Set only by Launch; Run reads them without loading, so they must be assigned before Run
        /// is called.
        /// </summary>
        private TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
        private TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
        public TrlCore_SqlTable_Voter sqlvoter;
    
        new public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

		//constructor.
		public TrlDesk_PrintDoc_LicenseDBInvoice(TrlCore_Context context) : base(context)
		{
			this.ReportId = 53210;
            this.ReportPreferenceVersion = 1;
			// Margins takes left, right, top, bottom in hundredths of an inch: a quarter inch on
			// the left and half an inch on the other sides.
			base.ProcessPreferences(new Margins(25,50,50,50));
		}

		/// <summary>
		/// Unlike the event-style launchers, this one is called with the already positioned tables
		/// and the owning form.
		/// </summary>
		public static void Launch(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_PledgeHeader sqlpledgeheader, TrlCore_SqlTable_PledgeDetail sqlpledgedetail, ExtDesk_Form formParent)
		{	
			TrlDesk_PrintDoc_LicenseDBInvoice rpt = new TrlDesk_PrintDoc_LicenseDBInvoice(context);

            rpt.IsReport = false;
            rpt.isStaticHeader = true;
            rpt.frmParent = formParent;

            try
            {
                rpt.sqlvoter = sqlvoter;
                rpt.sqlpledgeheader = sqlpledgeheader;
                rpt.sqlpledgedetail = sqlpledgedetail;

                //The run function needs to contain all required fields.
                bool blnErr;

                // Run always returns false, so the preview is always shown after the print objects
                // have been built.
                blnErr = rpt.Run();

                if (blnErr == true)
                {
                    return;
                }

                ExtDesk_Card_PrintPreview printpreview = new ExtDesk_Card_PrintPreview(context, rpt.frmParent, "");

                printpreview.ctlPrintPreview.Document = rpt;
                rpt.frmParent.CallDialogDepending(printpreview);

            }
            finally{}
			return;
		}

        /// <summary>
        /// Builds the print objects in page order. The bodystyle string on each object picks which
        /// part of the invoice it represents.
        /// </summary>
        public bool Run()
        {
            TrlDesk_PrintObj_LicenseDBTrlInvoice call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            call.bodystyle = "staticheader";

            ExtDesk_i_Draw_LabelAddress LabelAddress = new ExtDesk_i_Draw_LabelAddress(context);

            // Fixed sender address block for the static header, the same on every invoice.
            LabelAddress.Name = "Example Company, Inc.";
            LabelAddress.Street1 = "100 Main Street";
            LabelAddress.Street2 = "Suite 100";
            LabelAddress.Street3 = "";
            LabelAddress.CityStateZip = "Anytown, ST 00000";
            call.CompanyAddress = LabelAddress;

            AddPrintObjects(call);

            call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            call.bodystyle = "invoice_header_top";

            // The customer block uses the voter's mailing address, not any other address on the
            // voter.
            call.Name = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
            call.Street1 = sqlvoter.sqladdressMailing.Street.Text;
            call.Street2 = sqlvoter.sqladdressMailing.Street2.Text;
            call.City = sqlvoter.sqladdressMailing.City.Text;
            call.State = sqlvoter.sqladdressMailing.State.Text;
            call.ZipCode = sqlvoter.sqladdressMailing.ZipCode.Text;

            call.InvoiceDate = sqlpledgeheader.PledgeDate.Data;
            // The pledge header id is printed as the invoice number.
            call.InvoiceNumber = sqlpledgeheader.PledgeHeaderId.Data;

            AddPrintObjects(call);


            call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            call.bodystyle = "invoice_header_middle";

            call.InvoiceHeaderText = sqlpledgeheader.PledgeNote.Text;

            AddPrintObjects(call);

            call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            call.bodystyle = "invoice_header_bottom";

            int intRowsCountLicense;
            intRowsCountLicense = sqlpledgedetail.dtable.Rows.Count;
            //We want to know amount of each detail line *after* pledgeamount of all line breakdowns are complete and balanced
            decimal decBreakdownAmt = 0.00m;
            decimal decPledgeBreakdownAmt = 0.00m;
            //More that 1 detail line might have Contingent Amount; we need to find all rows belonging to *this* rpt and total them
            decimal decPledgeContingentAmt = 0.00m;
            // Sums the open amount of every contingent detail row for this pledge. Rows where
            // GetData returns non-zero and rows of other pledges are skipped.
            for (int i = 0; i < intRowsCountLicense; i++)
            {
                if (sqlpledgedetail.GetData(i) != 0) continue;
                //only need this double tap if we have a mix of LicenseDBs and TrlDesk_PrintDoc_Invoice; we dont
                if (sqlpledgedetail.PledgeHeaderId.Data != sqlpledgeheader.PledgeHeaderId.Data) continue;
                //Total the Detail_lines that are Contingent=x
                decPledgeContingentAmt += (sqlpledgedetail.AmountOpen.Data * Convert.ToInt32(sqlpledgedetail.Contingent.Data));
            }
            //Invoice amount needs to be fudged for Contingency amount
            call.InvoiceAmount = (sqlpledgeheader.Amount.Data - decPledgeContingentAmt);

            AddPrintObjects(call);


            // Second pass over the same rows: prints only non-contingent lines and totals their
            // open and received amounts.
            for (int i =  0; i < intRowsCountLicense; i++)
            {
                if (sqlpledgedetail.GetData(i) != 0) continue;
                //only need this double tap if we have a mix of LicenseDBs and TrlDesk_PrintDoc_Invoice; we dont
                if (sqlpledgedetail.PledgeHeaderId.Data != sqlpledgeheader.PledgeHeaderId.Data) continue;
                //added weed out Contingency falses 5/7/09
                if (sqlpledgedetail.Contingent.Data == true) continue;
                
                call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

                call.bodystyle = "invoice_line";

                call.InvoiceLineDueDate = sqlpledgedetail.DateDue.Data;
                call.InvoiceLineAmount = sqlpledgedetail.Amount.Data;
                call.InvoiceLineAmountReceived = sqlpledgedetail.AmountReceived.Data;
                call.InvoiceLineDatePmtEntered = sqlpledgedetail.DatePaid.Data;
                call.InvoiceLineAmountOpen = sqlpledgedetail.AmountOpen.Data;
                decBreakdownAmt += sqlpledgedetail.AmountOpen.Data;
                decPledgeBreakdownAmt += sqlpledgedetail.AmountReceived.Data;
                
                call.InvoiceLineNote = sqlpledgedetail.Note.Text;

                AddPrintObjects(call);
            }
           
            call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            // Both totals cover only the printed non-contingent lines; contingent rows appear in
            // the separate section below.
            call.InvoiceOpenBalance = decBreakdownAmt;
            call.InvoiceTotalPaid = decPledgeBreakdownAmt;

            call.bodystyle = "invoice_total";

            AddPrintObjects(call);

            //added contingencyamount 5/5/2008
            if (decPledgeContingentAmt != 0.00m)
            {
                call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

                call.bodystyle = "contingencyHeader";

                AddPrintObjects(call);

                call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

                call.bodystyle = "contingencyDetail";

                // Third pass: lists each contingent line of this pledge with its due date, full
                // amount and note, but no paid or open figures.
                for (int i = 0; i < intRowsCountLicense; i++)
                {
                    if (sqlpledgedetail.GetData(i) != 0) continue;
                    if (sqlpledgedetail.PledgeHeaderId.Data != sqlpledgeheader.PledgeHeaderId.Data) continue;
                    if (sqlpledgedetail.Contingent.Data != true) continue;

                    call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

                    call.bodystyle = "contingencyDetail";

                    call.InvoiceLineDueDate = sqlpledgedetail.DateDue.Data;
                    call.InvoiceLineAmount = sqlpledgedetail.Amount.Data;
                    call.InvoiceLineNote = sqlpledgedetail.Note.Text;

                    AddPrintObjects(call);
                }
            }
            //end contingency 5/5/2008            

            call = new TrlDesk_PrintObj_LicenseDBTrlInvoice(context);

            // The footer always comes last, after the optional contingency section.
            call.bodystyle = "invoice_footer";

            AddPrintObjects(call);

            return false;
        }
	}
}
