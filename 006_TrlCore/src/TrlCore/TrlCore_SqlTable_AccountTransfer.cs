/*
 * Describes the account transfer table to the ExtCore SQL layer: its table name and id, a typed
 * column descriptor for each column id, foreign-key constraints on the two account ids, default
 * orderings and two optional outer joins to the account table. Descriptors are not built up front:
 * each property creates its descriptor on first read and caches it in a protected field, so later
 * reads return the same object. Each join method stores the joined account table in a public
 * field, and that field is also what stops the same join being added twice. SetTableInfo supplies
 * the table identity and finishes with SqlInitialize, and JoinSearchTables adds both account joins
 * in one call.
 */
#pragma warning disable CS0108

using System.Reflection;
using ExtCore;

namespace TrlCore {
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_AccountTransfer : TrlCore_SqlTable {

        /// <summary>
        /// Numeric column ids, one per descriptor property below. Each is passed to the matching
        /// Create call together with its column code from the next block.
        /// </summary>
        public const int
            _ID_AccountTransferId = 11590,
            _ID_Amount = 11591,
            _ID_CheckNumber = 11592,
            _ID_Date = 11593,
            _ID_DepositAccountId = 11594,
            _ID_DepositDate = 11595,
            _ID_Deposited = 11596,
            _ID_DepositedAccountName = 16126,
            _ID_DepositFecAccountTypeId = 16124,
            _ID_DepositId = 16119,
            _ID_DepositTransactionId = 11597,
            _ID_IncludeInDeposit = 11598,
            _ID_InsufficientFundsFlag = 11599,
            _ID_Memo = 11600,
            _ID_MiscDateTime1 = 16120,
            _ID_MiscDateTime2 = 16121,
            _ID_MiscFlag1 = 16122,
            _ID_MiscFlag2 = 16123,
            _ID_Paid = 11601,
            _ID_PaymentAccountId = 11602,
            _ID_PaymentAccountName = 16127,
            _ID_PaymentFecAccountTypeId = 16125,
            _ID_PaymentTransactionId = 11603,
            _ID_ReturnedCheck = 11604,
            _ID_ReturnedCheckAccountTransferId = 11605,
            _ID_ReturnedCheckTransactionId = 11606,
            _ID_TransactionTypeId = 11607;

        /// <summary>
        /// Column codes are "CL" followed by the matching numeric id padded to six digits, for
        /// example 11590 becomes "CL011590". A new column needs both constants kept in step.
        /// </summary>
        public const string
            _CL_AccountTransferId = "CL011590",
            _CL_Amount = "CL011591",
            _CL_CheckNumber = "CL011592",
            _CL_Date = "CL011593",
            _CL_DepositAccountId = "CL011594",
            _CL_DepositDate = "CL011595",
            _CL_Deposited = "CL011596",
            _CL_DepositedAccountName = "CL016126",
            _CL_DepositFecAccountTypeId = "CL016124",
            _CL_DepositId = "CL016119",
            _CL_DepositTransactionId = "CL011597",
            _CL_IncludeInDeposit = "CL011598",
            _CL_InsufficientFundsFlag = "CL011599",
            _CL_Memo = "CL011600",
            _CL_MiscDateTime1 = "CL016120",
            _CL_MiscDateTime2 = "CL016121",
            _CL_MiscFlag1 = "CL016122",
            _CL_MiscFlag2 = "CL016123",
            _CL_Paid = "CL011601",
            _CL_PaymentAccountId = "CL011602",
            _CL_PaymentAccountName = "CL016127",
            _CL_PaymentFecAccountTypeId = "CL016125",
            _CL_PaymentTransactionId = "CL011603",
            _CL_ReturnedCheck = "CL011604",
            _CL_ReturnedCheckAccountTransferId = "CL011605",
            _CL_ReturnedCheckTransactionId = "CL011606",
            _CL_TransactionTypeId = "CL011607";

        /// <summary>
        /// Static, so every instance of this table class shares one static-data object, which the
        /// StaticData override hands out.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData =
            new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Hides the base context with a typed view of it. The cast works for any context passed
        /// through these constructors, because they only accept TrlCore_Context.
        /// </summary>
        public new
            TrlCore_Context context {
            get {
                return (TrlCore_Context)base.context;
            }
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get {
                return _StaticData;
            }
        }

        /// <summary>
        /// Each descriptor property follows this pattern: the first read calls the Create method
        /// with the column id, the column code and the display name, and stores the result in the
        /// protected field. Later reads return that cached object, so settings made on it persist
        /// for the life of this table instance.
        /// </summary>
        protected ExtCore_DescBool _Deposited;
        [ColumnDescriptor]
        public new ExtCore_DescBool Deposited {
            get {
                if(_Deposited == null)
                    _Deposited = CreateDescBool(
                                    _ID_Deposited, _CL_Deposited, "Deposited"
                                    );
                return _Deposited;
            }
        }

        protected ExtCore_DescBool _IncludeInDeposit;
        [ColumnDescriptor]
        public new ExtCore_DescBool IncludeInDeposit {
            get {
                if(_IncludeInDeposit == null)
                    _IncludeInDeposit = CreateDescBool(
                                    _ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit"
                                    );
                return _IncludeInDeposit;
            }
        }

        protected ExtCore_DescBool _InsufficientFundsFlag;
        [ColumnDescriptor]
        public new ExtCore_DescBool InsufficientFundsFlag {
            get {
                if(_InsufficientFundsFlag == null)
                    _InsufficientFundsFlag = CreateDescBool(
                                    _ID_InsufficientFundsFlag, _CL_InsufficientFundsFlag, "InsufficientFundsFlag"
                                    );
                return _InsufficientFundsFlag;
            }
        }

        protected ExtCore_DescBool _MiscFlag1;
        [ColumnDescriptor]
        public new ExtCore_DescBool MiscFlag1 {
            get {
                if(_MiscFlag1 == null)
                    _MiscFlag1 = CreateDescBool(
                                    _ID_MiscFlag1, _CL_MiscFlag1, "MiscFlag1"
                                    );
                return _MiscFlag1;
            }
        }

        protected ExtCore_DescBool _MiscFlag2;
        [ColumnDescriptor]
        public new ExtCore_DescBool MiscFlag2 {
            get {
                if(_MiscFlag2 == null)
                    _MiscFlag2 = CreateDescBool(
                                    _ID_MiscFlag2, _CL_MiscFlag2, "MiscFlag2"
                                    );
                return _MiscFlag2;
            }
        }

        protected ExtCore_DescBool _Paid;
        [ColumnDescriptor]
        public new ExtCore_DescBool Paid {
            get {
                if(_Paid == null)
                    _Paid = CreateDescBool(
                                    _ID_Paid, _CL_Paid, "Paid"
                                    );
                return _Paid;
            }
        }

        protected ExtCore_DescBool _ReturnedCheck;
        [ColumnDescriptor]
        public new ExtCore_DescBool ReturnedCheck {
            get {
                if(_ReturnedCheck == null)
                    _ReturnedCheck = CreateDescBool(
                                    _ID_ReturnedCheck, _CL_ReturnedCheck, "ReturnedCheck"
                                    );
                return _ReturnedCheck;
            }
        }

        protected ExtCore_DescDateTime _Date;
        [ColumnDescriptor]
        public new ExtCore_DescDateTime Date {
            get {
                if(_Date == null)
                    _Date = CreateDescDateTime(
                                    _ID_Date, _CL_Date, "Date"
                                    );
                return _Date;
            }
        }

        protected ExtCore_DescDateTime _DepositDate;
        [ColumnDescriptor]
        public new ExtCore_DescDateTime DepositDate {
            get {
                if(_DepositDate == null)
                    _DepositDate = CreateDescDateTime(
                                    _ID_DepositDate, _CL_DepositDate, "DepositDate"
                                    );
                return _DepositDate;
            }
        }

        protected ExtCore_DescDateTime _MiscDateTime1;
        [ColumnDescriptor]
        public new ExtCore_DescDateTime MiscDateTime1 {
            get {
                if(_MiscDateTime1 == null)
                    _MiscDateTime1 = CreateDescDateTime(
                                    _ID_MiscDateTime1, _CL_MiscDateTime1, "MiscDateTime1"
                                    );
                return _MiscDateTime1;
            }
        }

        protected ExtCore_DescDateTime _MiscDateTime2;
        [ColumnDescriptor]
        public new ExtCore_DescDateTime MiscDateTime2 {
            get {
                if(_MiscDateTime2 == null)
                    _MiscDateTime2 = CreateDescDateTime(
                                    _ID_MiscDateTime2, _CL_MiscDateTime2, "MiscDateTime2"
                                    );
                return _MiscDateTime2;
            }
        }

        /// <summary>
        /// The only decimal column. It passes 2 as the extra argument that CreateDescDecimal takes.
        /// </summary>
        protected ExtCore_DescDecimal _Amount;
        [ColumnDescriptor]
        public new ExtCore_DescDecimal Amount {
            get {
                if(_Amount == null)
                    _Amount = CreateDescDecimal(
                                    _ID_Amount, _CL_Amount, "Amount", 2
                                    );
                return _Amount;
            }
        }

        /// <summary>
        /// Identity key of the table, marked with IdentityKey so the framework can find it by
        /// attribute. It is also the second sort key in both default orderings.
        /// </summary>
        protected ExtCore_DescInteger _AccountTransferId;
        [IdentityKey, ColumnDescriptor]
        public new ExtCore_DescInteger AccountTransferId {
            get {
                if(_AccountTransferId == null) {
                    // The field has to be assigned before RegisterLink runs. The next call reads
                    // the AccountTransferId property again, and at that point it returns the
                    // cached field instead of re-entering this branch and recursing without end.
                    _AccountTransferId = CreateDescInteger_Identity(
                                    _ID_AccountTransferId, _CL_AccountTransferId, "AccountTransferId"
                                    );
                    // Registers OpenExisting against this identity descriptor, so the link is set
                    // up once, together with the descriptor's creation.
                    _AccountTransferId.RegisterLink(
                            OpenExisting, AccountTransferId
                            );
                }

                return _AccountTransferId;
            }
        }

        protected ExtCore_DescInteger _DepositAccountId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger DepositAccountId {
            get {
                if(_DepositAccountId == null)
                    _DepositAccountId = CreateDescInteger(
                                    _ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId"
                                    );
                return _DepositAccountId;
            }
        }

        protected ExtCore_DescInteger _DepositFecAccountTypeId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger DepositFecAccountTypeId {
            get {
                if(_DepositFecAccountTypeId == null)
                    _DepositFecAccountTypeId = CreateDescInteger(
                                    _ID_DepositFecAccountTypeId, _CL_DepositFecAccountTypeId, "DepositFecAccountTypeId"
                                    );
                return _DepositFecAccountTypeId;
            }
        }

        protected ExtCore_DescInteger _DepositId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger DepositId {
            get {
                if(_DepositId == null)
                    _DepositId = CreateDescInteger(
                                    _ID_DepositId, _CL_DepositId, "DepositId"
                                    );
                return _DepositId;
            }
        }

        protected ExtCore_DescInteger _DepositTransactionId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger DepositTransactionId {
            get {
                if(_DepositTransactionId == null)
                    _DepositTransactionId = CreateDescInteger(
                                    _ID_DepositTransactionId, _CL_DepositTransactionId, "DepositTransactionId"
                                    );
                return _DepositTransactionId;
            }
        }

        protected ExtCore_DescInteger _PaymentAccountId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger PaymentAccountId {
            get {
                if(_PaymentAccountId == null)
                    _PaymentAccountId = CreateDescInteger(
                                    _ID_PaymentAccountId, _CL_PaymentAccountId, "PaymentAccountId"
                                    );
                return _PaymentAccountId;
            }
        }

        protected ExtCore_DescInteger _PaymentFecAccountTypeId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger PaymentFecAccountTypeId {
            get {
                if(_PaymentFecAccountTypeId == null)
                    _PaymentFecAccountTypeId = CreateDescInteger(
                                    _ID_PaymentFecAccountTypeId, _CL_PaymentFecAccountTypeId, "PaymentFecAccountTypeId"
                                    );
                return _PaymentFecAccountTypeId;
            }
        }

        protected ExtCore_DescInteger _PaymentTransactionId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger PaymentTransactionId {
            get {
                if(_PaymentTransactionId == null)
                    _PaymentTransactionId = CreateDescInteger(
                                    _ID_PaymentTransactionId, _CL_PaymentTransactionId, "PaymentTransactionId"
                                    );
                return _PaymentTransactionId;
            }
        }

        protected ExtCore_DescInteger _ReturnedCheckAccountTransferId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger ReturnedCheckAccountTransferId {
            get {
                if(_ReturnedCheckAccountTransferId == null)
                    _ReturnedCheckAccountTransferId = CreateDescInteger(
                                    _ID_ReturnedCheckAccountTransferId, _CL_ReturnedCheckAccountTransferId, "ReturnedCheckAccountTransferId"
                                    );
                return _ReturnedCheckAccountTransferId;
            }
        }

        protected ExtCore_DescInteger _ReturnedCheckTransactionId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger ReturnedCheckTransactionId {
            get {
                if(_ReturnedCheckTransactionId == null)
                    _ReturnedCheckTransactionId = CreateDescInteger(
                                    _ID_ReturnedCheckTransactionId, _CL_ReturnedCheckTransactionId, "ReturnedCheckTransactionId"
                                    );
                return _ReturnedCheckTransactionId;
            }
        }

        protected ExtCore_DescInteger _TransactionTypeId;
        [ColumnDescriptor]
        public new ExtCore_DescInteger TransactionTypeId {
            get {
                if(_TransactionTypeId == null)
                    _TransactionTypeId = CreateDescInteger(
                                    _ID_TransactionTypeId, _CL_TransactionTypeId, "TransactionTypeId"
                                    );
                return _TransactionTypeId;
            }
        }

        /// <summary>
        /// String descriptors take an extra numeric argument: 7 here, 20 for Memo and 80 for both
        /// account-name columns.
        /// </summary>
        protected ExtCore_DescString _CheckNumber;
        [ColumnDescriptor]
        public new ExtCore_DescString CheckNumber {
            get {
                if(_CheckNumber == null)
                    _CheckNumber = CreateDescString(
                                    _ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7
                                    );
                return _CheckNumber;
            }
        }

        protected ExtCore_DescString _DepositedAccountName;
        [ColumnDescriptor]
        public new ExtCore_DescString DepositedAccountName {
            get {
                if(_DepositedAccountName == null)
                    _DepositedAccountName = CreateDescString(
                                    _ID_DepositedAccountName, _CL_DepositedAccountName, "DepositedAccountName", 80
                                    );
                return _DepositedAccountName;
            }
        }

        protected ExtCore_DescString _Memo;
        [ColumnDescriptor]
        public new ExtCore_DescString Memo {
            get {
                if(_Memo == null)
                    _Memo = CreateDescString(
                                    _ID_Memo, _CL_Memo, "Memo", 20
                                    );
                return _Memo;
            }
        }

        protected ExtCore_DescString _PaymentAccountName;
        [ColumnDescriptor]
        public new ExtCore_DescString PaymentAccountName {
            get {
                if(_PaymentAccountName == null)
                    _PaymentAccountName = CreateDescString(
                                    _ID_PaymentAccountName, _CL_PaymentAccountName, "PaymentAccountName", 80
                                    );
                return _PaymentAccountName;
            }
        }

        /// <summary>
        /// Null until JoinOuter_DepositAccount runs. A non-null value means the deposit-side join
        /// has already been added, and the join method throws if asked again.
        /// </summary>
        public TrlCore_SqlTable_Account
            sqlaccountDeposit;

        /// <summary>
        /// Same rule for the payment-side join: it is set only by JoinOuter_PaymentAccount and
        /// guards against a second call.
        /// </summary>
        public TrlCore_SqlTable_Account
            sqlaccountPayment;

        /// <summary>
        /// All four constructors forward their arguments to the base class unchanged. They differ
        /// only in whether a specific database and the flgSelect flag are supplied.
        /// </summary>
        public
            TrlCore_SqlTable_AccountTransfer(TrlCore_Context context) : base(context) {
        }

        public
            TrlCore_SqlTable_AccountTransfer(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }

        public
            TrlCore_SqlTable_AccountTransfer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }

