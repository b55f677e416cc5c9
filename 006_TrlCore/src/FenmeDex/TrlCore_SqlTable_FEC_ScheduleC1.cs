using System.Reflection;
using ExtCore;

namespace TrlCore {
    /// <summary>
    /// This class describes table TB019110, exposed through view viewFEC_ScheduleC1. Each row
    /// belongs to one report through SC1_RptId.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_ScheduleC1: TrlCore_SqlTable {

        /// <summary>
        /// Money and value columns use the decimal descriptor.
        /// </summary>
        protected ExtCore_DescDecimal          _LoanAmount;
        protected ExtCore_DescDecimal          _CreditAmountThisDraw;
        protected ExtCore_DescDecimal          _TotalBalance;
        protected ExtCore_DescDecimal          _CollateralValue;
        protected ExtCore_DescDecimal          _EstimatedValue;
        /// <summary>
        /// The dates in this group are stored as integers. LoanDueDate, by contrast, is a
        /// 15-character string column, so code must not read it as an integer date.
        /// </summary>
        protected ExtCore_DescInteger          _LoanIncurredDate;
        protected ExtCore_DescInteger          _DateOfOriginalLoan;
        protected ExtCore_DescInteger          _DateAccountEstablished;
        protected ExtCore_DescInteger          _AccountAuthorizationDate;
        protected ExtCore_DescInteger          _DateSignedByTreasurer;
        protected ExtCore_DescInteger          _DateSignedByAuthorized;
        /// <summary>
        /// SC1_Identity is the row key, and SC1_RptId holds the owning report's id.
        /// </summary>
        protected ExtCore_DescInteger          _SC1_Identity;
        protected ExtCore_DescInteger          _SC1_RptId;
        protected ExtCore_DescString           _FormType;
        protected ExtCore_DescString           _FecNumber;
        protected ExtCore_DescString           _TransactionId;
        protected ExtCore_DescString           _BackReferenceTransactionId;
        protected ExtCore_DescString           _LenderOrganizationName;
        protected ExtCore_DescString           _LenderStreet1;
        protected ExtCore_DescString           _LenderStreet2;
        protected ExtCore_DescString           _LenderCity;
        protected ExtCore_DescString           _LenderState;
        protected ExtCore_DescString           _LenderZipCode;
        /// <summary>
        /// The interest rate is a string column of up to 15 characters, not a decimal like the
        /// amounts.
        /// </summary>
        protected ExtCore_DescString           _LoanInterestRatePercent;
        protected ExtCore_DescString           _LoanDueDate;
        protected ExtCore_DescString           _LoanRestructured;
        protected ExtCore_DescString           _OthersLiable;
        protected ExtCore_DescString           _CollateralProvided;
        protected ExtCore_DescString           _CollateralDescription;
        protected ExtCore_DescString           _PerfectedInterest;
        protected ExtCore_DescString           _FutureIncome;
        protected ExtCore_DescString           _FutureIncomeDescription;
        protected ExtCore_DescString           _AccountName;
        protected ExtCore_DescString           _AccountStreet1;
        protected ExtCore_DescString           _AccountStreet2;
        protected ExtCore_DescString           _AccountCity;
        protected ExtCore_DescString           _AccountState;
        protected ExtCore_DescString           _AccountZipCode;
        protected ExtCore_DescString           _BasisOfLoanDescription;
        protected ExtCore_DescString           _TreasurerLastName;
        protected ExtCore_DescString           _TreasurerFirstName;
        protected ExtCore_DescString           _TreasurerMiddleName;
        protected ExtCore_DescString           _TreasurerPrefix;
        protected ExtCore_DescString           _TreasurerSuffix;
        protected ExtCore_DescString           _AuthorizedLastName;
        protected ExtCore_DescString           _AuthorizedFirstName;
        protected ExtCore_DescString           _AuthorizedMiddleName;
        protected ExtCore_DescString           _AuthorizedPrefix;
        protected ExtCore_DescString           _AuthorizedSuffix;
        protected ExtCore_DescString           _AuthorizedTitle;

