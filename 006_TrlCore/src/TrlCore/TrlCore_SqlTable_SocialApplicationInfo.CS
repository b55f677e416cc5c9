using ExtCore;
using System.Reflection;

namespace TrlCore
	{
	/// <seealso cref="ExtCore.ExtCore_SqlTable" />
	/// <seealso cref="ExtCore.ExtCore_SqlTableStaticData" />
	[ AutoUpdate() ]
	[ SqlTable() ]
	public class TrlCore_SqlTable_SocialApplicationInfo : ExtCore_SqlTable
		{
		#region "class data"

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;

		protected ExtCore_DescInteger _SocialApplicationId ;
		protected ExtCore_DescInteger _SocialApplicationInfoId ;
		protected ExtCore_DescInteger _SocialSiteId ;
		protected ExtCore_DescString _SiteApplicationInfo ;

		public const int _ID_SiteApplicationInfo = 48663 ;
		public const int _ID_SocialApplicationId = 48662 ;
		public const int _ID_SocialApplicationInfoId = 48660 ;
		public const int _ID_SocialSiteId = 48661 ;

		public const string _CL_SiteApplicationInfo = "CL048663" ;
		public const string _CL_SocialApplicationId = "CL048662" ;
		public const string _CL_SocialApplicationInfoId = "CL048660" ;
		public const string _CL_SocialSiteId = "CL048661" ;
		#endregion
		#region "class properties"

		public new TrlCore_Context context
			{
			get { return ((TrlCore_Context)(base.context)) ; }
			}
		public override ExtCore_SqlTableStaticData StaticData
			{
			get { return _StaticData ; }
			}
		[ ColumnDescriptor() ]
		public ExtCore_DescInteger SocialApplicationId
			{
			get
				{
				if (_SocialApplicationId==null)
					{
					_SocialApplicationId = CreateDescInteger(_ID_SocialApplicationId,_CL_SocialApplicationId,"SocialApplicationId") ;
					}
				return _SocialApplicationId ;
				}
			}
		[ IdentityKey() ]
		[ ColumnDescriptor() ]
		public ExtCore_DescInteger SocialApplicationInfoId
			{
			get
				{
				if (_SocialApplicationInfoId==null)
					{
					_SocialApplicationInfoId = base.CreateDescInteger_Identity(_ID_SocialApplicationInfoId,_CL_SocialApplicationInfoId,"SocialApplicationInfoId") ;
					_SocialApplicationInfoId.RegisterLink
						(
						) ;
					}
				return _SocialApplicationInfoId ;
				}
			}
		[ ColumnDescriptor() ]
		public ExtCore_DescInteger SocialSiteId
			{
			get
				{
				if (_SocialSiteId==null)
					{
					_SocialSiteId = CreateDescInteger(_ID_SocialSiteId,_CL_SocialSiteId,"SocialSiteId") ;
					}
				return _SocialSiteId ;
				}
			}
		[ ColumnDescriptor() ]
		public ExtCore_DescString SiteApplicationInfo
			{
			get
				{
				if (_SiteApplicationInfo==null)
					{
					_SiteApplicationInfo = CreateDescString(_ID_SiteApplicationInfo,_CL_SiteApplicationInfo,"SiteApplicationInfo",255) ;
					}
				return _SiteApplicationInfo ;
				}
			}
		#endregion
		#region "join tables"

		public TrlCore_SqlTable_SocialApplication sqlsocialapplication ;
		public TrlCore_SqlTable_SocialSite sqlsocialsite ;
		#endregion
		#region "class constructors"

		public TrlCore_SqlTable_SocialApplicationInfo(TrlCore_Context context) : base(context)
			{
			}
		public TrlCore_SqlTable_SocialApplicationInfo(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
			{
			}
		public TrlCore_SqlTable_SocialApplicationInfo(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
			{
			}
		public TrlCore_SqlTable_SocialApplicationInfo(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
			{
			}
		#endregion
		#region "class methods"

		public override void CreateDescriptors()
			{
			}

		public override void DefineConstraints()
			{
			DefineConstraint_Unique(SocialSiteId,SocialApplicationId) ;
			}

		[ AutoUpdate() ]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			{
			return (GetType().GetProperties(),GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)) ;
			}

		[ AutoUpdate() ]
		[ JoinInner() ]
		[ JoinLinkage("SocialApplicationId","SocialApplicationId") ]
		[ JoinTableReference("sqlsocialapplication") ]
		[ JoinIdentity("SocialApplInfo_SocialApplication") ]
		public TrlCore_SqlTable_SocialApplication Join_SocialApplication()
			{
			if(sqlsocialapplication!=null) throw new ExtCore_Exception("redundant join request") ;
		
			sqlsocialapplication = new TrlCore_SqlTable_SocialApplication(context,sqldatabase) ;
			Join(48667,sqlsocialapplication,SocialApplicationId,sqlsocialapplication.SocialApplicationId) ;
			return sqlsocialapplication ;
			}

		[ AutoUpdate() ]
		[ JoinInner() ]
		[ JoinLinkage("SocialSiteId","SocialSiteId") ]
		[ JoinTableReference("sqlsocialsite") ]
		[ JoinIdentity("SocialApplInfo_SocialSite") ]
		public TrlCore_SqlTable_SocialSite Join_SocialSite()
			{
			if(sqlsocialsite!=null) throw new ExtCore_Exception("redundant join request") ;
		
			sqlsocialsite = new TrlCore_SqlTable_SocialSite(context,sqldatabase) ;
			Join(48666,sqlsocialsite,SocialSiteId,sqlsocialsite.SocialSiteId) ;
			return sqlsocialsite ;
			}

		public override void JoinSearchTables()
			{
			Join_SocialSite() ;
			Join_SocialApplication() ;
			}

		public override void SetDefaultOrder()
			{
			SetOrder
				(
				sqlsocialsite.Description,
				sqlsocialapplication.Description,
				SocialSiteId
				) ;
			}

		public override void SetTableInfo()
			{
			TableName = "TB048664" ;
			TableId = 48664 ;
			ViewName = "viewSocialApplicationInfo" ;
			DisplayName = "Social Application Info" ;
			SymbolicName = "SocialApplicationInfo" ;
			TriggersSupplied = true ;

			SqlInitialize() ;

			RegisteredDatabasesOnly = true ;
			RegisterDatabase("License") ;
			}
		#endregion
		}
	}
