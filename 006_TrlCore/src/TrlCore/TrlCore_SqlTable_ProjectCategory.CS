using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

//=================================================
//Support Programs
//=================================================
//  TrlCore_SqlTable_ProjectCategory.StaticData
//  TrlCore_SqlTable_ProjectCategory.SetTableInfo()
//  TrlCore_SqlTable_ProjectCategory.CreateDescriptors()
//  TrlCore_SqlTable_ProjectCategory.CreateTableExtension()
//  TrlCore_SqlTable_ProjectCategory.DefineConstraints()
//  TrlCore_SqlTable_ProjectCategory.DefineIndexes()
//  TrlCore_SqlTable_ProjectCategory.GetReflectionInfo()
//  TrlCore_SqlTable_ProjectCategory.JoinSearchTables()
//  TrlCore_SqlTable_ProjectCategory.Load(ExtCore_SqlConn sqlconn)
//  TrlCore_SqlTable_ProjectCategory.Correct(ExtCore_SqlConn sqlconn)
//  TrlCore_SqlTable_ProjectCategory.SelectRowsForProject(ExtCore_SqlParm sqlparmProjectId)
//  TrlCore_SqlTable_ProjectCategory.Join_Project()
//End of support programs

namespace TrlCore
	{
	[AutoUpdateAttribute]
	[SqlTableAttribute]
	public class TrlCore_SqlTable_ProjectCategory : TrlCore_SqlTable
		{
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		#region Columns
        public const int    _ID_Description   =  21520;
        public const int    _ID_MiscDate1     =  21577;
        public const int    _ID_MiscDate2     =  21578;
        public const int    _ID_MiscDecimal1  =  21579;
        public const int    _ID_MiscDecimal2  =  21580;
        public const int    _ID_MiscDecimal3  =  21581;
        public const int    _ID_MiscDecimal4  =  21582;
        public const int    _ID_MiscInteger1  =  21583;
        public const int    _ID_MiscInteger2  =  21584;
        public const int    _ID_MiscInteger3  =  21585;
        public const int    _ID_MiscInteger4  =  21586;
        public const int    _ID_MiscString1   =  21587;
        public const int    _ID_MiscString2   =  21588;
        public const int    _ID_MiscString3   =  21589;
        public const int    _ID_MiscString4   =  21590;
        public const int    _ID_Note          =  21576;
        public const int    _ID_ProjectCategoryId  =  21518;
        public const int    _ID_ProjectId     =  21530;
        public const int    _ID_TableSection  =  21519;

        public const String _CL_Description   = "CL021520";
        public const String _CL_MiscDate1     = "CL021577";
        public const String _CL_MiscDate2     = "CL021578";
        public const String _CL_MiscDecimal1  = "CL021579";
        public const String _CL_MiscDecimal2  = "CL021580";
        public const String _CL_MiscDecimal3  = "CL021581";
        public const String _CL_MiscDecimal4  = "CL021582";
        public const String _CL_MiscInteger1  = "CL021583";
        public const String _CL_MiscInteger2  = "CL021584";
        public const String _CL_MiscInteger3  = "CL021585";
        public const String _CL_MiscInteger4  = "CL021586";
        public const String _CL_MiscString1   = "CL021587";
        public const String _CL_MiscString2   = "CL021588";
        public const String _CL_MiscString3   = "CL021589";
        public const String _CL_MiscString4   = "CL021590";
        public const String _CL_Note          = "CL021576";
        public const String _CL_ProjectCategoryId  = "CL021518";
        public const String _CL_ProjectId     = "CL021530";
        public const String _CL_TableSection  = "CL021519";

        public new TrlCore_Context context
			{
			get	{ return (TrlCore_Context)base.context; }
			}

        protected ExtCore_DescDateTime _MiscDate1 = null;
        protected ExtCore_DescDateTime _MiscDate2 = null;
        protected ExtCore_DescDecimal _MiscDecimal1 = null;
        protected ExtCore_DescDecimal _MiscDecimal2 = null;
        protected ExtCore_DescDecimal _MiscDecimal3 = null;
        protected ExtCore_DescDecimal _MiscDecimal4 = null;
        protected ExtCore_DescInteger _MiscInteger1 = null;
        protected ExtCore_DescInteger _MiscInteger2 = null;
        protected ExtCore_DescInteger _MiscInteger3 = null;
        protected ExtCore_DescInteger _MiscInteger4 = null;
        protected ExtCore_DescInteger _ProjectCategoryId = null;
        protected ExtCore_DescInteger _ProjectId = null;
        protected ExtCore_DescInteger _TableSection = null;
        protected ExtCore_DescString _Description = null;
        protected ExtCore_DescString _MiscString1 = null;
        protected ExtCore_DescString _MiscString2 = null;
        protected ExtCore_DescString _MiscString3 = null;
        protected ExtCore_DescString _MiscString4 = null;
        protected ExtCore_DescString _Note = null;

        public int intCategoryId = 0;
        public TrlCore_SqlTable_Project  sqlproject;

        [ColumnDescriptor]
        public ExtCore_DescDateTime MiscDate1
            {
            get {
                if (_MiscDate1 == null) {_MiscDate1 = CreateDescDateTime(_ID_MiscDate1, _CL_MiscDate1, "MiscDate1");}
                return _MiscDate1;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDateTime MiscDate2
            {
            get {
                if (_MiscDate2 == null) {_MiscDate2 = CreateDescDateTime(_ID_MiscDate2, _CL_MiscDate2, "MiscDate2");}
                return _MiscDate2;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDecimal1
            {
            get {
                if (_MiscDecimal1 == null) {_MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1");}
                return _MiscDecimal1;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDecimal2
            {
            get {
                if (_MiscDecimal2 == null) {_MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2, _CL_MiscDecimal2, "MiscDecimal2");}
                return _MiscDecimal2;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDecimal3
            {
            get {
                if (_MiscDecimal3 == null) {_MiscDecimal3 = CreateDescDecimal(_ID_MiscDecimal3, _CL_MiscDecimal3, "MiscDecimal3");}
                return _MiscDecimal3;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDecimal4
            {
            get {
                if (_MiscDecimal4 == null) {_MiscDecimal4 = CreateDescDecimal(_ID_MiscDecimal4, _CL_MiscDecimal4, "MiscDecimal4");}
                return _MiscDecimal4;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInteger1
            {
            get {
                if (_MiscInteger1 == null) {_MiscInteger1 = CreateDescInteger(_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1");}
                return _MiscInteger1;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInteger2
            {
            get {
                if (_MiscInteger2 == null) {_MiscInteger2 = CreateDescInteger(_ID_MiscInteger2, _CL_MiscInteger2, "MiscInteger2");}
                return _MiscInteger2;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInteger3
            {
            get {
                if (_MiscInteger3 == null) {_MiscInteger3 = CreateDescInteger(_ID_MiscInteger3, _CL_MiscInteger3, "MiscInteger3");}
                return _MiscInteger3;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInteger4
            {
            get {
                if (_MiscInteger4 == null) {_MiscInteger4 = CreateDescInteger(_ID_MiscInteger4, _CL_MiscInteger4, "MiscInteger4");}
                return _MiscInteger4;
                }
            }

        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger ProjectCategoryId
            {
            get {
                if (_ProjectCategoryId == null) {_ProjectCategoryId = CreateDescInteger_Identity(_ID_ProjectCategoryId, _CL_ProjectCategoryId, "ProjectCategoryId");}
                return _ProjectCategoryId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ProjectId
            {
            get {
                if (_ProjectId == null) {_ProjectId = CreateDescInteger(_ID_ProjectId, _CL_ProjectId, "ProjectId");}
                return _ProjectId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
            {
            get {
                if (_TableSection == null) {_TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    _TableSection.Size = 2;}
                return _TableSection;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString Description
            {
            get {
                if (_Description == null) {_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);}
                return _Description;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString MiscString1
            {
            get {
                if (_MiscString1 == null) {_MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 255);}
                return _MiscString1;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString MiscString2
            {
            get {
                if (_MiscString2 == null) {_MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255);}
                return _MiscString2;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString MiscString3
            {
            get {
                if (_MiscString3 == null) {_MiscString3 = CreateDescString(_ID_MiscString3, _CL_MiscString3, "MiscString3", 255);}
                return _MiscString3;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString MiscString4
            {
            get {
                if (_MiscString4 == null) {_MiscString4 = CreateDescString(_ID_MiscString4, _CL_MiscString4, "MiscString4", 255);}
                return _MiscString4;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString Note
            {
            get {
                if (_Note == null) {_Note = CreateDescString(_ID_Note, _CL_Note, "Note", 64000);}
                return _Note;
                }
            }

		#endregion

		#region Tables

		#region HOME_TABLE
		#endregion
		public TrlCore_SqlTable_ProjectCategory(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_ProjectCategory(TrlCore_Context context,
                bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_ProjectCategory(TrlCore_Context context,
                ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
        public TrlCore_SqlTable_ProjectCategory(TrlCore_Context context,
                ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,sqldatabase, flgSelect) {}

        #region SetTableInfo
        public override void SetTableInfo()
			{
			TableName 		 	= "TB021521";
			TableId 			= 21521;
			ViewName			= "viewProjectCategory";
            DisplayName         = "Project Category";
            SymbolicName        = "ProjectCategory";
			TriggersSupplied	= true;
			SqlInitialize();
			}
        #endregion
        #region Register Columns
        public override void CreateDescriptors()
            {
            }
        #endregion
        #region CreateTableExtension
        public override void CreateTableExtension()
            {
            if (_TableExtension == null)
                {context.global.TableExtensions.GetInstance_ProjectCategory(this); } 
            }
        #endregion
        #region Define Constraints
        public override void DefineConstraints()
            {
            DefineConstraint_Unique(            ProjectId, Description );
            DefineConstraint_Unique(            ProjectId, ProjectCategoryId );
            DefineConstraint_Foreign(           ProjectId, "TB049554", "CL049556");
            }
        #endregion
        #region DefineIndexes
        public override void DefineIndexes()
            {
            }
        #endregion
        #region GetReflectionInfo ;
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            return (GetType().GetProperties(),
                    GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            }
        #endregion

        #region JoinSearchTables ;
        public override void JoinSearchTables()
            {
            Join_Project();
            }
        #endregion
        #region Load
        public override void Load(ExtCore_SqlConn sqlconn)
            {
            }
        #endregion
        #region Correct
        public override void Correct(ExtCore_SqlConn sqlconn)            
            {
            }
        #endregion
        public string SelectRowsForProject(ExtCore_SqlParm sqlparmProjectId)
            {
            Where(          ProjectId, "=", sqlparmProjectId);
            SetOrder(       Description);
            SetSqlSelect();
            return strSql;
            }
        #region Primary Tables
        
        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkage("ProjectId", "ProjectId")]
        [JoinTableReference("sqlproject")]
        [JoinIdentity("Task_Project")]

			public TrlCore_SqlTable_Project Join_Project()
                {
                if (sqlproject != null) {throw new ExtCore_Exception("redundant join request");}
                sqlproject = new TrlCore_SqlTable_Project(context);
                Join(49681, sqlproject, ProjectId, sqlproject.ProjectId);
                return sqlproject;
                }
        #endregion
        #region Secondary Tables
        #endregion secondary tables
        #endregion (tables)
        }
	}
