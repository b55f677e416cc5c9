using System;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtDeskNet;



namespace TrlDeskNet
{
    /// <summary>
    /// Lists donors whose combined giving falls in a chosen amount range, one line per donor, with
    /// a footer total of the donors listed.
    /// </summary>
    public class TrlDesk_PrintDoc_Ctrs_ByAmount : TrlDesk_PrintDocument
    {
        public bool deposited;
        public decimal decAmount = 0;
        public decimal decVoterAmount = 0;
        public int ContributorId = 0;
        public int Id = 0;
        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodystyle;
        public string checknumber;
        public string cityStateZip;
        public string ContributorName;
        public string election;
        public string employer;
        public string occupation;
        public string phoneNumber;

        public string strAmountRange;

        public string Street;
        public string Street2;

        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public TrlDesk_PrintDoc_Ctrs_ByAmount(TrlCore_Context context)
            : base(context)
        {
            ReportId = 53156;
            ReportPreferenceVersion = 1;

            ProcessPreferences();

        }
        /// <summary>
        /// Builds the range caption for the header. "minimum" and "maximum" are the placeholder
        /// texts meaning no bound. Both bounds give "From $10 To $50", only a lower bound gives
        /// "Over $10", only an upper bound gives "Under $50", and neither gives an empty caption.
        /// </summary>
        public string FindAmountRange(TrlDesk_Compact_Report_Amount formDatexxx)
        {
            strAmountRange = "";

            if (formDatexxx.ctlAmountFrom.Text == "minimum" & formDatexxx.ctlAmountTo.Text == "maximum") { strAmountRange = ""; return strAmountRange; }
            if (formDatexxx.ctlAmountFrom.Text != "minimum" & formDatexxx.ctlAmountTo.Text != "maximum") // amount from and to
            {
                strAmountRange = "From $" + formDatexxx.ctlAmountFrom.Text + " To $" + formDatexxx.ctlAmountTo.Text;
            }
            else
            {

                if (formDatexxx.ctlAmountTo.Text == "maximum") // amount from
                {
                    strAmountRange = "Over $" + formDatexxx.ctlAmountFrom.Text;
                }
                else
                {

                    if (formDatexxx.ctlAmountFrom.Text == "minimum") // amount to
                    {
                        strAmountRange = "Under $" + formDatexxx.ctlAmountTo.Text;
                    }
                }


            }

            return strAmountRange;
        }
        public static void Launch(object sender, EventArgs eventargs)
        {

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByAmount(context));

        }
        public override bool Run()
        {
            TrlDesk_Compact_Report_Amount formData = new TrlDesk_Compact_Report_Amount(context, null);
            formData.LaunchAsModalDialog();

            try
            {

                if (formData.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    Cancel = true;
                    return true;
                }

                decimal decAmountTotal = 0;

                // figure amount range using input criteria.

                decimal decBegin = 0;
                decimal decEnd = 0;

                // An unbounded lower end counts as 0. decimal.Parse throws on text that is not a
                // number.
                if (formData.ctlAmountFrom.Text != "minimum") { decBegin = decimal.Parse(formData.ctlAmountFrom.Text); }
                // decEnd stays 0 when there is no upper bound, which is why the test further down
                // branches on "maximum" instead of using decEnd.
                if (formData.ctlAmountTo.Text != "maximum") { decEnd = decimal.Parse(formData.ctlAmountTo.Text); }

                TrlDesk_Card_Reports_Data tdrd = new TrlDesk_Card_Reports_Data(context, formData);
                tdrd.Rpt_Contributions_byAmount();
                TrlDesk_PrintObj_Ctrs_byAmount printobj = new TrlDesk_PrintObj_Ctrs_byAmount(context);
                printobj.bodystyle = "header";

                printobj.dtBegin = formData.DateFrom;
                printobj.dtEnd = formData.DateTo;
                printobj.strAmountRange = FindAmountRange(formData);
                AddPrintObjects(printobj);
                // accumulate by contrib, because we only list one entry per contributor
                for (int i = 0; i < tdrd.sqlcontribution.dtable.Rows.Count; )
                {
                    tdrd.sqlcontribution.GetData(i);
                    ContributorId = tdrd.sqlcontribution.ContactId.Data;
                    decVoterAmount = 0;
                    ContributorName = "";

                    Street = "";
                    Street2 = "";
                    cityStateZip = "";


                    employer = "";
                    occupation = "";
                    phoneNumber = "";

                    // Each name part is added only when non-empty, with a trailing space after
                    // each, so the name ends with a space.
                    if (tdrd.sqlcontribution.sqlvoter.Title.Text != "") { ContributorName = tdrd.sqlcontribution.sqlvoter.Title.Text + " "; }
                    if (tdrd.sqlcontribution.sqlvoter.FirstName.Text != "") { ContributorName = ContributorName + tdrd.sqlcontribution.sqlvoter.FirstName.Text + " "; }
                    if (tdrd.sqlcontribution.sqlvoter.MiddleName.Text != "") { ContributorName = ContributorName + tdrd.sqlcontribution.sqlvoter.MiddleName.Text + " "; }
                    if (tdrd.sqlcontribution.sqlvoter.LastName.Text != "") { ContributorName = ContributorName + tdrd.sqlcontribution.sqlvoter.LastName.Text + " "; }
                    if (tdrd.sqlcontribution.sqlvoter.Suffix.Text != "") { ContributorName = ContributorName + tdrd.sqlcontribution.sqlvoter.Suffix.Text + " "; }

                    // addressing

                    Street = tdrd.sqlcontribution.sqlvoter.sqladdressHome.Street.Text;
                    Street2 = tdrd.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text;

                    if (tdrd.sqlcontribution.sqlvoter.sqladdressHome.City.Text != "") { cityStateZip = tdrd.sqlcontribution.sqlvoter.sqladdressHome.City.Text + ", "; }
                    if (tdrd.sqlcontribution.sqlvoter.sqladdressHome.State.Text != "") { cityStateZip = cityStateZip + tdrd.sqlcontribution.sqlvoter.sqladdressHome.State.Text + " "; }
                    if (tdrd.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text != "") cityStateZip = cityStateZip + tdrd.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;



                    employer = tdrd.sqlcontribution.sqlvoter.Employer.Text;
                    occupation = tdrd.sqlcontribution.sqlvoter.Occupation.Text;
                    phoneNumber = tdrd.sqlcontribution.sqlvoter.PhoneHome.Text;
                    // Sums consecutive rows for the same donor, e.g. 25 + 75 = 100. On leaving the
                    // loop, i points at the first row of the next donor, or past the end.
                    while (ContributorId == tdrd.sqlcontribution.ContactId.Data)
                    {
                        decVoterAmount = decVoterAmount + tdrd.sqlcontribution.Amount.Data;
                        i++;
                        // GetData is not called past the last row; the break ends the group at the
                        // end of the table.
                        if (i < tdrd.sqlcontribution.dtable.Rows.Count)
                        {
                            tdrd.sqlcontribution.GetData(i);
                        }
                        else { break; }

                    }

                    // account what is to be printed.
                    if (formData.ctlAmountTo.Text != "maximum")
                    {
                        // Both bounds are inclusive, so a donor totalling exactly 50 is listed for
                        // the range 10 to 50.
                        if (decVoterAmount >= decBegin && decVoterAmount <= decEnd)
                        {
                            // Only the donors listed are added to the footer total; donors outside
                            // the range are left out of it.
                            decAmountTotal = decAmountTotal + decVoterAmount;
                            printobj = new TrlDesk_PrintObj_Ctrs_byAmount(context);
                            printobj.bodystyle = "contributor";
                            printobj.ContributorName = ContributorName;
                            printobj.Street = Street;
                            printobj.Street2 = Street2;
                            printobj.cityStateZip = cityStateZip;
                            printobj.employer = employer;
                            printobj.occupation = occupation;
                            printobj.phoneNumber = phoneNumber;
                            printobj.decVoterAmount = decVoterAmount;

                            AddPrintObjects(printobj);
                        }
                    }
                    else
                    {
                        // With no upper bound, only the lower bound applies, and a donor with a
                        // total of exactly decBegin is included.
                        if (decVoterAmount >= decBegin)
                        {
                            decAmountTotal = decAmountTotal + decVoterAmount;
                            printobj = new TrlDesk_PrintObj_Ctrs_byAmount(context);
                            printobj.bodystyle = "contributor";
                            printobj.ContributorName = ContributorName;
                            printobj.Street = Street;
                            printobj.Street2 = Street2;
                            printobj.cityStateZip = cityStateZip;
                            printobj.employer = employer;
                            printobj.occupation = occupation;
                            printobj.phoneNumber = phoneNumber;
                            printobj.decVoterAmount = decVoterAmount;

                            AddPrintObjects(printobj);
                        }
                    }
                }

                printobj = new TrlDesk_PrintObj_Ctrs_byAmount(context);
                printobj.bodystyle = "footer";
                printobj.decAmount = decAmountTotal;
                AddPrintObjects(printobj);
            }
            finally
            {
                formData.FreeResources();
            }

            return false;
        }
    }
}
