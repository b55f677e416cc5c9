/*
 * Describes the account type lookup table: a string name, an identity key, and credit-card and
 * investment flags. Each of these has a lazily created, cached descriptor, the same as the other
 * tables. Load seeds four fixed rows through Load_Detail, which re-initializes the record, fills
 * in the name and credit-card flag, and inserts it on the given connection. A plain view-model
 * class with matching properties follows the table class.
 */
#pragma warning disable CS0108

using System;
using System.Reflection;
using ExtCore;

namespace TrlCore {

    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_AccountType : TrlCore_SqlTable {

        public const int
            _ID_AccountType = 11366,
            _ID_AccountTypeId = 11367,
            _ID_CreditCard = 43239,
            _ID_IsInvestment = 44393;

        public const string
            _CL_AccountType = "CL011366",
            _CL_AccountTypeId = "CL011367",
            _CL_CreditCard = "CL043239",
            _CL_IsInvestment = "CL044393";

        /// <summary>
        /// Shared by every instance of this table class and returned through the StaticData
        /// override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData =
            new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Typed view of the base context. The constructors only take TrlCore_Context, so the cast
        /// matches them.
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
        /// First read creates the descriptor from its id, column code and name, and later reads
        /// return the cached object.
        /// </summary>
        protected ExtCore_DescBool _CreditCard;
        [ColumnDescriptor]
        public new ExtCore_DescBool CreditCard {
            get {
                if(_CreditCard == null)
                    _CreditCard = CreateDescBool(
                                    _ID_CreditCard, _CL_CreditCard, "CreditCard"
                                    );
                return _CreditCard;
            }
        }

        protected ExtCore_DescBool _IsInvestment;
        [ColumnDescriptor]
        public new ExtCore_DescBool IsInvestment {
            get {
                if(_IsInvestment == null)
                    _IsInvestment = CreateDescBool(
                                    _ID_IsInvestment, _CL_IsInvestment, "IsInvestment"
                                    );
                return _IsInvestment;
            }
        }

        /// <summary>
        /// The identity key is created without a RegisterLink call.
        /// </summary>
        protected ExtCore_DescInteger _AccountTypeId;
        [IdentityKey, ColumnDescriptor]
        public new ExtCore_DescInteger AccountTypeId {
            get {
                if(_AccountTypeId == null)
                    _AccountTypeId = CreateDescInteger_Identity(
                                    _ID_AccountTypeId, _CL_AccountTypeId, "AccountTypeId"
                                    );
                return _AccountTypeId;
            }
        }

        protected ExtCore_DescString _AccountType;
        [ColumnDescriptor]
        public new ExtCore_DescString AccountType {
            get {
                if(_AccountType == null)
                    _AccountType = CreateDescString(
                                    _ID_AccountType, _CL_AccountType, "AccountType", 50
                                    );
                return _AccountType;
            }
        }

        public
            TrlCore_SqlTable_AccountType(TrlCore_Context context) : base(context) {
        }

        public
            TrlCore_SqlTable_AccountType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }

        public
            TrlCore_SqlTable_AccountType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }

        public
            TrlCore_SqlTable_AccountType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }

        public override void
            CreateDescriptors() {
        }

        public override void
            CreateTableExtension() {
            if(_TableExtension == null)
                context.global.TableExtensions.GetInstance_AccountType(this);
        }

        public override string
            GetDescription() {
            // Uses the row's name text plus its record id, for example "Credit Card [4]" when
            // AccountType.Text is "Credit Card" and RecordID is 4.
            return AccountType.Text + " [" + RecordID.ToString() + "]";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

        public override void
            Load(ExtCore_SqlConn sqlconn) {
                // Seeds four rows in this order. Only "Credit Card" gets the CreditCard flag set
                // to true.
                Load_Detail(sqlconn, "Regular Checking", false);
                Load_Detail(sqlconn, "Regular Savings", false);
                Load_Detail(sqlconn, "Money Market Fund", false);
                Load_Detail(sqlconn, "Credit Card", true);
        }

        public void
            Load_Detail(ExtCore_SqlConn sqlconn, string strName, bool flgValue) {
            // Every row starts with SqlInitialize. AccountTypeId and IsInvestment are never set
            // here, so they keep whatever values that call leaves.
            SqlInitialize();
            AccountType.Text = strName;
            CreditCard.Data = flgValue;
            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {
        }

        public override void
            SetTableInfo() {
            TableName = "TB011365";
            TableId = 11365;
            ViewName = "viewAccountType";
            SymbolicName = "AccountType";
            DisplayName = "Account Type";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }

    /// <summary>
    /// Property bag with the table's four column values plus a public context field. No mapping to
    /// or from the table class appears in this file.
    /// </summary>
    public class TrlCore_SqlTable_AccountType_VM {
        public TrlCore_Context context;
        public bool CreditCard { get; set; }
        public bool IsInvestment { get; set; }
        public int AccountTypeId { get; set; }
        public string AccountType { get; set; }
    }
}
