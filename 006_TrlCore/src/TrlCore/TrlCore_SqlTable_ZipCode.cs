/*
 * Describes a SQL table of zip codes with city, county, state and sales tax rate columns, and
 * looks rows up by zip code. Each column descriptor is built on first access from its numeric id
 * and CL code, then cached in a protected field. SetTableInfo supplies the table's names and ids
 * before calling SqlInitialize. DefineIndexes and SetDefaultOrder both start from the zip code
 * column. IfFound and Read each add an equality filter on it through AltWhere before counting or
 * reading.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_ZipCode : TrlCore_SqlTable
	{
		/// <summary>
		/// Narrows the base context to TrlCore_Context so members such as global.TableExtensions
		/// can be reached.
		/// </summary>
		public TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        #region Static
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		/// <summary>
		/// Static, so one instance is shared by every instance of this table class and is returned
		/// through StaticData.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        #endregion

        #region Table Description

        #region Descriptors

        #endregion

        #region Column Descriptors

        [ColumnDescriptor] public ExtCore_DescDecimal SalesTaxRate { get {
				if(_SalesTaxRate == null) {
					_SalesTaxRate = CreateDescDecimal(_ID_SalesTaxRate, _CL_SalesTaxRate, "SalesTaxRate", 4);
					// Marked not summable right after creation, so every later access sees the
					// same setting.
					_SalesTaxRate.IsSummable = false;
				} return _SalesTaxRate; } }
		protected ExtCore_DescDecimal _SalesTaxRate;

		/// <summary>
		/// Created through the identity-specific factory rather than plain CreateDescInteger;
		/// SetDefaultOrder uses it to break ties between equal zip codes.
		/// </summary>
		[ColumnDescriptor]
		[IdentityKey]
		public ExtCore_DescInteger ZipCodeKey { get {
				if(_ZipCodeKey == null) {
					_ZipCodeKey = CreateDescInteger_Identity(_ID_ZipCodeKey, _CL_ZipCodeKey, "ZipCodeKey");
				} return _ZipCodeKey; } }
		protected ExtCore_DescInteger _ZipCodeKey;

		[ColumnDescriptor] public ExtCore_DescString City { get {
				if(_City == null) {
					_City = CreateDescString(_ID_City, _CL_City, "City", 30);
				} return _City; } }
		protected ExtCore_DescString _City;

		[ColumnDescriptor] public ExtCore_DescString County { get {
				if(_County == null) {
					_County = CreateDescString(_ID_County, _CL_County, "County", 30);
				} return _County; } }
		protected ExtCore_DescString _County;

		[ColumnDescriptor] public ExtCore_DescString State { get {
				if(_State == null) {
					_State = CreateDescString(_ID_State, _CL_State, "State", 2);
				} return _State; } }
		protected ExtCore_DescString _State;

		/// <summary>
		/// Declared with length 6, while Read cuts lookups to 5 characters; IfFound passes its
		/// argument through unchanged.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString ZipCode { get {
				if(_ZipCode == null) {
					_ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 6);
				} return _ZipCode; } }
		protected ExtCore_DescString _ZipCode;


        #endregion

        #region Identifiers

		/// <summary>
		/// Each id pairs with a CL code made of the id zero-padded to six digits, e.g. 8613 gives
		/// CL008613.
		/// </summary>
		public const int _ID_City												= 11454;
		public const int _ID_County												= 11456;
		public const int _ID_SalesTaxRate										= 8613;
		public const int _ID_State												= 11457;
		public const int _ID_ZipCode											= 11455;
		public const int _ID_ZipCodeKey											= 43152;
		public const string _CL_City											= "CL011454";
		public const string _CL_County											= "CL011456";
		public const string _CL_SalesTaxRate									= "CL008613";
		public const string _CL_State											= "CL011457";
		public const string _CL_ZipCode											= "CL011455";
		public const string _CL_ZipCodeKey										= "CL043152";

		#endregion
		#endregion

		#region Constructors

		public TrlCore_SqlTable_ZipCode (TrlCore_Context context)
			: base(context)
		{
		}

		public TrlCore_SqlTable_ZipCode (TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_ZipCode (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_ZipCode (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Methods

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // Skips the registry lookup when an extension is already set; otherwise this table is
            // handed to GetInstance_ZipCode.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_ZipCode(this);
            }
        }

        public override void DefineIndexes()
		{
			DefineIndex(ZipCode);

		}

        [AutoUpdate]
        protected override (PropertyInfo [], FieldInfo []) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public bool IfFound (string strZipCode)
        {
            // Needs at least one matching row to return true, counted with a null connection after
            // this exact-match filter is added.
            AltWhere(ZipCode, "=", strZipCode);

            if (GetCount(null) == 0)
            {
                return false;
            }
            return true;
        }

        public int Read(string strZipCode)
        {
            return Read(null, strZipCode);
        }

        public int Read(ExtCore_SqlConn sqlconn, string strZipCode)
        {
            // strZipCode must not be null, since its Length is read first; longer input is cut to
            // 5 characters, so "12345-6789" looks up "12345".
            if (strZipCode.Length > 5)
            {
                strZipCode = ExtCore_String.Truncate(context, strZipCode, 5);
            }
            
            AltWhere(ZipCode, "=", strZipCode);

            // Returns whatever SqlRead reports for the filtered query; the one-argument overload
            // arrives here with a null sqlconn.
            return SqlRead(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetDefaultOrder()
        {
            // Rows sharing a zip code are then ordered by key, so their order is stable.
            SetOrder(ZipCode, ZipCodeKey);
        }

        public override void SetTableInfo()
        {
            // TableName and TableId follow the same zero-padded pattern as the column codes;
            // SqlInitialize runs only after every property here is assigned.
            TableName = "TB011453";
            TableId = 11453;
            ViewName = "viewZipCode";
            DisplayName = "Zip Code";
            SymbolicName = "ZipCode";
            TriggersSupplied = true;
            SkipExport = true;
            SqlInitialize();
        }

        #endregion
    }
}
