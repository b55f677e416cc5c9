/*
 * Builds an invoice listing for a chosen date range. Run asks for the range in a modal dialog,
 * loads invoice rows through TrlDesk_Card_Reports_Data.Rpt_Invoice, and appends a header holding
 * the dates. It then adds one body object per invoice row and a footer with the summed amount and
 * balance. The dialog's resources are freed on every path, including cancel.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Invoices : TrlDesk_PrintDocument 
    {
        #region Properties

        //dates

        public DateTime DtBegin;
        public DateTime DtEnd;

        //strs
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string Memo;

        //bool
        public bool newHeader;

        //decimals
        public decimal decAmount;
        public decimal decBalance;

        //bmp    
        public Bitmap newBmp;

        //TrlCore Core Items
        public new TrlCore.TrlCore_Context context //Overiding the parent type
        {
            get { return (TrlCore.TrlCore_Context)base.context; }
        }

        #endregion
        #region Initialization and Structure
        /// <summary>
        /// ReportId and ReportPreferenceVersion are assigned before ProcessPreferences runs, so any
        /// read of them during that call gets these values.
        /// </summary>
        public TrlDesk_PrintDoc_Invoices(TrlCore.TrlCore_Context context) : base(context)
        {
            this.ReportId = 53197;
            this.ReportPreferenceVersion = 1;

            ProcessPreferences();
        }
        public static void Launch(object sender, EventArgs eventargs)
        {
            // The sender's context is cast to TrlCore_Context before the document is built and
            // passed to the base Launch.
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)(ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender));
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Invoices(context));
        }
        #endregion
        


        //Base Class Functions to Override:

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop DateStartStopCompact = new TrlDesk_Compact_Report_DateStartStop(this.context, null);
            // The dialog is shown before the try block, but its result is checked inside it, so
            // FreeResources in the finally still runs when the user cancels.
            DateStartStopCompact.LaunchAsModalDialog();
            try
            {
                if (DateStartStopCompact.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    // A cancel sets Cancel and returns true, without loading data or adding any
                    // print objects.
                    return true;
                }

                decimal decTotAmt;
                decimal decTotBal;

                decTotAmt = 0;
                decTotBal = 0;

                // The data object takes the dialog, presumably for its date range. Rpt_Invoice
                // must run before the loop, which reads Xsqlinvoice's table.
                TrlDesk_Card_Reports_Data dt = new TrlDesk_Card_Reports_Data(this.context, DateStartStopCompact);
                dt.Rpt_Invoice();

                TrlDesk_PrintObj_Invoices printabletobj;
                printabletobj = new TrlDesk_PrintObj_Invoices(context);            //All aspects of the objects,  including style rules should be in the obj.
                printabletobj.bodyStyle = "header";
                printabletobj.newHeader = true;
                printabletobj.DtBegin = DateStartStopCompact.DateFrom;
                printabletobj.DtEnd = DateStartStopCompact.DateTo;
                this.AddPrintObjects(printabletobj);

                // For each row, GetData(i) loads row i into the Xsqlinvoice fields that are read
                // below.
                for (int i = 0; i < (dt.Xsqlinvoice).dtable.Rows.Count; i++)
                {
                    dt.Xsqlinvoice.GetData(i);

                    printabletobj = new TrlDesk_PrintObj_Invoices(context);            //All aspects of the objects,  including style rules should be in the obj.
                    printabletobj.bodyStyle = "body";

                    // Running totals for the footer. For example, rows of 100.00/40.00 and
                    // 50.00/0.00 give a footer amount of 150.00 and a balance of 40.00.
                    decTotAmt = (decTotAmt + dt.Xsqlinvoice.FinalAmount.Data);
                    decTotBal = (decTotBal + dt.Xsqlinvoice.Balance.Data);

                    printabletobj.decAmount = dt.Xsqlinvoice.FinalAmount.Data;
                    printabletobj.decBalance = dt.Xsqlinvoice.Balance.Data;

                    printabletobj.Date = dt.Xsqlinvoice.InvoiceDate.Data.ToString("MM/dd/yyyy");
                    // The company name is read from dt.sqlpayee, not from Xsqlinvoice.
                    printabletobj.CompanyName = dt.sqlpayee.CompanyName.Text;
                    printabletobj.Memo = dt.Xsqlinvoice.Memo.Text;

                    this.AddPrintObjects(printabletobj);
                }

                printabletobj = new TrlDesk_PrintObj_Invoices(context);            //All aspects of the objects,  including style rules should be in the obj.
                // The footer has newHeader set to false and carries only the two totals.
                printabletobj.bodyStyle = "footer";
                printabletobj.newHeader = false;
                printabletobj.decAmount = decTotAmt;
                printabletobj.decBalance = decTotBal;

                this.AddPrintObjects(printabletobj);


            }
            finally
            {
                DateStartStopCompact.FreeResources();
            }
            // Returns false once the objects are built. Only the cancel path returns true.
            return false;
        }

  



    }
}
