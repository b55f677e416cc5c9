using System;

using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Lists every donation in a chosen date range, one line each, with a footer holding the grand
    /// total.
    /// </summary>
    public class TrlDesk_PrintDoc_Ctrs : TrlDesk_PrintDocument
    {
        public bool deposited;
        public decimal decAmount = 0;
        public int Id = 0;
        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodystyle;
        public string checknumber;
        public string ContributorName;
        public string election;


        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public TrlDesk_PrintDoc_Ctrs(TrlCore_Context context)
            : base(context)
        {

        }

        public static void Launch(object sender, EventArgs eventargs)
        {

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();


            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs(context));

        }
        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop form = new TrlDesk_Compact_Report_DateStartStop(context, null);
            // The dialog is modal, so the code below runs only after the user closes it. The
            // finally block frees it whether the user cancels or not.
            form.LaunchAsModalDialog();

            try
            {

                if (form.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Setting Cancel and returning true tells the caller to abandon the print.
                    Cancel = true;
                    return true;
                }

                decimal decAmountTotal = 0;

                TrlDesk_Card_Reports_Data tdrd = new TrlDesk_Card_Reports_Data(context, form);
                tdrd.Rpt_Contributions();
                TrlDesk_PrintObj_Ctrs printobj = new TrlDesk_PrintObj_Ctrs(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = form.DateFrom;
                printobj.dtEnd = form.DateTo;
                AddPrintObjects(printobj);

                // Rows are printed in the order Rpt_Contributions returns them; no sorting or
                // grouping is done here.
                for (int i = 0; i != tdrd.sqlcontribution.dtable.Rows.Count; i++)
                {
                    tdrd.sqlcontribution.GetData(i);
                    printobj = new TrlDesk_PrintObj_Ctrs(context);
                    printobj.bodystyle = "body";
                    decAmountTotal += tdrd.sqlcontribution.Amount.Data;
                    // ContributorName starts empty on a new print object, so this builds "First
                    // Last" with one space between.
                    printobj.ContributorName = printobj.ContributorName + tdrd.sqlcontribution.sqlvoter.FirstName.Text + " ";
                    printobj.ContributorName = printobj.ContributorName + tdrd.sqlcontribution.sqlvoter.LastName.Text;
                    printobj.decAmount = tdrd.sqlcontribution.Amount.Data;
                    printobj.checknumber = tdrd.sqlcontribution.CheckNumber.Text;
                    printobj.date = tdrd.sqlcontribution.ContributionDate.Data;
                    // The election name comes from tdrd.sqlelection, not from the current
                    // contribution row.
                    printobj.election = tdrd.sqlelection.ElectionName.Text;
                    printobj.deposited = tdrd.sqlcontribution.Deposited.Data;
                    AddPrintObjects(printobj);
                }
                printobj = new TrlDesk_PrintObj_Ctrs(context);
                printobj.bodystyle = "footer";
                printobj.decAmount = decAmountTotal;
                AddPrintObjects(printobj);
            }
            finally
            {
                form.FreeResources();
            }

            return false;
        }
    }
}
