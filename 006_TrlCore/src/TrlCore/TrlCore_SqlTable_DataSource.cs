/*
 * Defines a database table record with an identity integer key and a description string of length
 * 255, whose column descriptors are created lazily on first access. Load seeds one fixed row: it
 * turns identity insert on, inserts through Load_Detail, and turns identity insert off again in a
 * finally block, so the connection is reset even if the insert throws. SetTableInfo sets the
 * table, view and display names and then initializes the record.
 */
using ExtCore;
using System.Reflection;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace TrlCore
    {
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_DataSource : TrlCore_SqlTable
        {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Returns one static instance that every instance of this class shares.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        protected ExtCore_DescInteger _DataSourceId;
        protected ExtCore_DescString _Description;
        public const int _ID_DataSourceId = 54067;
        public const int _ID_Description = 54066;
        public const string _CL_DataSourceId = "CL054067";
        public const string _CL_Description = "CL054066";
        public new TrlCore_Context context { get { return base.context; } }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger DataSourceId { get { if(_DataSourceId == null) { _DataSourceId = CreateDescInteger_Identity(_ID_DataSourceId, _CL_DataSourceId, "DataSourceId"); } return _DataSourceId; } }
        [ColumnDescriptor]
        public ExtCore_DescString Description { get { if(_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); } return _Description; } }

        public TrlCore_SqlTable_DataSource(TrlCore_Context context) : base(context)
            {
            }

        public TrlCore_SqlTable_DataSource(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
            {
            }

        public TrlCore_SqlTable_DataSource(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
            {
            }

        public TrlCore_SqlTable_DataSource(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
            {
            }

        public override string GetDescription()
            {
            // For example, a description of "Donor Search" with a RecordID of 1 gives "Donor
            // Search [1]".
            return Description.Text + " [" + this.RecordID.ToString() + "]";
            }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            return (PropInfo: GetType().GetProperties(), FieldInfo: GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            }


        public override void Load(ExtCore_SqlConn sqlconn)
                {
                // Identity insert has to be on before the explicit key value 1 can be written into
                // the identity column.
                this.SetIdentityInsert(sqlconn, true);
                try
                        {
                        Load_Detail(sqlconn, 1, "Donor Search");
                        }
                finally
                        {
                        this.SetIdentityInsert(sqlconn, false);
                        };
                }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intDataSourceId, string strDescription)
                {
                // Runs before the two assignments, so the insert carries the values set here.
                SqlInitialize();
                DataSourceId.Data = intDataSourceId;
                Description.Text = strDescription;
                base.SqlInsert(sqlconn);
                }

        [AutoUpdate]
        public override void RegisterTableReferences()
            {
            }

 
        public override void SetTableInfo()
            {
            // these statements initialize the meta information that the application can access.

            TableName = "TB054065";
            TableId = 54065;
            ViewName = "viewDataSource";
            DisplayName = "Data Source";
            SymbolicName = "DataSource";
            TriggersSupplied = true;

            // Called last, after all the table metadata above has been assigned.
            SqlInitialize();
            }
        }
    }
