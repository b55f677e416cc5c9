/*
 * Defines a lookup table of filing statuses, each with an identity id and a unique description.
 * Load seeds it with three rows whose ids are set explicitly while identity insert is on.
 * Load_Detail builds and inserts each row, and GetDescription renders a row as its text followed
 * by its id in brackets.
 */
using System;
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FilingStatus : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _FilingStatusId;
        protected ExtCore_DescString _Description;

        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        public const int _ID_Description = 47211;
        public const int _ID_FilingStatusId = 47210;
        public const string _CL_Description = "CL047211";
        public const string _CL_FilingStatusId = "CL047210";

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger FilingStatusId
        {
            get
            {
                if (_FilingStatusId == null)
                {
                    _FilingStatusId = CreateDescInteger_Identity(_ID_FilingStatusId, _CL_FilingStatusId, "FilingStatusId");
                }
                return _FilingStatusId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }
                return _Description;
            }
        }

        public TrlCore_SqlTable_FilingStatus(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_FilingStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_FilingStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_FilingStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Left empty; the descriptors are built only when FilingStatusId or Description is first
        /// read.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            // Description must be unique, so the three texts seeded by Load must all differ.
            DefineConstraint_Unique(Description);
        }

        public override String GetDescription()
        {
            // For the row loaded as ("Open", 47208), this returns "Open [47208]".
            return Description.Text + " [" + FilingStatusId.Data.ToString() + "]";
        }

        [AutoUpdate()]
        protected override  ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), (this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert is turned on so the fixed ids below are stored rather than
            // generated.
            SetIdentityInsert(sqlconn, true);

            try
            {
                // Specify the PKs explicitly here so that they will be the same on every installation; 
                // this allows these PKs to be referenced in code 

                Load_Detail(sqlconn, "Open", 47208);
                Load_Detail(sqlconn, "Inactive", 47213);
                Load_Detail(sqlconn, "Terminated", 47209);
            }
            finally
            {
                // Runs even if an insert throws, so the connection is not left with identity
                // insert on.
                SetIdentityInsert(sqlconn, false);
            }

        }

        /// <summary>
        /// For example, Load_Detail(sqlconn, "Inactive", 47213) inserts one row with FilingStatusId
        /// 47213 and Description "Inactive".
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intId)
        {
            // Called again for each row, before the new values are assigned and inserted.
            SqlInitialize();

            FilingStatusId.Data = intId;
            Description.Text = strDescription;

            SqlInsert(sqlconn);
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = "TB047212";
            TableId = 47212;
            ViewName = "viewFilingStatus";

            DisplayName = "Filing Status";
            SymbolicName = "FilingStatus";

            TriggersSupplied = true;

            RegisteredDatabasesOnly = true;

            // The only database this table registers; RegisteredDatabasesOnly is set just above
            // it.
            RegisterDatabase("License");

            SqlInitialize();
        }
    } // Table



}
