using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// The controls live in public fields, and only those created by the builder for the current
    /// Rptid are non-null, so any code that reads them after the panel is built has to allow for
    /// null.
    /// </summary>
    public class TrlDesk_Compact_Disclosure_State_LA : TrlDesk_Panel_Info
    {
        //-----------------------------------------------------------------------------------------
        #region Constructor - State_LA()
        //-----------------------------------------------------------------------------------------
        public TrlDesk_Compact_Disclosure_State_LA(TrlCore_Context context, Control controlOwner, int Rptid, TrlDesk_Compact_Disclosure_State FormDate) : base(context, controlOwner)
        {
            this.WindowId = 51640; this.WindowPreferenceVersion = 1;
            // Rptid is kept so PrepareControls can choose the layout later, and FormDate is kept
            // so SetElectionDates can read its begin time.
            this.Rptid = Rptid;
            this.FormDate = FormDate;

            if (this.ElectionPrimDate == null)
            {
                MessageBox.Show("Primary election date is not set correctly.  Please go to elections to set.");
            }
            else if (this.ElectionDate == null)
            {
                MessageBox.Show("General election date is not set correctly.  Please go to elections to set.");
            }
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        #region Method - Get_OfficeSoughtName()
        //-----------------------------------------------------------------------------------------
        public string Get_OfficeSoughtName(int intId)
        {
            // Any code not listed in the switch leaves this default in place, so callers get "None
            // Found" instead of null or an exception.
            string returnString = "None Found";
            // Each case maps one office code to a display string of the form "level, office". The
            // codes are not in numeric order, so a new code can go anywhere as long as it is not
            // already used in another case.
            switch (intId) //Office Sought Codes - Code Name
            {
                case 100001:
                    returnString = "Other, Clerk of Court";
                    break;
                case 100002:
                    returnString = "Other, Assessor";
                    break;
                case 10525:
                    returnString = "City, Council Member";
                    break;
                case 46341:
                    returnString = "City, Police Chief";
                    break;
                case 10521:
                    returnString = "City, Mayor";
                    break;
                case 10530:
                    returnString = "State, Attorney General";
                    break;
                case 10532:
                    returnString = "State, Auditor";
                    break;
                case 44114:
                    returnString = "State, Commissioner of Agriculture";
                    break;
                case 10520:
                    returnString = "State, Governor";
                    break;
                case 10524:
                    returnString = "State, Representative";
                    break;
                case 10531:
                    returnString = "State, Secretary";
                    break;
                case 10523:
                    returnString = "State, Senator";
                    break;
                case 10533:
                    returnString = "State, Treasurer";
                    break;
                case 10536:
                    returnString = "State, Supreme Court Justice";
                    break;
                case 43311:
                    returnString = "State, Ballot Question";
                    break;
                case 45118:
                    returnString = "State, Slate Mailer";
                    break;
                case 10519:
                    returnString = "U.S., Representative";
                    break;
                case 10518:
                    returnString = "U.S., Senator";
                    break;
                case 10526:
                    returnString = "U.S., President";
                    break;
                case 10528:
                    returnString = "Other, Board of Education Member";
                    break;
                case 42327:
                    returnString = "Other, Judge";
                    break;
                case 10527:
                    returnString = "Other, Library Board Member";
                    break;
                case 10529:
                    returnString = "Other, Park Board Member";
                    break;
                  case 11467:
                    returnString = "Federal, National Party Committee";
                    break;
                case 11468:
                    returnString = "Federal, House Party Committee";
                    break;
                case 11469:
                    returnString = "Federal, Senate Party Committee";
                    break;
                case 11470:
                    returnString = "Federal, Separate Segregated Funds";
                    break;
                case 11471:
                    returnString = "Federal, Non-Connected Committee";
                    break;
                case 11472:
                    returnString = "Federal, State Party Committee";
                    break;
                case 11473:
                    returnString = "Federal, Local Party Committee";
                    break;
                case 44398:
                    returnString = "Non-Federal, House Party Committee";
                    break;
                case 44401:
                    returnString = "Non-Federal, Senate Party Committee";
                    break;
                case 44402:
                    returnString = "Non-Federal, Separate Segregated Funds";
                    break;
                case 44400:
                    returnString = "Non-Federal, Non-Connected Committee";
                    break;
                case 44403:
                    returnString = "Non-Federal, State Party Committee";
                    break;
                case 44399:
                    returnString = "Non-Federal, Local Party Committee";
                    break;
                // These two county cases build their prefix at call time from the county address
                // label in context.globalLabel. Their text therefore follows whatever that label
                // holds when the method runs, unlike the other cases, which return fixed strings.
                case 10522:
                    returnString = context.globalLabel.Address_County.Label + ", Commissioner(Supervisor)";
                    break;
                case 45612:
                    returnString = context.globalLabel.Address_County.Label + ", Counsel";
                    break;
            }
            return returnString;
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        #region Method - PrepareControls()
        //-----------------------------------------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Rptid 0 to 4 build forms 100 to 104 and 5 builds form 200. Values 6 to 10 only show
            // a not-supported notice, and any other value shows the invalid-report message; in
            // those cases this method adds no controls.
            switch (Rptid)
            {
                case 0:
                    PrepareControls_F100(layout);
                    break;
                case 1:
                    PrepareControls_F101(layout);
                    break;
                case 2:
                    PrepareControls_F102(layout);
                    break;
                case 3:
                    PrepareControls_F103(layout);
                    break;
                case 4:
                    PrepareControls_F104(layout);
                    break;
                case 5:
                    PrepareControls_F200(layout);
                    break;
                case 6:
                    MessageBox.Show("Report (Form 201) not supported.");
                    break;
                case 7:
                    MessageBox.Show("Report (Form 202) not supported.");
                    break;
                case 8:
                    MessageBox.Show("Report (Form 203) not supported.");
                    break;
                case 9:
                    MessageBox.Show("Report (Form 204) not supported.");
                    break;
                case 10:
                    MessageBox.Show("Report (Form 205) not supported.");
                    break;
                default:
                    MessageBox.Show("Invalid Louisiana Report Selected\nTrl/Form/Compact/Report/State/LA.PrepareControls()");
                    break;
            }
            //-- Retrieve CommitteeMaster Data --//
            if (ctlChairperson != null)
            {
                // This copy runs only when the chosen builder created the chairperson group. Each
                // builder reached for Rptid 0 to 5 does, so the boxes open holding the committee
                // master values; for the other Rptid values ctlChairperson stays null and the copy
                // is skipped.
                ctlChairperson.Text = context.global.sqlcommitteeMaster.ChairPersonName.Text;
                ctlChairpersonPhone.Text = context.global.sqlcommitteeMaster.ChairPersonPhone.Text;
                ctlStreet1.Text = context.global.sqlcommitteeMaster.ChairPersonAddress.Text;
                ctlStreet2.Text = context.global.sqlcommitteeMaster.ChairPersonAddress2.Text;
                ctlCity.Text = context.global.sqlcommitteeMaster.ChairPersonCity.Text;
                ctlState.Text = context.global.sqlcommitteeMaster.ChairPersonState.Text;
                ctlZipCode.Text = context.global.sqlcommitteeMaster.ChairPersonZipCode.Text;
            }
        }
        /// <summary>
        /// This is the smallest layout: amendment and cover-page checkboxes plus the chairperson
        /// group. It has no report-type, notary or election controls, so every Validate check is
        /// skipped for it and Validate returns OK.
        /// </summary>
        public void PrepareControls_F100(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report Details";
            layout.OpenColumn();
            layout.CreateLabel("Amendment", 115);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.NewLine();
            layout.CreateLabel("Supress Cover Pg 2?", 135);
            ctlSupressCoverPage2 = layout.CreateCheckBox(null);
            // The chairperson group has the same shape in each builder. Its boxes start empty here
            // and are filled by PrepareControls once this method returns.
            layout.OpenGroup("Chairperson");
            ctlLblChair = layout.CreateLabel("Name as signed", 105);
            ctlChairperson = layout.CreateTextBox(null, 180, 45);
            layout.CreateLabel("Phone #", 105);
            ctlChairpersonPhone = layout.CreatePhoneBox(null, 30, 100);
            layout.CreateLabel("Address", 105);
            ctlStreet1 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("", 105);
            ctlStreet2 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("City/State/Zip", 105);
            ctlCity = layout.CreateTextBox(null, 75, 30, false);
            ctlState = layout.CreateTextBox(null, 30, 2, false);
            // Upper casing makes WinForms convert typed letters to capitals, so a state typed as
            // "la" ends up as "LA".
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = layout.CreateTextBox(null, 68, 10);
            layout.CloseGroup();
            layout.CloseColumn();
        }
        /// <summary>
        /// This is the fullest layout: report type, both election combos, a notary group, the
        /// chairperson group, and the amendment, final-report and cover-page checkboxes. Every
        /// check in Validate applies to it.
        /// </summary>
        public void PrepareControls_F101(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report Details";
            layout.OpenColumn();
            layout.CreateLabel("Report Title", 115);
            // Each report-type item pairs a display title with a short code. The list has no
            // placeholder, so SelectedIndex stays -1 until the user picks one, and Validate
            // rejects that. Right after the items are added, the drop-down is widened by 100
            // through a cast to the WinForms ComboBox so the long titles fit; the cast throws if
            // the control is not a ComboBox.
            ctlReportType = layout.CreateComboBox(null, 100, 100);
            ctlReportType.Add("180 days before primary", "180P");
            ctlReportType.Add("90 days before primary", "90P");
            ctlReportType.Add("30 days before primary", "30P");
            ctlReportType.Add("10 days before primary", "10P");
            ctlReportType.Add("10 days before general", "10G");
            ctlReportType.Add("40 days before general", "40G");
            ctlReportType.Add("Annual Report", "ANN");
            ctlReportType.Add("Supplemental Report", "SUP");
            ((ComboBox)ctlReportType).DropDownWidth += 100;
            // Moves the layout's x position 10 to the right before the next control, leaving a gap
            // between items.
            layout.x += 10;
            layout.CreateLabel("Elections:", 115, true);
            layout.x += 10;
            ctlPrimaryElection = layout.CreateComboBox("Primary", 100, 100);
            ctlPrimaryElection.Add("<none>", 0, "");
            // Walks every row of the shared election table and calls GetData(i) before reading the
            // fields, so the name, id and date taken are those of row i. The third value stored is
            // the election date as yyyyMMdd, for example 20191012.
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                // StartsWith here is case-sensitive and anchored at the first character, so a code
                // like "P2019" is listed as a primary, while "p2019" or " P2019" with a leading
                // space are not.
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("P"))
                    ctlPrimaryElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlPrimaryElection.SetIndex_Id(0);
            layout.x += 10;
            ctlGeneralElection = layout.CreateComboBox("General", 100, 100);
            ctlGeneralElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                // Same pass with G, so "G2019" lands here. No row can appear in both lists,
                // because a code cannot start with both letters.
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("G") )
                    ctlGeneralElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                        context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlGeneralElection.SetIndex_Id(0);
            layout.x += 10;
            layout.OpenGroup("Notary");
            layout.CreateLabel("Name as signed", 115);
            ctlNotaryName = layout.CreateTextBox(null, 100, 100);
            layout.CreateLabel("Notarized City", 115);
            ctlNotaryCity = layout.CreateTextBox(null, 100, 100);
            layout.CreateLabel("Notarized State", 115);
            ctlNotaryState = layout.CreateTextBox(null, 100, 100);
            // The notary state is prefilled with LA, so Validate's notary-state check fails only
            // if the user clears the box or leaves it holding only spaces.
            ctlNotaryState.Text = "LA";
            layout.CloseGroup();
            layout.x += 10;
            layout.OpenGroup("Chairperson");
            ctlLblChair = layout.CreateLabel("Name as signed", 105);
            ctlChairperson = layout.CreateTextBox(null, 180, 45);
            layout.CreateLabel("Phone #", 105);
            ctlChairpersonPhone = layout.CreatePhoneBox(null, 30, 100);
            layout.CreateLabel("Address", 105);
            ctlStreet1 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("", 105);
            ctlStreet2 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("City/State/Zip", 105);
            ctlCity = layout.CreateTextBox(null, 75, 30, false);
            ctlState = layout.CreateTextBox(null, 30, 2, false);
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = layout.CreateTextBox(null, 68, 10);
            layout.CloseGroup();
            layout.x += 10;
            layout.CreateLabel("Amendment", 115);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.x += 10;
            layout.CreateLabel("Final Report - Withdrawn", 140);
            ctlFinalReport_Withdrawn = layout.CreateCheckBox(null);
            layout.x += 10;
            layout.CreateLabel("Final Report - Unopposed", 140);
            ctlFinalReport_Unopposed = layout.CreateCheckBox(null);
            layout.NewLine();
            layout.CreateLabel("Supress Cover Pg 2?", 135);
            ctlSupressCoverPage2 = layout.CreateCheckBox(null);
            layout.CloseColumn();
        }
        /// <summary>
        /// This follows F101 but drops the notary group and adds an after-election final-report
        /// checkbox and a beginning-cash box. The report-type codes are the same as in F101, so
        /// Validate only requires one of these titles to be picked.
        /// </summary>
        public void PrepareControls_F102(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report Details";
            layout.OpenColumn();
            layout.CreateLabel("Report Title", 125);
            ctlReportType = layout.CreateComboBox(null, 170, 100);
            ctlReportType.Add("180 days before primary", "180P");
            ctlReportType.Add("90 days before primary", "90P");
            ctlReportType.Add("30 days before primary", "30P");
            ctlReportType.Add("10 days before primary", "10P");
            ctlReportType.Add("10 days before general", "10G");
            ctlReportType.Add("40 days after general", "40G");
            ctlReportType.Add("Annual Report", "ANN");
            ctlReportType.Add("Supplemental Report", "SUP");
            layout.CreateLabel("Amendment", 115);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.x += 10;
            // These checkboxes carry their own caption text, where F101 puts a separate label
            // before each checkbox.
            ctlFinalReport_Withdrawn = layout.CreateCheckBox("Final Report - Withdrawn", 240);
            layout.x += 10;
            ctlFinalReport_Unopposed = layout.CreateCheckBox("Final Report - Unopposed", 240);
            layout.x += 10;
            ctlFinalReport_After = layout.CreateCheckBox("Final Report - After Election And All Debt Paid", 280);
            layout.CreateLabel("Elections:", 110, true);
            layout.CreateLabel("Primary", 115);
            ctlPrimaryElection = layout.CreateComboBox(null, 100, 100);
            ctlPrimaryElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("P"))
                    ctlPrimaryElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlPrimaryElection.SetIndex_Id(0);
            layout.CreateLabel("General", 115);
            ctlGeneralElection = layout.CreateComboBox(null, 100, 100);
            ctlGeneralElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("G"))
                    ctlGeneralElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlGeneralElection.SetIndex_Id(0);
            layout.OpenGroup("Chairperson");
            ctlLblChair = layout.CreateLabel("Name as signed", 105);
            ctlChairperson = layout.CreateTextBox(null, 180, 45);
            layout.CreateLabel("Phone #", 105);
            ctlChairpersonPhone = layout.CreatePhoneBox(null, 30, 100);
            layout.CreateLabel("Address", 105);
            ctlStreet1 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("", 105);
            ctlStreet2 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("City/State/Zip", 105);
            ctlCity = layout.CreateTextBox(null, 75, 30, false);
            ctlState = layout.CreateTextBox(null, 30, 2, false);
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = layout.CreateTextBox(null, 68, 10);
            layout.CloseGroup();
            layout.CreateLabel("Beginning Cash", 115);
            // Beginning cash starts at 0.00 and shows two decimal places, so a box the user never
            // touches reads as zero instead of blank.
            ctlBeginningCash = layout.CreateDecimalBox(null, 100, 2);
            ctlBeginningCash.Data = 0.00M;
            ctlBeginningCash.DecimalPositions = 2;
            layout.NewLine();
            layout.CreateLabel("Supress Cover Pg 2?", 135);
            ctlSupressCoverPage2 = layout.CreateCheckBox(null);
            layout.CloseColumn();
        }
        /// <summary>
        /// This adds an office-category combo whose items carry the codes Major, District and
        /// Other, followed by both elections and the chairperson group. Validate does not look at
        /// the office combo, so it may be left unselected.
        /// </summary>
        public void PrepareControls_F103(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report Details";
            layout.OpenColumn();
            layout.CreateLabel("Office sought/endorsed", 135);
            ctlOffice = layout.CreateComboBox(null, 100, 100);
            ctlOffice.Add("Major Office", "Major");
            ctlOffice.Add("District Office", "District");
            ctlOffice.Add("Other", "Other");
            layout.x += 10;
            layout.CreateLabel("Elections:", 115, true);
            ctlPrimaryElection = layout.CreateComboBox("Primary", 100, 100);
            ctlPrimaryElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("P"))
                    ctlPrimaryElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlPrimaryElection.SetIndex_Id(0);
            ctlGeneralElection = layout.CreateComboBox("General", 100, 100);
            ctlGeneralElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("G"))
                    ctlGeneralElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlGeneralElection.SetIndex_Id(0);
            layout.x += 10;
            layout.OpenGroup("Chairperson");
            ctlLblChair = layout.CreateLabel("Name as signed", 105);
            ctlChairperson = layout.CreateTextBox(null, 180, 45);
            layout.CreateLabel("Phone #", 105);
            ctlChairpersonPhone = layout.CreatePhoneBox(null, 30, 100);
            layout.CreateLabel("Address", 105);
            ctlStreet1 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("", 105);
            ctlStreet2 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("City/State/Zip", 105);
            ctlCity = layout.CreateTextBox(null, 75, 30, false);
            ctlState = layout.CreateTextBox(null, 30, 2, false);
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = layout.CreateTextBox(null, 68, 10);
            //Retrieve chairperson address
            ctlChairperson.Text = context.global.sqlcommitteeMaster.ChairPersonName.Text;
            // PrepareControls writes the same committee master values into these boxes again after
            // this builder returns, so if the source of any field changes, both places have to
            // change together.
            ctlChairpersonPhone.Text = context.global.sqlcommitteeMaster.ChairPersonPhone.Text;
            ctlStreet1.Text = context.global.sqlcommitteeMaster.ChairPersonAddress.Text;
            ctlStreet2.Text = context.global.sqlcommitteeMaster.ChairPersonAddress2.Text;
            ctlCity.Text = context.global.sqlcommitteeMaster.ChairPersonCity.Text;
            ctlState.Text = context.global.sqlcommitteeMaster.ChairPersonState.Text;
            ctlZipCode.Text = context.global.sqlcommitteeMaster.ChairPersonZipCode.Text;
            //End Chairperson Address
            layout.CloseGroup();
            layout.x += 10;
            layout.CreateLabel("Amendment", 135);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.NewLine();
            layout.x += 10;
            layout.CreateLabel("Supress Cover Pg 2?", 135);
            ctlSupressCoverPage2 = layout.CreateCheckBox(null);
            layout.CloseColumn();
        }
        /// <summary>
        /// Elections, the chairperson group and the two checkboxes, but no report type or notary.
        /// Validate therefore checks only the two election combos for this report.
        /// </summary>
        public void PrepareControls_F104(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report 104 Details";
            layout.OpenColumn();
            layout.CreateLabel("Elections:", 115, true);
            ctlPrimaryElection = layout.CreateComboBox("Primary", 100, 100);
            ctlPrimaryElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("P"))
                    ctlPrimaryElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlPrimaryElection.SetIndex_Id(0);
            ctlGeneralElection = layout.CreateComboBox("General", 100, 100);
            ctlGeneralElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("G"))
                    ctlGeneralElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlGeneralElection.SetIndex_Id(0);
            layout.x += 10;
            layout.OpenGroup("Chairperson");
            ctlLblChair = layout.CreateLabel("Name as signed", 105);
            ctlChairperson = layout.CreateTextBox(null, 180, 45);
            layout.CreateLabel("Phone #", 105);
            ctlChairpersonPhone = layout.CreatePhoneBox(null, 30, 100);
            layout.CreateLabel("Address", 105);
            ctlStreet1 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("", 105);
            ctlStreet2 = layout.CreateTextBox(null, 100, 45);
            layout.CreateLabel("City/State/Zip", 105);
            ctlCity = layout.CreateTextBox(null, 75, 30, false);
            ctlState = layout.CreateTextBox(null, 30, 2, false);
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = layout.CreateTextBox(null, 68, 10);
            layout.CloseGroup();
            layout.x += 10;
            layout.CreateLabel("Amendment", 125);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.NewLine();
            layout.x += 10;
            layout.CreateLabel("Supress Cover Pg 2?", 135);
            ctlSupressCoverPage2 = layout.CreateCheckBox(null);
            layout.CloseColumn();
        }
        /// <summary>
        /// Member count, amendment and the chairperson group only. There are no combos or notary
        /// boxes, so Validate returns OK for this report whatever is entered.
        /// </summary>
        public void PrepareControls_F200(ExtDesk_Layout Layout)
        {
            // Report Information
            this.Text = "Report Details";
            Layout.OpenColumn();
            Layout.CreateLabel("Number of Members", 125);
            ctlMembers = Layout.CreateTextBox(null, 50, 50, true);
            Layout.x += 10;
            Layout.CreateLabel("Amendment", 125);
            ctlAmendment = Layout.CreateCheckBox(null);
            Layout.x += 10;
            // Chairperson
            Layout.OpenGroup("Chairperson");
            // Here each caption is passed to CreateTextBox itself rather than created with a
            // separate CreateLabel call, and ctlLblChair is not set by this builder.
            ctlChairperson = Layout.CreateTextBox("Name as signed", 150, 45);
            Layout.CreateLabel("Phone #", 100);
            ctlChairpersonPhone = Layout.CreatePhoneBox(null, 30, 100);
            ctlStreet1 = Layout.CreateTextBox("Address", 100, 45);
            ctlStreet2 = Layout.CreateTextBox("", 100, 45);
            ctlCity = Layout.CreateTextBox("City/State/Zip", 75, 30, false);
            ctlState = Layout.CreateTextBox(null, 30, 2, false);
            ctlState.CharacterCasing = CharacterCasing.Upper;
            ctlZipCode = Layout.CreateTextBox(null, 45, 10);
            Layout.CloseGroup();
            Layout.CloseColumn();
        }
        /// <summary>
        /// Layout with report type, notary name, city and state, and both election combos. It has
        /// no chairperson group, so ctlChairperson is not created here and the committee master
        /// copy in PrepareControls would find it null.
        /// </summary>
        public void PrepareControls_F201(ExtDesk_Layout layout)
        {
            //-- [17] -- Report Information --//
            this.Text = "Report Details";
            layout.OpenColumn();
            layout.CreateLabel("Report Title", 115);
            ctlReportType = layout.CreateComboBox(null, 100, 100);
            ctlReportType.Add("180 days before primary", "180P");
            ctlReportType.Add("90 days before primary", "90P");
            ctlReportType.Add("30 days before primary", "30P");
            ctlReportType.Add("10 days before primary", "10P");
            ctlReportType.Add("10 days before general", "10G");
            ctlReportType.Add("40 days before general", "40G");
            ctlReportType.Add("Annual Report", "ANN");
            ctlReportType.Add("Supplemental Report", "SUP");
            ((ComboBox)ctlReportType).DropDownWidth += 100;
            layout.x += 10;
            layout.CreateLabel("Notary Name", 115);
            ctlNotaryName = layout.CreateTextBox(null, 100, 100);
            layout.x += 10;
            layout.CreateLabel("Notarized City", 115);
            ctlNotaryCity = layout.CreateTextBox(null, 100, 100);
            layout.x += 10;
            layout.CreateLabel("Notarized State", 115);
            ctlNotaryState = layout.CreateTextBox(null, 100, 100);
            ctlNotaryState.Text = "LA";
            layout.x += 10;
            layout.CreateLabel("Elections:", 115, true);
            ctlPrimaryElection = layout.CreateComboBox("Primary", 100, 100);
            ctlPrimaryElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("P"))
                    ctlPrimaryElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlPrimaryElection.SetIndex_Id(0);
            ctlGeneralElection = layout.CreateComboBox("General", 100, 100);
            ctlGeneralElection.Add("<none>", 0, "");
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                if (context.global.sqlelection.ElectionFECCode.Text.StartsWith("G"))
                    ctlGeneralElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data,
                            context.global.sqlelection.ElectionDate.Data.ToString("yyyyMMdd"));
            }
            ctlGeneralElection.SetIndex_Id(0);
            layout.x += 10;
            layout.CreateLabel("Amendment", 115);
            ctlAmendment = layout.CreateCheckBox(null);
            layout.CloseColumn();
        }

        /// <summary>
        /// Fills ElectionPrimDate and ElectionDate from the election table by matching the owning
        /// form's begin year. The builders are not involved; this reads the table on its own.
        /// </summary>
        public void SetElectionDates()
        {
            for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                // The comparison is on the whole string and is case-sensitive. For a begin time in
                // 2020 the method builds "P2020" and "G2020", which match only codes exactly equal
                // to those strings, not "P2020A". If several rows match, the last one read wins;
                // if none match, the field keeps its previous value, which on a new panel is the
                // construction time. A null FormDate throws NullReferenceException here.
                if (("P" + this.FormDate.XctlBeginTime.Value.ToString("yyyy")) == context.global.sqlelection.ElectionFECCode.Text)
                    this.ElectionPrimDate = context.global.sqlelection.ElectionDate.Data;
                if (("G" + this.FormDate.XctlBeginTime.Value.ToString("yyyy")) == context.global.sqlelection.ElectionFECCode.Text)
                    this.ElectionDate = context.global.sqlelection.ElectionDate.Data;
            }
        }
        #endregion

        //-----------------------------------------------------------------------------------------
        #region Method - Validate()
        //-----------------------------------------------------------------------------------------
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // The checks run in a fixed order and stop at the first failure, which shows one
            // message and returns Abort. A check is skipped when its control is null, meaning the
            // builder for this Rptid did not create it. For example, Rptid 0 creates none of these
            // controls and always gets OK, while Rptid 1 must pass all five.
            if (ctlReportType != null)
            {
                // -1 means no item is selected; any listed title is an acceptable choice.
                if (ctlReportType.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select report type.");
                    return DialogResult.Abort;
                }
            }
            if (ctlNotaryName != null)
            {
                // Trim makes a name made up only of spaces count as empty.
                if (ctlNotaryName.Text.Trim() == String.Empty)
                {
                    MessageBox.Show("Please provide the name of the notary.");
                    return DialogResult.Abort;
                }
            }
            if (ctlNotaryState != null)
            {
                if (ctlNotaryState.Text.Trim() == String.Empty)
                {
                    MessageBox.Show("Please provide the name of the state where the notary signed.");
                    return DialogResult.Abort;
                }
            }
            if (ctlGeneralElection != null)
            {
                if (ctlGeneralElection.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please provide the name of the General Election.");
                    return DialogResult.Abort;
                }
            }
            if (ctlPrimaryElection != null)
            {
                if (ctlPrimaryElection.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please provide the name of the Primary Election.");
                    return DialogResult.Abort;
                }
            }
            // Reached only when every created control has passed its check.
            return DialogResult.OK;
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        #region Method - VerifyParameters()
        //-----------------------------------------------------------------------------------------
        public override void VerifyParameters()
        {
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        #region Member Data
        //-----------------------------------------------------------------------------------------
        public ExtDesk_CheckBox ctlAmendment;
        /// <summary>
        /// Created only by the form 102 builder.
        /// </summary>
        public ExtDesk_CheckBox ctlFinalReport_After;
        /// <summary>
        /// Created by the form 101 and form 102 builders.
        /// </summary>
        public ExtDesk_CheckBox ctlFinalReport_Unopposed;
        public ExtDesk_CheckBox ctlFinalReport_Withdrawn;
        /// <summary>
        /// Created by the builders for forms 100 to 104, but not by F200 or F201.
        /// </summary>
        public ExtDesk_CheckBox ctlSupressCoverPage2;
        public ExtDesk_ComboBox ctlGeneralElection;
        /// <summary>
        /// Created only by F103, with the item codes Major, District and Other.
        /// </summary>
        public ExtDesk_ComboBox ctlOffice;
        public ExtDesk_ComboBox ctlPrimaryElection;
        /// <summary>
        /// Created by F101, F102 and F201, with item codes such as 180P, 10G or ANN.
        /// </summary>
        public ExtDesk_ComboBox ctlReportType;
        public ExtDesk_DateTimePicker ctlElectionDate;
        public ExtDesk_DateTimePicker ctlElectionPrimDate;
        /// <summary>
        /// Created only by F102, where it starts at 0.00 with two decimal places.
        /// </summary>
        public ExtDesk_DecimalBox ctlBeginningCash;
        /// <summary>
        /// Assigned by the builders for forms 100 to 104, not by F200 or F201.
        /// </summary>
        public ExtDesk_Label ctlLblChair;
        public ExtDesk_PhoneBox ctlChairpersonPhone;
        public ExtDesk_TextBox ctlChairperson;
        public ExtDesk_TextBox ctlCity;
        public ExtDesk_TextBox ctlLocation;
        /// <summary>
        /// Created only by F200.
        /// </summary>
        public ExtDesk_TextBox ctlMembers;
        public ExtDesk_TextBox ctlNotaryCity;
        /// <summary>
        /// Created by F101 and F201; Validate rejects an empty or whitespace-only value.
        /// </summary>
        public ExtDesk_TextBox ctlNotaryName;
        /// <summary>
        /// Created by F101 and F201 and prefilled with LA.
        /// </summary>
        public ExtDesk_TextBox ctlNotaryState;
        public ExtDesk_TextBox ctlOfficeSought;
        public ExtDesk_TextBox ctlState;
        public ExtDesk_TextBox ctlStreet1;
        public ExtDesk_TextBox ctlStreet2;
        public ExtDesk_TextBox ctlZipCode;
        /// <summary>
        /// Chooses the layout in PrepareControls and is fixed from construction onward.
        /// </summary>
        private int Rptid;
        public bool ShowDates = false;
        /// <summary>
        /// Both dates start at the construction time and change only when SetElectionDates finds an
        /// exactly matching election code.
        /// </summary>
        public DateTime ElectionDate = DateTime.Now;
        public DateTime ElectionPrimDate = DateTime.Now;
        /// <summary>
        /// Owning state form. SetElectionDates reads its XctlBeginTime, so it must be non-null and
        /// have that value set before SetElectionDates is called.
        /// </summary>
        private TrlDesk_Compact_Disclosure_State FormDate;
        #endregion
    }
}
