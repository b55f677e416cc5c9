namespace TrlCore
{
    using System.Reflection;
    using ExtCore;

    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PhoneNumberPool : TrlCore_SqlTable
    {
        //Register Table Extensions

        public TrlCore_SqlTable_Organization sqlorganization = null;
        static private new readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        protected ExtCore_DescDateTime _DateActivated = null;
        protected ExtCore_DescInteger  _AssignedClientId = null;
        protected ExtCore_DescInteger  _PhoneNumberPoolId = null;
        protected ExtCore_DescString   _PhoneNumber = null;
        public const int    _ID_AssignedClientId  = 50905;
        public const int    _ID_DateActivated     = 50907;
        public const int    _ID_PhoneNumber       = 50908;
        public const int    _ID_PhoneNumberPoolId = 50909;
        public const string _CL_AssignedClientId  = "CL050905";
        public const string _CL_DateActivated     = "CL050907";
        public const string _CL_PhoneNumber       = "CL050908";
        public const string _CL_PhoneNumberPoolId = "CL050909";
        public TrlCore_Context context { get { return ((TrlCore_Context)(base.context)); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateActivated
        {
            get
            {
                if (_DateActivated == null)
                {
                    _DateActivated = this.CreateDescDateTime(_ID_DateActivated, _CL_DateActivated, "DateActivated");
                }

                return _DateActivated;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger AssignedClientId
        {
            get
            {
                if (_AssignedClientId == null)
                {
                    _AssignedClientId = this.CreateDescInteger(_ID_AssignedClientId, _CL_AssignedClientId, "AssignedClientId");
                    _AssignedClientId.NullAllowed = true;
                }

                return _AssignedClientId;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger PhoneNumberPoolId
        {
            get
            {
                if (_PhoneNumberPoolId == null)
                {
                    _PhoneNumberPoolId = this.CreateDescInteger_Identity(_ID_PhoneNumberPoolId, _CL_PhoneNumberPoolId, "PhoneNumberPoolId");
                }

                return _PhoneNumberPoolId;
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
                }

                return _PhoneNumber;
            }
        }
        public TrlCore_SqlTable_PhoneNumberPool(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_PhoneNumberPool(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_PhoneNumberPool(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_PhoneNumberPool(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(PhoneNumber);
            DefineConstraint_Foreign(AssignedClientId, "TB005181", "CL004940");
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("AssignedClientId", "OrgId")]
        [JoinTableReference("sqlorganization")]
        public TrlCore_SqlTable_Organization Join_Organization()
        {
            if (sqlorganization != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_PhoneNumberPool.CS", nameof(Join_Organization), 122);
            }

            sqlorganization = new TrlCore_SqlTable_Organization(context);

            Join(sqlorganization, AssignedClientId, sqlorganization.OrgId);
            return sqlorganization;
        }

        public override void SetTableInfo()
        {
            TableName			    = "TB050910";
            TableId                 =  50910;
            ViewName				= "viewPhoneNumberPool";
            DisplayName				= "Phone Number Pool";
            SymbolicName			= "PhoneNumberPool";
            TriggersSupplied		=  true;
            RegisteredDatabasesOnly =  true;
            this.RegisterDatabase("License");

            SqlInitialize();
        }
    }
}
