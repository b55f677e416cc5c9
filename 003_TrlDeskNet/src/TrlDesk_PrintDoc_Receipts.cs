/*
 * Builds a receipts report for a date range picked in a modal dialog. Receipts loaded by
 * TrlDesk_Card_Reports_Data are walked in order and grouped by consecutive PayerId. Each group
 * gets a payer block with name and address, one body line per receipt, and a footer with that
 * payer's total. The report ends with a grand total. Totals run in the decPayerAmount and
 * decReportAmount properties, and the city, state and zip line comes from a zip-code table lookup.
 */
using System;
using TrlCore;
using System.Data;
using ExtDeskNet;
using ExtCore;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Receipts : TrlDesk_PrintDocument
    {
        public bool deposited;
        public DateTime date, dtBegin, dtEnd;
        public decimal decPayerAmount { get; set; }
        public decimal decReportAmount { get; set; }
        public int Id, payerId;
        public string bodystyle, checknumber, cityStateZip, description, election, payerName, street, street2;
        /// <summary>
        /// Zip-code table created in the constructor and read only by FindCityStateZip.
        /// </summary>
        public TrlCore_SqlTable_ZipCode sqlZipCode;



        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }
        public TrlDesk_PrintDoc_Receipts(TrlCore_Context context)
            : base(context)
        {
            sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);

            ReportId = 53217;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Returns "City, ST zip" when Read returns 0 for the zip, and "" for an empty zip or any
        /// other result. Conditional is switched on just for the Read and off again afterwards.
        /// </summary>
        public string FindCityStateZip(string strZip)
        {
            int iRet = 0;

            if (strZip == "") return "";

            sqlZipCode.Conditional = true;
            iRet = sqlZipCode.Read(strZip);
            sqlZipCode.Conditional = false;

            if(iRet == 0)
                return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + " " + strZip;

            return "";
           
        }


        new public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Receipts(context));
        }
        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop reportSettings = new TrlDesk_Compact_Report_DateStartStop(context, null);
            TrlDesk_PrintObj_Receipts printObj; 
            TrlDesk_Card_Reports_Data filter;

            // The dialog is shown before the try, so FreeResources in the finally covers every
            // return below.
            reportSettings.LaunchAsModalDialog();
            try
            {
                if (reportSettings.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                // Loads receipts and their payer data for the dialog's settings; the header line
                // then shows the chosen DateFrom and DateTo.
                filter = new TrlDesk_Card_Reports_Data(context, reportSettings);
                filter.Rpt_Receipts();



                printObj = new TrlDesk_PrintObj_Receipts(context);
                printObj.bodystyle = "header";
                printObj.dtBegin = reportSettings.DateFrom;
                printObj.dtEnd = reportSettings.DateTo;
                AddPrintObjects(printObj);

                for (int i = 0; i < filter.sqlreceipt.dtable.Rows.Count; i++)
                {
                    filter.sqlreceipt.GetData(i);
                    
                    //get the payer related stuff
                    payerId = filter.sqlreceipt.PayerId.Data;

                    printObj = new TrlDesk_PrintObj_Receipts(context);
                    printObj.bodystyle = "payer";
                    // A company name wins; otherwise the payer name is first and last name joined
                    // by a space.
                    if (filter.sqlpayer.CompanyName.Text != "")
                        payerName = filter.sqlpayer.CompanyName.Text;
                    else
                        payerName = filter.sqlpayer.FirstName.Text + " " + filter.sqlpayer.LastName.Text;
                    printObj.payerName = payerName;
                    printObj.street = filter.sqlpayer.Street.Text;
                    printObj.street2 = filter.sqlpayer.Street2.Text;
                    printObj.cityStateZip = FindCityStateZip(filter.sqlpayer.ZipCode.Text);
                    AddPrintObjects(printObj);

                    //spin through lines (amount / description) until the payer changes
                    while (payerId == filter.sqlreceipt.PayerId.Data)
                    {
                        printObj = new TrlDesk_PrintObj_Receipts(context);
                        printObj.bodystyle = "body";
                        printObj.decAmount = filter.sqlreceipt.Amount.Data;
                        printObj.date = filter.sqlreceipt.Date.Data;
                        printObj.description = filter.sqlreceipt.Description.Text;
                        AddPrintObjects(printObj);

                        // Each receipt amount goes to both the payer total and the report total.
                        // The report total is not reset in Run, so it starts at zero because each
                        // Launch makes a new document.
                        decPayerAmount = decPayerAmount + filter.sqlreceipt.Amount.Data;
                        decReportAmount = decReportAmount + filter.sqlreceipt.Amount.Data;

                        // The inner loop advances the outer index itself and stops at the end of
                        // the table or when the newly loaded row has a different PayerId.
                        i++;
                        if (i < filter.sqlreceipt.dtable.Rows.Count)
                            filter.sqlreceipt.GetData(i);
                        else
                            break;
                    }
                    // Steps back one row so the for loop's i++ lands on the row that ended the
                    // group. For example, with rows 0–1 for payer A and row 2 for payer B, the
                    // inner loop leaves i at 2, this makes it 1, and the next pass starts at row
                    // 2. At the end of the table i goes from Count to Count - 1, and the for loop
                    // then exits.
                    i--;

                    //get total owed by payer
                    printObj = new TrlDesk_PrintObj_Receipts(context);
                    printObj.bodystyle = "footer";
                    printObj.decPayerAmount = decPayerAmount;
                    printObj.payerName = payerName;
                    AddPrintObjects(printObj);

                    // Reset so the next payer's footer counts only its own receipts.
                    decPayerAmount = decimal.Zero;
                }

                decPayerAmount = decimal.Zero;

                //Get total fees collected
                printObj = new TrlDesk_PrintObj_Receipts(context);
                // Grand total of every receipt listed above.
                printObj.bodystyle = "reportFooter";
                printObj.decReportAmount = decReportAmount;
                AddPrintObjects(printObj);

            }
            finally
            {
                reportSettings.FreeResources();
            }
           
            return false;
        }

    }
}
