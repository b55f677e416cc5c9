using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_StateElectionType : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _StateElectionTypeId = null;
        protected ExtCore_DescInteger _StateId = null;
        protected ExtCore_DescString  _ElectionTypeCode = null;
        protected ExtCore_DescString  _ElectionTypeName = null;

        //  _StaticData is used to record common data is a carefuly defined was
        //          we never reinitialize this value.

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      The following constants are used for the compile-time constant
        //      Field.ID = ? - and - Field.Cl = "Cl???"

        public const int _ID_ElectionTypeCode = 47667 ;
        public const int _ID_ElectionTypeName = 47666 ;
        public const int _ID_StateElectionTypeId = 47668 ;
        public const int _ID_StateId = 47669 ;
        public const string _CL_ElectionTypeCode = "CL047667";
        public const string _CL_ElectionTypeName = "CL047666";
        public const string _CL_StateElectionTypeId = "CL047668";
        public const string _CL_StateId = "CL047669";

        //  Define convenience values for the provided acess pattern

        public TrlCore_SqlTable_State   sqlstate = null ;

        public TrlCore_Context  context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger StateElectionTypeId
        {
            get
            {
                if (_StateElectionTypeId == null)
                {
                    _StateElectionTypeId = this.CreateDescInteger_Identity(_ID_StateElectionTypeId, _CL_StateElectionTypeId, "StateElectionTypeId");
                    _StateElectionTypeId.RegisterLink();
                }

                return (_StateElectionTypeId);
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
                }

                return (_StateId);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ElectionTypeCode
        {
            get
            {
                if (_ElectionTypeCode == null)
                {
                    _ElectionTypeCode = this.CreateDescString(_ID_ElectionTypeCode, _CL_ElectionTypeCode, "ElectionTypeCode", 255);
                }

                return (_ElectionTypeCode);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ElectionTypeName
        {
            get
            {
                if (_ElectionTypeName == null)
                {
                    _ElectionTypeName = this.CreateDescString(_ID_ElectionTypeName, _CL_ElectionTypeName, "ElectionTypeName", 255);
                    _ElectionTypeName.RegisterLink();
                }

                return (_ElectionTypeName);
            }
        }

        //  Constructors:

        public TrlCore_SqlTable_StateElectionType(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_StateElectionType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_StateElectionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_StateElectionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_StateElectionType(this);
            }
        }

        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(StateId, ElectionTypeCode);
            this.DefineConstraint_Unique(StateId, ElectionTypeName);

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
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_StateElectionType.CS", nameof(Join_State), 126);
            }

            sqlstate = new TrlCore_SqlTable_State(context);
            this.Join(sqlstate, StateId, sqlstate.StateId);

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
            this.SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, ElectionTypeName, StateElectionTypeId);
        }

        public override void SetTableInfo()
        {
            this.TableName = "TB047665";
            this.TableId = 47665;
            this.ViewName = "viewStateElectionType";
            this.SymbolicName = "StateElectionType";
            this.DisplayName = "State Election Type";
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
