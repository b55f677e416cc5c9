/*
 * Builds one Form 2 record for a disclosure report and lays out the grid columns that show these
 * records. The data comes from three places: the committee master in the context's global data,
 * the candidate's voter record and choices on the compact disclosure form. The constructor reads
 * the candidate's name and home address once. ActionNew_SqlTable then copies the candidate,
 * committee, authorized-committee and signature fields into sqlform2, and adds warnings to the
 * disclosure card for blank required values. PrepareTable must bind sqlform2, and
 * SpecifyAdditionalTables must supply the report table, before PrepareGrid or ActionNew_SqlTable
 * use them. Data, formcardDisclosure and formCompact are public fields that this class never
 * assigns, so the caller must set them.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;
using System.Windows.Forms;


namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM2 : TrlDesk_GridPanel
    {
        /// <summary>
        /// Supplies the election list and the related-committee rows that ActionNew_SqlTable reads;
        /// it must be assigned from outside before a record is built.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC Data;
        /// <summary>
        /// Receives the warnings raised for blank fields and is passed to the signature dialog.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formcardDisclosure; 
        /// <summary>
        /// Source of the amendment, address-changed, election and signature-date inputs read when a
        /// record is built.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        /// <summary>
        /// Parent report whose RecordID becomes FM2_RptId; assigned through
        /// SpecifyAdditionalTables.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        /// <summary>
        /// Typed view of the inherited sqltable, assigned in PrepareTable.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form2 sqlform2;
        /// <summary>
        /// Candidate contact's voter row with home address; it is loaded in the constructor and
        /// nothing in this class reloads it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_GridPanel_Fec_FM2(TrlCore_Context context)
    : base(context)
        {
            DeleteMessage = "No message should show up";
            // Hides the New and Delete buttons; in this class records are added by Create_Report.
            ShowButtonNew = false;
            ShowButtonDelete = false;
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // The home address is joined in and its five columns are selected along with the name
            // columns; these are the only voter values ActionNew_SqlTable reads.
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            // Reads the voter whose id is the committee master's candidate contact id.
            sqlvoter.SqlRead(null, context.global.sqlcommitteeMaster.CandidateContactId.Data);
        }

        /// <summary>
        /// Returns 0 without opening an editor; ActionNew_Panel is likewise empty, so all the work
        /// for a new record happens in ActionNew_SqlTable.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int fmresult = 0;
            return fmresult;
        }

        public override void ActionNew_Panel()
        {
        }

        /// <summary>
        /// Fills sqlform2 for a new Form 2 record, top to bottom; the form type is set first
        /// because every warning below is tagged with it.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            sqlform2.FM2_RptId.Data = sqldisclosurereport.RecordID;
            // A checked amendment box gives F2A, otherwise F2N; ctlAmendment must be a CheckBox
            // for the Checked read to work.
            if ((formCompact.ctlAmendment as CheckBox).Checked)
                sqlform2.FormType.Text = "F2A";
            else
                sqlform2.FormType.Text = "F2N";
            string formtype = sqlform2.FormType.Text;

            sqlform2.CandidateFecNumber.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
            // A blank or whitespace-only candidate number is reported as an Error, while the
            // committee checks below are Warnings; neither stops the record from being filled.
            if (sqlform2.CandidateFecNumber.Text.Trim() == "")
                formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype, "Error: Filer Candidate Id number is missing", context.global.sqlcommitteeMaster);
            sqlform2.CandidateLastName.Text = sqlvoter.LastName.Text;
            sqlform2.CandidateFirstName.Text = sqlvoter.FirstName.Text;
            sqlform2.CandidateMiddleName.Text = sqlvoter.MiddleName.Text;
            sqlform2.CandidatePrefix.Text = sqlvoter.Title.Text;
            sqlform2.CandidateSuffix.Text = sqlvoter.Suffix.Text;
            // Vice-president fields are always blanked here.
            sqlform2.VicePresidentLastName.Text = "";
            sqlform2.VicePresidentFirstName.Text = "";
            sqlform2.VicePresidentMiddleName.Text = "";
            sqlform2.VicePresidentPrefix.Text = "";
            sqlform2.VicePresidentSuffix.Text = "";
            // X marks a changed address; an unchecked box gives an empty string.
            if ((formCompact.ctlCmmtAddressChanged as CheckBox).Checked)
                sqlform2.AddressChanged.Text = "X";
            else
                sqlform2.AddressChanged.Text = ""; 

            sqlform2.CandidateStreet1.Text = sqlvoter.sqladdressHome.Street.Text;
            sqlform2.CandidateStreet2.Text = sqlvoter.sqladdressHome.Street2.Text;
            sqlform2.CandidateCity.Text = sqlvoter.sqladdressHome.City.Text;
            sqlform2.CandidateState.Text = sqlvoter.sqladdressHome.State.Text;
            // Hyphens are removed, so a ZIP+4 such as 12345-6789 is stored as 123456789.
            sqlform2.CandidateZipCode.Text = sqlvoter.sqladdressHome.ZipCode.Text.Replace("-", "");

            sqlform2.CandidatePartyCode.Text = context.global.sqlcommitteeMaster.PartyCommitteePartyTypeCode.Text;

            // Maps the office id to a one-letter code; any id not listed leaves the office empty.
            switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
            {
                case 10526:// President
                    sqlform2.CandidateOffice.Text = "P"; break;
                case 10519:// House
                    sqlform2.CandidateOffice.Text = "H"; break;
                case 10518:// senate
                    sqlform2.CandidateOffice.Text = "S"; break;
                default:
                    sqlform2.CandidateOffice.Text = "";
                    break;
            }

            sqlform2.CandidateJurisdictionState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "Trl/Global.globaltrl.sqlcommitteeMaster.JurisdictionCD.Text  " + context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            // District is set only when the text is non-empty; non-numeric or whitespace-only text
            // reaches int.Parse, which throws FormatException.
            if (context.global.sqlcommitteeMaster.JurisdictionCD.Text != "")
                sqlform2.CandidateJurisdictionDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            // The year comes as a string from the election selected in ctlElection and is parsed
            // to an int, so an election without a parseable year throws here.
            sqlform2.YearOfElection.Data = int.Parse(Data.sqlelection.GetElectionDateStringYear(formCompact.ctlElection.GetId()));

            sqlform2.CommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlform2.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            // Name, street 1, city, state and zip are each checked for blank text; street 2 is
            // copied without a check.
            if (sqlform2.CommitteeName.Text.Trim() == "")
                        formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype,
                    "Warning: Committee Name is missing",
                            context.global.sqlcommitteeMaster);

            sqlform2.CommitteeStreet1.Text = context.global.sqlcommitteeMaster.Address1.Text;
            if (sqlform2.CommitteeStreet1.Text.Trim() == "")
                formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype,
                    "Warning: Committee address is missing",
                    context.global.sqlcommitteeMaster);
            sqlform2.CommitteeStreet2.Text = context.global.sqlcommitteeMaster.Address2.Text;
            sqlform2.CommitteeCity.Text = context.global.sqlcommitteeMaster.City.Text;
            if (sqlform2.CommitteeCity.Text.Trim() == "")
                    formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype,
                        "Warning: Committee City is missing",
                        context.global.sqlcommitteeMaster);

            sqlform2.CommitteeState.Text = context.global.sqlcommitteeMaster.State.Text;
            if (sqlform2.CommitteeState.Text.Trim() == "")
                formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype,
                "Warning: Committee state is missing",
                context.global.sqlcommitteeMaster);

            // Hyphens are stripped before the blank check, so a zip made only of hyphens is also
            // warned as missing.
            sqlform2.CommitteeZipCode.Text = context.global.sqlcommitteeMaster.ZipCode.Text.Replace("-", "");
            if (sqlform2.CommitteeZipCode.Text.Trim() == "")
                formcardDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formtype,
                "Warning: Committee zip is missing",
                context.global.sqlcommitteeMaster);

            // When any related-committee rows exist, the authorized committee comes from the first
            // one; GetData(0) loads that row into sqlcommitteeChild before its fields are read.
            if (Data.sqlcommitteerelated.dtable.Rows.Count != 0)
            {
                Data.sqlcommitteerelated.GetData(0);

                sqlform2.AuthCommitteeFecNumber.Text = Data.sqlcommitteerelated.sqlcommitteeChild.FECNumber.Text;
                sqlform2.AuthCommitteeName.Text = Data.sqlcommitteerelated.sqlcommitteeChild.CommitteeName.Text;
                sqlform2.AuthCommitteeStreet1.Text = Data.sqlcommitteerelated.sqlcommitteeChild.Address1.Text; 
                sqlform2.AuthCommitteeStreet2.Text = Data.sqlcommitteerelated.sqlcommitteeChild.Address2.Text;
                sqlform2.AuthCommitteeCity.Text = Data.sqlcommitteerelated.sqlcommitteeChild.City.Text;
                sqlform2.AuthCommitteeState.Text = Data.sqlcommitteerelated.sqlcommitteeChild.State.Text;
                // This zip goes through ExtCore_String.Substring with start 0 and length 5, unlike
                // the hyphen stripping used for the candidate and committee zips.
                sqlform2.AuthCommitteeZipCode.Text = ExtCore_String.Substring(context, Data.sqlcommitteerelated.sqlcommitteeChild.ZipCode.Text, 0, 5);
            }
            else
            {
                // With no related rows, the master's affiliated organization is used when its name
                // is non-blank; otherwise the AuthCommittee fields are not assigned and keep
                // whatever sqlform2 already holds.
                if (context.global.sqlcommitteeMaster.AffiliatedOrgName.Text.Trim() != "")
                {
                    sqlform2.AuthCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.AffiliatedOrgId.Text;
                    sqlform2.AuthCommitteeName.Text = context.global.sqlcommitteeMaster.AffiliatedOrgName.Text;
                    sqlform2.AuthCommitteeStreet1.Text = context.global.sqlcommitteeMaster.AffiliatedOrgAddress.Text;
                    sqlform2.AuthCommitteeStreet2.Text = context.global.sqlcommitteeMaster.AffiliatedOrgAddress2.Text;
                    sqlform2.AuthCommitteeCity.Text = context.global.sqlcommitteeMaster.AffiliatedOrgCity.Text;
                    sqlform2.AuthCommitteeState.Text = context.global.sqlcommitteeMaster.AffiliatedOrgState.Text;
                    sqlform2.AuthCommitteeZipCode.Text = ExtCore_String.Substring(context, context.global.sqlcommitteeMaster.AffiliatedOrgZip.Text, 0, 5);
                }
            }

            // YesNo prompt with Yes as the default button; it can only return Yes or No, so
            // exactly one of the two branches below runs, and the answer picks where the signature
            // name and date come from.
            System.Windows.Forms.DialogResult Sgn = MessageBox.Show(
                "Is the Candidate's Signed Name different than what is in the voter list?\nOr is the Date different than todays date?",
                "Notice",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

            if (Sgn == DialogResult.Yes)
            {
                // Yes opens a modal dialog seeded with the voter row; the signed name and date are
                // copied after it closes, and finally frees the dialog even if parsing the date
                // throws.
                TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned fmC = new TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned(
                    context, formcardDisclosure, sqlvoter);
                fmC.LaunchAsModalDialog();
                try
                {
                    sqlform2.SignatureLastName.Text = (fmC.ctlNameLast.Text);
                    sqlform2.SignatureFirstName.Text = (fmC.ctlNameFirst.Text);
                    sqlform2.SignatureMiddleName.Text = (fmC.ctlNameMiddle.Text);
                    sqlform2.SignaturePrefix.Text = (fmC.ctlNamePrefix.Text);
                    sqlform2.SignatureSuffix.Text = (fmC.ctlNameSuffix.Text);
                    // The date becomes an eight-digit yyyyMMdd integer (year, then month, then
                    // day), so a later date is always a larger number.
                    sqlform2.DateSigned.Data = int.Parse(fmC.ctlDate.Value.ToString("yyyyMMdd"));
                }
                finally
                {
                    fmC.FreeResources();
                }
            }

            if (Sgn == DialogResult.No)  // Default to Candidate Contact Voter Name and the form's signature date
            {
                sqlform2.SignatureLastName.Text = sqlvoter.LastName.Text;
                sqlform2.SignatureFirstName.Text = sqlvoter.FirstName.Text;
                sqlform2.SignatureMiddleName.Text = sqlvoter.MiddleName.Text;
                sqlform2.SignaturePrefix.Text = sqlvoter.Title.Text;
                sqlform2.SignatureSuffix.Text = sqlvoter.Suffix.Text;
                // Same yyyyMMdd integer form as the dialog branch, taken from the compact form's
                // signature date picker.
                sqlform2.DateSigned.Data = int.Parse(formCompact.ctlSignatureDate.Value.ToString("yyyyMMdd"));
            }
        }

        /// <summary>
        /// Adds the Form 2 record through the inherited ActionNew. The Form 2S panel builds its
        /// report only when more than one related-committee row exists; gridpanelF2S is passed by
        /// ref but never reassigned.
        /// </summary>
        public void Create_Report(ref TrlDesk_GridPanel_Fec_FM2S gridpanelF2S)
        {
            ActionNew();
            if(Data.sqlcommitteerelated.dtable.Rows.Count>1) gridpanelF2S.Create_Report();
            
        }

        public override void PrepareGrid()
        {
            // Caption first, then one text column per sqlform2 field with a header and width; the
            // grid is then set to a width of 515 whatever the column widths add up to.
            Datagridunit.SetCaptionText("Form 2 - Statement of Candidacy");
            Datagridunit.CreateTextBoxColumn(sqlform2.FM2_Identity, "ID", 30); 
            Datagridunit.CreateTextBoxColumn(sqlform2.FM2_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlform2.FormType, "Form Type", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateFecNumber, "FEC Cand Id", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateLastName, "Cand Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateFirstName, "Cand First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateMiddleName, "Cand Middle Name", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidatePrefix, "Cand Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateSuffix, "Cand Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.VicePresidentLastName, "VP Last Name ", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.VicePresidentFirstName, "VP First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.VicePresidentMiddleName, "VP Middle", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.VicePresidentPrefix, "VP Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.VicePresidentSuffix, "VP Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.AddressChanged, "Change of Address", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateStreet1, "Cand Address 1", 120);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateStreet2, "Cand Address 2", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateCity, "Cand City", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateState, "Cand State", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateZipCode, "Cand Zip", 70);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidatePartyCode, "Party", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateOffice, "Office", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateJurisdictionState, "State", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CandidateJurisdictionDistrict, "District", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.YearOfElection, "Elect Yr", 55);

            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeFecNumber, "Committee Id", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeName, "Committee Name", 100);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeStreet1, "Committee Address 1", 120);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeStreet2, "Committee Address 2", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeCity, "Committee City", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeState, "Committee State", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.CommitteeZipCode, "Committee Zip", 70);

            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeFecNumber, "Auth Committee FEC Id", 55);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeName, "Auth Committee Name", 100);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeStreet1, "Auth Address 1", 120);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeStreet2, "Auth Address 2", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeCity, "Auth City", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeState, "Auth State", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.AuthCommitteeZipCode, "Auth Zip", 70);

            Datagridunit.CreateTextBoxColumn(sqlform2.SignatureLastName, "Cand Signed Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.SignatureFirstName, "Cand Signed First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlform2.SignatureMiddleName, "Cand Signed Middle Name", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.SignaturePrefix, "Cand Signed Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.SignatureSuffix, "Cand Signed Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlform2.DateSigned, "Signed Date", 60);
            this.Datagridunit.Width = 515;
        }



        public override void PreparePanel()
        {
        }

        public override void PrepareTable()
        {
            // Binds the typed Form 2 table; the explicit cast throws InvalidCastException if
            // sqltable is another type, and PrepareGrid and ActionNew_SqlTable need this done
            // first.
            sqlform2 = (TrlCore_SqlTable_FEC_Form2)sqltable;
        }

        /// <summary>
        /// Must be called before ActionNew_SqlTable, which reads RecordID from the stored report
        /// table.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            sqldisclosurereport = sqlfecdisclosurereport;
        }

    }
}
