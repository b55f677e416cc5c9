/*
 * Describes the import-type lookup table: its metadata, a lazily created identity key and
 * description, a unique constraint on the description, a default sort order and three seeded rows.
 * Load turns identity insert on, feeds each fixed id and description through Load_Detail, and
 * turns identity insert off in a finally block. The table is flagged to skip export, and
 * UpgradeContents refreshes it from the license.
 */
using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_ImportType : TrlCore_SqlTable
    {
        // Constructor...
        public TrlCore_SqlTable_ImportType(TrlCore_Context context) : base(context) {}

        public TrlCore_SqlTable_ImportType(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) {}

        public TrlCore_SqlTable_ImportType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

        public TrlCore_SqlTable_ImportType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}

        #region // Table Definition

        public override void SetTableInfo()
        {
            TableName        = "TB048688";
            TableId          = 48688;
            ViewName         = "viewImportType";
            DisplayName      = "Import Type";
            SymbolicName     = "ImportType";
            TriggersSupplied = true;
            TableBuildType   = (Int32) ExtCore_Enum_TableType.Independent_LoadedFromLicense;
            // SkipExport is set alongside the license-loaded build type, and both are assigned
            // before SqlInitialize runs.
            SkipExport       = true;

            SqlInitialize();
        }

        #endregion

        #region // Static Data (Enumerated Values)

        /// <summary>
        /// This static object is shared by all instances of this class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion

        #region // Fields

        /// <summary>
        /// Typed view of the base context. The cast throws InvalidCastException if the stored
        /// context is not a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context) base.context;

        protected ExtCore_DescInteger _ImportTypeId;
        public    const int      _ID_ImportTypeId=48689;
        public    const String   _CL_ImportTypeId="CL048689";
        [IdentityKey]
        [ColumnDescriptor]
        public    ExtCore_DescInteger ImportTypeId
        {
            get
            {
                if (_ImportTypeId is null)
                {
                    // Built once on first access as an identity descriptor, then returned from the
                    // field on every later read.
                    _ImportTypeId = CreateDescInteger_Identity(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId");
                }
                return _ImportTypeId;

            }
        }

        protected ExtCore_DescString _Description;
        public    const int    _ID_Description=48690;
        public    const String _CL_Description="CL048690";
        [ColumnDescriptor]
        public    ExtCore_DescString Description
        {
            get
            {
                if (_Description is null)
                {
                    // Created lazily with a maximum length of 255. DefineConstraints and
                    // SetDefaultOrder both read this property.
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }
                return _Description;
            }
        }

        #endregion

        // Methods ... 

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            // No two rows may share a description. The three descriptions that Load seeds all
            // differ, so the seed rows do not conflict with one another under this rule.
            DefineConstraint_Unique(Description);
        }

        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert is needed because the seed rows carry their own keys. The finally
            // block resets it even when an insert throws.
            SetIdentityInsert(sqlconn, true);

            try // to run SetIdentityInsert(sqlconn, false);
            {
                // The first row uses id 1 and the other two use 48691 and 48692. Because the keys
                // are explicit, this gap does not depend on the order of the calls.
                Load_Detail(sqlconn,1,"Address");
                Load_Detail(sqlconn,48691,"Voter");
                Load_Detail(sqlconn,48692,"Contribution");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intImportTypeID, String strDescription)
        {
            // Reinitialises before each row. The description and key are then set and the row is
            // inserted on the given connection.
            SqlInitialize();
            Description.Text      = strDescription;
            ImportTypeId.Data     = intImportTypeID;

            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetDefaultOrder()
        {
            // Sorts by Description first. ImportTypeId only decides the order between rows whose
            // descriptions are equal.
            SetOrder(Description, ImportTypeId);
        }

        public override void UpgradeContents()
        {
            // The refresh is delegated wholly to the license-based routine, consistent with the
            // Independent_LoadedFromLicense build type.
            UpgradeContents_FromLicense();
        }
    }
}
