/*
 * Builds the tab pages of a disclosure card and runs the two passes that turn a committee's
 * records into a filing. The calculate methods read each source row of accounts, contributions,
 * contribution refunds, expenditures and expenditure refunds and stage one disclosure row for it.
 * While doing so they add amounts into shared cycle and period total fields, and they mark
 * in-period, non-zero rows as Submitted. The generate methods then walk the staged tables and pass
 * each Submitted row, with a phase number, to an overridable per-row detail method. All loops
 * share frmProgressxx for progress and cancel, dtBeginPeriod as the period start, and the
 * flgItemized field. A calculate pass must run before its generate pass, because generation reads
 * only the staged rows and their Submitted flags.
 */
using Microsoft.VisualBasic;

using System;
using System.Data;
using System.Net.Http;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using TrlCore;
using TrlDeskNet;

// Disclosure filings
namespace TrlDeskNet
{
    public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Builds a read-only summary of Receipts and Expenditures as a grid. Each row has a
        /// caption, then Period columns (Monetary, Non-monetary, Total), a 20-pixel gap, and Cycle
        /// columns in the same order. Every control but the last of a row passes false as its final
        /// argument. The Itemized and Non-Itemized rows fill only the three period boxes, while the
        /// total and refund rows also fill the three cycle boxes. A subclass can add a third group
        /// through CreateTabPage_Summary_StateSpecific, and that group is then sized and styled
        /// with the other two.
        /// </summary>
        protected virtual void CreateTabPage_Summary(ExtDesk_TabPage tabpage)
        {
            // This layout is opened here and closed by tabpage.CloseLayout near the end; every
            // control below is placed through it.
            var layout = tabpage.OpenLayout();

            layout.OpenColumn();
            // Adds a small top margin before the first group.
            layout.y += 5;

            // The group is held in a local so that its width can be synced and it can be set
            // read-only and right-aligned once the layout is closed.
            var receiptsGroup = layout.OpenGroup("Receipts");
            {
                // The 160 passed here matches the 164 offsets below: the header rows skip that
                // width plus 4 so their labels sit over the boxes and not over the row captions.
                layout.OpenColumn(160);
                // Header rows have no caption, so the cursor is pushed past the caption column
                // before the first "Period" label.
                layout.x += 164;
                {
                    layout.CreateLabel("Period", 80, false);
                    layout.CreateLabel("Period", 80, false);
                    layout.CreateLabel("Period", 80, false);
                    // This 20-pixel gap separates the period columns from the cycle columns; each
                    // data row repeats the same gap before its cycle boxes so the columns line up
                    // under these headers.
                    layout.x += 20;
                    layout.CreateLabel("Cycle", 80, false);
                    layout.CreateLabel("Cycle", 80, false);
                    layout.CreateLabel("Cycle", 80, true);

                    // Pulls the second header row up 4 pixels so the two header lines read as one
                    // heading.
                    layout.y -= 4;
                    layout.x += 164;

                    // The second header row names the three columns under each "Period" and
                    // "Cycle" label; the order Monetary, Non-monetary, Total matches the order of
                    // the boxes in each data row.
                    layout.CreateLabel("Monetary", 80, false);
                    layout.CreateLabel("Non-monetary", 80, false);
                    layout.CreateLabel("Total", 80, false);
                    layout.x += 20;
                    layout.CreateLabel("Monetary", 80, false);
                    layout.CreateLabel("Non-monetary", 80, false);
                    layout.CreateLabel("Total", true);

                    // Itemized and non-itemized receipts are shown for the period only; the row
                    // ends after the period total box, which is created without the trailing
                    // false.
                    decboxPeriodMonetaryItemizedContributions = layout.CreateDecimalBox("Itemized Contributions", 80, 2, false);
                    decboxPeriodNonMonetaryItemizedContributions = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodItemizedContributions = layout.CreateDecimalBox(null, 80, 2);

                    decboxPeriodMonetaryNonItemizedContributions = layout.CreateDecimalBox("Non-Itemized Contributions", 80, 2, false);
                    decboxPeriodNonMonetaryNonItemizedContributions = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodNonItemizedContributions = layout.CreateDecimalBox(null, 80, 2);

                    // The Total Contributions row has period and cycle boxes; its period total box
                    // keeps false so the cycle boxes follow on the same row after the gap.
                    decboxPeriodMonetaryTotalContributions = layout.CreateDecimalBox("Total Contributions", 80, 2, false);
                    decboxPeriodNonMonetaryTotalContributions = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodTotalContributions = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryTotalContributions = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryTotalContributions = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleTotalContributions = layout.CreateDecimalBox(null, 80, 2);

                    // Expenditure refunds are shown under Receipts, as money coming back in, with
                    // both period and cycle values.
                    decboxPeriodMonetaryExpenditureRefunds = layout.CreateDecimalBox("Expenditure Refunds", 80, 2, false);
                    decboxPeriodNonMonetaryExpenditureRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodExpenditureRefunds = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryExpenditureRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryExpenditureRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleExpenditureRefunds = layout.CreateDecimalBox(null, 80, 2);

                    // The Total Receipts row closes the group with period and cycle boxes, the
                    // last cycle box ending the row.
                    decboxPeriodMonetaryTotalReceipts = layout.CreateDecimalBox("Total Receipts", 80, 2, false);
                    decboxPeriodNonMonetaryTotalReceipts = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodTotalReceipts = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryTotalReceipts = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryTotalReceipts = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleTotalReceipts = layout.CreateDecimalBox(null, 80, 2);
                }
                layout.CloseColumn();
            }
            layout.CloseGroup();

            // Expenditures mirror the Receipts layout: the same header rows, the same 160/164
            // caption offset and the same 20-pixel period/cycle gap.
            var expendituresGroup = layout.OpenGroup("Expenditures");
            {
                layout.OpenColumn(160);
                layout.x += 164;
                {
                    layout.CreateLabel("Period", 80, false);
                    layout.CreateLabel("Period", 80, false);
                    layout.CreateLabel("Period", 80, false);
                    layout.x += 20;
                    layout.CreateLabel("Cycle", 80, false);
                    layout.CreateLabel("Cycle", 80, false);
                    layout.CreateLabel("Cycle", 80, true);

                    layout.y -= 4;
                    layout.x += 164;

                    layout.CreateLabel("Monetary", 80, false);
                    layout.CreateLabel("Non-monetary", 80, false);
                    layout.CreateLabel("Total", 80, false);
                    layout.x += 20;
                    layout.CreateLabel("Monetary", 80, false);
                    layout.CreateLabel("Non-monetary", 80, false);
                    layout.CreateLabel("Total", 80, true);

                    // As on the receipts side, itemized and non-itemized expenditures get period
                    // boxes only.
                    decboxPeriodMonetaryItemizedExpenditures = layout.CreateDecimalBox("Itemized Expenditures", 80, 2, false);
                    decboxPeriodNonMonetaryItemizedExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodItemizedExpenditures = layout.CreateDecimalBox(null, 80, 2);

                    decboxPeriodMonetaryNonItemizedExpenditures = layout.CreateDecimalBox("Non-Itemized Expenditures", 80, 2, false);
                    decboxPeriodNonMonetaryNonItemizedExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodNonItemizedExpenditures = layout.CreateDecimalBox(null, 80, 2);

                    // This row shows expenditures alone; the totals row further down is a separate
                    // set of boxes.
                    decboxPeriodMonetaryExpenditures = layout.CreateDecimalBox("Expenditures", 80, 2, false);
                    decboxPeriodNonMonetaryExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodExpenditures = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleExpenditures = layout.CreateDecimalBox(null, 80, 2);

                    // Contribution refunds are listed under Expenditures, matching
                    // Generate_ContributionRefunds_Calculate, which adds refund amounts to
                    // decPeriodTotalExpenditures.
                    decboxPeriodMonetaryContributionRefunds = layout.CreateDecimalBox("Contribution Refunds", 80, 2, false);
                    decboxPeriodNonMonetaryContributionRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodContributionRefunds = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryContributionRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryContributionRefunds = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleContributionRefunds = layout.CreateDecimalBox(null, 80, 2);

                    // Final row of the expenditures grid, with period and cycle totals.
                    decboxPeriodMonetaryTotalExpenditures = layout.CreateDecimalBox("Total Expenditures", 80, 2, false);
                    decboxPeriodNonMonetaryTotalExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxPeriodTotalExpenditures = layout.CreateDecimalBox(null, 80, 2, false);

                    layout.x += 20;
                    decboxCycleMonetaryTotalExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleNonMonetaryTotalExpenditures = layout.CreateDecimalBox(null, 80, 2, false);
                    decboxCycleTotalExpenditures = layout.CreateDecimalBox(null, 80, 2);
                }
                layout.CloseColumn();
            }
            layout.CloseGroup();


            // Starts as null and is passed by ref, so the summary code can tell afterwards whether
            // the state-specific method created a group.
            ExtDesk_GroupBox stateSpecificGroup = null;
            // Called while the outer column is still open, so any group the override creates
            // stacks under Expenditures in the same column.
            CreateTabPage_Summary_StateSpecific(ref stateSpecificGroup, layout);

            // Closes the column opened at the top only after the state-specific group has had its
            // chance to be placed in it.
            layout.CloseColumn();

            // Widths are synced across all groups present, so the optional third group is included
            // only when the override produced one.
            if (stateSpecificGroup != null)
                layout.SyncWidths(receiptsGroup, expendituresGroup, stateSpecificGroup);
            else
                layout.SyncWidths(receiptsGroup, expendituresGroup);

            // The layout is closed before styling; read-only and right alignment are then set per
            // group, not per box.
            tabpage.CloseLayout();

            receiptsGroup.SetReadOnly(true);
            receiptsGroup.SetAlignmentRight();

            expendituresGroup.SetReadOnly(true);
            expendituresGroup.SetAlignmentRight();

            // Skipped when no override supplied a group, so the null left by the default method
            // never reaches SetReadOnly.
            if (stateSpecificGroup != null)
            {
                stateSpecificGroup.SetReadOnly(true);
                stateSpecificGroup.SetAlignmentRight();
            }
        }

