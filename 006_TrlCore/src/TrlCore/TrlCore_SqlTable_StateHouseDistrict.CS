using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_StateHouseDistrict : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _HouseDistrictId = null;
        protected ExtCore_DescInteger _StateId = null;
        protected ExtCore_DescString  _HouseDistrict = null;

        //  _StaticData is used to record common data is a carefuly defined was
        //          we never reinitialize this value.

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      The following constants are used for the compile-time constant
        //      Field.ID = ? - and - Field.Cl = "Cl???"

        public const int _ID_HouseDistrict = 47310 ;
        public const int _ID_HouseDistrictId = 47311 ;
        public const int _ID_StateId = 47312 ;
        public const string _CL_HouseDistrict = "CL047310";
        public const string _CL_HouseDistrictId = "CL047311";
        public const string _CL_StateId = "CL047312";

        //  Define convenience values for the provided acess pattern

        public TrlCore_SqlTable_State   sqlstate = null ;

        public TrlCore_Context  context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger HouseDistrictId
        {
            get
            {
                if (_HouseDistrictId == null)
                {
                    _HouseDistrictId = this.CreateDescInteger_Identity(_ID_HouseDistrictId, _CL_HouseDistrictId, "HouseDistrictId");
                }

                return (_HouseDistrictId);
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
        public ExtCore_DescString HouseDistrict
        {
            get
            {
                if (_HouseDistrict == null)
                {
                    _HouseDistrict = this.CreateDescString(_ID_HouseDistrict, _CL_HouseDistrict, "HouseDistrict", 255);
                }

                return (_HouseDistrict);
            }
        }

        //  Constructors:

        public TrlCore_SqlTable_StateHouseDistrict(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_StateHouseDistrict(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_StateHouseDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_StateHouseDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(StateId, HouseDistrict);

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
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_StateHouseDistrict.CS", nameof(Join_State), 99);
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
            Load_Detail(sqlconn, 31, 105, false);
            Load_Detail(sqlconn, 36, 67, true);
            Load_Detail(sqlconn, 58, 100, false);
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intStateID, int intDistricts, bool flgCreateTwo)
        {
            for (int s=1; s<=intDistricts; s++)
            {
                this.SqlInitialize();
                StateId.Data = intStateID;
                if (intDistricts >= 100)
                {
                    HouseDistrict.Text = s.ToString("000");
                }
                else
                {
                    HouseDistrict.Text = s.ToString("00");
                }

                if (flgCreateTwo)
                {
                    HouseDistrict.Text += "A";
                }

                this.SqlInsert(sqlconn);

                if (flgCreateTwo)
                {
                    HouseDistrict.Text = HouseDistrict.Text.Replace("A", "B");
                    this.SqlInsert(sqlconn);
                }
            }
        }

        public override void SetDefaultOrder()
        {
            this.SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, HouseDistrict, HouseDistrictId);
        }

        public override void SetTableInfo()
        {
            this.TableName = "TB047308";
            this.TableId = 47308;
            this.ViewName = "viewStateHouseDistrict";
            this.SymbolicName = "StateHouseDistrict";
            this.DisplayName = "State House District";
            this.TriggersSupplied = true;
            this.TableBuildType = (int)ExtCore_Enum_TableType.Independent;
            this.RegisteredDatabasesOnly = true;
            this.RegisterDatabase("License");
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
