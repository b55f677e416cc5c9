using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Options panel for the Virginia disclosure report: the reporting period, the report type
    /// (report, large contribution report or final report), the amendment number, and the cash
    /// figures carried over from earlier reports. TrlDesk_Card_Disclosure_VA reads these controls
    /// through its formVA field while it builds the report.
    /// </summary>
    public class TrlDesk_Compact_Disclosure_State_VA : TrlDesk_Panel_Info
    {
        public ExtDesk_DateTimePicker ctlBeginTime;
        public ExtDesk_DateTimePicker ctlEndTime;
        public ExtDesk_RadioButton ctlReportType_Report;
        public ExtDesk_RadioButton ctlReportType_LargeContribution;
        public ExtDesk_RadioButton ctlReportType_Final;
        public ExtDesk_DecimalBox ctlLargeContributionMinimum;
        public ExtDesk_CheckBox ctlAmendment;
        public ExtDesk_IntegerBox ctlAmendmentCount;
        public ExtDesk_DecimalBox ctlBeginningCash;
        public ExtDesk_DecimalBox ctlJanuary1Cash;
        public ExtDesk_DecimalBox ctlLine24PriorReport;
        public ExtDesk_DecimalBox ctlLine28PriorReport;

        public TrlDesk_Compact_Disclosure_State_VA(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 57907;
            this.WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Menu entry: asks for the report options, then opens the Virginia report card and builds
        /// the report from them.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_Disclosure_State_VA formVA = new TrlDesk_Compact_Disclosure_State_VA(context, null);
            if (formVA.LaunchAsModalDialog() != DialogResult.OK)
            {
                formVA.FreeResources();
                return;
            }

            TrlDesk_Card_Disclosure_VA report = new TrlDesk_Card_Disclosure_VA(context, null);
            report.formVA = formVA;
            report.LaunchAsMDIForm(null);
            report.Create_Reports();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Virginia Disclosure Report";

            // The period defaults to the whole previous month, as on the other state panels.
            DateTime d = DateTime.Now.AddMonths(-1);
            DateTime dtBegin = new DateTime(d.Year, d.Month, 1);

            layout.OpenColumn();
            ctlBeginTime = layout.CreateDateTimePicker("From:", 100, 120, true);
            ctlBeginTime.ShowCheckBox = false;
            ctlBeginTime.Value = dtBegin;
            ctlEndTime = layout.CreateDateTimePicker("Through:", 100, 120, true);
            ctlEndTime.ShowCheckBox = false;
            ctlEndTime.Value = dtBegin.AddMonths(1).AddDays(-1);

            layout.y += 5;
            ctlReportType_Report = layout.CreateRadioButton("Report", 250, true, true);
            ctlReportType_LargeContribution = layout.CreateRadioButton("Large Contribution Report", 250, false, true);
            ctlReportType_Final = layout.CreateRadioButton("Final Report", 250, false, true);
            ctlLargeContributionMinimum = layout.CreateDecimalBox("Large contribution minimum", 100, 2, true);

            layout.y += 5;
            ctlAmendment = layout.CreateCheckBox("Amended report", 250, true);
            ctlAmendmentCount = layout.CreateIntegerBox("Amendment number", 60, true);

            layout.y += 5;
            ctlBeginningCash = layout.CreateDecimalBox("Beginning cash balance", 100, 2, true);
            ctlJanuary1Cash = layout.CreateDecimalBox("Cash on hand January 1", 100, 2, true);
            ctlLine24PriorReport = layout.CreateDecimalBox("Line 24 of prior report", 100, 2, true);
            ctlLine28PriorReport = layout.CreateDecimalBox("Line 28 of prior report", 100, 2, true);
            layout.CloseColumn();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
