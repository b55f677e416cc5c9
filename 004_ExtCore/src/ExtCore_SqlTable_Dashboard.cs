/*
 * Describes a per-user dashboard table to the ExtCore_SqlTable base: fixed metadata, a foreign key
 * to the user table, a four-column uniqueness rule, two indexes and lazily built column
 * descriptors. The ReadConditional overloads and SelectUserId load WHERE filters onto the instance
 * before the base's SqlReadConditional or SetSqlSelect uses them. UseCount is a virtual column
 * whose value comes from a SQL subquery that GetDerivation_UseCount builds.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace ExtCore
{
    [Copyright("Copyright (c) SybeTro Campaign Services, Inc.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_Dashboard : ExtCore_SqlTable
    {
        #region Constructors

        /// <summary>
        /// The constructors only forward their arguments to the matching base constructor.
        /// </summary>
        public ExtCore_SqlTable_Dashboard(ExtCore_Context context) : base(context)
        {
        }


        public ExtCore_SqlTable_Dashboard(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }


        public ExtCore_SqlTable_Dashboard(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }


        public ExtCore_SqlTable_Dashboard(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion

        #region Methods

        public override void CreateDescriptors()
        {
        }


        public override void DefineConstraints()
        {
            this.DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");  // ** This constraint accounts for the Deferred createion of UserId in UserTable **
            // No two rows may share the same UserId, Type, TableType and Name, so each user's
            // dashboard names are unique within a type and table type.
            this.DefineConstraint_Unique(UserId, Type, TableType, Name);
        }


        public override void DefineIndexes()
        {
            // Covers the same three columns in two orders, one led by UserId and one led by Type,
            // so lookups can start from either column.
            this.DefineIndex(UserId, Type, Name);
            this.DefineIndex(Type, Name, UserId);
        }

        /// <summary>
        /// Builds the SQL text for the virtual UseCount column. StringFromRelation forms a
        /// condition relating this table's DashboardId to column CL053109, and the result is
        /// wrapped as a scalar subquery of the form "(SELECT COUNT (*) FROM &lt;user table&gt;
        /// WHERE &lt;condition&gt;)" that counts the matching user rows.
        /// </summary>
        public string GetDerivation_UseCount()
        {
            var condition1 = ExtCore_SqlTable.StringFromRelation(@context, DashboardId, "=", "CL053109", false);
            return $@"(SELECT COUNT (*) FROM {ExtCore_TableNames.User} WHERE {condition1})";

        }

        /// <summary>
        /// Returns the name followed by the id in brackets, so Name "Sales" with DashboardId 12
        /// gives "Sales [12]".
        /// </summary>
        public override string GetDescription()
        {
            return Name.Text + " [" + DashboardId.Data.ToString() + "]";
        }

        /// <summary>
        /// Returns the runtime type's public properties and its public and non-public instance
        /// fields, which excludes static members and const values.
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
        /// Looks up the logged-on user's dashboard of type intType that has TableType 0 and name
        /// strName, and returns the count from SqlReadConditional. These four filters are exactly
        /// the unique constraint, so while it holds the count is 0 or 1.
        /// </summary>
        public int ReadConditional(ExtCore_SqlConn sqlconn, int intType, string strName)
        {
            // AltWhere opens the filter and each AltWhereAnd that follows extends it with AND.
            this.AltWhere(this.UserId, "=", this.context.@global.LogonUserIdFromUserTable);
            this.AltWhereAnd(this.Type, "=", intType);
            this.AltWhereAnd(this.TableType, "=", 0); // not associated with table
            this.AltWhereAnd(this.Name, "=", strName);

            int intCount = this.SqlReadConditional(sqlconn);

            return intCount;

        } // ReadConditional() - Type/Name


        /// <summary>
        /// Looks up the logged-on user's dashboard whose TableType equals intTableID and whose name
        /// is strName, and returns the count from SqlReadConditional.
        /// </summary>
        public int ReadConditional(ExtCore_SqlConn sqlconn, int intType, int intTableID, string strName)
        {
            this.AltWhere(this.UserId, "=", this.context.@global.LogonUserIdFromUserTable);
            this.AltWhereAnd(this.TableType, "=", intTableID);
            this.AltWhereAnd(this.Name, "=", strName);

            int intCount = this.SqlReadConditional(sqlconn);

            return intCount;

        } // ReadConditional() - TableType/Name


        /// <summary>
        /// Registers no related tables; the body holds only marker comments.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
            //>>>START SPECIAL ALL
            //>>>START SPECIAL RelatedTable
            //>>>END SPECIAL ALL
        } // RegisterRelatedTables()
        

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
            //>>>START SPECIAL ALL
            //>>>START SPECIAL TableReferenceRegisterStatement
            //>>>END SPECIAL TableReferenceRegisterStatement
            //>>>END SPECIAL ALL
        } // RegisterTableReferences()


        [AutoUpdate()]
        public override void RegisterViewModels()
        {
            //>>>START SPECIAL ALL
            //>>>END SPECIAL ALL
        } // RegisterViewModels()

        
        /// <summary>
        /// Uses Where with an ExtCore_SqlParm rather than the AltWhere calls. SetSqlSelect then
        /// builds the statement, and the inherited strSql it leaves is what gets returned.
        /// </summary>
        public string SelectUserId(ExtCore_SqlParm sqlparmUserId)
        {
            this.Where(this.UserId, "=", sqlparmUserId);
            this.SetSqlSelect();

            return strSql;
        }


        /// <summary>
        /// Also sets SkipExport, which none of the other tables here sets, and calls SqlInitialize
        /// last as the others do.
        /// </summary>
        public override void SetTableInfo()
        {
            // Set immutable info.
            this.TableName = ExtCore_TableNames.Dashboard;
            this.TableId = 7618;
            this.ViewName = "viewDashboard";
            this.DisplayName = "Dashboard";
            this.SymbolicName = "Dashboard";
            this.TriggersSupplied = true;
            this.SkipExport = true;

            this.SqlInitialize();

        } // SetTableInfo()

        #endregion

        #region Methods - Normal

        #endregion


        #region Collections - Static

        /// <summary>
        /// Static, so every Dashboard instance shares this one object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #endregion

        #region Collections - Instance

        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        #endregion

        #region  Context

        public ExtCore_Context context { get { return base.context; } }

        #endregion

        #region Columns
        
        /// <summary>
        /// Backing fields stay null until their properties are first read.
        /// </summary>
        protected ExtCore_DescBool _IsTemplate;
        protected ExtCore_DescDateTime _DateCreated;
        protected ExtCore_DescDateTime _DateUpdated;
        protected ExtCore_DescInteger _DashboardId;
        protected ExtCore_DescInteger _TableType;
        protected ExtCore_DescInteger _Type;
        protected ExtCore_DescInteger _UseCount;
        protected ExtCore_DescInteger _UserId;
        protected ExtCore_DescString _Name;
        protected ExtCore_DescXml _XML;


        public const int _ID_DashboardId = 6040;
        public const int _ID_DateCreated = 7616;
        public const int _ID_DateUpdated = 6042;
        public const int _ID_IsTemplate = 6436;
        public const int _ID_Name = 6041;
        public const int _ID_TableType = 53110;
        public const int _ID_Type = 6039;
        public const int _ID_UseCount = 53111;
        public const int _ID_UserId = 7617;
        public const int _ID_XML = 6438;

        public const string _CL_DashboardId = "CL006040";
        public const string _CL_DateCreated = "CL007616";
        public const string _CL_DateUpdated = "CL006042";
        public const string _CL_IsTemplate = "CL006436";
        public const string _CL_Name = "CL006041";
        public const string _CL_TableType = "CL053110";
        public const string _CL_Type = "CL006039";
        public const string _CL_UseCount = "CL053111";
        public const string _CL_UserId = "CL007617";
        public const string _CL_XML = "CL006438";
        /// <summary>
        /// The RestoreOnStartup pair follows the same pattern, with 6439 becoming "CL006439".
        /// </summary>
        public const string _CL_RestoreOnStartup = "CL006439";
        public const int _ID_RestoreOnStartup = 6439;

        /// <summary>
        /// The IsTemplate descriptor is given the entity name "Share" when it is first created.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IsTemplate
        {
            get
            {
                if (this._IsTemplate == null)
                {
                    this._IsTemplate = this.CreateDescBool(_ID_IsTemplate, _CL_IsTemplate, "IsTemplate");
                    this._IsTemplate.EntityName = "Share";
                }
                return this._IsTemplate;
            } // get
        } // IsTemplate


        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (this._DateCreated == null)
                {
                    this._DateCreated = this.CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                }
                return this._DateCreated;
            } // get
        } // DateCreated


        [ColumnDescriptor]
        public ExtCore_DescDateTime DateUpdated
        {
            get
            {
                if (this._DateUpdated == null)
                {
                    this._DateUpdated = this.CreateDescDateTime(_ID_DateUpdated, _CL_DateUpdated, "DateUpdated");
                }
                return this._DateUpdated;
            } // get
        } // DateUpdated


        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger DashboardId
        {
            get
            {
                if (this._DashboardId == null)
                {
                    this._DashboardId = this.CreateDescInteger_Identity(_ID_DashboardId, _CL_DashboardId, "DashboardId");
                }
                return this._DashboardId;
            } // get
        } // DashboardId


        [ColumnDescriptor]
        public ExtCore_DescInteger TableType
        {
            get
            {
                if (this._TableType == null)
                {
                    this._TableType = this.CreateDescInteger(_ID_TableType, _CL_TableType, "TableType");
                }
                return this._TableType;
            } // get
        } // TableType


        [ColumnDescriptor]
        public ExtCore_DescInteger Type
        {
            get
            {
                if (this._Type == null)
                {
                    this._Type = this.CreateDescInteger(_ID_Type, _CL_Type, "Type");
                }
                return this._Type;
            } // get
        } // Type


        /// <summary>
        /// Marked VirtualColumnDescriptor and given GetDerivation_UseCount as a method group, so
        /// the descriptor can request the subquery text when it needs it.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger UseCount
        {
            get
            {
                if (this._UseCount == null)
                {
                    this._UseCount = this.CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount);
                }
                return this._UseCount;
            } // get
        } // UseCount


        /// <summary>
        /// A plain integer, but DefineConstraints ties it to the user table and both
        /// ReadConditional overloads limit it to the logged-on user.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (this._UserId == null)
                {
                    this._UserId = this.CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
                }
                return this._UserId;
            } // get
        } // UserId


        [ColumnDescriptor]
        public ExtCore_DescString Name
        {
            get
            {
                if (this._Name == null)
                {
                    this._Name = this.CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                }
                return this._Name;
            } // get
        } // Name


        /// <summary>
        /// The largest column here, created by CreateDescXml with size 64000.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescXml XML
        {
            get
            {
                if (this._XML == null)
                {
                    this._XML = this.CreateDescXml(_ID_XML, _CL_XML, "XML", 64000);
                }
                return this._XML;
            } // get
        } // XML

        #endregion
    } // ExtCore_SqlTable_Dashboard
} // Namespace