        /// <summary>
        /// Empty by default, leaving ctlGroupBox null so the summary shows only the two standard
        /// groups. An override that wants a third group must create it on the given layout and
        /// assign it to ctlGroupBox, or it will not be synced, set read-only or right-aligned.
        /// </summary>
        protected virtual void CreateTabPage_Summary_StateSpecific(ref ExtDesk_GroupBox ctlGroupBox, ExtDesk_Layout layout)
        {
        }

        /// <summary>
        /// Builds the upload page: a link whose click runs OnClick_OpenSOSLogin, the committee's
        /// electronic filing user ID and password shown in read-only boxes, and a read-only,
        /// word-wrapped box (ctlFileLocation) for the location of the file to upload. This method
        /// leaves that box empty.
        /// </summary>
        public virtual void CreateTabPage_Upload(ExtDesk_TabPage tabpage)
        {
            var layout = tabpage.OpenLayout();

            // Small top margin before the section opens.
            layout.y += 8;

            layout.OpenSection();

            layout.OpenColumn();

            // Section, column and group are opened in this order and closed in reverse order at
            // the end of the method.
            layout.OpenGroup("Additional Information Needed to Complete the Filing - xxx:");

            // Two blank lines put space between the group heading and the link.
            layout.NewLine();
            layout.NewLine();

            // Kept in the ctlLinkLabel field, not a local, so the label stays reachable after the
            // tab is built.
            ctlLinkLabel = layout.CreateLinkLabel("Click here to log into the the Colorado TRACER system",350);

            // Clicking the link calls OnClick_OpenSOSLogin on this card.
            ctlLinkLabel.RegisterLinkClicked(this.OnClick_OpenSOSLogin);

            layout.NewLine();
            layout.NewLine();

            // Both values are read from the committee master when the tab is built; the boxes do
            // not follow later changes to those fields.
            var ctlTextBox = layout.CreateTextBox("User ID",100,100,true);
            ctlTextBox.Text = context.@global.sqlcommitteeMaster.ElectronicFilingUserId.Text;
            ctlTextBox.ReadOnly = true;

            layout.NewLine();

            // The same local is reused for the second box; the first box stays on the page through
            // the layout.
            ctlTextBox = layout.CreateTextBox("Password", 100,100,true);
            ctlTextBox.Text = context.@global.sqlcommitteeMaster.ElectronicFilingPassword.Text;
            ctlTextBox.ReadOnly = true;

            layout.NewLine();

            // Caption for the file-location box placed below it.
            layout.CreateLabel("File to upload is located at: ",200);
            layout.y += 5;

            layout.NewLine();

            // 400 wide and 50 high with word wrap, so a long path wraps onto more lines instead of
            // scrolling sideways.
            ctlFileLocation = layout.CreateRichTextBox(400,50,true);
            ctlFileLocation.ReadOnly = true;
            ctlFileLocation.WordWrap = true;

            // Bottom padding before the group closes.
            layout.y += 3;
            layout.CloseGroup();

            layout.CloseColumn();
            layout.CloseSection();

            tabpage.CloseLayout();
        }

        /// <summary>
        /// Builds a page holding one rich text box, ctlValidateNotes, that fills the tab. Word wrap
        /// is off so each line stays on one row. Unlike the warning page, ReadOnly is not set here.
        /// </summary>
        public void CreateTabPage_Validator(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout;

            layout = tabpage.OpenLayout();
            layout.OpenColumn();

            // The width and height passed here are initial values; setting Dock to Fill on the
            // next line makes the box follow the tab's size.
            ctlValidateNotes = layout.CreateRichTextBox(Width - 25, 210, false);
            ctlValidateNotes.Dock = DockStyle.Fill;
            ctlValidateNotes.WordWrap = false;

            layout.CloseColumn();
            tabpage.CloseLayout();
        }

        /// <summary>
        /// Builds a page holding one read-only rich text box, ctlMsgNotes, that fills the tab and
        /// does not wrap lines.
        /// </summary>
        public void CreateTabPage_Warning(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout;

            layout = tabpage.OpenLayout();
            layout.OpenColumn();

            // Width - 25 uses the card's width at build time; Dock Fill below then sizes the box
            // to the tab.
            ctlMsgNotes = layout.CreateRichTextBox(Width - 25, 210, false);
            ctlMsgNotes.WordWrap = false;
            ctlMsgNotes.ReadOnly = true;
            ctlMsgNotes.Dock = DockStyle.Fill;

            layout.CloseColumn();
            tabpage.CloseLayout();

        }

        /// <summary>
        /// Builds a page holding one rich text box, ctlXSDNotes, that fills the tab and does not
        /// wrap lines; ReadOnly is not set.
        /// </summary>
        public void CreateTabPage_XSD(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout;

            layout = tabpage.OpenLayout();
            layout.OpenColumn();

            ctlXSDNotes = layout.CreateRichTextBox(Width - 25, 210, false);
            ctlXSDNotes.Dock = DockStyle.Fill;
            ctlXSDNotes.WordWrap = false;

            layout.CloseColumn();
            tabpage.CloseLayout();
        }

        /// <summary>
        /// Deletes the staged contribution, contribution refund, expenditure and expenditure refund
        /// rows that belong to the current report, using the caller's connection. Each pair of
        /// calls first sets a filter on the report id, then runs the delete, so the filter must be
        /// in place before SqlDelete.
        /// </summary>
        public override void Delete_Before(ExtCore_SqlConn sqlconn)
        {
            // The filter value is the DisclosureReportId currently held in sqldisclosurereport, so
            // that row must be loaded before this runs.
            sqldisclosurecontributionxx.AltWhere(sqldisclosurecontributionxx.DisclosureReportId, "=", sqldisclosurereport.DisclosureReportId.Data);
            sqldisclosurecontributionxx.SqlDelete(sqlconn);

            sqldisclosure_ctr_refund.AltWhere(sqldisclosure_ctr_refund.DisclosureReportId, "=", sqldisclosurereport.DisclosureReportId.Data);
            sqldisclosure_ctr_refund.SqlDelete(sqlconn);

            sqldisclosureexpenditurexx.AltWhere(sqldisclosureexpenditurexx.DisclosureReportId, "=", sqldisclosurereport.DisclosureReportId.Data);
            sqldisclosureexpenditurexx.SqlDelete(sqlconn);

            sqldisclosureexpenditurerefund.AltWhere(sqldisclosureexpenditurerefund.DisclosureReportId, "=", sqldisclosurereport.DisclosureReportId.Data);
            sqldisclosureexpenditurerefund.SqlDelete(sqlconn);

        }

