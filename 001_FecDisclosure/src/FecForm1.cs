using System;
using System.Text;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// FEC Form 1, statement of organization: the committee, its candidate, affiliated committee,
    /// custodian of records, treasurer, designated agent and banks, from the committee set up and
    /// the data GetData_Form1 loads.
    /// </summary>
    public class FecForm1 : FecForm
    {
        public FecForm1(TrlCore_Context context, FecReport fecreport) : base(context, fecreport)
        {
        }

        public override void Generate()
        {
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
            FormHeader = new FecFormHeader(context, this);
            FormHeader.Generate();

            FecFormText = new FecFormText(context, FecReport);
            FecFormText.Generate();

            TrlCore_SqlTable_Committee committee = context.global.sqlcommitteeMaster;
            string strPrefix = "", strFirst = "", strMiddle = "", strLast = "", strSuffix = "";

            SqlForm1.FormType.Text = SqlDisc.AmendedReport.Data ? "F1A" : "F1N";
            SqlForm1.FecNumber.Text = committee.FECNumber.Text;
            SqlForm1.CommitteeNameChanged.Data = SqlDisc.CommitteeNameChanged.Data;
            SqlForm1.CommitteeName.Assign_Truncate(committee.CommitteeName.Text);
            SqlForm1.CommitteeAddressChanged.Data = SqlDisc.AddressChanged.Data;
            SqlForm1.Street1.Assign_Truncate(committee.Address1.Text);
            SqlForm1.Street2.Assign_Truncate(committee.Address2.Text);
            SqlForm1.City.Assign_Truncate(committee.City.Text);
            SqlForm1.State.Assign_Truncate(committee.State.Text);
            SqlForm1.ZipCode.Assign_Truncate(committee.ZipCode.Text.Replace("-", ""));
            SqlForm1.CommitteeEmailChanged.Data = SqlDisc.CommitteeEmailChanged.Data;
            SqlForm1.CommitteeEmail.Assign_Truncate(committee.EMail.Text);
            SqlForm1.CommitteeWebsiteChanged.Data = SqlDisc.CommitteeWebsiteChanged.Data;
            SqlForm1.CommitteeWebsite.Assign_Truncate(committee.WebSite.Text);
            SqlForm1.EffectiveDate.Data = SqlDisc.DateEffective.Data;

            // The treasurer signs the statement.
            SqlForm1.SignatureLastName.Assign_Truncate(committee.sqlvoterTreasurer.LastName.Text);
            SqlForm1.SignatureFirstName.Assign_Truncate(committee.sqlvoterTreasurer.FirstName.Text);
            SqlForm1.SignatureMiddleName.Assign_Truncate(committee.sqlvoterTreasurer.MiddleName.Text);
            SqlForm1.SignaturePrefix.Assign_Truncate(committee.sqlvoterTreasurer.Title.Text);
            SqlForm1.SignatureSuffix.Assign_Truncate(committee.sqlvoterTreasurer.Suffix.Text);
            SqlForm1.SignatureDate.Data = SqlDisc.SignatureDate.Data;

            // Line 5: type of committee and its candidate.
            SqlForm1.CommitteeType.Assign_Truncate(committee.CommitteeTypeCode.Text);
            SqlForm1.CandidateFecNumber.Text = committee.CandidateFECNumber.Text;
            ExtCore_Util.ExtractNameParts(context, committee.CandidateName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
            SqlForm1.CandidateLastName.Assign_Truncate(strLast);
            SqlForm1.CandidateFirstName.Assign_Truncate(strFirst);
            SqlForm1.CandidateMiddleName.Assign_Truncate(strMiddle);
            SqlForm1.CandidatePrefix.Assign_Truncate(strPrefix);
            SqlForm1.CandidateSuffix.Assign_Truncate(strSuffix);
            switch (committee.OfficeSought.Data)
            {
                case (int)TrlCore_Enum_Office.US_Representative: SqlForm1.CandidateOffice.Text = "H"; break;
                case (int)TrlCore_Enum_Office.US_Senator: SqlForm1.CandidateOffice.Text = "S"; break;
                case (int)TrlCore_Enum_Office.US_President: SqlForm1.CandidateOffice.Text = "P"; break;
                default: SqlForm1.CandidateOffice.Text = ""; break;
            }
            SqlForm1.CandidateState.Assign_Truncate(committee.JurisdictionState.Text);
            if (committee.JurisdictionCD.Text.Trim() != "")
            {
                SqlForm1.CandidateDistrict.Data = int.Parse(committee.JurisdictionCD.Text.Trim());
            }
            SqlForm1.PartyCode.Assign_Truncate(committee.PartyCommitteePartyTypeCode.Text);
            SqlForm1.PartyType.Assign_Truncate(committee.PartyCommitteeTypeCode.Text);
            // A committee with a connected organization is a separate segregated fund (5e);
            // otherwise it is a nonconnected committee (5f).
            SqlForm1.OrganizationType.Assign_Truncate(committee.OrganizationType.Text);
            if (committee.OrganizationType.Text.Trim() != "")
            {
                SqlForm1.LobbyistRegistrantPac_5e.Data = SqlDisc.Form1CmmtIsLobbyistRegistrantPAC.Data;
            }
            else
            {
                SqlForm1.LobbyistRegistrantPac_5f.Data = SqlDisc.Form1CmmtIsLobbyistRegistrantPAC.Data;
            }
            SqlForm1.LeadershipPAC.Text = committee.flgLeadershipPAC.Data ? "X" : "";

            // Line 6: the first related committee, else the affiliated organization of the set up.
            if (SqlCommitteeRelated.dtable.Rows.Count != 0)
            {
                SqlCommitteeRelated.GetData(0);
                SqlForm1.AffiliatedCommitteeFecNumber.Text = SqlCommitteeRelated.sqlcommitteeChild.FECNumber.Text;
                SqlForm1.AffiliatedCommitteeName.Assign_Truncate(SqlCommitteeRelated.sqlcommitteeChild.CommitteeName.Text);
                SqlForm1.AffiliatedStreet1.Assign_Truncate(SqlCommitteeRelated.sqlcommitteeChild.Address1.Text);
                SqlForm1.AffiliatedStreet2.Assign_Truncate(SqlCommitteeRelated.sqlcommitteeChild.Address2.Text);
                SqlForm1.AffiliatedCity.Assign_Truncate(SqlCommitteeRelated.sqlcommitteeChild.City.Text);
                SqlForm1.AffiliatedState.Assign_Truncate(SqlCommitteeRelated.sqlcommitteeChild.State.Text);
                SqlForm1.AffiliatedZipCode.Text = ExtCore_String.Substring(context, SqlCommitteeRelated.sqlcommitteeChild.ZipCode.Text, 0, 5);
                SqlForm1.AffiliatedRelationshipCode.Assign_Truncate(SqlCommitteeRelated.sqlcommitteerelationship.RelationshipCode.Text);
            }
            else if (committee.AffiliatedOrgName.Text.Trim() != "")
            {
                SqlForm1.AffiliatedCommitteeFecNumber.Text = committee.AffiliatedOrgId.Text;
                SqlForm1.AffiliatedCommitteeName.Assign_Truncate(committee.AffiliatedOrgName.Text);
                SqlForm1.AffiliatedStreet1.Assign_Truncate(committee.AffiliatedOrgAddress.Text);
                SqlForm1.AffiliatedStreet2.Assign_Truncate(committee.AffiliatedOrgAddress2.Text);
                SqlForm1.AffiliatedCity.Assign_Truncate(committee.AffiliatedOrgCity.Text);
                SqlForm1.AffiliatedState.Assign_Truncate(committee.AffiliatedOrgState.Text);
                SqlForm1.AffiliatedZipCode.Text = ExtCore_String.Substring(context, committee.AffiliatedOrgZip.Text, 0, 5);
                SqlForm1.AffiliatedRelationshipCode.Assign_Truncate(committee.AffiliatedOrgType.Text);
            }

            // Line 7: custodian of records.
            strPrefix = strFirst = strMiddle = strLast = strSuffix = "";
            ExtCore_Util.ExtractNameParts(context, committee.CustodianOfRecordsName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
            SqlForm1.CustodianLastName.Assign_Truncate(strLast);
            SqlForm1.CustodianFirstName.Assign_Truncate(strFirst);
            SqlForm1.CustodianMiddleName.Assign_Truncate(strMiddle);
            SqlForm1.CustodianPrefix.Assign_Truncate(strPrefix);
            SqlForm1.CustodianSuffix.Assign_Truncate(strSuffix);
            SqlForm1.CustodianStreet1.Assign_Truncate(committee.CustodianOfRecordsAddress.Text);
            SqlForm1.CustodianStreet2.Assign_Truncate(committee.CustodianOfRecordsAddress2.Text);
            SqlForm1.CustodianCity.Assign_Truncate(committee.CustodianOfRecordsCity.Text);
            SqlForm1.CustodianState.Assign_Truncate(committee.CustodianOfRecordsState.Text);
            SqlForm1.CustodianZipCode.Assign_Truncate(committee.CustodianOfRecordsZipCode.Text.Replace("-", ""));
            SqlForm1.CustodianTelephone.Assign_Truncate(committee.CustodianOfRecordsPhone.Text);

            // Line 8: treasurer, and the assistant treasurer as designated agent.
            SqlForm1.TreasurerLastName.Assign_Truncate(committee.sqlvoterTreasurer.LastName.Text);
            SqlForm1.TreasurerFirstName.Assign_Truncate(committee.sqlvoterTreasurer.FirstName.Text);
            SqlForm1.TreasurerMiddleName.Assign_Truncate(committee.sqlvoterTreasurer.MiddleName.Text);
            SqlForm1.TreasurerPrefix.Assign_Truncate(committee.sqlvoterTreasurer.Title.Text);
            SqlForm1.TreasurerSuffix.Assign_Truncate(committee.sqlvoterTreasurer.Suffix.Text);
            SqlForm1.TreasurerStreet1.Assign_Truncate(committee.TreasurerAddress.Text);
            SqlForm1.TreasurerStreet2.Assign_Truncate(committee.TreasurerAddress2.Text);
            SqlForm1.TreasurerCity.Assign_Truncate(committee.TreasurerCity.Text);
            SqlForm1.TreasurerState.Assign_Truncate(committee.TreasurerState.Text);
            SqlForm1.TreasurerZipCode.Assign_Truncate(committee.TreasurerZipCode.Text.Replace("-", ""));
            SqlForm1.TreasurerTelephone.Assign_Truncate(committee.TreasurerPhone.Text);

            if (committee.AsstTreasurerName.Text.Trim() != "")
            {
                strPrefix = strFirst = strMiddle = strLast = strSuffix = "";
                ExtCore_Util.ExtractNameParts(context, committee.AsstTreasurerName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
                SqlForm1.AgentLastName.Assign_Truncate(strLast);
                SqlForm1.AgentFirstName.Assign_Truncate(strFirst);
                SqlForm1.AgentMiddleName.Assign_Truncate(strMiddle);
                SqlForm1.AgentPrefix.Assign_Truncate(strPrefix);
                SqlForm1.AgentSuffix.Assign_Truncate(strSuffix);
                SqlForm1.AgentStreet1.Assign_Truncate(committee.AsstTreasurerAddress.Text);
                SqlForm1.AgentStreet2.Assign_Truncate(committee.AsstTreasurerAddress2.Text);
                SqlForm1.AgentCity.Assign_Truncate(committee.AsstTreasurerCity.Text);
                SqlForm1.AgentState.Assign_Truncate(committee.AsstTreasurerState.Text);
                int intAgentZip;
                if (int.TryParse(ExtCore_String.Substring(context, committee.AsstTreasurerZipCode.Text, 0, 5), out intAgentZip))
                {
                    SqlForm1.AgentZipCode.Data = intAgentZip;
                }
                SqlForm1.AgentTelephone.Assign_Truncate(committee.AsstTreasurerPhone.Text);
            }

            // Line 9: the first two bank accounts.
            if (SqlAccount.dtable.Rows.Count > 0)
            {
                SqlAccount.GetData(0);
                SqlForm1.BankName.Assign_Truncate(SqlAccount.BankName.Text);
                SqlForm1.BankStreet1.Assign_Truncate(SqlAccount.BankStreet.Text);
                SqlForm1.BankStreet2.Assign_Truncate(SqlAccount.BankStreet2.Text);
                SqlForm1.BankCity.Assign_Truncate(SqlAccount.BankCity.Text);
                SqlForm1.BankState.Assign_Truncate(SqlAccount.BankState.Text);
                SqlForm1.BankZipCode.Assign_Truncate(SqlAccount.BankZipCode.Text.Replace("-", ""));
            }
            if (SqlAccount.dtable.Rows.Count > 1)
            {
                SqlAccount.GetData(1);
                SqlForm1.Bank2Name.Assign_Truncate(SqlAccount.BankName.Text);
                SqlForm1.Bank2Street1.Assign_Truncate(SqlAccount.BankStreet.Text);
                SqlForm1.Bank2Street2.Assign_Truncate(SqlAccount.BankStreet2.Text);
                SqlForm1.Bank2City.Assign_Truncate(SqlAccount.BankCity.Text);
                SqlForm1.Bank2State.Assign_Truncate(SqlAccount.BankState.Text);
                SqlForm1.Bank2ZipCode.Assign_Truncate(SqlAccount.BankZipCode.Text.Replace("-", ""));
            }

            if (SqlForm1.CommitteeName.Text.Trim() == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), SqlForm1.FormType.Text, "Warning: Committee Name is missing", committee);
            }
            SqlForm1.CreateDataRow();
        }

        /// <summary>
        /// Header, the F1 line with its 101 columns in filing order, then the text records.
        /// </summary>
        public override string GetFecText()
        {
            StringBuilder result = new StringBuilder();
            result.Append(FormHeader.GetFecText());

            if (SqlForm1.dtable.Rows.Count != 1)
            {
                throw new ExtCore_Exception("Form 1 needs exactly one row, found " + SqlForm1.dtable.Rows.Count.ToString());
            }
            SqlForm1.GetData(0);

            FecLine line = new FecLine(context);
            line.flgNewFECDelimitor = true;
            line.AppendColumn(1, SqlForm1.FormType.Text);
            line.AppendColumn(2, SqlForm1.FecNumber.Text);
            line.AppendColumn(3, SqlForm1.CommitteeNameChanged.Data);
            line.AppendColumn(4, SqlForm1.CommitteeName.Text);
            line.AppendColumn(5, SqlForm1.CommitteeAddressChanged.Data);
            line.AppendColumn(6, SqlForm1.Street1.Text);
            line.AppendColumn(7, SqlForm1.Street2.Text);
            line.AppendColumn(8, SqlForm1.City.Text);
            line.AppendColumn(9, SqlForm1.State.Text);
            line.AppendColumn(10, SqlForm1.ZipCode.Text);
            line.AppendColumn(11, SqlForm1.CommitteeEmailChanged.Data);
            line.AppendColumn(12, SqlForm1.CommitteeEmail.Text);
            line.AppendColumn(13, SqlForm1.CommitteeWebsiteChanged.Data);
            line.AppendColumn(14, SqlForm1.CommitteeWebsite.Text);
            line.AppendColumn(15, SqlForm1.EffectiveDate.Data);
            line.AppendColumn(16, SqlForm1.SignatureLastName.Text);
            line.AppendColumn(17, SqlForm1.SignatureFirstName.Text);
            line.AppendColumn(18, SqlForm1.SignatureMiddleName.Text);
            line.AppendColumn(19, SqlForm1.SignaturePrefix.Text);
            line.AppendColumn(20, SqlForm1.SignatureSuffix.Text);
            line.AppendColumn(21, SqlForm1.SignatureDate.Data);
            line.AppendColumn(22, SqlForm1.CommitteeType.Text);
            line.AppendColumn(23, SqlForm1.CandidateFecNumber.Text);
            line.AppendColumn(24, SqlForm1.CandidateLastName.Text);
            line.AppendColumn(25, SqlForm1.CandidateFirstName.Text);
            line.AppendColumn(26, SqlForm1.CandidateMiddleName.Text);
            line.AppendColumn(27, SqlForm1.CandidatePrefix.Text);
            line.AppendColumn(28, SqlForm1.CandidateSuffix.Text);
            line.AppendColumn(29, SqlForm1.CandidateOffice.Text);
            line.AppendColumn(30, SqlForm1.CandidateState.Text);
            line.AppendColumn(31, SqlForm1.CandidateDistrict.Data, true);
            line.AppendColumn(32, SqlForm1.PartyCode.Text);
            line.AppendColumn(33, SqlForm1.PartyType.Text);
            line.AppendColumn(34, SqlForm1.OrganizationType.Text);
            line.AppendColumn(35, SqlForm1.LobbyistRegistrantPac_5e.Data);
            line.AppendColumn(36, SqlForm1.LobbyistRegistrantPac_5f.Data);
            line.AppendColumn(37, SqlForm1.LeadershipPAC.Text);
            line.AppendColumn(38, SqlForm1.LobbyistRegistrantPac_5g.Data);
            line.AppendColumn(39, SqlForm1.LobbyistRegistrantPac_5h.Data);
            line.AppendColumn(40, SqlForm1.AffiliatedCommitteeFecNumber.Text);
            line.AppendColumn(41, SqlForm1.AffiliatedCommitteeName.Text);
            line.AppendColumn(42, SqlForm1.AffiliatedCandidateFecNumber.Text);
            line.AppendColumn(43, SqlForm1.AffiliatedLastName.Text);
            line.AppendColumn(44, SqlForm1.AffiliatedFirstName.Text);
            line.AppendColumn(45, SqlForm1.AffiliatedMiddleName.Text);
            line.AppendColumn(46, SqlForm1.AffiliatedPrefix.Text);
            line.AppendColumn(47, SqlForm1.AffiliatedSuffix.Text);
            line.AppendColumn(48, SqlForm1.AffiliatedStreet1.Text);
            line.AppendColumn(49, SqlForm1.AffiliatedStreet2.Text);
            line.AppendColumn(50, SqlForm1.AffiliatedCity.Text);
            line.AppendColumn(51, SqlForm1.AffiliatedState.Text);
            line.AppendColumn(52, SqlForm1.AffiliatedZipCode.Text);
            line.AppendColumn(53, SqlForm1.AffiliatedRelationshipCode.Text);
            line.AppendColumn(54, SqlForm1.CustodianLastName.Text);
            line.AppendColumn(55, SqlForm1.CustodianFirstName.Text);
            line.AppendColumn(56, SqlForm1.CustodianMiddleName.Text);
            line.AppendColumn(57, SqlForm1.CustodianPrefix.Text);
            line.AppendColumn(58, SqlForm1.CustodianSuffix.Text);
            line.AppendColumn(59, SqlForm1.CustodianStreet1.Text);
            line.AppendColumn(60, SqlForm1.CustodianStreet2.Text);
            line.AppendColumn(61, SqlForm1.CustodianCity.Text);
            line.AppendColumn(62, SqlForm1.CustodianState.Text);
            line.AppendColumn(63, SqlForm1.CustodianZipCode.Text);
            line.AppendColumn(64, SqlForm1.CustodianTitle.Text);
            line.AppendColumn(65, SqlForm1.CustodianTelephone.Text);
            line.AppendColumn(66, SqlForm1.TreasurerLastName.Text);
            line.AppendColumn(67, SqlForm1.TreasurerFirstName.Text);
            line.AppendColumn(68, SqlForm1.TreasurerMiddleName.Text);
            line.AppendColumn(69, SqlForm1.TreasurerPrefix.Text);
            line.AppendColumn(70, SqlForm1.TreasurerSuffix.Text);
            line.AppendColumn(71, SqlForm1.TreasurerStreet1.Text);
            line.AppendColumn(72, SqlForm1.TreasurerStreet2.Text);
            line.AppendColumn(73, SqlForm1.TreasurerCity.Text);
            line.AppendColumn(74, SqlForm1.TreasurerState.Text);
            line.AppendColumn(75, SqlForm1.TreasurerZipCode.Text);
            line.AppendColumn(76, SqlForm1.TreasurerTitle.Text);
            line.AppendColumn(77, SqlForm1.TreasurerTelephone.Text);
            line.AppendColumn(78, SqlForm1.AgentLastName.Text);
            line.AppendColumn(79, SqlForm1.AgentFirstName.Text);
            line.AppendColumn(80, SqlForm1.AgentMiddleName.Text);
            line.AppendColumn(81, SqlForm1.AgentPrefix.Text);
            line.AppendColumn(82, SqlForm1.AgentSuffix.Text);
            line.AppendColumn(83, SqlForm1.AgentStreet1.Text);
            line.AppendColumn(84, SqlForm1.AgentStreet2.Text);
            line.AppendColumn(85, SqlForm1.AgentCity.Text);
            line.AppendColumn(86, SqlForm1.AgentState.Text);
            line.AppendColumn(87, SqlForm1.AgentZipCode.Data);
            line.AppendColumn(88, SqlForm1.AgentTitle.Text);
            line.AppendColumn(89, SqlForm1.AgentTelephone.Text);
            line.AppendColumn(90, SqlForm1.BankName.Text);
            line.AppendColumn(91, SqlForm1.BankStreet1.Text);
            line.AppendColumn(92, SqlForm1.BankStreet2.Text);
            line.AppendColumn(93, SqlForm1.BankCity.Text);
            line.AppendColumn(94, SqlForm1.BankState.Text);
            line.AppendColumn(95, SqlForm1.BankZipCode.Text);
            line.AppendColumn(96, SqlForm1.Bank2Name.Text);
            line.AppendColumn(97, SqlForm1.Bank2Street1.Text);
            line.AppendColumn(98, SqlForm1.Bank2Street2.Text);
            line.AppendColumn(99, SqlForm1.Bank2City.Text);
            line.AppendColumn(100, SqlForm1.Bank2State.Text);
            line.AppendColumn(101, SqlForm1.Bank2ZipCode.Text);
            line.Append();

            result.Append(line.ToString());
            result.Append(FecFormText.GetFecText());
            return result.ToString();
        }
    }
}
