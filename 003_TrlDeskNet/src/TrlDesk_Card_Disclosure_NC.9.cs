/*
 * Builds the pieces of a North Carolina-style disclosure file for a committee. Some methods map
 * committee, report-type and relationship data to short codes, and others build queries that total
 * contributions, receipts, refunds and account transfers from the cycle start (dtBeginCycle) to
 * the period end (dtEndingPeriod). They share state held on the card, such as sqlcommittee,
 * sqldisclosurespec, intCommitteeID, the primary and general election IDs, and the query table
 * fields they create. Each query follows the same order: create the table object, add joins and
 * columns, set strWhere, then load. The SetWhere overloads can be called again on a table that
 * already exists to change its filter before each sum. GetReceiptCycleSums must run before
 * GetRefundRelatedCycleSums, because the refund total adds the receipt refund sum that the first
 * method stores.
 */
using System;
using System.Data;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using System.Linq;

using ExtCore;
using TrlCore;
using FecDisclosure;
using ExtDeskNet;


namespace TrlDeskNet
{
	#region Disclosure - Text File Class
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {

        #region Methods - Row Details

        #region GetNcReportGroupCode

        /// <summary>
        /// Sets strNcReportGroupCode from the committee's OfficeSought value. The field is cleared
        /// first, so a leftover code from an earlier committee cannot survive. Each office code has
        /// a fixed result: "S", "M", "R", "F" or "&lt;UNK&gt;". For example, 10525 falls in the
        /// third group and gives "M".
        /// </summary>
        public void GetNcReportGroupCode()
        {           
            strNcReportGroupCode = "";

            // Statewide codes are split across two case groups that both set "S", so moving a code
            // between those two groups changes nothing.
            switch (sqlcommittee.OfficeSought.Data)
            {
                case 10520: // Governor
                case 10522: // Lieutenant Governor
                case 10523: // Attorney General
                case 10524: // Secretary of State
                case 10530: // Comproller
                case 10531: // Treasurer
                case 10532: // Public Service Commissioner
                case 10533: // State Senator
                case 10536: // Representative
                case 42327: // Transportation Commission
                case 44114: // Education
                case 44398: // Justice
                case 44399: // Korean War Veterans Memorial Comm.
                case 44401: // Utility Regulation
                case 44403: // Industrial Siting
                case 45612: // Georgia Building Authority
                case 49159: // Education (New 2026)
                case 51168: // GA State House of Representatives
                case 51345: // Commissioner, Public Service Commission, Northern District
                case 51346: // Commissioner, Public Service Commission, Central District
                case 51347: // Commissioner, Public Service Commission, Southern District
                case 51348: // Alabama Council of Managed Care Organizations
                    strNcReportGroupCode = "S"; // Statewide
                    break;
                case 10527: // Judge, Court of Appeals
                case 10528: // Justice, Supreme Court
                case 10529: // Justice, Supreme Court
                case 44400: // Alabama Humanities Foundation
                case 44402: // State Board of Pardon and Paroles
                case 47979: // Chief Justice
                case 51350: // Presiding Justice
                case 51353: // Supreme Court
                case 51354: // Court of Civil Appeals
                    strNcReportGroupCode = "S"; // Statewide
                    break;
                case 10521: // Agriculture and Industries
                case 10525: // Auditor
                case 46341: // State Board of Education (District 6 in 2018. District 8 in 2026)
                case 51349: // Public Service Commission President
                case 51351: // Supreme Court Judicial District 2
                case 51352: // Court of Civil Appeals, Place 2
                    strNcReportGroupCode = "M"; // Multi-County
                    break;
                case 43311: // Land Commissioner
                    strNcReportGroupCode = "R"; // Residential Region 
                    break;
                case 10518: // PAC - Political Action Committee
                case 10519: // State Party Committee
                case 10526: // Candidate Committee
                case 11467: // Independent Expenditure Committee - Opposing Candidate
                case 11468: // Independent Expenditure Committee - Supporting Candidate
                case 11469: // Independent Expenditure Committee - Opposing Issue
                case 11470: // Independent Expenditure Committee - Supporting Issue
                case 11471: // Electioneering Communications Committee
                case 11472: // Inaugural Committee
                case 11473: // Officeholder Committee
                    // Every committee-type code in this group (PAC, party, candidate, independent
                    // expenditure and similar) gives "F".
                    strNcReportGroupCode = "F";
                    break;
                // This code is listed on its own but gets the same "<UNK>" as the default branch.
                case 45118: // Elections Board of Education
                    strNcReportGroupCode = "<UNK>";
                    break;
                // Any office code not listed above, including a zero or unset value, gives
                // "<UNK>".
                default:
                    strNcReportGroupCode = "<UNK>";
                    break;
            }
        }
        #endregion

        #region GetNcReportRowId

        /// <summary>
        /// Builds the report row ID by joining "TBZ", the trimmed internal customer ID and the
        /// report-generated timestamp, with no separator between them, and stores it in
        /// strReportRowID. For example, a customer ID of " 8812 " gives "TBZ8812", followed by an
        /// eight-digit yyyyMMdd date, a space and six time digits.
        /// </summary>
        private void GetNcReportRowId()
        {
            string strNcReportRowId = "TBZ";
            strNcReportRowId += this.context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
            // "hh" is the 12-hour clock hour, so morning and afternoon times on the same day
            // produce the same hour digits.
            strNcReportRowId += dtNcReportGenerated.ToString("yyyyMMdd hhmmss");
            strReportRowID = strNcReportRowId;
        }

        #endregion

        #region GetNcReportType

        /// <summary>
        /// Reads the selected report type from ctlReportType. The type flags are set from the
        /// control's display text, and strNcReportType ends up holding the lookup text from the
        /// control's tag. The tag must hold an ExtCore_DescString: a tag of another type throws on
        /// the cast, and a null tag throws when .Text is read.
        /// </summary>
        private void GetNcReportType()
        {
            ExtCore_DescString myList;
            string strLookUpTextValue = "";

            myList = (ExtCore_DescString)ctlReportType.GetTag();
            // This display text is used only for the substring checks below and is overwritten at
            // the end.
            this.strNcReportType = ctlReportType.GetText();

            myList = (ExtCore_DescString)ctlReportType.GetTag();
            strLookUpTextValue = myList.Text;

            // The IndexOf(string) checks are case-sensitive, so "electioneering" in lower case
            // would not set the flag. More than one flag can be true for the same text.
            if (this.strNcReportType.IndexOf("Electioneering") >= 0)
                this.isElectioneeringReport = true;
            else
                this.isElectioneeringReport = false;

            if (this.strNcReportType.IndexOf("Independent Expenditure") >= 0)
                this.isIndependentExpenditureReport = true;
            else
                this.isIndependentExpenditureReport = false;

            if (this.strNcReportType.IndexOf("Special") >= 0)
                this.isSpecialReport = true;
            else
                this.isSpecialReport = false;

            // A 48-hour report needs "48" anywhere in the text and "Hour Report" at any position
            // after the first. For example, "48 Hour Report" has "48" at 0 and "Hour Report" at 3,
            // so the flag is set. "48 Day Report" does not set it.
            if (this.strNcReportType.IndexOf("48") >= 0)
            {
                if (this.strNcReportType.IndexOf("Hour Report") > 0)
                    this.is48HourReport = true;
                else
                    this.is48HourReport = false;
            }
            else
                this.is48HourReport = false;

            // Replaces the display text with the lookup value, so later code that reads
            // strNcReportType sees the tag text, not what the user saw.
            this.strNcReportType = strLookUpTextValue;
        }
        #endregion

        #region GetNcVoterRelationship
        /// <summary>
        /// Returns a one-letter relationship code for a voter: "L" for the committee's own
        /// candidate, "S" sister, "B" brother, "C" child, "P" parent, "M" spouse. It returns ""
        /// when the voter has no relation rows or the description is not one of the listed words.
        /// </summary>
        public string GetNcVoterRelationship(int intVoterId)
        {
            string strWhere;
            string strRelation = "";

            // The view must exist before its RowFilter can be set. The filter column differs by
            // context.UseQ, so the same voter ID is matched against either the grid column name or
            // the plain SQL column name.
            sqlVtrRelation.EnsureViewPresent();
            if (context.UseQ)
                strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlVtrRelation.ObjectVoterKey.SqlGridColName, "=", intVoterId);
            else
                strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlVtrRelation.ObjectVoterKey.SqlColName, "=", intVoterId);
            // The filter is applied before the candidate check. So even when the method returns
            // "L", the relation view is left filtered to this voter.
            sqlVtrRelation.dataview.RowFilter = strWhere;

