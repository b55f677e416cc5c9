using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

//=================================================
//Support Programs
//=================================================
//  TrlCore_SqlTable_Quotation.StaticData
//  TrlCore_SqlTable_Quotation.SetTableInfo()
//  TrlCore_SqlTable_Quotation.CreateDescriptors()
//  TrlCore_SqlTable_Quotation.DefineConstraints()
//  TrlCore_SqlTable_Quotation.DefineIndexes()
//  TrlCore_SqlTable_Quotation.GetReflectionInfo()
//  TrlCore_SqlTable_Quotation.JoinSearchTables()
//  TrlCore_SqlTable_Quotation.Join_Voter()
//End of support programs

namespace TrlCore
	{
	[AutoUpdateAttribute]
	[SqlTableAttribute]
	public class TrlCore_SqlTable_Quotation : TrlCore_SqlTable
		{
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		#region Columns
        public const int    _ID_AnnualPrice          =  48283;
        public const int    _ID_MonthlyPrice         =  48285;
        public const int    _ID_NumberContactRecords =  48282;
        public const int    _ID_OfficeId             =  48280;
        public const int    _ID_Population           =  48287;
        public const int    _ID_ProductVersionId     =  48270;
        public const int    _ID_QuarterlyPrice       =  48284;
        public const int    _ID_QuotationDate        =  48265;
        public const int    _ID_QuotationId          =  48264;
        public const int    _ID_Revenue              =  48286;
        public const int    _ID_RevenueInteger       =  48281;
        public const int    _ID_State                =  48288;
        public const int    _ID_Status               =  48266;
        public const int    _ID_VoterId              =  48267;

        public const String _CL_AnnualPrice          = "CL048283";
        public const String _CL_MonthlyPrice         = "CL048285";
        public const String _CL_NumberContactRecords = "CL048282";
        public const String _CL_OfficeId             = "CL048280";
        public const String _CL_Population           = "CL048287";
        public const String _CL_ProductVersionId     = "CL048270";
        public const String _CL_QuarterlyPrice       = "CL048284";
        public const String _CL_QuotationDate        = "CL048265";
        public const String _CL_QuotationId          = "CL048264";
        public const String _CL_Revenue              = "CL048286";
        public const String _CL_RevenueInteger       = "CL048281";
        public const String _CL_State                = "CL048288";
        public const String _CL_Status               = "CL048266";
        public const String _CL_VoterId              = "CL048267";

        public new TrlCore_Context context
			{
			get	{ return (TrlCore_Context)base.context; }
			}

        protected ExtCore_DescDateTime _QuotationDate = null;
        protected ExtCore_DescDecimal _AnnualPrice = null;
        protected ExtCore_DescDecimal _MonthlyPrice = null;
        protected ExtCore_DescDecimal _QuarterlyPrice = null;
        protected ExtCore_DescDecimal _Revenue = null;
        protected ExtCore_DescInteger _NumberContactRecords = null;
        protected ExtCore_DescInteger _OfficeId = null;
        protected ExtCore_DescInteger _Population = null;
        protected ExtCore_DescInteger _ProductVersionId = null;
        protected ExtCore_DescInteger _QuotationId = null;
        protected ExtCore_DescInteger _RevenueInteger = null;
        protected ExtCore_DescInteger _Status = null;
        protected ExtCore_DescInteger _VoterId = null;
        protected ExtCore_DescString _State = null;

        public TrlCore_SqlTable_Voter  sqlvoter;

        [ColumnDescriptor]
        public ExtCore_DescDateTime QuotationDate
            {
            get {
                if (_QuotationDate == null) {_QuotationDate = CreateDescDateTime(_ID_QuotationDate, _CL_QuotationDate, "QuotationDate");}
                return _QuotationDate;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal AnnualPrice
            {
            get {
                if (_AnnualPrice == null) {_AnnualPrice = CreateDescDecimal(_ID_AnnualPrice, _CL_AnnualPrice, "AnnualPrice", 2);}
                return _AnnualPrice;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal MonthlyPrice
            {
            get {
                if (_MonthlyPrice == null) {_MonthlyPrice = CreateDescDecimal(_ID_MonthlyPrice, _CL_MonthlyPrice, "MonthlyPrice", 2);}
                return _MonthlyPrice;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal QuarterlyPrice
            {
            get {
                if (_QuarterlyPrice == null) {_QuarterlyPrice = CreateDescDecimal(_ID_QuarterlyPrice, _CL_QuarterlyPrice, "QuarterlyPrice", 2);}
                return _QuarterlyPrice;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal Revenue
            {
            get {
                if (_Revenue == null) {_Revenue = CreateDescDecimal(_ID_Revenue, _CL_Revenue, "Revenue", 2);}
                return _Revenue;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger NumberContactRecords
            {
            get {
                if (_NumberContactRecords == null) {_NumberContactRecords = CreateDescInteger(_ID_NumberContactRecords, _CL_NumberContactRecords, "NumberContactRecords");}
                return _NumberContactRecords;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger OfficeId
            {
            get {
                if (_OfficeId == null) {_OfficeId = CreateDescInteger(_ID_OfficeId, _CL_OfficeId, "OfficeId");}
                return _OfficeId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger Population
            {
            get {
                if (_Population == null) {_Population = CreateDescInteger(_ID_Population, _CL_Population, "Population");}
                return _Population;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ProductVersionId
            {
            get {
                if (_ProductVersionId == null) {_ProductVersionId = CreateDescInteger(_ID_ProductVersionId, _CL_ProductVersionId, "ProductVersionId");}
                return _ProductVersionId;
                }
            }

        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger QuotationId
            {
            get {
                if (_QuotationId == null) {_QuotationId = CreateDescInteger_Identity(_ID_QuotationId, _CL_QuotationId, "QuotationId");
                _QuotationId.RegisterLink(new ExtCore_Delegate_OpenExisting(OpenExisting), QuotationId);
                }
                return _QuotationId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger RevenueInteger
            {
            get {
                if (_RevenueInteger == null) {_RevenueInteger = CreateDescInteger(_ID_RevenueInteger, _CL_RevenueInteger, "RevenueInteger");}
                return _RevenueInteger;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger Status
            {
            get {
                if (_Status == null) {_Status = CreateDescInteger(_ID_Status, _CL_Status, "Status");}
                return _Status;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
            {
            get {
                if (_VoterId == null) {_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");}
                return _VoterId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString State
            {
            get {
                if (_State == null) {_State = CreateDescString(_ID_State, _CL_State, "State", 255);}
                return _State;
                }
            }

		#endregion

		#region Tables

		#region HOME_TABLE
		#endregion
		public TrlCore_SqlTable_Quotation(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_Quotation(TrlCore_Context context,
                bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_Quotation(TrlCore_Context context,
                ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
        public TrlCore_SqlTable_Quotation(TrlCore_Context context,
                ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,sqldatabase, flgSelect) {}

        #region SetTableInfo
        public override void SetTableInfo()
			{
			TableName 		 	= "TB048263";
			TableId 			= 48263;
			ViewName			= "viewQuotation";
            DisplayName         = "Quotation";
            SymbolicName        = "Quotation";
			TriggersSupplied	= true;
			RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
			SqlInitialize();
			}
        #endregion
        #region Register Columns
        public override void CreateDescriptors()
            {
            }
        #endregion
        #region DefineConstraints
        public override void DefineConstraints()
            {
            DefineConstraint_Foreign(     ProductVersionId, "TB048273", "CL048271");
            DefineConstraint_Foreign(		VoterId,  "TB005498", "CL005500");

            }
        #endregion
        #region DefineIndexes
        public override void DefineIndexes()
            {
            DefineIndex(VoterId);
            }
        #endregion
        #region GetReflectionInfo ;
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            return (GetType().GetProperties(),
                GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance));
            }
        #endregion
        public override string GetDescription()
            {
            return "Quotation" + " [" + QuotationId.Data + "]";
            }

        #region JoinSearchTables ;
            public override void JoinSearchTables()
            {
                Join_Voter();
                sqlvoter.JoinOuter_Organization();
            }
        #endregion
        #region Primary Tables
        
			[AutoUpdateAttribute]
			[JoinInnerAttribute]
            [JoinLinkage("VoterId","ContactId")]
			[JoinTableReference("sqlvoter")]
			[JoinIdentity("Quotation_Voter")]
			[JoinTableNameAs("Voter_Primary")]
        
			public TrlCore_SqlTable_Voter Join_Voter()
                {
                if (sqlvoter != null) {throw new ExtCore_Exception("redundant join request");}
                sqlvoter = new TrlCore_SqlTable_Voter(context);
                sqlvoter.TableNameAs = "TB008485";
                Join(48268, sqlvoter, VoterId, sqlvoter.ContactId);
                return sqlvoter;
                }
        #endregion
        #region Secondary Tables
        #endregion secondary tables

        #endregion (tables)
        #region ASP.NET Support
        public string TranslateStatus (int intStatus)
			{
			String strReturn = "";

			return strReturn;
			}
#endregion

		}
	}
