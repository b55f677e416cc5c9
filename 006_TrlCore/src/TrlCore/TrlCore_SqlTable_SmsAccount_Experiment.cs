using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Represents the current state of SMS allocation for a campaign depending on specific account type
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_SmsAccount_Experiment : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _SmsAccountId;
        protected ExtCore_DescInteger _SmsAvailable;
        protected ExtCore_DescInteger _SmsKeywordId;
        protected ExtCore_DescInteger _SmsPending;
        protected ExtCore_DescInteger _SmsPurchased;
        protected ExtCore_DescInteger _SmsReserved;
        protected ExtCore_DescInteger _SmsStoreId;
        protected ExtCore_DescInteger _SmsUsed;

        /// <summary>
        /// Each _ID_ value pairs with the _CL_ name below it: "CL" plus the id padded to six
        /// digits, so 51005 becomes "CL051005". Change both together.
        /// </summary>
        public const int _ID_SmsAccountId = 51005;
        public const int _ID_SmsAvailable = 51006;
        public const int _ID_SmsKeywordId = 51007;
        public const int _ID_SmsPending = 51008;
        public const int _ID_SmsPurchased = 51009;
        public const int _ID_SmsReserved = 51010;
        public const int _ID_SmsStoreId = 51011;
        public const int _ID_SmsUsed = 51012;

        public const String _CL_SmsAccountId = "CL051005";
        public const String _CL_SmsAvailable = "CL051006";
        public const String _CL_SmsKeywordId = "CL051007";
        public const String _CL_SmsPending = "CL051008";
        public const String _CL_SmsPurchased = "CL051009";
        public const String _CL_SmsReserved = "CL051010";
        public const String _CL_SmsStoreId = "CL051011";
        public const String _CL_SmsUsed = "CL051012";

        /// <summary>
        /// Hides the base property with a typed view. The cast holds because every constructor
        /// takes a TrlCore_Context.
        /// </summary>
        new public TrlCore_Context context
        { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// There is one instance per table class, shared by all of its instances. The override
        /// returns it so the base class reaches this class's own copy.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #region Descriptor definitions
        /// <summary>
        /// The identity of this SMS account record
        /// </summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger SmsAccountId
        {
            get
            {
                // Descriptors are built on first access and then cached, so each backing field
                // stays null until its getter runs.
                if (_SmsAccountId == null)
                { _SmsAccountId = CreateDescInteger_Identity(_ID_SmsAccountId, _CL_SmsAccountId, "SmsAccountId"); }

                return _SmsAccountId;
            }
        }
        /// <summary>
        /// Current number of purchased messages available that have not been reserved
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsAvailable
        {
            get
            {
                if (_SmsAvailable == null)
                { _SmsAvailable = CreateDescInteger(_ID_SmsAvailable, _CL_SmsAvailable, "SmsAvailable"); }

                return _SmsAvailable;
            }
        }

        /// <summary>
        /// Points into another table through the foreign-key constraint defined in
        /// DefineConstraints.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsKeywordId
        {
            get
            {
                if (_SmsKeywordId == null)
                { _SmsKeywordId = CreateDescInteger(_ID_SmsKeywordId, _CL_SmsKeywordId, "SmsKeywordId"); }

                return _SmsKeywordId;
            }
        }
        /// <summary>
        /// Current number of accepted messages pending delivery
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsPending
        {
            get
            {
                if (_SmsPending == null)
                { _SmsPending = CreateDescInteger(_ID_SmsPending, _CL_SmsPending, "SmsPending"); }

                return _SmsPending;
            }
        }
        /// <summary>
        /// Number of messages that were purchased for use in campaigns.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsPurchased
        {
            get
            {
                if (_SmsPurchased == null)
                { _SmsPurchased = CreateDescInteger(_ID_SmsPurchased, _CL_SmsPurchased, "SmsPurchased"); }

                return _SmsPurchased;
            }
        }
        /// <summary>
        /// Current number of messages reserved by campaigns that have not been used
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsReserved
        {
            get
            {
                if (_SmsReserved == null)
                { _SmsReserved = CreateDescInteger(_ID_SmsReserved, _CL_SmsReserved, "SmsReserved"); }

                return _SmsReserved;
            }
        }
        /// <summary>
        /// Future row id that would support multiple SMS stores for any committee
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsStoreId
        {
            get
            {
                if (_SmsStoreId == null)
                { _SmsStoreId = CreateDescInteger(_ID_SmsStoreId, _CL_SmsStoreId, "SmsStoreId"); }

                return _SmsStoreId;
            }
        }
        /// <summary>
        /// Number of messages successfully delivered and charged against account for campaigns
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SmsUsed
        {
            get
            {
                if (_SmsUsed == null)
                { _SmsUsed = CreateDescInteger(_ID_SmsUsed, _CL_SmsUsed, "SmsUsed"); }

                return _SmsUsed;
            }
        }


        #endregion

        #region Constructors
        /// Descriptor instances plus traditional parameters fed to base
        public TrlCore_SqlTable_SmsAccount_Experiment(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_SmsAccount_Experiment(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_SmsAccount_Experiment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_SmsAccount_Experiment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        #endregion

        /// <summary>
        /// Left empty because each descriptor is created lazily in its property getter.
        /// </summary>
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
            // define constraints -- duplicate entry, must not be null, must have specifc value, etc.
            DefineConstraint_Foreign(SmsKeywordId, "TB050952", "CL050955");
        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType() reads the runtime type, so a subclass's members are included. The const
            // _ID_ and _CL_ values are static and so are not in the field list.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// Required SqlTable methods
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        public override void SetTableInfo()
        {
            // Assign properties such as TableName, DisplayName, TriggersSupplied
            TableName = "TB051004";
            // Matches the digits of TableName above (TB051004 gives 51004). Keep the two in step.
            TableId = 51004;
            ViewName = "viewSmsAccount";
            DisplayName = "SMS Account";
            SymbolicName = "SMSAccount";
            TriggersSupplied = true;

            // Runs last, after the table name, id and names above are assigned.
            SqlInitialize();
        }

    }
}