        /// <summary>
        /// Maps the committee's OfficeSought code to a jurisdiction level: "Federal", "State",
        /// "County", "City" or "Local". Any code not listed falls through the switch and returns
        /// "Unknown". Bare numeric cases are matched exactly as written; they are also all listed
        /// in FindOfficeSought, where every one of them maps to "PAC/Party Unit".
        /// </summary>
        public string FindOfficeJurisdictionLevel(TrlCore_SqlTable_Committee sqlcommittee)
        {
            string strResult = "Unknown";

            // Compares the stored integer with each enum member cast to int, so a code matches
            // only if its stored value equals that member's value.
            switch (sqlcommittee.OfficeSought.Data)
            {
                // Federal
                case (int)TrlCore_Enum_Office.US_President:
                case (int)TrlCore_Enum_Office.US_Senator:
                case (int)TrlCore_Enum_Office.US_Representative:
                // Numeric codes grouped with the federal offices; for example, 11467 gives
                // "Federal" here and "PAC/Party Unit" from FindOfficeSought.
                case 11467:
                case 11468:
                case 11469:
                case 11470:
                case 11471:
                case 11473:
                    strResult = "Federal";
                    break;

                // State
                case (int)TrlCore_Enum_Office.State_CommissionerOfAgiculture:
                case (int)TrlCore_Enum_Office.State_Governor:
                case (int)TrlCore_Enum_Office.State_AttorneyGeneral:
                case (int)TrlCore_Enum_Office.State_Secretary:
                case (int)TrlCore_Enum_Office.State_Auditor:
                case (int)TrlCore_Enum_Office.StateTreasurer:
                case (int)TrlCore_Enum_Office.State_Senator:
                case (int)TrlCore_Enum_Office.State_Representative:
                case (int)TrlCore_Enum_Office.State_SupremeCourtJustice:
                case (int)TrlCore_Enum_Office.State_Ballot:
                case (int)TrlCore_Enum_Office.State_SlateMailer:
                // These numeric codes are placed at the state level.
                case 11472:
                case 44398:
                case 44401:
                case 44403:
                case (int)TrlCore_Enum_Office.State_LieutenantGovernor:
                // Other_Judge_CourtOfCommonPleas is counted as a state office here, while the
                // other Other_Judge members fall under "Local" below.
                case (int)TrlCore_Enum_Office.Other_Judge_CourtOfCommonPleas:
                    strResult = "State";
                    break;

                // County
                case (int)TrlCore_Enum_Office.County_Commissioner:
                case (int)TrlCore_Enum_Office.County_Council:
                case (int)TrlCore_Enum_Office.County_President:
                    strResult = "County";
                    break;

                // City
                case (int)TrlCore_Enum_Office.City_Mayor:
                case (int)TrlCore_Enum_Office.City_Council:
                case (int)TrlCore_Enum_Office.City_Commissioner:
                case (int)TrlCore_Enum_Office.City_PoliceChief:
                case (int)TrlCore_Enum_Office.City_Controller:
                    strResult = "City";
                    break;

                // Local
                case (int)TrlCore_Enum_Office.Other_LibraryBoard:
                case (int)TrlCore_Enum_Office.Other_ParkBoard:
                case (int)TrlCore_Enum_Office.Other_BoardOfEducation:
                // These numeric codes are placed at the local level.
                case 44399:
                case 44400:
                case 44402:
                case (int)TrlCore_Enum_Office.Other_Sheriff:
                case (int)TrlCore_Enum_Office.Other_Judge:
                case (int)TrlCore_Enum_Office.Other_Judge_MunicipalCourt:
                case (int)TrlCore_Enum_Office.Other_Judge_TrafficCourt:
                case (int)TrlCore_Enum_Office.Other_Judge_SuperiorCourt:
                case (int)TrlCore_Enum_Office.Other_Judge_CommonwealthCourt:
                case (int)TrlCore_Enum_Office.Other_DistrictAttorney:
                case (int)TrlCore_Enum_Office.Other_RegisterOfWills:
                case (int)TrlCore_Enum_Office.Other_ClerkOfQuarterSessions:
                    strResult = "Local";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Maps the committee's OfficeSought code to a display name, returning "Unknown" for codes
        /// not listed. Every bare numeric code shares the single label "PAC/Party Unit". The
        /// strings are returned exactly as written, so any code comparing them must match them
        /// character for character.
        /// </summary>
        public string FindOfficeSought(TrlCore_SqlTable_Committee sqlcommittee)
        {
            string strResult = "Unknown";

            switch (sqlcommittee.OfficeSought.Data)
            {
                case (int)TrlCore_Enum_Office.US_Representative:
                    strResult = "US Representative";
                    break;
                case (int)TrlCore_Enum_Office.US_Senator:
                    strResult = "US Senator";
                    break;
                case (int)TrlCore_Enum_Office.State_Representative:
                    strResult = "State Represenative";
                    break;
                case (int)TrlCore_Enum_Office.State_Senator:
                    strResult = "State Senator";
                    break;
                case (int)TrlCore_Enum_Office.County_Commissioner:
                    strResult = "County Commissioner";
                    break;
                case (int)TrlCore_Enum_Office.County_Council:
                    strResult = "County Council";
                    break;
                // All thirteen numeric codes fall through to one shared label, even though
                // FindOfficeJurisdictionLevel splits them among federal, state and local.
                case 11467:
                case 11468:
                case 11469:
                case 11470:
                case 11471:
                case 11472:
                case 11473:
                case 44398:
                case 44399:
                case 44400:
                case 44401:
                case 44402:
                case 44403:
                    strResult = "PAC/Party Unit";
                    break;
                case (int)TrlCore_Enum_Office.State_Governor:
                    strResult = "Governor";
                    break;
                case (int)TrlCore_Enum_Office.State_AttorneyGeneral:
                    strResult = "State Attorney General";
                    break;
                case (int)TrlCore_Enum_Office.State_Secretary:
                    strResult = "Secretary of State";
                    break;
                case (int)TrlCore_Enum_Office.City_Mayor:
                    strResult = "Mayor";
                    break;
                case (int)TrlCore_Enum_Office.City_Council:
                    strResult = "City Council";
                    break;
                case (int)TrlCore_Enum_Office.City_Commissioner:
                    strResult = "City Commissioner";
                    break;
                case (int)TrlCore_Enum_Office.City_PoliceChief:
                    strResult = "Police Chief";
                    break;
                case (int)TrlCore_Enum_Office.City_Controller:
                    strResult = "City Controller";
                    break;
                case (int)TrlCore_Enum_Office.StateTreasurer:
                    strResult = "State Treasurer";
                    break;
                case (int)TrlCore_Enum_Office.State_Auditor:
                    strResult = "State Auditor";
                    break;
                case (int)TrlCore_Enum_Office.State_CommissionerOfAgiculture:
                    strResult = "Commissioner of Agiculture";
                    break;
                case (int)TrlCore_Enum_Office.Other_Sheriff:
                    strResult = "Sheriff";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge:
                    strResult = "Judge";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge_CourtOfCommonPleas:
                    strResult = "Superior Court Judge";
                    break;
                case (int)TrlCore_Enum_Office.State_SupremeCourtJustice:
                    strResult = "Supreme Court Justice";
                    break;
                case (int)TrlCore_Enum_Office.Other_BoardOfEducation:
                    strResult = "Board of Education";
                    break;
                case (int)TrlCore_Enum_Office.Other_LibraryBoard:
                    strResult = "Library Board";
                    break;
                case (int)TrlCore_Enum_Office.Other_ParkBoard:
                    strResult = "Park Board";
                    break;
                case (int)TrlCore_Enum_Office.State_LieutenantGovernor:
                    strResult = "Lieutenant Governor";
                    break;
                case (int)TrlCore_Enum_Office.County_President:
                    strResult = "County President";
                    break;
                case (int)TrlCore_Enum_Office.US_President:
                    strResult = "President";
                    break;
                case (int)TrlCore_Enum_Office.Other_DistrictAttorney:
                    strResult = "District Attorney";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge_TrafficCourt:
                    strResult = "Traffic Court Judge";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge_MunicipalCourt:
                    strResult = "Municipal Court Judge";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge_CommonwealthCourt:
                    strResult = "Judge: Court Of Common Pleas";
                    break;
                case (int)TrlCore_Enum_Office.Other_RegisterOfWills:
                    strResult = "Register of Wills";
                    break;
                case (int)TrlCore_Enum_Office.Other_Judge_SuperiorCourt:
                    strResult = "Commonwealth Court Judge";
                    break;
                case (int)TrlCore_Enum_Office.Other_ClerkOfQuarterSessions:
                    strResult = "Clerk Of Quarter Sessions";
                    break;
                case (int)TrlCore_Enum_Office.State_Ballot:
                    strResult = "State Ballot Question";
                    break;
                case (int)TrlCore_Enum_Office.State_SlateMailer:
                    strResult = "State Slate Mailer";
                    break;
            }

            return strResult;
        }
        /// <summary>
        /// Moves the pending line in sbLine into sbContent with a line terminator, but only when
        /// the line has text. An empty sbLine adds no blank line. The buffer is cleared either way,
        /// so calling this twice in a row appends nothing the second time.
        /// </summary>
        public virtual void FlushLine()
        {
            if (sbLine.Length > 0)
                sbContent.AppendLine(sbLine.ToString());

            sbLine.Clear();
        }
        /// <summary>
        /// Copies each account in sqlaccountxx into the staged account table, in table order. Every
        /// staged account is marked Submitted; there is no date or amount filter as there is for
        /// contributions and expenditures. Returns false if the user cancels, and true otherwise.
        /// </summary>
        public virtual bool Generate_Accounts_Calculate()
        {
            // The progress bar is sized to the source row count so that one Step per row fills it
            // exactly.
            frmProgressxx.Reset(sqlaccountxx.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Accounts, Calculating...");

            for (int i = 0; i < sqlaccountxx.dtable.Rows.Count; ++i)
            {
                // Loads row i into the table's field objects; the copy below reads those fields,
                // not the DataTable row directly.
                sqlaccountxx.GetData(i);

                frmProgressxx.Step();

                // Cancel is checked after stepping but before the row is built, so rows staged
                // before the cancel remain in the staged table.
                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                try
                {
                    // Resets the staged fields before each copy, so no value from the previous
                    // account carries over into a field this loop does not set.
                    sqldisclosureaccountxx.SqlInitialize();

                    sqldisclosureaccountxx.ABANumber.Text = sqlaccountxx.ABANumber.Text;
                    sqldisclosureaccountxx.AccountBalance.Data = sqlaccountxx.AccountBalance.Data;
                    sqldisclosureaccountxx.AccountCity.Text = sqlaccountxx.AccountCity.Text;
                    sqldisclosureaccountxx.AccountFecTypeId.Data = sqlaccountxx.AccountFecTypeId.Data;
                    sqldisclosureaccountxx.AccountId.Data = sqlaccountxx.AccountId.Data;
                    sqldisclosureaccountxx.AccountName.Text = sqlaccountxx.AccountName.Text;
                    sqldisclosureaccountxx.AccountNumber.Text = sqlaccountxx.AccountNumber.Text;
                    sqldisclosureaccountxx.AccountState.Text = sqlaccountxx.AccountState.Text;
                    sqldisclosureaccountxx.AccountStreet.Text = sqlaccountxx.AccountStreet.Text;
                    sqldisclosureaccountxx.AccountStreet2.Text = sqlaccountxx.AccountStreet2.Text;
                    sqldisclosureaccountxx.AccountTypeId.Data = sqlaccountxx.AccountTypeId.Data;
                    sqldisclosureaccountxx.AccountZipCode.Text = sqlaccountxx.AccountZipCode.Text;
                    sqldisclosureaccountxx.BankCity.Text = sqlaccountxx.BankCity.Text;
                    sqldisclosureaccountxx.BankName.Text = sqlaccountxx.BankName.Text;
                    sqldisclosureaccountxx.BankState.Text = sqlaccountxx.BankState.Text;
                    sqldisclosureaccountxx.BankStreet.Text = sqlaccountxx.BankStreet.Text;
                    sqldisclosureaccountxx.BankStreet2.Text = sqlaccountxx.BankStreet2.Text;
                    sqldisclosureaccountxx.BankZipCode.Text = sqlaccountxx.BankZipCode.Text;
                    sqldisclosureaccountxx.BankNationCode.Text = sqlaccountxx.BankNationCode.Text;
                    sqldisclosureaccountxx.CommitteeId.Data = sqlaccountxx.CommitteeId.Data;
                    sqldisclosureaccountxx.ContactName.Text = sqlaccountxx.ContactName.Text;
                    sqldisclosureaccountxx.FaxNumber.Text = sqlaccountxx.FaxNumber.Text;
                    sqldisclosureaccountxx.Inactive.Data = sqlaccountxx.Inactive.Data;
                    sqldisclosureaccountxx.LastBankStatementBalance.Data = sqlaccountxx.LastBankStatementBalance.Data;
                    sqldisclosureaccountxx.LastBankStatementDate.Data = sqlaccountxx.LastBankStatementDate.Data;
                    sqldisclosureaccountxx.NonFederalAccountFlag.Data = sqlaccountxx.NonFederalAccountFlag.Data;
                    sqldisclosureaccountxx.Notes.Text = sqlaccountxx.Notes.Text;
                    sqldisclosureaccountxx.PayeeId.Data = sqlaccountxx.PayeeId.Data;
                    sqldisclosureaccountxx.PayerId.Data = sqlaccountxx.PayerId.Data;
                    sqldisclosureaccountxx.PhoneNumber.Text = sqlaccountxx.PhoneNumber.Text;
                    sqldisclosureaccountxx.PresidentialAuthDate.Data = sqlaccountxx.PresidentialAuthDate.Data;
                    sqldisclosureaccountxx.StartingBalance.Data = sqlaccountxx.StartingBalance.Data;
                    sqldisclosureaccountxx.StartingBalanceDate.Data = sqlaccountxx.StartingBalanceDate.Data;
                    sqldisclosureaccountxx.StartingCheckNumber.Text = sqlaccountxx.StartingCheckNumber.Text;
                    // Set unconditionally, so every copied account goes into the filing.
                    sqldisclosureaccountxx.Submitted.Data = true;
                    sqldisclosureaccountxx.TransactionId.Data = sqlaccountxx.TransactionId.Data;
                    sqldisclosureaccountxx.WebSite.Text = sqlaccountxx.WebSite.Text;
                    sqldisclosureaccountxx.sqlAccountType.AccountType.Text = sqlaccountxx.sqlAccountType.AccountType.Text;
                }
                finally
                {
                    // Runs even if a copy above throws, so the staged row is appended with
                    // whatever was set; the exception still propagates after the finally block.
                    sqldisclosureaccountxx.CreateDataRow();
                }
            }

            return true;
        }
        /// <summary>
        /// Walks the staged contribution refund rows and passes each one marked Submitted to
        /// Generate_ContributionRefunds_Detail with the given phase. Rows that the calculate pass
        /// left unsubmitted, such as those dated before the period or with zero amount, are
        /// skipped. Returns false only on cancel.
        /// </summary>
        public bool Generate_ContributionRefunds(int intPhase)
        {

            frmProgressxx.Reset(sqlcontributionrefund.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Contribution Refunds, Creating Output...");

            for (int i = 0; i < sqldisclosure_ctr_refund.dtable.Rows.Count; ++i)
            {
                sqldisclosure_ctr_refund.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                // Only rows flagged by Generate_ContributionRefunds_Calculate reach the detail
                // method.
                if (sqldisclosure_ctr_refund.Submitted.Data)
                    Generate_ContributionRefunds_Detail(intPhase, sqldisclosure_ctr_refund);
            }

            return true;
        }
        /// <summary>
        /// Stages one refund row per source contribution refund, with the refund, the original
        /// contribution and the contributor's name, address and contact data. Every staged row gets
        /// Include set to true. Only refunds dated on or after dtBeginPeriod with a non-zero amount
        /// are marked Submitted and added to the totals. There is no cycle total for contribution
        /// refunds in this pass. Returns false only on cancel.
        /// </summary>
        public virtual bool Generate_ContributionRefunds_Calculate()
        {

            frmProgressxx.Reset(sqlcontributionrefund.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Contribution Refunds, Calculating...");

            for (int i = 0; i < sqlcontributionrefund.dtable.Rows.Count; ++i)
            {
                sqlcontributionrefund.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                try
                {
                    // Clears the staged fields so each refund starts from a blank row.
                    sqldisclosure_ctr_refund.SqlInitialize();

                    // Set for every staged row, including ones later left unsubmitted by the date
                    // and amount checks.
                    sqldisclosure_ctr_refund.Include.Data = true;

                    sqldisclosure_ctr_refund.Amount.Data = sqlcontributionrefund.Amount.Data;
                    sqldisclosure_ctr_refund.PaymentAccountId.Data = sqlcontributionrefund.PaymentAccountId.Data;
                    sqldisclosure_ctr_refund.CheckNumber.Text = sqlcontributionrefund.CheckNumber.Text;
                    sqldisclosure_ctr_refund.City.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.City.Text;
                    sqldisclosure_ctr_refund.ContributionId.Data = sqlcontributionrefund.ContributionId.Data;
                    sqldisclosure_ctr_refund.ContributionAmount.Data = sqlcontributionrefund.sqlcontribution.Amount.Data;
                    sqldisclosure_ctr_refund.ContributionDate.Data = sqlcontributionrefund.sqlcontribution.ContributionDate.Data;
                    sqldisclosure_ctr_refund.ContributionRefundId.Data = sqlcontributionrefund.ContributionRefundId.Data;
                    // Stores the numeric contribution type id as text, not a type name.
                    sqldisclosure_ctr_refund.ContributionType.Text = sqlcontributionrefund.sqlcontribution.ContributionTypeId.Data.ToString() ?? "";
                    sqldisclosure_ctr_refund.County.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.County.Text;
                    sqldisclosure_ctr_refund.Date.Data = sqlcontributionrefund.Date.Data;
                    sqldisclosure_ctr_refund.Description.Text = sqlcontributionrefund.Description.Text;
                    // Both flags are computed before the phone choice below, which depends on
                    // IsOrganization.
                    sqldisclosure_ctr_refund.IsOrganization.Data= IsContributorAnOrganization(sqlcontributionrefund.sqlvoter);
                    sqldisclosure_ctr_refund.IsCommittee.Data = IsContributorACommittee(sqlcontributionrefund.sqlvoter);
                    sqldisclosure_ctr_refund.FirstName.Text = sqlcontributionrefund.sqlvoter.FirstName.Text;
                    sqldisclosure_ctr_refund.LastName.Text = sqlcontributionrefund.sqlvoter.LastName.Text;
                    sqldisclosure_ctr_refund.MiddleName.Text = sqlcontributionrefund.sqlvoter.MiddleName.Text;
                    sqldisclosure_ctr_refund.Title.Text = sqlcontributionrefund.sqlvoter.Title.Text;
                    sqldisclosure_ctr_refund.Suffix.Text = sqlcontributionrefund.sqlvoter.Suffix.Text;
                    sqldisclosure_ctr_refund.NickName.Text = sqlcontributionrefund.sqlvoter.NickName.Text;
                    sqldisclosure_ctr_refund.JobTitle.Text = sqlcontributionrefund.sqlvoter.JobTitle.Text;
                    sqldisclosure_ctr_refund.Employer.Text = sqlcontributionrefund.sqlvoter.Employer.Text;
                    sqldisclosure_ctr_refund.OccupationString.Text = sqlcontributionrefund.sqlvoter.Occupation.Text;
                    sqldisclosure_ctr_refund.BirthDate.Data = sqlcontributionrefund.sqlvoter.BirthDate.Data;
                    sqldisclosure_ctr_refund.Sex.Text = sqlcontributionrefund.sqlvoter.Sex.Text;
                    sqldisclosure_ctr_refund.EmailAddress.Text = sqlcontributionrefund.sqlvoter.EmailAddress.Text;
                    sqldisclosure_ctr_refund.NationCode.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.NationCode.Text;
                    sqldisclosure_ctr_refund.State.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.State.Text;
                    sqldisclosure_ctr_refund.Street.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street.Text;
                    sqldisclosure_ctr_refund.Street2.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street2.Text;
                    // Organizations report their business phone and extension, individuals their
                    // home phone and extension.
                    if(sqldisclosure_ctr_refund.IsOrganization.Data)
                    {
                        sqldisclosure_ctr_refund.PhoneNumber.Text = sqlcontributionrefund.sqlvoter.PhoneBus.Text;
                        sqldisclosure_ctr_refund.PhoneNumberExt.Text = sqlcontributionrefund.sqlvoter.PhoneBusExt.Text;
                    }
                    else
                    {
                        sqldisclosure_ctr_refund.PhoneNumber.Text = sqlcontributionrefund.sqlvoter.PhoneHome.Text;
                        sqldisclosure_ctr_refund.PhoneNumberExt.Text = sqlcontributionrefund.sqlvoter.PhoneHomeExt.Text;
                    }
                    sqldisclosure_ctr_refund.Suffix.Text = sqlcontributionrefund.sqlvoter.Suffix.Text;
                    sqldisclosure_ctr_refund.VoterId.Data = sqlcontributionrefund.VoterId.Data;
                    sqldisclosure_ctr_refund.VoterNumber.Text = sqlcontributionrefund.sqlvoter.VoterNumber.Text;
                    sqldisclosure_ctr_refund.ZipCode.Text = sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text;

                    // Fills the staged row's nested voter record with the key and name parts,
                    // separately from the flat name fields above.
                    sqldisclosure_ctr_refund.sqlvoter.ContactId.Data = sqlcontributionrefund.VoterId.Data;
                    sqldisclosure_ctr_refund.sqlvoter.FirstName.Text = sqlcontributionrefund.sqlvoter.FirstName.Text;
                    sqldisclosure_ctr_refund.sqlvoter.LastName.Text = sqlcontributionrefund.sqlvoter.LastName.Text;
                    sqldisclosure_ctr_refund.sqlvoter.MiddleName.Text = sqlcontributionrefund.sqlvoter.MiddleName.Text;
                    sqldisclosure_ctr_refund.sqlvoter.Suffix.Text = sqlcontributionrefund.sqlvoter.Suffix.Text;

                    sqldisclosure_ctr_refund.CorporationTypeId.Data = sqlcontributionrefund.sqlvoter.CorporationTypeId.Data;
                    sqldisclosure_ctr_refund.VoterRelatedCommitteeId.Data = sqlcontributionrefund.sqlvoter.RelatedCommitteeId.Data;

                    // Checked only after all fields are copied, so a refund dated before the
                    // period is still staged in full by the finally block, just not submitted or
                    // totaled.
                    if (sqlcontributionrefund.Date.Data < dtBeginPeriod)
                        continue;

                    // Marks the source refund row itemized for every refund in the period; this
                    // happens before the zero check, so zero-amount refunds are marked too.
                    sqlcontributionrefund.Disclosure_Itemized.Data = true;

                    // A zero refund is staged but neither totaled nor submitted.
                    if (sqlcontributionrefund.Amount.Data == 0)
                        continue;

                    // A refund counts both as a contribution refund and toward total period
                    // expenditures; a 50.00 refund in the period adds 50.00 to each of the two
                    // totals.
                    decContributionRefunds += sqlcontributionrefund.Amount.Data;
                    decPeriodTotalExpenditures += sqlcontributionrefund.Amount.Data;

                    sqldisclosure_ctr_refund.Submitted.Data = true;
                }
                finally
                {
                    sqldisclosure_ctr_refund.CreateDataRow();
                }

            }

            return true;
        }


        /// <summary>
        /// Empty by default, so a filing format without contribution refund detail needs no
        /// override.
        /// </summary>
        public virtual void Generate_ContributionRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureContributionRefund sqldisclosurecontributionrefund)
        {
        }
        /// <summary>
        /// Walks the staged contribution rows and passes each row marked Submitted to
        /// Generate_Contributions_Detail with the given phase. Returns false if the user cancels,
        /// and true otherwise.
        /// </summary>
        public virtual bool Generate_Contributions(int intPhase)
        {

            // Sized to the staged table, since that is the table this loop walks.
            frmProgressxx.Reset(sqldisclosurecontributionxx.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Contributions, Generating Output...");

            for (int i = 0; i < sqldisclosurecontributionxx.dtable.Rows.Count; ++i)
            {
                sqldisclosurecontributionxx.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                // Contributions staged but not submitted (before the period or zero amount)
                // produce no detail.
                if (sqldisclosurecontributionxx.Submitted.Data)
                    Generate_Contributions_Detail(intPhase, sqldisclosurecontributionxx);
            }

            return true;
        }
            /// <summary>
        /// Empty by default so a filing format without contribution detail needs no override.
        /// </summary>
        public virtual void Generate_Contributions_Detail(int intPhase, TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution)
        {
        }
        /// <summary>
        /// Runs the detail step for each submitted staged expenditure refund in the given phase.
        /// Returns false only on cancel.
        /// </summary>
        public virtual bool Generate_ExpenditureRefunds(int intPhase)
        {

            frmProgressxx.Reset(sqldisclosureexpenditurerefund.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Expenditure Refunds, Generating Output...");

            for (int i = 0; i < sqldisclosureexpenditurerefund.dtable.Rows.Count; ++i)
            {
                sqldisclosureexpenditurerefund.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                // Only refunds submitted by Generate_ExpenditureRefunds_Calculate, that is, in the
                // period and non-zero, reach the detail method.
                if (sqldisclosureexpenditurerefund.Submitted.Data)
                    Generate_ExpenditureRefunds_Detail(intPhase, sqldisclosureexpenditurerefund);
            }

            return true;
        }
        /// <summary>
        /// Empty by default so a filing format without expenditure refund detail needs no override.
        /// </summary>
        public virtual void Generate_ExpenditureRefunds_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund)
        {
        }
        /// <summary>
        /// Runs the detail step for each submitted staged expenditure in the given phase. Returns
        /// false only on cancel.
        /// </summary>
        public virtual bool Generate_Expenditures(int intPhase)
        {

            frmProgressxx.Reset(sqldisclosureexpenditurexx.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Expenditures, Generating Output...");

            for (int i = 0; i < sqldisclosureexpenditurexx.dtable.Rows.Count; ++i)
            {
                sqldisclosureexpenditurexx.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                // Only expenditures submitted by Generate_Expenditures_Calculate reach the detail
                // method.
                if (sqldisclosureexpenditurexx.Submitted.Data)
                    Generate_Expenditures_Detail(intPhase, sqldisclosureexpenditurexx);
            }

            return true;
        }
        /// <summary>
        /// Empty by default so a filing format without expenditure detail needs no override.
        /// </summary>
        public virtual void Generate_Expenditures_Detail(int intPhase, TrlCore_SqlTable_DisclosureExpenditure sqldisclosureexpenditure)
        {
        }
        /// <summary>
        /// Builds one staged contribution row per source contribution, in table order, and adds
        /// the contributions to the cycle totals and, when dated in the period and not zero, to the
        /// period totals (itemized once the cycle aggregate passes the spec's threshold, monetary
        /// unless paid in kind). Returns false only on cancel.
        /// </summary>
        public virtual bool Generate_Contributions_Calculate()
        {
            // One progress step per source contribution; the staged table gains the same number of
            // rows because the finally block appends a row on every pass that is not cancelled.
            frmProgressxx.Reset(sqlcontributionxx.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Contributions, Calculating...");

            for (int i = 0; i < sqlcontributionxx.dtable.Rows.Count; ++i)
            {
                sqlcontributionxx.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                try
                {
                    // Clears the staged fields so that no value from the previous contribution
                    // carries over.
                    sqldisclosurecontributionxx.SqlInitialize();

                    // The test uses the contributor's cycle aggregate, not this row's amount, and
                    // is strictly greater than: with a threshold of 200.00, an aggregate of
                    // exactly 200.00 is not itemized and 200.01 is, so even a 10.00 gift from such
                    // a donor counts as itemized. flgItemized is a shared field reused for each
                    // row.
                    flgItemized = sqlcontributionxx.Disclosure_CycleAggregate.Data > sqldisclosurespec.ContributionItemizationTh.Data;

                    sqldisclosurecontributionxx.Amount.Data = sqlcontributionxx.Amount.Data;
                    sqldisclosurecontributionxx.CheckNumber.Text = sqlcontributionxx.CheckNumber.Text;
                    sqldisclosurecontributionxx.ContributionDate.Data = sqlcontributionxx.ContributionDate.Data;
                    sqldisclosurecontributionxx.ContributionId.Data = sqlcontributionxx.ContributionId.Data;
                    sqldisclosurecontributionxx.ContributionType.Text = GetContributionType();
                    sqldisclosurecontributionxx.ContributorType.Text = GetContributorType();
                    // Both aggregates are copied as read from the source row; this method does not
                    // recompute them.
                    sqldisclosurecontributionxx.CycleAggregateFull.Data = sqlcontributionxx.Disclosure_CycleAggregate.Data;
                    sqldisclosurecontributionxx.PeriodAggregateFull.Data = sqlcontributionxx.Disclosure_PeriodAggregate.Data;
                    sqldisclosurecontributionxx.DepositAccountId.Data = sqlcontributionxx.DepositAccountId.Data;
                    sqldisclosurecontributionxx.DepositDate.Data = sqlcontributionxx.DepositDate.Data;
                    sqldisclosurecontributionxx.ElectionId.Data = sqlcontributionxx.ElectionId.Data;
                    sqldisclosurecontributionxx.MemoText.Text = sqlcontributionxx.MemoText.Text;
                    sqldisclosurecontributionxx.NonMonetaryDescription.Text = sqlcontributionxx.NonMonetaryDescription.Text;
                    sqldisclosurecontributionxx.PaymentMethodId.Data = sqlcontributionxx.PaymentMethodId.Data;
                    sqldisclosurecontributionxx.PaymentMethod.Text = GetContributionPaymentMethod();
                    // Every payment method except NonMonetary counts as monetary, so a row with
                    // any other method id lands in the monetary totals.
                    sqldisclosurecontributionxx.MonetaryContribution.Data = sqlcontributionxx.PaymentMethodId.Data != (int)TrlCore_Enum_PaymentMethod.NonMonetary;
                    sqldisclosurecontributionxx.Itemized.Data = flgItemized;
                    // Computed before the phone choice below, which reads IsOrganization from the
                    // staged row.
                    sqldisclosurecontributionxx.IsOrganization.Data = IsContributorAnOrganization(sqlcontributionxx.sqlvoter);
                    sqldisclosurecontributionxx.IsCommittee.Data = IsContributorACommittee(sqlcontributionxx.sqlvoter);

                    sqldisclosurecontributionxx.VoterId.Data = sqlcontributionxx.sqlvoter.ContactId.Data;
                    sqldisclosurecontributionxx.FirstName.Text = sqlcontributionxx.sqlvoter.FirstName.Text;
                    sqldisclosurecontributionxx.MiddleName.Text = sqlcontributionxx.sqlvoter.MiddleName.Text;
                    sqldisclosurecontributionxx.LastName.Text = sqlcontributionxx.sqlvoter.LastName.Text;
                    sqldisclosurecontributionxx.Title.Text = sqlcontributionxx.sqlvoter.Title.Text;
                    sqldisclosurecontributionxx.Suffix.Text = sqlcontributionxx.sqlvoter.Suffix.Text;
                    sqldisclosurecontributionxx.BirthDate.Data = sqlcontributionxx.sqlvoter.BirthDate.Data;
                    sqldisclosurecontributionxx.Sex.Text = sqlcontributionxx.sqlvoter.Sex.Text;
                    sqldisclosurecontributionxx.EmailAddress.Text = sqlcontributionxx.sqlvoter.EmailAddress.Text;
                    sqldisclosurecontributionxx.Employer.Text = sqlcontributionxx.sqlvoter.Employer.Text;
                    sqldisclosurecontributionxx.JobTitle.Text = sqlcontributionxx.sqlvoter.JobTitle.Text;
                    sqldisclosurecontributionxx.Occupation.Text = sqlcontributionxx.sqlvoter.Occupation.Text;
                    sqldisclosurecontributionxx.VoterNumber.Text = sqlcontributionxx.sqlvoter.VoterNumber.Text;
                    sqldisclosurecontributionxx.CorporationTypeId.Data = sqlcontributionxx.sqlvoter.CorporationTypeId.Data;
                    sqldisclosurecontributionxx.VoterRelatedCommitteeId.Data = sqlcontributionxx.sqlvoter.RelatedCommitteeId.Data;
                    sqldisclosurecontributionxx.Street.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.Street.Text;
                    sqldisclosurecontributionxx.Street2.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.Street2.Text;
                    sqldisclosurecontributionxx.City.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.City.Text;
                    sqldisclosurecontributionxx.CountyName.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.County.Text;
                    sqldisclosurecontributionxx.State.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.State.Text;
                    sqldisclosurecontributionxx.ZipCode.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text;
                    sqldisclosurecontributionxx.NationCode.Text = sqlcontributionxx.sqlvoter.sqladdressDefaultDisplay.NationCode.Text;
                    // Organizations report their business phone and individuals their home phone.
                    if (sqldisclosurecontributionxx.IsOrganization.Data)
                    {
                        sqldisclosurecontributionxx.PhoneNumber.Text = sqlcontributionxx.sqlvoter.PhoneBus.Text;
                        sqldisclosurecontributionxx.PhoneNumberExt.Text = sqlcontributionxx.sqlvoter.PhoneBusExt.Text;
                    }
                    else
                    {
                        sqldisclosurecontributionxx.PhoneNumber.Text = sqlcontributionxx.sqlvoter.PhoneHome.Text;
                        sqldisclosurecontributionxx.PhoneNumberExt.Text = sqlcontributionxx.sqlvoter.PhoneHomeExt.Text;
                    }
                    // Fills the staged row's nested voter record with the key, contributor type
                    // and names, separately from the flat fields above.
                    sqldisclosurecontributionxx.sqlvoter.ContactId.Data = sqlcontributionxx.sqlvoter.ContactId.Data;
                    sqldisclosurecontributionxx.sqlvoter.ContributorTypeId.Data = sqlcontributionxx.sqlvoter.ContributorTypeId.Data;
                    sqldisclosurecontributionxx.sqlvoter.FirstName.Text = sqlcontributionxx.sqlvoter.FirstName.Text;
                    sqldisclosurecontributionxx.sqlvoter.LastName.Text = sqlcontributionxx.sqlvoter.LastName.Text;

                    // Cycle totals are added before the period and zero checks, so they include
                    // contributions dated before the period. For example, 100.00 by check before
                    // the period and 50.00 in kind within it give a cycle total of 150.00,
                    // monetary 100.00 and non-monetary 50.00, while only the 50.00 reaches the
                    // period totals.
                    decCycleTotalContributions += sqlcontributionxx.Amount.Data;
                    if (sqldisclosurecontributionxx.MonetaryContribution.Data) decCycleTotalMonContributions += sqlcontributionxx.Amount.Data;
                    else decCycleTotalNonMonContributions += sqlcontributionxx.Amount.Data;

                    // Contributions before the period and zero amounts still get a staged row
                    // (the finally block), left unsubmitted.
                    if (sqlcontributionxx.ContributionDate.Data < dtBeginPeriod)
                        continue;
                    if (sqlcontributionxx.Amount.Data == 0)
                        continue;

                    // Each in-period amount goes into exactly one itemized or non-itemized total,
                    // and also into one of the four monetary/itemized cross totals below.
                    if (flgItemized) decPeriodItemizedContributions += sqlcontributionxx.Amount.Data;
                    else decPeriodNonItemizedContributions += sqlcontributionxx.Amount.Data;
                    if (sqldisclosurecontributionxx.MonetaryContribution.Data)
                    {
                        if (flgItemized) decPeriodMonItemizedContributions += sqlcontributionxx.Amount.Data;
                        else decPeriodMonNonItemizedContributions += sqlcontributionxx.Amount.Data;
                    }
                    else
                    {
                        if (flgItemized) decPeriodNonMonItemizedContributions += sqlcontributionxx.Amount.Data;
                        else decPeriodNonMonNonItemizedContributions += sqlcontributionxx.Amount.Data;
                    }

                    // Set only after the date and zero checks pass, so Generate_Contributions
                    // sends only these rows to detail.
                    sqldisclosurecontributionxx.Submitted.Data = true;
                }
                finally
                {
                    // Appends the staged row on every pass that is not cancelled, including the
                    // continue paths above, because continue inside try still runs finally.
                    sqldisclosurecontributionxx.CreateDataRow();
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one staged expenditure row per source expenditure and adds the expenditures to
        /// the cycle total and, when dated in the period and not zero, to the period totals
        /// (itemized once the payee's cycle aggregate passes the spec's threshold). Returns false
        /// only on cancel.
        /// </summary>
        public virtual bool Generate_Expenditures_Calculate()
        {
            // Sized to the source expenditure count; the loop stages one row per source
            // expenditure.
            frmProgressxx.Reset(sqlexpenditure.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Expenditures, Calculating...");

            for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; ++i)
            {
                sqlexpenditure.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                try
                {
                    // Clears the staged fields before each copy.
                    sqldisclosureexpenditurexx.SqlInitialize();

                    // Itemization depends on the payee's expenditures for the cycle through the
                    // period end, compared strictly greater than the spec's threshold; an
                    // aggregate equal to the threshold is not itemized.
                    flgItemized = sqlexpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data > sqldisclosurespec.ExpenditureItemizationTh.Data;

                    sqldisclosureexpenditurexx.AccountId.Data = sqlexpenditure.PaymentAccountId.Data;
                    sqldisclosureexpenditurexx.Amount.Data = sqlexpenditure.Amount.Data;
                    sqldisclosureexpenditurexx.BankName.Text = sqlexpenditure.sqlAccount.BankName.Text;
                    sqldisclosureexpenditurexx.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
                    // The same payee aggregate used for the itemization test is kept on the staged
                    // row.
                    sqldisclosureexpenditurexx.CycleAggregate.Data = sqlexpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data;
                    sqldisclosureexpenditurexx.Description.Text = sqlexpenditure.Description.Text;
                    sqldisclosureexpenditurexx.DisbursementType.Text = GetExpenditureDisbursementType();
                    sqldisclosureexpenditurexx.ElectionId.Data = sqlexpenditure.sqlinvoice.ElectionId.Data;
                    sqldisclosureexpenditurexx.ExpenditureDate.Data = sqlexpenditure.ExpenditureDate.Data;
                    sqldisclosureexpenditurexx.ExpenditureId.Data = sqlexpenditure.ExpenditureId.Data;
                    sqldisclosureexpenditurexx.InvoiceId.Data = sqlexpenditure.InvoiceId.Data;
                    sqldisclosureexpenditurexx.InvoiceCoordinatedCommitteeId.Data = sqlexpenditure.sqlinvoice.CoordinatedCommitteeId.Data;
                    sqldisclosureexpenditurexx.InvoiceExpenditureCategoryId.Data = sqlexpenditure.sqlinvoice.ExpenditureCategoryId.Data;
                    sqldisclosureexpenditurexx.InvoiceExpenditureTypeId.Data = sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data;
                    sqldisclosureexpenditurexx.InvoiceStateDate1.Data = sqlexpenditure.sqlinvoice.StateDate1.Data;
                    sqldisclosureexpenditurexx.StateExpenditureCategoryId.Data = sqlexpenditure.sqlinvoice.StateExpenditureCategoryId.Data;
                    sqldisclosureexpenditurexx.StateExpenditureCategoryCode.Text = sqlexpenditure.sqlinvoice.sqlstateexpenditurecategory.ExpenditureCode.Text;
                    sqldisclosureexpenditurexx.ExpenditureCategory.Text = sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                    sqldisclosureexpenditurexx.Itemized.Data = flgItemized;
                    sqldisclosureexpenditurexx.PaymentType.Text = GetExpenditurePaymentType();

                    sqldisclosureexpenditurexx.PayeeId.Data = sqlexpenditure.PayeeId.Data;
                    // The payee is checked through sqlpayeeMemo, the same record whose aggregate
                    // decided itemization above.
                    sqldisclosureexpenditurexx.IsOrganization.Data = IsPayeeAnOrganization(sqlexpenditure.sqlpayeeMemo);
                    sqldisclosureexpenditurexx.PayeeType.Text = GetPayeeType(sqlexpenditure.sqlpayeeMemo);
                    sqldisclosureexpenditurexx.CompanyName.Text = sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
                    sqldisclosureexpenditurexx.FirstName.Text = sqlexpenditure.sqlpayeeMemo.FirstName.Text;
                    sqldisclosureexpenditurexx.LastName.Text = sqlexpenditure.sqlpayeeMemo.LastName.Text;
                    sqldisclosureexpenditurexx.Street.Text = sqlexpenditure.sqlpayeeMemo.Street.Text;
                    sqldisclosureexpenditurexx.Street2.Text = sqlexpenditure.sqlpayeeMemo.Street2.Text;
                    sqldisclosureexpenditurexx.City.Text = sqlexpenditure.sqlpayeeMemo.City.Text;
                    sqldisclosureexpenditurexx.State.Text = sqlexpenditure.sqlpayeeMemo.State.Text;
                    sqldisclosureexpenditurexx.ZipCode.Text = sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
                    sqldisclosureexpenditurexx.NationCode.Text = sqlexpenditure.sqlpayeeMemo.NationCode.Text;
                    sqldisclosureexpenditurexx.PhoneNumber.Text = sqlexpenditure.sqlpayeeMemo.Phone.Text;
                    sqldisclosureexpenditurexx.EmailAddress.Text = sqlexpenditure.sqlpayeeMemo.Email.Text;
                    sqldisclosureexpenditurexx.PayeeCorporationTypeId.Data = sqlexpenditure.sqlpayeeMemo.CorporationTypeId.Data;
                    sqldisclosureexpenditurexx.PayeeCreditorTypeCode.Text = sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text;
                    sqldisclosureexpenditurexx.PayeeEntityTypeCode.Text = sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
                    sqldisclosureexpenditurexx.PayeeRelatedCommitteeId.Data = sqlexpenditure.sqlpayeeMemo.RelatedCommitteeId.Data;
                    sqldisclosureexpenditurexx.PayeeStateRelationId.Data = sqlexpenditure.sqlpayeeMemo.StateRelationId.Data;

                    // Added before the period and zero checks, so the cycle total includes
                    // expenditures dated before the period.
                    decCycleExpenditures += sqlexpenditure.Amount.Data;

                    if (sqlexpenditure.ExpenditureDate.Data < dtBeginPeriod)
                        continue;
                    if (sqlexpenditure.Amount.Data == 0)
                        continue;

                    // Set only for in-period, non-zero rows; other staged rows keep whatever
                    // SqlInitialize left in this field.
                    sqldisclosureexpenditurexx.WithinPeriod.Data = true;
                    if (flgItemized) decPeriodItemizedExpenditures += sqlexpenditure.Amount.Data;
                    else decPeriodNonItemizedExpenditures += sqlexpenditure.Amount.Data;
                    // decPeriodExpenditures holds expenditures only, while
                    // decPeriodTotalExpenditures also receives contribution refunds; starting from
                    // zero, 300.00 of expenditures and a 50.00 contribution refund in the period
                    // give 300.00 and 350.00.
                    decPeriodExpenditures += sqlexpenditure.Amount.Data;
                    decPeriodTotalExpenditures += sqlexpenditure.Amount.Data;

                    // Marks the row for Generate_Expenditures.
                    sqldisclosureexpenditurexx.Submitted.Data = true;
                }
                finally
                {
                    // Appends the staged row on every pass, including those skipped by the
                    // continue statements.
                    sqldisclosureexpenditurexx.CreateDataRow();
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one staged refund row per source expenditure refund and adds the refunds to the
        /// cycle total and, when dated in the period and not zero, to the period totals (monetary
        /// unless the refund was deposited nowhere). Returns false only on cancel.
        /// </summary>
        public virtual bool Generate_ExpenditureRefunds_Calculate()
        {
            // Sized to the source refund count; one staged row is appended per source refund.
            frmProgressxx.Reset(sqlexpenditurerefundxx.dtable.Rows.Count);
            frmProgressxx.SetText("Processing Expenditure Refunds, Calculating...");

            for (int i = 0; i < sqlexpenditurerefundxx.dtable.Rows.Count; ++i)
            {
                sqlexpenditurerefundxx.GetData(i);

                frmProgressxx.Step();

                if (frmProgressxx.Cancel)
                {
                    return false;
                }

                try
                {
                    // Clears the staged fields before each refund is copied.
                    sqldisclosureexpenditurerefund.SqlInitialize();

                    sqldisclosureexpenditurerefund.Amount.Data = sqlexpenditurerefundxx.Amount.Data;
                    sqldisclosureexpenditurerefund.CheckNumber.Text = sqlexpenditurerefundxx.CheckNumber.Text;
                    sqldisclosureexpenditurerefund.Date.Data = sqlexpenditurerefundxx.Date.Data;
                    sqldisclosureexpenditurerefund.DepositAccountId.Data = sqlexpenditurerefundxx.DepositAccountId.Data;
                    sqldisclosureexpenditurerefund.DepositDate.Data = sqlexpenditurerefundxx.DepositDate.Data;
                    // The bank name is taken through the refund's deposit and that deposit's
                    // account.
                    sqldisclosureexpenditurerefund.DepositBankName.Text = sqlexpenditurerefundxx.sqldeposit.sqlaccount.BankName.Text;
                    sqldisclosureexpenditurerefund.Description.Text = sqlexpenditurerefundxx.Description.Text;
                    // The disbursement type text comes from GetExpenditureIDForRefund, not from
                    // GetExpenditureDisbursementType as on expenditures.
                    sqldisclosureexpenditurerefund.DisbursementType.Text = GetExpenditureIDForRefund();
                    sqldisclosureexpenditurerefund.ExpenditureRefundId.Data = sqlexpenditurerefundxx.RefundId.Data;
                    sqldisclosureexpenditurerefund.InvoiceId.Data = sqlexpenditurerefundxx.InvoiceId.Data;

                    sqldisclosureexpenditurerefund.PayeeId.Data = sqlexpenditurerefundxx.PayeeId.Data;
                    // Payee data comes from the refund's own payee record, sqlPayee, not the memo
                    // payee used for expenditures.
                    sqldisclosureexpenditurerefund.IsOrganization.Data = IsPayeeAnOrganization(sqlexpenditurerefundxx.sqlPayee);
                    sqldisclosureexpenditurerefund.PayeeType.Text = GetPayeeType(sqlexpenditurerefundxx.sqlPayee);
                    sqldisclosureexpenditurerefund.CompanyName.Text = sqlexpenditurerefundxx.sqlPayee.CompanyName.Text;
                    sqldisclosureexpenditurerefund.FirstName.Text = sqlexpenditurerefundxx.sqlPayee.FirstName.Text;
                    sqldisclosureexpenditurerefund.LastName.Text = sqlexpenditurerefundxx.sqlPayee.LastName.Text;
                    sqldisclosureexpenditurerefund.Street.Text = sqlexpenditurerefundxx.sqlPayee.Street.Text;
                    sqldisclosureexpenditurerefund.Street2.Text = sqlexpenditurerefundxx.sqlPayee.Street2.Text;
                    sqldisclosureexpenditurerefund.City.Text = sqlexpenditurerefundxx.sqlPayee.City.Text;
                    sqldisclosureexpenditurerefund.State.Text = sqlexpenditurerefundxx.sqlPayee.State.Text;
                    sqldisclosureexpenditurerefund.ZipCode.Text = sqlexpenditurerefundxx.sqlPayee.ZipCode.Text;
                    sqldisclosureexpenditurerefund.NationCode.Text = sqlexpenditurerefundxx.sqlPayee.NationCode.Text;
                    sqldisclosureexpenditurerefund.Phone.Text = sqlexpenditurerefundxx.sqlPayee.Phone.Text;
                    sqldisclosureexpenditurerefund.Email.Text = sqlexpenditurerefundxx.sqlPayee.Email.Text;
                    sqldisclosureexpenditurerefund.PayeeCorporationTypeId.Data = sqlexpenditurerefundxx.sqlPayee.CorporationTypeId.Data;
                    sqldisclosureexpenditurerefund.PayeeCreditorTypeCode.Text = sqlexpenditurerefundxx.sqlPayee.CreditorTypeCode.Text;
                    sqldisclosureexpenditurerefund.PayeeEntityTypeCode.Text = sqlexpenditurerefundxx.sqlPayee.EntityTypeCode.Text;
                    sqldisclosureexpenditurerefund.PayeeRelatedCommitteeId.Data = sqlexpenditurerefundxx.sqlPayee.RelatedCommitteeId.Data;
                    sqldisclosureexpenditurerefund.PayeeStateRelationId.Data = sqlexpenditurerefundxx.sqlPayee.StateRelationId.Data;

                    // Added before the period and zero checks, so the cycle refund total includes
                    // refunds dated before the period.
                    decCycleExpenditureRefunds += sqlexpenditurerefundxx.Amount.Data;

                    if (sqlexpenditurerefundxx.Date.Data < dtBeginPeriod)
                        continue;
                    if (sqlexpenditurerefundxx.Amount.Data == 0)
                        continue;

                    decPeriodExpenditureRefunds += sqlexpenditurerefundxx.Amount.Data;
                    // A refund with a deposit account counts as monetary, and one whose
                    // DepositAccountId is 0 counts as non-monetary: 40.00 deposited to account 7
                    // goes to the monetary total, while 40.00 with no account goes to the
                    // non-monetary total. Both cases also add to decPeriodExpenditureRefunds.
                    if (sqlexpenditurerefundxx.DepositAccountId.Data != 0) decPeriodMonetaryExpenditureRefunds += sqlexpenditurerefundxx.Amount.Data;
                    else decPeriodNonMonetaryExpenditureRefunds += sqlexpenditurerefundxx.Amount.Data;

                    // Marks the row for Generate_ExpenditureRefunds.
                    sqldisclosureexpenditurerefund.Submitted.Data = true;
                }
                finally
                {
                    // Appends the staged row on every pass, including refunds skipped by the date
                    // and zero checks.
                    sqldisclosureexpenditurerefund.CreateDataRow();
                }
            }

            return true;
        }
    }
}
