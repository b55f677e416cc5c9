using ExtCore;
using System.Reflection;

namespace TrlCore
	{
	/// <seealso cref="ExtCore.ExtCore_SqlTable" />
	/// <seealso cref="ExtCore.ExtCore_SqlTableStaticData" />
	[ AutoUpdate() ]
	[ SqlTable() ]
	public class TrlCore_SqlTable_SocialApplication : ExtCore_SqlTable
		{
		#region "class data"

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;

		protected ExtCore_DescInteger _SocialApplicationId ;
		protected ExtCore_DescString _Description ;

		public const int _ID_Description = 48643 ;
		public const int _ID_SocialApplicationId = 48641 ;

		public const string _CL_Description = "CL048643" ;
		public const string _CL_SocialApplicationId = "CL048641" ;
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
		[ IdentityKey() ]
		[ ColumnDescriptor() ]
		public ExtCore_DescInteger SocialApplicationId
			{
			get
				{
				if (_SocialApplicationId==null)
					{
					_SocialApplicationId = CreateDescInteger_Identity(_ID_SocialApplicationId,_CL_SocialApplicationId,"SocialApplicationId") ;
					_SocialApplicationId.RegisterLink(OpenExisting,SocialApplicationId) ;
					}
				return _SocialApplicationId ;
				}
			}
		[ ColumnDescriptor() ]
		public ExtCore_DescString Description
			{
			get
				{
				if (_Description==null)
					{
					_Description = base.CreateDescString(_ID_Description,_CL_Description,"Description",255) ;
					_Description.RegisterLink
						(
						) ;
					}
				return _Description ;
				}
			}
		#endregion
		#region "class constructors"

		public TrlCore_SqlTable_SocialApplication(TrlCore_Context context) : base(context)
			{
			}
		public TrlCore_SqlTable_SocialApplication(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
			{
			}
		public TrlCore_SqlTable_SocialApplication(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
			{
			}
		public TrlCore_SqlTable_SocialApplication(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
			{
			}
		#endregion
		#region "class methods"

		public override void CreateDescriptors()
			{
			}

		public override void CreateTableExtension()
			{
			if (_TableExtension==null)
				{
				context.global.TableExtensions.GetInstance_SocialApplication(this) ;
				}
			}

		public override void DefineConstraints()
			{
			base.DefineConstraint_Unique
				(
				Description
				) ;
			}

		[ AutoUpdate() ]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			{
			return (GetType().GetProperties(),GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)) ;
			}

		[ AutoUpdate() ]
		public override void RegisterTableReferences()
			{
			}

		public override void SetDefaultOrder()
			{
			SetOrder
				(
				Description,
				SocialApplicationId
				) ;
			}

		public override void SetTableInfo()
			{
			TableName = "TB048640" ;
			TableId = 48640 ;
			ViewName = "viewSocialApplication" ;
			DisplayName = "Social Application" ;
			SymbolicName = "SocialApplication" ;
			TriggersSupplied = true ;

			SqlInitialize() ;

			RegisteredDatabasesOnly = true ;
			RegisterDatabase("License") ;
			}
		#endregion
		}
	}
