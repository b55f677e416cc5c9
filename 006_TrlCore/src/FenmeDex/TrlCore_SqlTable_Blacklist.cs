
using ExtCore;

using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    ///<dataType tableId="53578" />

    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_Blacklist : TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the inherited member so callers get the context typed as TrlCore_Context. It
        /// returns the same object as the base.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

        protected ExtCore_DescDateTime _DateFirstAttacked;
        public const int _ID_DateFirstAttacked = 53648;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescDateTime DateFirstAttacked
        {
            get
            {
                // The descriptor is built on first access and cached for the life of this
                // instance. The (object) cast makes this a reference test, so no overloaded == on
                // the descriptor type is used.
                if (null == (object)_DateFirstAttacked)
                {
                    // The column id and column code must stay paired. The code is "CL" plus the id
                    // padded to six digits, so 53648 gives "CL053648".
                    _DateFirstAttacked = CreateDescDateTime(_ID_DateFirstAttacked, _CL_DateFirstAttacked, "DateFirstAttacked");
                }
                return _DateFirstAttacked;
            }
        }
        protected ExtCore_DescDateTime _DateLastAttacked;
        public const int _ID_DateLastAttacked = 53649;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescDateTime DateLastAttacked
        {
            get
            {
                if (null == (object)_DateLastAttacked)
                {
                    _DateLastAttacked = CreateDescDateTime(_ID_DateLastAttacked, _CL_DateLastAttacked, "DateLastAttacked");
                }
                return _DateLastAttacked;
            }
        }
        protected ExtCore_DescInteger _AttackCount;
        public const int _ID_AttackCount = 53650;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescInteger AttackCount
        {
            get
            {
                if (null == (object)_AttackCount)
                {
                    _AttackCount = CreateDescInteger(_ID_AttackCount, _CL_AttackCount, "AttackCount");
                }
                return _AttackCount;
            }
        }
        protected ExtCore_DescInteger _AttackCountLastAttackDate;
        public const int _ID_AttackCountLastAttackDate = 53652;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescInteger AttackCountLastAttackDate
        {
            get
            {
                if (null == (object)_AttackCountLastAttackDate)
                {
                    _AttackCountLastAttackDate = CreateDescInteger(_ID_AttackCountLastAttackDate, _CL_AttackCountLastAttackDate, "AttackCountLastAttackDate");
                }
                return _AttackCountLastAttackDate;
            }
        }
        protected ExtCore_DescInteger _BlackListCause;
        public const int _ID_BlackListCause = 53692;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescInteger BlackListCause
        {
            get
            {
                if (null == (object)_BlackListCause)
                {
                    _BlackListCause = CreateDescInteger(_ID_BlackListCause, _CL_BlackListCause, "BlackListCause");
                    // This is the only column in this table marked NullAllowed. Load_Detail never
                    // sets it.
                    _BlackListCause.NullAllowed = true;
                }
                return _BlackListCause;
            }
        }
        protected ExtCore_DescInteger _BlackListId;
        public const int _ID_BlackListId = 53579;//int_standard; msSQL_standard

        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger BlackListId
        {
            get
            {
                if (null == (object)_BlackListId)
                {
                    // This is the identity key. Load_Detail does not set it, and this table's Load
                    // does not switch identity insert on, unlike the lookup tables.
                    _BlackListId = CreateDescInteger_Identity(_ID_BlackListId, _CL_BlackListId, "BlackListId");
                    // Only the identity key and IPAddress call RegisterLink in this table.
                    _BlackListId.RegisterLink();
                }
                return _BlackListId;
            }
        }
        protected ExtCore_DescString _DatabaseFirstAttacked;
        public const int _ID_DatabaseFirstAttacked = 53581;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString DatabaseFirstAttacked
        {
            get
            {
                if (null == (object)_DatabaseFirstAttacked)
                {
                    // 255 is the maximum length, and the same limit applies to every string column
                    // here.
                    _DatabaseFirstAttacked = CreateDescString(_ID_DatabaseFirstAttacked, _CL_DatabaseFirstAttacked, "DatabaseFirstAttacked", 255);
                }
                return _DatabaseFirstAttacked;
            }
        }
        protected ExtCore_DescString _DatabaseLastAttacked;
        public const int _ID_DatabaseLastAttacked = 53651;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString DatabaseLastAttacked
        {
            get
            {
                if (null == (object)_DatabaseLastAttacked)
                {
                    _DatabaseLastAttacked = CreateDescString(_ID_DatabaseLastAttacked, _CL_DatabaseLastAttacked, "DatabaseLastAttacked", 255);
                }
                return _DatabaseLastAttacked;
            }
        }
        protected ExtCore_DescString _IPAddress;
        public const int _ID_IPAddress = 53580;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString IPAddress
        {
            get
            {
                if (null == (object)_IPAddress)
                {
                    _IPAddress = CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255);
                    // IPAddress is also the unique column (see DefineConstraints), so it is the
                    // natural lookup for a row besides the identity.
                    _IPAddress.RegisterLink();
                }
                return _IPAddress;
            }
        }
        protected ExtCore_DescString _LastAttacked_EmailAddress;
        public const int _ID_LastAttacked_EmailAddress = 53677;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString LastAttacked_EmailAddress
        {
            get
            {
                if (null == (object)_LastAttacked_EmailAddress)
                {
                    _LastAttacked_EmailAddress = CreateDescString(_ID_LastAttacked_EmailAddress, _CL_LastAttacked_EmailAddress, "LastAttacked_EmailAddress", 255);
                }
                return _LastAttacked_EmailAddress;
            }
        }
        protected ExtCore_DescString _LastAttacked_FirstName;
        public const int _ID_LastAttacked_FirstName = 53678;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString LastAttacked_FirstName
        {
            get
            {
                if (null == (object)_LastAttacked_FirstName)
                {
                    _LastAttacked_FirstName = CreateDescString(_ID_LastAttacked_FirstName, _CL_LastAttacked_FirstName, "LastAttacked_FirstName", 255);
                }
                return _LastAttacked_FirstName;
            }
        }
        protected ExtCore_DescString _LastAttacked_LastName;
        public const int _ID_LastAttacked_LastName = 53679;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString LastAttacked_LastName
        {
            get
            {
                if (null == (object)_LastAttacked_LastName)
                {
                    _LastAttacked_LastName = CreateDescString(_ID_LastAttacked_LastName, _CL_LastAttacked_LastName, "LastAttacked_LastName", 255);
                }
                return _LastAttacked_LastName;
            }
        }

        public TrlCore_SqlTable_Blacklist(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_Blacklist(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Blacklist(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Blacklist(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public const string _CL_DateFirstAttacked = "CL053648";//int_standard; msSQL_standard
        public const string _CL_DateLastAttacked = "CL053649";//int_standard; msSQL_standard
        public const string _CL_AttackCount = "CL053650";//int_standard; msSQL_standard
        public const string _CL_AttackCountLastAttackDate = "CL053652";//int_standard; msSQL_standard
        public const string _CL_BlackListCause = "CL053692";//int_standard; msSQL_standard
        public const string _CL_BlackListId = "CL053579";//int_standard; msSQL_standard
        public const string _CL_DatabaseFirstAttacked = "CL053581";//int_standard; msSQL_standard
        public const string _CL_DatabaseLastAttacked = "CL053651";//int_standard; msSQL_standard
        public const string _CL_IPAddress = "CL053580";//int_standard; msSQL_standard
        public const string _CL_LastAttacked_EmailAddress = "CL053677";//int_standard; msSQL_standard
        public const string _CL_LastAttacked_FirstName = "CL053678";//int_standard; msSQL_standard
        public const string _CL_LastAttacked_LastName = "CL053679";//int_standard; msSQL_standard
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            // This only runs while no extension is attached, so repeated calls leave an existing
            // one in place.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Blacklist(this);
            }
        }

        public override void DefineConstraints()
        {
            // Each address may appear once. Running Load again against a table that already holds
            // the seeded address conflicts with this constraint.
            DefineConstraint_Unique(IPAddress);
        }

        [AutoUpdate()]

        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Instance binding leaves out the static _ID_ and _CL_ constants. NonPublic is needed
            // so the protected backing fields are returned alongside the public properties.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // This seeds a single row with a fixed address.
            Load_Detail(sqlconn, "203.0.113.161", "2017/09/21 - Example Client");
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, String strIPAddress, String strComment)
        {
            // The row is initialized before filling so that values from an earlier insert on this
            // instance are not reused. Only IPAddress is set, and the other columns keep whatever
            // SqlInitialize leaves.
            SqlInitialize();
            IPAddress.Text = strIPAddress;
            SqlInsert(sqlconn);
        }
        [AutoUpdate()]

        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // TableName follows the same pattern as the column codes and must agree with TableId:
            // 53578 gives "TB053578".
            TableName = "TB053578";
            TableId = 53578;
            ViewName = "viewBlockList";
            SymbolicName = "BlockList";
            DisplayName = "Block List";
            TriggersSupplied = true;
            SkipExport = true;
            // This limits the table to the databases registered below, and "License" is the only
            // one here.
            RegisteredDatabasesOnly = true;

            RegisterDatabase("License");

            // This runs last, after every table property above has been assigned.
            SqlInitialize();
        }
    }
}