        /// <summary>
        /// These readonly fields are never assigned here, so they hold null. The attribute alone
        /// carries the retired column's id and name. Each id and name pair must match the
        /// _ID_newSC1UNus_old… and _CL_newSC1UNus_old… constants below.
        /// </summary>
        [RetiredColumnDescriptor(19114, "CL019114")]
        private readonly ExtCore_DescString    newSC1UNus_oldSC1004;
        [RetiredColumnDescriptor(19146, "CL019146")]
        private readonly ExtCore_DescString    newSC1UNus_oldSC1036;
        [RetiredColumnDescriptor(19148, "CL019148")]
        private readonly ExtCore_DescString    newSC1UNus_oldSC1038;
        [RetiredColumnDescriptor(21033, "CL021033")]
        private readonly ExtCore_DescString    newSC1UNus_oldSC1041;

        /// <summary>
        /// Each column name is "CL" plus the id padded to six digits. For example, 19111 gives
        /// "CL019111" and 44634 gives "CL044634". Changing an id here means changing its _CL_
        /// partner to match.
        /// </summary>
        public const int         _ID_FormType                       = 19111;
        public const int         _ID_FecNumber                      = 19112;
        public const int         _ID_TransactionId                  = 44634;
        public const int         _ID_BackReferenceTransactionId     = 19113;
        public const int         _ID_LenderOrganizationName         = 19115;
        public const int         _ID_LenderStreet1                  = 19116;
        public const int         _ID_LenderStreet2                  = 19117;
        public const int         _ID_LenderCity                     = 19118;
        public const int         _ID_LenderState                    = 19119;
        public const int         _ID_LenderZipCode                  = 19120;
        public const int         _ID_LoanAmount                     = 19121;
        public const int         _ID_LoanInterestRatePercent        = 19122;
        public const int         _ID_LoanIncurredDate               = 19123;
        public const int         _ID_LoanDueDate                    = 19124;
        public const int         _ID_LoanRestructured               = 19125;
        public const int         _ID_DateOfOriginalLoan             = 19126;
        public const int         _ID_CreditAmountThisDraw           = 19127;
        public const int         _ID_TotalBalance                   = 19128;
        public const int         _ID_OthersLiable                   = 19129;
        public const int         _ID_CollateralProvided             = 19130;
        public const int         _ID_CollateralDescription          = 19131;
        public const int         _ID_CollateralValue                = 19132;
        public const int         _ID_PerfectedInterest              = 19133;
        public const int         _ID_FutureIncome                   = 19134;
        public const int         _ID_FutureIncomeDescription        = 19135;
        public const int         _ID_EstimatedValue                 = 19136;
        public const int         _ID_DateAccountEstablished         = 19137;
        public const int         _ID_AccountName                    = 19138;
        public const int         _ID_AccountStreet1                 = 19139;
        public const int         _ID_AccountStreet2                 = 19140;
        public const int         _ID_AccountCity                    = 19141;
        public const int         _ID_AccountState                   = 19142;
        public const int         _ID_AccountZipCode                 = 19143;
        public const int         _ID_AccountAuthorizationDate       = 19144;
        public const int         _ID_BasisOfLoanDescription         = 19145;
        public const int         _ID_TreasurerLastName              = 44502;
        public const int         _ID_TreasurerFirstName             = 44482;
        public const int         _ID_TreasurerMiddleName            = 44483;
        public const int         _ID_TreasurerPrefix                = 44484;
        public const int         _ID_TreasurerSuffix                = 44485;
        public const int         _ID_DateSignedByTreasurer          = 19147;
        public const int         _ID_AuthorizedLastName             = 44503;
        public const int         _ID_AuthorizedFirstName            = 44478;
        public const int         _ID_AuthorizedMiddleName           = 44479;
        public const int         _ID_AuthorizedPrefix               = 44480;
        public const int         _ID_AuthorizedSuffix               = 44481;
        public const int         _ID_AuthorizedTitle                = 19149;
        public const int         _ID_DateSignedByAuthorized         = 19150;

