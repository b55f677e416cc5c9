/*
 * Builds the itemized disbursement rows of an FEC Schedule B report into the schedule table
 * sqlschb, one row per qualifying source record. Create_Report walks loan payments, operating
 * expenditures (expanding credit card invoices), contribution refunds, in-kind and earmarked
 * contributions, and transfers out. Each loop calls ResetVariables, loads one source row, fills a
 * set of shared private fields through the BuildName_* and *_SetTypes helpers, then calls the
 * inherited ActionNew. ActionNew_SqlTable routes on formType, ExpType, CategoryCode and
 * boolConNonMon to one of five writers, which copy those fields, or FECData columns, into sqlschb.
 * Data problems found by the checks become formDisclosure warnings, and FECData, formDisclosure,
 * formCompact, the report header and PrepareTable must all be in place before Create_Report runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// The base grid panel owns sqltable, the grid and ActionNew; this subclass supplies the
    /// Schedule B table binding and all the logic that turns source records into rows.
    /// </summary>
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_B : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Chooses, for rows whose final formType is SB21b or SB29, between the in-kind writer and
        /// the general writer in ActionNew_SqlTable. Create_Report sets it true only around
        /// Get_Contribution_NonMonetary and Get_Contribution and false everywhere else, so its
        /// meaning depends on that call order. ResetVariables does not touch it.
        /// </summary>
        bool boolConNonMon;
        /// <summary>
        /// Running total for the current contact or payee. FindAggregate and
        /// FindAggregete_OperatingExpenditures add to it while consecutive rows share an ID and
        /// restart it when the ID changes, so it is a total per run of adjacent rows. It is
        /// compared with the itemization thresholds held by formCompact.
        /// </summary>
        Decimal AggregateAmount;
        /// <summary>
        /// Amount copied by the general and credit writers. ResetVariables does not clear it, so
        /// each producer that reaches those writers assigns it before ActionNew. The pass-through,
        /// committee-check and in-kind writers read their amounts from FECData instead.
        /// </summary>
        Decimal ExpenditureAmount;
        public ExtDesk_Layout layout;
        /// <summary>
        /// Election record key that the general and credit writers turn into an election code
        /// through FECData.sqlelection. Like the amounts, it survives ResetVariables, so a producer
        /// that does not assign it leaves the previous row's value in place.
        /// </summary>
        int ElectionID;
        /// <summary>
        /// ContactId of the previous contribution row seen by FindAggregate. A value of 0 means no
        /// row yet; Get_Contribution_NonMonetary sets it to 0 before its loop.
        /// </summary>
        int LastVoterID = 0;
		/// <summary>
		/// PayeeId of the previous expenditure row seen by FindAggregete_OperatingExpenditures;
		/// Get_OperatingExpenditures sets it to 0 before its loop.
		/// </summary>
		int lastPayeeId;
        /// <summary>
        /// Start of the reporting period at midnight, taken from formCompact.ctlBeginPeriod.
        /// Producers skip source rows dated before it, except memo expenditures that belong to the
        /// invoice of the last row that passed the date test.
        /// </summary>
        DateTime dtBeginning;
        /// <summary>
        /// Schedule A line name and transaction id that this row points back to. The *_SetTypes
        /// helpers and the loan interest step build them, then blank both when FindBackReferenceID
        /// finds no Schedule A row with that id, so a back reference is written only when its
        /// target exists.
        /// </summary>
        string BackRefSchedName;
        string BackRefTranID;
        /// <summary>
        /// FEC expenditure category code. ActionNew_SqlTable and ActionNew_SqlTable_Credit test
        /// "011" and "012", and ActionNew_SqlTable also tests "007" with ExpType "CVN", to move a
        /// row to SB29.
        /// </summary>
        string CategoryCode;
        string EntityType;
        /// <summary>
        /// Transaction date as yyyyMMdd text. Writers parse it into an int column, and an empty
        /// value leaves the date column unassigned.
        /// </summary>
        string ExpenditureDate;
        /// <summary>
        /// Itemized transaction code of the expenditure type, such as "24K" or "24T". It selects
        /// between the SB23 writers and decides whether beneficiary candidate and committee columns
        /// are filled or blanked.
        /// </summary>
        string ExpType;
        string FecCandidateDistrict;
        string FecCandidateFirstName;
        string FecCandidateID;
        string FecCandidateLastName;
        string FecCandidateMiddleName;
        string FecCandidateOffice;
        string FecCandidateState;
        string FecCandidateSuffixName;
        string FecCandidateTitleName;
        string FecCommitteeID;
        string strCity;
        string strExpCatDescription;
        string strMemo;
        string strMemoCode;
        /// <summary>
        /// Full contributor name used in the pass-through memo. Get_OperatingExpenditures declares
        /// a local with the same name, so inside that method this field is not what gets assigned.
        /// </summary>
        string strName;
        string strNameCompany;
        string strNameFirst;
        string strNameLast;
        string strNameMiddle;
        string strNamePrefix;
        string strNameSuffix;
        string strState;
        string strStreet1;
        string strStreet2;
        string strTransDescription;
        string TranID;
        string zipcode;
        /// <summary>
        /// Source tables for every producer. Each loop positions one of its tables with GetData(i),
        /// and the helpers and writers read the current row through it.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        /// <summary>
        /// Report form that collects warnings, drives the progress display and holds the Schedule A
        /// table that FindBackReferenceID scans.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        /// <summary>
        /// Compact form that supplies the period start, the contribution and expense itemization
        /// thresholds, and the option to hide memo rows for small payees.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        /// <summary>
        /// Schedule line code for the pending row, such as "SB21b", "SB23", "SB26" or "CREDIT". It
        /// also prefixes TranID and labels warnings, and ActionNew_SqlTable or the credit writer
        /// may rewrite it before it is copied into FormType.
        /// </summary>
        private string formType = "";
        /// <summary>
        /// Invoice ids already expanded by Get_OperatingExpenditures_CreditCard. It is created once
        /// in the constructor and nothing here clears it, so an invoice is expanded at most once
        /// for the life of this panel, even when several of its expenditures are itemized.
        /// </summary>
        ExtCore.ExtCore_ArrayList CreditCardInvoices
        {
            get; set;
        }
        /// <summary>
        /// Credit card expenditures of the invoice being expanded.
        /// Get_OperatingExpenditures_CreditCard replaces it on each expansion, and the truncation
        /// overload of BuildName_Payee_Credit reads it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Expenditure sqlCCexpenditure;
        /// <summary>
        /// Report header row. Its RecordID keys every Schedule B row, and its SuppressElection flag
        /// controls whether election codes are written.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        /// <summary>
        /// Target row buffer that every writer fills. PrepareTable takes it from the base sqltable.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_ScheduleB sqlschb;
        private string FecCandidateName
        {
            get; set;
        }
        private string TranCode
        {
            get; set;
        }
		
        /// <summary>
        /// Hides the New and Delete buttons and shows the summary grid and include column, so rows
        /// arrive only through Create_Report, never through user entry.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3x_Sch_B(TrlCore.TrlCore_Context context) : base(context)
        {
            CreditCardInvoices = new ExtCore.ExtCore_ArrayList(context);
            base.DeleteMessage = "No message should show up";
            base.ShowSummaryGrid = true;
            base.ShowIncludeColumn = true;
            base.ShowButtonNew = false;
            base.ShowButtonDelete = false;
            // Runs once at construction. The writers and the loan and refund producers later read
            // context.global.sqlcommitteeMaster for the filer's FEC number, candidate number and
            // jurisdiction.
            this.context.global.GetLogonCommittee();
        }
        /// <summary>
        /// Reports success without any edit step by returning 0.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int intReturn = 0;
            return intReturn;
        }
		
        /// <summary>
        /// No per-row panel setup is needed; PreparePanel builds the panel once.
        /// </summary>
        public override void ActionNew_Panel()
        {
        }
        /// <summary>
        /// Picks the writer for the pending row from formType. Worked trace: an expenditure with
        /// CategoryCode "012" arrives with formType "SB21b" and TranID "SB21b-EX42". The inner
        /// switch changes them to "SB29" and "SB29-EX42", and boolConNonMon false then sends the
        /// row to ActionNew_SqlTable_AllOthers, which writes FormType "SB29". Form types without a
        /// case, such as SB22, SB28a or SB30b, fall to the general writer.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            switch (formType)
            {
                case "SB21b":
                    {
                        // Category "007" moves to SB29 only when ExpType is "CVN". "011" jumps to
                        // "012" with goto, so both always move. Replace rewrites only the SB21b
                        // prefix inside TranID and keeps the record id suffix.
                        switch (CategoryCode)
                        {
                            case "007":
                                {
                                    if (ExpType == "CVN")
                                    {
                                        formType = "SB29";
                                        TranID = TranID.Replace("SB21b", "SB29");
                                    }

                                    break;
                                }
                            case "011":
                                {
                                    goto case "012";
                                }
                            case "012":
                                {
                                    formType = "SB29";
                                    TranID = TranID.Replace("SB21b", "SB29");
                                    break;
                                }
                        }
                        // In-kind contributions keep their SB21b or SB29 form but need the writer
                        // that reads address, date and amount from FECData.sqlcontribution. All
                        // other SB21b and SB29 rows use the shared fields.
                        if (boolConNonMon == true)
                        {
                            ActionNew_SqlTable_Contribution_NonMonetary();
                        }
                        else
                        {
                            ActionNew_SqlTable_AllOthers();
                        }

                        break;
                    }
                // 24K and 24Z carry beneficiary candidate data in the shared fields, so the
                // general writer handles them. 24T uses the committee-check writer. Any other code
                // falls to the pass-through writer, and that includes the empty ExpType that
                // ResetVariables leaves for earmarked contributions from Get_Contribution.
                case "SB23":
                    {
                        if (ExpType == "24K" | ExpType == "24Z")
                        {
                            ActionNew_SqlTable_AllOthers();
                        }
                        else
                        {

                            if (ExpType == "24T")
                            {
                                ActionNew_SqlTable_OutgoingEarMark_DepositedAndForwardedByCommitteeCheck();
                            }
                            else
                            {
                                ActionNew_SqlTable_OutgoingEarMark_PassThrough();
                            }
                        }

                        break;
                    }
                case "SB26":
                    {
                        ActionNew_SqlTable_AllOthers();
                        break;
                    }
                // Credit card expenditures come from Get_OperatingExpenditures_CreditCard with
                // this marker; the credit writer picks the real form type itself.
                case "CREDIT":
                    {
                        ActionNew_SqlTable_Credit();
                        break;
                    }
                default:
                    {
                        ActionNew_SqlTable_AllOthers();
                        break;
                    }
            }
        }
        /// <summary>
        /// General writer. It copies the shared fields into sqlschb, splits long streets, checks
        /// the state, adds election data and clears the conduit columns. Apart from the report id
        /// and the filer committee id, every value comes from fields set by the producer since the
        /// last ResetVariables.
        /// </summary>
        public void ActionNew_SqlTable_AllOthers()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // An empty filer FEC number only raises a warning; the row is still written with an
            // empty id.
            if (sqlschb.FecCommitteeId.Text == "")
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschb.EntityType.Text = EntityType;
            // Worked trace of the street split: a 40-character strStreet1 with an empty strStreet2
            // puts characters 0 to 33 in PayeeStreet and the last 6 into both strStreet2 and
            // PayeeStreet2. When strStreet2 already has text, strStreet1 goes through
            // Assign_Truncate and strStreet2 is copied as is.
            if (strStreet1.Length > 34)
            {
                if (strStreet2 != "")
                {
                    sqlschb.PayeeStreet.Assign_Truncate(strStreet1);
                    sqlschb.PayeeStreet2.Text = strStreet2;
                }
                else
                {
                    sqlschb.PayeeStreet.Text = strStreet1.Substring(0, 34);
                    strStreet2 = strStreet1.Substring(34, strStreet1.Length - 34);
                    sqlschb.PayeeStreet2.Text = strStreet2;
                }
            }

            else
            {
                sqlschb.PayeeStreet.Text = strStreet1;
                sqlschb.PayeeStreet2.Text = strStreet2;
            }

            // City always goes through Assign_Truncate; ZIP and purpose are copied as the producer
            // set them.
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            // A state longer than two characters, such as a spelled-out name, raises a warning,
            // and PayeeState is not assigned by this writer for that row.
            if (strState.Length > 2)
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + strState + ")");
            else
                sqlschb.PayeeState.Text = strState;
            sqlschb.PayeeZipCode.Text = zipcode;
            sqlschb.ExpenditurePurpose.Text = strTransDescription;
            // SuppressElection normally hides election data. Refund lines SB28a, SB28b and SB28c
            // override it, so they always get the election code here.
            bool bolTemp = sqldisclosurereport.SuppressElection.Data;
            if (bolTemp == true)
            {
                if (formType == "SB28a" | formType == "SB28b" | formType == "SB28c") bolTemp = false;
            }

            if (!(bolTemp))
            {
                // Codes beginning with O, R, S or C also get the election's name, passed through
                // Assign_Truncate into ElectionOtherDescription. Other codes leave that column
                // unassigned by this writer.
                string strTemp = FECData.sqlelection.GetElectionCode(ElectionID);
                sqlschb.ElectionCode.Text = strTemp;
                if (strTemp.StartsWith("O") | strTemp.StartsWith("R") | strTemp.StartsWith("S") | strTemp.StartsWith("C"))
                    sqlschb.ElectionOtherDescription.Assign_Truncate(TrlCore.TrlCore_SqlTable_Election.GetElectionNameStatic(context, ElectionID));
            }

            // ExpenditureDate is yyyyMMdd, so it parses to an eight-digit int. Empty text skips
            // the column, and non-numeric text would make int.Parse throw.
            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = ExpenditureAmount;
            // The goto chain makes 24Z, 24F, 24N and 24K share one branch. That branch copies the
            // beneficiary committee and candidate fields, cutting the last name to 30 and the
            // first name to 20 characters with ExtCore_String.Truncate. Every other code blanks
            // those columns.
            switch (ExpType)
            {
                case "24Z":
                    {
                        goto case "24F";
                    }
                case "24F":
                    {
                        goto case "24N";
                    }
                case "24N":
                    {
                        goto case "24K";
                    }
                case "24K":
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                        sqlschb.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                        sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
                        sqlschb.BeneficiaryCandidateLastName.Text = ExtCore.ExtCore_String.Truncate(context, FecCandidateLastName, 30);
                        sqlschb.BeneficiaryCandidateFirstName.Text = ExtCore.ExtCore_String.Truncate(context, FecCandidateFirstName, 20);
                        sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                        sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                        sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                        sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                        sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
                        break;
                    }

                default:
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = "";
                        sqlschb.BeneficiaryCommitteeName.Assign_Truncate("");
                        sqlschb.BeneficiaryCandidateFecId.Text = "";
                        sqlschb.BeneficiaryCandidateLastName.Text = "";
                        sqlschb.BeneficiaryCandidateFirstName.Text = "";
                        sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                        sqlschb.BeneficiaryCandidatePrefix.Text = "";
                        sqlschb.BeneficiaryCandidateSuffix.Text = "";
                        sqlschb.BeneficiaryCandidateOffice.Text = "";
                        sqlschb.BeneficiaryCandidateState.Text = "";
                        break;
                    }
            }

            // District is written only when non-empty. It is parsed as an integer, so "07" becomes
            // 7, while letters would make int.Parse throw.
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict);
            // Rows from this panel never name a conduit, so all six conduit columns are blanked.
            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            sqlschb.MemoCode.Text = strMemoCode;
            // Trim requires strMemo to be non-null; ResetVariables sets it to "", and producers
            // assign text.
            sqlschb.MemoText.Text = strMemo.Trim();
            sqlschb.TranId.Text = TranID;
            // Back reference values reach this point non-empty only when the matching Schedule A
            // row was found.
            sqlschb.BackRefTranId.Text = BackRefTranID;
            sqlschb.BackRefScheduleName.Text = BackRefSchedName;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;
            sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Text = strNameLast;
            sqlschb.PayeeFirstName.Text = strNameFirst;
            sqlschb.PayeeMiddleName.Text = strNameMiddle;
            sqlschb.PayeePrefix.Text = strNamePrefix;
            sqlschb.PayeeSuffix.Text = strNameSuffix;
        }
        /// <summary>
        /// Writer for 24T SB23 rows. Unlike the general writer, it ignores the shared address,
        /// amount and date fields. It reads the payee through
        /// FECData.sqlexpenditure.sqlinvoice.sqlpayee, the date and amount from the current
        /// expenditure row, and the election key from FECData.sqlcontribution. Candidate and
        /// committee names still come from the shared fields. It writes no back reference and sets
        /// an empty memo code.
        /// </summary>
        public void ActionNew_SqlTable_OutgoingEarMark_DepositedAndForwardedByCommitteeCheck()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "") formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschb.EntityType.Text = EntityType;
            sqlschb.PayeeStreet.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.Street.Text;
            sqlschb.PayeeStreet2.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.Street2.Text;
            // strCity is overwritten so that the shared field matches the city written to the row.
            strCity = FECData.sqlexpenditure.sqlinvoice.sqlpayee.City.Text;
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            // A state longer than two characters warns, with the contributor record attached, and
            // leaves PayeeState unassigned.
            if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.State.Text.Length > 2)
            {
                var str = FECData.sqlexpenditure.sqlinvoice.sqlpayee.State.Text;
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + str + ")", FECData.sqlcontribution.sqlvoter);
            }
            else
                sqlschb.PayeeState.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.State.Text;
            // ZIP+4 text is cut to its first five characters, so "123456789" or "12345-6789"
            // becomes "12345". Five or fewer characters pass unchanged.
            if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
            {
                zipcode = FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = FECData.sqlexpenditure.sqlinvoice.sqlpayee.ZipCode.Text;
            }

            sqlschb.PayeeZipCode.Text = zipcode;
            sqlschb.ExpenditurePurpose.Text = strTransDescription;
            // When election data is not suppressed, the code is looked up and the description
            // blanked. When it is suppressed, neither column is assigned.
            if (sqldisclosurereport.SuppressElection.Data == false)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                sqlschb.ElectionOtherDescription.Text = "";
            }

            // Formatting with yyyyMMdd always yields eight digits, so the length test after it
            // always passes on this path.
            ExpenditureDate = FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = FECData.sqlexpenditure.Amount.Data;
            sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
            sqlschb.BeneficiaryCommitteeName.Text = strNameCompany;
            sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
            sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
            sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
            sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
            sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
            sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
            sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
            sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict);
            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            sqlschb.MemoCode.Text = "";
            sqlschb.MemoText.Text = strMemo;
            sqlschb.TranId.Text = TranID;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;
            sqlschb.PayeeCompanyName.Assign_Truncate(FECData.sqlexpenditure.sqlinvoice.sqlpayee.CompanyName.Text);
            sqlschb.PayeeLastName.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.LastName.Text;
            sqlschb.PayeeFirstName.Text = FECData.sqlexpenditure.sqlinvoice.sqlpayee.FirstName.Text;
        }
        /// <summary>
        /// Writer for earmarked contributions passed on by the contributor's own check: SB23 rows
        /// whose ExpType is not 24K, 24Z or 24T. Payee address, date, amount and election come from
        /// FECData.sqlcontribution and the contributor's home address. Names and beneficiary data
        /// come from the shared fields filled in Get_Contribution.
        /// </summary>
        public void ActionNew_SqlTable_OutgoingEarMark_PassThrough()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "") formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschb.EntityType.Text = EntityType;
            sqlschb.PayeeStreet.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text;
            sqlschb.PayeeStreet2.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text;
            // strCity is overwritten with the home-address city so that the shared field matches
            // what is written.
            strCity = FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text;
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                var str = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + str + ")", FECData.sqlcontribution.sqlvoter);
            }
            else
                sqlschb.PayeeState.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
            // Home ZIP is cut to five characters by the same rule as the other writers.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            sqlschb.PayeeZipCode.Text = zipcode;
            sqlschb.ExpenditurePurpose.Text = strTransDescription;
            if (sqldisclosurereport.SuppressElection.Data == false)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                sqlschb.ElectionOtherDescription.Text = "";
            }

            // The row date is the contribution date, not an expenditure date.
            ExpenditureDate = FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd");
            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = FECData.sqlcontribution.Amount.Data;
            sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
            sqlschb.BeneficiaryCommitteeName.Text = strNameCompany;
            sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
            sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
            sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
            sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
            sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
            sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
            sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
            sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict);
            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            // Memo code "X" marks a contribution that carries the pass-through flag.
            // Get_Contribution produces rows only when that flag is set, so on that path the code
            // is always "X".
            if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
                sqlschb.MemoCode.Text = "X";
            else
                sqlschb.MemoCode.Text = "";
            // strName comes from Get_Contribution, where each name part is appended with a
            // trailing space. The Trim below affects only the two ends of the finished memo.
            sqlschb.MemoText.Text = "Earmarked by " + strName + " and passed on by contributor's original check.";
            sqlschb.MemoText.Text = sqlschb.MemoText.Text.Trim();
            sqlschb.TranId.Text = TranID;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;
            sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Text = strNameLast;
            sqlschb.PayeeFirstName.Text = strNameFirst;
            sqlschb.PayeeMiddleName.Text = strNameMiddle;
            sqlschb.PayeePrefix.Text = strNamePrefix;
            sqlschb.PayeeSuffix.Text = strNameSuffix;
        }
        /// <summary>
        /// In-kind contribution writer for SB21b or SB29 rows when boolConNonMon is true. Address,
        /// date, amount and election come from FECData.sqlcontribution. The purpose column joins
        /// strTransDescription and the in-kind description with a space.
        /// </summary>
        public void ActionNew_SqlTable_Contribution_NonMonetary()
        {
            sqlschb.Include.Data = true;
            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "") formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschb.EntityType.Text = EntityType;
            sqlschb.PayeeStreet.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text;
            sqlschb.PayeeStreet2.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text;
            strCity = FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text;
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text.Length > 2)
            {
                var str = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, Contributors address field [state] is required to be abbreviated before it can reported. (" + str + ")", FECData.sqlcontribution.sqlvoter);
            }
            else
                sqlschb.PayeeState.Text = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlschb.PayeeZipCode.Text = zipcode;
            // For example, "IN-KIND RECEIVED" and "Office space" become "IN-KIND RECEIVED Office
            // space".
            sqlschb.ExpenditurePurpose.Text = strTransDescription + " " + FECData.sqlcontribution.NonMonetaryDescription.Text;
            if (sqldisclosurereport.SuppressElection.Data == false)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                sqlschb.ElectionOtherDescription.Text = "";
            }

            ExpenditureDate = FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd");
            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = FECData.sqlcontribution.Amount.Data;
            // The ExpType chain first sets or clears the beneficiary columns as in the general
            // writer, but without truncating candidate names. Two overrides then fill them again
            // when the contributor is linked to a candidate or is a CCM, PAC or PTY entity. Later
            // assignments win, so a committee contributor with an empty ExpType still gets
            // beneficiary data.
            switch (ExpType)
            {
                case "24Z":
                    {
                        goto case "24F";
                    }
                case "24F":
                    {
                        goto case "24N";
                    }
                case "24N":
                    {
                        goto case "24K";
                    }
                case "24K":
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                        sqlschb.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                        sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
                        sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                        sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                        sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                        sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                        sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                        sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                        sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
                        break;
                    }

                default:
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = "";
                        sqlschb.BeneficiaryCommitteeName.Text = "";
                        sqlschb.BeneficiaryCandidateFecId.Text = "";
                        sqlschb.BeneficiaryCandidateLastName.Text = "";
                        sqlschb.BeneficiaryCandidateFirstName.Text = "";
                        sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                        sqlschb.BeneficiaryCandidatePrefix.Text = "";
                        sqlschb.BeneficiaryCandidateSuffix.Text = "";
                        sqlschb.BeneficiaryCandidateOffice.Text = "";
                        sqlschb.BeneficiaryCandidateState.Text = "";
                        break;
                    }
            }
            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                sqlschb.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
                sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
            }

            if (EntityType == "CCM" | EntityType == "PAC" | EntityType == "PTY")
            {
                sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                sqlschb.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
                sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
            }

            // District parsing follows the general writer: skipped when empty, int.Parse
            // otherwise.
            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict);
            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            // Memo code is "X" only for exempt legal service contributions.
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                sqlschb.MemoCode.Text = "X";
            else
                sqlschb.MemoCode.Text = "";
            // With an empty in-kind description, the memo becomes "In-Kind Received" after Trim.
            sqlschb.MemoText.Text = "In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text;
            sqlschb.MemoText.Text = sqlschb.MemoText.Text.Trim();
            sqlschb.TranId.Text = TranID;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;
            sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Text = strNameLast;
            sqlschb.PayeeFirstName.Text = strNameFirst;
            sqlschb.PayeeMiddleName.Text = strNameMiddle;
            sqlschb.PayeePrefix.Text = strNamePrefix;
            sqlschb.PayeeSuffix.Text = strNameSuffix;
        }
        /// <summary>
        /// Credit card writer, reached with formType "CREDIT". It replaces that marker with a real
        /// line before writing: categories "011" and "012" give SB29; otherwise 24T, 24K or 24Z
        /// give SB23, and anything else gives SB21b. For example, an uncased category with ExpType
        /// "24K" becomes SB23. TranID is not rewritten here and keeps the SB21b-EX or SB23-EX
        /// prefix built by Get_OperatingExpenditures_CreditCard. Address fields are copied without
        /// the street split or state check of the general writer.
        /// </summary>
        public void ActionNew_SqlTable_Credit()
        {
            // Include is set before the form is decided. Unlike ActionNew_SqlTable, this switch
            // has no case for "007".
            sqlschb.Include.Data = true;
            switch (CategoryCode)
            {
                case "011":
                    {
                        formType = "SB29";
                        break;
                    }
                case "012":
                    {
                        formType = "SB29";
                        break;
                    }

                default:
                    {
                        if (ExpType == "24T")
                        {
                            formType = "SB23";
                        }
                        else
                        {
                            if (ExpType == "24K" | ExpType == "24Z")
                            {
                                formType = "SB23";
                            }
                            else
                            {
                                formType = "SB21b";
                            }
                        }

                        break;
                    }
            }

            sqlschb.SB_RptId.Data = sqldisclosurereport.RecordID;
            sqlschb.FormType.Text = formType;
            sqlschb.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlschb.FecCommitteeId.Text == "") formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            sqlschb.EntityType.Text = EntityType;
            sqlschb.PayeeStreet.Text = strStreet1;
            sqlschb.PayeeStreet2.Text = strStreet2;
            sqlschb.PayeeCity.Assign_Truncate(strCity);
            sqlschb.PayeeState.Text = strState;
            sqlschb.PayeeZipCode.Text = zipcode;
            sqlschb.ExpenditurePurpose.Text = strTransDescription;
            // Only the election code is written here; the description is blanked, with no
            // election-name lookup.
            if (sqldisclosurereport.SuppressElection.Data == false)
            {
                sqlschb.ElectionCode.Text = FECData.sqlelection.GetElectionCode(ElectionID);
                sqlschb.ElectionOtherDescription.Text = "";
            }

            if (ExpenditureDate.Length > 0)
                sqlschb.ExpenditureDate.Data = int.Parse(ExpenditureDate);
            sqlschb.ExpenditureAmount.Data = ExpenditureAmount;
            switch (ExpType)
            {
                case "24Z":
                    {
                        goto case "24F";
                    }
                case "24F":
                    {
                        goto case "24N";
                    }
                case "24N":
                    {
                        goto case "24K";
                    }
                case "24K":
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = FecCommitteeID;
                        sqlschb.BeneficiaryCommitteeName.Assign_Truncate(strNameCompany);
                        sqlschb.BeneficiaryCandidateFecId.Text = FecCandidateID;
                        sqlschb.BeneficiaryCandidateLastName.Text = FecCandidateLastName;
                        sqlschb.BeneficiaryCandidateFirstName.Text = FecCandidateFirstName;
                        sqlschb.BeneficiaryCandidateMiddleName.Text = FecCandidateMiddleName;
                        sqlschb.BeneficiaryCandidatePrefix.Text = FecCandidateTitleName;
                        sqlschb.BeneficiaryCandidateSuffix.Text = FecCandidateSuffixName;
                        sqlschb.BeneficiaryCandidateOffice.Text = FecCandidateOffice;
                        sqlschb.BeneficiaryCandidateState.Text = FecCandidateState;
                        break;
                    }

                default:
                    {
                        sqlschb.BeneficiaryCommitteeFecId.Text = "";
                        sqlschb.BeneficiaryCommitteeName.Assign_Truncate("");
                        sqlschb.BeneficiaryCandidateFecId.Text = "";
                        sqlschb.BeneficiaryCandidateLastName.Text = "";
                        sqlschb.BeneficiaryCandidateFirstName.Text = "";
                        sqlschb.BeneficiaryCandidateMiddleName.Text = "";
                        sqlschb.BeneficiaryCandidatePrefix.Text = "";
                        sqlschb.BeneficiaryCandidateSuffix.Text = "";
                        sqlschb.BeneficiaryCandidateOffice.Text = "";
                        sqlschb.BeneficiaryCandidateState.Text = "";
                        break;
                    }
            }

            if (FecCandidateDistrict.Length > 0)
                sqlschb.BeneficiaryCandidateDistrict.Data = int.Parse(FecCandidateDistrict);
            sqlschb.ConduitName.Text = "";
            sqlschb.ConduitStreet.Text = "";
            sqlschb.ConduitStreet2.Text = "";
            sqlschb.ConduitCity.Text = "";
            sqlschb.ConduitState.Text = "";
            sqlschb.ConduitZipCode.Text = "";
            // Memo code is "X" for every credit card row, because the producer sets it. Memo text
            // is trimmed and passed through Assign_Truncate.
            sqlschb.MemoCode.Text = strMemoCode;
            sqlschb.MemoText.Assign_Truncate(strMemo.Trim());
            sqlschb.TranId.Text = TranID;
            sqlschb.BackRefTranId.Text = BackRefTranID;
            sqlschb.BackRefScheduleName.Text = BackRefSchedName;
            sqlschb.ReferenceToSIorSLSystemCode.Text = "";
            sqlschb.CategoryCode.Text = CategoryCode;
            sqlschb.PayeeCompanyName.Assign_Truncate(strNameCompany);
            sqlschb.PayeeLastName.Text = strNameLast;
            sqlschb.PayeeFirstName.Text = strNameFirst;
            sqlschb.PayeeMiddleName.Text = strNameMiddle;
            sqlschb.PayeePrefix.Text = strNamePrefix;
            sqlschb.PayeeSuffix.Text = strNameSuffix;
        }
        /// <summary>
        /// Splits a free-text name with ExtCore_Util.ExtractNameParts into five parts and
        /// reassembles them in prefix, first, middle, last, suffix order through a disclosure line,
        /// returning its text. The middle part is appended with false as the second argument,
        /// unlike the other four.
        /// </summary>
        public string BuildName(string strTemp)
        {
            string strLast = "";
            string strFirst = "";
            string strMiddle = "";
            string strPrefix = "";
            string strSuffix = "";
            ExtCore.ExtCore_Util.ExtractNameParts(context, strTemp, ref strLast, ref strFirst, ref strMiddle, ref strPrefix, ref strSuffix);
            var line = new TrlDesk_Card_Disclosure_Line(context);
            line.Append_Name(strPrefix, true);
            line.Append_Name(strFirst, true);
            line.Append_Name(strMiddle, false);
            line.Append_Name(strLast, true);
            line.Append_Name(strSuffix, true);
            return line.ToString();
        }
        /// <summary>
        /// Fills the shared name fields from the current contribution's contributor. Types 1, 2, 5
        /// and 6 reach one branch through a goto chain and use personal names. Types 3, 4, 7 and 8
        /// reach the organization branch, which takes the organization name from the contributor's
        /// FirstName column. Limits are 20 first, 30 last, 20 middle, 10 prefix, 10 suffix and 90
        /// company. Any other type id only warns and leaves every name field empty.
        /// </summary>
        public void BuildName_Contributor()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        goto case 6;
                    }

                case 6:
                    {
                        strNameFirst = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                        strNameLast = FECData.sqlcontribution.sqlvoter.LastName.Text;
                        strNameMiddle = FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                        strNamePrefix = FECData.sqlcontribution.sqlvoter.Title.Text;
                        strNameSuffix = FECData.sqlcontribution.sqlvoter.Suffix.Text;
                        // One warning covers a missing first or last name; the non-monetary
                        // variant warns for each separately.
                        if (strNameFirst == "" | strNameLast == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                        strNameFirst = BuildName_Contributor(20, strNameFirst, "First Name");
                        strNameLast = BuildName_Contributor(30, strNameLast, "Last Name");
                        strNameMiddle = BuildName_Contributor(20, strNameMiddle, "Middle Name");
                        strNamePrefix = BuildName_Contributor(10, strNamePrefix, "Prefix");
                        strNameSuffix = BuildName_Contributor(10, strNameSuffix, "Suffix");
                        break;
                    }

                case 3:
                    {
                        goto case 4;
                    }
                case 4:
                    {
                        goto case 7;
                    }
                case 7:
                    {
                        goto case 8;
                    }

                case 8:
                    {
                        strNameCompany = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                        if (strNameCompany == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                        strNameCompany = BuildName_Contributor(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + FECData.sqlcontribution.ContactId.Data.ToString() + ".\nPlease verify contributor type for voter.");
                        break;
                    }
            }
        }
        /// <summary>
        /// Length guard for the contributor branches. Text longer than intLength is cut to
        /// intLength - 1 characters, and a warning names the column and the contributor; text of
        /// exactly intLength passes unchanged. With limit 20, a 21-character first name comes back
        /// with 19 characters. strTemp must be non-null because Length is read first.
        /// </summary>
        public string BuildName_Contributor(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + ", Id=" + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " is too long.");
            }

            return strTemp;
        }
        /// <summary>
        /// Same as BuildName_Contributor, except that it reads FECData.sqlcontributionNonMon, also
        /// treats type 20 as an organization, tests the company name with IsNullOrEmpty, and
        /// attaches the contributor record to each warning.
        /// </summary>
        public void BuildName_ContributorNonMonetary()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            switch (FECData.sqlcontributionNonMon.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        goto case 6;
                    }

                case 6:
                    {
                        strNameFirst = FECData.sqlcontributionNonMon.sqlvoter.FirstName.Text;
                        strNameLast = FECData.sqlcontributionNonMon.sqlvoter.LastName.Text;
                        strNameMiddle = FECData.sqlcontributionNonMon.sqlvoter.MiddleName.Text;
                        strNamePrefix = FECData.sqlcontributionNonMon.sqlvoter.Title.Text;
                        strNameSuffix = FECData.sqlcontributionNonMon.sqlvoter.Suffix.Text;
                        if (strNameFirst == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First Name is missing for voter " + FECData.sqlcontributionNonMon.sqlvoter.ContactId.Data.ToString() + ". Field is required for FEC reporting.", FECData.sqlcontributionNonMon.sqlvoter);
                        if (strNameLast == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Last name is missing for voter " + FECData.sqlcontributionNonMon.sqlvoter.ContactId.Data.ToString() + ". Field is required for FEC reporting.", FECData.sqlcontributionNonMon.sqlvoter);
                        strNameFirst = BuildName_ContributorNonMonetary(20, strNameFirst, "First Name");
                        strNameLast = BuildName_ContributorNonMonetary(30, strNameLast, "Last Name");
                        strNameMiddle = BuildName_ContributorNonMonetary(20, strNameMiddle, "Middle Name");
                        strNamePrefix = BuildName_ContributorNonMonetary(10, strNamePrefix, "Prefix");
                        strNameSuffix = BuildName_ContributorNonMonetary(10, strNameSuffix, "Suffix");
                        break;
                    }

                case 3:
                    {
                        goto case 4;
                    }
                case 4:
                    {
                        goto case 7;
                    }
                case 7:
                    {
                        goto case 8;
                    }
                case 8:
                    {
                        goto case 20;
                    }
                case 20:
                    {
                        strNameCompany = FECData.sqlcontributionNonMon.sqlvoter.FirstName.Text;
                        if (string.IsNullOrEmpty(strNameCompany))
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + FECData.sqlcontributionNonMon.sqlvoter.ContactId.Data.ToString() + ". This field is required for FEC reporting.", FECData.sqlcontributionNonMon.sqlvoter);
                        strNameCompany = BuildName_ContributorNonMonetary(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + FECData.sqlcontributionNonMon.ContactId.Data.ToString() + ". Please verify contributor type for voter.", FECData.sqlcontributionNonMon.sqlvoter);
                        break;
                    }
            }
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule as the contributor guard; its message names the
        /// contributor but omits the id.
        /// </summary>
        public string BuildName_ContributorNonMonetary(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for voter " + FECData.sqlcontributionNonMon.sqlvoter.FirstName.Text + " " + FECData.sqlcontributionNonMon.sqlvoter.LastName.Text + ", is too long.", FECData.sqlcontributionNonMon.sqlvoter);
            }

            return strTemp;
        }
        /// <summary>
        /// Fills the shared name fields from the refund's contributor, with the same type grouping
        /// and limits as BuildName_Contributor. It then returns the full name built from the
        /// personal name columns, whatever the type. Title, first, middle, last and suffix are each
        /// trimmed and joined with a space, and only the ends are trimmed afterwards, so an empty
        /// middle part leaves two spaces. A second call, as Get_RefundsOfContributions makes for
        /// candidates, repeats the field assignment and any warnings.
        /// </summary>
        public string BuildName_ContributorRefund()
        {
            string strTemp = "";
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        goto case 6;
                    }

                case 6:
                    {
                        strNameFirst = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                        strNameLast = FECData.sqlcontributionrefund.sqlvoter.LastName.Text;
                        strNameMiddle = FECData.sqlcontributionrefund.sqlvoter.MiddleName.Text;
                        strNamePrefix = FECData.sqlcontributionrefund.sqlvoter.Title.Text;
                        strNameSuffix = FECData.sqlcontributionrefund.sqlvoter.Suffix.Text;
                        if (strNameFirst == "" | strNameLast == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for voter " + FECData.sqlcontributionrefund.sqlvoter.ContactId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                        strNameFirst = BuildName_ContributorRefund(20, strNameFirst, "First Name");
                        strNameLast = BuildName_ContributorRefund(30, strNameLast, "Last Name");
                        strNameMiddle = BuildName_ContributorRefund(20, strNameMiddle, "Middle Name");
                        strNamePrefix = BuildName_ContributorRefund(10, strNamePrefix, "Prefix");
                        strNameSuffix = BuildName_ContributorRefund(10, strNameSuffix, "Suffix");

                        break;
                    }

                case 3:
                    {
                        goto case 4;
                    }
                case 4:
                    {
                        goto case 7;
                    }
                case 7:
                    {
                        goto case 8;
                    }

                case 8:
                    {
                        strNameCompany = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                        if (strNameCompany == "")
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Organization name is missing for voter " + FECData.sqlcontributionrefund.sqlvoter.ContactId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                        strNameCompany = BuildName_ContributorRefund(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        // For an unset type, the warning names the refund's VoterId rather than a
                        // contact id.
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is not set for voter " + FECData.sqlcontributionrefund.VoterId.Data.ToString() + ".\nPlease verify contributor type for voter.");
                        break;
                    }
            }

            strTemp = FECData.sqlcontributionrefund.sqlvoter.Title.Text.Trim() + " ";
            strTemp = strTemp + FECData.sqlcontributionrefund.sqlvoter.FirstName.Text.Trim() + " ";
            strTemp = strTemp + FECData.sqlcontributionrefund.sqlvoter.MiddleName.Text.Trim() + " ";
            strTemp = strTemp + FECData.sqlcontributionrefund.sqlvoter.LastName.Text.Trim() + " ";
            strTemp = strTemp + FECData.sqlcontributionrefund.sqlvoter.Suffix.Text.Trim() + " ";
            strTemp = strTemp.Trim();
            return strTemp;
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule, naming the refund contributor and its ContactId.
        /// </summary>
        public string BuildName_ContributorRefund(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for voter " + FECData.sqlcontributionrefund.sqlvoter.FirstName.Text + " " + FECData.sqlcontributionrefund.sqlvoter.LastName.Text + ", Id=" + FECData.sqlcontributionrefund.sqlvoter.ContactId.Data.ToString() + " is too long.");
            }

            return strTemp;
        }
        /// <summary>
        /// Fills the first, last and company name fields from the lender of the current loan
        /// payment. Creditor codes EMP and OTH jump to CAN, giving personal names limited to 20 and
        /// 30 characters; ICV jumps to UCV, giving a company name limited to 90. Middle, prefix and
        /// suffix are not touched and rely on ResetVariables having cleared them. Any other code,
        /// including empty, adds an error warning and leaves the names empty.
        /// </summary>
        public void BuildName_Lender()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "EMP":
                    {
                        goto case "OTH";
                    }
                case "OTH":
                    {
                        goto case "CAN";
                    }

                case "CAN":
                    {
                        strNameFirst = FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                        strNameLast = FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text;
                        if (strNameFirst == "" | strNameLast == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for lender " + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                        strNameFirst = BuildName_Lender(20, strNameFirst, "First Name");
                        strNameLast = BuildName_Lender(30, strNameLast, "Last Name");
                        break;
                    }

                case "ICV":
                    {
                        goto case "UCV";
                    }

                case "UCV":
                    {
                        strNameCompany = FECData.sqlloanpayment.sqlloan.sqllender.CompanyName.Text;
                        if (strNameCompany == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for lender " + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                        strNameCompany = BuildName_Lender(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type not set.\nPlease verify creditor type for lender " + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + " " + FECData.sqlloanpayment.sqlloan.sqllender.CompanyName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text);
                        break;
                    }
            }
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule, naming the lender and its LenderId.
        /// </summary>
        public string BuildName_Lender(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for lender " + FECData.sqlloanpayment.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloanpayment.sqlloan.sqllender.LastName.Text + ", Id=" + FECData.sqlloanpayment.sqlloan.sqllender.LenderId.Data.ToString() + " is too long.");
            }

            return strTemp;
        }
        /// <summary>
        /// Applies the same creditor-code mapping and limits as BuildName_Lender to the memo payee
        /// of the current expenditure. Warnings attach the payee record.
        /// </summary>
        public void BuildName_Payee()
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                    {
                        goto case "OTH";
                    }
                case "OTH":
                    {
                        goto case "CAN";
                    }

                case "CAN":
                    {
                        strNameFirst = FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text;
                        strNameLast = FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text;
                        if (strNameFirst == "" | strNameLast == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ". Both fields are required for FEC reporting.", FECData.sqlexpenditure.sqlpayeeMemo);
                        strNameFirst = BuildName_Payee(20, strNameFirst, "First Name");
                        strNameLast = BuildName_Payee(30, strNameLast, "Last Name");
                        break;
                    }

                case "ICV":
                    {
                        goto case "UCV";
                    }

                case "UCV":
                    {
                        strNameCompany = FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
                        if (strNameCompany == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ". This field is required for FEC reporting.", FECData.sqlexpenditure.sqlpayeeMemo);
                        strNameCompany = BuildName_Payee(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set. Please verify creditor type for payee " + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text, FECData.sqlexpenditure.sqlpayeeMemo);
                        break;
                    }
            }
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule, naming the memo payee and its PayeeId.
        /// </summary>
        public string BuildName_Payee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for payee " + FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.", FECData.sqlexpenditure.sqlpayeeMemo);
            }

            return strTemp;
        }
        /// <summary>
        /// Credit card variant that reads the payee from the expenditure table passed in. The
        /// caller passes the sqlCCexpenditure field, and the truncation overload below reads that
        /// field directly. Its warnings therefore name the right payee only while the argument and
        /// the field are the same object.
        /// </summary>
        public void BuildName_Payee_Credit(TrlCore.TrlCore_SqlTable_Expenditure sqlCCexpenditure)
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
            {
                case "EMP":
                    {
                        goto case "OTH";
                    }
                case "OTH":
                    {
                        goto case "CAN";
                    }

                case "CAN":
                    {
                        strNameFirst = sqlCCexpenditure.sqlpayeeMemo.FirstName.Text;
                        strNameLast = sqlCCexpenditure.sqlpayeeMemo.LastName.Text;
                        if (strNameFirst == "" | strNameLast == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                        strNameFirst = BuildName_Payee_Credit(20, strNameFirst, "First Name");
                        strNameLast = BuildName_Payee_Credit(30, strNameLast, "Last Name");
                        break;
                    }

                case "ICV":
                    {
                        goto case "UCV";
                    }

                case "UCV":
                    {
                        strNameCompany = sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text;
                        if (strNameCompany == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Company name is missing for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                        strNameCompany = BuildName_Payee_Credit(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Creditor type ID not set.\nPlease verify creditor type for payee " + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " " + sqlCCexpenditure.sqlpayeeMemo.CompanyName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text);
                        break;
                    }
            }
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule, reading the payee through the sqlCCexpenditure
        /// field.
        /// </summary>
        public string BuildName_Payee_Credit(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for payee " + sqlCCexpenditure.sqlpayeeMemo.FirstName.Text + " " + sqlCCexpenditure.sqlpayeeMemo.LastName.Text + ", Id=" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString() + " is too long.");
            }

            return strTemp;
        }
        /// <summary>
        /// Fills names from the transfer-out transferee, keyed by intId, the transferee's entity
        /// type id. Ids 1 and 4 use first and last name, limited to 20 and 30 characters. Ids 2, 3,
        /// 5, 6 and 7 use the committee name, limited to 90. Other ids warn and leave the names
        /// empty.
        /// </summary>
        public void BuildName_Transferee(int intId)
        {
            strNameFirst = "";
            strNameLast = "";
            strNameCompany = "";
            switch (intId)
            {
                case 1:
                    {
                        goto case 4;
                    }
                case 4:
                    {
                        strNameFirst = FECData.sqltransferout.sqlTransferee.FirstName.Text;
                        strNameLast = FECData.sqltransferout.sqlTransferee.LastName.Text;
                        if (strNameFirst == "" | strNameLast == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "First or last name is missing for transferee " + FECData.sqltransferout.sqlTransferee.TransfereeId.Data.ToString() + ".\nBoth fields are required for FEC reporting.");
                        strNameFirst = BuildName_Transferee(20, strNameFirst, "First Name");
                        strNameLast = BuildName_Transferee(30, strNameLast, "Last Name");
                        break;
                    }

                case 2:
                    {
                        goto case 3;
                    }
                case 3:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        goto case 6;
                    }
                case 6:
                    {
                        goto case 7;
                    }
                case 7:
                    {
                        strNameCompany = FECData.sqltransferout.sqlTransferee.CommitteeName.Text;
                        if (strNameCompany == "")
							formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Committee name is missing for transferee " + FECData.sqltransferout.sqlTransferee.TransfereeId.Data.ToString() + ".\nThis field is required for FEC reporting.");
                        strNameCompany = BuildName_Transferee(90, strNameCompany, "Company Name");

                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Transferee Entity Type Id is not set for transferee " + FECData.sqltransferout.sqlTransferee.TransfereeId.Data.ToString() + ".\nPlease verify entity type for transferee.");
                        break;
                    }
            }
        }
        /// <summary>
        /// Same cut-to-intLength-minus-one rule, naming the transferee and its TransfereeId.
        /// </summary>
        public string BuildName_Transferee(int intLength, string strTemp, string strColumnName)
        {
            if (strTemp.Length > intLength)
            {
                strTemp = strTemp.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "" + strColumnName + " for transferee " + FECData.sqltransferout.sqlTransferee.FirstName.Text + " " + FECData.sqltransferout.sqlTransferee.LastName.Text + ", Id=" + FECData.sqltransferout.sqlTransferee.TransfereeId.Data.ToString() + " is too long.");
            }

            return strTemp;
        }
        /// <summary>
        /// Joins a candidate record's name in last, first, middle, title, suffix order, which
        /// differs from the prefix-first order of BuildName. The middle part is again appended with
        /// false.
        /// </summary>
        public string BuildNameUsingCandidateRecord(TrlCore.TrlCore_SqlTable_Candidate sqlcandidate)
        {
            var line = new TrlDesk_Card_Disclosure_Line(context);
            line.Append_Name(sqlcandidate.LastName.Text, true);
            line.Append_Name(sqlcandidate.FirstName.Text, true);
            line.Append_Name(sqlcandidate.MiddleName.Text, false);
            line.Append_Name(sqlcandidate.Title.Text, true);
            line.Append_Name(sqlcandidate.Suffix.Text, true);
            return line.ToString();
        }
        /// <summary>
        /// Runs one complete Schedule B pass. The period start is reduced to midnight before any
        /// loop compares dates. Producers run in a fixed order: loans, operating expenditures with
        /// their credit card invoices, refunds, in-kind contributions, earmarked contributions,
        /// then transfers. boolConNonMon is switched around the two contribution passes because
        /// ActionNew_SqlTable reads it for each row. The summary grid is calculated last, after
        /// every row has been added.
        /// </summary>
        public void Create_Report()
        {
            // Formatting the control value without its time and parsing it back gives midnight of
            // the selected day, so rows with a time later that day still count as on or after it.
            dtBeginning = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"));
            // ResetVariables also clears these three in each loop; setting them here means they
            // start empty before the first producer.
            EntityType = "";
            BackRefTranID = "";
            BackRefSchedName = "";
            Get_LoanRepayments();
            boolConNonMon = false;
            Get_OperatingExpenditures();
            Get_RefundsOfContributions();
            boolConNonMon = true;
            Get_Contribution_NonMonetary();
            Get_Contribution();
            boolConNonMon = false;
            Get_TransfersOut_Refunds();
            Get_TransfersToOtherCommittees();
            Datagridunit.PrepareSummaryGrid_Calculate();
        }
        /// <summary>
        /// Updates AggregateAmount for the current contribution row. Exempt legal service rows are
        /// neither counted nor remembered as the last contact. Example: contact 7 gives 150 then
        /// 100, so the total is 150 then 250; a following row from contact 9 for 50 restarts it at
        /// 50. Only adjacent rows of one contact accumulate.
        /// </summary>
        public void FindAggregate()
        {
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data) return;
            if (LastVoterID == FECData.sqlcontribution.ContactId.Data)
                AggregateAmount += FECData.sqlcontribution.Amount.Data;
            else
                AggregateAmount = FECData.sqlcontribution.Amount.Data;
            LastVoterID = FECData.sqlcontribution.ContactId.Data;
        }
        /// <summary>
        /// Expenditure counterpart of FindAggregate. Memo rows are excluded, and the total is kept
        /// per run of adjacent rows with the same PayeeId.
        /// </summary>
        public void FindAggregete_OperatingExpenditures()
        {
            if (FECData.sqlexpenditure.FECMemoFlag.Data) return;
            if (lastPayeeId == FECData.sqlexpenditure.PayeeId.Data)
                AggregateAmount += FECData.sqlexpenditure.Amount.Data;
            else
                AggregateAmount = FECData.sqlexpenditure.Amount.Data;
            lastPayeeId = FECData.sqlexpenditure.PayeeId.Data;
        }
        /// <summary>
        /// Returns whether any Schedule A row has a TransactionId equal to strTemp. It scans every
        /// row through GetData, positioning formDisclosure.sqlscha on each in turn, so each call
        /// costs a full pass even after a match. An empty table gives false.
        /// </summary>
        public bool FindBackReferenceID(string strTemp)
        {
            bool result = false;
            for (int i = 0; i <= ((DataTable)formDisclosure.sqlscha.dtable).Rows.Count - 1; i++)
            {
                formDisclosure.sqlscha.GetData(i);
                if (formDisclosure.sqlscha.TransactionId.Text == strTemp)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Produces SB23 rows for earmarked contributions passed on by the contributor, one for
        /// each such contribution dated on or after the period start. No aggregate or itemization
        /// threshold applies. ExpType stays empty, so ActionNew_SqlTable sends these rows to the
        /// pass-through writer.
        /// </summary>
        public void Get_Contribution()
        {
            for (int i = 0; i <= ((DataTable)FECData.sqlcontribution.dtable).Rows.Count - 1; i++)
            {
                ResetVariables();
                FECData.sqlcontribution.GetData(i);
                if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginning)
                {
                    if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    {
                        formType = "SB23";
                        strTransDescription = "EARMARKED RECEIVED";
                        // TranID is "SB23-CN" plus the contribution id, for example SB23-CN42.
                        TranID = "SB23-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        // Looks up the candidate the contribution is earmarked for, and the switch
                        // reads FECData.sqlcandidate as that lookup leaves it. H and S reach P
                        // through gotos and take office, name, state and district. C takes the
                        // candidate filer id as a committee id and clears the candidate id, and O
                        // clears the candidate id. Other codes set nothing.
                        FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(FECData.sqlcontribution.CandidateXId.Data);
                        switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text)
                        {
                            case "H":
                                {
                                    goto case "S";
                                }
                            case "S":
                                {
                                    goto case "P";
                                }
                            case "P":
                                {
                                    FecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    FecCandidateName = BuildNameUsingCandidateRecord(FECData.sqlcandidate);
                                    FecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                    FecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                                    break;
                                }
                            case "C":
                                {
                                    FecCandidateName = "";
                                    FecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                                    FecCandidateID = "";
                                    break;
                                }

                            case "O":
                                {
                                    FecCandidateID = "";
                                    break;
                                }
                        }

                        // Names are built first, then types. Get_Contribution_SetTypes can
                        // overwrite FecCommitteeID and the candidate fields chosen above when the
                        // contributor is a committee or is linked to a candidate.
                        BuildName_Contributor();
                        Get_Contribution_SetTypes();
                        // strName is built fresh after ResetVariables; each non-blank part is
                        // trimmed and followed by a space, for use in the pass-through memo.
                        if (FECData.sqlcontribution.sqlvoter.Title.Text.Trim() != "")
                            strName = FECData.sqlcontribution.sqlvoter.Title.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.FirstName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.FirstName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.MiddleName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.MiddleName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() + " ";
                        if (FECData.sqlcontribution.sqlvoter.Suffix.Text.Trim() != "")
                            strName = strName + FECData.sqlcontribution.sqlvoter.Suffix.Text.Trim() + " ";
                        ActionNew();
                    }
                }
            }
        }
        /// <summary>
        /// Produces in-kind contribution rows, those with payment method 4. FindAggregate runs for
        /// every row before the payment method test, so a contact's other contributions count
        /// toward the threshold. Example with threshold 200: a 150 row of another method followed
        /// by a 100 in-kind row from the same contact reaches 250, and the in-kind row is itemized
        /// if it is dated in the period. Rows dated before the period count toward the total but
        /// are never written.
        /// </summary>
        public void Get_Contribution_NonMonetary()
        {
            CategoryCode = "001";
            LastVoterID = 0;
            AggregateAmount = 0.0M;
            if (((DataTable)FECData.sqlcontribution.dtable).Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Contribution Non Monetary", ((DataTable)FECData.sqlcontribution.dtable).Rows.Count);
                for (int i = 0; i <= ((DataTable)FECData.sqlcontribution.dtable).Rows.Count - 1; i++)
                {
                    formDisclosure.GetProgress_Current();
                    ResetVariables();
                    FECData.sqlcontribution.GetData(i);
                    FindAggregate();
                    // The empty branch skips rows of any other payment method. A method 4 row
                    // proceeds only when the running total is strictly greater than
                    // formCompact.FECContributionItemizedLevel; equal is not enough.
                    if (FECData.sqlcontribution.PaymentMethodId.Data != 4)
                    {
                    }
                    else if (AggregateAmount > formCompact.FECContributionItemizedLevel)
                    {
                        if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginning)
                        {
                            strTransDescription = "IN-KIND RECEIVED";
                            formType = "SB21b";
                            // TranID is "SB21b-CN" plus the contribution id. ActionNew_SqlTable
                            // may still move it to SB29 by category.
                            TranID = "SB21b-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            BuildName_Contributor();
                            Get_Contribution_NonMonetary_SetTypes();
                            // Exempt legal service rows are named and typed but never added.
                            if (!FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                            {
                                ActionNew();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the entity type and Schedule A back reference of an in-kind contribution from the
        /// contributor type. Type 3 is ORG and 1, 2 and 5 are IND, both pointing to SA11Ai; 6 is
        /// CAN on SA11Ai; 7 is CCM on SA11B; 8 PAC, 20 COM and 4 CCM all point to SA11C. Types 7, 8
        /// and 4 also take the contributor's filer id as the committee id. The reference is
        /// "&lt;schedule&gt;-CN&lt;contribution id&gt;", for example SA11C-CN42 for type 8.
        /// </summary>
        public void Get_Contribution_NonMonetary_SetTypes()
        {
            BackRefSchedName = "";
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 3:
                    {
                        TranCode = "15";
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        TranCode = "15";
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 6:
                    {
                        TranCode = "15Z";
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 7:
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11B";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                case 8:
                    {
                        TranCode = "15Z";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                case 20:
                    {
                        TranCode = "15Z";
                        EntityType = "COM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;
                    }

                case 4:
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + FECData.sqlcontribution.ContactId.Data.ToString() + " the type is=" + FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data.ToString());
                        break;
                    }
            }
            // A contributor linked to a candidate record supplies the candidate filer id. Offices
            // H, S and P then fill office, state and district, and take the personal name parts
            // from the contributor record itself. C moves the filer id into the committee id, and
            // O clears the candidate id.
            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case "H":
                        {
                            goto case "S";
                        }
                    case "S":
                        {
                            goto case "P";
                        }
                    case "P":
                        {
                            FecCandidateOffice = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                            FecCandidateName = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                            FecCandidateLastName = FECData.sqlcontribution.sqlvoter.LastName.Text;
                            FecCandidateFirstName = FECData.sqlcontribution.sqlvoter.FirstName.Text;
                            FecCandidateMiddleName = FECData.sqlcontribution.sqlvoter.MiddleName.Text;
                            FecCandidateTitleName = FECData.sqlcontribution.sqlvoter.Title.Text;
                            FecCandidateSuffixName = FECData.sqlcontribution.sqlvoter.Suffix.Text;
                            FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                            FecCandidateDistrict = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                            break;
                        }
                    case "C":
                        {
                            FecCandidateName = "";
                            FecCommitteeID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                            FecCandidateID = "";

                            break;
                        }

                    case "O":
                        {
                            FecCandidateID = "";
                            break;
                        }
                }
            }
            // A reference with no matching Schedule A row is dropped entirely, so the writer gets
            // empty back-reference columns.
            if (!(FindBackReferenceID(BackRefTranID)))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        /// <summary>
        /// Same mapping as the in-kind version, except that type 3 joins the individual branch (IND
        /// on SA11Ai) and type 20 has no case, so it warns. For linked candidates only office,
        /// name, state and district are filled, not the separate name parts.
        /// </summary>
        public void Get_Contribution_SetTypes()
        {
            BackRefSchedName = "";
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 3;
                    }
                case 3:
                    {
                        goto case 5;
                    }
                case 5:
                    {
                        TranCode = "15";
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 6:
                    {
                        TranCode = "15Z";
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 7:
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11B";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                case 8:
                    {
                        TranCode = "15Z";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                case 4:
                    {
                        TranCode = "15Z";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        FecCommitteeID = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + FECData.sqlcontribution.ContactId.Data.ToString() + " the type is=" + FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data.ToString());
                        break;
                    }
            }
            if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0)
            {
                FecCandidateID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                switch (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text)
                {
                    case "H":
                        {
                            goto case "S";
                        }
                    case "S":
                        {
                            goto case "P";
                        }
                    case "P":
                        {
                            FecCandidateOffice = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                            FecCandidateName = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastFirstMiddleName.Text;
                            FecCandidateState = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                            FecCandidateDistrict = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                            break;
                        }
                    case "C":
                        {
                            FecCandidateName = "";
                            FecCommitteeID = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                            FecCandidateID = "";
                            break;
                        }

                    case "O":
                        {
                            FecCandidateID = "";
                            break;
                        }
                }
            }
            if (!(FindBackReferenceID(BackRefTranID)))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        /// <summary>
        /// Produces loan repayment rows. For each payment dated on or after the period start, it
        /// fills the lender's name and address and, for candidate lenders, beneficiary data, then
        /// adds the principal row. A positive interest amount adds a second SB21b row right after.
        /// </summary>
        public void Get_LoanRepayments()
        {
            ExpenditureAmount = 0.0M;
            CategoryCode = "009";
            if (((DataTable)FECData.sqlloanpayment.dtable).Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Payment Totals", ((DataTable)FECData.sqlloanpayment.dtable).Rows.Count);
                for (int i = 0; i <= ((DataTable)FECData.sqlloanpayment.dtable).Rows.Count - 1; i++)
                {
                    formDisclosure.GetProgress_Current();
                    ResetVariables();
                    {
                        var withBlock = FECData;
                        withBlock.sqlloanpayment.GetData(i);
                        // This test compares the full timestamp, while the contribution loops
                        // compare .Date; because dtBeginning is midnight, a payment on the first
                        // day still qualifies.
                        if (withBlock.sqlloanpayment.Date.Data >= dtBeginning)
                        {
                            ElectionID = withBlock.sqlloanpayment.sqlloan.ElectionId.Data;
                            BuildName_Lender();
                            // City and state come from the lender's ZIP lookup join, not from the
                            // lender's own city and state columns.
                            strCity = withBlock.sqlloanpayment.sqlloan.sqllender.sqlzipcode.City.Text;
                            strState = withBlock.sqlloanpayment.sqlloan.sqllender.sqlzipcode.State.Text;
                            if (withBlock.sqlloanpayment.sqlloan.sqllender.ZipCode.Text.Length > 5)
                            {
                                zipcode = withBlock.sqlloanpayment.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
                            }
                            else
                            {
                                zipcode = withBlock.sqlloanpayment.sqlloan.sqllender.ZipCode.Text;
                            }

                            strStreet1 = withBlock.sqlloanpayment.sqlloan.sqllender.Street.Text;
                            strStreet2 = withBlock.sqlloanpayment.sqlloan.sqllender.Street2.Text;
                            ExpenditureDate = withBlock.sqlloanpayment.Date.Data.ToString("yyyyMMdd");
                            // Amount rule: a memo payment reports the forgiven principal when it
                            // is non-zero and the total otherwise. A non-memo payment reports
                            // principal only, because interest gets its own row below. Example:
                            // principal 900 and interest 100 without the memo flag give an SB26
                            // row of 900 and an SB21b row of 100.
                            if (withBlock.sqlloanpayment.FECMemoFlag.Data)
                            {
                                if (withBlock.sqlloanpayment.PrincipalForgiven.Data == 0.0M)
                                {
                                    ExpenditureAmount = withBlock.sqlloanpayment.AmountTotal.Data;
                                }
                                else
                                {
                                    ExpenditureAmount = withBlock.sqlloanpayment.PrincipalForgiven.Data;
                                }
                            }
                            else
                            {
                                ExpenditureAmount = withBlock.sqlloanpayment.AmountPrincipal.Data;
                            }

                            strMemoCode = "";
                            if (withBlock.sqlloanpayment.FECMemoFlag.Data)
                                strMemoCode = "X";
                            // An empty payment description defaults to "Repay Loan".
                            strTransDescription = withBlock.sqlloanpayment.Description.Text;
                            if (strTransDescription == "")
                                strTransDescription = "Repay Loan";
                            strMemo = withBlock.sqlloanpayment.MemoText.Text;
                            ExpType = "";
                            // Runs after ExpType is cleared and before the candidate block. It
                            // sets the SB26 form, ids and back reference from the creditor type.
                            Get_LoanRepayments_SetTypes();
                            // Candidate lenders become 24K beneficiaries, with their filer id,
                            // names, and the committee's jurisdiction state and district. The
                            // OfficeSought switch sets P, H or S for three specific values and
                            // leaves the office empty for any other value.
                            if (withBlock.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            {
                                ExpType = "24K";
                                FecCandidateID = withBlock.sqlloanpayment.sqlloan.sqllender.EntityFilerId.Text;
                                FecCandidateName = withBlock.sqlloanpayment.sqlloan.sqllender.LastName.Text + "^" + withBlock.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                                FecCandidateLastName = withBlock.sqlloanpayment.sqlloan.sqllender.LastName.Text;
                                FecCandidateFirstName = withBlock.sqlloanpayment.sqlloan.sqllender.FirstName.Text;
                                FecCandidateMiddleName = "";
                                FecCandidateTitleName = "";
                                FecCandidateSuffixName = "";
                                FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                                FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                                {
                                    case 10526:
                                        {
                                            FecCandidateOffice = "P";
                                            break;
                                        }

                                    case 10519:
                                        {
                                            FecCandidateOffice = "H";
                                            break;
                                        }

                                    case 10518:
                                        {
                                            FecCandidateOffice = "S";
                                            break;
                                        }
                                }
                            }

                            ActionNew();
                            // The interest row reuses every shared field of the principal row,
                            // including names, address, EntityType, memo code and, for candidate
                            // lenders, ExpType 24K with its beneficiary data. Only form, amount,
                            // ids, description and back reference change. Both creditor branches
                            // build the same SA13-LN<loan id> reference, which is kept only if
                            // Schedule A has it.
                            if (withBlock.sqlloanpayment.AmountInterest.Data > 0.0M)
                            {
                                formType = "SB21b";
                                TranCode = "";
                                ExpenditureAmount = withBlock.sqlloanpayment.AmountInterest.Data;
                                TranID = "SB21b-LP" + withBlock.sqlloanpayment.LoanPaymentId.Data.ToString();
                                strTransDescription = "Loan interest Expenditure";
                                if (withBlock.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                                {
                                    BackRefSchedName = "SA13";
                                    BackRefTranID = "SA13-LN" + withBlock.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                                }
                                else
                                {
                                    BackRefSchedName = "SA13";
                                    BackRefTranID = "SA13-LN" + withBlock.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                                }

                                if (!(FindBackReferenceID(BackRefTranID)))
                                {
                                    BackRefTranID = "";
                                    BackRefSchedName = "";
                                }

                                ActionNew();
                            }
                        }
                    }
                }

            }
            else
            {
            }
        }
        /// <summary>
        /// Maps the lender's creditor type to a transaction code and a default entity type, used
        /// when the lender has none: CAN gives CAN, OTH and EMP give IND, ICV and UCV give ORG.
        /// Every known type writes SB26 with TranID "SB26-LP&lt;payment id&gt;" and back reference
        /// "SA13-LN&lt;loan id&gt;". An unknown type only warns and leaves formType empty, so the
        /// default in ActionNew_SqlTable sends the row to the general writer with an empty
        /// FormType.
        /// </summary>
        public void Get_LoanRepayments_SetTypes()
        {
            switch (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "CAN":
                    {
                        formType = "SB26";
                        TranCode = "20C";
                        if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "CAN";
                        }
                        else
                        {
                            EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                        }

                        TranID = "SB26-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                        break;
                    }
                case "OTH":
                    {
                        formType = "SB26";
                        TranCode = "20R";
                        if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "IND";
                        }
                        else
                        {
                            EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                        }

                        TranID = "SB26-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                        break;
                    }
                case "EMP":
                    {
                        formType = "SB26";
                        TranCode = "20G";
                        if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "IND";
                        }
                        else
                        {
                            EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                        }

                        TranID = "SB26-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                        break;
                    }
                case "ICV":
                    {
                        formType = "SB26";
                        TranCode = "20F";
                        if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "ORG";
                        }
                        else
                        {
                            EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                        }

                        TranID = "SB26-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                        break;
                    }
                case "UCV":
                    {
                        formType = "SB26";
                        TranCode = "20F";
                        if (FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text == "")
                        {
                            EntityType = "ORG";
                        }
                        else
                        {
                            EntityType = FECData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text;
                        }

                        TranID = "SB26-LP" + FECData.sqlloanpayment.LoanPaymentId.Data.ToString();
                        BackRefSchedName = "SA13";
                        BackRefTranID = "SA13-LN" + FECData.sqlloanpayment.sqlloan.LoanId.Data.ToString();
                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Error: Loan Creditor type ID not set\nPlease verify Loanpayment id. " + FECData.sqlloanpayment.LoanId.Data.ToString());
                        break;
                    }
            }

            if (!(FindBackReferenceID(BackRefTranID)))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        /// <summary>
        /// Produces itemized operating expenditure rows. Credit card expenditures are skipped here
        /// and reported when their card payment invoice is expanded. A row qualifies when it is
        /// dated in the period, or when it is a memo row of the invoice of the last row that passed
        /// the date test. Codes 24E and 24A are never written, and itemization depends on category,
        /// the forced and prevented flags and the payee's running total. A qualifying row is named,
        /// typed, given a form and ids, and added, after which a credit card payment invoice is
        /// expanded.
        /// </summary>
        public void Get_OperatingExpenditures()
        {
            int i;
            // Despite its name, this holds the InvoiceId of the last row that passed the date
            // test; it starts at 0.
            var payee_id = 0;
            bool bolRecord;
            AggregateAmount = 0.0M;
            ExpenditureAmount = 0.0M;
            // This local hides the strName field, so the field keeps the empty value from
            // ResetVariables while this method runs.
            string strName;
            lastPayeeId = 0;
            ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "get/operatingExpenditures entered  ", ExtCore.ExtCore_Debug.GetSourceLoc());
            formDisclosure.SetProgress_Current("Expenditures Total", ((DataTable)FECData.sqlexpenditure.dtable).Rows.Count);
            for (i = 0; i <= ((DataTable)FECData.sqlexpenditure.dtable).Rows.Count - 1; i++)
            {
                formDisclosure.GetProgress_Current();
                ResetVariables();
                bolRecord = false;
                FECData.sqlexpenditure.GetData(i);
                // The aggregate is updated before the credit card and date tests, so those rows
                // still count toward the payee's total.
                FindAggregete_OperatingExpenditures();

                if (FECData.sqlexpenditure.CreditCardExpenditure.Data)
                {
                }
                else
                {

                    // A memo row on the same invoice as the last date-qualified row qualifies even
                    // when it is dated before the period start. payee_id is updated before the
                    // itemization checks, so that invoice may itself have been dropped.
                    if (FECData.sqlexpenditure.FECMemoFlag.Data)
                    {
                        if (payee_id == FECData.sqlexpenditure.InvoiceId.Data)
                        {
                            bolRecord = true;
                        }
                    }

                    if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginning | bolRecord)
                    {
                        payee_id = FECData.sqlexpenditure.InvoiceId.Data;
                        bolRecord = false;
                        ExpType = FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;

                        // Bank service charges use category "001" and their own description,
                        // ignoring the expenditure category join.
                        if (FECData.sqlexpenditure.Description.Text == "Bank Service Charge")
                        {
                            strExpCatDescription = FECData.sqlexpenditure.Description.Text;
                            strTransDescription = FECData.sqlexpenditure.Description.Text;
                            CategoryCode = "001";
                        }
                        else
                        {
                            CategoryCode = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                            strExpCatDescription = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                            strTransDescription = FECData.sqlexpenditure.Description.Text;
                        }

                        if (ExpType == "24E" | ExpType == "24A")
                        {
                        }
                        else
                        {
                            // Itemization rules. A continue inside this switch continues the for
                            // loop and drops the row. Categories 011 and 012 with 24U need a total
                            // above formCompact.FECExpenseItemizedLevel and no PreventItemization,
                            // unless forced; other 011 and 012 codes are dropped only when
                            // prevented and not forced. Any other category needs the total above
                            // the level and no prevent flag, unless forced. Example: with level
                            // 200, a payee total of 180 that is not forced is dropped.
                            switch (CategoryCode)
                            {
                                case "011":
                                    {
                                        goto case "012";
                                    }
                                case "012":
                                    {
                                        if (ExpType == "24U")
                                        {
                                            if (!FECData.sqlexpenditure.ForceItemization.Data)
                                            {
                                                if (AggregateAmount <= formCompact.FECExpenseItemizedLevel)
                                                    continue;
                                                if (FECData.sqlexpenditure.PreventItemization.Data)
                                                    continue;
                                            }
                                        }
                                        else
                                        {
                                            if (!FECData.sqlexpenditure.ForceItemization.Data && FECData.sqlexpenditure.PreventItemization.Data)
                                                continue;
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        if (!FECData.sqlexpenditure.ForceItemization.Data)
                                        {
                                            if (AggregateAmount <= formCompact.FECExpenseItemizedLevel)
                                                continue;
                                            if (FECData.sqlexpenditure.PreventItemization.Data)
                                                continue;
                                        }
                                        break;
                                    }
                            }

                            BuildName_Payee();
                            Get_OperatingExpenditures_SetEntityType();
                            formType = "SB21b";
                            // Invoices of expenditure type 15 go to SB30b. The TranID built below
                            // uses whichever form is current at that point.
                            if (FECData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data == 15)
                                formType = "SB30b";
                            strStreet1 = FECData.sqlexpenditure.sqlpayeeMemo.Street.Text;
                            strStreet2 = FECData.sqlexpenditure.sqlpayeeMemo.Street2.Text;
                            // Missing address parts only raise warnings; the row is still written.
                            // Blank city and state then fall back to the ZIP lookup join.
                            if (FECData.sqlexpenditure.sqlpayeeMemo.Street.Text.Trim() == "")
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Street Line 1)", FECData.sqlexpenditure.sqlpayeeMemo);
                            if (FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (City)", FECData.sqlexpenditure.sqlpayeeMemo);
                            if (FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (State)", FECData.sqlexpenditure.sqlpayeeMemo);
                            if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim() == "")
                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing required payee's (Zipcode)", FECData.sqlexpenditure.sqlpayeeMemo);
                            if (FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim() == "")
                                strCity = FECData.sqlexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
                            else
                                strCity = FECData.sqlexpenditure.sqlpayeeMemo.City.Text.Trim();
                            if (FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim() == "")
                                strState = FECData.sqlexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
                            else
                                strState = FECData.sqlexpenditure.sqlpayeeMemo.State.Text.Trim();

                            // TranID is "<form>-EX<expenditure id>", for example SB21b-EX42. Codes
                            // 24K and 24Z switch to SB23 and rebuild TranID with that prefix.
                            TranID = formType + "-EX" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                            if (ExpType == "24K" | ExpType == "24Z")
                            {
                                formType = "SB23";
                                TranID = "SB23-EX" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                                // For invoices tied to a candidate, the payee name is chosen for
                                // messages, mismatches between the invoice candidate and the
                                // payee's filer entity are warned about, and the candidate's FEC
                                // id is fetched. An empty id with an office code other than O adds
                                // a warning. The office switch then fills beneficiary data for H,
                                // S and P, moves a C filer id into the committee id, and makes O
                                // rows ORG entities. Without a candidate, the payee's filer id
                                // becomes the committee id.
                                if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data > 0)
                                {
                                    if (FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text.Trim() != "")
                                    {
                                        strName = FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
                                    }
                                    else
                                    {
                                        strName = FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text;
                                    }

                                    if (ExpType == "24K" | ExpType == "24Z" | ExpType == "24U")
                                    {
                                        if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data != FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data)
                                        {
                                            if (FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data != 0 && FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data != 0)
                                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strName + "\" is Missing the \"Filer Entity\" and Invoice Id: " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + " is Missing \"Candidate\"", FECData.sqlexpenditure.sqlpayeeMemo);
                                            if (FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data == 0)
                                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strName + "\" is Missing the \"Filer Entity\" related to Invoice Id: " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString(), FECData.sqlexpenditure.sqlpayeeMemo);
                                            if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data == 0)
                                                formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Payee \"" + strName + "\", Invoice Id: " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + " is Missing \"Candidate\"", FECData.sqlexpenditure.sqlpayeeMemo);
                                        }
                                    }

                                    FecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data);
                                    if (FecCandidateID == "")
                                    {
                                        if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                        {
                                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Candidate Office Type Code for Invoice Id: " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + " from Payee [" + strName + "].", FECData.sqlcandidate);
                                        }
                                    }

                                    switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
                                    {
                                        case "H":
                                            {
                                                goto case "S";
                                            }
                                        case "S":
                                            {
                                                goto case "P";
                                            }
                                        case "P":
                                            {
                                                FecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                                FecCandidateName = BuildNameUsingCandidateRecord(FECData.sqlcandidate);
                                                FecCandidateLastName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.LastName.Text;
                                                FecCandidateFirstName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.FirstName.Text;
                                                FecCandidateMiddleName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.MiddleName.Text;
                                                FecCandidateTitleName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.Title.Text;
                                                FecCandidateSuffixName = FECData.sqlexpenditure.sqlinvoice.sqlcandidate.Suffix.Text;
                                                FecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                                FecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                                                FecCommitteeID = FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                                break;
                                            }
                                        case "C":
                                            {
                                                FecCandidateName = "";
                                                FecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                                                FecCandidateID = "";
                                                break;
                                            }

                                        case "O":
                                            {
                                                FecCandidateID = "";
                                                EntityType = "ORG";
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    FecCommitteeID = FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                }
                            }
                            else
                            {
                                // Rows that are not 24K or 24Z get only the mismatch warning and
                                // the O-office entity override; no beneficiary fields are set for
                                // them here.
                                if (FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text.Trim() != "")
                                {
                                    strName = FECData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text;
                                }
                                else
                                {
                                    strName = FECData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + " " + FECData.sqlexpenditure.sqlpayeeMemo.LastName.Text;
                                }

                                if (ExpType == "24K" | ExpType == "24Z" | ExpType == "24U")
                                {
                                    if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data != FECData.sqlexpenditure.sqlpayeeMemo.PayeeFilerEntityId.Data)
                                    {
                                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Missing or incorrect Candidate-X Name for Payee or InvoiceID " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + " from Payee [" + strName + "].", FECData.sqlexpenditure.sqlpayeeMemo);
                                    }
                                }

                                if (FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data > 0)
                                {
                                    FecCandidateID = FECData.sqlcandidate.FindFECbyID(FECData.sqlexpenditure.sqlinvoice.CandidateXId.Data);
                                    if (FecCandidateID == "")
                                    {
                                        if (FECData.sqlcandidate.CandidateOfficeTypeCode.Text.Trim() != "O")
                                        {
                                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Candidate Office Type Code for [+data.sqlcandidate.CandidateNameRetired+] for InvoiceID " + FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data.ToString() + " from Payee [" + strName + "].", FECData.sqlcandidate);
                                        }
                                    }

                                    switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text.Trim())
                                    {
                                        case "O":
                                            {
                                                EntityType = "ORG";
                                                break;
                                            }
                                    }
                                }
                            }
                            // Date and amount come from the expenditure row itself.
                            // ExpenditureAmount has to be assigned here because ResetVariables
                            // does not clear it.
                            ExpenditureDate = FECData.sqlexpenditure.ExpenditureDate.Data.ToString("yyyyMMdd");
                            ExpenditureAmount = FECData.sqlexpenditure.Amount.Data;
                            if (ExpType == "24I")
                            {
                                // If there are multiple expenditures associated with a single invoice, I24's may get reported on the SB21's and SB23's more than once.
                                // since we are aggregating itemized expenditures over the period for each payee, there will not be more than one SB23 ( $200 / contribution ), but maybe multiple SB21's.
                                // but we don't want to report the IIII 24's more than once
                                continue;
                            }
                            else if (ExpType == "24T")
                            {
                                // 24T rows become SB23 with an earmark memo built from the
                                // expenditure memo. TranID keeps the prefix chosen earlier.
                                formType = "SB23";
                                strMemoCode = "";
                                strMemo = "Earmarked by " + FECData.sqlexpenditure.Memo.Text + " and transmitted by committee check.";
                            }
                            else
                            {
                                // For other codes, the memo is GetFECMemoText when the description
                                // is non-blank and the category description otherwise.
                                strMemoCode = "";
                                if (FECData.sqlexpenditure.Description.Text.Trim() != "")
                                {
                                    strMemo = FECData.sqlexpenditure.GetFECMemoText();
                                }
                                else
                                    strMemo = strExpCatDescription;
                            }

                            if (FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                            {
                                zipcode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                            }
                            else
                            {
                                zipcode = FECData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text;
                            }

                            ElectionID = FECData.sqlexpenditure.sqlinvoice.ElectionId.Data;
                            // Memo-flag rows get code "X" and the FEC memo text. Rows dated before
                            // the period instead get "Reimbursement reported on earlier filing:"
                            // followed by the memo. With the hide option on, a memo row is dropped
                            // when the payee's cycle total is strictly below the expense
                            // threshold.
                            if (FECData.sqlexpenditure.FECMemoFlag.Data)
                            {
                                strMemoCode = "X";
                                strMemo = FECData.sqlexpenditure.GetFECMemoText();
                                if (FECData.sqlexpenditure.ExpenditureDate.Data < dtBeginning)
                                    strMemo = "Reimbursement reported on earlier filing:" + FECData.sqlexpenditure.Memo.Text;
                                if (formCompact.FECHideMemosIfPayeeUnderItemizedLevel)
                                {
                                    if (FECData.sqlexpenditure.sqlpayeeMemo.ExpendituresCycleThruPeriodEnd.Data < formCompact.FECExpenseItemizedLevel)
                                        continue;
                                }
                            }

                            // The credit card expansion calls ResetVariables for each detail row
                            // and so overwrites this row's shared fields, which is why it runs
                            // only after ActionNew has used them.
                            ActionNew();
                            if (FECData.sqlexpenditure.sqlinvoice.CreditCardPayment.Data)
                                Get_OperatingExpenditures_CreditCard(FECData.sqlexpenditure.sqlinvoice.InvoiceId.Data);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds one row for each credit card expenditure charged to invoice intId, at most once per
        /// invoice id. It builds a fresh expenditure query with invoice, category, type, memo
        /// payee, account and election joins, filtered on CreditCardExpenditureInvoiceId and
        /// ordered by expenditure date. No period or itemization test applies. Every row is finally
        /// marked "CREDIT" with memo code X, so ActionNew_SqlTable hands it to
        /// ActionNew_SqlTable_Credit, which picks the real form.
        /// </summary>
        public void Get_OperatingExpenditures_CreditCard(int intId)
        {
            int intRow;
            if (CreditCardInvoices.Contains(intId))
                return;
            CreditCardInvoices.Add(intId);
            sqlCCexpenditure = new TrlCore.TrlCore_SqlTable_Expenditure(context);
            sqlCCexpenditure.Join_Invoice();
            sqlCCexpenditure.Join_ExpenditureCategory();
            sqlCCexpenditure.Join_ExpenditureType();
            sqlCCexpenditure.Join_MemoPayee();
            sqlCCexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();
            sqlCCexpenditure.Join_Account();
            sqlCCexpenditure.sqlAccount.Join_AccountType();
            sqlCCexpenditure.sqlinvoice.JoinOuter_Election();
            sqlCCexpenditure.SelectAll();
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ElectionId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.CandidateXId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.ExpenditureTypeId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.InvoiceDate);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.FirstName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.LastName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CompanyName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Street2);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.ZipCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.Phone);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PhoneExt);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlAccount.sqlAccountType.CreditCard);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionFECCode);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionName);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund);
            sqlCCexpenditure.SelectColumn(sqlCCexpenditure.sqlinvoice.sqlelection.ElectionTypeId);
            // The filter compares the credit card invoice column with intId written as an integer.
            sqlCCexpenditure.strWhere = sqlCCexpenditure.CreditCardExpenditureInvoiceId.SqlColName + "=" + intId.ToString();
            sqlCCexpenditure.strOrder = sqlCCexpenditure.ExpenditureDate.SqlColName;
            sqlCCexpenditure.SqlLoad();
            for (intRow = 0; intRow <= ((DataTable)sqlCCexpenditure.dtable).Rows.Count - 1; intRow++)
            {
                ResetVariables();
                sqlCCexpenditure.GetData(intRow);
                ExpType = sqlCCexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                if (sqlCCexpenditure.Description.Text == "Bank Service Charge")
                {
                    strExpCatDescription = sqlCCexpenditure.Description.Text;
                    strTransDescription = sqlCCexpenditure.Description.Text;
                    CategoryCode = "001";
                }
                else
                {
                    CategoryCode = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                    strExpCatDescription = sqlCCexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription.Text;
                    strTransDescription = sqlCCexpenditure.Description.Text;
                }


                // As in the main loop, 24E and 24A rows are skipped entirely.
                if (ExpType == "24E" | ExpType == "24A")
                {
                }
                else
                {
                    BuildName_Payee_Credit(sqlCCexpenditure);
                    // Entity type follows the same rules as
                    // Get_OperatingExpenditures_SetEntityType, applied to this detail row's payee.
                    if (sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
                    {
                        switch (sqlCCexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                        {
                            case "ICV":
                                {
                                    goto case "UCV";
                                }
                            case "UCV":
                                {
                                    EntityType = "ORG";
                                    break;
                                }
                            case "CAN":
                                {
                                    EntityType = "CAN";
                                    break;
                                }
                            case "EMP":
                                {
                                    goto case "OTH";
                                }
                            case "OTH":
                                {
                                    EntityType = "IND";
                                    break;
                                }

                            default:
                                {
                                    formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + sqlCCexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                                    break;
                                }
                        }
                    }
                    else
                    {
                        EntityType = sqlCCexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
                    }

                    // The SB21b or SB30b choice here is overwritten by "CREDIT" before ActionNew,
                    // so the credit writer's own mapping decides the form.
                    formType = "SB21b";
                    if (sqlCCexpenditure.sqlinvoice.ExpenditureTypeId.Data == 15)
                        formType = "SB30b";
                    strStreet1 = sqlCCexpenditure.sqlpayeeMemo.Street.Text;
                    strStreet2 = sqlCCexpenditure.sqlpayeeMemo.Street2.Text;
                    // City and state are copied trimmed, without the ZIP lookup fallback the main
                    // loop uses.
                    strCity = sqlCCexpenditure.sqlpayeeMemo.City.Text.Trim();
                    strState = sqlCCexpenditure.sqlpayeeMemo.State.Text.Trim();
                    // TranID is "SB21b-EX<expenditure id>" unless the code is 24K or 24Z, which
                    // gives "SB23-EX<expenditure id>".
                    TranID = "SB21b-EX" + sqlCCexpenditure.ExpenditureId.Data.ToString();
                    if (ExpType == "24K" | ExpType == "24Z")
                    {
                        formType = "SB23";
                        TranID = "SB23-EX" + sqlCCexpenditure.ExpenditureId.Data.ToString();
                        if (sqlCCexpenditure.sqlinvoice.CandidateXId.Data > 0)
                        {
                            // The office switch reads FECData.sqlcandidate as left by FindFECbyID,
                            // following the same H/S/P, C and O handling as the main loop.
                            FecCandidateID = FECData.sqlcandidate.FindFECbyID(sqlCCexpenditure.sqlinvoice.CandidateXId.Data);
                            switch (FECData.sqlcandidate.CandidateOfficeTypeCode.Text)
                            {
                                case "H":
                                    {
                                        goto case "S";
                                    }
                                case "S":
                                    {
                                        goto case "P";
                                    }
                                case "P":
                                    {
                                        FecCandidateOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                                        FecCandidateName = BuildNameUsingCandidateRecord(FECData.sqlcandidate);
                                        FecCandidateState = FECData.sqlcandidate.CandidateOfficeState.Text;
                                        FecCandidateDistrict = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
                                        FecCommitteeID = sqlCCexpenditure.sqlpayeeMemo.PayeeFilerId.Text;
                                        break;
                                    }
                                case "C":
                                    {
                                        FecCandidateName = "";
                                        FecCommitteeID = FECData.sqlcandidate.CandidateFilerId.Text;
                                        FecCandidateID = "";
                                        break;
                                    }

                                case "O":
                                    {
                                        FecCandidateID = "";
                                        break;
                                    }
                            }
                        }
                    }

                    // The date comes from the invoice, not from the individual expenditure.
                    ExpenditureDate = sqlCCexpenditure.sqlinvoice.InvoiceDate.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = sqlCCexpenditure.Amount.Data;
                    if (ExpType == "24I")
                    {
                        // If there are multiple expenditures associated with a single invoice, I24's may get reported on the SB21's and SB23's more than once.
                        // since we are aggregating itemized expenditures over the period for each payee, there will not be more than one SB23 ( $200 / contribution ), but maybe multiple SB21's.
                        // but we don't want to report the IIII 24's more than once
                        continue;
                    }
                    // 24T rows take the earmark memo from the invoice memo; their SB23 form is
                    // overwritten by "CREDIT" below.
                    if (ExpType == "24T")
                    {
                        formType = "SB23";
                        strMemoCode = "";
                        strMemo = "Earmarked by " + sqlCCexpenditure.sqlinvoice.Memo.Text + " and transmitted by committee check.";
                    }
                    else
                    {
                        strMemoCode = "";
                        // The memo is the raw description here, not GetFECMemoText; a blank
                        // description falls back to the category description.
                        if (sqlCCexpenditure.Description.Text.Trim() != "")
                            strMemo = sqlCCexpenditure.Description.Text;
                        else
                            strMemo = strExpCatDescription;
                    }

                    if (sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Length > 5)
                    {
                        zipcode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
                    }
                    else
                    {
                        zipcode = sqlCCexpenditure.sqlpayeeMemo.ZipCode.Text;
                    }

                    ElectionID = sqlCCexpenditure.sqlinvoice.ElectionId.Data;
                    strMemoCode = "X";
                    formType = "CREDIT";
                    ActionNew();
                }
            }
        }
        /// <summary>
        /// Sets EntityType from the memo payee. The payee's own entity type code wins. When it is
        /// empty, creditor codes ICV and UCV give ORG, CAN gives CAN, and EMP and OTH give IND;
        /// anything else warns and leaves EntityType empty.
        /// </summary>
        public void Get_OperatingExpenditures_SetEntityType()
        {
            if (FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "")
            {
                switch (FECData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                {
                    case "ICV":
                        {
                            goto case "UCV";
                        }
                    case "UCV":
                        {
                            EntityType = "ORG";
                            break;
                        }
                    case "CAN":
                        {
                            EntityType = "CAN";
                            break;
                        }
                    case "EMP":
                        {
                            goto case "OTH";
                        }
                    case "OTH":
                        {
                            EntityType = "IND";
                            break;
                        }

                    default:
                        {
                            formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Entity type match not found for\nPayee ID:" + FECData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
                            break;
                        }
                }
            }
            else
            {
                EntityType = FECData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text;
            }
        }
        /// <summary>
        /// Produces refund rows for each refund dated on or after the period start, using lines
        /// SB28a, SB28b and SB28c. A refund is skipped only when it is prevented from itemization
        /// and not forced; no amount threshold applies. Name, amount, date, address, memo and
        /// election are taken from the refund and its original contribution, then the row is typed
        /// and given beneficiary data for committee and candidate recipients.
        /// </summary>
        public void Get_RefundsOfContributions()
        {
            int i;
            if (((DataTable)FECData.sqlcontributionrefund.dtable).Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Contribution Refund Total", ((DataTable)FECData.sqlcontributionrefund.dtable).Rows.Count);
                for (i = 0; i <= ((DataTable)FECData.sqlcontributionrefund.dtable).Rows.Count - 1; i++)
                {
                    formDisclosure.GetProgress_Current();
                    ResetVariables();
                    // Set after ResetVariables, so the value survives to the writer.
                    CategoryCode = "010";
                    FECData.sqlcontributionrefund.GetData(i);
                    if (FECData.sqlcontributionrefund.Date.Data >= dtBeginning)
                    {
                        // A row is skipped only when ForceItemization is false and
                        // PreventItemization is true. The non-short-circuit & evaluates both
                        // flags.
                        if (!(FECData.sqlcontributionrefund.ForceItemization.Data == false & FECData.sqlcontributionrefund.PreventItemization.Data))
                        {
                            BuildName_ContributorRefund();
                            ExpenditureAmount = FECData.sqlcontributionrefund.Amount.Data;
                            ExpenditureDate = FECData.sqlcontributionrefund.Date.Data.ToString("yyyyMMdd");
                            strStreet1 = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street.Text;
                            strStreet2 = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street2.Text;
                            strCity = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.City.Text;
                            strState = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.State.Text;
                            strMemoCode = "";
                            strMemo = FECData.sqlcontributionrefund.Description.Text;
                            // This default description survives only for unknown contributor
                            // types; Get_RefundsOfContributions_SetTypes replaces it for every
                            // known type.
                            strTransDescription = "Contribution Refund";
                            ElectionID = FECData.sqlcontributionrefund.sqlcontribution.ElectionId.Data;
                            if (FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                            {
                                zipcode = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
                            }
                            else
                            {
                                zipcode = FECData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text;
                            }

                            Get_RefundsOfContributions_SetTypes();
                            // Committee recipients get the contributor's filer id as the committee
                            // id. If they are linked to a candidate, they also get the candidate's
                            // filer id, office, state and district, with the separate name parts
                            // cleared.
                            if (EntityType == "CCM" | EntityType == "PAC")
                            {
                                FecCommitteeID = FECData.sqlcontributionrefund.sqlvoter.EntityFilerId.Text;
                                if (FECData.sqlcontributionrefund.sqlvoter.CandidateXid.Data > 0)
                                {
                                    FecCandidateID = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                                    FecCandidateName = BuildNameUsingCandidateRecord(FECData.sqlcontributionrefund.sqlvoter.sqlcandidate);
                                    FecCandidateLastName = "";
                                    FecCandidateFirstName = "";
                                    FecCandidateMiddleName = "";
                                    FecCandidateTitleName = "";
                                    FecCandidateSuffixName = "";
                                    FecCandidateOffice = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                                    FecCandidateState = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                                    FecCandidateDistrict = FECData.sqlcontributionrefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text;
                                }
                            }
                            else if (EntityType == "CAN")
                            {
                                // A candidate recipient takes its FEC number from the committee
                                // master, its name parts from the contributor, and its state and
                                // district from the committee's jurisdiction. The OfficeSought
                                // switch follows the same three-value rule as loans.
                                FecCandidateID = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                                FecCandidateName = BuildName_ContributorRefund();
                                FecCandidateLastName = FECData.sqlcontributionrefund.sqlvoter.LastName.Text;
                                FecCandidateFirstName = FECData.sqlcontributionrefund.sqlvoter.FirstName.Text;
                                FecCandidateMiddleName = FECData.sqlcontributionrefund.sqlvoter.MiddleName.Text;
                                FecCandidateTitleName = FECData.sqlcontributionrefund.sqlvoter.Title.Text;
                                FecCandidateSuffixName = FECData.sqlcontributionrefund.sqlvoter.Suffix.Text;
                                FecCandidateState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                                FecCandidateDistrict = context.global.sqlcommitteeMaster.JurisdictionCD.Text;
                                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                                {
                                    case 10526:
                                        {
                                            FecCandidateOffice = "P";
                                            break;
                                        }

                                    case 10519:
                                        {
                                            FecCandidateOffice = "H";
                                            break;
                                        }

                                    case 10518:
                                        {
                                            FecCandidateOffice = "S";
                                            break;
                                        }
                                }
                            }
                            else
                            {
                            }

                            // SB28a, SB28b and SB28c have no case in ActionNew_SqlTable, so these
                            // rows reach the general writer, which writes their election code even
                            // when election data is suppressed.
                            ActionNew();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps the contributor type to the refund line, description, TranID and back reference.
        /// Types 3 (ORG), 1, 2 and 5 (IND) and 6 (CAN) use SB28a and point to SA11Ai; 7 (CCM) uses
        /// SB28b with SA11B; 8 (PAC) and 4 (CCM) use SB28c with SA11C. TranID is
        /// "&lt;form&gt;-CR&lt;refund id&gt;", and the back reference is
        /// "&lt;schedule&gt;-CN&lt;original contribution id&gt;". Unknown types warn and leave
        /// formType empty.
        /// </summary>
        public void Get_RefundsOfContributions_SetTypes()
        {
            switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
            {
                case 3:
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Corporation";
                        TranID = "SB28a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "ORG";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }
                case 1:
                    {
                        goto case 2;
                    }
                case 2:
                    {
                        goto case 5;
                    }

                case 5:
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Individual";
                        TranID = "SB28a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "IND";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 6:
                    {
                        formType = "SB28a";
                        TranCode = "22Y";
                        strTransDescription = "Contribution Ref to Candidate";
                        TranID = "SB28a-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "CAN";
                        BackRefTranID = "SA11Ai-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11Ai";
                        break;
                    }

                case 7:
                    {
                        formType = "SB28b";
                        TranCode = "22Z";
                        strTransDescription = "Contribution Ref to Can/Cmt";
                        TranID = "SB28b-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        EntityType = "CCM";
                        BackRefTranID = "SA11B-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11B";
                        break;
                    }

                case 8:
                    {
                        formType = "SB28c";
                        TranCode = "22Z";
                        TranID = "SB28c-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "PAC";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;
                    }
                case 4:
                    {
                        formType = "SB28c";
                        TranCode = "22Z";
                        TranID = "SB28c-CR" + FECData.sqlcontributionrefund.ContributionRefundId.Data.ToString();
                        strTransDescription = "Contribution Refund to MCPC";
                        EntityType = "CCM";
                        BackRefTranID = "SA11C-CN" + FECData.sqlcontributionrefund.ContributionId.Data.ToString();
                        BackRefSchedName = "SA11C";
                        break;
                    }

                default:
                    {
                        formDisclosure.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "", "Contributor Type Id is wrong for voter id=" + FECData.sqlcontributionrefund.VoterId.Data.ToString() + " the type is=" + FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data.ToString());
                        break;
                    }
            }
            if (!(FindBackReferenceID(BackRefTranID)))
            {
                BackRefTranID = "";
                BackRefSchedName = "";
            }
        }
        public void Get_TransfersOut_Refunds()
        {
        }
        /// <summary>
        /// Produces SB22 rows for every transfer out dated on or after the period start, with no
        /// threshold. The name comes from the transferee's entity type id and the entity code from
        /// its entity type join, while city and state come from the ZIP lookup join. The memo is
        /// empty, and TranID is "SB22-TO" plus the transfer id.
        /// </summary>
        public void Get_TransfersToOtherCommittees()
        {
            formDisclosure.SetProgress_Current("Transfer Out Total", ((DataTable)FECData.sqltransferout.dtable).Rows.Count);
            for (int i = 0; i <= ((DataTable)FECData.sqltransferout.dtable).Rows.Count - 1; i++)
            {
                formDisclosure.GetProgress_Current();
                ResetVariables();
                FECData.sqltransferout.GetData(i);
                if (FECData.sqltransferout.Date.Data >= dtBeginning)
                {
                    BuildName_Transferee(FECData.sqltransferout.sqlTransferee.EntityTypeId.Data);
                    formType = "SB22";
                    EntityType = FECData.sqltransferout.sqlTransferee.sqlentitytype.EntityTypeCode.Text;
                    strStreet1 = FECData.sqltransferout.sqlTransferee.Street.Text;
                    strStreet2 = FECData.sqltransferout.sqlTransferee.Street2.Text;
                    ExpenditureDate = FECData.sqltransferout.Date.Data.ToString("yyyyMMdd");
                    ExpenditureAmount = FECData.sqltransferout.Amount.Data;
                    strMemoCode = "";
                    strMemo = "";
                    TranID = "SB22-TO" + FECData.sqltransferout.TransferOutId.Data.ToString();
                    strTransDescription = "Transfer Out";
                    strCity = FECData.sqltransferout.sqlTransferee.sqlzipcode.City.Text;
                    strState = FECData.sqltransferout.sqlTransferee.sqlzipcode.State.Text;
                    if (FECData.sqltransferout.sqlTransferee.ZipCode.Text.Length > 5)
                    {
                        zipcode = FECData.sqltransferout.sqlTransferee.ZipCode.Text.Substring(0, 5);
                    }
                    else
                    {
                        zipcode = FECData.sqltransferout.sqlTransferee.ZipCode.Text;
                    }

                    ElectionID = FECData.sqltransferout.ElectionId.Data;
                    ActionNew();
                }
            }
        }
        /// <summary>
        /// Builds the Schedule B grid columns from sqlschb, so PrepareTable must have run first.
        /// </summary>
        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_B(sqlschb);
        }
        /// <summary>
        /// Adds one panel holding a form text editor bound to the FormType and TranId columns of
        /// sqlschb, and sets the panel width to 250.
        /// </summary>
        public override void PreparePanel()
        {

            layout = base.Layout_Ext_GridPanel;
            var form = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschb.FormType, sqlschb.TranId);
            layout.CtrlsCurrent.Add(form);
            base.SetPanelWidth(250);
        }
        /// <summary>
        /// The base sqltable must be a Schedule B table; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void PrepareTable()
        {
            sqlschb = (TrlCore.TrlCore_SqlTable_FEC_ScheduleB)base.sqltable;
        }
        /// <summary>
        /// Clears every per-row string field before each source row so that no text leaks between
        /// rows. Everything is set to "" rather than null, which the writers rely on when they call
        /// Length and Trim. ExpenditureAmount, AggregateAmount, ElectionID, LastVoterID,
        /// lastPayeeId, boolConNonMon and dtBeginning are left alone, so producers that depend on
        /// them set them themselves.
        /// </summary>
        public void ResetVariables()
        {
            formType = "";
            EntityType = "";
            CategoryCode = "";
            strName = "";
            strNameCompany = "";
            strNameFirst = "";
            strNameLast = "";
            strNameMiddle = "";
            strNamePrefix = "";
            strNameSuffix = "";
            strStreet1 = "";
            strStreet2 = "";
            ExpType = "";
            strCity = "";
            strState = "";
            zipcode = "";
            TranCode = "";
            strTransDescription = "";
            ExpenditureDate = "";
            strExpCatDescription = "";
            FecCommitteeID = "";
            FecCandidateID = "";
            FecCandidateName = "";
            FecCandidateLastName = "";
            FecCandidateFirstName = "";
            FecCandidateMiddleName = "";
            FecCandidateTitleName = "";
            FecCandidateSuffixName = "";
            FecCandidateOffice = "";
            FecCandidateState = "";
            FecCandidateDistrict = "";
            TranID = "";
            strMemoCode = "";
            strMemo = "";
            BackRefTranID = "";
            BackRefSchedName = "";
        }
        /// <summary>
        /// Must be called before Create_Report, because every writer reads RecordID and
        /// SuppressElection from this report header.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
