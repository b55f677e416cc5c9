/*
 * Describes a SQL table of payment-gateway settings to the ExtCore_SqlTable base: its fixed name,
 * id and view, thirty column descriptors, and the default row written when the table is loaded.
 * SetTableInfo assigns that fixed metadata and then calls SqlInitialize. Load re-initializes the
 * record, fills a handful of defaults and inserts one row through SqlInsert. Each column is a
 * descriptor that its property getter builds lazily from a numeric _ID_ constant, a matching _CL_
 * code and a column name, then caches in a protected field. The static data object and
 * table-reference list are shared by every instance of the class rather than held per object.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace ExtCore
{
    /// <summary>
    /// ProviderKeyId is the identity key, while ProviderTypeId is an ordinary integer column whose
    /// values the constants c_AuthNet and c_Vanco name.
    /// </summary>
    [Copyright("Copyright (c) SybeTro Campaign Services, Inc.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_CreditCardProvider : ExtCore_SqlTable
    {
        #region Constructors

        /// <summary>
        /// All four constructors only forward context, an optional ExtCore_SqlDatabase and an
        /// optional flgSelect flag to the matching base constructor, and add no logic of their own.
        /// </summary>
        public ExtCore_SqlTable_CreditCardProvider(ExtCore_Context context) : base(context)
        {
        }


        public ExtCore_SqlTable_CreditCardProvider(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }


        public ExtCore_SqlTable_CreditCardProvider(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }


        public ExtCore_SqlTable_CreditCardProvider(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The empty override means a correction pass makes no changes to this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            // no corrections needed

        } // Correct()


        /// <summary>
        /// No extra descriptors are built here, because each of the thirty columns is created by
        /// its own lazy property getter further down.
        /// </summary>
        public override void CreateDescriptors()
        {
        }


        /// <summary>
        /// Declares no constraints, unlike the Dashboard and DeveloperApplication tables, which
        /// call DefineConstraint_Foreign or DefineConstraint_Unique.
        /// </summary>
        public override void DefineConstraints()
        {
        }


        /// <summary>
        /// Gives the base the runtime type's public properties (instance and static, inherited
        /// included) plus its public and non-public instance fields. BindingFlags.Static is absent,
        /// so the static _StaticData and __TableReferenceList and all const _ID_ and _CL_ values
        /// stay out of the field array. The descriptor backing fields such as _UseVisa are
        /// included.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[])GetReflectionInfo()
        {
            return
            (
                GetType().GetProperties(),
                GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            );
        }


        /// <summary>
        /// Seeds the table with one default row. SqlInitialize runs first so the insert starts from
        /// a freshly initialized record, then the defaults are assigned and SqlInsert writes the
        /// row on the given connection. ProviderKeyId is never assigned here and is left to the
        /// identity column.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            this.SqlInitialize();

            // The note embeds DateTime.Now formatted by the parameterless ToString(), so its text
            // follows the current culture and the local clock. The result stays far below the
            // 3000-character size given to AccountNotes.
            this.AccountNotes.Text = "Create on " + System.DateTime.Now.ToString() + ", System message.";
            // The login, password and transaction key are set to empty strings rather than left
            // unassigned, so the row is inserted with those three credentials blank.
            this.LoginId.Text = "";
            this.Password.Text = "";
            this.TransKey.Text = "";
            // Only the Visa and MasterCard flags are switched on and test mode is off. The
            // remaining Use flags and the Cardinal, Google and Vanco strings are not assigned here
            // and keep whatever SqlInitialize left.
            this.TestAccountEnabled.Data = false;
            this.UseVisa.Data = true;
            this.UseMasterCard.Data = true;
            this.CardinalTimeout.Data = 10000;

                        
            // Nothing checks for an existing row before SqlInsert, so each call to Load issues its
            // own insert.
            this.SqlInsert(sqlconn);

        } // Load()

        /// <summary>
        /// Registers no related tables; the body holds only marker comments.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
            //>>>START SPECIAL ALL
            //>>>START SPECIAL RelatedTable
			//>>>START SPECIAL RelatedTable
            //>>>END SPECIAL ALL
        } // RegisterRelatedTables()
        

        /// <summary>
        /// Registers no table references, so the shared _TableReferenceList gets nothing from this
        /// method.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
            //>>>START SPECIAL ALL
            //>>>START SPECIAL TableReferenceRegisterStatement
			//>>>END SPECIAL TableReferenceRegisterStatement
            //>>>END SPECIAL ALL
        } // RegisterTableReferences()


        /// <summary>
        /// Registers no view models; the body is only the marker pair.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterViewModels()
        {
            //>>>START SPECIAL ALL
            //>>>END SPECIAL ALL
        } // RegisterViewModels()


        /// <summary>
        /// Fixes the table's identity: the name comes from ExtCore_TableNames, the numeric TableId
        /// is 43135, and ViewName is its own literal rather than being derived from SymbolicName.
        /// TriggersSupplied is set true.
        /// </summary>
        public override void SetTableInfo()
        {
            // Set immutable info.
            this.TableName = ExtCore_TableNames.CreditCardProvider;
            this.TableId = 43135;
            this.DisplayName = "Credit Card Provider";
            this.SymbolicName = "CreditCardProvider";
            this.ViewName = "viewAuthorizeNet";
            this.TriggersSupplied = true;

            // Called after TableName, TableId, DisplayName, SymbolicName, ViewName and
            // TriggersSupplied are all assigned, so initialization runs with them already in
            // place.
            this.SqlInitialize();

        } // SetTableInfo()

        #endregion

        #region Methods - Normal

        #endregion


        #region Collections - Static

        /// <summary>
        /// Static, so one ExtCore_SqlTableStaticData object is shared by every instance of this
        /// class and returned by the StaticData override. Each table class here declares its own,
        /// so different table types do not share it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #endregion

        #region Collections - Instance

        /// <summary>
        /// The list is static even though it sits in the Instance region, so every instance of this
        /// class sees the same list through _TableReferenceList.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        #endregion

        #region  Context

        /// <summary>
        /// Makes the base class's context public under the same name by returning base.context
        /// directly.
        /// </summary>
        public ExtCore_Context context { get { return base.context; } }

        #endregion

        #region Columns
        
        /// <summary>
        /// Backing fields for the descriptors. Each stays null until its property is first read,
        /// and GetReflectionInfo picks them up because they are non-public instance fields.
        /// </summary>
        protected ExtCore_DescBool _TestAccountEnabled;
        protected ExtCore_DescBool _UseAmericanExpress;
        protected ExtCore_DescBool _UseCardinalCentinel;
        protected ExtCore_DescBool _UseCheckingOrSavings;
        protected ExtCore_DescBool _UseDiscover;
        protected ExtCore_DescBool _UseGoogleCheckOut;
        protected ExtCore_DescBool _UseMasterCard;
        protected ExtCore_DescBool _UsePayPal;
        protected ExtCore_DescBool _UsePurchaseOrders;
        protected ExtCore_DescBool _UseVisa;
        protected ExtCore_DescDateTime _GatewayLastPostedDate;
        protected ExtCore_DescInteger _CardinalTimeout;
        protected ExtCore_DescInteger _ProviderKeyId;
        protected ExtCore_DescInteger _ProviderTypeId;
        protected ExtCore_DescString _AccountNotes;
        protected ExtCore_DescString _CardinalMerchantId;
        protected ExtCore_DescString _CardinalProcessorId;
        protected ExtCore_DescString _CardinalTermUrl;
        protected ExtCore_DescString _CardinalTransactionPwd;
        protected ExtCore_DescString _CardinalTransactionUrl;
        protected ExtCore_DescString _GoogleMerchantId;
        protected ExtCore_DescString _GoogleMerchantKey;
        protected ExtCore_DescString _IcsId;
        protected ExtCore_DescString _LoginId;
        protected ExtCore_DescString _Password;
        protected ExtCore_DescString _StoreId;
        protected ExtCore_DescString _TransKey;
        protected ExtCore_DescString _VancoClientId;
        protected ExtCore_DescString _VancoPassword;
        protected ExtCore_DescString _VancoUserId;


        /// <summary>
        /// Numeric column ids, passed as the first argument of each Create call and paired with the
        /// _CL_ code of the same suffix below.
        /// </summary>
        public const int _ID_AccountNotes = 43450;
        public const int _ID_CardinalMerchantId = 5903;
        public const int _ID_CardinalProcessorId = 5905;
        public const int _ID_CardinalTermUrl = 5993;
        public const int _ID_CardinalTimeout = 5871;
        public const int _ID_CardinalTransactionPwd = 5992;
        public const int _ID_CardinalTransactionUrl = 5991;
        public const int _ID_GatewayLastPostedDate = 48262;
        public const int _ID_GoogleMerchantId = 44459;
        public const int _ID_GoogleMerchantKey = 44460;
        public const int _ID_IcsId = 44262;
        public const int _ID_LoginId = 42559;
        public const int _ID_Password = 5513;
        public const int _ID_ProviderKeyId = 43449;
        public const int _ID_ProviderTypeId = 42372;
        public const int _ID_StoreId = 43936;
        public const int _ID_TestAccountEnabled = 42658;
        public const int _ID_TransKey = 9839;
        public const int _ID_UseAmericanExpress = 44428;
        public const int _ID_UseCardinalCentinel = 5873;
        public const int _ID_UseCheckingOrSavings = 50610;
        public const int _ID_UseDiscover = 44429;
        public const int _ID_UseGoogleCheckOut = 44425;
        public const int _ID_UseMasterCard = 44427;
        public const int _ID_UsePayPal = 44424;
        public const int _ID_UsePurchaseOrders = 49256;
        public const int _ID_UseVisa = 44426;
        public const int _ID_VancoClientId = 7711;
        public const int _ID_VancoPassword = 7713;
        public const int _ID_VancoUserId = 7722;

        /// <summary>
        /// Each column code is "CL" followed by the matching id zero-padded to six digits. For
        /// example, _ID_CardinalTimeout 5871 gives "CL005871" and _ID_AccountNotes 43450 gives
        /// "CL043450", so edit the two constants together.
        /// </summary>
        public const string _CL_AccountNotes = "CL043450";
        public const string _CL_CardinalMerchantId = "CL005903";
        public const string _CL_CardinalProcessorId = "CL005905";
        public const string _CL_CardinalTermUrl = "CL005993";
        public const string _CL_CardinalTimeout = "CL005871";
        public const string _CL_CardinalTransactionPwd = "CL005992";
        public const string _CL_CardinalTransactionUrl = "CL005991";
        public const string _CL_GatewayLastPostedDate = "CL048262";
        public const string _CL_GoogleMerchantId = "CL044459";
        public const string _CL_GoogleMerchantKey = "CL044460";
        public const string _CL_IcsId = "CL044262";
        public const string _CL_LoginId = "CL042559";
        public const string _CL_Password = "CL005513";
        public const string _CL_ProviderKeyId = "CL043449";
        public const string _CL_ProviderTypeId = "CL042372";
        public const string _CL_StoreId = "CL043936";
        public const string _CL_TestAccountEnabled = "CL042658";
        public const string _CL_TransKey = "CL009839";
        public const string _CL_UseAmericanExpress = "CL044428";
        public const string _CL_UseCardinalCentinel = "CL005873";
        public const string _CL_UseCheckingOrSavings = "CL050610";
        public const string _CL_UseDiscover = "CL044429";
        public const string _CL_UseGoogleCheckOut = "CL044425";
        public const string _CL_UseMasterCard = "CL044427";
        public const string _CL_UsePayPal = "CL044424";
        public const string _CL_UsePurchaseOrders = "CL049256";
        public const string _CL_UseVisa = "CL044426";
        public const string _CL_VancoClientId = "CL007711";
        public const string _CL_VancoPassword = "CL007713";
        public const string _CL_VancoUserId = "CL007722";
        // ProviderTypeId values of the gateways the cards test for by name: 1 is Authorize.Net,
        // 4 is Vanco (3 is PayPal).
        public const int c_AuthNet = 1;
        public const int c_Vanco = 4;

        /// <summary>
        /// Every column property follows this pattern. On first read it builds the descriptor from
        /// its _ID_ constant, _CL_ code and column name and stores it in the backing field. Later
        /// reads return that same object, so a value set through it, such as
        /// TestAccountEnabled.Data in Load, stays on the instance.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool TestAccountEnabled
        {
            get
            {
                if (this._TestAccountEnabled == null)
                {
                    this._TestAccountEnabled = this.CreateDescBool(_ID_TestAccountEnabled, _CL_TestAccountEnabled, "TestAccountEnabled");
                }
                return this._TestAccountEnabled;
            } // get
        } // TestAccountEnabled


        /// <summary>
        /// UseAmericanExpress is one of ten boolean flags built with CreateDescBool. Load sets only
        /// UseVisa and UseMasterCard among the card flags.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool UseAmericanExpress
        {
            get
            {
                if (this._UseAmericanExpress == null)
                {
                    this._UseAmericanExpress = this.CreateDescBool(_ID_UseAmericanExpress, _CL_UseAmericanExpress, "UseAmericanExpress");
                }
                return this._UseAmericanExpress;
            } // get
        } // UseAmericanExpress


        /// <summary>
        /// The CardinalCentinel flag is stored as its own boolean, and nothing in this class ties
        /// it to the Cardinal string columns or CardinalTimeout.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool UseCardinalCentinel
        {
            get
            {
                if (this._UseCardinalCentinel == null)
                {
                    this._UseCardinalCentinel = this.CreateDescBool(_ID_UseCardinalCentinel, _CL_UseCardinalCentinel, "UseCardinalCentinel");
                }
                return this._UseCardinalCentinel;
            } // get
        } // UseCardinalCentinel


        [ColumnDescriptor]
        public ExtCore_DescBool UseCheckingOrSavings
        {
            get
            {
                if (this._UseCheckingOrSavings == null)
                {
                    this._UseCheckingOrSavings = this.CreateDescBool(_ID_UseCheckingOrSavings, _CL_UseCheckingOrSavings, "UseCheckingOrSavings");
                }
                return this._UseCheckingOrSavings;
            } // get
        } // UseCheckingOrSavings


        [ColumnDescriptor]
        public ExtCore_DescBool UseDiscover
        {
            get
            {
                if (this._UseDiscover == null)
                {
                    this._UseDiscover = this.CreateDescBool(_ID_UseDiscover, _CL_UseDiscover, "UseDiscover");
                }
                return this._UseDiscover;
            } // get
        } // UseDiscover


        [ColumnDescriptor]
        public ExtCore_DescBool UseGoogleCheckOut
        {
            get
            {
                if (this._UseGoogleCheckOut == null)
                {
                    this._UseGoogleCheckOut = this.CreateDescBool(_ID_UseGoogleCheckOut, _CL_UseGoogleCheckOut, "UseGoogleCheckOut");
                }
                return this._UseGoogleCheckOut;
            } // get
        } // UseGoogleCheckOut


        [ColumnDescriptor]
        public ExtCore_DescBool UseMasterCard
        {
            get
            {
                if (this._UseMasterCard == null)
                {
                    this._UseMasterCard = this.CreateDescBool(_ID_UseMasterCard, _CL_UseMasterCard, "UseMasterCard");
                }
                return this._UseMasterCard;
            } // get
        } // UseMasterCard


        [ColumnDescriptor]
        public ExtCore_DescBool UsePayPal
        {
            get
            {
                if (this._UsePayPal == null)
                {
                    this._UsePayPal = this.CreateDescBool(_ID_UsePayPal, _CL_UsePayPal, "UsePayPal");
                }
                return this._UsePayPal;
            } // get
        } // UsePayPal


        [ColumnDescriptor]
        public ExtCore_DescBool UsePurchaseOrders
        {
            get
            {
                if (this._UsePurchaseOrders == null)
                {
                    this._UsePurchaseOrders = this.CreateDescBool(_ID_UsePurchaseOrders, _CL_UsePurchaseOrders, "UsePurchaseOrders");
                }
                return this._UsePurchaseOrders;
            } // get
        } // UsePurchaseOrders


        [ColumnDescriptor]
        public ExtCore_DescBool UseVisa
        {
            get
            {
                if (this._UseVisa == null)
                {
                    this._UseVisa = this.CreateDescBool(_ID_UseVisa, _CL_UseVisa, "UseVisa");
                }
                return this._UseVisa;
            } // get
        } // UseVisa


        /// <summary>
        /// Unlike the other columns, this descriptor gets an entity name, VancoLastPostedDate, that
        /// differs from its property name, and LargeDateTime is turned on. Both settings are
        /// applied only when the descriptor is first created.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime GatewayLastPostedDate
        {
            get
            {
                if (this._GatewayLastPostedDate == null)
                {
                    this._GatewayLastPostedDate = this.CreateDescDateTime(_ID_GatewayLastPostedDate, _CL_GatewayLastPostedDate, "GatewayLastPostedDate").SetEntityName("VancoLastPostedDate");
                    this._GatewayLastPostedDate.LargeDateTime = true;
                    this._GatewayLastPostedDate.EntityName = "VancoLastPostedDate";
                }
                return this._GatewayLastPostedDate;
            } // get
        } // GatewayLastPostedDate


        /// <summary>
        /// Load writes 10000 into this integer through its Data property.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CardinalTimeout
        {
            get
            {
                if (this._CardinalTimeout == null)
                {
                    this._CardinalTimeout = this.CreateDescInteger(_ID_CardinalTimeout, _CL_CardinalTimeout, "CardinalTimeout");
                }
                return this._CardinalTimeout;
            } // get
        } // CardinalTimeout


        /// <summary>
        /// Marked IdentityKey and built with CreateDescInteger_Identity, making it the identity
        /// column. Load here leaves it unset, whereas DeveloperApplication's Load writes its id
        /// explicitly under SetIdentityInsert.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ProviderKeyId
        {
            get
            {
                if (this._ProviderKeyId == null)
                {
                    this._ProviderKeyId = this.CreateDescInteger_Identity(_ID_ProviderKeyId, _CL_ProviderKeyId, "ProviderKeyId");
                }
                return this._ProviderKeyId;
            } // get
        } // ProviderKeyId


        /// <summary>
        /// Built with plain CreateDescInteger rather than the identity variant, so its value is
        /// supplied by the caller.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ProviderTypeId
        {
            get
            {
                if (this._ProviderTypeId == null)
                {
                    this._ProviderTypeId = this.CreateDescInteger(_ID_ProviderTypeId, _CL_ProviderTypeId, "ProviderTypeId");
                }
                return this._ProviderTypeId;
            } // get
        } // ProviderTypeId


        /// <summary>
        /// AccountNotes is the widest string column at 3000, against 255 or 125 for every other
        /// string here, which leaves room for the timestamped note that Load writes.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString AccountNotes
        {
            get
            {
                if (this._AccountNotes == null)
                {
                    this._AccountNotes = this.CreateDescString(_ID_AccountNotes, _CL_AccountNotes, "AccountNotes", 3000);
                }
                return this._AccountNotes;
            } // get
        } // AccountNotes


        /// <summary>
        /// The last CreateDescString argument is the column's size. All Cardinal, Google and Vanco
        /// string columns use 255.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString CardinalMerchantId
        {
            get
            {
                if (this._CardinalMerchantId == null)
                {
                    this._CardinalMerchantId = this.CreateDescString(_ID_CardinalMerchantId, _CL_CardinalMerchantId, "CardinalMerchantId", 255);
                }
                return this._CardinalMerchantId;
            } // get
        } // CardinalMerchantId


        [ColumnDescriptor]
        public ExtCore_DescString CardinalProcessorId
        {
            get
            {
                if (this._CardinalProcessorId == null)
                {
                    this._CardinalProcessorId = this.CreateDescString(_ID_CardinalProcessorId, _CL_CardinalProcessorId, "CardinalProcessorId", 255);
                }
                return this._CardinalProcessorId;
            } // get
        } // CardinalProcessorId


        [ColumnDescriptor]
        public ExtCore_DescString CardinalTermUrl
        {
            get
            {
                if (this._CardinalTermUrl == null)
                {
                    this._CardinalTermUrl = this.CreateDescString(_ID_CardinalTermUrl, _CL_CardinalTermUrl, "CardinalTermUrl", 255);
                }
                return this._CardinalTermUrl;
            } // get
        } // CardinalTermUrl


        [ColumnDescriptor]
        public ExtCore_DescString CardinalTransactionPwd
        {
            get
            {
                if (this._CardinalTransactionPwd == null)
                {
                    this._CardinalTransactionPwd = this.CreateDescString(_ID_CardinalTransactionPwd, _CL_CardinalTransactionPwd, "CardinalTransactionPwd", 255);
                }
                return this._CardinalTransactionPwd;
            } // get
        } // CardinalTransactionPwd


        [ColumnDescriptor]
        public ExtCore_DescString CardinalTransactionUrl
        {
            get
            {
                if (this._CardinalTransactionUrl == null)
                {
                    this._CardinalTransactionUrl = this.CreateDescString(_ID_CardinalTransactionUrl, _CL_CardinalTransactionUrl, "CardinalTransactionUrl", 255);
                }
                return this._CardinalTransactionUrl;
            } // get
        } // CardinalTransactionUrl


        [ColumnDescriptor]
        public ExtCore_DescString GoogleMerchantId
        {
            get
            {
                if (this._GoogleMerchantId == null)
                {
                    this._GoogleMerchantId = this.CreateDescString(_ID_GoogleMerchantId, _CL_GoogleMerchantId, "GoogleMerchantId", 255);
                }
                return this._GoogleMerchantId;
            } // get
        } // GoogleMerchantId


        [ColumnDescriptor]
        public ExtCore_DescString GoogleMerchantKey
        {
            get
            {
                if (this._GoogleMerchantKey == null)
                {
                    this._GoogleMerchantKey = this.CreateDescString(_ID_GoogleMerchantKey, _CL_GoogleMerchantKey, "GoogleMerchantKey", 255);
                }
                return this._GoogleMerchantKey;
            } // get
        } // GoogleMerchantKey


        /// <summary>
        /// IcsId, LoginId, Password, StoreId and TransKey use the smaller size of 125.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString IcsId
        {
            get
            {
                if (this._IcsId == null)
                {
                    this._IcsId = this.CreateDescString(_ID_IcsId, _CL_IcsId, "IcsId", 125);
                }
                return this._IcsId;
            } // get
        } // IcsId


        [ColumnDescriptor]
        public ExtCore_DescString LoginId
        {
            get
            {
                if (this._LoginId == null)
                {
                    this._LoginId = this.CreateDescString(_ID_LoginId, _CL_LoginId, "LoginId", 125);
                }
                return this._LoginId;
            } // get
        } // LoginId


        /// <summary>
        /// Password is a plain string descriptor like LoginId, and Load sets it to an empty string
        /// through Text.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Password
        {
            get
            {
                if (this._Password == null)
                {
                    this._Password = this.CreateDescString(_ID_Password, _CL_Password, "Password", 125);
                }
                return this._Password;
            } // get
        } // Password


        [ColumnDescriptor]
        public ExtCore_DescString StoreId
        {
            get
            {
                if (this._StoreId == null)
                {
                    this._StoreId = this.CreateDescString(_ID_StoreId, _CL_StoreId, "StoreId", 125);
                }
                return this._StoreId;
            } // get
        } // StoreId


        [ColumnDescriptor]
        public ExtCore_DescString TransKey
        {
            get
            {
                if (this._TransKey == null)
                {
                    this._TransKey = this.CreateDescString(_ID_TransKey, _CL_TransKey, "TransKey", 125);
                }
                return this._TransKey;
            } // get
        } // TransKey


        /// <summary>
        /// The three Vanco columns add nothing beyond the shared lazy pattern and each uses size
        /// 255.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString VancoClientId
        {
            get
            {
                if (this._VancoClientId == null)
                {
                    this._VancoClientId = this.CreateDescString(_ID_VancoClientId, _CL_VancoClientId, "VancoClientId", 255);
                }
                return this._VancoClientId;
            } // get
        } // VancoClientId


        [ColumnDescriptor]
        public ExtCore_DescString VancoPassword
        {
            get
            {
                if (this._VancoPassword == null)
                {
                    this._VancoPassword = this.CreateDescString(_ID_VancoPassword, _CL_VancoPassword, "VancoPassword", 255);
                }
                return this._VancoPassword;
            } // get
        } // VancoPassword


        [ColumnDescriptor]
        public ExtCore_DescString VancoUserId
        {
            get
            {
                if (this._VancoUserId == null)
                {
                    this._VancoUserId = this.CreateDescString(_ID_VancoUserId, _CL_VancoUserId, "VancoUserId", 255);
                }
                return this._VancoUserId;
            } // get
        } // VancoUserId

        // Custom Tag Start.


        public const string _CL_BypassAllGateways = "CL048344";
        /// <summary>
        /// The leading zero in 048344 is still a decimal literal in C#, so the value is 48344,
        /// which matches the digits of "CL048344".
        /// </summary>
        public const int _ID_BypassAllGateways = 048344;

        // Custom Tag End.

        #endregion
    } // ExtCore_SqlTable_CreditCardProvider
} // Namespace
