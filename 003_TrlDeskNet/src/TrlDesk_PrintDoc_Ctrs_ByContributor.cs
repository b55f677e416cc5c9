/*
 * Builds a report of contributions grouped by contributor and filtered by an amount range chosen
 * in a dialog. Run reads the dialog's bounds, loads rows through TrlDesk_Card_Reports_Data and
 * treats each run of consecutive rows with the same ContactId as one contributor. With the
 * dialog's check box ticked, each contribution is tested against the range. With it unticked, the
 * contributor's aggregate from FindAggregateAmount is tested instead. A contributor header, body
 * lines and a contributor footer are queued only for contributors with something to print, and a
 * report footer with the grand total comes last. FindAmountRange and FindCtrFooter turn the range
 * choice into the header and footer captions.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Run uses only three of the public fields: ContributorId, CityStateZip and decGrandTotal. The
    /// helpers write aggregateAmount, strAmountRange and strCtrFooter while building their return
    /// values.
    /// </summary>
    public class TrlDesk_PrintDoc_Ctrs_ByContributor : TrlDesk_PrintDocument
    {
        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }

        public bool NewHeader;
        /// <summary>
        /// decGrandTotal is a field, so it starts at zero for each document built by Launch and
        /// grows across all contributors during Run.
        /// </summary>
        public decimal aggregateAmount, decContribution, decContributorTotal, decGrandTotal, decInvoiceTotal, decReportTotal;
        public Int32 ContributorId;
        public Bitmap ChartBmp;
        public DateTime dtBegin, dtEnd;
        public string bodyStyle, category, CityStateZip, Company, CompanyName, Contributor, contributorName, Date, description, strAmountRange, strCtrFooter, Street, Street2, type;
        public TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlExpenseCategory;
        public TrlCore.TrlCore_SqlTable_ExpenditureType sqlExpenseType;
        public TrlCore.TrlCore_SqlTable_ZipCode sqlZipCode;

        /// <summary>
        /// Creates the expenditure category, expenditure type and zip code tables, then sets the
        /// report id and preference version. ProcessPreferences runs last.
        /// </summary>
        public TrlDesk_PrintDoc_Ctrs_ByContributor(TrlCore_Context context) : base(context)
        {
            sqlExpenseCategory = new TrlCore.TrlCore_SqlTable_ExpenditureCategory(context, true);
            sqlExpenseType = new TrlCore.TrlCore_SqlTable_ExpenditureType(context, true);
            sqlZipCode = new TrlCore.TrlCore_SqlTable_ZipCode(context, true);
            // setup records
            this.ReportId = 53160;
            this.ReportPreferenceVersion = 1;
            this.ProcessPreferences();
        }
        
        /// <summary>
        /// Sums Amount over every row of sqlcontributionpyettl whose ContactId matches, scanning
        /// the whole table on each call. For example, rows of 100 and 250 for the contact give 350,
        /// and no match gives zero. Each GetData loads a row into the accessors, so afterwards they
        /// hold that table's last row.
        /// </summary>
        public decimal FindAggregateAmount(Int32 ContributorId, TrlDesk_Card_Reports_Data dataxxx)
        {
            aggregateAmount = 0;
            for (Int32 x2 = 0; x2 < dataxxx.sqlcontributionpyettl.dtable.Rows.Count; ++x2)
            {
                dataxxx.sqlcontributionpyettl.GetData(x2);
                if (ContributorId == dataxxx.sqlcontributionpyettl.ContactId.Data)
                    aggregateAmount += dataxxx.sqlcontributionpyettl.Amount.Data;
            }
            return aggregateAmount;
        }
        /// <summary>
        /// The caption's prefix depends on the check box, and the suffix depends on which bounds
        /// are still the placeholder words. For example, ticked with From 50 and To maximum gives
        /// "Contributions Over $50". Unticked with From minimum and To 500 gives "Contributors
        /// Totaling Under $500". When both bounds are placeholders, the result is "Contributions"
        /// whatever the check box says.
        /// </summary>
        public string FindAmountRange(TrlDesk_Compact_Report_Amount formAmountxxx)
        {
            strAmountRange = "";
            if (formAmountxxx.ctlCheckBox.Checked == false) strAmountRange = "Contributors Totaling ";
            else strAmountRange = "Contributions ";

            // Bounds are compared as text, so only the exact words minimum and maximum count as
            // unset.
            if (formAmountxxx.ctlAmountFrom.Text == "minimum" && formAmountxxx.ctlAmountTo.Text == "maximum")
                strAmountRange = "Contributions";
            else if (formAmountxxx.ctlAmountFrom.Text != "minimum" && formAmountxxx.ctlAmountTo.Text != "maximum")
                strAmountRange = strAmountRange + "From $" + formAmountxxx.ctlAmountFrom.Text + " To $" + formAmountxxx.ctlAmountTo.Text;
            else if (formAmountxxx.ctlAmountTo.Text == "maximum")
                strAmountRange = strAmountRange + "Over $" + formAmountxxx.ctlAmountFrom.Text;
            else if (formAmountxxx.ctlAmountFrom.Text == "minimum")
                strAmountRange = strAmountRange + "Under $" + formAmountxxx.ctlAmountTo.Text;
            else
            {
            }
            return strAmountRange;
        }
        public void FindCategory(Int32 intId)
        {
        }
        public void FindCityStateZip(string strZip)
        {
        }
        /// <summary>
        /// The footer caption is empty when the check box is clear or both bounds are placeholders.
        /// Otherwise it is the range text with a trailing space; for example, From 10 and To 99
        /// give "From $10 To $99 ".
        /// </summary>
        public string FindCtrFooter(TrlDesk_Compact_Report_Amount formAmountxxx)
        {
            strCtrFooter = "";
            if (formAmountxxx.ctlCheckBox.Checked == false) strCtrFooter = "";
            else if (formAmountxxx.ctlAmountFrom.Text == "minimum" && formAmountxxx.ctlAmountTo.Text == "maximum")
                strCtrFooter = "";
            else if (formAmountxxx.ctlAmountFrom.Text != "minimum" && formAmountxxx.ctlAmountTo.Text != "maximum")
                strCtrFooter = strCtrFooter + "From $" + formAmountxxx.ctlAmountFrom.Text + " To $" + formAmountxxx.ctlAmountTo.Text + " ";
            else if (formAmountxxx.ctlAmountTo.Text == "maximum")
                strCtrFooter = strCtrFooter + "Over $" + formAmountxxx.ctlAmountFrom.Text + " ";
            else if (formAmountxxx.ctlAmountFrom.Text == "minimum")
                strCtrFooter = strCtrFooter + "Under $" + formAmountxxx.ctlAmountTo.Text + " ";
            else
            {
            }
            return strCtrFooter;
        }

        /// <summary>
        /// Event-handler entry point that takes the context from the sender and passes a new
        /// document to the base Launch.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)(sender.GetContext());
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByContributor(context));
        }
        /// <summary>
        /// When the amount dialog is cancelled, sets Cancel and returns true. Otherwise it returns
        /// false after queuing the print objects. The finally block frees the dialog in both cases.
        /// </summary>
        public override bool Run()
        {
            // get selection parameters from the user
            TrlDesk_Compact_Report_Amount pform = new TrlDesk_Compact_Report_Amount(this.context, null, true, "Single Contribution");
            pform.LaunchAsModalDialog();
            try
            {
                if (pform.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                decimal contributorTotal = 0;
                // x and y are the inclusive lower and upper bounds, left at 0 and 2000000000 when
                // the placeholders remain.
                decimal x = 0, y = 2000000000;
                bool bContribs = true;
                string voterName = "";
                // setup report application logic
                TrlDesk_Card_Reports_Data data = new TrlDesk_Card_Reports_Data(this.context, pform);
                // decimal.Parse throws on text that is not a number, and the exception leaves Run
                // through the finally block.
                if (pform.ctlAmountFrom.Text != "minimum")
                    x = decimal.Parse(pform.ctlAmountFrom.Text);
                if (pform.ctlAmountTo.Text != "maximum")
                    y = decimal.Parse(pform.ctlAmountTo.Text);

                data.Rpt_Contributions_byContributor();

                TrlDesk_PrintObj_Ctrs_byContributor obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                obj.bodyStyle = "header";
                obj.dtBegin = pform.DateFrom;
                obj.dtEnd = pform.DateTo;
                // The header receives the caption built from the same dialog choices used for
                // filtering.
                obj.strAmountRange = FindAmountRange(pform);
                this.AddPrintObjects(obj);               

                ExtDesk_i_Draw_PieChart charter = new ExtDesk_i_Draw_PieChart(this.context);
                charter.ChartTitle = "Invoices by Contributor";

                // The for statement has no increment: l advances only in the inner loop, which
                // consumes all of one contributor's rows.
                for (Int32 l=0; l<data.sqlcontribution.dtable.Rows.Count; )
                {
                    data.sqlcontribution.GetData(l);
                    ContributorId = data.sqlcontribution.ContactId.Data;
                    // Seeds the footer total with the contributor's aggregate from
                    // sqlcontributionpyettl. The unticked branch tests that value, and the ticked
                    // branch discards it on its first in-range row.
                    contributorTotal = FindAggregateAmount(ContributorId, data);
                    // bContribs stays true until this contributor's header line is queued, and it
                    // decides whether a footer follows.
                    bContribs = true;
                    voterName = "";
                    CityStateZip = "";
                    // Loops while the loaded row belongs to the same contact. The GetData at the
                    // bottom loads the next row, so a new ContactId ends the group and leaves that
                    // row for the outer loop.
                    while (ContributorId == data.sqlcontribution.ContactId.Data)
                    {
                        if (pform.ctlCheckBox.Checked)      // Contributions within Range
                        {
                            // Each contribution is tested on its own, so a contributor may show
                            // only some of its rows.
                            if (data.sqlcontribution.Amount.Data >= x && data.sqlcontribution.Amount.Data <= y)
                            {
                                if (bContribs)                                                          // write contributor header info
                                {
                                    bContribs = false;
                                    // Drops the aggregate seed so contributorTotal sums only the
                                    // in-range rows added below, and the footer shows that sum.
                                    contributorTotal = 0;
                                    obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                                    obj.bodyStyle = "contributor";
                                    // Name parts are joined with spaces and blank parts are
                                    // skipped. For example, title T, first F, last L and no suffix
                                    // give "T F L " with a trailing space.
                                    if (data.sqlvoter.Title.Text != "") voterName = data.sqlvoter.Title.Text + " ";
                                    if (data.sqlvoter.FirstName.Text != "") voterName = voterName + data.sqlvoter.FirstName.Text + " ";
                                    if (data.sqlvoter.MiddleName.Text != "") voterName = voterName + data.sqlvoter.MiddleName.Text + " ";
                                    if (data.sqlvoter.LastName.Text != "") voterName = voterName + data.sqlvoter.LastName.Text + " ";
                                    if (data.sqlvoter.Suffix.Text != "") voterName = voterName + data.sqlvoter.Suffix.Text;
                                    obj.contributorName = voterName;
                                    obj.Street = data.sqlvoter.sqladdressHome.Street.Text;
                                    obj.Street2 = data.sqlvoter.sqladdressHome.Street2.Text;
                                    // City is followed by a comma and space, state by a space, and
                                    // the zip is always appended, so a blank address leaves only
                                    // the zip text.
                                    if (data.sqlvoter.sqladdressHome.City.Text != "") CityStateZip = data.sqlvoter.sqladdressHome.City.Text + ", ";
                                    if (data.sqlvoter.sqladdressHome.State.Text != "") CityStateZip = CityStateZip + data.sqlvoter.sqladdressHome.State.Text + " ";
                                    CityStateZip = CityStateZip + data.sqlvoter.sqladdressHome.ZipCode.Text;
                                    obj.CityStateZip = CityStateZip;
                                    this.AddPrintObjects(obj);
                                }
                                obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                                obj.bodyStyle = "body";
                                obj.decContribution = data.sqlcontribution.Amount.Data;
                                obj.Date = data.sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy");
                                obj.type = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(this.context, data.sqlcontribution.PaymentMethodId.Data);
                                obj.description = data.sqlcontribution.MemoText.Text;
                                this.AddPrintObjects(obj);
                                contributorTotal = contributorTotal + data.sqlcontribution.Amount.Data;             // keep track of total for this contributor
                                decGrandTotal = decGrandTotal + data.sqlcontribution.Amount.Data;                   // keep track of invoice total for the report
                            }
                        }
                        else
                        {
                            // The whole contributor passes or fails on the aggregate, so either
                            // all of its rows print or none do. This branch never changes
                            // contributorTotal, so the footer shows that aggregate.
                            if (contributorTotal >= x && contributorTotal <= y)
                            {
                                if (bContribs)
                                {
                                    bContribs = false;
                                    obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                                    obj.bodyStyle = "contributor";
                                    if (data.sqlvoter.Title.Text != "") voterName = data.sqlvoter.Title.Text + " ";
                                    if (data.sqlvoter.FirstName.Text != "") voterName = voterName + data.sqlvoter.FirstName.Text + " ";
                                    if (data.sqlvoter.MiddleName.Text != "") voterName = voterName + data.sqlvoter.MiddleName.Text + " ";
                                    if (data.sqlvoter.LastName.Text != "") voterName = voterName + data.sqlvoter.LastName.Text + " ";
                                    if (data.sqlvoter.Suffix.Text != "") voterName = voterName + data.sqlvoter.Suffix.Text;
                                    obj.contributorName = voterName;
                                    obj.Street = data.sqlvoter.sqladdressHome.Street.Text;
                                    obj.Street2 = data.sqlvoter.sqladdressHome.Street2.Text;
                                    if (data.sqlvoter.sqladdressHome.City.Text != "") CityStateZip = data.sqlvoter.sqladdressHome.City.Text + ", ";
                                    if (data.sqlvoter.sqladdressHome.State.Text != "") CityStateZip = CityStateZip + data.sqlvoter.sqladdressHome.State.Text + " ";
                                    CityStateZip = CityStateZip + data.sqlvoter.sqladdressHome.ZipCode.Text;
                                    obj.CityStateZip = CityStateZip;
                                    this.AddPrintObjects(obj);
                                }                                
                                obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                                obj.bodyStyle = "body";
                                obj.decContribution = data.sqlcontribution.Amount.Data;
                                obj.Date = data.sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy");
                                obj.type = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(this.context, data.sqlcontribution.PaymentMethodId.Data);
                                obj.description = data.sqlcontribution.MemoText.Text;
                                this.AddPrintObjects(obj);
                                decGrandTotal = decGrandTotal + data.sqlcontribution.Amount.Data;                   // keep track of invoice total for the report
                            }
                        }
                        // At the end of the table, break leaves l equal to the row count, which
                        // also ends the for loop.
                        ++l;
                        if (l < data.sqlcontribution.dtable.Rows.Count) data.sqlcontribution.GetData(l);
                        else break;
                    }

                    if (bContribs == false)         // if we printed some data in the card set, write footer with Contributor total
                    {
                        // write contributor total
                        obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                        obj.bodyStyle = "Contributor Footer";
                        obj.contributorName = voterName;
                        // In ticked mode this is the in-range sum; in unticked mode it is the
                        // aggregate that passed the range test.
                        obj.decContributorTotal = contributorTotal;
                        obj.strCtrFooter = FindCtrFooter(pform);
                        this.AddPrintObjects(obj);
                    }
                    // Cleared before the next contributor, whose pass seeds it again from
                    // FindAggregateAmount.
                    contributorTotal = 0;
                }

                // The report footer carries decGrandTotal, the sum of every body line printed in
                // either mode.
                obj = new TrlDesk_PrintObj_Ctrs_byContributor(this.context);
                obj.bodyStyle = "Report Footer";
                obj.decGrandTotal = decGrandTotal;
                this.AddPrintObjects(obj);
            }
            finally
            {
                pform.FreeResources();
            }
            return false;
        }
    }
}
