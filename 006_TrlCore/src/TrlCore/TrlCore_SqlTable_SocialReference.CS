using ExtCore;
using System.Reflection;

namespace TrlCore
	{
	/// <summary>
	/// Class that represents a social reference connecting the social user record with an application
	/// </summary>
	/// <seealso cref="ExtCore.ExtCore_SqlTable" />
	/// <seealso cref="ExtCore.ExtCore_SqlTableStaticData" />
	[ AutoUpdate() ]
	[ SqlTable() ]
	public class TrlCore_SqlTable_SocialReference : ExtCore_SqlTable
		{
		#region "class data"

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;

		protected ExtCore_DescInteger _MetaDatabaseId ;
		protected ExtCore_DescInteger _SocialApplicationId ;
		protected ExtCore_DescInteger _SocialReferenceId ;
		protected ExtCore_DescInteger _SocialUserId ;

		public const int _ID_MetaDatabaseId = 48638 ;
		public const int _ID_SocialApplicationId = 48644 ;
		public const int _ID_SocialReferenceId = 48637 ;
		public const int _ID_SocialUserId = 48636 ;

		public const string _CL_MetaDatabaseId = "CL048638" ;
		public const string _CL_SocialApplicationId = "CL048644" ;
		public const string _CL_SocialReferenceId = "CL048637" ;
		public const string _CL_SocialUserId = "CL048636" ;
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
		public ExtCore_DescInteger MetaDatabaseId
			{
			get
				{
				if (_MetaDatabaseId==null)
					{
					_MetaDatabaseId = CreateDescInteger(_ID_MetaDatabaseId,_CL_MetaDatabaseId,"MetaDatabaseId") ;
					}
				return _MetaDatabaseId ;
				}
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
		public ExtCore_DescInteger SocialReferenceId
			{
			get
				{
				if (_SocialReferenceId==null)
					{
					_SocialReferenceId = CreateDescInteger_Identity(_ID_SocialReferenceId,_CL_SocialReferenceId,"SocialReferenceId") ;
					}
				return _SocialReferenceId ;
				}
			}
		[ ColumnDescriptor() ]
		public ExtCore_DescInteger SocialUserId
			{
			get
				{
				if (_SocialUserId==null)
					{
					_SocialUserId = CreateDescInteger(_ID_SocialUserId,_CL_SocialUserId,"SocialUserId") ;
					}
				return _SocialUserId ;
				}
			}
		#endregion
		#region "join tables"

		public TrlCore_SqlTable_MetaDatabase sqlmetadatabase ;
		public TrlCore_SqlTable_SocialApplication sqlsocialapplication ;
		public TrlCore_SqlTable_SocialUser sqlsocialuser ;
		#endregion
		#region "class constructors"

		public TrlCore_SqlTable_SocialReference(TrlCore_Context context) : base(context)
			{
			}
		public TrlCore_SqlTable_SocialReference(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
			{
			}
		public TrlCore_SqlTable_SocialReference(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
			{
			}
		public TrlCore_SqlTable_SocialReference(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
			{
			}
		#endregion
		#region "class methods"

		public override void CreateDescriptors()
			{
			}

		public override void DefineConstraints()
			{
			DefineConstraint_Unique(SocialUserId,SocialApplicationId) ;
			DefineConstraint_Foreign(SocialUserId,"TB048652","CL048655") ;
			DefineConstraint_Foreign(MetaDatabaseId,ExtCore_TableNames.MetaDatabase,"CL008432") ;
			DefineConstraint_Foreign(SocialApplicationId,"TB048640","CL048641") ;
			}

		public override void DefineIndexes()
			{
			}

		[ AutoUpdate() ]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			{
			return (GetType().GetProperties(),GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)) ;
			}

		[ JoinInner() ]
		[ JoinLinkage("MetaDatabaseId","DatabaseId") ]
		[ JoinTableReference("sqlmetadatabase") ]
		[ JoinIdentity("SocialReference_MetaDatabase") ]
		public TrlCore_SqlTable_MetaDatabase Join_MetaDatabase()
			{
			if(sqlmetadatabase!=null) throw new ExtCore_Exception("redundant join request") ;
		
			sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context,sqldatabase) ;
			Join(48657,sqlmetadatabase,MetaDatabaseId,sqlmetadatabase.DatabaseId) ;
			return sqlmetadatabase ;
			}

		[ JoinInner() ]
		[ JoinLinkage("SocialApplicationId","SocialApplicationId") ]
		[ JoinTableReference("sqlsocialapplication") ]
		[ JoinIdentity("SocialReference_SocialApplication") ]
		public TrlCore_SqlTable_SocialApplication Join_SocialApplication()
			{
			if(sqlsocialapplication!=null) throw new ExtCore_Exception("redundant join request") ;
		
			sqlsocialapplication = new TrlCore_SqlTable_SocialApplication(context,sqldatabase) ;
			Join(48659,sqlsocialapplication,SocialApplicationId,sqlsocialapplication.SocialApplicationId) ;
			return sqlsocialapplication ;
			}

		[ JoinInner() ]
		[ JoinLinkage("SocialUserId","SocialUserSiteId") ]
		[ JoinTableReference("sqlsocialuser") ]
		[ JoinIdentity("SocialReference_SocialUser") ]
		public TrlCore_SqlTable_SocialUser Join_SocialUser()
			{
			if(sqlsocialuser!=null) throw new ExtCore_Exception("redundant join request") ;
		
			sqlsocialuser = new TrlCore_SqlTable_SocialUser(context,sqldatabase) ;
			Join(48658,sqlsocialuser,SocialUserId,sqlsocialuser.SocialUserSiteId) ;
			return sqlsocialuser ;
			}

		public override void JoinSearchTables()
			{
			Join_MetaDatabase() ;
			Join_SocialApplication() ;
			Join_SocialUser() ;
			sqlsocialuser.Join_SocialSite() ;
			}

		[ AutoUpdate() ]
		public override void RegisterTableReferences()
			{
			}

		public override void SetDefaultOrder()
			{
			SetOrder
				(
				sqlsocialuser.sqlsocialsite.Description,
				sqlsocialuser.SocialUserSiteId,
				SocialReferenceId
				) ;
			}

		public override void SetTableInfo()
			{
			TableName = "TB048639" ;
			TableId = 48639 ;
			ViewName = "viewSocialSiteReference" ;
			DisplayName = "Social Reference" ;
			SymbolicName = "SocialReference" ;
			TriggersSupplied = true ;

			SqlInitialize() ;

			RegisteredDatabasesOnly = true ;
			RegisterDatabase("License") ;
			}
		#endregion
		}
	}
