/*
 * Shows a read-only dashboard of one contact's giving and activity figures in a single column of
 * borderless boxes. PrepareControls lays out the boxes once and then calls ActionRefresh.
 * ActionRefresh reads the sqlvoter record held by the base panel, along with its calculated
 * contribution, pledge and attribute sets, and fills every box; it can be called again to reload.
 * Year totals use this year's and last year's bounds, calendar or fiscal according to the palette
 * setting. ActionRefresh throws if sqlvoter is missing, so the base must have it set before the
 * controls are prepared.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Dash_Contribution : TrlDesk_Panel_ContactDash
    {
        public ExtDesk_DecimalBox ctlContributionsYtd;
        public ExtDesk_DecimalBox ctlContributionsLastYear;
        /// <summary>
        /// Exposes the base panel's context publicly as read-only; PrepareControls and
        /// ActionRefresh read global settings and master counts through it.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }

        public ExtDesk_DecimalBox ctlContributionLastAmount;
        public ExtDesk_DecimalBox ctlContributionFirstAmount;
        public ExtDesk_DecimalBox ctlOpenPledgeBalance;
        public ExtDesk_DecimalBox ctlAskAmount;
        public ExtDesk_TextBox ctlContributionLastDate;
        public ExtDesk_TextBox ctlContributionFirstDate;
        public ExtDesk_TextBox ctlDaysSinceLastContribution;
        public ExtDesk_TextBox ctlInteractionsQty;
        public ExtDesk_TextBox ctlRelationshipsQty;
        public ExtDesk_TextBox ctlInteractionLastDate;
        public ExtDesk_TextBox ctlAttributesQty;
        public ExtDesk_TextBox ctlAttributesAverageQty;
        public ExtDesk_TextBox ctlPercentOpensBulkEmail;

        /// <summary>
        /// Passed to each ExtCore_Exception thrown by ActionRefresh to identify where the failure
        /// came from.
        /// </summary>
        private const string SourceFilePath = "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Dash_Contribution.CS";

        public TrlDesk_Dash_Contribution(TrlCore_Context context, Control controlOwner) : base(context, controlOwner) { }
        public TrlDesk_Dash_Contribution(TrlCore_Context context) : base(context, null) { }

        /// <summary>
        /// Every box is created read-only and borderless, so the panel only displays values and the
        /// user cannot edit them.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            BorderStyle = BorderStyle.FixedSingle;

            layout.OpenColumn(170);
            ctlContributionsYtd = layout.CreateDecimalBox("Contributions YTD", 170, 2); ctlContributionsYtd.ReadOnly = true; ctlContributionsYtd.BorderStyle = BorderStyle.None;
            ctlContributionsLastYear = layout.CreateDecimalBox("Contributions Last Year", 170, 2); ctlContributionsLastYear.ReadOnly = true; ctlContributionsLastYear.BorderStyle = BorderStyle.None;
            ctlContributionLastDate = layout.CreateTextBox("Contribution Last Date", 170, 170); ctlContributionLastDate.ReadOnly = true; ctlContributionLastDate.BorderStyle = BorderStyle.None;
            ctlContributionLastAmount = layout.CreateDecimalBox("Contribution Last Amount", 170, 2); ctlContributionLastAmount.ReadOnly = true; ctlContributionLastAmount.BorderStyle = BorderStyle.None;
            ctlDaysSinceLastContribution = layout.CreateTextBox("Days Since Last Contribution", 170, 170); ctlDaysSinceLastContribution.ReadOnly = true; ctlDaysSinceLastContribution.BorderStyle = BorderStyle.None;
            ctlContributionFirstDate = layout.CreateTextBox("Contribution First Date", 170, 170); ctlContributionFirstDate.ReadOnly = true; ctlContributionFirstDate.BorderStyle = BorderStyle.None;
            ctlContributionFirstAmount = layout.CreateDecimalBox("Contribution First Amount", 170, 2); ctlContributionFirstAmount.ReadOnly = true; ctlContributionFirstAmount.BorderStyle = BorderStyle.None;
            // Each extra 20 added to layout.y opens a gap that separates the contribution, pledge,
            // log note, relationship and attribute groups.
            layout.y = layout.y + 20; 
            ctlOpenPledgeBalance = layout.CreateDecimalBox("Pledge Open Balance", 170, 2); ctlOpenPledgeBalance.ReadOnly = true; ctlOpenPledgeBalance.BorderStyle = BorderStyle.None;
            layout.y = layout.y + 20; 
            ctlInteractionsQty = layout.CreateTextBox("# of Log Notes Recorded", 170, 170); ctlInteractionsQty.ReadOnly = true; ctlInteractionsQty.BorderStyle = BorderStyle.None;
            ctlInteractionLastDate = layout.CreateTextBox("Date of Last Log Note", 170, 170); ctlInteractionLastDate.ReadOnly = true; ctlInteractionLastDate.BorderStyle = BorderStyle.None;
            layout.y = layout.y + 20; 
            ctlRelationshipsQty = layout.CreateTextBox("# of Relationships", 170, 170); ctlRelationshipsQty.ReadOnly = true; ctlRelationshipsQty.BorderStyle = BorderStyle.None;
            layout.y = layout.y + 20; 
            ctlAttributesQty = layout.CreateTextBox("# of Attributes Assigned", 170, 170); ctlAttributesQty.ReadOnly = true; ctlAttributesQty.BorderStyle = BorderStyle.None;
            // The label takes the plural contact title from global settings, so its wording
            // follows that setting.
            ctlAttributesAverageQty = layout.CreateTextBox("Average for All " + context.global.VoterTitlePlural, 170, 170); ctlAttributesAverageQty.ReadOnly = true; ctlAttributesAverageQty.BorderStyle = BorderStyle.None;
            layout.y = layout.y + 20; 

            layout.CloseColumn();

            // Filling the boxes right after creating them means the panel shows data as soon as it
            // is built.
            ActionRefresh();
        }

        public override void ActionRefresh()
        {
            // Today at midnight serves as the end of the year-to-date range and as the base for
            // the days-since count.
            DateTime date_todayasdatetime = DateTime.Now.Date;

            // Both null checks throw before any box is written, so a failed refresh leaves the
            // previous values on screen.
            if (sqlvoter == null) throw new ExtCore_Exception("sqlvoter = null", SourceFilePath, "ActionRefresh", 61);
            var sqlcontribution = sqlvoter.sqlcontributionCalc;
            var sqlpledgeheader = sqlvoter.sqlpledgeheaderCalc;
            var sqlvoterattributeassignment = sqlvoter.sqlvoterattributeassignmentCalc;
            if (sqlvoter.ContributionTotal == null) throw new ExtCore_Exception("sqlvoter.contributiontotal = null", SourceFilePath, "ActionRefresh", 67);

            DateTime date_thisyearfiscalstart;
            DateTime date_thisyearfiscalend;
            // The same palette setting picks calendar or fiscal bounds for both years, keeping the
            // two totals comparable.
            ExtCore_DateTime.GetDatesForThisYear(context, Panelpallette.GetCalendarOrFiscalSetting(), out date_thisyearfiscalstart, out date_thisyearfiscalend);
            DateTime date_lastyearfiscalstart;
            DateTime date_lastyearfiscalend;
            ExtCore_DateTime.GetDatesForLastYear(context, Panelpallette.GetCalendarOrFiscalSetting(), out date_lastyearfiscalstart, out date_lastyearfiscalend);
            
            // Year-to-date ends at today rather than at the year's end, while last year's total
            // below covers its full range.
            ctlContributionsYtd.Data = sqlcontribution.CalcTotal(null, date_thisyearfiscalstart, date_todayasdatetime);
            ctlContributionsLastYear.Data = sqlcontribution.CalcTotal(null, date_lastyearfiscalstart, date_lastyearfiscalend);
            
            ctlContributionFirstDate.SetTextFromDate(sqlcontribution.CalcFirstDate(null));
            ctlContributionFirstAmount.Data = sqlcontribution.CalcFirstAmount(null);
            
            var date = sqlcontribution.CalcLastDate(null);
            // Either of these two boundary dates is treated as having no last contribution, so
            // both the date and the days-since boxes are blanked instead of showing a meaningless
            // span.
            if ((date == new DateTime(1900, 1, 1)) || (date == new DateTime(2099, 12, 31)))
            {
                ctlContributionLastDate.Text = "";
                ctlDaysSinceLastContribution.Text = "";
            }
            else
            {
                ctlContributionLastDate.SetTextFromDate(date);

                // The TimeSpan's Days gives whole days; for example, a last contribution ten days
                // before today shows 10.
                var difference = date_todayasdatetime.Subtract(date);
                ctlDaysSinceLastContribution.SetTextFromInteger(difference.Days);
            }
            ctlContributionLastAmount.Data = sqlcontribution.CalcLastAmount(null);
            
            ctlOpenPledgeBalance.Data = sqlpledgeheader.CalcOpenPledgeTotal();
            
            ctlInteractionsQty.SetTextFromInteger(sqlvoter.RecordCount_Log.Data);
            ctlInteractionLastDate.SetTextFromDate(sqlvoter.LogLastDate.Data);
            
            ctlRelationshipsQty.SetTextFromInteger(sqlvoter.RecordCount_RelationAsObject.Data);
            
            // This contact's attribute count sits directly above the all-contact average for
            // comparison.
            ctlAttributesQty.SetTextFromInteger(sqlvoterattributeassignment.CalcCount());

            // The average is all attribute assignments divided by all contacts, rounded to 2
            // places; for example, 150 over 60 gives 2.50. With the "#.00" format, a value below
            // one shows without a leading zero, so 0.5 appears as .50.
            var average = ExtCore_Decimal.Divide(context, context.global.sqlmaster.RecordCount_ContAttrAssignment.Data, context.global.sqlmaster.RecordCount_Contact.Data, 2);
            ctlAttributesAverageQty.Text = average.ToString("#.00");
        }
    }
}