        /// <summary>
        /// These ids belong to retired columns and repeat the numbers given in the
        /// RetiredColumnDescriptor attributes above.
        /// </summary>
        public const int         _ID_newSC1UNus_oldSC1004           = 19114;
        public const int         _ID_newSC1UNus_oldSC1036           = 19146;
        public const int         _ID_newSC1UNus_oldSC1038           = 19148;
        public const int         _ID_newSC1UNus_oldSC1041           = 21033;

        public const int         _ID_SC1_Identity                   = 19151;
        public const int         _ID_SC1_RptId                      = 19152;

        /// <summary>
        /// Each string must match its _ID_ partner under the "CL" + six-digit rule.
        /// SelectRowsForReport also repeats _CL_SC1_RptId as a literal.
        /// </summary>
        public const string      _CL_FormType                       = "CL019111";
        public const string      _CL_FecNumber                      = "CL019112";
        public const string      _CL_TransactionId                  = "CL044634";
        public const string      _CL_BackReferenceTransactionId     = "CL019113";
        public const string      _CL_LenderOrganizationName         = "CL019115";
        public const string      _CL_LenderStreet1                  = "CL019116";
        public const string      _CL_LenderStreet2                  = "CL019117";
        public const string      _CL_LenderCity                     = "CL019118";
        public const string      _CL_LenderState                    = "CL019119";
        public const string      _CL_LenderZipCode                  = "CL019120";
        public const string      _CL_LoanAmount                     = "CL019121";
        public const string      _CL_LoanInterestRatePercent        = "CL019122";
        public const string      _CL_LoanIncurredDate               = "CL019123";
        public const string      _CL_LoanDueDate                    = "CL019124";
        public const string      _CL_LoanRestructured               = "CL019125";
        public const string      _CL_DateOfOriginalLoan             = "CL019126";
        public const string      _CL_CreditAmountThisDraw           = "CL019127";
        public const string      _CL_TotalBalance                   = "CL019128";
        public const string      _CL_OthersLiable                   = "CL019129";
        public const string      _CL_CollateralProvided             = "CL019130";
        public const string      _CL_CollateralDescription          = "CL019131";
        public const string      _CL_CollateralValue                = "CL019132";
        public const string      _CL_PerfectedInterest              = "CL019133";
        public const string      _CL_FutureIncome                   = "CL019134";
        public const string      _CL_FutureIncomeDescription        = "CL019135";
        public const string      _CL_EstimatedValue                 = "CL019136";
        public const string      _CL_DateAccountEstablished         = "CL019137";
        public const string      _CL_AccountName                    = "CL019138";
        public const string      _CL_AccountStreet1                 = "CL019139";
        public const string      _CL_AccountStreet2                 = "CL019140";
        public const string      _CL_AccountCity                    = "CL019141";
        public const string      _CL_AccountState                   = "CL019142";
        public const string      _CL_AccountZipCode                 = "CL019143";
        public const string      _CL_AccountAuthorizationDate       = "CL019144";
        public const string      _CL_BasisOfLoanDescription         = "CL019145";
        public const string      _CL_TreasurerLastName              = "CL044502";
        public const string      _CL_TreasurerFirstName             = "CL044482";
        public const string      _CL_TreasurerMiddleName            = "CL044483";
        public const string      _CL_TreasurerPrefix                = "CL044484";
        public const string      _CL_TreasurerSuffix                = "CL044485";
        public const string      _CL_DateSignedByTreasurer          = "CL019147";
        public const string      _CL_AuthorizedLastName             = "CL044503";
        public const string      _CL_AuthorizedFirstName            = "CL044478";
        public const string      _CL_AuthorizedMiddleName           = "CL044479";
        public const string      _CL_AuthorizedPrefix               = "CL044480";
        public const string      _CL_AuthorizedSuffix               = "CL044481";
        public const string      _CL_AuthorizedTitle                = "CL019149";
        public const string      _CL_DateSignedByAuthorized         = "CL019150";

        public const string      _CL_newSC1UNus_oldSC1004           = "CL019114";
        public const string      _CL_newSC1UNus_oldSC1036           = "CL019146";
        public const string      _CL_newSC1UNus_oldSC1038           = "CL019148";
        public const string      _CL_newSC1UNus_oldSC1041           = "CL021033";

