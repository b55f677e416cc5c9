/*
 * Describes the gender lookup table, with an identity key, a one-character code and a description,
 * and seeds it with three rows. Column descriptors are created lazily by their property getters,
 * and DefineConstraints makes both Code and Description unique. Load inserts one row per
 * Load_Detail call and leaves the key to the database.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_Gender : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields stay null until the matching getter first builds the descriptor, which is
        /// then reused.
        /// </summary>
        protected ExtCore_DescInteger _GenderId;
        protected ExtCore_DescString _Code;
        protected ExtCore_DescString _Description;
        public const Int32 _ID_Code = 54013;
        public const Int32 _ID_Description = 54014;
        public const Int32 _ID_GenderId = 54012;
        public const String _CL_Code = "CL054013";
        public const String _CL_Description = "CL054014";
        public const String _CL_GenderId = "CL054012";
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public new TrlCore_Context context => ((TrlCore_Context)base.context);
        public override ExtCore_SqlTableStaticData StaticData => (ExtCore_SqlTableStaticData)_StaticData;

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger GenderId
        {
            get
            {
                if (_GenderId == null)
                {
                    // Identity key: Load_Detail never sets GenderId, so each inserted row receives
                    // a generated value.
                    _GenderId = CreateDescInteger_Identity(_ID_GenderId, _CL_GenderId, "GenderId");
                };
                return (_GenderId);
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Code
        {
            get
            {
                if (_Code == null)
                {
                    // A length of 1 fits the single-letter codes F, M and U that Load writes.
                    _Code = CreateDescString(_ID_Code, _CL_Code, "Code", 1);
                };
                return (_Code);
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 60);
                };
                return (_Description);
            }
        }


        public TrlCore_SqlTable_Gender(TrlCore_Context context)
                : base(context)
        {
        }

        public TrlCore_SqlTable_Gender(TrlCore_Context context, Boolean flgSelect)
                : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Gender(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
                : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Gender(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        } // CreateDescriptors

        public override void CreateTableExtension()
        {
            // Only asks the global table extensions for a Gender extension while this instance has
            // none set.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Gender(this);
            }
        }

        public override void DefineConstraints()
        {
            // Does not call base.DefineConstraints. Both columns are unique, so running Load again
            // on a filled table would conflict on F, M and U.
            DefineConstraint_Unique(Code);
            DefineConstraint_Unique(Description);
        } // DefineConstraints

        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns the public properties and all instance fields of the runtime type, including
            // the protected descriptor fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        //  Load
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // No identity insert is needed here because GenderId is generated rather than
            // supplied.
            Load_Detail(sqlconn, "F", "Female");
            Load_Detail(sqlconn, "M", "Male");
            Load_Detail(sqlconn, "U", "Unknown");
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strCode, string strDescription)
        {
            // Called before each row is filled, since Load_Detail reuses the same table object for
            // all three rows.
            SqlInitialize();
            Code.Text = strCode;
            Description.Text = strDescription;
            SqlInsert(sqlconn);
        }

        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
        }
        public override void SetTableInfo()
        {
            TableName = "TB054011";
            TableId = 54011;
            ViewName = "viewGender";
            DisplayName = "Gender";
            SymbolicName = "Gender";
            TriggersSupplied = true;
            // Runs only after the table settings above are assigned.
            SqlInitialize();
        }

    }
}
