/*
 * Card for creating or updating a candidate record with name parts, party, office, district and
 * filer id fields, plus a side panel of FEC instructions and a search link. Changing either office
 * combo sets the Federal Candidate box from the chosen office. The filer id key handler checks
 * that the first letter matches the legacy office code. Leaving any name box rebuilds the
 * read-only full name as "Last, First Middle". The combos are filled from the global office type
 * table and from the party and legacy office tables that the card loads itself. Applying saves
 * through the standard path and then refreshes the global candidate list.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Candidate : TrlDesk_Panel_Card
    {

        ExtDesk_CheckBox ctlfederalOffice;
        ExtDesk_ComboBox ctlOffice;
        ExtDesk_ComboBox ctlOfficeLegacy;
        ExtDesk_ComboBox ctlParty;
        public ExtDesk_GroupBox ctlGroup1;
        public ExtDesk_GroupBox ctlGroup2;
        ExtDesk_Label ctlInstructions;
        ExtDesk_LinkLabel ctlLinkLabel;
        ExtDesk_MaskedTextBox ctlCD;
        ExtDesk_TextBox ctlFilerId;
        ExtDesk_TextBox ctlLastName;
        ExtDesk_TextBox ctlFirstName;
        ExtDesk_TextBox ctlMiddleName;
        ExtDesk_TextBox ctlLastFirstMiddleName;
        /// <summary>
        /// These three table objects belong to this card. The office combo instead reads the shared
        /// table on context.@global.
        /// </summary>
        TrlCore_SqlTable_Candidate sqlcandidate;
        TrlCore_SqlTable_FECOfficeType sqlfecofficetype;
        TrlCore_SqlTable_PartyType sqlpartytype;


        public TrlDesk_Card_Candidate(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            sqlcandidate = new TrlCore_SqlTable_Candidate(context, true);
            sqlfecofficetype = new TrlCore_SqlTable_FECOfficeType(context, true);
            sqlpartytype = new TrlCore_SqlTable_PartyType(context, true);
            WindowId = 51981;
            WindowPreferenceVersion = 1;
            IncludeTabControl = false;
            ShowSaveButton = true;
            ShowCancelButton = true;
            ShowSaveAndCloseButton = true;
            sqltable = sqlcandidate;
        }


        public override void ActionApply()
        {
            StandardApply();
            // The refresh runs after the save, so the global list includes the new or changed
            // candidate.
            context.@global.GetCandidates(true);
        }


        public override string GetTransactionDescription()
        {
            string strDescription;
            // CreateNewFlag picks the verb, which gives "Create Candidate " or "Update Candidate
            // ", each with a trailing space.
            if (CreateNewFlag == true) strDescription = "Create "; else strDescription = "Update ";
            strDescription += "Candidate ";
            return strDescription;
        }


        void OnClick_OpenFECSearch(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
        {
            string strUrl = "http://www.fec.gov/finance/disclosure/candcmte_info.shtml";
            Process.Start(strUrl);
        }


        public void OnIndexChanged_OfficeType(object sender, EventArgs evArgs)
        {
            // Returns when nothing is selected, for example while the list is being cleared, so
            // the checkbox keeps its value.
            if (ctlOffice.SelectedIndex == -1) return;
            switch (ctlOffice.GetId())
            {
                // Office ids 10518, 10519 and 10526 check the box. Any other id clears it.
                case 10518: //Hus
                case 10519:
                case 10526: //Sen
                    ctlfederalOffice.Checked = true;
                    break;
                default:
                    ctlfederalOffice.Checked = false;
                    break;
            }
        }


        public void OnIndexChanged_OfficeTypeLegacy(object sender, EventArgs evArgs)
        {
            if (ctlOfficeLegacy.SelectedIndex == -1) return;
            // This switch works on the legacy combo's code rather than its id. H, P and S check
            // the box, and any other code, such as O or C from the instructions, clears it.
            switch (ctlOfficeLegacy.GetCode())
            {
                case "H":
                    ctlfederalOffice.Checked = true;
                    break;
                case "P":
                    ctlfederalOffice.Checked = true;
                    break;
                case "S":
                    ctlfederalOffice.Checked = true;
                    break;
                default:
                    ctlfederalOffice.Checked = false;
                    break;
            }
        }


        /// <summary>
        /// Runs on every key release in the filer id box. The legacy office must be chosen first,
        /// because its code is what the first letter is checked against.
        /// </summary>
        void OnKeyUpFilerId(object sender, KeyEventArgs keyeventargs)
        {
            try
            {
                // The caret position is saved now because rewriting Text below moves it.
                int intStart = ctlFilerId.SelectionStart;
                if (ctlOfficeLegacy.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select an office type before entering Filer id.");
                    ctlFilerId.Text = "";
                    return;
                }
                string strcode = ctlOfficeLegacy.GetCode();
                string strletter = ctlFilerId.Text.Trim();
                // With an empty box there is nothing to check, so the text is neither cleared nor
                // uppercased.
                if (strletter.Length == 0) return;
                strletter = strletter.Substring(0, 1);
                // Example: with legacy code "H", typing "s1" gives "S", which is not "H", so a
                // message is shown and the box is cleared. Typing "h1" matches and the box becomes
                // "H1".
                if (strletter.ToUpper() != strcode)
                {
                    MessageBox.Show("( " + strletter + " ) is an invalid Filer ID number for ( " + ctlOfficeLegacy.Text + " )\nPlease read the given instructions.");
                    ctlFilerId.Text = "";
                }
                ctlFilerId.Focus();
                ctlFilerId.Text = ctlFilerId.Text.ToUpper();
                ctlFilerId.SelectionStart = intStart;
            }
            catch (System.Exception exception)
            {
                // While the app is shutting down after a failed reconnect, the exception is
                // rethrown instead of being reported.
                if (context.@global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }


        public void OnLeave_Name(object sender, EventArgs evArgs)
        {
            // Example: last "A", first "B" and middle "C" give "A, B C". With middle empty the
            // result is "A, B". With every part empty it is ", ".
            string strName = ctlLastName.Text;
            strName += ", ";
            strName += ctlFirstName.Text;
            if (ctlMiddleName.Text != "") strName += " " + ctlMiddleName.Text;
            ctlLastFirstMiddleName.AssignIfDifferent(strName);
        }


        /// <summary>
        /// Controls are created in display order inside two columns. The name handlers are
        /// registered last, after every bound box exists.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);
            layout.OpenSection();
            // First Column
            layout.OpenColumn();
            ctlGroup1 = layout.OpenGroup("New Candidate");
            layout.CreateTextBox("Prefix", 100, sqlcandidate.Title, true, 0, 0);
            ctlFirstName = layout.CreateTextBox("First Name", 240, sqlcandidate.FirstName, true, 0, 0);
            ctlMiddleName = layout.CreateTextBox("Middle Name", 240, sqlcandidate.MiddleName, true, 0, 0);
            ctlLastName = layout.CreateTextBox("Last Name", 240, sqlcandidate.LastName, true, 0, 0);
            layout.CreateTextBox("Suffix", 100, sqlcandidate.Suffix, true, 0, 0);
            ctlLastFirstMiddleName = layout.CreateTextBox("Full Name", 240, sqlcandidate.LastFirstMiddleName, true, 0, 0);
            // Read-only because OnLeave_Name is the only code that writes this field.
            ctlLastFirstMiddleName.ReadOnly = true;
            ctlParty = layout.CreateComboBox("Party", 240, 0, sqlcandidate.CandidatePartyTypeCode);
            // Widens only the open drop-down list by 125 pixels; the combo itself stays 240 wide.
            ctlParty.DropDownWidth = ctlParty.DropDownWidth + 125;
            // Each combo is filled right after it is created, before the next control is laid out.
            PrepareControls_Party();
            ctlOffice = layout.CreateComboBox("Office", 240, 0, sqlcandidate.OfficeTypeId);
            ctlOffice.RegisterSelectedIndexChanged(OnIndexChanged_OfficeType);
            ctlOffice.DropDownWidth = 250;
            PrepareControls_Office();
            ctlOfficeLegacy = layout.CreateComboBox("Office (Legacy)", 240, 0, sqlcandidate.CandidateOfficeTypeCode);
            ctlOfficeLegacy.RegisterSelectedIndexChanged(OnIndexChanged_OfficeTypeLegacy);
            PrepareControls_OfficeLegacy();
            layout.CreateTextBox("State/CD/LD", 37, sqlcandidate.CandidateOfficeState, false, 0, 0);
            // The district box has no label and sits on the State/CD/LD line. Its "00" mask allows
            // only digits, two at most, and Validate enforces the length.
            ctlCD = layout.CreateMaskedTextBox(null, 37, sqlcandidate.CandidateOfficeDistrict, false);
            ctlCD.Mask = "00";
            layout.CreateTextBox(null, 37, sqlcandidate.CandidateLocalDistrict, true, 0, 0);
            ctlFilerId = layout.CreateTextBox("Filer ID (H,S,P,C)", 115, sqlcandidate.CandidateFilerId, true, 0, 0);
            ctlFilerId.RegisterKeyUp(OnKeyUpFilerId);
            ctlfederalOffice = layout.CreateCheckBox("Federal Candidate", 150, sqlcandidate.CandidateFederalFlag);
            // Sets the default after binding; the office handlers change it later.
            ctlfederalOffice.Checked = true;
            layout.CreateTextBox("Committee Name", 240, sqlcandidate.CommitteeName, true, 0, 0);
            layout.CloseGroup();
            layout.CloseColumn();
            // Second Column
            layout.OpenColumn();
            ctlGroup2 = layout.OpenGroup("Instructions");
            ctlLinkLabel = layout.CreateLinkLabel("Fec Search", "http://www.fec.gov/finance/disclosure/candcmte_info.shtml");
            ctlLinkLabel.RegisterLinkClicked(OnClick_OpenFECSearch);
            layout.NewLine();
            ctlInstructions = layout.CreateLabel("When entering the (FilerID) the FEC id\nmust begin with one of the following:\n\nH - U.S. Representative\nS - U.S. Senator\nP - U.S. President\nO - Non-Federal Candidate\nC - PAC/PartyCommittee", 275);
            ctlInstructions.Height = ctlInstructions.Height + 100;
            layout.CloseGroup();
            layout.CloseColumn();
            layout.CloseSection();
            // Makes the two groups the same height so the columns line up.
            layout.SyncHeights(ctlGroup1, ctlGroup2);
            // RecordID 0 is treated as a new candidate. Otherwise the title shows the stored full
            // name and the id.
            if (sqlcandidate.RecordID == 0)
                Text = "Create New Federal or Local Candidate Card";
            else
                Text = sqlcandidate.LastFirstMiddleName.Text + " (" + sqlcandidate.RecordID.ToString() + ") Candidate Card";
            ctlLastName.RegisterLeave(OnLeave_Name);
            ctlFirstName.RegisterLeave(OnLeave_Name);
            ctlMiddleName.RegisterLeave(OnLeave_Name);
        }


        public void PrepareControls_Office()
        {
            TrlCore_SqlTable_OfficeType sqlofficetype = context.@global.sqlofficetype;
            // BeginUpdate stops redraws while rows are added. The finally block ensures EndUpdate
            // runs even if a row read throws.
            ctlOffice.BeginUpdate();
            try
            {
                for (int row = 0; row < sqlofficetype.dtable.Rows.Count; row++)
                {
                    sqlofficetype.GetData(row);
                    // When the logon committee's nation code is "IE", only rows with NationId 106
                    // are kept. For any other code, only rows with NationId 1 are kept.
                    switch (context.@global.sqlcommitteeLogon.NationCode.Text)
                    {
                        case "IE":
                            if (sqlofficetype.NationId.Data != 106) continue;
                            break;
                        default:
                            if (sqlofficetype.NationId.Data != 1) continue;
                            break;
                    }
                    // Items carry the numeric OfficeTypeId, which OnIndexChanged_OfficeType reads
                    // with GetId.
                    ctlOffice.Add(sqlofficetype.OfficeDescription.Text, sqlofficetype.OfficeTypeId.Data);
                }
            }
            finally
            {
                ctlOffice.EndUpdate();
            }
        }


        public void PrepareControls_OfficeLegacy()
        {
            // Unlike the office table, this table is loaded here on every call before its rows are
            // read.
            sqlfecofficetype.DoEvents = false;
            sqlfecofficetype.SqlLoad();
            for (int row = 0; row < sqlfecofficetype.dtable.Rows.Count; row++)
            {
                sqlfecofficetype.GetData(row);
                // The FEC type code is stored as the item's code, which the office and filer id
                // checks read with GetCode.
                ctlOfficeLegacy.Add(sqlfecofficetype.OfficeDescription.Text, sqlfecofficetype.OfficeTypeId.Data, sqlfecofficetype.FECTypeCode.Text);
            }
        }


        public void PrepareControls_Party()
        {
            sqlpartytype.DoEvents = false;
            sqlpartytype.SqlLoad();
            for (int row = 0; row < sqlpartytype.dtable.Rows.Count; row++)
            {
                sqlpartytype.GetData(row);
                // Party items are keyed by the text code, which matches the CandidatePartyTypeCode
                // column they bind to.
                ctlParty.Add(sqlpartytype.PartyType.Text, sqlpartytype.PartyTypeCode.Text);
            }
        }


        /// <summary>
        /// Overridden with an empty body, so this card adds nothing to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }


        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }


        public override int Validate()
        {
            // Both office combos must have a selection, even though only one of them is bound to
            // OfficeTypeId.
            if (ctlOffice.SelectedIndex == -1 || ctlOfficeLegacy.SelectedIndex == -1)
            {
                ExtDesk_Util.DisplayError("Please enter office type.");
                return 1;
            }
            string strValue = ctlCD.Text.Trim();
            // After trimming, an empty district (0 characters) or a full one (2) passes, and 1
            // character fails.
            if (strValue.Length == 1)
            {
                ExtDesk_Util.DisplayError("Invalid Congressional District, the CD must be a 2 digit number.");
                return 1;
            }
            return 0;
        }
    }
}
