/*
 * Collects filter settings for email domain statistics: a date range and a checked list of email
 * campaigns that are not test runs. The settings go straight into the user filter of
 * sqlemaildomain rather than into a data row. PrepareControls builds a resizable layout and loads
 * the campaigns, and PrepareControls_After finishes the checked list. ActionProcess then passes
 * the date selection, optional From and To dates, and a SQL condition over the checked campaign
 * ids. sqlemaildomain must be set before ActionProcess runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FormatFilter_EmailDomain : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckedListPanel ctlEmailCampaign;
        public ExtDesk_DateRangeSelector ctlDateRange;

        public TrlCore_SqlTable sqlemaildomain;

        public TrlDesk_Compact_FormatFilter_EmailDomain(TrlCore_Context context, System.Windows.Forms.Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51687;
            this.WindowPreferenceVersion = 1;
        }



        /// <summary>
        /// Moves screen data into the data rows.
        /// </summary>
        /// <param name="sender">Sender Data</param>
        /// <param name="evArgs">Sender Event Arguments</param>
        /// <returns>Whether the process succeeded</returns>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {

            // Each bound has its own setter. An unchecked picker calls the NullValue variant,
            // which clears that bound instead of passing a date.
            this.sqlemaildomain.SetUserFilter_DateSelection(this.ctlDateRange.ctlDateSelection.GetId());
            if (this.ctlDateRange.ctlDateFrom.Checked)
            {
                this.sqlemaildomain.SetUserFilter_DateFrom(this.ctlDateRange.ctlDateFrom.Value);
            }
            else
            {
                this.sqlemaildomain.SetUserFilter_DateFromNullValue();
            }

            if (this.ctlDateRange.ctlDateTo.Checked)
            {
                this.sqlemaildomain.SetUserFilter_DateTo(this.ctlDateRange.ctlDateTo.Value);
            }
            else
            {
                this.sqlemaildomain.SetUserFilter_DateToNullValue();
            }

            string strSQL;
            TrlCore_SqlTable_EmailMessage sqltableemailmessage =
                            new TrlCore_SqlTable_EmailMessage(context);
            // The message table is given the alias TB051104 before CampaignId.SqlColName is read.
            // That name is the column the campaign condition is built on.
            sqltableemailmessage.TableNameAs = "TB051104"; 
            // Alternate logic is switched on for the checked list before GetSql builds the
            // condition.
            this.ctlEmailCampaign.checkedlistbox.GetSqlAlternateLogic = true;
            strSQL=this.ctlEmailCampaign.GetSql(sqltableemailmessage.CampaignId.SqlColName);
            // When GetSql returns an empty string, SetUserFilter_SQL is not called at all, so no
            // SQL filter is passed this time.
            if (strSQL != "")
            {
                this.sqlemaildomain.SetUserFilter_SQL(strSQL);
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Uses the same columns, sort and "[date] name" text as the campaign combo of the column
        /// filter dialog. It differs in two ways: rows are limited by TestRun = false, and no blank
        /// entry is added.
        /// </summary>
        public void LoadEmailCampaignFilter()
        {
            TrlCore_SqlTable_EmailCampaign sqltableemailcampaign =
                            new TrlCore_SqlTable_EmailCampaign(context);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.EmailCampaignId);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.CampaignName);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.DateCreated);
            sqltableemailcampaign.SelectColumn(sqltableemailcampaign.DateSubmissionStarted);

            int i;
            sqltableemailcampaign.DateSubmissionStarted.SortDescending = true;
            sqltableemailcampaign.EmailCampaignId.SortDescending = true;
            sqltableemailcampaign.SetOrder(sqltableemailcampaign.DateSubmissionStarted,
                                           sqltableemailcampaign.EmailCampaignId);

            sqltableemailcampaign.Where(sqltableemailcampaign.TestRun, "=", false); 
            sqltableemailcampaign.SqlLoad(null);
            for (i = 0; i < sqltableemailcampaign.dtable.Rows.Count; i++)
            {
                sqltableemailcampaign.GetData(i);
                // Format as "[date] campaign name"
                string strCampaign = "[" + sqltableemailcampaign.DateSubmissionStarted.Data.ToString("d") + "] " +
                                       sqltableemailcampaign.CampaignName.Text;
                this.ctlEmailCampaign.AddFull(strCampaign, sqltableemailcampaign.EmailCampaignId.Data, false);
            }
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Filter Email Domain Statistics Columns";
            // Resizing is on. The anchors below let the campaign group and its list grow with the
            // window in both directions, while the date group stretches only sideways and keeps
            // its height.
            this.SupportsResizing = true; 

            layout.OpenColumn();
            ExtDesk_GroupBox grpFilter =
                                layout.OpenGroup("Filter");
            this.ctlDateRange =
                layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);


            layout.CloseGroup();
            layout.NewLine(); 
            ExtDesk_GroupBox grpEmailFilter =
                layout.OpenGroup("Filter by Email Campaign");

            this.ctlEmailCampaign =
                    layout.CreateCheckedListPanel(380, 130, true);



            layout.CloseGroup();

            layout.CloseColumn();

            layout.SyncWidths(grpFilter, grpEmailFilter);
            grpFilter.AnchorAllButBottom();
            grpEmailFilter.AnchorAllSides();
            this.ctlEmailCampaign.AnchorAllSides(); 

            // Campaigns are loaded only after the list panel exists. The date selection starts at
            // id 49907.
            LoadEmailCampaignFilter();
            this.ctlDateRange.ctlDateSelection.SetIndex_Id(49907);
        }

        public override void PrepareControls_After()
        {
            // Runs after PrepareControls and calls the checked list panel's own follow-up setup on
            // the list built there.
            this.ctlEmailCampaign.PrepareAfter(); 
        }
        public override void VerifyParameters()
        {

        }



    }
}
