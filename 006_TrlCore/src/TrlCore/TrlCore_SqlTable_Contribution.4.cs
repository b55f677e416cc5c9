/*
 * Extends the contribution table wrapper with outer joins to lookup and related tables, named join
 * and column groups for ledger and search screens, filtered row loaders, SQL builders for
 * payment-gateway lookups, and an audited removal of pledge applications. Each JoinOuter_ method
 * fills one join field and throws if that field is already set, so a join may be requested only
 * once per instance; the group and search methods rely on this and must not overlap. Table groups
 * are joined first and column groups selected afterwards, because the column groups read the join
 * fields the table groups create.
 */
namespace TrlCore {
    public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable {

        [ExtCore.AutoUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinLinkage("NonMonetaryTypeId", "NonMonetaryTypeId")]
        [ExtCore.JoinTableReference("sqlnonmonetarytype")]
        [ExtCore.JoinIdentity("Contribution_NonMonetaryType")]
        public TrlCore_SqlTable_NonMonetaryType JoinOuter_NonMonetaryType() {
            // The join field doubles as the "already joined" marker: a second call throws instead
            // of adding the same table twice under one join identity.
            if (sqlnonmonetarytype != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlnonmonetarytype = new TrlCore_SqlTable_NonMonetaryType(context);

            // The linkage is an equality of the two NonMonetaryTypeId columns, matching the
            // JoinLinkage attribute above.
            JoinOuter((int)TrlCore_TableId.Contribution_NonMonetaryType, sqlnonmonetarytype,
                NonMonetaryTypeId, sqlnonmonetarytype.NonMonetaryTypeId
                );
            return sqlnonmonetarytype;
        }

        public TrlCore_SqlTable_Organization JoinOuter_Organization() {
            if (sqlorg != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlorg = new TrlCore_SqlTable_Organization(context);
            // The link runs from this row's ContactId to the organization's VoterId, so an
            // organization row appears only when the contributor's id matches it.
            JoinOuter((int)TrlCore_TableId.Contribution_Organization, sqlorg, ContactId, sqlorg.VoterId);
            return sqlorg;
        }

        [ExtCore.AutoUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinLinkage("PaymentMethodId", "PaymentMethodId")]
        [ExtCore.JoinTableReference("sqlpaymentmethod")]
        [ExtCore.JoinIdentity("Contribution_PaymentMethod")]
        public TrlCore_SqlTable_PaymentMethod JoinOuter_PaymentMethod() {
            if (sqlpaymentmethod != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlpaymentmethod = new TrlCore_SqlTable_PaymentMethod(context);

            JoinOuter((int)TrlCore_TableId.Contribution_PaymentMethod, sqlpaymentmethod,
                PaymentMethodId, sqlpaymentmethod.PaymentMethodId
                );
            return sqlpaymentmethod;
        }

        [ExtCore.ManualUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinTableReference("sqlcontributionReattributionFrom")]
        [ExtCore.JoinIdentity("Contribution_ReattributionFrom")]
        public TrlCore_SqlTable_Contribution JoinOuter_ReattributionFrom() {
            // The next four joins and ReturnedCheck below follow one pattern: a second instance of
            // the contribution table, given its own alias, joined by a relation string rather than
            // by two columns.
            if (sqlcontributionReattributionFrom != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlcontributionReattributionFrom = new TrlCore_SqlTable_Contribution(context);
            // A distinct alias is required because the same table already appears in the query as
            // the outer contribution; without it the two instances could not be told apart.
            sqlcontributionReattributionFrom.TableNameAs = "TB054082";

            // Builds the condition "joined row's ReattributedContribId = this row's
            // ContributionId", so the join finds a contribution that points back to the current
            // one.
            string what = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontributionReattributionFrom.ReattributedContribId,
                "=", ContributionId);

            JoinOuter((int)TrlCore_TableId.Contribution_ReattributionFrom, sqlcontributionReattributionFrom, what);
            return sqlcontributionReattributionFrom;
        }

        [ExtCore.ManualUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinTableReference("sqlcontributionReattributionTo")]
        [ExtCore.JoinIdentity("Contribution_ReattributionTo")]
        public TrlCore_SqlTable_Contribution JoinOuter_ReattributionTo() {
            if (sqlcontributionReattributionTo != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlcontributionReattributionTo = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionReattributionTo.TableNameAs = "TB054083";

            // Same shape as the join above, but on ReattributionContribId of the joined instance.
            string what = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontributionReattributionTo.ReattributionContribId,
                "=", ContributionId);

            JoinOuter((int)TrlCore_TableId.Contribution_ReattributionTo, sqlcontributionReattributionTo, what);
            return sqlcontributionReattributionTo;
        }

        [ExtCore.ManualUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinTableReference("sqlcontributionRedesignationFrom")]
        [ExtCore.JoinIdentity("Contribution_RedesignationFrom")]
        public TrlCore_SqlTable_Contribution JoinOuter_RedesignationFrom() {
            if (sqlcontributionRedesignationFrom != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlcontributionRedesignationFrom = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionRedesignationFrom.TableNameAs = "TB054084";

            // Matches the joined instance's RedesignatedContribId against this row's
            // ContributionId.
            string what = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontributionRedesignationFrom.RedesignatedContribId,
                "=", ContributionId);

            JoinOuter((int)TrlCore_TableId.Contribution_RedesignationFrom, sqlcontributionRedesignationFrom, what);
            return sqlcontributionRedesignationFrom;
        }

        [ExtCore.ManualUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinTableReference("sqlcontributionRedesignationTo")]
        [ExtCore.JoinIdentity("Contribution_RedesignationTo")]
        public TrlCore_SqlTable_Contribution JoinOuter_RedesignationTo() {
            if (sqlcontributionRedesignationTo != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlcontributionRedesignationTo = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionRedesignationTo.TableNameAs = "TB054085";

            // Matches the joined instance's RedesignationContribId against this row's
            // ContributionId.
            string what = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontributionRedesignationTo.RedesignationContribId,
                "=", ContributionId);

            JoinOuter((int)TrlCore_TableId.Contribution_RedesignationTo, sqlcontributionRedesignationTo, what);
            return sqlcontributionRedesignationTo;
        }

        [ExtCore.ManualUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinTableReference("sqlcontributionReturnedCheck")]
        [ExtCore.JoinIdentity("Contribution_ReturnedCheck")]
        public TrlCore_SqlTable_Contribution JoinOuter_ReturnedCheck() {
            if (sqlcontributionReturnedCheck != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlcontributionReturnedCheck = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionReturnedCheck.TableNameAs = "TB054086";

            // Matches the joined instance's ReturnedCheckContributionId against this row's
            // ContributionId.
            string what = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontributionReturnedCheck.ReturnedCheckContributionId,
                "=", ContributionId);

            JoinOuter((int)TrlCore_TableId.Contribution_ReturnedCheck, sqlcontributionReturnedCheck, what);
            return sqlcontributionReturnedCheck;
        }

        [ExtCore.AutoUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinLinkage("RecurrenceTypeId", "RecurrenceTypeId")]
        [ExtCore.JoinTableReference("sqlrecurrencetype")]
        [ExtCore.JoinIdentity("Contribution_RecurrenceType")]
        public TrlCore_SqlTable_RecurrenceType JoinOuter_RecurrenceType() {
            if (sqlrecurrencetype != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlrecurrencetype = new TrlCore_SqlTable_RecurrenceType(context);

            // Equality of the two RecurrenceTypeId columns, as declared in the JoinLinkage
            // attribute.
            JoinOuter((int)TrlCore_TableId.Contribution_RecurrenceType, sqlrecurrencetype,
                RecurrenceTypeId, sqlrecurrencetype.RecurrenceTypeId
                );
            return sqlrecurrencetype;
        }

        [ExtCore.AutoUpdate]
        [ExtCore.JoinOuter]
        [ExtCore.JoinLinkage("TransferInId", "TransferInId")]
        [ExtCore.JoinTableReference("sqltransferin")]
        [ExtCore.JoinIdentity("Contribution_TransferIn")]
        public TrlCore_SqlTable_TransferIn JoinOuter_TransferIn() {
            if (sqltransferin != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqltransferin = new TrlCore_SqlTable_TransferIn(context);

            // Sets sqltransferin, which later code reads directly to chain a further join onto it.
            JoinOuter((int)TrlCore_TableId.Contribution_TransferIn, sqltransferin,
                TransferInId, sqltransferin.TransferInId
                );
            return sqltransferin;
        }

        public TrlCore_SqlTable_VoterAttributeAssignment JoinOuter_VoterAttributeAssignment() {
            if (sqlvoterattributeassignment != null) throw new ExtCore.ExtCore_Exception("redundant join request");
            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            // Links on ContactId in both tables, so each contribution may match many attribute
            // assignments and repeat once per match.
            JoinOuter((int)TrlCore_TableId.Contribution_VoterAttributeAssignment, sqlvoterattributeassignment,
              ContactId, sqlvoterattributeassignment.ContactId);
            return sqlvoterattributeassignment;
        }

        public override void JoinSearchTables() {
            // The voter join must come first: every sqlvoter call below chains its joins onto the
            // object it returns.
            TrlCore_SqlTable_Voter sqlvoter = Join_Voter_AsPrimary();
            // The committee is joined only when more than one committee can be present, as the
            // global mode or the database flag signals.
            if (context.global.MultiCommitteeMode || sqldatabase.MultipleNonAffiliatedCommittees) {
                JoinOuter_Committee();
            }
            sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
            if (context.global.IsInternalMarketingMode)
                sqlvoter.JoinOuter_Organization();

            JoinOuter_Deposit();
            JoinOuter_Election();
            JoinOuter_Event();
            JoinOuter_NonMonetaryType();
            JoinOuter_PaymentMethod();

            // The two ApplMode tests are complementary, so exactly one of the bundler join and the
            // memorial-type join is made.
            if (context.global.ApplMode != (int)ExtCore.ExtCore_Enum_ApplMode.PalisadesUmbrella) {
                JoinOuter_F3LBundlerID_voterid();
            }
            if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.PalisadesUmbrella) {
                JoinOuter_MemorialType();
            }
            JoinOuter_RecurrenceType();

            // After each address join its display name gets a suffix, for example " [Home]", so
            // the five address tables, which share column names, stay distinguishable in the
            // search column list.
            sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.sqladdressHome.DisplayName += " [Home]";
            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";
            sqlvoter.JoinOuter_RegistrationAddress();
            sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";
            sqlvoter.JoinOuter_WorkAddress();
            sqlvoter.sqladdressWork.DisplayName += " [Work]";
            sqlvoter.JoinOuter_Household();
            sqlvoter.JoinOuter_StateOccupationType();

            // Must precede the next line, which dereferences sqltransferin and would fail if this
            // join had not created it.
            JoinOuter_TransferIn();
            sqltransferin.JoinOuter_Transferer();

            // The conversion tables are joined only on the primary database and only when the
            // logged-on committee's conversion flag is set.
            if (sqldatabase == context.global.sqldatabasePrimary && context.global.sqlcommitteeLogon.AristotleConversion.Data) {
                JoinOuter_AriCont();
                sqlvoter.JoinOuter_AriMaster();
            }
        }

        /// <summary>
        /// Dispatches by enum value, not by the numeral in the method name; an unknown group
        /// throws, and so does a second group touching an already joined table.
        /// </summary>
        public override void JoinTableGroup(int intJoinTableGroup) {
            switch (intJoinTableGroup) {
                case (int)TrlCore_TableGroup.ContributorLedgerList:
                    JoinTableGroup_1();
                    break;
                case (int)TrlCore_TableGroup.ContributionEventLedgerList:
                    JoinTableGroup_2();
                    break;
                case (int)TrlCore_TableGroup.ContributionEventLedgerList2:
                    JoinTableGroup_3();
                    break;
                case (int)TrlCore_TableGroup.Contribution_Election_Event:
                    JoinTableGroup_4();
                    break;
                case (int)TrlCore_TableGroup.Contribution_Voter_Election_Event_PM_RecurrenceType:
                    JoinTableGroup_5();
                    break;
                case (int)TrlCore_TableGroup.Contribution_PrimaryContact:
                    JoinTableGroup_6();
                    break;
                default: throw new ExtCore.ExtCore_Exception();
            }
        }
        /// <summary>
        /// Joins the same tables as JoinSearchTables except the voter's primary-contact relation,
        /// so ledger rows carry voter, address and lookup data.
        /// </summary>
        public void JoinTableGroup_1() {
            TrlCore_SqlTable_Voter sqlvoter = Join_Voter_AsPrimary();
            if (context.global.MultiCommitteeMode || sqldatabase.MultipleNonAffiliatedCommittees) {
                JoinOuter_Committee();
            }
            if (context.global.IsInternalMarketingMode)
                sqlvoter.JoinOuter_Organization();

            JoinOuter_Deposit();
            JoinOuter_Election();
            JoinOuter_Event();
            JoinOuter_NonMonetaryType();
            JoinOuter_PaymentMethod();

            if (context.global.ApplMode != (int)ExtCore.ExtCore_Enum_ApplMode.PalisadesUmbrella) {
                JoinOuter_F3LBundlerID_voterid();
            }
            if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.PalisadesUmbrella) {
                JoinOuter_MemorialType();
            }
            JoinOuter_RecurrenceType();

            sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.sqladdressHome.DisplayName += " [Home]";
            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";
            sqlvoter.JoinOuter_RegistrationAddress();
            sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";
            sqlvoter.JoinOuter_WorkAddress();
            sqlvoter.sqladdressWork.DisplayName += " [Work]";
            sqlvoter.JoinOuter_Household();
            sqlvoter.JoinOuter_StateOccupationType();

            JoinOuter_TransferIn();
            sqltransferin.JoinOuter_Transferer();

            if (sqldatabase == context.global.sqldatabasePrimary && context.global.sqlcommitteeLogon.AristotleConversion.Data) {
                JoinOuter_AriCont();
                sqlvoter.JoinOuter_AriMaster();
            }
            // Recorded only after all joins succeed; if any join throws, TableGroupJoined keeps
            // its previous value.
            TableGroupJoined = (int)TrlCore_TableGroup.ContributorLedgerList;
        }
        public void JoinTableGroup_2() {
            // Joins the voter and the event; the event join is what SelectColumnGroup_2 requires.
            Join_Voter_AsPrimary();
            JoinOuter_Event();
            TableGroupJoined = (int)TrlCore_TableGroup.ContributionEventLedgerList;
        }
        public void JoinTableGroup_3() {
            // Joins the event alone, without the voter, so SelectColumnGroup_1, which needs the
            // voter, cannot follow this group.
            JoinOuter_Event();
            TableGroupJoined = (int)TrlCore_TableGroup.ContributionEventLedgerList2;
        }
        public void JoinTableGroup_4() {
            JoinOuter_Election();
            JoinOuter_Event();
            TableGroupJoined = (int)TrlCore_TableGroup.Contribution_Election_Event;
        }
        public void JoinTableGroup_5() {
            // Uses Join_Voter rather than Join_Voter_AsPrimary, which the other groups call.
            Join_Voter();
            JoinOuter_Election();
            JoinOuter_Event();
            JoinOuter_PaymentMethod();
            JoinOuter_RecurrenceType();
            TableGroupJoined = (int)TrlCore_TableGroup.Contribution_Voter_Election_Event_PM_RecurrenceType;
        }
        public void JoinTableGroup_6() {
            // Reuses the full search join set, so this group includes the voter's primary-contact
            // relation that group 1 leaves out.
            JoinSearchTables();
            TableGroupJoined = (int)TrlCore_TableGroup.Contribution_PrimaryContact;
        }

        /// <summary>
        /// Filters on ContactId, the contributor, so the integer passed is a voter id, not a
        /// contribution id.
        /// </summary>
        public void LoadRowsForContribution(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId) {
            AltWhere(ContactId, "=", intVoterId);
            SqlLoad(sqlconn);
        }
        public void LoadRowsForEvent(ExtCore.ExtCore_SqlConn sqlconn, int intEventId) {
            AltWhere(EventId, "=", intEventId);
            // Orders by contribution id, so rows come out in id order rather than by date.
            strOrder = _CL_ContributionId;
            SqlLoad(sqlconn);
        }
        /// <summary>
        /// The voter join must already exist, because the filter reads sqlvoter.HouseholdId; the
        /// result is the household's contributions from every member except the given voter.
        /// </summary>
        public void LoadRowsForHouseholdSoftCredit(int intHouseholdId, int intVoterId) {
            AltWhere(sqlvoter.HouseholdId, "=", intHouseholdId);
            AltWhereAnd(ContactId, "<>", intVoterId);
            SqlLoad();
        }
        public void LoadRowsForParnterCtrId(ExtCore.ExtCore_SqlConn sqlconn, int intId) {
            AltWhere(PartnerCtrId, "=", intId);
            SqlLoad(sqlconn);
        }
        /// <summary>
        /// Sets the where text directly with a column code instead of AltWhere, then orders by
        /// contribution date.
        /// </summary>
        public void LoadRowsForVoter(int intVoterId) {
            strWhere = "CL010595=" + intVoterId.ToString();
            strOrder = _CL_ContributionDate;
            SqlLoad();
        }
        public void LoadRowsForVoter_DateRange(int intVoterId) {
            LoadRowsForVoter_DateRange_Common(intVoterId, false, false);
        }
        public void LoadRowsForVoter_DateRange_MonetaryOnly(int intVoterId) {
            LoadRowsForVoter_DateRange_Common(intVoterId, true, false);
        }
        public void LoadRowsForVoter_DateRange_NonMonetary(int intVoterId) {
            LoadRowsForVoter_DateRange_Common(intVoterId, false, true);
        }
        /// <summary>
        /// The two flags choose among three filters: both false loads all payment methods,
        /// flgMonetary drops non-monetary rows, and flgNonMonetary keeps only them; the public
        /// wrappers never set both.
        /// </summary>
        private void LoadRowsForVoter_DateRange_Common(int intVoterId, bool flgMonetary, bool flgNonMonetary) {
            TrlCore_SqlTable_Committee sqlcommitteeMine = new TrlCore_SqlTable_Committee(context);
            sqlcommitteeMine.SelectColumn(sqlcommitteeMine.Date_Special_Start);
            sqlcommitteeMine.SelectColumn(sqlcommitteeMine.Date_Special_End);
            sqlcommitteeMine.SelectColumn(sqlcommitteeMine.EventId_Special);
            // Reads the logged-on committee's row by its CommitteeId with a null connection,
            // fetching only the three special-period columns selected above.
            sqlcommitteeMine.SqlRead((ExtCore.ExtCore_SqlConn)null, context.global.sqlcommitteeLogon.CommitteeId.Data);

            AltWhere(ContactId, "=", intVoterId);
            // Each special-period value narrows the filter only when not null; .Date keeps the
            // calendar day, so a start of 3 March 14:30 filters from 3 March.
            if (!sqlcommitteeMine.Date_Special_Start.NullValue) AltWhereDateFromAnd(ContributionDate, sqlcommitteeMine.Date_Special_Start.Data.Date);
            if (!sqlcommitteeMine.Date_Special_End.NullValue) AltWhereDateToAnd(ContributionDate, sqlcommitteeMine.Date_Special_End.Data.Date);
            if (!sqlcommitteeMine.EventId_Special.NullValue) AltWhereAnd(EventId, "=", sqlcommitteeMine.EventId_Special.Data);

            // With a start date, an end date and flgMonetary set, the result is this voter's
            // contributions within the dates whose payment method is not NonMonetary, ordered by
            // date.
            if (flgMonetary) WhereAnd(PaymentMethodId, "<>", (int)TrlCore_Enum_PaymentMethod.NonMonetary);
            if (flgNonMonetary) WhereAnd(PaymentMethodId, "=", (int)TrlCore_Enum_PaymentMethod.NonMonetary);

            strOrder = _CL_ContributionDate;
            SqlLoad();
        }
        public void LoadRowsForVoter_DateSequence(ExtCore.ExtCore_SqlConn sqlconn, int intVoterId) {
            AltWhere(ContactId, "=", intVoterId);
            // Orders by date with ContributionId as the second key, so contributions sharing a
            // date still come out in a fixed order.
            SetDateSequenceOrder(ContributionDate, ContributionId);
            SqlLoad(sqlconn);
        }
        /// <summary>
        /// Maps each derived table id to the label path registered for it, such as
        /// "Contribution/Primary" for the data-frame id.
        /// </summary>
        public override void RegisterTableNameAliases() {
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_CommitteeDerivation, "Contribution/CommitteeDerivation");
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_EventDerivation, "Contribution/EventDerivation");
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_HouseholdDerivation, "Contribution/HouseholdDerivation");
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_DataFrame, "Contribution/Primary");
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_DataFrame_Secondary, "Contribution/Secondary");
            RegisterTableNameAlias((int)TrlCore_TableId.Contribution_VoterDerivation, "Contribution/VoterDerivation");
        }
        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences() { }

        /// <summary>
        /// Works on the current row: it unapplies this contribution from every pledge detail it was
        /// applied to, then updates the in-memory totals shown for the contributor.
        /// </summary>
        public void RemovePledgeApplication() {
            TrlCore_SqlTable_PledgeContribution sqlpc =
                new TrlCore_SqlTable_PledgeContribution(context);
            sqlpc.SelectColumn(sqlpc.Amount);
            sqlpc.SelectColumn(sqlpc.ContributionId);
            sqlpc.SelectColumn(sqlpc.PledgeContributionId);
            sqlpc.SelectColumn(sqlpc.PledgeDetailId);
            sqlpc.SelectColumn(sqlpc.PledgeHeaderId);
            sqlpc.SelectColumn(sqlpc.ContactId);
            // Loads every pledge-contribution link row for this contribution with no open
            // connection; each link carries the amount applied to one pledge detail.
            sqlpc.LoadRowsForContribution(null, ContributionId.Data);
            // No links means nothing to undo, so the user gets an error message and no transaction
            // is started.
            if (sqlpc.dtable.Rows.Count == 0) {
                ExtCore.ExtCore_Util.DisplayError(context, "This contribution is currently not applied to any pledges.");
                return;
            }
            // Anything but a Yes answer cancels before any database change.
            if (ExtCore.ExtCore_MessageBox.VerifyIntent(context, "Any pledge application of this contribution will be removed.  Do you wish to proceed?") !=
              ExtCore.ExtCore_DialogResult.Yes) return;
            TrlCore_SqlTable_PledgeDetail sqlpd = new TrlCore_SqlTable_PledgeDetail(context);
            sqlpd.SelectColumn(sqlpd.PledgeDetailId);
            sqlpd.SelectColumn(sqlpd.AmountReceived);
            sqlpd.SelectColumn(sqlpd.DatePaid);
            ExtCore.ExtCore_SqlConn sqlconn = null;
            // All updates and deletes below share this one audited transaction, so the loop either
            // commits as a whole at CommitAuditTran or leaves the data unchanged.
            BeginAuditTran(ref sqlconn, TableId, ContributionId.Data, "Remove Pledge Application: " + GetDescription());
            for (int i = 0; i < sqlpc.dtable.Rows.Count; i++) {
                sqlpc.GetData(i);
                sqlpd.SqlRead(sqlconn, sqlpc.PledgeDetailId.Data);
                // Gives back the amount this link contributed: a pledge detail with 500 received
                // and a 200 link drops to 300.
                sqlpd.AmountReceived.Data -= sqlpc.Amount.Data;
                // Clears the paid date whether or not the reduced amount received is still above
                // zero.
                sqlpd.DatePaid.SetNull();
                sqlpd.SqlUpdate(sqlconn, sqlpd.PledgeDetailId.Data);
                // Deletes the link only after its amount has been taken off the pledge detail,
                // inside the same transaction.
                sqlpc.SqlDelete(sqlconn, sqlpc.PledgeContributionId.Data);
            }
            CommitAuditTran(ref sqlconn);

            // Captured before AmountAppliedAgainstPledges is zeroed below; reading it later would
            // always give zero.
            decimal decPledgeOpenTotalCredit = AmountAppliedAgainstPledges.Data;
            // Only when the voter table is joined and its open-pledge total is selected; otherwise
            // there is no loaded total to adjust.
            if (sqlvoter != null && sqlvoter.PledgeOpenTotal.Selected) {
                int intCurrId = ContactId.Data;
                // GetData(i) moves the current row, so the original row is saved here and restored
                // in the finally block, even if the loop throws.
                System.Data.DataRow drow = this.drow;
                try {
                    for (int i = 0; i < dtable.Rows.Count; i++) {
                        // Every loaded row of the same contributor carries the voter's open-pledge
                        // total, so each such row gets the credit; with a credit of 200, an open
                        // total of 1000 becomes 1200 on all of them.
                        if (GetData(i) == 0 && ContactId.Data == intCurrId) {
                            sqlvoter.PledgeOpenTotal.Data += decPledgeOpenTotalCredit;
                            SetData();
                        }
                    }
                } finally {
                    GetData(drow);
                }
            }
            // Runs after the current row is restored, so only this contribution's applied amount
            // is zeroed and written back to its row.
            AmountAppliedAgainstPledges.Data = 0.0M;
            SetData();
            ExtCore.ExtCore_Util.DisplayResult(context, $"All pledge application of this contribution has been removed.");
        }
        /// <summary>
        /// Returns the SELECT text instead of loading rows: contributions dated from the settlement
        /// date onward with exactly the given amount.
        /// </summary>
        public string SelectAuthNetByAmountAndDateRange(decimal decAmount, System.DateTime datetimeSettlementDate) {
            AltWhereDateFrom(ContributionDate, datetimeSettlementDate);
            AltWhereAnd(Amount, "=", decAmount);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Builds, and does not run, a SELECT for contributions whose gateway subscription id
        /// equals the given string.
        /// </summary>
        public string SelectAuthNetSubcriptionId(string strSubScriptionId) {
            AltWhere(GatewaySubscriptionIDString, "=", strSubScriptionId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Builds, and does not run, a SELECT for contributions whose gateway transaction reference
        /// equals the given string.
        /// </summary>
        public string SelectAuthNetTransactionId(string strTransactionRef) {
            AltWhere(GatewayTransactionRefString, "=", strTransactionRef);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Column group numbers do not follow table group numbers: Contribution_Election_Event is
        /// column group 5 but table group 4, so match by enum name, not by method suffix.
        /// </summary>
        public override void SelectColumnGroup(int intSelectColumnGroup) {
            switch (intSelectColumnGroup) {
                case (int)TrlCore_ColumnGroupId.ContributorLedgerList:
                    SelectColumnGroup_1();
                    break;
                case (int)TrlCore_ColumnGroupId.ContributionEventLedgerList:
                    SelectColumnGroup_2();
                    break;
                case (int)TrlCore_ColumnGroupId.ContributionEventLedgerList2:
                    SelectColumnGroup_3();
                    break;
                case (int)TrlCore_ColumnGroupId.Contribution_Voter_Election_Event_PM_RecurrenceType:
                    SelectColumnGroup_4();
                    break;
                case (int)TrlCore_ColumnGroupId.Contribution_Election_Event:
                    SelectColumnGroup_5();
                    break;
                case (int)TrlCore_ColumnGroupId.Contribution_PrimaryContact:
                    SelectColumnGroup_6();
                    break;
                case (int)TrlCore_ColumnGroupId.BundlerContribDetailReceipt:
                    SelectColumnGroup_7();
                    break;
                case (int)TrlCore_ColumnGroupId.BundlerToAffinityEntries:
                    SelectColumnGroup_8();
                    break;
                default: throw new ExtCore.ExtCore_Exception();
            }
        }
        /// <summary>
        /// Requires a table group that joins the voter first, such as ContributorLedgerList;
        /// calling it without the voter join throws.
        /// </summary>
        public void SelectColumnGroup_1() {
            // Only one column group may be selected per instance; a second selection throws.
            if (ColumnGroupSelected != 0) ThrowError_ColumnGroupAlreadySelected(ExtCore.ExtCore_Debug.GetSourceLoc());
            if (sqlvoter == null) throw new ExtCore.ExtCore_Exception();
            SelectColumn(ContributionId);
            SelectColumn(ContributionDate);
            SelectColumn(Amount);
            SelectColumn(AmountAfterRefunds);
            SelectColumn(sqlvoter.ContactId);
            SelectColumn(sqlvoter.LastName);
            SelectColumn(sqlvoter.FirstName);
            SelectColumn(sqlvoter.MiddleName);
            ColumnGroupSelected = (int)TrlCore_ColumnGroupId.ContributorLedgerList;
        }
        /// <summary>
        /// Needs the event join, which every table group in JoinTableGroup makes, including group 6
        /// through JoinSearchTables.
        /// </summary>
        public void SelectColumnGroup_2() {
            if (ColumnGroupSelected != 0) ThrowError_ColumnGroupAlreadySelected(ExtCore.ExtCore_Debug.GetSourceLoc());
            if (sqlevent == null) throw new ExtCore.ExtCore_Exception();
            SelectColumn(ContributionId);
            SelectColumn(ContributionDate);
            SelectColumn(Amount);
            SelectColumn(AmountAfterRefunds);
            // Unlike group 1, this group also selects the applied-to-pledges amount alongside the
            // event id and name.
            SelectColumn(AmountAppliedAgainstPledges);
            SelectColumn(sqlevent.EventId);
            SelectColumn(sqlevent.EventName);
            ColumnGroupSelected = (int)TrlCore_ColumnGroupId.ContributionEventLedgerList;
        }
    }
}
