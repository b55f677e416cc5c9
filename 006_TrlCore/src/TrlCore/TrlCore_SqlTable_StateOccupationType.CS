using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_StateOccupationType : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _StateId = null;
        protected ExtCore_DescInteger _StateOccupationTypeId = null;
        protected ExtCore_DescString  _Description = null;
        protected ExtCore_DescString  _OccupationCode = null;

        //  _StaticData is used to record common data is a carefuly defined was
        //          we never reinitialize this value.

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      The following constants are used for the compile-time constant
        //      Field.ID = ? - and - Field.Cl = "Cl???"

        public const int _ID_Description = 46054 ;
        public const int _ID_OccupationCode = 46055 ;
        public const int _ID_StateId = 46057 ;
        public const int _ID_StateOccupationTypeId = 46056 ;
        public const string _CL_Description = "CL046054";
        public const string _CL_OccupationCode = "CL046055";
        public const string _CL_StateId = "CL046057";
        public const string _CL_StateOccupationTypeId = "CL046056";

        //  Define convenience values for the provided acess pattern

        public TrlCore_SqlTable_State   sqlstate = null ;

        public TrlCore_Context  context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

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

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger StateOccupationTypeId
        {
            get
            {
                if (_StateOccupationTypeId == null)
                {
                    _StateOccupationTypeId = this.CreateDescInteger_Identity(_ID_StateOccupationTypeId, _CL_StateOccupationTypeId, "StateOccupationTypeId");
                }

                return (_StateOccupationTypeId);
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
                }

                return (_Description);
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString OccupationCode
        {
            get
            {
                if (_OccupationCode == null)
                {
                    _OccupationCode = this.CreateDescString(_ID_OccupationCode, _CL_OccupationCode, "OccupationCode", 255);
                }

                return (_OccupationCode);
            }
        }

        //  Constructors:

        public TrlCore_SqlTable_StateOccupationType(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_StateOccupationType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_StateOccupationType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_StateOccupationType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        public override void DefineConstraints()
        {
            this.DefineConstraint_Unique(StateId, OccupationCode);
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
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_StateOccupationType.CS", nameof(Join_State), 115);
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
            Load_Detail(sqlconn, 19, "Agriculture", "01");
            Load_Detail(sqlconn, 19, "Attorney / Legal Occupations", "02");
            Load_Detail(sqlconn, 19, "Automotive Industry", "03");
            Load_Detail(sqlconn, 19, "Clergy / Faith-based", "04");
            Load_Detail(sqlconn, 19, "Construction / Engineering", "05");
            Load_Detail(sqlconn, 19, "Consultant", "06");
            Load_Detail(sqlconn, 19, "Financial/Investment Occupations", "07");
            Load_Detail(sqlconn, 19, "Firefighters / Paramedics", "08");
            Load_Detail(sqlconn, 19, "Food Services", "09");
            Load_Detail(sqlconn, 19, "Gaming Industry", "10");
            Load_Detail(sqlconn, 19, "General Business", "11");
            Load_Detail(sqlconn, 19, "Government / Civil Occupations", "12");
            Load_Detail(sqlconn, 19, "Healthcare / Medical Occupations", "13");
            Load_Detail(sqlconn, 19, "Homemaker", "14");
            Load_Detail(sqlconn, 19, "Insurance Industry", "15");
            Load_Detail(sqlconn, 19, "Law Enforcement", "16");
            Load_Detail(sqlconn, 19, "Lobbyist", "17");
            Load_Detail(sqlconn, 19, "Manufacturing", "18");
            Load_Detail(sqlconn, 19, "Media / Entertainment", "19");
            Load_Detail(sqlconn, 19, "Military", "20");
            Load_Detail(sqlconn, 19, "Mining / Oil and Gas Occupations", "21");
            Load_Detail(sqlconn, 19, "Not Currently Employed", "22");
            Load_Detail(sqlconn, 19, "Office and Administrative Occupations", "23");
            Load_Detail(sqlconn, 19, "Other", "24");
            Load_Detail(sqlconn, 19, "Real Estate Professional", "25");
            Load_Detail(sqlconn, 19, "Retail Sales", "26");
            Load_Detail(sqlconn, 19, "Retired", "27");
            Load_Detail(sqlconn, 19, "Science / Technology Occupations", "28");
            Load_Detail(sqlconn, 19, "Teacher / Education Occupations", "29");
            Load_Detail(sqlconn, 19, "Unknown", "30");
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intStateID, string strDescription, string strCode)
        {
            this.SqlInitialize();
            StateId.Data = intStateID;
            Description.Text = strDescription;
            OccupationCode.Text = strCode;
            this.SqlInsert(sqlconn);
        }

        public override void SetDefaultOrder()
        {
            this.SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, Description, StateOccupationTypeId);
        }

        public override void SetTableInfo()
        {
            this.TableName = "TB046053";
            this.TableId = 46053;
            this.ViewName = "viewStateOccupationType";
            this.SymbolicName = "StateOccupationType";
            this.DisplayName = "State Occupation Type";
            this.TriggersSupplied = true;
            this.TableBuildType = (int)ExtCore_Enum_TableType.Independent;

            this.SqlInitialize();
        }

        public override void UpgradeContents()
        {
            this.UpgradeContents_FromLicense();
        }
    }
}
