/*
 * Supplies table-specific behaviour for the voter contact table. Boolean and date column
 * descriptors are built on first read and cached in backing fields. Setup methods fix the table's
 * names, the default sort and the WHERE clause used in include-other mode. An identity insert runs
 * inside an audit transaction, and an address check runs a stored procedure, reconnecting and
 * retrying once when the connection is found unusable. Static translators turn contributor-type
 * and address-type codes into labels, and the Xmr methods build display and detail text from the
 * name and default-display address columns unless an event handler supplies it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        /// <summary>
        /// Each descriptor is created once, on first read, through ??= and kept in its backing
        /// field, so every later read returns the same object and any settings made on it stick.
        /// The trailing true or false is passed on to CreateDescBool; descriptors that omit it get
        /// that method's default.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailAwaitingOptInConfirmation => _AltEmailAwaitingOptInConfirmation ??= CreateDescBool(_ID_AltEmailAwaitingOptInConfirmation, _CL_AltEmailAwaitingOptInConfirmation, "AltEmailAwaitingOptInConfirmation");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailBounced => _AltEmailBounced ??= CreateDescBool(_ID_AltEmailBounced, _CL_AltEmailBounced, "AltEmailBounced", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailEnabled => _AltEmailEnabled ??= CreateDescBool(_ID_AltEmailEnabled, _CL_AltEmailEnabled, "AltEmailEnabled", false);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailImportedAwaitingOptInConf => _AltEmailImportedAwaitingOptInConf ??= CreateDescBool(_ID_AltEmailImportedAwaitingOptInConf, _CL_AltEmailImportedAwaitingOptInConf, "AltEmailImportedAwaitingOptInConf");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailImportedDoNotMail => _AltEmailImportedDoNotMail ??= CreateDescBool(_ID_AltEmailImportedDoNotMail, _CL_AltEmailImportedDoNotMail, "AltEmailImportedDoNotMail");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailListFlag => _AltEmailListFlag ??= CreateDescBool(_ID_AltEmailListFlag, _CL_AltEmailListFlag, "AltEmailListFlag", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool AltEmailUnsubscribed => _AltEmailUnsubscribed ??= CreateDescBool(_ID_AltEmailUnsubscribed, _CL_AltEmailUnsubscribed, "AltEmailUnsubscribed", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool ConduitFlag => _ConduitFlag ??= CreateDescBool(_ID_ConduitFlag, _CL_ConduitFlag, "ConduitFlag");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailAwaitingOptInConfirmation => _EmailAwaitingOptInConfirmation ??= CreateDescBool(_ID_EmailAwaitingOptInConfirmation, _CL_EmailAwaitingOptInConfirmation, "EmailAwaitingOptInConfirmation");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailBounced => _EmailBounced ??= CreateDescBool(_ID_EmailBounced, _CL_EmailBounced, "EmailBounced", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailBypassOpenFilter => _EmailBypassOpenFilter ??= CreateDescBool(_ID_EmailBypassOpenFilter, _CL_EmailBypassOpenFilter, "EmailBypassOpenFilter");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailEnabled => _EmailEnabled ??= CreateDescBool(_ID_EmailEnabled, _CL_EmailEnabled, "EmailEnabled", false);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailImportedAwaitingOptInConf => _EmailImportedAwaitingOptInConf ??= CreateDescBool(_ID_EmailImportedAwaitingOptInConf, _CL_EmailImportedAwaitingOptInConf, "EmailImportedAwaitingOptInConf");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailImportedDoNotMail => _EmailImportedDoNotMail ??= CreateDescBool(_ID_EmailImportedDoNotMail, _CL_EmailImportedDoNotMail, "EmailImportedDoNotMail");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailListFlag => _EmailListFlag ??= CreateDescBool(_ID_EmailListFlag, _CL_EmailListFlag, "EmailListFlag", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailReportedAsAbuse => _EmailReportedAsAbuse ??= CreateDescBool(_ID_EmailReportedAsAbuse, _CL_EmailReportedAsAbuse, "EmailReportedAsAbuse", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool EmailUnsubscribed => _EmailUnsubscribed ??= CreateDescBool(_ID_EmailUnsubscribed, _CL_EmailUnsubscribed, "EmailUnsubscribed", true);
        /// <summary>
        /// Written out in full, rather than with ??=, so the extra setting can be applied to the
        /// new object before it is first returned.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool Legacy_Household_HeadOfHousehold
        {
            get
            {
                if (_Legacy_Household_HeadOfHousehold == null)
                {
                    _Legacy_Household_HeadOfHousehold = CreateDescBool(_ID_Legacy_Household_HeadOfHousehold, _CL_Legacy_Household_HeadOfHousehold, "Legacy_Household_HeadOfHousehold", true);
                    // Set only inside the null check, so it is applied once, to the cached object,
                    // and every later read sees it.
                    _Legacy_Household_HeadOfHousehold.SkipWhenCreatingSqlBuilder = true;
                }
                return _Legacy_Household_HeadOfHousehold;
            }
        }
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool LobbyistFlag => _LobbyistFlag ??= CreateDescBool(_ID_LobbyistFlag, _CL_LobbyistFlag, "LobbyistFlag", true);
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool3 => _MiscBool3 ??= CreateDescBool(_ID_MiscBool3, _CL_MiscBool3, "MiscBool3");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool4 => _MiscBool4 ??= CreateDescBool(_ID_MiscBool4, _CL_MiscBool4, "MiscBool4");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool5 => _MiscBool5 ??= CreateDescBool(_ID_MiscBool5, _CL_MiscBool5, "MiscBool5");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool6 => _MiscBool6 ??= CreateDescBool(_ID_MiscBool6, _CL_MiscBool6, "MiscBool6");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool7 => _MiscBool7 ??= CreateDescBool(_ID_MiscBool7, _CL_MiscBool7, "MiscBool7");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool MiscBool8 => _MiscBool8 ??= CreateDescBool(_ID_MiscBool8, _CL_MiscBool8, "MiscBool8");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool SmsBouncedFlag => _SmsBouncedFlag ??= CreateDescBool(_ID_SmsBouncedFlag, _CL_SmsBouncedFlag, "SmsBouncedFlag");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool SmsListFlag => _SmsListFlag ??= CreateDescBool(_ID_SmsListFlag, _CL_SmsListFlag, "SmsListFlag");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescBool SmsUnsubscribedFlag => _SmsUnsubscribedFlag ??= CreateDescBool(_ID_SmsUnsubscribedFlag, _CL_SmsUnsubscribedFlag, "SmsUnsubscribedFlag");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime BirthDate => _BirthDate ??= CreateDescDateTime(_ID_BirthDate, _CL_BirthDate, "BirthDate");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime CreateDate => _CreateDate ??= CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime DeleteDate => _DeleteDate ??= CreateDescDateTime(_ID_DeleteDate, _CL_DeleteDate, "DeleteDate");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime EffectiveAddressDate
        {
            get
            {
                if (_EffectiveAddressDate == null)
                {
                    _EffectiveAddressDate = CreateDescDateTime(_ID_EffectiveAddressDate, _CL_EffectiveAddressDate, "EffectiveAddressDate");
                    // The entity name is set apart from the descriptor name
                    // "EffectiveAddressDate", and only once, when the cached object is first
                    // built.
                    _EffectiveAddressDate.EntityName = "AddressEffectiveDate";
                }
                return _EffectiveAddressDate;
            }
        }
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime ImportDate => _ImportDate ??= CreateDescDateTime(_ID_ImportDate, _CL_ImportDate, "ImportDate");
        [ExtCore.ColumnDescriptorAttribute] public ExtCore_DescDateTime LastNCOAProcessDate => _LastNCOAProcessDate ??= CreateDescDateTime(_ID_LastNCOAProcessDate, _CL_LastNCOAProcessDate, "LastNCOAProcessDate");
        /// <summary>
        /// Copies the address's id into every role whose flag is set, so one address can fill
        /// several roles. Roles whose flag is false keep their old value and are not cleared.
        /// Example: AddressId 42 with Flag_MainHome and Flag_Mailing true sets AddressMainHomeId
        /// and AddressMailingId to 42 and leaves the other three ids alone. Called for several
        /// addresses in turn, the last one flagged for a role wins.
        /// </summary>
        public void SetAddressIds(TrlCore_SqlTable_VoterAddress sqlvoteraddress)
        {
           if (sqlvoteraddress.Flag_DefaultDisplay.Data) AddressDefaultDisplayId.Data = sqlvoteraddress.AddressId.Data;
           if (sqlvoteraddress.Flag_Mailing.Data) AddressMailingId.Data = sqlvoteraddress.AddressId.Data;
           if (sqlvoteraddress.Flag_MainHome.Data) AddressMainHomeId.Data = sqlvoteraddress.AddressId.Data;
           if (sqlvoteraddress.Flag_MainWork.Data) AddressMainWorkId.Data = sqlvoteraddress.AddressId.Data;
           if (sqlvoteraddress.Flag_Registration.Data) AddressRegistrationId.Data = sqlvoteraddress.AddressId.Data;
        }

        public override void SetDefaultOrder()
        {
            // The grid order string and SetOrder list the same four columns in the same order.
            // ContactId comes last, so rows with equal names still sort in a fixed order.
            strGridOrder = LastName.GridColName + "," + FirstName.GridColName + "," + MiddleName.GridColName + "," + ContactId.GridColName;
            SetOrder(LastName, FirstName, MiddleName, ContactId);
        }
        
        /// <summary>
        /// Inserts a row that carries a caller-chosen ContactId. The audit transaction opens the
        /// connection, which starts as null and is filled by ref. Identity insert is switched on
        /// before the insert and off before the commit, and only ContactId is selected, so the
        /// insert writes that one column.
        /// </summary>
        public override void SetIdentity(int intId)
        {
            ExtCore.ExtCore_SqlConn sqlconn = null;
            // The audit comment uses the configured voter title from the context plus the id, e.g.
            // title "Voter" and id 7 give "Create Voter: Id = 7".
            String strComment = "Create " + context.global.VoterTitle + ": Id = " + intId.ToString();
            
            BeginAuditTran(ref sqlconn, TableId, intId, strComment);
            SetIdentityInsert(sqlconn, true);
            // Resets the table's SQL state before the single column is selected, so no columns
            // chosen earlier travel into this insert.
            SqlInitialize();
            SelectColumn(ContactId);
            ContactId.Data = intId;
            SqlInsert(sqlconn);
            SetIdentityInsert(sqlconn, false);
            CommitAuditTran(ref sqlconn);
        }
        
        /// <summary>
        /// In include-other mode the base WHERE is replaced, not extended. Rows are kept only where
        /// an EXISTS against the prepared results table matches ContactId to its VoterID column.
        /// </summary>
        public override void SetSqlSelect_Where(ref String strSQL)
        {
            if (IncludeOther)
            {
                // IncludeOther_ResultsTableName must be filled by the preparation step before any
                // select in this mode; without it there is no table to test against.
                if (IncludeOther_ResultsTableName == null) throw new ExtCore.ExtCore_Exception("in Include Other processing logic, but the preparation step has not been performed.");
                String strRelation = StringFromRelation(context, ContactId.SqlColName, "=", "VoterID", false);
                strSQL = strSQL + " WHERE (" + StringFromExists(context, IncludeOther_ResultsTableName, strRelation) + ")";
            }
            else base.SetSqlSelect_Where(ref strSQL);
        }

        /// <summary>
        /// Fixes the physical table name, the numeric table id, the view and the symbolic and
        /// entity names. DisplayName comes from the context, so it follows the configured voter
        /// title.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB005498";
            TableId = 5498;
            ViewName = "viewContact";
            SymbolicName = "Contact";
            DisplayName = context.global.VoterTitle;
            EntityClassName = "ContactEntity";
            TriggersSupplied = true;
            SkipLegacyColumns = true;
            // Runs last, once the names and id above are in place.
            SqlInitialize();
        }
        
        /// <summary>
        /// Moves the second word of the first name into the middle name, but only when the middle
        /// name is empty and the first name splits into exactly two parts. Split() with no
        /// arguments splits on whitespace and keeps empty entries, so "Mary Ann" becomes First
        /// "Mary", Middle "Ann", while "Mary  Ann" with two spaces yields three parts and is left
        /// alone. It returns false without changing anything when it does not apply.
        /// </summary>
        public bool SplitFirstName()
        {
            if (MiddleName.Text != "") return false;
            String[] straryName = FirstName.Text.Split();
            if (straryName.Length != 2) return false;
            FirstName.Text = straryName[0];
            MiddleName.Text = straryName[1];
            return true;
        }

        /// <summary>
        /// Applies only when first, middle and title are all empty and the last name has exactly
        /// six space-separated parts. For "a b c d e f", Title becomes "a b c" (joined with single
        /// spaces), FirstName "d", MiddleName "e" and LastName "f".
        /// </summary>
        public bool SplitLastNameForQuarevia()
        {
            if (FirstName.Text != "") return false;
            if (MiddleName.Text != "") return false;
            if (Title.Text != "") return false;
            String[] straryName = LastName.Text.Split();
            if (straryName.Length != 6) return false;
            Title.Text = straryName[0] + " " + straryName[1] + " " + straryName[2];
            FirstName.Text = straryName[3];
            MiddleName.Text = straryName[4];
            LastName.Text = straryName[5];
            return true;
        }

        /// <summary>
        /// Applies only when first, middle and prior last name are empty and the last name has
        /// exactly three parts. For "X Y Z", FirstName becomes "X", PriorLastName "Y" and LastName
        /// "Z".
        /// </summary>
        public bool SplitLastNameHSReunion()
        {
            if (FirstName.Text != "") return false;
            if (MiddleName.Text != "") return false;
            if (PriorLastName.Text != "") return false;
            String[] straryName = LastName.Text.Split();
            if (straryName.Length != 3) return false;
            FirstName.Text = straryName[0];
            PriorLastName.Text = straryName[1];
            LastName.Text = straryName[2];
            return true;
        }

        /// <summary>
        /// Contributor type ids under the names the translation below uses; the same ids as
        /// TrlCore_Enum_ContributorType.
        /// </summary>
        public enum ContributorTypeCodes
        {
            /// <summary>
            /// Each alias must keep a distinct value, because TranslateContributorType uses them as
            /// case labels and duplicate labels would not compile.
            /// </summary>
            Individual = TrlCore_Enum_ContributorType.Individual,
            Corporation = TrlCore_Enum_ContributorType.Corporation,
            LocalPac = TrlCore_Enum_ContributorType.PAC,
            Partnership = TrlCore_Enum_ContributorType.Partnership,
            Candidate = TrlCore_Enum_ContributorType.Candidate,
            Labor = TrlCore_Enum_ContributorType.Union,
            PoliticalParty = TrlCore_Enum_ContributorType.Party,
            FederalPoliticalCommittee = TrlCore_Enum_ContributorType.PACMultiCandidate,
            Foundation = TrlCore_Enum_ContributorType.Foundation,
            Anonymous = TrlCore_Enum_ContributorType.Anonymous,
            Government = TrlCore_Enum_ContributorType.GovtGrant,
            PoliticalCommittee = TrlCore_Enum_ContributorType.Committee,
            FederalPac = TrlCore_Enum_ContributorType.PACFederal,
            /// <summary>
            /// These four ids are plain numbers with no counterpart in
            /// TrlCore_Enum_ContributorType; the translation folds each into an existing label.
            /// </summary>
            IndependentExpenditure = 22,
            IndividualSmallContributor = 23,
            SmallContributorCommittee = 24,
            LaborPac = 25,
        }

        /// <summary>
        /// Address type codes of Voter.DefaultDisplayAddressType: 1 main home, 3 main work as the
        /// import sets them, then registration and corporate.
        /// </summary>
        public enum AddressTypeCodes
        {
            MainHome = TrlCore_Enum_AddressType.Home,
            MainWork = TrlCore_Enum_AddressType.Work,
            /// <summary>
            /// Registration and Corporate are plain numbers; the translator maps them onto the same
            /// labels as MainHome and MainWork.
            /// </summary>
            Registration = 5,
            Corporate = 6,
        }

        /// <summary>
        /// Several ids share one label, and any id without a case yields an empty string. Examples:
        /// 22 (IndependentExpenditure) gives "Corporation", 24 (SmallContributorCommittee) gives
        /// "Political Committee", and 25 (LaborPac) gives "Labor".
        /// </summary>
        public static string TranslateContributorType(TrlCore_Context context, int intValue)
        {
            string strValue;

            switch (intValue)
            {
                case (int) ContributorTypeCodes.Anonymous:
                    strValue = "Anonymous";
                    break;
                case (int) ContributorTypeCodes.Candidate:
                    strValue = "Candidate";
                    break;
                case (int) ContributorTypeCodes.Foundation:
                    strValue = "Foundation";
                    break;
                case (int) ContributorTypeCodes.Corporation:
                case (int) ContributorTypeCodes.IndependentExpenditure:
                    strValue = "Corporation";
                    break;
                case (int) ContributorTypeCodes.Individual:
                case (int)ContributorTypeCodes.IndividualSmallContributor:
                    strValue = "Individual";
                    break;
                case (int) ContributorTypeCodes.Government:
                    strValue = "Government";
                    break;
                case (int) ContributorTypeCodes.LocalPac:
                case (int) ContributorTypeCodes.FederalPac:
                    strValue = "PAC";
                    break;
                case (int) ContributorTypeCodes.Partnership:
                    strValue = "Partnership";
                    break;
                case (int) ContributorTypeCodes.PoliticalParty:
                case (int) ContributorTypeCodes.PoliticalCommittee:
                case (int) ContributorTypeCodes.SmallContributorCommittee:
                case (int) ContributorTypeCodes.FederalPoliticalCommittee:
                    strValue = "Political Committee";
                    break;
                case (int) ContributorTypeCodes.Labor:
                case (int) ContributorTypeCodes.LaborPac:
                    strValue = "Labor";
                    break;
                // Unmapped values, 0 included, come back as "" rather than as an exception.
                default:
                    strValue = "";
                    break;
            }

            return strValue;
        }

        /// <summary>
        /// Home and Registration both read "Home"; MainWork and Corporate both read "Work". So 5
        /// gives "Home", 6 gives "Work", and any other unlisted code gives "".
        /// </summary>
        public static string TranslateDefaultDisplayAddressType(int intValue)
        {
            string strValue;

            switch (intValue)
            {
                case (int) AddressTypeCodes.MainHome:
                case (int) AddressTypeCodes.Registration:
                    strValue = "Home";
                    break;
                case (int) AddressTypeCodes.MainWork:
                case (int) AddressTypeCodes.Corporate:
                    strValue = "Work";
                    break;
                default:
                    strValue = "";
                    break;
            }

            return strValue;
        }

        /// <summary>
        /// Each derived column's Derivation is replaced, not merged, with what its matching
        /// GetDerivation_ method returns at call time. Calling it again picks up whatever those
        /// methods now read.
        /// </summary>
        public void UpdateDerivations()
        {
            AddressCount.Derivation = GetDerivation_AddressCount();
            ContributionCount.Derivation = GetDerivation_ContributionCount();
            ContributionCountCurrentElection.Derivation = GetDerivation_ContributionCountCurrentElection();
            ContributionCountDateRange.Derivation = GetDerivation_ContributionCountDateRange();
            ContributionCountForeign.Derivation = GetDerivation_ContributionCountForeign();
            ContributionCountNextElection.Derivation = GetDerivation_ContributionCountNextElection();
            ContributionCountPreviousElection.Derivation = GetDerivation_ContributionCountPreviousElection();
            ContributionLastAmount.Derivation = GetDerivation_ContributionLastAmount();
            ContributionFirstDate.Derivation = GetDerivation_ContributionFirstDate();
            ContributionLastDate.Derivation = GetDerivation_ContributionLastDate();
            ContributionLastDateForeign.Derivation = GetDerivation_ContributionLastDateForeign();
            ContributionTotal.Derivation = GetDerivation_ContributionTotal();
            ContributionTotalAdHoc1.Derivation = GetDerivation_ContributionTotalAdHoc1();
            ContributionTotalCurrentElection.Derivation = GetDerivation_ContributionTotalCurrentElection();
            ContributionTotalDateRange.Derivation = GetDerivation_ContributionTotalDateRange();
            ContributionTotalForeign.Derivation = GetDerivation_ContributionTotalForeign();
            ContributionTotalNextElection.Derivation = GetDerivation_ContributionTotalNextElection();
            ContributionTotalPreviousElection.Derivation = GetDerivation_ContributionTotalPreviousElection();
            PledgeTotal.Derivation = GetDerivation_PledgeTotal();
        }

        /// <summary>
        /// Sends the contact id and the five address-role ids to a stored procedure and reads no
        /// result. Any error surfaces as an exception. It is refused while a batch buffer exists.
        /// </summary>
        public void VerifyAddressIntegrity(ExtCore.ExtCore_SqlConn sqlconn)
        {
            SqlCommand sqlcmd = null;
            SqlParameter p;
            String strErrorMessage;
            Boolean blnMustUnlock = false;

            if (sqldatabase.BatchBuffer != null) throw new ExtCore.ExtCore_Exception("VerifyAddressIntegrity not allowed while in batch transaction mode.");

            //  Lock if required
            if (sqlconn == null)
            {
                // Fills sqlconn by ref. blnMustUnlock records that this method took the lock, so
                // the finally block releases only a lock taken here and leaves a caller-supplied
                // connection as it was.
                LockPrimaryConnection(ref sqlconn);
                blnMustUnlock = true;
            }
            //  Try block
            try
            {
                //  Assert basic transaction integrity
                if (sqldatabase.TransactionActive)
                {
                    // During a transaction the command must run on the primary connection so it
                    // joins that transaction, and batch audit mode is refused outright.
                    if (sqlconn != sqldatabase.sqlconnPrimary) throw new ExtCore.ExtCore_Exception("Attempt to update on non-transaction connection.");
                    if (sqldatabase.TransactionBatchMode) throw new ExtCore.ExtCore_Exception("Operation not allowed while in batch audit transaction.");
                }

                //  Create a command object
                sqlcmd = GetFreshCommand(sqlconn);

                //  Individual parameters
                p = sqlcmd.Parameters.Add(new SqlParameter(ContactId.SqlVarName, System.Data.SqlDbType.Int));
                // Parameters are named by each column's SqlVarName, typed Int and given the
                // column's current Data. A stored procedure call binds them by name, so these
                // names must match the procedure's parameters.
                p.SourceColumn = ContactId.Name;
                p.Value = ContactId.Data;
                p = sqlcmd.Parameters.Add(new SqlParameter(AddressMainHomeId.SqlVarName, System.Data.SqlDbType.Int));
                p.SourceColumn = AddressMainHomeId.Name;
                p.Value = AddressMainHomeId.Data;
                p = sqlcmd.Parameters.Add(new SqlParameter(AddressMainWorkId.SqlVarName, System.Data.SqlDbType.Int));
                p.SourceColumn = AddressMainWorkId.Name;
                p.Value = AddressMainWorkId.Data;
                p = sqlcmd.Parameters.Add(new SqlParameter(AddressRegistrationId.SqlVarName, System.Data.SqlDbType.Int));
                p.SourceColumn = AddressRegistrationId.Name;
                p.Value = AddressRegistrationId.Data;
                p = sqlcmd.Parameters.Add(new SqlParameter(AddressMailingId.SqlVarName, System.Data.SqlDbType.Int));
                p.SourceColumn = AddressMailingId.Name;
                p.Value = AddressMailingId.Data;
                p = sqlcmd.Parameters.Add(new SqlParameter(AddressDefaultDisplayId.SqlVarName, System.Data.SqlDbType.Int));
                p.SourceColumn = AddressDefaultDisplayId.Name;
                p.Value = AddressDefaultDisplayId.Data;

                //  Create the SQL
                sqlcmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With CommandType.StoredProcedure, CommandText is only the procedure name. The
                // timeout follows the database-wide setting.
                sqlcmd.CommandText = "PR008559";
                sqlcmd.CommandTimeout = sqldatabase.CommandTimeout;

                //  Execute the SQL
                try
                {
                    sqlcmd.ExecuteNonQuery();
                }

                catch (SqlException ex)
                {
                    // The SqlException is wrapped with the command text appended, so for a stored
                    // procedure the message ends with "SQL=" followed by the procedure name.
                    strErrorMessage = ex.GetMessage();
                    strErrorMessage = strErrorMessage + "\n\nSQL=\n" + sqlcmd.CommandText;
                    throw new ExtCore.ExtCore_OurSqlException(context, strErrorMessage, ex);
                }

                catch (Exception ex)
                {
                    // The retry happens only when the message contains this built-in text. Any
                    // other exception is rethrown as a new Exception that carries its message text
                    // but not the original exception.
                    if (ex.GetMessage().IndexOf("requires an open and available Connection") != -1) // Ok to hard-code, builtin text.
                    {
                        //  Close the connection one more time.  A bit ugly but have to do it because of Microsoft's lack of vision about Command Cancel.
                        sqlconn.Close();

                        //  Reopen the connection
                        try
                        {
                            // A failed reopen is reported as a generic exception, and the command
                            // is not retried.
                            sqlconn.Open();
                        }
                        catch (System.Exception)
                        {
                            throw new ExtCore.ExtCore_Exception("Unable to reestablish connection with server.");
                        }

                        //  Execute the SQL
                        try
                        {
                            // The retry runs once. A SqlException is wrapped the same way as on
                            // the first attempt; any other exception here is not caught in this
                            // method.
                            sqlcmd.ExecuteNonQuery();
                         }
                        catch (SqlException exRetry)
                        {
                            strErrorMessage = exRetry.GetMessage();
                            strErrorMessage = strErrorMessage + "\n\nSQL=\n" + sqlcmd.CommandText;
                            throw new ExtCore.ExtCore_OurSqlException(context, strErrorMessage, exRetry);
                        }
                    }

                    else throw new Exception(ex.GetMessage());
                }

                //  This is critical - closes the connection down
                sqlcmd.Cancel();
             }

            //  Finally block
            finally
            {
                // Runs on success and on exception alike, releasing the primary connection only
                // when this method locked it.
                if (blnMustUnlock) UnlockPrimaryConnection(ref sqlconn);
            }
        }

        /// <summary>
        /// Builds a fresh, separate Voter table object, so the caller's selection and data are
        /// untouched. It selects only ContactId and returns whatever SqlReadConditional reports for
        /// the given id.
        /// </summary>
        public static Int32 VerifyExistence(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, Int32 intContactId)
        {
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            sqlvoter.SelectColumn(sqlvoter.ContactId);
            return sqlvoter.SqlReadConditional(sqlconn, intContactId);
        }

        public override string XmrGetDetailText()
        {
            // Uses the current record, so it reflects the row most recently held in
            // datarecordCurrent.
            return XmrGetDetailText(datarecordCurrent);
        }
        
        public override string XmrGetDetailText(ExtCore.ExtCore_DataRecord datarecord)
        {
            string strOutput;

            // A registered handler replaces the built-in address text entirely.
            if (EventHandler_GetDetailText != null)
            {
                return EventHandler_GetDetailText(datarecord);
            }

            // Street2 and Street3 are added only when non-empty, but City, State and ZipCode
            // always get a ", " prefix. Street "S", empty Street2 and Street3, city "C", state "T"
            // and zip "Z" give "S, C, T, Z"; an empty city gives "S, , T, Z".
            strOutput = sqladdressDefaultDisplay.Street.GetGenericData(datarecord);
            if (sqladdressDefaultDisplay.Street2.GetGenericData(datarecord) != "") strOutput += ", " + sqladdressDefaultDisplay.Street2.GetGenericData(datarecord);
            if (sqladdressDefaultDisplay.Street3.GetGenericData(datarecord) != "") strOutput += ", " + sqladdressDefaultDisplay.Street3.GetGenericData(datarecord);
            strOutput += ", " + sqladdressDefaultDisplay.City.GetGenericData(datarecord);
            strOutput += ", " + sqladdressDefaultDisplay.State.GetGenericData(datarecord);
            strOutput += ", " + sqladdressDefaultDisplay.ZipCode.GetGenericData(datarecord);

            return strOutput;
        }

        public override string XmrGetDisplayText()
        {
            // Uses the current name fields directly. The display-text handler is consulted only by
            // the overload that takes a record.
            return GetLastFirstMiddle();
        }
        
        public override string XmrGetDisplayText(ExtCore.ExtCore_DataRecord rcdBase)
        {
            // A registered handler overrides the last-first-middle name built from the record.
            if (EventHandler_GetDisplayText != null)
            {
                return EventHandler_GetDisplayText(rcdBase);
            }

            return GetLastFirstMiddle(rcdBase);
        }
    }
}