        public const string      _CL_SC1_Identity                   = "CL019151";
        public const string      _CL_SC1_RptId                      = "CL019152";

        /// <summary>
        /// The `new` modifier hides the base member so callers get TrlCore_Context without casting.
        /// It returns base.context and stores nothing of its own.
        /// </summary>
        new public TrlCore_Context context                               { get { return (base.context); } }

        /// <summary>
        /// Every instance returns the one static _StaticData object, so all instances of this table
        /// class share it.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData {
            get { return (_StaticData); }
        }

        /// <summary>
        /// Every column getter follows the same pattern. It creates its descriptor on first access,
        /// passing the id, the column name, the property name and, for strings, the maximum length.
        /// Later calls return the cached object.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal                   LoanAmount {
            get {
                if (_LoanAmount == null) _LoanAmount = CreateDescDecimal(_ID_LoanAmount, _CL_LoanAmount, "LoanAmount");
                return (_LoanAmount);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal                   CreditAmountThisDraw {
            get {
                if (_CreditAmountThisDraw == null) _CreditAmountThisDraw = CreateDescDecimal(_ID_CreditAmountThisDraw, _CL_CreditAmountThisDraw, "CreditAmountThisDraw");
                return (_CreditAmountThisDraw);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal                   TotalBalance {
            get {
                if (_TotalBalance == null) _TotalBalance = CreateDescDecimal(_ID_TotalBalance, _CL_TotalBalance, "TotalBalance");
                return (_TotalBalance);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal                   CollateralValue {
            get {
                if (_CollateralValue == null) _CollateralValue = CreateDescDecimal(_ID_CollateralValue, _CL_CollateralValue, "CollateralValue");
                return (_CollateralValue);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal                   EstimatedValue {
            get {
                if (_EstimatedValue == null) _EstimatedValue = CreateDescDecimal(_ID_EstimatedValue, _CL_EstimatedValue, "EstimatedValue");
                return (_EstimatedValue);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   LoanIncurredDate {
            get {
                if (_LoanIncurredDate == null) _LoanIncurredDate = CreateDescInteger(_ID_LoanIncurredDate, _CL_LoanIncurredDate, "LoanIncurredDate");
                return (_LoanIncurredDate);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   DateOfOriginalLoan {
            get {
                if (_DateOfOriginalLoan == null) _DateOfOriginalLoan = CreateDescInteger(_ID_DateOfOriginalLoan, _CL_DateOfOriginalLoan, "DateOfOriginalLoan");
                return (_DateOfOriginalLoan);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   DateAccountEstablished {
            get {
                if (_DateAccountEstablished == null) _DateAccountEstablished = CreateDescInteger(_ID_DateAccountEstablished, _CL_DateAccountEstablished, "DateAccountEstablished");
                return (_DateAccountEstablished);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   AccountAuthorizationDate {
            get {
                if (_AccountAuthorizationDate == null) _AccountAuthorizationDate = CreateDescInteger(_ID_AccountAuthorizationDate, _CL_AccountAuthorizationDate, "AccountAuthorizationDate");
                return (_AccountAuthorizationDate);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   DateSignedByTreasurer {
            get {
                if (_DateSignedByTreasurer == null) _DateSignedByTreasurer = CreateDescInteger(_ID_DateSignedByTreasurer, _CL_DateSignedByTreasurer, "DateSignedByTreasurer");
                return (_DateSignedByTreasurer);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   DateSignedByAuthorized {
            get {
                if (_DateSignedByAuthorized == null) _DateSignedByAuthorized = CreateDescInteger(_ID_DateSignedByAuthorized, _CL_DateSignedByAuthorized, "DateSignedByAuthorized");
                return (_DateSignedByAuthorized);
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger                   SC1_Identity {
            get {
                // This is the only column built with the identity factory, and it is the one
                // marked [IdentityKey].
                if (_SC1_Identity == null) _SC1_Identity = CreateDescInteger_Identity(_ID_SC1_Identity, _CL_SC1_Identity, "SC1_Identity");
                return (_SC1_Identity);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger                   SC1_RptId {
            get {
                // This is the only place the owner key is set, and it is set together with the
                // SC1_RptId descriptor on first access. Until this getter has run once,
                // descintegerOwnerKey stays unassigned. Any rename or split here changes which
                // column links rows to their owning report.
                if (_SC1_RptId == null) descintegerOwnerKey = _SC1_RptId = CreateDescInteger(_ID_SC1_RptId, _CL_SC1_RptId, "SC1_RptId");
                return (_SC1_RptId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    FormType {
            get {
                if (_FormType == null) _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8);
                return (_FormType);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    FecNumber {
            get {
                // FecNumber allows 9 characters and FormType allows 8. Values longer than the
                // declared length do not fit the column.
                if (_FecNumber == null) _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9);
                return (_FecNumber);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TransactionId {
            get {
                // TransactionId and BackReferenceTransactionId share the same 20-character width.
                if (_TransactionId == null) _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId, "TransactionId", 20);
                return (_TransactionId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    BackReferenceTransactionId {
            get {
                if (_BackReferenceTransactionId == null) _BackReferenceTransactionId = CreateDescString(_ID_BackReferenceTransactionId, _CL_BackReferenceTransactionId, "BackReferenceTransactionId", 20);
                return (_BackReferenceTransactionId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderOrganizationName {
            get {
                // At 200 characters, this is the widest column in the table, matched only by
                // AccountName.
                if (_LenderOrganizationName == null) _LenderOrganizationName = CreateDescString(_ID_LenderOrganizationName, _CL_LenderOrganizationName, "LenderOrganizationName", 200);
                return (_LenderOrganizationName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderStreet1 {
            get {
                if (_LenderStreet1 == null) _LenderStreet1 = CreateDescString(_ID_LenderStreet1, _CL_LenderStreet1, "LenderStreet1", 34);
                return (_LenderStreet1);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderStreet2 {
            get {
                if (_LenderStreet2 == null) _LenderStreet2 = CreateDescString(_ID_LenderStreet2, _CL_LenderStreet2, "LenderStreet2", 34);
                return (_LenderStreet2);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderCity {
            get {
                if (_LenderCity == null) _LenderCity = CreateDescString(_ID_LenderCity, _CL_LenderCity, "LenderCity", 30);
                return (_LenderCity);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderState {
            get {
                // The state column holds two characters, like AccountState.
                if (_LenderState == null) _LenderState = CreateDescString(_ID_LenderState, _CL_LenderState, "LenderState", 2);
                return (_LenderState);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LenderZipCode {
            get {
                // Nine characters fit a five-digit ZIP plus its four-digit extension with no
                // separator (5 + 4 = 9).
                if (_LenderZipCode == null) _LenderZipCode = CreateDescString(_ID_LenderZipCode, _CL_LenderZipCode, "LenderZipCode", 9);
                return (_LenderZipCode);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LoanInterestRatePercent {
            get {
                if (_LoanInterestRatePercent == null) _LoanInterestRatePercent = CreateDescString(_ID_LoanInterestRatePercent, _CL_LoanInterestRatePercent, "LoanInterestRatePercent", 15);
                return (_LoanInterestRatePercent);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LoanDueDate {
            get {
                if (_LoanDueDate == null) _LoanDueDate = CreateDescString(_ID_LoanDueDate, _CL_LoanDueDate, "LoanDueDate", 15);
                return (_LoanDueDate);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    LoanRestructured {
            get {
                // This is a one-character column, as are OthersLiable, CollateralProvided,
                // PerfectedInterest and FutureIncome.
                if (_LoanRestructured == null) _LoanRestructured = CreateDescString(_ID_LoanRestructured, _CL_LoanRestructured, "LoanRestructured", 1);
                return (_LoanRestructured);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    OthersLiable {
            get {
                if (_OthersLiable == null) _OthersLiable = CreateDescString(_ID_OthersLiable, _CL_OthersLiable, "OthersLiable", 1);
                return (_OthersLiable);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    CollateralProvided {
            get {
                if (_CollateralProvided == null) _CollateralProvided = CreateDescString(_ID_CollateralProvided, _CL_CollateralProvided, "CollateralProvided", 1);
                return (_CollateralProvided);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    CollateralDescription {
            get {
                // The three free-text description columns each allow 100 characters.
                if (_CollateralDescription == null) _CollateralDescription = CreateDescString(_ID_CollateralDescription, _CL_CollateralDescription, "CollateralDescription", 100);
                return (_CollateralDescription);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    PerfectedInterest {
            get {
                if (_PerfectedInterest == null) _PerfectedInterest = CreateDescString(_ID_PerfectedInterest, _CL_PerfectedInterest, "PerfectedInterest", 1);
                return (_PerfectedInterest);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    FutureIncome {
            get {
                if (_FutureIncome == null) _FutureIncome = CreateDescString(_ID_FutureIncome, _CL_FutureIncome, "FutureIncome", 1);
                return (_FutureIncome);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    FutureIncomeDescription {
            get {
                if (_FutureIncomeDescription == null) _FutureIncomeDescription = CreateDescString(_ID_FutureIncomeDescription, _CL_FutureIncomeDescription, "FutureIncomeDescription", 100);
                return (_FutureIncomeDescription);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountName {
            get {
                if (_AccountName == null) _AccountName = CreateDescString(_ID_AccountName, _CL_AccountName, "AccountName", 200);
                return (_AccountName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountStreet1 {
            get {
                if (_AccountStreet1 == null) _AccountStreet1 = CreateDescString(_ID_AccountStreet1, _CL_AccountStreet1, "AccountStreet1", 34);
                return (_AccountStreet1);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountStreet2 {
            get {
                if (_AccountStreet2 == null) _AccountStreet2 = CreateDescString(_ID_AccountStreet2, _CL_AccountStreet2, "AccountStreet2", 34);
                return (_AccountStreet2);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountCity {
            get {
                if (_AccountCity == null) _AccountCity = CreateDescString(_ID_AccountCity, _CL_AccountCity, "AccountCity", 30);
                return (_AccountCity);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountState {
            get {
                if (_AccountState == null) _AccountState = CreateDescString(_ID_AccountState, _CL_AccountState, "AccountState", 2);
                return (_AccountState);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AccountZipCode {
            get {
                if (_AccountZipCode == null) _AccountZipCode = CreateDescString(_ID_AccountZipCode, _CL_AccountZipCode, "AccountZipCode", 9);
                return (_AccountZipCode);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    BasisOfLoanDescription {
            get {
                if (_BasisOfLoanDescription == null) _BasisOfLoanDescription = CreateDescString(_ID_BasisOfLoanDescription, _CL_BasisOfLoanDescription, "BasisOfLoanDescription", 100);
                return (_BasisOfLoanDescription);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TreasurerLastName {
            get {
                // Last names allow 30 characters, first and middle names 20, and prefixes and
                // suffixes 10. The Authorized block below uses the same widths.
                if (_TreasurerLastName == null) _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30);
                return (_TreasurerLastName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TreasurerFirstName {
            get {
                if (_TreasurerFirstName == null) _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20);
                return (_TreasurerFirstName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TreasurerMiddleName {
            get {
                if (_TreasurerMiddleName == null) _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20);
                return (_TreasurerMiddleName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TreasurerPrefix {
            get {
                if (_TreasurerPrefix == null) _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10);
                return (_TreasurerPrefix);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    TreasurerSuffix {
            get {
                if (_TreasurerSuffix == null) _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10);
                return (_TreasurerSuffix);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedLastName {
            get {
                if (_AuthorizedLastName == null) _AuthorizedLastName = CreateDescString(_ID_AuthorizedLastName, _CL_AuthorizedLastName, "AuthorizedLastName", 30);
                return (_AuthorizedLastName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedFirstName {
            get {
                if (_AuthorizedFirstName == null) _AuthorizedFirstName = CreateDescString(_ID_AuthorizedFirstName, _CL_AuthorizedFirstName, "AuthorizedFirstName", 20);
                return (_AuthorizedFirstName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedMiddleName {
            get {
                if (_AuthorizedMiddleName == null) _AuthorizedMiddleName = CreateDescString(_ID_AuthorizedMiddleName, _CL_AuthorizedMiddleName, "AuthorizedMiddleName", 20);
                return (_AuthorizedMiddleName);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedPrefix {
            get {
                if (_AuthorizedPrefix == null) _AuthorizedPrefix = CreateDescString(_ID_AuthorizedPrefix, _CL_AuthorizedPrefix, "AuthorizedPrefix", 10);
                return (_AuthorizedPrefix);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedSuffix {
            get {
                if (_AuthorizedSuffix == null) _AuthorizedSuffix = CreateDescString(_ID_AuthorizedSuffix, _CL_AuthorizedSuffix, "AuthorizedSuffix", 10);
                return (_AuthorizedSuffix);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString                    AuthorizedTitle {
            get {
                // The title column is 20 characters wide, the same as the first and middle names.
                if (_AuthorizedTitle == null) _AuthorizedTitle = CreateDescString(_ID_AuthorizedTitle, _CL_AuthorizedTitle, "AuthorizedTitle", 20);
                return (_AuthorizedTitle);
            }
        }

        /// <summary>
        /// All four constructors forward to the base class. flgSelect and sqldatabase pass through
        /// unchanged.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC1(TrlCore_Context context): base(context) {
        }

        public TrlCore_SqlTable_FEC_ScheduleC1(TrlCore_Context context, bool flgSelect): base(context, flgSelect) {
        }

        public TrlCore_SqlTable_FEC_ScheduleC1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase) {
        }

        public TrlCore_SqlTable_FEC_ScheduleC1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect) {
        }

        public override void DefineConstraints() {
            // This ties SC1_RptId to column CL010770 of table TB010713. It is the same column that
            // DeleteRowsForReport and SelectRowsForReport filter on.
            DefineConstraint_Foreign(SC1_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Deletes every row whose SC1_RptId equals intId, through the caller's connection. A fresh
        /// table object is built so the filter cannot leak into another instance's where clause.
        /// When no row matches, the DELETE affects nothing.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId) {
            TrlCore_SqlTable_FEC_ScheduleC1              s = new TrlCore_SqlTable_FEC_ScheduleC1(context);
            s.AltWhere(s.SC1_RptId, "=", intId);
            s.SqlDelete(sqlconn);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
            // GetProperties() with no flags returns public properties only, so a column property
            // must stay public to be found. The field scan adds non-public instance fields, which
            // reaches the protected backing fields and the private retired descriptors.
            return ((GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)));
        }

        /// <summary>
        /// This table registers no references here; its one link to another table is declared in
        /// DefineConstraints.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences() {
        }

        public override void SelectAdditionalColumns() {
            SelectColumn(Include);
        }

        /// <summary>
        /// This overload builds the SELECT text and returns strSql without running it. The filter
        /// stays on this instance for any later statement it builds.
        /// </summary>
        public string SelectRowsForReport(int intId) {
            // The literal "CL019152" must stay equal to _CL_SC1_RptId, because it is written out
            // by hand rather than taken from the constant. This assignment replaces strWhere
            // outright, so any earlier filter on this instance is dropped. For intId 42 the filter
            // reads "CL019152=42".
            strWhere = "CL019152=" + intId.ToString();
            SetSqlSelect();
            return (strSql);
        }

        /// <summary>
        /// This overload filters through a parameter rather than literal text. Like the int
        /// overload, it only returns the SQL string.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId) {
            Where(SC1_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return (strSql);
        }

        public override void SetTableInfo() {
            // The table name follows the same pattern as the columns: TableId 19110 gives
            // "TB019110".
            TableName                 = "TB019110";
            TableId                   = 19110;
            ViewName                  = "viewFEC_ScheduleC1";
            DisplayName               = "FEC Schedule C1";
            SymbolicName              = "FECScheduleC1";
            // This table declares that it supplies no triggers of its own.
            TriggersSupplied          = false;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // This runs last, after the names, id and modes are assigned.
            SqlInitialize();
        }

        /// <summary>
        /// This is a single object per class, created once and shared by every instance through
        /// StaticData.
        /// </summary>
        private readonly static ExtCore_SqlTableStaticData               _StaticData = new ExtCore_SqlTableStaticData();

    }

}
