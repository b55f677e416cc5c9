/*
 * Defines the DeployItem table of named entries per release. Each row has an identity key, a
 * required ReleaseId, a nullable ParentId that points at another row of the same table, a nullable
 * DeployContentId that points at a DeployContent row, a name and a folder flag. DefineConstraints
 * declares these foreign keys and makes names unique within one release and parent.
 * JoinOuter_DeployContent attaches a DeployContent table through an outer join and keeps it in
 * sqldeploycontent. SelectRowsForRelease builds the select for one release, and SetTableInfo sets
 * the metadata, registers the License database and calls SqlInitialize.
 */
using System;
using System.Reflection ; // PropertyInfo, FieldInfo
using ExtCore;

namespace TrlCore
{
    [SqlTable] [AutoUpdate]
    public class TrlCore_SqlTable_DeployItem : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so one instance is shared by every DeployItem table object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected /* class */ ExtCore_DescBool _IsFolder;
        public const int _ID_IsFolder = 57589 ;
        public const string _CL_IsFolder = "CL057589" ;
        /// <summary>
        /// Same object as base.context, exposed as TrlCore_Context.
        /// </summary>
        public /* lass */ new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }



        protected ExtCore_DescInteger _DeployItemId;
        protected ExtCore_DescInteger _DeployContentId;
        protected ExtCore_DescInteger _ParentId;
        protected ExtCore_DescInteger _ReleaseId;



        public const int _ID_DeployItemId = 57586;
        public const int _ID_DeployContentId = 57590;
        public const int _ID_ParentId = 57588;
        public const int _ID_ReleaseId = 57587;



        public const string _CL_DeployItemId = "CL057586";
        public const string _CL_DeployContentId = "CL057590";
        public const string _CL_ParentId = "CL057588";
        public const string _CL_ReleaseId = "CL057587";



        ///////////////////////////
        // Public Data Components
        ///////////////////////////



        [ColumnDescriptor] public /* lass */ ExtCore_DescBool IsFolder
        {
            get
            {
                if (_IsFolder == null)
                {
                    _IsFolder = CreateDescBool( _ID_IsFolder , _CL_IsFolder , nameof(IsFolder) ) ;
                }
                return _IsFolder ;
            }
        }
        [IdentityKey] [ColumnDescriptor] public /* lass */ ExtCore_DescInteger DeployItemId
        {
            get
            {
                if (_DeployItemId == null)
                {
                    // Created on first read and cached; ParentId in other rows refers to this
                    // column.
                    _DeployItemId = CreateDescInteger_Identity( _ID_DeployItemId , _CL_DeployItemId , nameof(DeployItemId) ) ;
                }
                return _DeployItemId ;
            }
        }


        [ColumnDescriptor] public /* lass */ ExtCore_DescInteger DeployContentId
        {
            get
            {
                if (_DeployContentId == null)
                {
                    _DeployContentId = CreateDescInteger(_ID_DeployContentId, _CL_DeployContentId, nameof(DeployContentId)) ;
                    // NullAllowed is set once at creation, so an item can have no content row, and
                    // the outer join in JoinOuter_DeployContent still returns such items.
                    _DeployContentId.NullAllowed = true ;
                }
                return _DeployContentId ;
            }
        }
        [ColumnDescriptor] public /* lass */ ExtCore_DescInteger ParentId
        {
            get
            {
                if (_ParentId == null)
                {
                    _ParentId = CreateDescInteger(_ID_ParentId, _CL_ParentId, nameof(ParentId)) ;
                    // Null when the item has no parent row.
                    _ParentId.NullAllowed = true ;
                }
                return _ParentId ;
            }
        }
        [ColumnDescriptor] public /* lass */ ExtCore_DescInteger ReleaseId
        {
            get
            {
                if (_ReleaseId == null)
                {
                    // Unlike the two other reference columns, ReleaseId is left non-null.
                    _ReleaseId = CreateDescInteger(_ID_ReleaseId, _CL_ReleaseId, nameof(ReleaseId)) ;
                }
                return _ReleaseId ;
            }
        }


        protected ExtCore_DescString _Name;
        public const int _ID_Name = 57591 ;
        public const string _CL_Name = "CL057591" ;
        [ColumnDescriptor] public /* lass */ ExtCore_DescString Name
        {
            get
            {
                if (_Name == null)
                {
                    _Name = CreateDescString( _ID_Name , _CL_Name , nameof(Name) , 255 ) ;
                }
                return _Name ;
            }
        }



        /// <summary>
        /// Null until JoinOuter_DeployContent assigns the joined table; once it is set, a second
        /// join request throws.
        /// </summary>
        public /* TrlCore_SqlTable_DeployContent */ TrlCore_SqlTable_DeployContent sqldeploycontent { get; set; }
        



        public TrlCore_SqlTable_DeployItem(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_DeployItem(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_DeployItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base ( context , sqldatabase ) {}
        public TrlCore_SqlTable_DeployItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base ( context , sqldatabase , flgSelect ) {}



        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_DeployItem(this);
            }
        }



        public /* TrlCore_SqlTable_DeployItem */ override void DefineConstraints()
        {
            DefineConstraint_Foreign(ReleaseId, "TB021511" , "CL021512" ) ;

            // TB057585 is this table's own name, so ParentId refers to another DeployItem row;
            // TB057593 and CL057598 are DeployContent's TableName and identity column name.
            DefineConstraint_Foreign(ParentId, "TB057585" , _CL_DeployItemId ) ;
            DefineConstraint_Foreign(DeployContentId, "TB057593" , "CL057598" ) ;
            // Names must differ among items that share a release and a parent; two entries called
            // "bin" under the same parent in one release conflict.
            DefineConstraint_Unique
            (
                ReleaseId ,
                ParentId ,
                Name
            ) ;
        }



        public override String GetDescription()
        {
            // Built from RecordID, not from DeployItemId or Name.
            return "Build Item [" + RecordID.ToString() + "]" ;
        }



        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) /* TrlCore_SqlTable */ GetReflectionInfo()
        {
            // Public properties and all instance fields of the runtime type, the same pair the
            // other table classes return.
            return ( GetType().GetProperties() , GetType().GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) ) ;
        }



        public /* TrlCore_SqlTable_DeployContent */ TrlCore_SqlTable_DeployContent JoinOuter_DeployContent()
        {
            // Each table object can join DeployContent only once.
            if (sqldeploycontent != null)
            {
                throw new ExtCore_Exception("redundant join request") ;
            }
            sqldeploycontent = new TrlCore_SqlTable_DeployContent(context) ;
            // The join matches this table's DeployContentId with the new table's DeployContentId,
            // and 57592 is passed as its sequence argument; callers use the returned object to
            // read the joined columns.
            base.JoinOuter(57592 /*sequence*/ , sqldeploycontent ,  DeployContentId , sqldeploycontent.DeployContentId ) ;
            return sqldeploycontent ;
        }



        [AutoUpdate]
        public override void RegisterTableReferences() { }


        public /* String */ String SelectRowsForRelease(ExtCore_SqlParm sqlparmReleaseId, String strOrder)
        {
            // Adds the ReleaseId condition through the parameter object, not an inlined value.
            Where(ReleaseId, "=", sqlparmReleaseId) ;
            // Only null falls back to ordering by DeployItemId's column name; an empty string is
            // passed on unchanged.
            if (strOrder == null)
            {
                strOrder = _CL_DeployItemId ;
            }
            // this. is needed because the parameter has the same name as the member it sets.
            this.strOrder = strOrder  ;
            // Builds the statement from the condition and order set above, and the text is then
            // read back from strSql.
            SetSqlSelect() ;
            return ( strSql ) ;
        }



        public override void SetTableInfo()
        {
            TableName = "TB057585" ;
            TableId = 57585 ;
            ViewName = "viewDeployItem" ;
            DisplayName = "Deploy Item" ;
            SymbolicName = "DeployItem" ;
            TriggersSupplied = true ;
            RegisteredDatabasesOnly = true ;

            RegisterDatabase("License") ;
            // Runs last, after every table property and the License registration are set.
            SqlInitialize() ;
        }
    }
}