        public
            TrlCore_SqlTable_AccountTransfer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }

        /// <summary>
        /// Left empty, because each descriptor is created by its own property getter on first
        /// access.
        /// </summary>
        public override void
            CreateDescriptors() {
        }

        public override void
            CreateTableExtension() {
            // Asks the global extension registry for an extension only while none is set. Once
            // _TableExtension holds a value, repeat calls do nothing.
            if(_TableExtension == null)
                context.global.TableExtensions.GetInstance_AccountTransfer(this);
        }

        public override void
            DefineConstraints() {
                // The deposit and payment account ids get the same foreign constraint target, one
                // constraint per id.
                DefineConstraint_Foreign (DepositAccountId,    "TB011331", "CL01135 " );
                DefineConstraint_Foreign (PaymentAccountId,    "TB011331", "CL01135 " );
        }

        public override string
            GetDescription() {
            // Built from the record id alone, for example a RecordID of 42 gives "Account Transfer
            // [42]".
            return "Account Transfer [" + RecordID.ToString() + "]";
        }

        /// <summary>
        /// Returns the public properties and the public and non-public instance fields of the
        /// runtime type, so a subclass's members are included. The cached descriptor fields and the
        /// joined-table fields are covered, while const and static fields such as _StaticData are
        /// not.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

        /// <summary>
        /// The attribute values describe this same join: reference field sqlaccountDeposit, alias
        /// name, DepositAccountId linked to AccountId, and a join identity.
        /// </summary>
        [AutoUpdate, JoinTableReference("sqlaccountDeposit"), JoinOuter, JoinTableNameAs("Account_Deposit"), JoinLinkage("DepositAccountId", "AccountId"), JoinIdentity("AccountTransfer_DepositAccount")]
        public TrlCore_SqlTable_Account JoinOuter_DepositAccount() {
            // A second call on the same instance throws rather than adding a duplicate join. This
            // includes calling JoinSearchTables after this method has already been called.
            if(sqlaccountDeposit != null)
                throw new ExtCore_Exception("redundant join request");

            sqlaccountDeposit = new TrlCore_SqlTable_Account(context);
            // Gives the deposit-side account table its own alias, separate from the payment side's
            // "TB052153", so that both joins to the account table can exist in one query.
            sqlaccountDeposit.TableNameAs = "TB052152";

            // Outer join: a transfer row is kept even when DepositAccountId matches no account. In
            // that case the joined account columns have no matching row.
            JoinOuter(
                52151,
                sqlaccountDeposit,
                DepositAccountId, sqlaccountDeposit.AccountId
                );

            return sqlaccountDeposit;
        }

        [AutoUpdate, JoinTableReference("sqlaccountPayment"), JoinOuter, JoinTableNameAs("Account_Payment"), JoinLinkage("PaymentAccountId", "AccountId"), JoinIdentity("AccountTransfer_PaymentAccount")]
        public TrlCore_SqlTable_Account JoinOuter_PaymentAccount() {
            // Same once-only guard as the deposit join, keyed on sqlaccountPayment.
            if(sqlaccountPayment != null)
                throw new ExtCore_Exception("redundant join request");

            sqlaccountPayment = new TrlCore_SqlTable_Account(context);
            sqlaccountPayment.TableNameAs = "TB052153";

            // Joins PaymentAccountId to the account's AccountId under the payment alias, with its
            // own join number.
            JoinOuter(
                52150,
                sqlaccountPayment,
                PaymentAccountId, sqlaccountPayment.AccountId
                );

            return sqlaccountPayment;
        }

        /// <summary>
        /// Adds both account joins. Because of the guards, this can run only once per instance, and
        /// only if neither join was added by hand first.
        /// </summary>
        public override void
            JoinSearchTables() {
            JoinOuter_DepositAccount();
            JoinOuter_PaymentAccount();
        }

        public override void
            SetDefaultListOrder() {
            // List order is by Date through SetDateSequenceOrder, with AccountTransferId breaking
            // ties between transfers on the same date.
            SetDateSequenceOrder(Date, AccountTransferId);
       }

        public override void
            SetDefaultOrder() {
            // Plain default order on the same two keys, Date first and then AccountTransferId.
            SetOrder(Date, AccountTransferId);
        }

        public override void
            SetTableInfo() {
            // The table name encodes TableId padded to six digits, in the same way as the column
            // codes.
            TableName = "TB011589";
            TableId = 11589;
            ViewName = "viewAccountTransfer";
            SymbolicName = "AccountTransfer";
            DisplayName = "Account Transfer";
            TriggersSupplied = true;
            // Runs after the names, ids and trigger flag are assigned, so initialization happens
            // with the table identity already in place.
            SqlInitialize();
        }

    }


}
