namespace TrlCore
{
    using System.Reflection;
    using ExtCore;
    using TrlCore;

    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PhoneNumber : TrlCore_SqlTable
    {
        //Register table extensions so we can use member accessors
        public TrlCore_SqlTable_Committee sqlcommittee;
        static private new readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        protected ExtCore_DescDateTime _DateAssigned = null;
        protected ExtCore_DescInteger  _CommitteeId = null;
        protected ExtCore_DescInteger  _PhoneNumberId = null;
        protected ExtCore_DescString   _PhoneNumber = null;
        public const int    _ID_CommitteeId   = 50689;
        public const int    _ID_DateAssigned  = 50676;
        public const int    _ID_PhoneNumber   = 50674;
        public const int    _ID_PhoneNumberId = 50673;
        public const string _CL_CommitteeId   = "CL050689";
        public const string _CL_DateAssigned  = "CL050676";
        public const string _CL_PhoneNumber   = "CL050674";
        public const string _CL_PhoneNumberId = "CL050673";
        public TrlCore_Context context { get { return ((TrlCore_Context)(base.context)); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateAssigned
        {
            get
            {
                if (_DateAssigned == null)
                {
                    _DateAssigned = this.CreateDescDateTime(_ID_DateAssigned, _CL_DateAssigned, "DateAssigned");

                    _DateAssigned.EntityName = "DateActivated";
                }

                return _DateAssigned;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (_CommitteeId == null)
                {
                    _CommitteeId = this.CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
                }

                return _CommitteeId;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger PhoneNumberId
        {
            get
            {
                if (_PhoneNumberId == null)
                {
                    _PhoneNumberId = this.CreateDescInteger_Identity(_ID_PhoneNumberId, _CL_PhoneNumberId, "PhoneNumberId");
                    _PhoneNumberId.RegisterLink();
                }

                return _PhoneNumberId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString PhoneNumber
        {
            get
            {
                if (_PhoneNumber == null)
                {
                    _PhoneNumber = this.CreateDescString(_ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 255);
                    _PhoneNumber.RegisterLink();
                }

                return _PhoneNumber;
            }
        }
        public TrlCore_SqlTable_PhoneNumber(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_PhoneNumber(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_PhoneNumber(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_PhoneNumber(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_PhoneNumber(this);
            }
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(PhoneNumber);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("CommitteeId", "CommitteeId")]
        [JoinTableReference("sqlcommittee")]
        public TrlCore_SqlTable_Committee Join_Committee()
        {
            if (sqlcommittee != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_PhoneNumber.CS", nameof(Join_Committee), 132);
            }

            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            Join(sqlcommittee, CommitteeId.SqlColName, sqlcommittee.CommitteeId.SqlColName);
            return sqlcommittee;
        }

        public string SelectRowsForCommittee(ExtCore_SqlParm sqlparmCommitteeId)
        {
            Where(CommitteeId, "=", sqlparmCommitteeId);
            SetSqlSelect();

            return strSql;
        }

        public override void SetTableInfo()
        {
            TableName			    = "TB050672";
            TableId                 =  50672;
            ViewName				= "viewPhoneNumber";
            DisplayName				= "Phone Number";
            SymbolicName			= "PhoneNumber";
            TriggersSupplied		=  true;

            SqlInitialize();
        }
    }
}