            // Handle Candidate Self
            if (intVoterId == sqlcommittee.CandidateContactId.Data)
                return "L";
            else if (sqlVtrRelation.dataview.Count == 0)
                return "";
            else
            {
                // The description is lower-cased before matching, so "Step-Son", "step son" and
                // "STEPSON" all give "C". Any other spelling or a blank description falls to the
                // default and gives "".
                strRelation = sqlVtrRelation.sqlrelation.Description.Text.ToLower();
                switch (strRelation)
                {
                    case "sister":
                        strRelation = "S";
                        break;
                    case "brother":
                        strRelation = "B";
                        break;
                    case "daughter":
                    case "stepdaughter":
                    case "step-daughter":
                    case "step daughter":
                    case "son":
                    case "stepson":
                    case "step-son":
                    case "step son":
                        strRelation = "C";
                        break;
                    case "father":
                    case "stepfather":
                    case "step-father":
                    case "step father":
                    case "mother":
                    case "stepmother":
                    case "step-mother":
                    case "step mother":
                        strRelation = "P";
                        break;
                    case "wife":
                    case "husband":
                    case "spouse":
                        strRelation = "M";
                        break;
                    default:
                        strRelation = "";
                        break;
                }
                return strRelation;
            }
        }
        #endregion

        #region GetPayeeCycleTotal
        /// <summary>
        /// Returns a payee's cycle expenditure total through the period end, caching it per payee
        /// ID in dictionaryPayeeCycleAmount. The first call for an ID loads the payee and reads
        /// ExpendituresCycleThruPeriodEnd from row 0. Later calls return the cached value without
        /// touching the database, so a change to the payee's data after that first call is not seen
        /// here.
        /// </summary>
        protected decimal GetPayeeCycleTotal(int intPayeeID)
        {
            decimal decCycleTotal;
           
            decCycleTotal = 0.00m;
            if (this.dictionaryPayeeCycleAmount.ContainsKey(intPayeeID))
            {
                return this.dictionaryPayeeCycleAmount[intPayeeID];
            }
            else
            {
                // GetSqlPayee prepares sqlPayee for this ID, and GetData(0) selects its first row
                // before the amount is read.
                this.GetSqlPayee(intPayeeID);
                this.sqlPayee.GetData(0);
                decCycleTotal = this.sqlPayee.ExpendituresCycleThruPeriodEnd.Data;
                // Add runs only when the key is absent (checked above), so it cannot throw on a
                // duplicate ID.
                this.dictionaryPayeeCycleAmount.Add(intPayeeID, decCycleTotal);
                return decCycleTotal;
            }
        }
        
        #endregion

        #region GetPayeeType
        /// <summary>
		/// GetPayeeType returns the type ("IND", "COM", "ORG") of the contributor.
		/// </summary>
        public override string GetPayeeType(TrlCore_SqlTable_Payee sqlPayee)
		{
            string strType;

            switch (sqlPayee.EntityTypeCode.Text)
			{
                // The case label is the class constant itself, so an individual's entity code is
                // returned unchanged as the type.
                case TrlDesk_Card_Disclosure_NC.strReceiptsSourceExplanation_Individual:
				    strType = TrlDesk_Card_Disclosure_NC.strReceiptsSourceExplanation_Individual;
				    break;
                // Candidate, PAC, candidate committee, committee, party and ballot measure
                // entities are all reported as "COM".
                case "CAN":             // Changed 9/2011 to indicate that all committees are listed the same way as the Committee
                    // Candidate
                case "PAC":             // PAC
                case "CCM":             // Candidate Committee
                case "COM":             // Committee
				case "PTY":		        // Political Party
                case "BAL":             // Ballit Measure
				    strType = "COM";    // Committee
				    break;
                case "ORG":             // Organization
					strType = "ORG";
					break;
                // Any other entity code, including an empty one, gives the placeholder "<TBD>".
                default:
                    strType = "<TBD>";
                    break;
            }
            return strType;
		}

        #endregion

        #region GetReceiptCycleSums
        /// <summary>
        /// Fills three cycle-to-date receipt totals from one query object by resetting its filter
        /// before each sum. GetSqlReceiptForReportCycle must run first to create
        /// sqlReceiptForReportSummary. Every sum is taken over column "CL011510" and passes a null
        /// connection. The third call passes 1 and 4 with the flag set to true, which differs from
        /// the single-ID calls before it.
        /// </summary>
        public void GetReceiptCycleSums()
        {
			ExtCore_SqlConn sqlconn = null;
			
            this.GetSqlReceiptForReportCycle();
            this.GetSqlReceiptForReportCycle_SetWhere(1, int.MinValue, false);
            decSumInterestEarnedCycle = this.sqlReceiptForReportSummary.GetSumDecimal(sqlconn, "CL011510");
            this.GetSqlReceiptForReportCycle_SetWhere(4, int.MinValue, false);
            // decSumReceiptRefundsCycle is read later by GetRefundRelatedCycleSums, so this method
            // must run before that one.
            decSumReceiptRefundsCycle = this.sqlReceiptForReportSummary.GetSumDecimal(sqlconn, "CL011510");
            this.GetSqlReceiptForReportCycle_SetWhere(1, 4, true);
            decSumReceiptOtherCycle = this.sqlReceiptForReportSummary.GetSumDecimal(sqlconn, "CL011510");
        }
        #endregion

        #region GetReceiptPaymentCode
        /// <summary>
        /// Maps a receipt's check number to a payment code. The comparison is case-insensitive, so
        /// "INTRST" or "Intrst" gives the electronic funds transfer code, and any other value,
        /// including "", gives the check code. A null check number throws at ToLower.
        /// </summary>
        public string GetReceiptPaymentCode(string strCheckNumber)
        {
            string strPaymentCode = "";
            string strCheckNum = "";

            strCheckNum = strCheckNumber.ToLower();
            if (strCheckNum == "intrst")
                strPaymentCode = strPaymentCode_ElectronicFundsTransfer;
            else
                strPaymentCode = strPaymentCode_Check;

            return strPaymentCode;
        }
        #endregion

        #region GetRefundRelatedCycleSums
        /// <summary>
        /// Builds the expenditure-refund cycle query and sums column "CL011644". It then adds the
        /// contribution-refund cycle sum that GetReceiptCycleSums stored. If that method has not
        /// run, the field's current value is added, whatever it is.
        /// </summary>
        protected void GetRefundRelatedCycleSums()
        {
			ExtCore_SqlConn sqlconn = null;
			
            GetSqlExpRefundForReportCycle();
            decSumRefundsToCommitteeCycle = sqlExpRefundForReportSummary.GetSumDecimal(sqlconn, "CL011644");
            //from contribution refunds       
            decSumRefundsToCommitteeCycle += decSumReceiptRefundsCycle;
        }
        #endregion

        #region GetRowTypeDesc

        /// <summary>
        /// Turns a row ID into a readable row-type label by its prefix. The first matching test
        /// wins, so the order of the tests matters when one prefix begins another. For example, an
        /// ID starting "TRS" gives "Committee Treasurer" only if it did not already match the
        /// committee prefix.
        /// </summary>
        protected string GetRowTypeDesc(string strName)
        {
            string strNCType = "";

            if (strName.StartsWith(strIDPrefix_Committee2) || strName.StartsWith("COM"))
                strNCType = "Committee";
            else if (strName.StartsWith("TRS"))
                strNCType = "Committee Treasurer";
            else if (strName.StartsWith("AST"))
                strNCType = "Committee Assistant Treasurer";
            else if (strName.StartsWith("CST"))
                strNCType = "Committee Records Custodian";
            else if (strName.StartsWith("CND"))
                strNCType = "Committee Candidate";
            else if (strName.StartsWith(strIDPrefix_Account) || 
                     strName.StartsWith(strIDPrefix_Account_Name) ||
                     strName.StartsWith(strIDPrefix_Account_Transfer))
                strNCType = "Account";
            else if (strName.StartsWith(strIDPrefix_Debt_Invoice) || 
                     strName.StartsWith(strIDPrefix_DebtItem_Invoice) ||
                     strName.StartsWith(strIDPrefix_Payee) || 
                     strName.StartsWith(strIdPrefix_Payment_Refund) || 
                     strName.StartsWith(strIDPrefix_Payment))
                strNCType = "Payee";
            else if (strName.StartsWith(strIDPrefix_Payor) || 
                     strName.StartsWith(strIdPrefix_Receipt))
                strNCType = "Payer";
            else if (strName.StartsWith(strIdPrefix_Voter) || 
                     strName.StartsWith(strIdPrefix_Contribution) || 
                     strName.StartsWith(strIdPrefix_Contribution_Refund))
                strNCType = this.context.global.VoterTitle;
            else if (strName.StartsWith(strIdPrefix_Lender) || 
                     strName.StartsWith(strIdPrefix_LoanPayment_Principal) ||
                     strName.StartsWith(strIdPrefix_LoanPayment_Interest) || 
                     strName.StartsWith(strIdPrefix_Loan_Item) ||
                     strName.StartsWith(strIdPrefix_LoanPayment_Forgiven) || 
                     strName.StartsWith(strIdPrefix_Loan))
                strNCType = "Lender";
            else
                strNCType = "INVALID ROW TYPE";

            return strNCType;
        }
        #endregion

        #region GetSqlAccountTransferForReportCycle
        /// <summary>
        /// Creates and loads the account transfer query, selecting only Amount and Date. The table
        /// object must exist before SetWhere runs, because the filter is built from its Date
        /// column. strWhere must be set before SqlLoad for the filter to take effect. The owner
        /// panel is assigned only after loading.
        /// </summary>
        public void GetSqlAccountTransferForReportCycle()
        {
            this.sqlAccountTransferForReportCycle = new TrlCore_SqlTable_AccountTransfer(this.context);
            this.sqlAccountTransferForReportCycle.SelectColumn(this.sqlAccountTransferForReportCycle.Amount);
            this.sqlAccountTransferForReportCycle.SelectColumn(this.sqlAccountTransferForReportCycle.Date);
            this.GetSqlAccountTransferForReportCycle_SetWhere();
            this.sqlAccountTransferForReportCycle.SqlLoad();
            this.sqlAccountTransferForReportCycle.panelformOwner_Actual = this;
        }
        
        #endregion

        #region GetSqlAccountTransferForReportCycle_SetWhere
        /// <summary>
        /// Limits account transfers to dates from dtBeginCycle through dtEndingPeriod. Both dates
        /// must be set before this is called.
        /// </summary>
        public void GetSqlAccountTransferForReportCycle_SetWhere()
        {
            string strWhere;
            DateTime dtStart;
            DateTime dtEnd;
 
            dtStart = this.dtBeginCycle;
            dtEnd = this.dtEndingPeriod;
            strWhere = ExtCore_SqlTable.StringFromDateRange(this.context, this.sqlAccountTransferForReportCycle.Date, dtStart, dtEnd);
            this.sqlAccountTransferForReportCycle.strWhere = strWhere;
        }
        #endregion

        #region GetSqlCommitteeVoters
        /// <summary>
        /// Loads the committee's officer contacts with their mailing address fields and nation
        /// name. The address and nation joins must be in place before their columns are selected,
        /// and the ID filter must be set before SqlLoad.
        /// </summary>
        public void GetSqlCommitteeVoters()
        {
            this.sqlCommitteeVoter = new TrlCore_SqlTable_Voter(this.context);
            this.sqlCommitteeVoter.SelectAll();
            this.sqlCommitteeVoter.JoinOuter_MailingAddress();
            this.sqlCommitteeVoter.sqladdressMailing.JoinOuter_Nation();
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.City);
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.State);
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.Street); 
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.Street2); 
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.ZipCode); 
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.NationCode);
            this.sqlCommitteeVoter.SelectColumn(this.sqlCommitteeVoter.sqladdressMailing.sqlnation.NationName);

            this.GetSqlCommitteeVotersWhere();
            this.sqlCommitteeVoter.SqlLoad();
        }
        #endregion

        #region GetSqlCommitteeVotersWhere
        /// <summary>
        /// Builds an IN filter on ContactId from the committee's officer contact IDs. The candidate
        /// is added only when ApplMode is 43957. The assistant treasurer, treasurer and records
        /// custodian are added in that order, and each is skipped when it is null or not positive.
        /// </summary>
        public void GetSqlCommitteeVotersWhere()
        {
            string strWhere = "";
            string strIds = "";

            if (this.context.global.ApplMode == 43957)
                if (!this.sqlcommittee.CandidateContactId.NullValue)
                    if (this.sqlcommittee.CandidateContactId.Data > 0)
                        strIds = this.ChainIDsForIn(strIds, (int)this.sqlcommittee.CandidateContactId.Data);

            if (!this.sqlcommittee.AsstTreasurerContactId.NullValue)
                if (this.sqlcommittee.AsstTreasurerContactId.Data > 0)
                    strIds = this.ChainIDsForIn(strIds, (int)this.sqlcommittee.AsstTreasurerContactId.Data);

            if (!this.sqlcommittee.TreasurerContactId.NullValue)
                if (this.sqlcommittee.TreasurerContactId.Data > 0)
                    strIds = this.ChainIDsForIn(strIds, (int)this.sqlcommittee.TreasurerContactId.Data);
                
            if (!this.sqlcommittee.CustodianofRecordsVoterId.NullValue)
                if (this.sqlcommittee.CustodianofRecordsVoterId.Data > 0)
                    strIds = this.ChainIDsForIn(strIds, (int)this.sqlcommittee.CustodianofRecordsVoterId.Data);

            // strIds holds whatever the ChainIDsForIn calls above built up, and it is used as the
            // contents of the IN list.
            strWhere += this.sqlCommitteeVoter.ContactId.SqlColName + " IN (" + strIds + ")";
            this.sqlCommitteeVoter.strWhere = strWhere;
        }
        #endregion

        #region GetSqlContributionForReportCycle
        /// <summary>
        /// Creates the cycle contribution query with the voter join, so the contributor type and
        /// filer ID columns from the voter table can be selected. It then applies the default
        /// filter and loads. Callers can later change the filter with the SetWhere overloads, which
        /// only replace strWhere and leave reloading or summing to the caller.
        /// </summary>
        public void GetSqlContributionForReportCycle()
        {
            this.sqlContributionForReportSummary = new TrlCore_SqlTable_Contribution(this.context);
            this.sqlContributionForReportSummary.Join_Voter();
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.AccountFecTypeId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Amount);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.AmountAfterRefunds);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.CandidateXId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.CommitteeId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionDate);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionDay);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionMonth);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionTypeId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContributionYear);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.CtrRedesignationDate);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.CtrRefundDate);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.EarmarkGoingOutFlag);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.EarmarkGoingOutPassThroughFlag);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ElectionId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.FlagEarmarkIncoming);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.InsufficientFundsFlag);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Disclosure_Itemized);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.NonMonetaryDescription);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.NonMonetaryItemQuantity);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.NonMonetaryRelationId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.NonMonetaryTypeId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.PartnerCtrId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.PartnerCtrPercentage);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.PaymentMethodId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.PaymentMethodName);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Reattributed);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReattributedContribId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Reattribution);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReattributionContribId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReattributionDate);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Redesignated);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.RedesignatedContribId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Redesignation);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.RedesignationContribId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Refunded);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.Reported);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReturnedCheck);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReturnedCheckContributionId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ReturnedCheckTransactionId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.SourceContributionId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.TransferInId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.ContactId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.sqlvoter.ContactId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.sqlvoter.ContributorTypeId);
            this.sqlContributionForReportSummary.SelectColumn(this.sqlContributionForReportSummary.sqlvoter.EntityFilerId);
            this.GetSqlContributionForReportCycle_SetWhere();
            this.sqlContributionForReportSummary.SqlLoad();
            this.sqlContributionForReportSummary.panelformOwner_Actual = this;
        }
        
        #endregion

        #region GetSqlContributionForReportCycle_SetWhere
        /// <summary>
        /// Default contribution filter: contribution date from cycle start through period end, and
        /// CommitteeId &lt;= intCommitteeID. When the disclosure spec limits aggregates to the
        /// election, the filter also requires ElectionId in the primary and general IDs. For
        /// example, primary 12 and general 13 give "&lt;ElectionId column&gt; IN (12,13)".
        /// </summary>
        public void GetSqlContributionForReportCycle_SetWhere()
        {
            string strRelationWhere;
            string strWhere;

            DateTime dtStart;
            DateTime dtEnd;
 
            dtStart = this.dtBeginCycle;
            dtEnd = this.dtEndingPeriod;
            strWhere = ExtCore_SqlTable.StringFromDateRange(this.context, 
                this.sqlContributionForReportSummary.ContributionDate, dtStart, dtEnd);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, 
                strWhere, 
                this.sqlContributionForReportSummary.CommitteeId, 
                "<=", intCommitteeID);
            if (this.sqldisclosurespec.LimitAggregateToElection.Data)
            {
                strRelationWhere = this.sqlContributionForReportSummary.ElectionId.SqlColName + 
                    " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strRelationWhere);
            }
            this.sqlContributionForReportSummary.strWhere = strWhere;
        }
        
        /// <summary>
        /// Chooses how the three IDs are used. When isPaymentMethodId is false, the IDs go to the
        /// five-ID overload as contributor type IDs, with the last two slots set to int.MinValue.
        /// When it is true, the same date, committee and election filters are built here, and the
        /// IDs restrict PaymentMethodId instead.
        /// </summary>
        public void GetSqlContributionForReportCycle_SetWhere(bool isPaymentMethodId, int intId1, int intId2, int intId3)
        {
            string strWhere;
            string strAdd;
            DateTime dtStart;
            DateTime dtEnd;
            string strRelationWhere;
            string strIds = "";

            if (!isPaymentMethodId)
            {
                this.GetSqlContributionForReportCycle_SetWhere(intId1, intId2, intId3, int.MinValue, int.MinValue);
            }            
            else
            {
                dtStart = this.dtBeginCycle;
                dtEnd = this.dtEndingPeriod;
                strWhere = ExtCore_SqlTable.StringFromDateRange(this.context, 
                    this.sqlContributionForReportSummary.ContributionDate, dtStart, dtEnd);
                strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context,
                    strWhere, this.sqlContributionForReportSummary.CommitteeId, "<=", this.intCommitteeID); 
                if (this.sqldisclosurespec.LimitAggregateToElection.Data)
                {
                    strRelationWhere = this.sqlContributionForReportSummary.ElectionId.SqlColName + 
                        " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                    strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strRelationWhere);
                }                       

                // int.MinValue marks an unused slot. For example, (true, 5, int.MinValue, 7)
                // yields a PaymentMethodId IN list of 5 and 7.
                if (intId1 != int.MinValue)
                    strIds = ChainIDsForIn(strIds, intId1);

                if (intId2 != int.MinValue)
                    strIds = ChainIDsForIn(strIds, intId2);

                if (intId3 != int.MinValue)
                    strIds = ChainIDsForIn(strIds, intId3);

                // When all three slots are int.MinValue, no payment-method clause is added, and
                // the filter matches every payment method.
                if (strIds != "")
                {
                    strAdd = this.sqlContributionForReportSummary.PaymentMethodId.SqlColName + 
                        " IN (" + strIds + ")";
                    strWhere = ExtCore_SqlTable.StringFromAnd(this.context, strWhere, strAdd);
                }

                this.sqlContributionForReportSummary.strWhere = strWhere;
            }
        }

        /// <summary>
        /// Builds the base date, committee and optional election filter, then restricts the joined
        /// voter's ContributorTypeId to the given IDs. Each slot equal to int.MinValue is skipped.
        /// The voter join made in GetSqlContributionForReportCycle must be present, because the
        /// column comes from sqlvoter.
        /// </summary>
        public void GetSqlContributionForReportCycle_SetWhere(int intId1, int intId2, int intId3, int intId4, int intId5)
        {
            string strWhere;
            string strAdd;

            DateTime dtStart;
            DateTime dtEnd;
            string strRelationWhere;
            string strIds = "";

            dtStart = this.dtBeginCycle;
            dtEnd = this.dtEndingPeriod;
            strWhere = ExtCore_SqlTable.StringFromDateRange(this.context, this.sqlContributionForReportSummary.ContributionDate, dtStart, dtEnd);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, 
                strWhere, this.sqlContributionForReportSummary.CommitteeId, "<=", this.intCommitteeID); 
            if (this.sqldisclosurespec.LimitAggregateToElection.Data)
            {
                strRelationWhere = this.sqlContributionForReportSummary.ElectionId.SqlColName + 
                    " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strRelationWhere);
            }

            if (intId1 != int.MinValue)
                strIds = ChainIDsForIn(strIds, intId1);

            if (intId2 != int.MinValue)
                strIds = ChainIDsForIn(strIds, intId2);

            if (intId3 != int.MinValue)
                strIds = ChainIDsForIn(strIds, intId3);

            if (intId4 != int.MinValue)
                strIds = ChainIDsForIn(strIds, intId4);

            if (intId5 != int.MinValue)
                strIds = ChainIDsForIn(strIds, intId5);

            // With every slot set to int.MinValue, no contributor-type clause is added, so
            // contributions of all contributor types are included.
            if (strIds != "")
            {
                strAdd = this.sqlContributionForReportSummary.sqlvoter.ContributorTypeId.SqlColName + 
                    " IN (" + strIds + ")";
                strWhere = ExtCore_SqlTable.StringFromAnd(this.context, strWhere, strAdd);
            }

            this.sqlContributionForReportSummary.strWhere = strWhere;
        }
        #endregion

        #region GetSqlContributionRefundsForReportCycle

        /// <summary>
        /// Creates the contribution refund query and selects its columns, including ElectionId and
        /// ContributionTypeId from the joined contribution. It sets no filter and does not load.
        /// The caller applies GetSqlContributionRefundsForReportCycle_SetWhere and loads afterward.
        /// </summary>
        public void GetSqlContributionRefundsForReportCycle()
        {
            this.sqlContributionRefundForReportCycle = new TrlCore_SqlTable_ContributionRefund(this.context);
            this.sqlContributionRefundForReportCycle.JoinOuter_Contribution();
            this.sqlContributionRefundForReportCycle.SelectColumn(this.sqlContributionRefundForReportCycle.Amount);
            this.sqlContributionRefundForReportCycle.SelectColumn(this.sqlContributionRefundForReportCycle.CommitteeId);
            this.sqlContributionRefundForReportCycle.SelectColumn(this.sqlContributionRefundForReportCycle.Date);
            this.sqlContributionRefundForReportCycle.SelectColumn(this.sqlContributionRefundForReportCycle.sqlcontribution.ElectionId);
            this.sqlContributionRefundForReportCycle.SelectColumn(this.sqlContributionRefundForReportCycle.sqlcontribution.ContributionTypeId);
        }
        
        #endregion

        #region GetSqlContributionRefundsForReportCycle_SetWhere

        /// <summary>
        /// Limits refunds by refund date, from cycle start through period end, and by CommitteeId
        /// &lt;= intCommitteeID. The optional election limit uses the joined contribution's
        /// ElectionId, so the contribution join from GetSqlContributionRefundsForReportCycle must
        /// already be in place.
        /// </summary>
        public void GetSqlContributionRefundsForReportCycle_SetWhere()
        {
            string strWhere;

            DateTime dtStart;
            DateTime dtEnd;
            string strRelationWhere;

            dtStart = this.dtBeginCycle;
            dtEnd = this.dtEndingPeriod;
            strWhere = ExtCore_SqlTable.StringFromDateRange(this.context, 
                this.sqlContributionRefundForReportCycle.Date, dtStart, dtEnd);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(this.context, 
                strWhere, this.sqlContributionRefundForReportCycle.CommitteeId, "<=", this.intCommitteeID); 
            if (this.sqldisclosurespec.LimitAggregateToElection.Data)
            {
                strRelationWhere = this.sqlContributionRefundForReportCycle.sqlcontribution.ElectionId.SqlColName + 
                    " IN (" + this.intElectionPrimary.ToString() + "," + this.intElectionGeneral.ToString() + ")";
                strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strRelationWhere);
            }

            this.sqlContributionRefundForReportCycle.strWhere = strWhere;
        }

        #endregion
    }

    #endregion 
}
    #endregion
