using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_StateExpenditureCategory : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _StateExpenditureCategoryId = null;
        protected ExtCore_DescInteger _StateId = null;
        protected ExtCore_DescString  _Description = null;
        protected ExtCore_DescString  _ExpenditureCode = null;

        //  _StaticData is used to record common data is a carefuly defined was
        //          we never reinitialize this value.

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      The following constants are used for the compile-time constant
        //      Field.ID = ? - and - Field.Cl = "Cl???"

        public const int _ID_Description = 46035 ;
        public const int _ID_ExpenditureCode = 46034 ;
        public const int _ID_StateExpenditureCategoryId = 46032 ;
        public const int _ID_StateId = 46033 ;
        public const string _CL_Description = "CL046035";
        public const string _CL_ExpenditureCode = "CL046034";
        public const string _CL_StateExpenditureCategoryId = "CL046032";
        public const string _CL_StateId = "CL046033";

        //  Define convenience values for the provided acess pattern

        public TrlCore_SqlTable_State   sqlstate = null ;

        public TrlCore_Context  context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger StateExpenditureCategoryId
        {
            get
            {
                if (_StateExpenditureCategoryId == null)
                {
                    _StateExpenditureCategoryId = this.CreateDescInteger_Identity(_ID_StateExpenditureCategoryId, _CL_StateExpenditureCategoryId, "StateExpenditureCategoryId");
                }

                return (_StateExpenditureCategoryId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger StateId
        {
            get
            {
                if (_StateId == null)
                {
                    _StateId = this.CreateDescInteger(_ID_StateId, _CL_StateId, "StateId");
                    _StateId.RegisterLink();
                }

                return (_StateId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                    _Description.RegisterLink();
                }

                return (_Description);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ExpenditureCode
        {
            get
            {
                if (_ExpenditureCode == null)
                {
                    _ExpenditureCode = this.CreateDescString(_ID_ExpenditureCode, _CL_ExpenditureCode, "ExpenditureCode", 255);
                }

                return (_ExpenditureCode);
            }
        }

        //  Constructors:

        public TrlCore_SqlTable_StateExpenditureCategory(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_StateExpenditureCategory(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_StateExpenditureCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_StateExpenditureCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_StateExpenditureCategory(this);
            }
        }

        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(StateId, ExpenditureCode);
            this.DefineConstraint_Unique(StateId, Description);

            this.DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("StateId", "StateId")]
        [JoinTableReference("sqlstate")]
        public TrlCore_SqlTable_State Join_State()
        {
            if (sqlstate != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_StateExpenditureCategory.CS", nameof(Join_State), 126);
            }

            sqlstate = new TrlCore_SqlTable_State(context);
            this.Join(sqlstate, StateId, sqlstate.StateId);

            return (sqlstate);
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("StateId", "StateId")]
        [JoinTableReference("sqlstate")]
        public TrlCore_SqlTable_State JoinOuter_State()
        {
            if (sqlstate != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_StateExpenditureCategory.CS", nameof(JoinOuter_State), 142);
            }

            sqlstate = new TrlCore_SqlTable_State(context);
            this.JoinOuter(sqlstate, StateId, sqlstate.StateId);

            return (sqlstate);
        }

        public override void JoinSearchTables()
        {
            Join_State();
            sqlstate.Join_Nation();
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
        }

        public override void SetDefaultOrder()
        {
            this.SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, Description, StateExpenditureCategoryId);
        }

        public override void SetTableInfo()
        {
            this.TableName = "TB046031";
            this.TableId = 46031;
            this.ViewName = "viewStateExpenditureCategory";
            this.SymbolicName = "StateExpenditureCategory";
            this.DisplayName = "State Expenditure Category";
            this.TriggersSupplied = true;
            this.TableBuildType = (int)ExtCore_Enum_TableType.Independent;
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);

            this.SqlInitialize();
        }

        public override void UpgradeContents()
        {
            this.UpgradeContents_FromLicense();
        }
    }
}
