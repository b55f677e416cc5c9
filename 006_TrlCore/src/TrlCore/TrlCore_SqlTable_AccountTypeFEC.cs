/*
 * Maps a table of account FEC types onto a TrlCore_SqlTable subclass through numeric attribute
 * ids, matching column names, lazily built column descriptors, table metadata and a seed routine.
 * Each descriptor property creates its descriptor on first read and stores it in a protected
 * field, which is why CreateDescriptors is empty. Load writes four fixed rows through Load_Detail,
 * and each row goes through SqlInitialize, field assignment and SqlInsert in that order.
 * SetTableInfo sets the table, view and display names and then calls SqlInitialize.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;
using static ExtCore.ExtCore_Format;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AccountTypeFEC : TrlCore_SqlTable
    {
        // internal primary attributes definition
        public const int    _ID_AccountFECType = 21304;
        public const int    _ID_AccountFECTypeCodeId = 21306;
        public const int    _ID_AccountFECTypeId = 21305;
        public const int    _ID_MiscInt2 = 21307;
        public const int    _ID_MiscString1 = 21308;
        public const int    _ID_MiscString2 = 21309;

        // attribute column names
        public const string _CL_AccountFECType = "CL021304";
        /// <summary>
        /// Each column name is "CL" followed by the matching _ID_ value padded to six digits, so
        /// 21306 gives "CL021306". Keep the two blocks in step when a column is added.
        /// </summary>
        public const string _CL_AccountFECTypeCodeId = "CL021306";
        public const string _CL_AccountFECTypeId = "CL021305";
        public const string _CL_MiscInt2 = "CL021307";
        public const string _CL_MiscString1 = "CL021308";
        public const string _CL_MiscString2 = "CL021309";

        /// <summary>
        /// These fields stay null until their property is first read.
        /// </summary>
        protected ExtCore_DescInteger   _AccountFECTypeCodeId;    //Account FEC Type Code Id
        protected ExtCore_DescInteger   _AccountFECTypeId;    //Account FEC Type Id
        protected ExtCore_DescInteger   _MiscInt2;    //Misc Int 2 
        protected ExtCore_DescString   _AccountFECType;    //Account Type FEC
        protected ExtCore_DescString   _MiscString1;    //Misc String 1 
        protected ExtCore_DescString   _MiscString2;    //Misc String 2 

        public new TrlCore_Context context
        {
            // Hides the base context behind a typed view. The cast throws InvalidCastException if
            // the base holds a context of another type.
            get { return (TrlCore_Context) base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            // Returns one static instance shared by every object of this class, not per-object
            // data.
            get { return _StaticData; }
        }

        // internal list of primary key values (flags that descriptors have been set)
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public TrlCore_SqlTable_AccountTypeFEC(TrlCore_Context context) : 
            base(context) { }
        public TrlCore_SqlTable_AccountTypeFEC(TrlCore_Context context, bool flgSelect) :
            base(context, flgSelect) { }
        public TrlCore_SqlTable_AccountTypeFEC(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
            base(context, sqldatabase) { }
        public TrlCore_SqlTable_AccountTypeFEC(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
            base(context, sqldatabase, flgSelect) { }

        [ColumnDescriptor]
        public ExtCore_DescInteger AccountFECTypeCodeId {
            get {
                if (_AccountFECTypeCodeId == null)
                {
                    // Created on first access and cached, so every later read returns the same
                    // descriptor object.
                    _AccountFECTypeCodeId = CreateDescInteger(_ID_AccountFECTypeCodeId, _CL_AccountFECTypeCodeId, "AccountFECTypeCodeId");
                }
                return _AccountFECTypeCodeId;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger AccountFECTypeId {
            get {
                if (_AccountFECTypeId == null)
                {
                    // Only this column uses the identity factory and carries [IdentityKey], and
                    // Load_Detail never assigns it.
                    _AccountFECTypeId = CreateDescInteger_Identity(_ID_AccountFECTypeId, _CL_AccountFECTypeId, "AccountFECTypeId");
                }
                return _AccountFECTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInt2 {
            get {
                if (_MiscInt2 == null)
                {
                    _MiscInt2 = CreateDescInteger(_ID_MiscInt2, _CL_MiscInt2, "MiscInt2");
                }
                return _MiscInt2;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString AccountFECType {
            get {
                if (_AccountFECType == null)
                {
                    _AccountFECType = CreateDescString(_ID_AccountFECType, _CL_AccountFECType, "AccountFECType", 50);
                }
                return _AccountFECType;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MiscString1 {
            get {
                if (_MiscString1 == null)
                {
                    _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 50);
                }
                return _MiscString1;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MiscString2 {
            get {
                if (_MiscString2 == null)
                {
                    _MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 50);
                }
                return _MiscString2;
            }
        }

        /// <summary>
        /// Left empty because every descriptor is created lazily by its property getter.
        /// </summary>
        public override void CreateDescriptors()
        {
            // nothing to do here
        }

        public override string GetDescription()
        {
            // Puts the type name before the record id in brackets, so "Federal" with RecordID 3
            // gives "Federal [3]". Reading AccountFECType here creates that descriptor if it does
            // not exist yet.
            return $"{ AccountFECType.Text } [{ RecordID.ToString() }]";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field query takes public and non-public instance fields but no static ones. That
            // leaves out the constants and _StaticData and keeps the protected descriptor fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Seeds four rows in this order and pairs each name with code id 1 to 4. The identity
            // column is left unset.
            Load_Detail(sqlconn, "Federal", 1);
           Load_Detail(sqlconn, "Levin", 2);
           Load_Detail(sqlconn, "Non-Federal", 3);
           Load_Detail(sqlconn, "Allocation", 4);
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, int intId)
        {
            // Runs once per inserted row, before that row's fields are set, because one object
            // carries all four rows through the same descriptors.
            SqlInitialize();
            AccountFECType.Text = strName;
            AccountFECTypeCodeId.Data = intId;
            SqlInsert(sqlconn);
        }

        // create global reference objects in the context
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // set descriptive information about the table
        public override void SetTableInfo()
        {
            // Follows the same padding rule as the columns: TableId 21303 gives "TB021303".
            TableName = "TB021303";
            TableId = 21303;
            ViewName = "viewAccountTypeFEC";
            SymbolicName = "AccountTypeFEC";
            DisplayName = "Account Type FEC";
            TriggersSupplied = true;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }

    }

}
