using ExtCore;
using System;
using System.Linq;

namespace TrlCore
{
    /// <summary>
    /// class dedicated to members of record type Committee,
    /// derived from record type TrlCore_SqlTable
    /// </summary>
    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {
        public new TrlCore_Context context
        {
            // The cast assumes the base context is a TrlCore_Context, which every constructor here
            // requires.
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        //=======================
        // constructor operators
        //=======================
        //
        public TrlCore_SqlTable_Committee(TrlCore_Context context)
            : base(context)
        {
        }
        public TrlCore_SqlTable_Committee(TrlCore_Context context, Boolean flgSelect)
            : base(context, flgSelect)
        {

        }
        public TrlCore_SqlTable_Committee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {

        }
        public TrlCore_SqlTable_Committee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
            : base(context, sqldatabase, flgSelect)
        {

        }

        //=================
        // public operators
        //=================
        //
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }
        public override void CreateTableExtension()
        {
            // The extension is created at most once per instance.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Committee(this);
            }
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
            DefineConstraint_Foreign(ElectionNextId, "TB010656", "CL010653");
            DefineConstraint_Foreign(ElectionPrevGenId, "TB010656", "CL010653");
            DefineConstraint_Foreign(TimeZoneId, ExtCore_TableNames.TimeZone, "CL047988");
            DefineConstraint_Foreign(AsstTreasurerContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(CandidateContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(ChairPersonContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(CustodianofRecordsVoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(RechargeCreditCardId, "TB050848", "CL050851");
            DefineConstraint_Foreign(SmsKeywordId, "TB050952", "CL050955");
            DefineConstraint_Foreign(TreasurerContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(AccountId, "TB011331", "CL01135 ");
            DefineConstraint_Foreign(NoThankYouAttributeId, "TB043303", "CL043300");
            DefineConstraint_Foreign(TargetedAttributeId, "TB043303", "CL043300");
        }
        /// <summary>
        /// These contact columns are often null, so the indexes only cover rows where they are set.
        /// </summary>
        public override void DefineIndexes()
        {
            DefineIndex_FilteredOnNonNull(AsstTreasurerContactId);
            DefineIndex_FilteredOnNonNull(CandidateContactId);
            DefineIndex_FilteredOnNonNull(ChairPersonContactId);
            DefineIndex_FilteredOnNonNull(CustodianofRecordsVoterId);
            DefineIndex_FilteredOnNonNull(TreasurerContactId);
        }
        public DateTime GetClientTimeFromCST(DateTime datetimeCST)
        {
            if (sqltimezone.TimeZoneId.Data == 0)
            {
                throw new ExtCore_Exception("time zone is not set in committee record");
            }
            // Shifts a Central-time value (UTC-6) to the committee's zone by adding 6 plus the
            // zone's GMT offset. For example, an offset of -8 gives 6 + (-8) = -2, so 14:00
            // Central becomes 12:00 client time, and an offset of -5 gives +1 hour. This expects
            // the time zone join to be present and read, and a TimeZoneId of 0 is rejected above.
            return datetimeCST.AddHours((double)(6 + sqltimezone.GMTOffset.Data));
        }
        /// <summary>
        /// Scans every row and keeps the last match, returning an empty string when no row has this
        /// id. GetData moves the current row, so afterwards the current record is the last row, not
        /// the one that was found.
        /// </summary>
        public String GetCommitteeTypeCode(int intId)
        {
            String strReturn = "";
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (CommitteeId.Data == intId)
                {
                    strReturn = CommitteeTypeCode.Text;
                }
            }
            return strReturn;
        }
        /// <summary>
        /// GetData moves the current row through every row, so the current record afterwards is the
        /// last one.
        /// </summary>
        public int GetCountInternalCommittees()
        {
            int intReturn = 0;
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (!ExternalCommittee.Data)
                {
                    intReturn += 1;
                }
            }
            return intReturn;
        }
        public DateTime GetCSTFromClientTime(DateTime datetimeClient)
        {
            if (sqltimezone.TimeZoneId.Data == 0)
            {
                throw new ExtCore_Exception("time zone is not set in committee record");
            }
            // This is the inverse of GetClientTimeFromCST. For an offset of -5 it subtracts -(-5)
            // - 6 = -1 hour, so 10:00 client time becomes 09:00 Central.
            return datetimeClient.AddHours((double)(-sqltimezone.GMTOffset.Data - 6));
        }
        public override String GetDescription()
        {
            return CommitteeName.Text + " [" + RecordID.ToString() + "]";
        }
        /// <summary>
        /// Returns the first matching row's election id, or 0 when the id is not loaded. It leaves
        /// the current row on the match, or on the last row if there is none.
        /// </summary>
        public int GetElectionID(int intId)
        {
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (CommitteeId.Data == intId)
                {
                    return ElectionId.Data;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds a contact filter. A contact matches if it is linked to this committee through
        /// TB046105. When any area filter is set, it also matches if it has a TB044698/TB044697 row
        /// that meets every set area filter, with CL044787 equal to 0. An empty filter text means
        /// that area is not filtered, and with all of them empty only the committee link applies.
        /// </summary>
        public String GetFilterSql()
        {
            String WhereContactInfo = TrlCore_SqlTable.StringFromRelation(context, "CL046108", "=", CommitteeId.Data);

            WhereContactInfo = StringFromRelationAnd(context,
                WhereContactInfo, "CL046107", "=", "CL005500", false);
            WhereContactInfo = "(EXISTS (SELECT * FROM TB046105 WHERE " + WhereContactInfo + "))";
            String strJoin = "";
            String Where = "";

            if (FilterState.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044706", "=", FilterState.Text);
            }
            if (FilterCity.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044700", "=", FilterCity.Text);
            }
            if (FilterCounty.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044712", "=", FilterCounty.Text);
            }
            if (FilterCD.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044705", "=", FilterCD.Text);
            }
            if (FilterSD.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044734", "=", FilterSD.Text);
            }
            if (FilterLD.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044720", "=", FilterLD.Text);
            }
            if (FilterWard.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044740", "=", FilterWard.Text);
            }
            if (FilterPrecinctCode.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044730", "=", FilterPrecinctCode.Text);
            }
            if (FilterPrecinctName.Text != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context,
                    Where, "CL044731", "=", FilterPrecinctName.Text);
            }

            // The CL044787 condition and the link back to the contact are only added when at least
            // one area filter is set, so an empty Where never becomes a subquery.
            if (Where != "")
            {
                Where = TrlCore_SqlTable.StringFromRelationAnd(context, Where, "CL044787", "=", 0);
                Where = TrlCore_SqlTable.StringFromRelationAnd(context, Where, "CL044743", "=", "CL005500", false);
                strJoin = "INNER JOIN TB044697 ON CL044699=CL044741";
                String subWhere = "(EXISTS (SELECT * FROM TB044698 " + strJoin + " WHERE " + Where + "))";
                WhereContactInfo = TrlCore_SqlTable.StringFromOr(context, WhereContactInfo, subWhere);
            }

            return WhereContactInfo;
        }
        /// <summary>
        /// A return of 0 means there is no fiscal start month, either because of the two
        /// application modes or because no first cycle start date is set. Otherwise the result is 1
        /// to 12.
        /// </summary>
        public int GetFiscalStartMonth()
        {
            if (context.global.ApplMode == 43957 ||
                context.global.ApplMode == 44182)
                return 0;
            if (FirstCycleStartDate.NullValue)
                return 0;
            return FirstCycleStartDate.Data.Month;
        }
        public ExtCore_ArrayList GetInternalCommitteeIds()
        {
            ExtCore_ArrayList r = new ExtCore_ArrayList(context);
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (!ExternalCommittee.Data)
                {
                    r.Add(CommitteeId.Data);
                }
            }
            return r;
        }
        /// <summary>
        /// The columns selected here must match those copied in
        /// RefreshPeriodSettings(TrlCore_SqlTable_Committee). A column left out would be compared
        /// from an unread value.
        /// </summary>
        public static TrlCore_SqlTable_Committee GetInstanceForPeriodRefresh(TrlCore_Context context)
        {
            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
            sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
            sqlcommittee.SelectColumn(sqlcommittee.DisbursementPeriodActive);
            sqlcommittee.SelectColumn(sqlcommittee.DisbursementPeriodBaseDate);
            sqlcommittee.SelectColumn(sqlcommittee.DisbursementPeriodLimitDate);
            sqlcommittee.SelectColumn(sqlcommittee.ReceiptPeriodActive);
            sqlcommittee.SelectColumn(sqlcommittee.ReceiptPeriodBaseDate);
            sqlcommittee.SelectColumn(sqlcommittee.ReceiptPeriodLimitDate);
            return sqlcommittee;
        }
        /// <summary>
        /// Hands out this committee's numbers round-robin in PhoneNumberId order, moving on one
        /// number per call and wrapping to the first after the last. With three numbers the rows go
        /// 0, 1, 2, 0, 1. The list is loaded once and then reused, so numbers added later are not
        /// seen until it is reloaded.
        /// </summary>
        public String GetNextTwilioPhoneNumber(out int intPhoneNumberId)
        {
            if (sqlphonenumberList == null)
            {
                LoadPhoneNumbersForTwilioOperations(null);
            }
            // An empty list fails here instead of returning a blank number.
            if (sqlphonenumberList.dtable.Rows.Count == 0)
            {
                throw new ExtCore_Exception();
            }
            // A freshly loaded list has drow set to null, which marks that no number has been
            // handed out yet, so the first call starts at row 0.
            if (sqlphonenumberList.drow == null)
            {
                sqlphonenumberList.RowNumber = 0;
            }
            else
            {
                sqlphonenumberList.RowNumber += 1;
                if (sqlphonenumberList.RowNumber > sqlphonenumberList.dtable.Rows.Count)
                {
                    throw new ExtCore_Exception();
                }
                else if (sqlphonenumberList.RowNumber == sqlphonenumberList.dtable.Rows.Count)
                {
                    sqlphonenumberList.RowNumber = 0;
                }
            }
            sqlphonenumberList.GetData(sqlphonenumberList.RowNumber);
            intPhoneNumberId = sqlphonenumberList.PhoneNumberId.Data;
            return sqlphonenumberList.PhoneNumber.Text;
        }
        /// <summary>
        /// Returns this same instance, not a copy, after counting one more holder in
        /// ReferenceCount.
        /// </summary>
        public TrlCore_SqlTable_Committee GetReference()
        {
            ReferenceCount += 1;
            return this;
        }
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Properties are public only, while fields include both public and non-public instance
            // members.
            return (GetType().GetProperties(),
                GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
        }
        /// <summary>
        /// Reads the committee with id 1 together with its time zone. The outer join still returns
        /// that committee's row when it has no time zone.
        /// </summary>
        public static ExtCore_SqlTable_TimeZone GetTimeZone(TrlCore_Context context, ExtCore_SqlConn sqlconn, TrlCore_SqlDatabase sqldatabasetrl)
        {
            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context)
            {
                sqldatabase = sqldatabasetrl
            };
            sqlcommittee.JoinOuter_TimeZone();
            sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.GMTOffset);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneDisplayName);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneId);
            sqlcommittee.SelectColumn(sqlcommittee.sqltimezone.TimeZoneName);
            sqlcommittee.SqlRead(sqlconn, 1);
            return sqlcommittee.sqltimezone;
        }
        /// <summary>
        /// Returns the first match, or 0 when there is none. It moves the current row the same way
        /// GetElectionID does.
        /// </summary>
        public int GetTypeID(int intId)
        {
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                if (CommitteeId.Data == intId)
                {
                    return CommitteeTypeId.Data;
                }
            }
            return 0;
        }
        /// <summary>
        /// Only the date part is compared, and both bounds are inclusive. With a base date of Jan 1
        /// and a limit of Mar 31, Mar 31 at 23:59 still counts as inside. If the period is inactive
        /// or a bound is null, that side is not checked, so the method returns true.
        /// </summary>
        public Boolean IsDateWithinActiveDisbursementPeriod(DateTime datetime)
        {
            if (DisbursementPeriodActive.Data)
            {
                if (!DisbursementPeriodBaseDate.NullValue)
                {
                    if (datetime.Date < DisbursementPeriodBaseDate.Data.Date)
                    {
                        return false;
                    }
                }
                if (!DisbursementPeriodLimitDate.NullValue)
                {
                    if (datetime.Date > DisbursementPeriodLimitDate.Data.Date)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Uses the same rules as the disbursement check: date-only comparison, inclusive bounds,
        /// and true when the period is inactive or the bound is null.
        /// </summary>
        public Boolean IsDateWithinActiveReceiptPeriod(DateTime datetime)
        {
            if (ReceiptPeriodActive.Data)
            {
                if (!ReceiptPeriodBaseDate.NullValue)
                {
                    if (datetime.Date < ReceiptPeriodBaseDate.Data.Date)
                    {
                        return false;
                    }
                }
                if (!ReceiptPeriodLimitDate.NullValue)
                {
                    if (datetime.Date > ReceiptPeriodLimitDate.Data.Date)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        public Boolean IsOfficeSoughtFederal()
        {
            Boolean flgResult;
            int intOfficeSought = OfficeSought.Data;
            // The range 11467 to 11473 includes both ends.
            if (intOfficeSought == 10518 ||
                intOfficeSought == 10519 ||
                (intOfficeSought >= 11467 && intOfficeSought <= 11473) ||
                intOfficeSought == 10526)
            {
                flgResult = true;
            }
            else
            {
                flgResult = false;
            }
            return flgResult;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CandidateContactId", "ContactId")]
        [JoinTableReference("sqlvoterCandidate")]
        [JoinIdentity("Committee_VoterCandidate")]
        [JoinTableNameAs("Voter_Join2")]
        public TrlCore_SqlTable_Voter JoinOuter_Candidate()
        {
            // Each join may be made only once per instance, and a second request throws.
            if (sqlvoterCandidate != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoterCandidate = new TrlCore_SqlTable_Voter(context);
            sqlvoterCandidate.TableNameAs = "TB045582";
            JoinOuter(45580, sqlvoterCandidate, CandidateContactId, sqlvoterCandidate.ContactId);
            return sqlvoterCandidate;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CountryCurrencyId", "NationId")]
        [JoinTableReference("sqlnationCurrency")]
        [JoinIdentity("Committee_NationCurrency")]
        [JoinTableNameAs("Nation_Join1")]
        public TrlCore_SqlTable_Nation JoinOuter_CurrencyNation()
        {
            if (sqlnationCurrency != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlnationCurrency = new TrlCore_SqlTable_Nation(context);
            sqlnationCurrency.TableNameAs = "TB050569";
            JoinOuter(50570, sqlnationCurrency, CountryCurrencyId, sqlnationCurrency.NationId);
            return sqlnationCurrency;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ElectionId", "ElectionId")]
        [JoinTableReference("sqlelection")]
        [JoinIdentity("Committee_Election")]
        [JoinTableNameAs("Election_Join1")]
        public TrlCore_SqlTable_Election JoinOuter_Election()
        {
            if (sqlelection != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlelection = new TrlCore_SqlTable_Election(context);
            sqlelection.TableNameAs = "TB052389";
            JoinOuter(52390, sqlelection, ElectionId, sqlelection.ElectionId);
            return sqlelection;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("PhoneNumberId", "PhoneNumberId")]
        [JoinTableReference("sqlphonenumber")]
        [JoinIdentity("Committee_PhoneNumber")]
        public TrlCore_SqlTable_PhoneNumber JoinOuter_PhoneNumber()
        {
            if (sqlphonenumber != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlphonenumber = new TrlCore_SqlTable_PhoneNumber(context);
            JoinOuter(50679, sqlphonenumber, PhoneNumberId, sqlphonenumber.PhoneNumberId);
            return sqlphonenumber;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("SmsKeywordId", "SmsKeywordId")]
        [JoinTableReference("sqlsmskeyword")]
        [JoinIdentity("Committee_SmsKeyword")]
        public TrlCore_SqlTable_SmsKeyword JoinOuter_SmsKeyword()
        {
            if (sqlsmskeyword != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlsmskeyword = new TrlCore_SqlTable_SmsKeyword(context);
            JoinOuter(50957, sqlsmskeyword, SmsKeywordId, sqlsmskeyword.SmsKeywordId);
            return sqlsmskeyword;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("TimeZoneId", "TimeZoneId")]
        [JoinTableReference("sqltimezone")]
        [JoinIdentity("Committee_TimeZone")]
        public ExtCore_SqlTable_TimeZone JoinOuter_TimeZone()
        {
            if (sqltimezone != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqltimezone = new ExtCore_SqlTable_TimeZone(context);
            JoinOuter(48187, sqltimezone, TimeZoneId, sqltimezone.TimeZoneId);
            return sqltimezone;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("TreasurerContactId", "ContactId")]
        [JoinTableReference("sqlvoterTreasurer")]
        [JoinIdentity("Committee_VoterTreasurer")]
        [JoinTableNameAs("Voter_Join1")]
        public TrlCore_SqlTable_Voter JoinOuter_Treasurer()
        {
            if (sqlvoterTreasurer != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoterTreasurer = new TrlCore_SqlTable_Voter(context);
            sqlvoterTreasurer.TableNameAs = "TB045581";
            JoinOuter(45579, sqlvoterTreasurer, TreasurerContactId, sqlvoterTreasurer.ContactId);
            return sqlvoterTreasurer;
        }
        /// <summary>
        /// Each of these five joins throws if it was already made, so calling this after any of
        /// them has been joined fails.
        /// </summary>
        public override void JoinSearchTables()
        {
            JoinOuter_Candidate();
            JoinOuter_CurrencyNation();
            JoinOuter_PhoneNumber();
            JoinOuter_TimeZone();
            JoinOuter_Treasurer();
        }
        /// <summary>
        /// Group 1, the election join, is the only group supported, and any other value throws.
        /// </summary>
        public override void JoinTableGroup(int intJoinTableGroup)
        {
            if (intJoinTableGroup == 1)
            {
                JoinTableGroup_1();
            } else
            {
                throw new ExtCore_Exception();
            }
        }
        public void JoinTableGroup_1()
        {
            JoinOuter_Election();
            this.TableGroupJoined = 1;
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
        }
        /// <summary>
        /// Inserts a default committee. ElectionId, ElectionNextId, ElectionPrevGenId and AccountId
        /// are declared foreign keys in DefineConstraints, so the records with id 1 they point at
        /// must already exist.
        /// </summary>
        public void LoadfromAccount(ExtCore_SqlConn sqlconn)
        {
            SqlInitialize();
            CommitteeName.Text = "<committee name>";
            ElectionId.Data = 1;
            ElectionNextId.Data = 1;
            ElectionPrevGenId.Data = 1;
            Date_Special_Start.Data = new DateTime(1990, 1, 1);
            Date_Special_End.Data = new DateTime(2049, 12, 31);
            NationCode.Text = "US";
            CountryCurrencyId.Data = 1;
            AccountId.Data = 1;
            FECContributionItemizedLevel.Data = 200;
            UseNewFinancialLogic.Data = true;
            UseNewReceiptLogic.Data = true;
            FECExpenseItemizedLevel.Data = 200;
            SmtpPort.Data = 25;
            SmtpSendOnBehalfOf.Data = true;
            SuppressInactiveEmail.Data = true;
            UnopenedMessagesDefault.Data = 50;
            UnopenedMessagesLimit.Data = 50;
            EmailConfirmationFeatureActive.Data = true;
            MessagesPerHour.Data = 100;
            SmtpUseServerSideEmail.Data = true;
            DuplicateUnsubscribeAtTop.Data = false;
            SqlInsert(sqlconn);
        }
        public void LoadPhoneNumbersForTwilioOperations(ExtCore_SqlConn sqlconn)
        {
            sqlphonenumberList = new TrlCore_SqlTable_PhoneNumber(context);
            sqlphonenumberList.sqldatabase = this.sqldatabase;
            sqlphonenumberList.SelectColumn(sqlphonenumberList.CommitteeId);
            sqlphonenumberList.SelectColumn(sqlphonenumberList.DateAssigned);
            sqlphonenumberList.SelectColumn(sqlphonenumberList.PhoneNumber);
            sqlphonenumberList.SelectColumn(sqlphonenumberList.PhoneNumberId);
            // The fixed order by id keeps the rotation sequence stable between loads.
            sqlphonenumberList.SetOrder(sqlphonenumberList.PhoneNumberId);
            sqlphonenumberList.AltWhere(sqlphonenumberList.CommitteeId, "=", CommitteeId.Data);
            sqlphonenumberList.SqlLoad(sqlconn);
            // These two settings put the rotation in its start state, so the next call to
            // GetNextTwilioPhoneNumber returns row 0.
            sqlphonenumberList.drow = null;
            sqlphonenumberList.RowNumber = -1;
        }
        /// <summary>
        /// Re-reads only the six period columns for this committee's id and copies across those
        /// that changed, leaving other edits on this record untouched.
        /// </summary>
        public void RefreshPeriodSettings(ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_Committee sqlcommittee = GetInstanceForPeriodRefresh(context);
            sqlcommittee.SqlRead(sqlconn, CommitteeId.Data);
            RefreshPeriodSettings(sqlcommittee);
        }
        public void RefreshPeriodSettings(TrlCore_SqlTable_Committee sqlcommittee)
        {
            DisbursementPeriodActive.AssignIfDifferent(sqlcommittee.DisbursementPeriodActive);
            DisbursementPeriodBaseDate.AssignIfDifferent(sqlcommittee.DisbursementPeriodBaseDate);
            DisbursementPeriodLimitDate.AssignIfDifferent(sqlcommittee.DisbursementPeriodLimitDate);
            ReceiptPeriodActive.AssignIfDifferent(sqlcommittee.ReceiptPeriodActive);
            ReceiptPeriodBaseDate.AssignIfDifferent(sqlcommittee.ReceiptPeriodBaseDate);
            ReceiptPeriodLimitDate.AssignIfDifferent(sqlcommittee.ReceiptPeriodLimitDate);
        }
        /// <summary>
        /// Only groups 2 and 130906 are accepted. The chosen group is recorded after it is
        /// selected.
        /// </summary>
        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            if (intSelectColumnGroup == 2)
            {
                SelectColumnGroup_Group2();
            }
            else if (intSelectColumnGroup == 130906)
            {
                SelectColumnGroup_Group1();
            }
            else
            {
                throw new ExtCore_Exception();
            }
            ColumnGroupSelected = intSelectColumnGroup;
        }
        public void SelectColumnGroup_Group1()
        {
            // Only one column group may be selected per instance.
            if (ColumnGroupSelected != 0)
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }
            SelectColumn(CommitteeId);
            SelectColumn(CommitteeName);
            SelectColumn(AristotleConversion);
            SelectColumn(NationCode);
            ColumnGroupSelected = 130906;
        }
    }
}
