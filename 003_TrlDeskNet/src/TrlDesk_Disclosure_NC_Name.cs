/*
 * Holds one name-and-address record for a disclosure report in public fields and fills them from
 * one of several kinds of source row. Each SetFrom method copies identity, organisation, address,
 * phone, committee-type and relation values from its source and blanks most of the rest, so one
 * instance can be refilled record after record. Small mapping methods turn source entity,
 * contributor, corporation, relation and office codes into the short code strings declared at the
 * top of the class. SetCommitteeRelatedFields briefly filters the shared committee table's data
 * view to read organisation level and ids. SetPhoneParts splits a phone string into area code,
 * number and extension, and every SetFrom method calls it last in its address step.
 */
using System;

using ExtCore;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Every field is public and no method checks its input, so values stay as the last SetFrom
    /// call left them until another call overwrites them; callers read the fields directly after a
    /// SetFrom call.
    /// </summary>
    public class TrlDesk_Disclosure_NC_Name {
        /// <summary>
        /// Supplies the committee table, nation-name lookup, the UseQ and ApplMode switches,
        /// TrimLiteral and phone formatting; it must be set before any SetFrom method or
        /// SetCommitteeRelatedFields runs, because those paths dereference it.
        /// </summary>
        public TrlCore_Context context { get; set; }
        /// <summary>
        /// Values written to strOrgTypeCode. Some of these constants also serve as case labels that
        /// match codes read from source rows, for example "IND" and "ORG" in the entity-type
        /// switches, so changing a value here changes which source codes are recognised as well as
        /// what is written.
        /// </summary>
        public const string strNcOrgTypeCode_Individual = "IND";
        public const string strNcOrgTypeCode_PoliticalCommittee = "COM";
        public const string strNcOrgTypeCode_FinancialInstitution = "FIN";
        public const string strNcOrgTypeCode_NotForProfitOrg = "NFP";
        public const string strNcOrgTypeCode_OtherOrg = "ORG";
        public const string strNcOrgTypeCode_Event = "EVT";
        public const string strNcOrgTypeCode_CommitteeFund = "FND";
        /// <summary>
        /// Values written to strCommitteeTypeCode. "PAC" and "PTY" also appear as case labels that
        /// match payee and lender entity-type codes, so the same literal is both input and output
        /// in GetLoanOrgType, GetNcOrgTypeFromPayeeFields and GetPayeeCommitteeTypeCode.
        /// </summary>
        public const string StrNcCommitteeTypeCode_Candidate = "CNC";
        public const string StrNcCommitteeTypeCode_JointFundraiser = "JNT";
        public const string StrNcCommitteeTypeCode_PAC = "PAC";
        public const string StrNcCommitteeTypeCode_Party = "PTY";
        public const string StrNcCommitteeTypeCode_Referendum = "REF";
        public const string StrNcCommitteeTypeCode_LegalExpenseFund = "LEF";
        public const string StrNcCommitteeTypeCode_IndependentExpenditure = "IXP";

        /// <summary>
        /// Id of the source row the record came from: account, committee, voter, payee, lender or
        /// contact id, depending on which SetFrom method ran last. GetDataDescription pairs it with
        /// strTbzSection.
        /// </summary>
        public int intTbzID = 0;
        /// <summary>
        /// Starts true and is recomputed by most SetFrom methods from a nation code. It picks
        /// between splitting the ZIP into five-digit and plus-four parts and storing the whole
        /// postal code in strCountryPostal, and it is passed on to SetPhoneParts.
        /// </summary>
        public bool flgIsUsMailingAddressFlag = true;

        /// <summary>
        /// When the source has no birth date, or the record is an organisation, the SetFrom methods
        /// store 1900-01-01 here as a fixed placeholder instead of leaving the default DateTime.
        /// </summary>
        public System.DateTime dtBirthDate;
        /// <summary>
        /// Decides which block of each SetFrom method fills the record: organisation fields such as
        /// strOrgName, or personal-name fields such as first and last name. Each SetFrom method
        /// derives it differently, from a flag, a company name or a contributor type.
        /// </summary>
        public bool flgIsOrg;
        public string strAmendmentCode;
        public string strAmendmentRowId;
        public string strAreaCode;
        public string strAttention;
        public string strCity;
        public string strComment;
        public string strCommitteeTypeCode;
        public string strCountry;
        public string strCountryPostal;
        public string strCounty;
        public string strEmail;
        public string strEmployerName;
        public string strFamilyRelationCode;
        public string strFirstName;
        public string strGenderCode;
        public string strJobTitle;
        public string strJurisdiction;
        public string strLastName;
        public string strMiddleName;
        public string strNickName;
        public string strOfficexx;
        public string strOrgBoeId;
        public string strOrgFederalId;
        public string strOrgLevelCode;
        public string strOrgLevelName;
        public string strOrgName;
        public string strOrgTypeCode;
        public string strPhoneExtension;
        public string strPhoneNumber;
        public string strProfession;
        public string strReportRowId;
        public string strRowId;
        public string strSpecificFieldCode;
        public string strStatex;
        public string strStreetLine1;
        public string strStreetLine2;
        public string strSuffixx;
        public string strTitle;
        public string strVoterRegistrationNumber;
        public string strZip5;
        public string strZipPlus4;
        /// <summary>
        /// Starts as an empty string so GetDataDescription yields text even when the
        /// single-argument constructor was used.
        /// </summary>
        public string strTbzSection = "";

        /// <summary>
        /// Assigned only by the four-argument constructor; the single-argument constructor leaves
        /// it null.
        /// </summary>
        public TrlDesk_Card_Disclosure_NC NcDisclosureCard;
        public TrlCore_SqlTable_Committee sqlCommittees;

        /// <summary>
        /// Leaves every string field null until a SetFrom method runs; GetName still works then,
        /// because C# string concatenation treats null as empty.
        /// </summary>
        public TrlDesk_Disclosure_NC_Name(TrlCore_Context context) {
            this.context = context;
        }

        /// <summary>
        /// strTemp becomes the section label and intId the row id used by GetDataDescription. The
        /// explicit cast throws InvalidCastException if obj is not a TrlDesk_Card_Disclosure_NC,
        /// while a null obj is stored as null.
        /// </summary>
        public TrlDesk_Disclosure_NC_Name(TrlCore_Context context, string strTemp, int intId, object obj) {
            this.context = context;
            strTbzSection = strTemp;
            intTbzID = intId;
            NcDisclosureCard = (TrlDesk_Card_Disclosure_NC) obj;
        }

        /// <summary>
        /// Builds a short label for messages. For example, section "Payee" and id 7 give "Payee ID
        /// 7"; with the other constructor it reads " ID 0" until a SetFrom method changes intTbzID.
        /// </summary>
        public string GetDataDescription() {
            return strTbzSection + " ID " + intTbzID;
        }

        /// <summary>
        /// Maps the loan lender's EntityTypeCode to an org type code. "CAN" and "IND" give IND;
        /// "ORG" defers to the corporation type id; "BAL", "COM", "CCM", "PAC" and "PTY" all
        /// collapse to COM; and any other code yields the placeholder "&lt;TBD&gt;". SetFromLoan
        /// stores the result directly in strOrgTypeCode.
        /// </summary>
        public string GetLoanOrgType(TrlCore_SqlTable_Loan sqlloan) {
            var strRetour = "";

            switch (sqlloan.sqllender.EntityTypeCode.Text) {
                // Individual 
                case "CAN":
                case strNcOrgTypeCode_Individual:
                    strRetour = strNcOrgTypeCode_Individual;
                    break;

                // Other Org
                case strNcOrgTypeCode_OtherOrg:
                    // Only three corporation type ids are accepted for an "ORG" lender: 52628
                    // gives FIN, 52627 gives NFP and 52629 gives ORG.
                    switch (sqlloan.sqllender.CorporationTypeId.Data) {
                        case 52628:
                            strRetour = strNcOrgTypeCode_FinancialInstitution;
                            break;
                        case 52627:
                            strRetour = strNcOrgTypeCode_NotForProfitOrg;
                            break;
                        case 52629:
                            strRetour = strNcOrgTypeCode_OtherOrg;
                            break;
                        default:
                            // Any other corporation type id aborts the whole SetFromLoan call with
                            // an exception carrying a null message, so a lender row must carry one
                            // of the three ids above. GetNcOrgTypeFromPayeeFields falls back to
                            // ORG instead of throwing.
                            throw new ExtCore_Exception((string) null);
                    }
                    break;

                // Committee - Corporation Type D (BAL), Dp(COM), CANComRecip (CCM), PAC (931), Party (932)
                case "BAL":
                case strNcOrgTypeCode_PoliticalCommittee:
                case "CCM":
                case StrNcCommitteeTypeCode_PAC:
                case StrNcCommitteeTypeCode_Party:
                    strRetour = strNcOrgTypeCode_PoliticalCommittee;
                    break;

                // Unknown
                default:
                    // The literal "<TBD>" is returned as is and ends up in strOrgTypeCode, so
                    // anything reading that field after SetFromLoan can see this value in addition
                    // to the declared codes.
                    strRetour = "<TBD>";
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Joins organisation, first and last name with single spaces and trims only the ends. For
        /// example, org "" with first "First" and last "Last" gives " First Last", trimmed to
        /// "First Last". Org "X" with both names empty gives "X  " trimmed to "X", but empty middle
        /// parts still leave double spaces inside the result.
        /// </summary>
        public string GetName() {
            string s;

            s = "";
            s = s + strOrgName + " " + strFirstName + " " + strLastName;
            s = s.Trim();

            return s;
        }

        /// <summary>
        /// Lower-cases the input so "M"/"m" give "M" and "F"/"f" give "F"; any other value,
        /// including an empty string, gives "". A null strSex throws NullReferenceException at
        /// ToLower.
        /// </summary>
        public string GetNcGenderCode(string strSex) {
            var strRetour = "";

            string s = strSex.ToLower();
            switch (s) {
                case "m": strRetour = "M"; break;
                case "f": strRetour = "F"; break;
            }
            return strRetour;
        }

        /// <summary>
        /// Shared by SetFromDiscExpenditure and SetFromUnpaidInvoice to derive a payee's org type
        /// from three payee fields. Committee-like entity codes ("BAL", "CCM", "PAC", "PTY") give
        /// COM, and "CAN" or "IND" give IND. An unmatched entity code returns "", and no path
        /// throws.
        /// </summary>
        private string GetNcOrgTypeFromPayeeFields(string strEntityTypeCode, string strcreditorcode,
            int intCorporationTypeId) {
            var strRetour = "";

            switch (strEntityTypeCode) {
                case "BAL":
                case "CCM":
                case StrNcCommitteeTypeCode_PAC:
                case StrNcCommitteeTypeCode_Party:
                    strRetour = strNcOrgTypeCode_PoliticalCommittee;
                    break;
                case "CAN":
                case strNcOrgTypeCode_Individual:
                    strRetour = strNcOrgTypeCode_Individual;
                    break;
                case strNcOrgTypeCode_OtherOrg:
                    // For an "ORG" payee, only creditor codes "ICV" and "UCV" consult the
                    // corporation type id; every other creditor code, including an empty one,
                    // gives ORG without looking at the id.
                    switch (strcreditorcode) {
                        case "ICV":
                        case "UCV":
                            // 52627 gives NFP and 52628 gives FIN; 52629 and any unknown id both
                            // give ORG, unlike the throwing corporation switches elsewhere in this
                            // class.
                            switch (intCorporationTypeId) {
                                case 52627:
                                    strRetour = strNcOrgTypeCode_NotForProfitOrg;
                                    break;
                                case 52628:
                                    strRetour = strNcOrgTypeCode_FinancialInstitution;
                                    break;
                                case 52629:
                                default:
                                    strRetour = strNcOrgTypeCode_OtherOrg;
                                    break;
                            }

                            break;
                        default:
                            strRetour = strNcOrgTypeCode_OtherOrg;
                            break;
                    }

                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Turns a state relation id into a one-letter family relation code, for example 52715
        /// gives "B" and 52719 gives "S". Used by the payee, lender, receipt and invoice paths. Any
        /// unknown id returns a two-character string made of two double-quote marks rather than an
        /// empty string.
        /// </summary>
        protected string GetNcRelationCode(int intId) {
            var strRetour = "";

            switch (intId) {
                case 52715:
                    strRetour = "B";
                    break;
                case 52716:
                    strRetour = "C";
                    break;
                case 52718:
                    strRetour = "P";
                    break;
                case 52720:
                    strRetour = "L";
                    break;
                case 52719:
                    strRetour = "S";
                    break;
                case 52717:
                    strRetour = "M";
                    break;
                default:
                    strRetour = "\"\"";
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Returns a one-letter org level code ("S", "C", "M", "F" or "") chosen from the
        /// committee's OfficeSought id, and writes the matching jurisdiction text to strCode.
        /// SetFromCommittee and SetCommitteeRelatedFields pass strOrgLevelName as strCode, so the
        /// out value lands in that field directly.
        /// </summary>
        protected string GetOrgLevelCode(TrlCore_SqlTable_Committee sqlcommittee, out string strCode) {
            string strRetour = "";
            strCode = "";

            // Each group of office ids below fixes the level. Only the first group looks at which
            // jurisdiction fields are filled in; the other groups read one fixed field whether it
            // is empty or not.
            switch (sqlcommittee.OfficeSought.Data) {
                // State
                case 10527: // Ans Diverse Boards of Directors
                case 10528: // Agriculture Comm
                case 10529: // Appeal Administration Board
                case 11473: // State Senator
                case 42327: // NCSU BOT
                case 44400: // NLR
                case 44402: // NSU BOT (44114)
                case 47979: // Utilities Commission
                case 51168: // NCSU BOT 2
                case 51346: // NCSU BOT 4
                case 51347: // NCSU BOT 5
                case 51348: // NCSU BOT 6
                case 51350: // SLR Non at large
                case 51353: // NLR BOT 3
                case 51354: // NLR BOT 4

                    // Fields are tried in a fixed priority: district, then county, then city or
                    // ward, then state, then party committee level. The first non-null, non-empty
                    // one decides the level, so a committee with both a district and a county is
                    // reported at state level with its district.
                    if (!sqlcommittee.JurisdictionCD.NullValue_Actual && sqlcommittee.JurisdictionCD.Text != "") {
                        strRetour = "S";
                        // State and district are joined with a space before TrimLiteral; for
                        // example state "NC" and district "4" give "NC 4" with level "S".
                        strCode = sqlcommittee.JurisdictionState.Text + " " + sqlcommittee.JurisdictionCD.Text;
                        strCode = ExtCore_String.TrimLiteral(context, strCode);
                    } else if (!sqlcommittee.JurisdictionCounty.NullValue_Actual && sqlcommittee.JurisdictionCounty.Text != "") {
                        strRetour = "C";
                        strCode = sqlcommittee.JurisdictionCounty.Text;
                    } else if ((!sqlcommittee.JurisdictionCity.NullValue_Actual && sqlcommittee.JurisdictionCity.Text != "") ||
                               (!sqlcommittee.JurisdictionWard.NullValue_Actual && sqlcommittee.JurisdictionWard.Text != "")) {
                        strRetour = "M";
                        // City or ward alone is enough to reach this branch, so one of the two may
                        // be empty. For example city "" and ward "2" give " 2" before TrimLiteral,
                        // and the level is "M".
                        strCode = sqlcommittee.JurisdictionCity.Text + " " + sqlcommittee.JurisdictionWard.Text;
                        strCode = ExtCore_String.TrimLiteral(context, strCode);
                    } else if (!sqlcommittee.JurisdictionState.NullValue_Actual && sqlcommittee.JurisdictionState.Text != "") {
                        strRetour = "S";
                        strCode = sqlcommittee.JurisdictionState.Text;
                    } else if (!sqlcommittee.PartyCommitteeLevelTypeCode.NullValue_Actual && sqlcommittee.PartyCommitteeLevelTypeCode.Text != "") {
                        // Check for National & For some reason "Disaster, Governmental Unit" is in the same relation table - Yeah I know
                        switch (sqlcommittee.PartyCommitteeLevelTypeCode.Text) {
                            case "NAT":
                                strRetour = "F";
                                strCode = "United States";
                                break;
                            case "STA":
                                strRetour = "S";
                                strCode = sqlcommittee.JurisdictionState.Text;
                                break;
                            default:
                                strRetour = "";
                                strCode = "";
                                break;
                        }
                    } else {
                    }

                    break;

                // County
                case 10522: // County Commissioner
                case 45612: // County School Board
                case 49159: // Cumberland County Board of Commisioners
                    strRetour = "C";
                    strCode = sqlcommittee.JurisdictionCounty.Text;
                    break;

                // City or Ward matter
                case 10521: // City or Town Council
                case 10525: // City School Board
                case 46341: // Charter School Board
                case 51349: // Municipal Board of Education
                case 51351: // Municipal Board of Education-Wards
                case 51352: // Municipal Board of Education-Zones
                    strRetour = "M";
                    strCode = "" + sqlcommittee.JurisdictionCity.Text + " " + sqlcommittee.JurisdictionWard.Text;
                    strCode = ExtCore_String.TrimLiteral((context), strCode);
                    break;

                // Other state items
                case 10520: // Airport Authority            
                case 10523: // Community College Board
                case 10524: // District Committee
                case 10530: // District Court Judge
                case 10531: // Envr & Nat Resource Comm
                case 10532: // Hospital District Board
                case 10533: // House of Rep
                case 10536: // Justice                            
                case 11472: // State Auditor
                case 11474: // State Treasurer
                case 43311: // NCAUG BOD  
                case 44114: // NSU BOT
                case 44398: // AB Commission
                case 44399: // APPRAL BD
                case 44401: // NCSU BOT3
                case 44403: // NLR BOT 2                       
                case 45118: // NCSU BOT 10
                case 51345: // NCSU BOT 1
                    strRetour = "S";
                    strCode = sqlcommittee.JurisdictionState.Text;
                    break;

                // Other national items
                case 10518: // US Congress       
                case 10519: // US Senate 
                case 10526: // US President/VP
                case 11467: // US Rep
                case 11468: // US Senator                                                             
                case 11469: // Vice President
                case 11470: // President
                case 11471: // US President
                    strRetour = "F";
                    strCode = "United States";
                    break;

                // An office id not listed above returns "" as the level and "" as the code.
                default:
                    strCode = "";
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Maps a payee entity code to a committee type: "BAL" gives REF, "CCM" gives CNC, and
        /// "PAC" and "PTY" pass through unchanged; every other code, including "IND" and "ORG",
        /// gives "". The expenditure, expenditure refund and invoice paths store the result in
        /// strCommitteeTypeCode.
        /// </summary>
        public string GetPayeeCommitteeTypeCode(string strPayeeEntityType) {
            var strRetour = "";

            switch (strPayeeEntityType) {
                case "BAL":
                    strRetour = StrNcCommitteeTypeCode_Referendum;
                    break;
                case "CCM":
                    strRetour = StrNcCommitteeTypeCode_Candidate;
                    break;
                case StrNcCommitteeTypeCode_PAC:
                    strRetour = StrNcCommitteeTypeCode_PAC;
                    break;
                case StrNcCommitteeTypeCode_Party:
                    strRetour = StrNcCommitteeTypeCode_Party;
                    break;
                default:
                    strRetour = "";
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// SetFromReceipt passes the payer's EntityType number here. Ids 4, 6 and 20 give CNC, 8
        /// gives PAC and 7 gives PTY; any other id returns "".
        /// </summary>
        public string GetPayerCommitteeTypeCode(int int1) {
            var strRetour = "";

            switch (int1) {
                case 4: // recip party
                case 6: // candidate
                case 20: // legal expense rec fund
                    strRetour = StrNcCommitteeTypeCode_Candidate;
                    break;
                case 8: // payroll deduction
                    strRetour = StrNcCommitteeTypeCode_PAC;
                    break;
                case 7: // pty cmtte
                    strRetour = StrNcCommitteeTypeCode_Party;
                    break;
                // Id 5 is listed but assigns nothing, so it returns "" just like an unlisted id.
                case 5: // ballot issueo
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Maps a voter's ContributorTypeId to an org type: the ids in the first group give ORG,
        /// individual-style ids 1, 5 and 6 give IND, and committee ids give COM. Any unlisted id,
        /// such as 9 or 14 through 19, gives "". Only the organisation branch of
        /// SetFromLoanGuarantee calls it.
        /// </summary>
        public string GetVoterOrgType(TrlCore_SqlTable_Voter sqlvoter) {
            var strRetour = "";

            switch (sqlvoter.ContributorTypeId.Data) {
                case 2: // candidate comm,
                case 3: // corporation
                case 10: // legislative comm
                case 11: // state agency
                case 100: // legislative comm
                case 101: // union
                    strRetour = strNcOrgTypeCode_OtherOrg;
                    break;
                case 1: // individual
                case 5: // aggregated
                case 6: // assessed
                    strRetour = strNcOrgTypeCode_Individual;
                    break;
                case 4: // recip pac,
                case 7: // political party cmtte,
                case 8: // payroll deduction pol cmtte
                case 13: // ballot issues rec pol cmtte,
                case 20: // legal expense recipient fund
                case 102: // IE rec cmtte
                    strRetour = strNcOrgTypeCode_PoliticalCommittee;
                    break;
                // Skip Judge(9), US Candidate(14), NC Candidate(15), Other Level Candidate (16), Union (17), Voter (18), 527 (19) assuming voters can't be donors
                // Skip 7-13 from other jurisdiction no need to implement until we do other jurisdiction
                default:
                    strRetour = "";
                    break;
            }

            return strRetour;
        }

        /// <summary>
        /// Loads a committee by id into sqlCommittees and copies its org level, state number and
        /// federal number into this record, with strName as the org name. SetFromDiscCtr,
        /// SetFromDiscCtrRef, SetFromDiscExpenditure, SetFromDiscExpRef, SetFromReceipt and
        /// SetFromUnpaidInvoice call it when their row carries a positive related-committee id.
        /// </summary>
        public void SetCommitteeRelatedFields(int intCommitteeId, string strName) {
            // EnsureViewPresent is called before the view's RowFilter is touched on the next line,
            // since every step below works through sqlCommittees.dataview.
            sqlCommittees = context.@global.GetCommitteeFull();
            sqlCommittees.EnsureViewPresent();

            // Set up a filter by committee id
            sqlCommittees.dataview.RowFilter = "";

            // context.UseQ selects whether the filter names the grid column or the SQL column for
            // CommitteeId. The filter must use the column name that matches how the view was
            // loaded, or it will not match the committee.
            var s1 = context.UseQ
                ? ExtCore_SqlTable.StringFromRelation(context, sqlCommittees.CommitteeId.SqlGridColName, "=",
                    intCommitteeId)
                : ExtCore_SqlTable.StringFromRelation(context, sqlCommittees.CommitteeId.SqlColName, "=",
                    intCommitteeId);
            // The filter stays on the view only until this method returns; both exit paths below
            // reset it to "".
            sqlCommittees.dataview.RowFilter = s1;

            // Check to see if any results returned
            if (sqlCommittees.dataview.Count > 0) sqlCommittees.GetDataThruView(0);
            else {
                // No results 
                strOrgLevelCode = "";
                strOrgLevelName = "";
                strOrgName = "";
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";
                sqlCommittees.dataview.RowFilter = "";
                return;
            }

            // The out argument writes the jurisdiction text straight into strOrgLevelName, while
            // the returned letter goes to strOrgLevelCode on the next line.
            var s2 = GetOrgLevelCode(sqlCommittees, out strOrgLevelName);
            strOrgLevelCode = s2;
            // strOrgName is replaced by the caller-supplied name, not the committee's own name.
            // SetFromDiscExpenditure and SetFromReceipt assign strOrgName again after this call,
            // so their final org name does not depend on whether the lookup matched.
            strOrgName = strName;
            strAttention = "";
            strOrgBoeId = sqlCommittees.StateCommitteeNumber.Text;
            strOrgFederalId = sqlCommittees.FECNumber.Text;
            strOfficexx = "";
            strJurisdiction = "";

            // Bye
            sqlCommittees.dataview.RowFilter = "";
        }

        /// <summary>
        /// Fills the record for a bank account: always treated as an organisation of type FIN, with
        /// the bank name as org name and the contact name as attention line. Personal fields are
        /// blanked and the address comes from the bank columns.
        /// </summary>
        public void SetFromAccounts(TrlCore_SqlTable_DisclosureAccount sqldisclosureaccount, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqldisclosureaccount.AccountId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // Account records never look at a flag or contributor type; organisation and
            // financial-institution status are fixed for every account row.
            flgIsOrg = true;
            strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = sqldisclosureaccount.BankName.Text;
            strAttention = sqldisclosureaccount.ContactName.Text;
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            // Placeholder birth date for an organisation record.
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            // A missing (empty) or "US" bank nation code counts as a US address; any other code is
            // foreign and its display name comes from GetNationName.
            if (sqldisclosureaccount.BankNationCode.Text == "" || sqldisclosureaccount.BankNationCode.Text == "US") {
                flgIsUsMailingAddressFlag = true;
                strCountry = "United States";
            } else {
                flgIsUsMailingAddressFlag = false;
                strCountry = context.@global.GetNationName(sqldisclosureaccount.BankNationCode.Text);
            }

            strStreetLine1 = sqldisclosureaccount.BankStreet.Text;
            strStreetLine2 = sqldisclosureaccount.BankStreet2.Text;
            strCity = sqldisclosureaccount.BankCity.Text;
            // County is set to a single space here, while the other SetFrom methods use "" or the
            // source county.
            strCounty = " "; // Not Needed
            strStatex = sqldisclosureaccount.BankState.Text;
            strTemp = sqldisclosureaccount.BankZipCode.Text;
            // For US addresses the ZIP text is split. "27601" gives Zip5 "27601" with an empty
            // plus-four; "27601-1234" gives "27601" and "1234" because the dash at index 5 is
            // skipped; "276011234" gives "27601" and "1234".
            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else if (intTemp <= 5) {
                    strZip5 = strTemp;
                    strZipPlus4 = "";
                } else {
                    strZip5 = strTemp.Substring(0, 5);
                    // Checking index 5 is safe here because this branch runs only when the ZIP is
                    // longer than five characters. A six-character value such as "27601-" gives an
                    // empty plus-four.
                    if (strTemp.Substring(5, 1) == "-")
                        strZipPlus4 = strTemp.Substring(6);
                    else
                        strZipPlus4 = strTemp.Substring(5);
                }

                strCountryPostal = "";
                // Account rows supply no phone extension, so an empty extension is passed for both
                // US and foreign numbers.
                SetPhoneParts(sqldisclosureaccount.PhoneNumber.Text, "", true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                strCountryPostal = strTemp;
                SetPhoneParts(sqldisclosureaccount.PhoneNumber.Text, "", false);
            }

            // Unlike the other SetFrom methods, this one fills email, comment, amendment,
            // committee type and relation fields with a single space rather than "".
            strEmail = " ";
            strComment = " ";
            strAmendmentRowId = " ";
            strAmendmentCode = " ";
            strCommitteeTypeCode = " ";
            strFamilyRelationCode = " ";
        }

        /// <summary>
        /// Fills the record for a committee: an organisation of type COM, with level and
        /// jurisdiction text from GetOrgLevelCode and the state and federal committee numbers as
        /// org ids.
        /// </summary>
        public void SetFromCommittee(TrlCore_SqlTable_Committee sqlcommittee, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqlcommittee.CommitteeId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            flgIsOrg = true;
            strOrgTypeCode = strNcOrgTypeCode_PoliticalCommittee;
            // The out argument writes the jurisdiction text into strOrgLevelName, and the returned
            // letter is kept in strTemp until the next line; strTemp is reused for the ZIP further
            // down.
            strTemp = GetOrgLevelCode(sqlcommittee, out strOrgLevelName);
            strOrgLevelCode = strTemp; // Voter Relation Type or OfficeSought
            strOrgName = sqlcommittee.CommitteeName.Text;
            strAttention = "";
            strOrgBoeId = sqlcommittee.StateCommitteeNumber.Text;
            strOrgFederalId = sqlcommittee.FECNumber.Text;
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            flgIsUsMailingAddressFlag = true;


            strStreetLine1 = sqlcommittee.Address1.Text;
            strStreetLine2 = sqlcommittee.Address2.Text;
            strCity = sqlcommittee.City.Text;
            strCounty = "";
            strStatex = sqlcommittee.State.Text;
            strTemp = sqlcommittee.ZipCode.Text;

            // An empty or "US" nation code takes the US path: the ZIP is split, the country is
            // fixed to "United States" and the phone is parsed as a US number.
            if (sqlcommittee.NationCode.Text == "" || sqlcommittee.NationCode.Text == "US") {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else if (intTemp <= 5) {
                    strZip5 = strTemp;
                    strZipPlus4 = "";
                } else {
                    strZip5 = strTemp.Substring(0, 5);
                    if (strTemp.Substring(5, 1) == "-")
                        strZipPlus4 = strTemp.Substring(6);
                    else
                        strZipPlus4 = strTemp.Substring(5);
                }

                strCountry = "United States";
                strCountryPostal = "";
                SetPhoneParts(sqlcommittee.Phone.Text, "", true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                // For a foreign committee the whole ZIP text moves to strCountryPostal and both US
                // ZIP parts are emptied.
                strCountryPostal = strTemp;
                strCountry = context.@global.GetNationName(sqlcommittee.NationCode.Text);
                SetPhoneParts(sqlcommittee.Phone.Text, "", false);
            }

            strEmail = sqlcommittee.EMail.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // Accounting for some reason uses state specific
            if (context.@global.ApplMode == 44182) strCommitteeTypeCode = StrNcCommitteeTypeCode_PAC;
            else if (context.@global.ApplMode == 43957) {
                // Elect
                if (sqlcommittee.CommitteeTypeId.Data == 4)
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_Party;
                else
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_Candidate;
            } else strCommitteeTypeCode = "";

            strFamilyRelationCode = " ";
        }

        /// <summary>
        /// Fills the record for a contribution's contributor. The org or individual split comes
        /// from the row's IsOrganization flag, and the org type comes from the voter's
        /// ContributorTypeId. strName becomes the org name and strRelation the family relation
        /// code.
        /// </summary>
        public void SetFromDiscCtr(TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution, string strRelation,
            string strName, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqldisclosurecontribution.VoterId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // The organisation flag comes from the contribution row itself, not from the
            // contributor type, so the type switch below can still set IND for an organisation
            // row.
            if (sqldisclosurecontribution.IsOrganization.Data) flgIsOrg = true;
            else flgIsOrg = false;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            // strName is set as the org name before the committee lookup, which sets it again from
            // strName on a match or blanks it when the committee is not found.
            strOrgName = strName;
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            if (flgIsOrg) {
                // Only organisation rows reach this switch; individuals get IND below without
                // reading the contributor type.
                switch (sqldisclosurecontribution.sqlvoter.ContributorTypeId.Data) {
                    case 3: // Corporation
                        // A corporate contributor must carry one of the three known corporation
                        // type ids, or the whole call throws; FIN, NFP and ORG are the only
                        // outcomes.
                        switch (sqldisclosurecontribution.CorporationTypeId.Data) {
                            case 52628: // FI
                                strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                                break;
                            case 52627: // NP
                                strOrgTypeCode = strNcOrgTypeCode_NotForProfitOrg;
                                break;
                            case 52629: // Org
                                strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                                break;
                            default:
                                throw new ExtCore_Exception((string) null);
                        }

                        break;

                    // These contributor types give IND even when IsOrganization was true; flgIsOrg
                    // is not changed, so the record keeps its org name and blank personal fields.
                    case 1: // Individual
                    case 5: // aggregated
                    case 6: // assed
                    case 9: // libel
                        strOrgTypeCode = strNcOrgTypeCode_Individual;
                        break;

                    case 4: // recip pac
                    case 7: // political party cmtte
                    case 8: // payroll deduction pol cmtte
                    case 13: // ballot issues rec pol cmtte
                    case 20: // legal expense rec fund
                    case 102: // Ind Expend Rec Cmtte
                        strOrgTypeCode = strNcOrgTypeCode_PoliticalCommittee;
                        break;

                    // candidate comm
                    // NC candidate
                    // other level candidate
                    // legislative comm
                    // union
                    // State agency
                    // voter
                    // 527
                    default:
                        // Every contributor type not listed above, including the ones named in the
                        // comments above, is reported as ORG.
                        strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                        break;
                }

                // Check to see if we can fill org level type and name
                if (!sqldisclosurecontribution.VoterRelatedCommitteeId.NullValue &&
                    sqldisclosurecontribution.VoterRelatedCommitteeId.Data > 0) {
                    SetCommitteeRelatedFields(sqldisclosurecontribution.VoterRelatedCommitteeId.Data, strName);
                }
                // no related committee - outside normal code 
                else {
                }
            } else {
                // Individual
                strOrgTypeCode = strNcOrgTypeCode_Individual;
            }

            // if individual - rest goes empty
            if (!flgIsOrg) {
                strTitle = sqldisclosurecontribution.Title.Text;
                strFirstName = sqldisclosurecontribution.FirstName.Text;
                strMiddleName = sqldisclosurecontribution.MiddleName.Text;
                strLastName = sqldisclosurecontribution.LastName.Text;
                strSuffixx = sqldisclosurecontribution.Suffix.Text;
                strNickName = "";
                strJobTitle = sqldisclosurecontribution.JobTitle.Text;
                strProfession = sqldisclosurecontribution.Occupation.Text;
                strEmployerName = sqldisclosurecontribution.Employer.Text;
                strSpecificFieldCode = "";
                // Sex goes through GetNcGenderCode, so only M or F survive and anything else
                // becomes "".
                strGenderCode = GetNcGenderCode(sqldisclosurecontribution.Sex.Text);
                dtBirthDate = sqldisclosurecontribution.BirthDate.Data;
                strVoterRegistrationNumber = sqldisclosurecontribution.VoterNumber.Text;
            }

            // copy address and type
            if (sqldisclosurecontribution.NationCode.Text == "" || sqldisclosurecontribution.NationCode.Text == "US") {
                flgIsUsMailingAddressFlag = true;
                strCountry = "United States";
            } else {
                flgIsUsMailingAddressFlag = false;
                strCountry = context.@global.GetNationName(sqldisclosurecontribution.NationCode.Text);
            }

            strStreetLine1 = sqldisclosurecontribution.Street.Text;
            strStreetLine2 = sqldisclosurecontribution.Street2.Text;
            strCity = sqldisclosurecontribution.City.Text;
            // County is copied from the contribution's CountyName, whereas several other SetFrom
            // methods leave it "".
            strCounty = sqldisclosurecontribution.CountyName.Text;
            strStatex = sqldisclosurecontribution.State.Text;
            strTemp = sqldisclosurecontribution.ZipCode.Text;
            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountryPostal = "";
                // The phone extension is passed only for US numbers; the foreign branch passes an
                // empty extension, so a foreign extension is dropped.
                SetPhoneParts(sqldisclosurecontribution.PhoneNumber.Text, sqldisclosurecontribution.PhoneNumberExt.Text,
                    true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                strCountryPostal = strTemp;
                SetPhoneParts(sqldisclosurecontribution.PhoneNumber.Text, "", false);
            }

            strEmail = sqldisclosurecontribution.EmailAddress.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // The contributor-type text from the row is stored unchanged, not mapped through one
            // of the committee-type helpers.
            strCommitteeTypeCode = sqldisclosurecontribution.ContributorType.Text;
            // An empty relation becomes a single space so the field is never "", and any other
            // value is copied as given.
            if (strRelation == "") strFamilyRelationCode = " ";
            else strFamilyRelationCode = strRelation;
        }

        /// <summary>
        /// Same flow as SetFromDiscCtr, applied to a contribution refund row; it also copies
        /// nickname, reads profession from OccupationString and county from County.
        /// </summary>
        public void SetFromDiscCtrRef(TrlCore_SqlTable_DisclosureContributionRefund sqldisclosurecontributionrefund, string strRelation,
            string strName, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqldisclosurecontributionrefund.VoterId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            if (sqldisclosurecontributionrefund.IsOrganization.Data) flgIsOrg = true;
            else flgIsOrg = false;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = strName;
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            if (flgIsOrg) {
                // Mapping identical to SetFromDiscCtr: corporations need a known corporation type
                // id, listed committee types give COM and any other type gives ORG.
                switch (sqldisclosurecontributionrefund.sqlvoter.ContributorTypeId.Data) {
                    case 3: // Corporation
                        switch (sqldisclosurecontributionrefund.CorporationTypeId.Data) {
                            case 52628: // FI
                                strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                                break;
                            case 52627: // NP
                                strOrgTypeCode = strNcOrgTypeCode_NotForProfitOrg;
                                break;
                            case 52629: // Org
                                strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                                break;
                            default:
                                // An unknown corporation type id aborts the refund mapping with an
                                // exception carrying a null message.
                                throw new ExtCore_Exception((string) null);
                        }

                        break;

                    case 1: // Individual
                    case 5: // aggregated
                    case 6: // assed
                    case 9: // libel
                        strOrgTypeCode = strNcOrgTypeCode_Individual;
                        break;

                    case 4: // recip pac
                    case 7: // political party cmtte
                    case 8: // payroll deduction pol cmtte
                    case 13: // ballot issues rec pol cmtte
                    case 20: // legal expense rec fund
                    case 102: // Ind Expend Rec Cmtte
                        strOrgTypeCode = strNcOrgTypeCode_PoliticalCommittee;
                        break;

                    // candidate comm
                    // NC candidate
                    // other level candidate
                    // legislative comm
                    // union
                    // State agency
                    // voter
                    // 527
                    default:
                        strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                        break;
                }

                // Check to see if we can fill org level type and name
                if (!sqldisclosurecontributionrefund.VoterRelatedCommitteeId.NullValue &&
                    sqldisclosurecontributionrefund.VoterRelatedCommitteeId.Data > 0) {
                    // On a match, strOrgName is set again to strName; when the committee is not
                    // found it is blanked.
                    SetCommitteeRelatedFields(sqldisclosurecontributionrefund.VoterRelatedCommitteeId.Data, strName);
                }
                // no related committee - outside normal code 
                else {
                }
            } else {
                // Individual
                strOrgTypeCode = strNcOrgTypeCode_Individual;
            }

            // if individual - rest goes empty
            if (!flgIsOrg) {
                strTitle = sqldisclosurecontributionrefund.Title.Text;
                strFirstName = sqldisclosurecontributionrefund.FirstName.Text;
                strMiddleName = sqldisclosurecontributionrefund.MiddleName.Text;
                strLastName = sqldisclosurecontributionrefund.LastName.Text;
                strSuffixx = sqldisclosurecontributionrefund.Suffix.Text;
                // Unlike the contribution path, the refund row's nickname is kept.
                strNickName = sqldisclosurecontributionrefund.NickName.Text;
                strJobTitle = sqldisclosurecontributionrefund.JobTitle.Text;
                strProfession = sqldisclosurecontributionrefund.OccupationString.Text;
                strEmployerName = sqldisclosurecontributionrefund.Employer.Text;
                strSpecificFieldCode = "";
                strGenderCode = GetNcGenderCode(sqldisclosurecontributionrefund.Sex.Text);
                dtBirthDate = sqldisclosurecontributionrefund.BirthDate.Data;
                strVoterRegistrationNumber = sqldisclosurecontributionrefund.VoterNumber.Text;
            }

            // copy address and type
            if (sqldisclosurecontributionrefund.NationCode.Text == "" ||
                sqldisclosurecontributionrefund.NationCode.Text == "US") {
                flgIsUsMailingAddressFlag = true;
                strCountry = "United States";
            } else {
                flgIsUsMailingAddressFlag = false;
                strCountry = context.@global.GetNationName(sqldisclosurecontributionrefund.NationCode.Text);
            }

            strStreetLine1 = sqldisclosurecontributionrefund.Street.Text;
            strStreetLine2 = sqldisclosurecontributionrefund.Street2.Text;
            strCity = sqldisclosurecontributionrefund.City.Text;
            // County comes from the refund row's County column.
            strCounty = sqldisclosurecontributionrefund.County.Text;
            strStatex = sqldisclosurecontributionrefund.State.Text;
            strTemp = sqldisclosurecontributionrefund.ZipCode.Text;
            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountryPostal = "";
                SetPhoneParts(sqldisclosurecontributionrefund.PhoneNumber.Text,
                    sqldisclosurecontributionrefund.PhoneNumberExt.Text, true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                strCountryPostal = strTemp;
                SetPhoneParts(sqldisclosurecontributionrefund.PhoneNumber.Text, "", false);
            }

            strEmail = sqldisclosurecontributionrefund.EmailAddress.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // The refund's contributor-type text is stored unchanged as the committee type.
            strCommitteeTypeCode = sqldisclosurecontributionrefund.ContributorType.Text;
            if (strRelation == "") strFamilyRelationCode = " ";
            else strFamilyRelationCode = strRelation;
        }

        /// <summary>
        /// Fills the record for an expenditure payee. The org flag comes from IsOrganization, the
        /// org type from the payee's entity, creditor and corporation codes, and the committee type
        /// from the payee entity code.
        /// </summary>
        public void SetFromDiscExpenditure(TrlCore_SqlTable_DisclosureExpenditure sqldisclosureexpenditure, string strName, bool IsBank, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqldisclosureexpenditure.PayeeId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            flgIsOrg = sqldisclosureexpenditure.IsOrganization.Data;
            // GetNcOrgTypeFromPayeeFields returns "" for an unrecognised entity code instead of
            // throwing.
            strOrgTypeCode = GetNcOrgTypeFromPayeeFields(sqldisclosureexpenditure.PayeeEntityTypeCode.Text, sqldisclosureexpenditure.PayeeCreditorTypeCode.Text, sqldisclosureexpenditure.PayeeCorporationTypeId.Data);
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = "";
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            // Check to see if we can fill org level type and name
            if (!sqldisclosureexpenditure.PayeeRelatedCommitteeId.NullValue_Actual && sqldisclosureexpenditure.PayeeRelatedCommitteeId.Data > 0) {
                SetCommitteeRelatedFields(sqldisclosureexpenditure.PayeeRelatedCommitteeId.Data, sqldisclosureexpenditure.CompanyName.Text);
            }

            // Setting the company name after the lookup restores it for organisations, since the
            // lookup blanks strOrgName when the committee is not found.
            if (flgIsOrg) {
                strOrgName = sqldisclosureexpenditure.CompanyName.Text;
            }

            // if company rest goes empty

            if (flgIsOrg) {
                strTitle = "";
                strFirstName = "";
                strMiddleName = "";
                strLastName = "";
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
                strFamilyRelationCode = " ";
            }

            // Individual payees keep only first and last name; title, middle name, job details and
            // gender stay empty.
            if (!flgIsOrg) {
                strTitle = "";
                strFirstName = sqldisclosureexpenditure.FirstName.Text;
                strMiddleName = "";
                strLastName = sqldisclosureexpenditure.LastName.Text;
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
                // Check for Self(52715), Child, Parent, Legal Guardian, Significant Other (52719) or Me (52717)
                if (sqldisclosureexpenditure.PayeeStateRelationId.NullValue) strFamilyRelationCode = " ";
                else strFamilyRelationCode = GetNcRelationCode(sqldisclosureexpenditure.PayeeStateRelationId.Data);
                // This guard turns an empty relation code into a single space so the field is
                // never "".
                if (strFamilyRelationCode == "") strFamilyRelationCode = " ";
            }

            // copy address and type
            if (sqldisclosureexpenditure.NationCode.Text == "US") flgIsUsMailingAddressFlag = true;
            else flgIsUsMailingAddressFlag = false;
            strStreetLine1 = sqldisclosureexpenditure.Street.Text;
            strStreetLine2 = sqldisclosureexpenditure.Street2.Text;
            strCity = sqldisclosureexpenditure.City.Text;
            strCounty = "";
            strStatex = sqldisclosureexpenditure.State.Text;
            strTemp = sqldisclosureexpenditure.ZipCode.Text;

            string nationcode;
            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountry = "United States";
                strCountryPostal = "";
                // The payee's phone extension is passed for both US and foreign numbers.
                SetPhoneParts(sqldisclosureexpenditure.PhoneNumber.Text, sqldisclosureexpenditure.PhoneNumberExt.Text,
                    true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                nationcode = context.@global.GetNationName(sqldisclosureexpenditure.NationCode.Text);
                strCountry = context.@global.GetNationName(nationcode);
                strCountryPostal = strTemp;
                SetPhoneParts(sqldisclosureexpenditure.PhoneNumber.Text, sqldisclosureexpenditure.PhoneNumberExt.Text,
                    false);
            }

            strEmail = sqldisclosureexpenditure.EmailAddress.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // Accounting for some reason uses state specific
            strCommitteeTypeCode = GetPayeeCommitteeTypeCode(sqldisclosureexpenditure.PayeeEntityTypeCode.Text);
        }

        /// <summary>
        /// Fills the record for an expenditure refund payee. The raw PayeeType text serves both as
        /// the org type and as the input to the committee-type mapping.
        /// </summary>
        public void SetFromDiscExpRef(TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund, string strName, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqldisclosureexpenditurerefund.PayeeId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            flgIsOrg = sqldisclosureexpenditurerefund.IsOrganization.Data;
            // PayeeType is stored unchanged, so strOrgTypeCode holds whatever code the refund row
            // carries rather than a mapped value.
            strOrgTypeCode = sqldisclosureexpenditurerefund.PayeeType.Text;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = "";
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            // For organisations, the company name is set first and then possibly replaced by the
            // committee lookup: the same company name on a match, "" when the committee is not
            // found.
            if (flgIsOrg) {
                strOrgName = sqldisclosureexpenditurerefund.CompanyName.Text;
                if (!sqldisclosureexpenditurerefund.PayeeRelatedCommitteeId.NullValue_Actual &&
                    sqldisclosureexpenditurerefund.PayeeRelatedCommitteeId.Data > 0) {
                    SetCommitteeRelatedFields(sqldisclosureexpenditurerefund.PayeeRelatedCommitteeId.Data,
                        sqldisclosureexpenditurerefund.CompanyName.Text);
                } else {
                }
            }

            // The individual branch clears the org fields again and copies only first and last
            // name.
            if (!flgIsOrg) {
                strOrgName = "";
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";
                // rest goes empty

                strTitle = "";
                strFirstName = sqldisclosureexpenditurerefund.FirstName.Text;
                strMiddleName = "";
                strLastName = sqldisclosureexpenditurerefund.LastName.Text;
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
            }

            // copy address and type
            if (sqldisclosureexpenditurerefund.NationCode.Text == "US") flgIsUsMailingAddressFlag = true;
            else flgIsUsMailingAddressFlag = false;
            strStreetLine1 = sqldisclosureexpenditurerefund.Street.Text;
            strStreetLine2 = sqldisclosureexpenditurerefund.Street2.Text;
            strCity = sqldisclosureexpenditurerefund.City.Text;
            strCounty = "";
            strStatex = sqldisclosureexpenditurerefund.State.Text;
            strTemp = sqldisclosureexpenditurerefund.ZipCode.Text;

            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountry = "United States";
                strCountryPostal = "";
                // Refund payees supply no phone extension, so "" is passed in both branches.
                SetPhoneParts(sqldisclosureexpenditurerefund.Phone.Text, "", true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                var nationame = context.@global.GetNationName(sqldisclosureexpenditurerefund.NationCode.Text);
                strCountry = nationame;
                strCountryPostal = strTemp;
                SetPhoneParts(sqldisclosureexpenditurerefund.Phone.Text, "", false);
            }

            strEmail = sqldisclosureexpenditurerefund.Email.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // Accounting for some reason uses state specific
            strCommitteeTypeCode = GetPayeeCommitteeTypeCode(sqldisclosureexpenditurerefund.PayeeType.Text);
            // Check for Self(52715), Child, Parent, Legal Guardian, Significant Other (52719) or Me (52717)
            if (sqldisclosureexpenditurerefund.PayeeStateRelationId.NullValue) strFamilyRelationCode = " ";
            else strFamilyRelationCode = GetNcRelationCode(sqldisclosureexpenditurerefund.PayeeStateRelationId.Data);
            if (strFamilyRelationCode == "") strFamilyRelationCode = " ";
        }

        /// <summary>
        /// Fills the record for a loan's lender. Organisation status depends on whether the lender
        /// has a company name, the org type comes from GetLoanOrgType, and the phone is chosen by
        /// organisation status.
        /// </summary>
        public void SetFromLoan(TrlCore_SqlTable_Loan sqlloan, string strName, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqlloan.sqllender.LenderId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // A null or empty company name makes the lender an individual; any non-empty company
            // name makes it an organisation, whatever its entity code.
            if (sqlloan.sqllender.CompanyName.NullValue_Actual || sqlloan.sqllender.CompanyName.Text == "") flgIsOrg = false;
            else flgIsOrg = true;
            // GetLoanOrgType can throw for an "ORG" lender with an unknown corporation type id, or
            // return "<TBD>" for an unknown entity code.
            strOrgTypeCode = GetLoanOrgType(sqlloan);
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            if (flgIsOrg) {
                strOrgName = sqlloan.sqllender.CompanyName.Text;
                // The attention line joins first and last name with a space; for example "First"
                // and "Last" give "First Last", and two empty names give a single space.
                strAttention = sqlloan.sqllender.FirstName.Text + " " + sqlloan.sqllender.LastName.Text;
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
            } else {
                strOrgName = "";
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
            }

            strJurisdiction = "";

            // if company rest goes empty
            if (flgIsOrg) {
                strTitle = "";
                strFirstName = "";
                strMiddleName = "";
                strLastName = "";
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
                strFamilyRelationCode = " ";
            }

            if (!flgIsOrg) {
                strTitle = "";
                strFirstName = sqlloan.sqllender.FirstName.Text;
                strMiddleName = "";
                strLastName = sqlloan.sqllender.LastName.Text;
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = sqlloan.sqllender.Occupation.Text;
                strEmployerName = sqlloan.sqllender.Employer.Text;
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
                // Check for Self(52715), Child, Parent, Legal Guardian, Significant Other (52719) or Me (52717)
                if (sqlloan.sqllender.StateRelationId.NullValue) strFamilyRelationCode = " ";
                else strFamilyRelationCode =
                    GetNcRelationCode(sqlloan.sqllender.StateRelationId.Data);
                if (strFamilyRelationCode == "") strFamilyRelationCode = " ";
            }

            // copy address and type
            if (sqlloan.sqllender.NationCode.Text == "US") flgIsUsMailingAddressFlag = true;
            else flgIsUsMailingAddressFlag = false;
            strStreetLine1 = sqlloan.sqllender.Street.Text;
            strStreetLine2 = sqlloan.sqllender.Street2.Text;
            strCity = sqlloan.sqllender.City.Text;
            strCounty = "";
            strStatex = sqlloan.sqllender.State.Text;
            strTemp = sqlloan.sqllender.ZipCode.Text;
            if (flgIsUsMailingAddressFlag) {
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountry = "United States";
                strCountryPostal = "";
                // Organisation lenders use the work phone and individuals the home phone; neither
                // passes an extension.
                if (flgIsOrg) {
                    // Org has a work phone
                    SetPhoneParts(sqlloan.sqllender.WorkPhone.Text, "", true);
                } else {
                    // individual has Home Phone
                    SetPhoneParts(sqlloan.sqllender.HomePhone.Text, "", true);
                }
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                strCountry = context.@global.GetNationName(sqlloan.sqllender.NationCode.Text);
                strCountryPostal = strTemp;
                if (flgIsOrg) {
                    // Org has a work phone
                    SetPhoneParts(sqlloan.sqllender.WorkPhone.Text, "", false);
                } else {
                    // individual has Home Phone
                    SetPhoneParts(sqlloan.sqllender.HomePhone.Text, "", false);
                }
            }

            strEmail = "";
            strComment = "";
            // Accounting for some reason uses state specific
            strAmendmentRowId = "";
            strAmendmentCode = "";
            strCommitteeTypeCode = "";
        }

        /// <summary>
        /// Fills the record for a loan guarantor from its voter row. The caller's flgOrganization
        /// decides organisation versus individual, strName becomes the org name and strRelation the
        /// relation code.
        /// </summary>
        public void SetFromLoanGuarantee(TrlCore_SqlTable_LoanGuarantee sqlloanguarantee, string strRelation, string strName, bool flgOrganization, string strRowId, string strReportRowId) {
            int intTemp;

            intTbzID = sqlloanguarantee.VoterId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            if (flgOrganization) flgIsOrg = true;
            else flgIsOrg = false;

            // This switch sets the org level fields: contributor type 4 gets "F" with "United
            // States", and types 1, 5, 6 and unlisted types get empty level fields.
            switch (sqlloanguarantee.sqlvoter.ContributorTypeId.Data) {
                case 4: // recip pac
                    strOrgLevelCode = "F";
                    strOrgLevelName = "United States";
                    break;
                case 3: // Corporation
                    switch (sqlloanguarantee.sqlvoter.CorporationTypeId.Data) {
                        case 52628: // FI
                            strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                            break;
                        case 52627: // NP
                            strOrgTypeCode = strNcOrgTypeCode_NotForProfitOrg;
                            break;
                        case 52629: // Org
                            strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                            break;
                        default:
                            // For a corporate guarantor, an unknown corporation type id throws
                            // here, before any address field is filled.
                            throw new ExtCore_Exception((string) null);
                    }

                    break;

                case 1: // Individual
                case 5: // aggregated
                case 6: // assed
                    strOrgLevelCode = "";
                    strOrgLevelName = "";
                    break;

                default:
                    strOrgLevelCode = "";
                    strOrgLevelName = "";
                    break;
            }

            string strTemp;

            if (flgIsOrg) {
                // Organisations take their type from GetVoterOrgType, so the COM, ORG, IND or ""
                // returned there is what gets stored.
                strOrgTypeCode = GetVoterOrgType(sqlloanguarantee.sqlvoter);
                strOrgName = strName;
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";

                strTitle = "";
                strFirstName = "";
                strMiddleName = "";
                strLastName = "";
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";


                // The guarantor's default display address is used; only the exact code "US" counts
                // as US.
                if (sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.NationCode.Text == "US")
                    flgIsUsMailingAddressFlag = true;
                else flgIsUsMailingAddressFlag = false;

                strStreetLine1 = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street.Text;
                strStreetLine2 = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street2.Text;
                strCity = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.City.Text;
                strCounty = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.County.Text;
                strStatex = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.State.Text;
                strTemp = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text;
                if (flgIsUsMailingAddressFlag) {
                    intTemp = strTemp.Length;
                    if (intTemp == 0) {
                        strZip5 = "";
                        strZipPlus4 = "";
                    } else {
                        if (intTemp <= 5) {
                            strZip5 = strTemp;
                            strZipPlus4 = "";
                        } else {
                            strZip5 = strTemp.Substring(0, 5);
                            if (strTemp.Substring(5, 1) == "-")
                                strZipPlus4 = strTemp.Substring(6);
                            else
                                strZipPlus4 = strTemp.Substring(5);
                        }
                    }

                    strCountry = "United States";
                    strCountryPostal = "";
                    // Organisations use the business phone with its extension, and individuals
                    // (below) use the home phone with its extension.
                    SetPhoneParts(sqlloanguarantee.sqlvoter.PhoneBus.Text, sqlloanguarantee.sqlvoter.PhoneBusExt.Text, true);
                } else {
                    strZip5 = "";
                    strZipPlus4 = "";
                    // The foreign country name is read from the address's own nation row instead
                    // of being looked up through GetNationName.
                    strCountry = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.sqlnation.NationName.Text;
                    strCountryPostal = strTemp;
                    SetPhoneParts(sqlloanguarantee.sqlvoter.PhoneBus.Text, sqlloanguarantee.sqlvoter.PhoneBusExt.Text, false);
                }
            } else {
                strOrgTypeCode = strNcOrgTypeCode_Individual;
                strOrgName = "";
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";

                strTitle = sqlloanguarantee.sqlvoter.Title.Text;
                strFirstName = sqlloanguarantee.sqlvoter.FirstName.Text;
                strMiddleName = sqlloanguarantee.sqlvoter.MiddleName.Text;
                strLastName = sqlloanguarantee.sqlvoter.LastName.Text;
                strSuffixx = sqlloanguarantee.sqlvoter.Suffix.Text;
                strNickName = sqlloanguarantee.sqlvoter.NickName.Text;
                strJobTitle = sqlloanguarantee.sqlvoter.JobTitle.Text;
                strProfession = sqlloanguarantee.sqlvoter.Occupation.Text;
                strEmployerName = sqlloanguarantee.sqlvoter.Employer.Text;
                // Sex is copied unchanged here, not passed through GetNcGenderCode, so any source
                // value can reach strGenderCode.
                strGenderCode = sqlloanguarantee.sqlvoter.Sex.Text;
                dtBirthDate = sqlloanguarantee.sqlvoter.BirthDate.Data;
                strVoterRegistrationNumber = sqlloanguarantee.sqlvoter.VoterNumber.Text;


                if (sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.NationCode.Text == "US")
                    flgIsUsMailingAddressFlag = true;
                else flgIsUsMailingAddressFlag = false;

                strStreetLine1 = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street.Text;
                strStreetLine2 = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street2.Text;
                strCity = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.City.Text;
                strCounty = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.County.Text;
                strStatex = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.State.Text;
                strTemp = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.ZipCode.Text;
                if (flgIsUsMailingAddressFlag) {
                    intTemp = strTemp.Length;
                    if (intTemp == 0) {
                        strZip5 = "";
                        strZipPlus4 = "";
                    } else {
                        if (intTemp <= 5) {
                            strZip5 = strTemp;
                            strZipPlus4 = "";
                        } else {
                            strZip5 = strTemp.Substring(0, 5);
                            if (strTemp.Substring(5, 1) == "-")
                                strZipPlus4 = strTemp.Substring(6);
                            else
                                strZipPlus4 = strTemp.Substring(5);
                        }
                    }

                    strCountry = "United States";
                    strCountryPostal = "";
                    SetPhoneParts(sqlloanguarantee.sqlvoter.PhoneHome.Text, sqlloanguarantee.sqlvoter.PhoneHomeExt.Text, true);
                } else {
                    strZip5 = "";
                    strZipPlus4 = "";
                    strCountry = sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.sqlnation.NationName.Text;
                    strCountryPostal = strTemp;
                    SetPhoneParts(sqlloanguarantee.sqlvoter.PhoneHome.Text, sqlloanguarantee.sqlvoter.PhoneHomeExt.Text, false);
                }
            }

            strSpecificFieldCode = "";
            strEmail = sqlloanguarantee.sqlvoter.EmailAddress.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // The committee type depends on the voter's contributor type: 6 gives CNC, 8 and 13
            // give PAC, 7 gives PTY, 102 gives IXP, and every other type, including 4 and 20,
            // gives "".
            switch (sqlloanguarantee.sqlvoter.ContributorTypeId.Data) {
                case 6: // candidate 
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_Candidate;
                    break;
                case 8: // payroll deduction pol cmtte
                case 13: // ballot issues rec pol cmtte
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_PAC;
                    break;
                case 7: // political party cmtte
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_Party;
                    break;
                case 102: // Ind Expend Rec Cmtte
                    strCommitteeTypeCode = StrNcCommitteeTypeCode_IndependentExpenditure;
                    break;
                case 4: // recip pac,
                case 20: // legal expense recipient fund
                    strCommitteeTypeCode = "";
                    break;
                default:
                    strCommitteeTypeCode = "";
                    break;
            }

            if (strRelation == "") strFamilyRelationCode = " ";
            else strFamilyRelationCode = strRelation;
        }

        /// <summary>
        /// Fills the record for an officer or contact from a voter row. The contributor type
        /// decides both organisation status and org type, and the mailing address supplies the
        /// address.
        /// </summary>
        public void SetFromOfficers(TrlCore_SqlTable_Voter sqlvoter, string strRelation, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqlvoter.ContactId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // Each record starts as an organisation; only contributor types 1, 5 and 6 switch it
            // to an individual below.
            flgIsOrg = true;
            strFamilyRelationCode = "";
            switch (sqlvoter.ContributorTypeId.Data) {
                case 1: // individual
                case 5: // aggregated
                case 6: // assessed
                    flgIsOrg = false;
                    strOrgTypeCode = strNcOrgTypeCode_Individual;
                    break;

                case 3: // Corporation
                    switch (sqlvoter.CorporationTypeId.Data) {
                        case 52628: // FI
                            strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                            break;
                        case 52627: // NP
                            strOrgTypeCode = strNcOrgTypeCode_NotForProfitOrg;
                            break;
                        case 52629: // Org
                            strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                            break;
                        default:
                            // A corporate contact needs a known corporation type id, or the call
                            // throws with a null message.
                            throw new ExtCore_Exception((string) null);
                    }

                    break;

                case 2: // candidate comm - skip for now
                    flgIsOrg = true;
                    strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                    break;

                // NC candidate - skip
                // other level candidate - skip
                case 100: // legislative comm - skip
                case 101: // union - skip
                    flgIsOrg = true;
                    strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                    break;

                case 4: // recip pac
                case 7: // political party cmtte
                case 8: // payroll deduction pol cmtte
                case 13: // ballot issues rec pol cmtte
                case 20: // legal expense recipient fund
                case 102: // Ind Expend Rec Cmtte
                    flgIsOrg = true;
                    strOrgTypeCode = strNcOrgTypeCode_PoliticalCommittee;
                    break;
                // voter - skip
                // 527 - skip
                default:
                    flgIsOrg = true;
                    strOrgTypeCode = "";
                    break;
            }

            if (flgIsOrg) {
                strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
                strOrgLevelName = ""; // Voter Relation Type or OfficeSought
                // For organisation contacts the org name is taken from the voter's FirstName
                // column.
                strOrgName = sqlvoter.FirstName.Text;
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";
            } else {
                strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
                strOrgLevelName = ""; // Voter Relation Type or OfficeSought
                strOrgName = "";
                strAttention = "";
                strOrgBoeId = "";
                strOrgFederalId = "";
                strOfficexx = "";
                strJurisdiction = "";
                strTitle = sqlvoter.Title.Text;
                strFirstName = sqlvoter.FirstName.Text;
                strMiddleName = sqlvoter.MiddleName.Text;
                strLastName = sqlvoter.LastName.Text;
                strSuffixx = sqlvoter.Suffix.Text;
                strNickName = sqlvoter.NickName.Text;
            }

            // Job title, occupation, employer, sex, birth date and voter number are copied for
            // organisations and individuals alike.
            strJobTitle = sqlvoter.JobTitle.Text;
            strProfession = sqlvoter.Occupation.Text;
            strEmployerName = sqlvoter.Employer.Text;
            strSpecificFieldCode = "";
            strGenderCode = sqlvoter.Sex.Text;
            dtBirthDate = sqlvoter.BirthDate.Data;
            strVoterRegistrationNumber = sqlvoter.VoterNumber.Text;

            // copy address and type

            if (sqlvoter.sqladdressMailing.NationCode.NullValue_Actual || sqlvoter.sqladdressMailing.NationCode.Text == "" ||
                sqlvoter.sqladdressMailing.NationCode.Text == "US") {
                flgIsUsMailingAddressFlag = true;
                strCountry = "United States";
                strCountryPostal = "";
                strTemp = sqlvoter.sqladdressMailing.ZipCode.Text;
                intTemp = strTemp.Length;
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                SetPhoneParts(sqlvoter.PhoneHome.Text, sqlvoter.PhoneHomeExt.Text, true);
            } else {
                flgIsUsMailingAddressFlag = false;
                var nationname = context.@global.GetNationName(sqlvoter.sqladdressMailing.NationCode.Text);
                strCountry = nationname;
                // Foreign contacts keep the raw mailing ZIP as the country postal code, and their
                // US ZIP parts are not touched in this branch.
                strCountryPostal = sqlvoter.sqladdressMailing.ZipCode.Text;
                SetPhoneParts(sqlvoter.PhoneHome.Text, sqlvoter.PhoneHomeExt.Text, false);
            }

            strStreetLine1 = sqlvoter.sqladdressMailing.Street.Text;
            strStreetLine2 = sqlvoter.sqladdressMailing.Street2.Text;
            strCity = sqlvoter.sqladdressMailing.City.Text;
            strCounty = "";
            strStatex = sqlvoter.sqladdressMailing.State.Text;
            strEmail = sqlvoter.EmailAddress.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            strCommitteeTypeCode = "";
            // An empty relation becomes a single space; otherwise the caller's relation code is
            // stored.
            if (strRelation == "") strFamilyRelationCode = " ";
            else strFamilyRelationCode = strRelation;
        }

        /// <summary>
        /// Fills the record for a receipt's payer. Organisation status depends on whether the payer
        /// has a company name, and the org type and committee type come from the payer's EntityType
        /// number.
        /// </summary>
        public void SetFromReceipt(TrlCore_SqlTable_Receipt sqlreceipt, string strName, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqlreceipt.PayerId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // A null or empty company name makes the payer an individual.
            if (sqlreceipt.sqlpayer.CompanyName.NullValue_Actual || sqlreceipt.sqlpayer.CompanyName.Text == "") flgIsOrg = false;
            else flgIsOrg = true;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = "";
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            strTitle = "";
            strFirstName = "";
            strMiddleName = "";
            strLastName = "";
            strSuffixx = "";
            strNickName = "";
            strJobTitle = "";
            strProfession = "";
            strEmployerName = "";
            strSpecificFieldCode = "";
            strGenderCode = "";
            dtBirthDate = System.DateTime.Parse("1900-01-01");
            strVoterRegistrationNumber = "";

            // Check to see if we can fill org level type and name
            if (!sqlreceipt.sqlpayer.RelatedCommitteeId.NullValue_Actual) {
            }

            // The committee lookup runs for any payer with a positive related-committee id,
            // organisation or not, and must come before the org name assignment below.
            if (!sqlreceipt.sqlpayer.RelatedCommitteeId.NullValue_Actual && sqlreceipt.sqlpayer.RelatedCommitteeId.Data > 0) {
                SetCommitteeRelatedFields(sqlreceipt.sqlpayer.RelatedCommitteeId.Data, sqlreceipt.sqlpayer.CompanyName.Text);
            } else {
            }

            if (flgIsOrg) {
                // Assigning strName after the lookup means an organisation's final org name is
                // always the caller's name, whether or not the committee was found.
                strOrgName = strName;
            } else {
                strTitle = "";
                strFirstName = sqlreceipt.sqlpayer.FirstName.Text;
                strMiddleName = "";
                strLastName = sqlreceipt.sqlpayer.LastName.Text;
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
            }

            // EntityType numbers map like contributor types: 1, 5 and 6 give IND, the committee
            // set gives COM, and 3 uses the corporation id.
            switch (sqlreceipt.sqlpayer.EntityType.Data) {
                case 1: // individual
                case 5: // aggregated
                case 6: // assed
                    strOrgTypeCode = strNcOrgTypeCode_Individual;
                    break;
                case 4: // recip pac,
                case 7: // political party cmtte,
                case 8: // payroll deduction pol cmtte
                case 20: // legal expense rec fund
                case 102: // Ind Expend Rec Cmtte
                    strOrgTypeCode = strNcOrgTypeCode_PoliticalCommittee;
                    break;
                case 3: // corp
                    switch (sqlreceipt.sqlpayer.CorporationTypeId.Data) {
                        case 52628:
                            strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                            break;
                        case 52627:
                            strOrgTypeCode = strNcOrgTypeCode_NotForProfitOrg;
                            break;
                        case 52629:
                            strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                            break;
                        default:
                            // Unlike the contribution and officer paths, an unknown corporation
                            // type id here falls back to ORG instead of throwing.
                            strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                            break;
                    }

                    break;

                case 2: // candidate comm,
                case 100: // legislative comm
                case 101: // union,
                    strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                    // For these entity types, a payer whose name equals the receipt account's bank
                    // name is reported as FIN instead of ORG.
                    if (strName == sqlreceipt.sqlaccount.BankName.Text) strOrgTypeCode = strNcOrgTypeCode_FinancialInstitution;
                    break;

                // NC candidate - skip
                // other level candidate - skip

                default:
                    strOrgTypeCode = strNcOrgTypeCode_OtherOrg;
                    break;
            }

            // copy address and type

            if (sqlreceipt.sqlpayer.NationCode.Text == "US") flgIsUsMailingAddressFlag = true;
            else flgIsUsMailingAddressFlag = false;
            strStreetLine1 = sqlreceipt.sqlpayer.Street.Text;
            strStreetLine2 = sqlreceipt.sqlpayer.Street2.Text;
            strCity = sqlreceipt.sqlpayer.City.Text;
            strCounty = "";
            strStatex = sqlreceipt.sqlpayer.State.Text;
            strTemp = sqlreceipt.sqlpayer.ZipCode.Text;

            string nationame;
            // The ZIP length is taken before the branch, but only the US branch uses it.
            intTemp = strTemp.Length;
            if (flgIsUsMailingAddressFlag) {
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountry = "United States";
                strCountryPostal = "";
                SetPhoneParts(sqlreceipt.sqlpayer.Phone.Text, "", true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                nationame = context.@global.GetNationName(sqlreceipt.sqlpayer.NationCode.Text);
                strCountry = nationame;
                strCountryPostal = strTemp;
                SetPhoneParts(sqlreceipt.sqlpayer.Phone.Text, "", false);
            }

            strEmail = "";
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // Accounting for some reason uses state specific
            strCommitteeTypeCode = GetPayerCommitteeTypeCode(sqlreceipt.sqlpayer.EntityType.Data);
            // Check for Self(52715), Child, Parent, Legal Guardian, Significant Other (52719) or Me (52717)
            // If org, it comes in as blank, if not go by related field
            if (sqlreceipt.sqlpayer.StateRelationId.NullValue) strFamilyRelationCode = " ";
            else strFamilyRelationCode =
                GetNcRelationCode(sqlreceipt.sqlpayer.StateRelationId.Data);
            if (strFamilyRelationCode == "") strFamilyRelationCode = " ";
            strFamilyRelationCode = "";
        }

        /// <summary>
        /// Fills the record for an unpaid invoice's payee. Organisation status depends on the
        /// company name, and the org type comes from the payee's entity, creditor and corporation
        /// codes, as in SetFromDiscExpenditure.
        /// </summary>
        public void SetFromUnpaidInvoice(TrlCore_SqlTable_Invoice sqlinvoice, string strName, bool IsBank, string strRowId, string strReportRowId) {
            string strTemp;
            int intTemp;

            intTbzID = sqlinvoice.PayeeId.Data;
            this.strRowId = strRowId;
            this.strReportRowId = strReportRowId;

            // A null or empty payee company name makes the record an individual.
            if (sqlinvoice.sqlpayee.CompanyName.NullValue_Actual || sqlinvoice.sqlpayee.CompanyName.Text == "") flgIsOrg = false;
            else flgIsOrg = true;
            strOrgLevelCode = ""; // Voter Relation Type or OfficeSought
            strOrgLevelName = ""; // Voter Relation Type or OfficeSought
            strOrgName = "";
            strAttention = "";
            strOrgBoeId = "";
            strOrgFederalId = "";
            strOfficexx = "";
            strJurisdiction = "";

            // The org type is mapped for organisations and individuals alike; an individual payee
            // with entity code "IND" gets IND here.
            strOrgTypeCode = GetNcOrgTypeFromPayeeFields(sqlinvoice.sqlpayee.EntityTypeCode.Text, sqlinvoice.sqlpayee.CreditorTypeCode.Text, sqlinvoice.sqlpayee.CorporationTypeId.Data);

            if (flgIsOrg) {
                strOrgName = sqlinvoice.sqlpayee.CompanyName.Text;
                // Check to see if we can fill org level type and name
                if (!sqlinvoice.sqlpayee.RelatedCommitteeId.NullValue_Actual &&
                    sqlinvoice.sqlpayee.RelatedCommitteeId.Data > 0) {
                    // On a match the lookup stores the company name as the org name again; when
                    // the committee is not found it blanks strOrgName.
                    SetCommitteeRelatedFields(sqlinvoice.sqlpayee.RelatedCommitteeId.Data,
                        sqlinvoice.sqlpayee.CompanyName.Text);
                }

                // if company rest goes empty
                strFamilyRelationCode = " ";
            }

            if (flgIsOrg) {
                strTitle = "";
                strFirstName = "";
                strMiddleName = "";
                strLastName = "";
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
            }

            if (!flgIsOrg) {
                strTitle = "";
                strFirstName = sqlinvoice.sqlpayee.FirstName.Text;
                strMiddleName = "";
                strLastName = sqlinvoice.sqlpayee.LastName.Text;
                strSuffixx = "";
                strNickName = "";
                strJobTitle = "";
                // Check for Self(52715), Child, Parent, Legal Guardian, Significant Other (52719) or Me (52717)
                if (sqlinvoice.sqlpayee.StateRelationId.NullValue) strFamilyRelationCode = " ";
                else strFamilyRelationCode =
                    GetNcRelationCode(sqlinvoice.sqlpayee.StateRelationId.Data);
                if (strFamilyRelationCode == "") strFamilyRelationCode = " ";
                strProfession = "";
                strEmployerName = "";
                strSpecificFieldCode = "";
                strGenderCode = "";
                dtBirthDate = System.DateTime.Parse("1900-01-01");
                strVoterRegistrationNumber = "";
            }

            // copy address and type
            if (sqlinvoice.sqlpayee.NationCode.Text == "US") flgIsUsMailingAddressFlag = true;
            else flgIsUsMailingAddressFlag = false;
            strStreetLine1 = sqlinvoice.sqlpayee.Street.Text;
            strStreetLine2 = sqlinvoice.sqlpayee.Street2.Text;
            strCity = sqlinvoice.sqlpayee.City.Text;
            strCounty = "";
            strStatex = sqlinvoice.sqlpayee.State.Text;
            strTemp = sqlinvoice.sqlpayee.ZipCode.Text;
            intTemp = strTemp.Length;
            if (flgIsUsMailingAddressFlag) {
                if (intTemp == 0) {
                    strZip5 = "";
                    strZipPlus4 = "";
                } else {
                    if (intTemp <= 5) {
                        strZip5 = strTemp;
                        strZipPlus4 = "";
                    } else {
                        strZip5 = strTemp.Substring(0, 5);
                        if (strTemp.Substring(5, 1) == "-")
                            strZipPlus4 = strTemp.Substring(6);
                        else
                            strZipPlus4 = strTemp.Substring(5);
                    }
                }

                strCountry = "United States";
                strCountryPostal = "";
                // The payee's phone extension is passed for both US and foreign numbers.
                SetPhoneParts(sqlinvoice.sqlpayee.Phone.Text, sqlinvoice.sqlpayee.PhoneExt.Text, true);
            } else {
                strZip5 = "";
                strZipPlus4 = "";
                strCountry = context.@global.GetNationName(sqlinvoice.sqlpayee.NationCode.Text);
                strCountryPostal = strTemp;
                SetPhoneParts(sqlinvoice.sqlpayee.Phone.Text, sqlinvoice.sqlpayee.PhoneExt.Text, false);
            }

            strEmail = sqlinvoice.sqlpayee.Email.Text;
            strComment = "";
            strAmendmentRowId = "";
            strAmendmentCode = "";
            // Accounting for some reason uses state specific
            strCommitteeTypeCode = GetPayeeCommitteeTypeCode(sqlinvoice.sqlpayee.EntityTypeCode.Text);
        }

        /// <summary>
        /// Splits a phone string into strAreaCode and strPhoneNumber and stores the extension as
        /// given. US numbers split at the first dash; foreign numbers are passed whole through
        /// TrlCore_Util.RemoveFormattingFromPhoneNumber and get no area code.
        /// </summary>
        public void SetPhoneParts(string strPhone, string strExt, bool flgUSA) {
            int intTemp = 0;

            // Init
            strAreaCode = "";
            strPhoneNumber = "";
            // The extension is stored exactly as passed, for US and foreign numbers alike, so
            // callers that pass "" clear it.
            strPhoneExtension = strExt;
            if (flgUSA) {
                // Trimming makes a whitespace-only phone count as empty, leaving both parts "". A
                // null strPhone throws NullReferenceException on this path.
                string soon = strPhone.Trim();
                if (soon.Length > 0) {
                    intTemp = soon.IndexOf("-");
                    // IndexOf returns -1 when there is no dash and 0 for a leading dash; both
                    // cases keep the whole trimmed string as the number with no area code.
                    if (intTemp < 1) {
                        strPhoneNumber = soon;
                    } else {
                        // Text before the first dash becomes the area code, and the rest, starting
                        // at the dash, becomes the number. For example "919-555-1234" gives area
                        // code "919" and number "-555-1234".
                        strAreaCode = soon.Substring(0, intTemp);
                        strAreaCode = strAreaCode.Trim();
                        soon = soon.Substring(intTemp);
                        strPhoneNumber = soon;
                    }
                }
            } else {
                // Foreign numbers are not split; strAreaCode stays "" from the reset above.
                strPhoneNumber = TrlCore_Util.RemoveFormattingFromPhoneNumber(context, strPhone);
            }
        }
    }
}
