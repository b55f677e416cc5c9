//File ExtCore_SqlTable_Registry.CS
//Generated on 10/17/2020 2:40:00 PM
//Warning:  Do not modify this file, it may be replaced without warning.
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Transactions;
//Header Code File
namespace ExtCore
{
    /// <summary>
    /// Table class for registry rows, each holding a text ItemValue under the triple UserId, Key
    /// and SubKey. It offers two ways to read. GetRegistry* methods run a SQL read on a given
    /// connection. FindRegistry and GetRegistryFromCache* methods search only the rows already
    /// loaded into dtable. It also offers two ways to write. SetRegistry* methods insert or update
    /// through a connection. SetRegistryCache updates the database and the loaded rows together.
    /// The typed Bool, DateTime, Decimal and Int helpers convert to and from the stored text.
    /// </summary>
    [Copyright("Copyright (c) Harborline Software LLC.  All rights reserved.")]
    [AutoUpdate]
    [SqlTable]
    public class ExtCore_SqlTable_Registry : ExtCore_SqlTable
    {
        /// <summary>
        /// Shared by every instance of this table class and handed out through the StaticData
        /// override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Static, so one list serves all instances; nothing in this class adds to it, since
        /// RegisterTableReferences is empty.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        /// <summary>
        /// Descriptor backing fields stay null until the matching property getter first runs and
        /// creates them.
        /// </summary>
        protected ExtCore_DescInteger _Key;
        protected ExtCore_DescInteger _RegistryId;
        protected ExtCore_DescInteger _SubKey;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _UserId;
        protected ExtCore_DescString _ItemValue;
        /// <summary>
        /// Column ids. Each _CL_ constant below is "CL" followed by the matching id padded to six
        /// digits. Both are passed together when a descriptor is created, and _CL_RegistryId is
        /// also used as the order text in SelectRowsForUserAndSite.
        /// </summary>
        public const Int32 _ID_ItemValue = 10953;
        public const Int32 _ID_Key = 10954;
        public const Int32 _ID_RegistryId = 10950;
        public const Int32 _ID_SubKey = 10821;
        public const Int32 _ID_TableSection = 10952;
        public const Int32 _ID_UserId = 10951;
        public const String _CL_ItemValue = "CL010953";
        public const String _CL_Key = "CL010954";
        public const String _CL_RegistryId = "CL010950";
        public const String _CL_SubKey = "CL010821";
        public const String _CL_TableSection = "CL010952";
        public const String _CL_UserId = "CL010951";
        public new ExtCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        //Static Data Property
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        /// <summary>
        /// Created on first access with entity name "RegKey", so the entity name differs from the
        /// property name.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger Key
        {
            get
            {
                if (_Key == null)
                    _Key = CreateDescInteger(_ID_Key, _CL_Key, "Key").SetEntityName("RegKey");
                return _Key;
            }
        }
        /// <summary>
        /// Identity column. SqlUpdate uses its value to target the row, SetRegistryCache copies it
        /// into cached rows, and SelectRowsForUserAndSite orders by it.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger RegistryId
        {
            get
            {
                if (_RegistryId == null)
                    _RegistryId = CreateDescInteger_Identity(_ID_RegistryId, _CL_RegistryId, "RegistryId");
                return _RegistryId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger SubKey
        {
            get
            {
                // Entity name "RegSubKey". Callers that omit a sub key pass 0, so 0 is the usual
                // SubKey value.
                if (_SubKey == null)
                    _SubKey = CreateDescInteger(_ID_SubKey, _CL_SubKey, "SubKey").SetEntityName("RegSubKey");
                return _SubKey;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
        {
            get
            {
                if (_TableSection == null)
                {
                    _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    // Size is set once, inside the null check, when the descriptor is created.
                    _TableSection.Size = 2;
                }
                return _TableSection;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (_UserId == null)
                    _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
                return _UserId;
            }
        }
        /// <summary>
        /// Every typed value (bool, date, decimal, int) is stored in this one string column,
        /// created with length 255 and entity name "Value".
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ItemValue
        {
            get
            {
                if (_ItemValue == null)
                    _ItemValue = CreateDescString(_ID_ItemValue, _CL_ItemValue, "ItemValue", 255).SetEntityName("Value");
                return _ItemValue;
            }
        }
        protected override List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get
            {
                return __TableReferenceList;
            }
        }
        /// <summary>
        /// Connection filled by OpenForUpdate through BeginAuditTran and committed by Close. The
        /// Set* overloads without a connection argument write through it, so OpenForUpdate must run
        /// before them and Close after.
        /// </summary>
        private ExtCore_SqlConn sqlconnTran;  //  For record locking
        //Constructor
        public ExtCore_SqlTable_Registry(ExtCore_Context context)
            : base(context)
        {
        }
        public ExtCore_SqlTable_Registry(ExtCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_Registry(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_Registry(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }
        /// <summary>
        /// Drops the transaction connection without committing it. Any writes made through
        /// sqlconnTran are then left to whatever the base does with an uncommitted audit
        /// transaction.
        /// </summary>
        public void Cleanup()
        {
            sqlconnTran = null;
        }
        public void Close()
        {
            // Passed by ref so CommitAuditTran can change the field it commits.
            CommitAuditTran(ref sqlconnTran);
        }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
            // Enforces one row per UserId, Key and SubKey, the same triple every lookup matches
            // on. GetRegistryFromCache throws if it ever finds more than one loaded row for it.
            DefineConstraint_Unique(UserId, Key, SubKey);
        }
        public string FindRegistry(Int32 intUserKey, Int32 intKey)
        {
            // Omitting the sub key means SubKey 0, and the default falls through to "".
            return FindRegistry(intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public string FindRegistry(Int32 intUserKey, Int32 intKey, string strDefault)
        {
            return FindRegistry(intUserKey, intKey, 0, strDefault);
        } //--------------------------------------------------------------------------------
        public string FindRegistry(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return FindRegistry(intUserKey, intKey, intSubKey, "");
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Linear scan of the loaded rows, with no SQL. Each row is loaded into the descriptors by
        /// GetData, and only rows where GetData returns 0 are compared. The first row matching all
        /// three fields returns its ItemValue.Text. Example: (5, 12, 0) returns the value of the
        /// first loaded row with UserId 5, Key 12 and SubKey 0, else strDefault. After a miss, the
        /// descriptors still hold the last row scanned.
        /// </summary>
        public string FindRegistry(Int32 intUserKey, Int32 intKey, Int32 intSubKey, string strDefault)
        {
            for (Int32 intI = 0; intI < dtable.Rows.Count; intI++)
                if (GetData(intI) == 0)
                    if (UserId.Data == intUserKey)
                        if (Key.Data == intKey)
                            if (SubKey.Data == intSubKey)
                                return ItemValue.Text;
            return strDefault;
        } //--------------------------------------------------------------------------------
        public DataRow FindRegistryRow(Int32 intUserKey, Int32 intKey)
        {

            return FindRegistryRow(intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Same scan as FindRegistry, but it returns the current drow left by GetData for the
        /// match. SetRegistryCache relies on the descriptors and drow still pointing at that row
        /// afterwards.
        /// </summary>
        public DataRow FindRegistryRow(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            for (Int32 intI = 0; intI < dtable.Rows.Count; intI++)
                if (GetData(intI) == 0)
                    if (UserId.Data == intUserKey)
                        if (Key.Data == intKey)
                            if (SubKey.Data == intSubKey)
                                return drow;
            // A miss is signalled by drow being null, which is what SetRegistryCache tests after
            // calling this.
            drow = null;
            return drow;
        } //--------------------------------------------------------------------------------
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns the public properties plus public and non-public instance fields of the
            // runtime type, which includes the protected descriptor backing fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        //--------------------------------------------------------------------------------
        public string GetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            // The GetRegistry overloads fill in SubKey 0 and a default of "".
            return GetRegistry(sqlconn, intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public string GetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey, string strDefault)
        {
            return GetRegistry(sqlconn, intUserKey, intKey, 0, strDefault);
        } //--------------------------------------------------------------------------------
        public string GetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey)
        {
            return GetRegistry(sqlconn, intUserKey, intKey, intSubKey, "");
        } //--------------------------------------------------------------------------------
        public string GetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, string strDefault)
        {
            // Conditional is true only for this Read, and is turned off again before the result is
            // checked.
            Conditional = true;
            Int32 intValue;
            // Event processing is deferred while the read loads the descriptors. The finally block
            // ends the deferral even when Read throws.
            BeginDeferEventProcessing();
            try
            {
                intValue = Read(sqlconn, intUserKey, intKey, intSubKey);
            }
            finally
            {
                EndDeferEventProcessing();
            }
            Conditional = false;
            // Read returns 0 when a row was found. Any other value means no row, so the caller's
            // default is returned.
            if (intValue != 0)
                return strDefault;
            return ItemValue.Text;
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey)
        {
            return GetRegistryBool(sqlconn, intUserKey, intKey, intSubKey, false);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Reads the text with a default of "", so a missing row and an empty value both yield
        /// flgDefault. Otherwise Boolean.Parse accepts "True" or "False" in any case and throws on
        /// other text. Example: a stored "true " is trimmed and parsed to true.
        /// </summary>
        public Boolean GetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Boolean flgDefault)
        {
            String strValue;
            Boolean flgValue;
            strValue = GetRegistry(sqlconn, intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                flgValue = flgDefault;
            else
                flgValue = Boolean.Parse(strValue);
            return flgValue;
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Boolean flgDefault)
        {
            return GetRegistryBool(sqlconn, intUserKey, intKey, 0, flgDefault);
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryBool(sqlconn, intUserKey, intKey, false);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// DateTime.Now is taken when this overload is called and is used only if the value is
        /// missing or invalid.
        /// </summary>
        public DateTime GetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryDateTime(sqlconn, intUserKey, intKey, DateTime.Now);
        } //--------------------------------------------------------------------------------
        public DateTime GetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          DateTime dateDefault)
        {
            return GetRegistryDateTime(sqlconn, intUserKey, intKey, 0, dateDefault);
        } //--------------------------------------------------------------------------------
        public DateTime GetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey)
        {
            return GetRegistryDateTime(sqlconn, intUserKey, intKey, intSubKey, DateTime.Now);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Parses with the same "MM/dd/yyyy" pattern that SetRegistryDateTime writes, so only the
        /// date part comes back. An empty value or text that fails the pattern (flgInvalid set)
        /// returns dateDefault instead of throwing.
        /// </summary>
        public DateTime GetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, DateTime dateDefault)
        {
            String strValue;
            Boolean flgInvalid;

            strValue = GetRegistry(sqlconn, intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                return dateDefault;
            DateTime dt = ExtCore_DateTime.ParseExact(context, strValue, "MM/dd/yyyy", out flgInvalid);
            if (flgInvalid)
                dt = dateDefault;
            return dt;
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey)
        {
            return GetRegistryDecimal(sqlconn, intUserKey, intKey, intSubKey, 0.0m);
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryDecimal(sqlconn, intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey, Decimal decDefault)
        {
            return GetRegistryDecimal(sqlconn, intUserKey, intKey, 0, decDefault);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// An empty or missing value gives decDefault. Text that ExtCore_Decimal.Parse flags as
        /// invalid shows an error and returns 0, not decDefault. Example: a stored "abc" with
        /// decDefault 5 shows the error and yields 0.
        /// </summary>
        public Decimal GetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Decimal decDefault)
        {
            String strValue;
            Boolean flgInvalid;
            Decimal decValue;

            strValue = GetRegistry(sqlconn, intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                decValue = decDefault;
            else
            {
                decValue = ExtCore_Decimal.Parse(context, strValue, out flgInvalid);
                if (flgInvalid)
                {
                    ExtCore_Util.DisplayError(context, "ExtCore_SqlTable_Registry.GetRegistryDecimal - bad data "
                      + "in registry.  Data = \"" + strValue + "\",  Set to 0.");
                    decValue = 0.0m;
                }
            }
            return decValue;
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// The GetRegistryFromCache* methods search only rows already in dtable, for example after
        /// LoadRowsForUserAndKey or SqlLoad, and issue no SQL read.
        /// </summary>
        public string GetRegistryFromCache(Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryFromCache(intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public string GetRegistryFromCache(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return GetRegistryFromCache(intUserKey, intKey, intSubKey, "");
        } //--------------------------------------------------------------------------------
        public string GetRegistryFromCache(Int32 intUserKey, Int32 intKey, string strDefault)
        {
            return GetRegistryFromCache(intUserKey, intKey, 0, strDefault);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Builds a row filter from the grid column names of UserId, Key and SubKey joined with
        /// AND, and runs it through DataTable.Select on the loaded rows. No match returns
        /// strDefault. More than one match throws an ExtCore_Exception with a null message. Exactly
        /// one match is loaded into the descriptors by GetData, and its ItemValue.Text is returned.
        /// </summary>
        public string GetRegistryFromCache(Int32 intUserKey, Int32 intKey, Int32 intSubKey, string strDefault)
        {
            DataRow[] drArray;
            String strWhere;

            strWhere = StringFromRelation(context, UserId.GridColName, "=", intUserKey);
            strWhere = StringFromRelationAnd(context, strWhere, Key.GridColName, "=", intKey);
            strWhere = StringFromRelationAnd(context, strWhere, SubKey.GridColName, "=", intSubKey);
            SetSqlSelect();
            drArray = dtable.Select(strWhere);
            if (drArray.Length == 0)
                return strDefault;
            // Several rows for one triple would break the unique constraint from
            // DefineConstraints, so this is treated as an error rather than picking one.
            if (drArray.Length > 1)
                throw new ExtCore_Exception((string)null);
            GetData(drArray[0]);
            return ItemValue.Text;
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryFromCacheBool(Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryFromCacheBool(intUserKey, intKey, false);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Cache counterpart of GetRegistryBool. An empty value gives flgDefault, and Boolean.Parse
        /// throws on text other than True or False.
        /// </summary>
        public Boolean GetRegistryFromCacheBool(Int32 intUserKey, Int32 intKey, Int32 intSubKey,
          Boolean flgDefault)
        {
            String strValue;
            Boolean flgValue;
            strValue = GetRegistryFromCache(intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                flgValue = flgDefault;
            else
                flgValue = Boolean.Parse(strValue);
            return flgValue;
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryFromCacheBool(Int32 intUserKey, Int32 intKey, Boolean flgDefault)
        {
            return GetRegistryFromCacheBool(intUserKey, intKey, 0, flgDefault);
        } //--------------------------------------------------------------------------------
        public Boolean GetRegistryFromCacheBool(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return GetRegistryFromCacheBool(intUserKey, intKey, intSubKey, false);
        } //--------------------------------------------------------------------------------
        public DateTime GetRegistryFromCacheDateTime(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return GetRegistryFromCacheDateTime(intUserKey, intKey, intSubKey, DateTime.Now);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Unlike GetRegistryDateTime, this uses DateTime.Parse without a fixed pattern, so parsing
        /// follows the current culture and bad text throws FormatException instead of falling back
        /// to dateDefault.
        /// </summary>
        public DateTime GetRegistryFromCacheDateTime(Int32 intUserKey, Int32 intKey, Int32 intSubKey,
          DateTime dateDefault)
        {
            String strValue;

            strValue = GetRegistryFromCache(intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                return dateDefault;
            return DateTime.Parse(strValue);
        } //--------------------------------------------------------------------------------
        public DateTime GetRegistryFromCacheDateTime(Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryFromCacheDateTime(intUserKey, intKey, DateTime.Now);
        } //--------------------------------------------------------------------------------
        public DateTime GetRegistryFromCacheDateTime(Int32 intUserKey, Int32 intKey, DateTime dateDefault)
        {
            return GetRegistryFromCacheDateTime(intUserKey, intKey, 0, dateDefault);
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryFromCacheDecimal(Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryFromCacheDecimal(intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryFromCacheDecimal(Int32 intUserKey, Int32 intKey, Decimal decDefault)
        {
            return GetRegistryFromCacheDecimal(intUserKey, intKey, 0, decDefault);
        } //--------------------------------------------------------------------------------
        public Decimal GetRegistryFromCacheDecimal(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return GetRegistryFromCacheDecimal(intUserKey, intKey, intSubKey, 0.0m);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Same rules as GetRegistryDecimal: empty gives decDefault, invalid text shows an error
        /// and returns 0. The error message also names GetRegistryDecimal.
        /// </summary>
        public Decimal GetRegistryFromCacheDecimal(Int32 intUserKey, Int32 intKey, Int32 intSubKey,
          Decimal decDefault)
        {
            String strValue;
            Boolean flgInvalid;
            Decimal decValue;

            strValue = GetRegistryFromCache(intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                decValue = decDefault;
            else
            {
                decValue = ExtCore_Decimal.Parse(context, strValue, out flgInvalid);
                if (flgInvalid)
                {
                    ExtCore_Util.DisplayError(context, "ExtCore_SqlTable_Registry.GetRegistryDecimal - bad data "
                      + "in registry.  Data = \"" + strValue + "\",  Set to 0.");
                    decValue = 0.0m;
                }
            }
            return decValue;
        } //--------------------------------------------------------------------------------
        public Int32 GetRegistryFromCacheInt(Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            return GetRegistryFromCacheInt(intUserKey, intKey, intSubKey, 0);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// An empty value gives intDefault. Int32.Parse throws FormatException on non-numeric text
        /// and OverflowException outside the Int32 range, for example "3000000000".
        /// </summary>
        public Int32 GetRegistryFromCacheInt(Int32 intUserKey, Int32 intKey, Int32 intSubKey, Int32 intDefault)
        {
            String strValue;
            Int32 intValue;

            strValue = GetRegistryFromCache(intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                intValue = intDefault;
            else
                intValue = Int32.Parse(strValue);
            return intValue;
        } //--------------------------------------------------------------------------------
        public Int32 GetRegistryFromCacheInt(Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryFromCacheInt(intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public Int32 GetRegistryInt(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            return GetRegistryInt(sqlconn, intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        public Int32 GetRegistryInt(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey)
        {
            return GetRegistryInt(sqlconn, intUserKey, intKey, intSubKey, 0);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// SQL-backed version of the integer getter, with the same empty-value default and the same
        /// Int32.Parse exceptions.
        /// </summary>
        public Int32 GetRegistryInt(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Int32 intDefault)
        {
            String strValue;
            Int32 intValue;
            strValue = GetRegistry(sqlconn, intUserKey, intKey, intSubKey);
            strValue = strValue.Trim();
            if (strValue == "")
                intValue = intDefault;
            else
                intValue = Int32.Parse(strValue);
            return intValue;
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Filters on UserId and Key only, so it loads every SubKey for that pair into dtable,
        /// where FindRegistry and the cache getters can then find them.
        /// </summary>
        public void LoadRowsForUserAndKey(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            AltWhere(UserId, "=", intUserKey);
            AltWhereAnd(Key, "=", intKey);
            SqlLoad(sqlconn);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Opens the audit transaction whose connection is kept in sqlconnTran. It must be called
        /// before the Set* overloads that take no connection, and must be paired with Close to
        /// commit.
        /// </summary>
        public void OpenForUpdate()
        {
            BeginAuditTran(ref sqlconnTran, 0, 0, "Update Registry");
        } //--------------------------------------------------------------------------------
        public Int32 Read(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey)
        {
            return Read(sqlconn, intUserKey, intKey, 0);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Sets the three equality conditions and returns the SqlRead result. GetRegistry and
        /// SetRegistry treat 0 as a found row whose values are now in the descriptors.
        /// </summary>
        public Int32 Read(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey, Int32 intSubKey)
        {
            AltWhere(UserId, "=", intUserKey);
            AltWhereAnd(Key, "=", intKey);
            AltWhereAnd(SubKey, "=", intSubKey);
            return SqlRead(sqlconn);
        } //--------------------------------------------------------------------------------
        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
        }
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        [AutoUpdate]
        public override void RegisterViewModels()
        {
        }
        /// <summary>
        /// Selects the given user's rows together with rows whose UserId is 0, ordered by
        /// RegistryId. With context.UseQ the order goes through SetOrder; otherwise the column name
        /// constant is assigned to strOrder directly. It only builds and returns the SQL text and
        /// does not run it.
        /// </summary>
        public string SelectRowsForUserAndSite(ExtCore_SqlParm sqlparmUserId)
        {
            Where(UserId, "=", sqlparmUserId);
            WhereOr(UserId, "=", 0);
            if (context.UseQ)
                SetOrder(RegistryId);
            else
                strOrder = _CL_RegistryId;
            SetSqlSelect();
            return strSql;
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Upsert for one triple. A found row is updated only when its text differs, so an
        /// unchanged value causes no write. A missing row is inserted with the given keys and
        /// value. Both paths run with event processing deferred, and the finally block ends the
        /// deferral.
        /// </summary>
        public void SetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, string strValue)
        {
            Int32 intReadValue;

            BeginDeferEventProcessing();
            try
            {
                Conditional = true;
                intReadValue = Read(sqlconn, intUserKey, intKey, intSubKey);
                Conditional = false;
                // 0 from Read means the row exists and its RegistryId and ItemValue are now loaded
                // in the descriptors.
                if (intReadValue == 0)
                {   //  Already exists...update data
                    if (ItemValue.Text != strValue)
                    {
                        ItemValue.Text = strValue;
                        // RegistryId.Data comes from the Read just done and picks the row to
                        // update.
                        SqlUpdate(sqlconn, RegistryId.Data);
                    }
                }
                else
                {   //  Doesn't exists...insert new row
                    // Resets the descriptors so nothing from the failed read or an earlier row
                    // reaches the insert. RegistryId is left to the identity column.
                    SqlInitialize();
                    UserId.Data = intUserKey;
                    Key.Data = intKey;
                    SubKey.Data = intSubKey;
                    ItemValue.Text = strValue;
                    SqlInsert(sqlconn);
                }
            }
            finally
            {
                EndDeferEventProcessing();
            }
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Writes through sqlconnTran, so OpenForUpdate must have been called first.
        /// </summary>
        public void SetRegistry(Int32 intUserKey, Int32 intKey, Int32 intSubKey, string strValue)
        {
            SetRegistry(sqlconnTran, intUserKey, intKey, intSubKey, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistry(Int32 intUserKey, Int32 intKey, string strValue)
        {
            SetRegistry(sqlconnTran, intUserKey, intKey, 0, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistry(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey, string strValue)
        {
            SetRegistry(sqlconn, intUserKey, intKey, 0, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryBool(Int32 intUserKey, Int32 intKey, Boolean flgValue)
        {
            SetRegistryBool(sqlconnTran, intUserKey, intKey, 0, flgValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryBool(Int32 intUserKey, Int32 intKey, Int32 intSubKey, Boolean flgValue)
        {
            SetRegistryBool(sqlconnTran, intUserKey, intKey, intSubKey, flgValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Boolean flgValue)
        {
            SetRegistryBool(sqlconn, intUserKey, intKey, 0, flgValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryBool(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Boolean flgValue)
        {
            String strValue;
            // Boolean.ToString gives "True" or "False", which Boolean.Parse in the bool getters
            // reads back.
            strValue = flgValue.ToString();
            SetRegistry(sqlconn, intUserKey, intKey, intSubKey, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryCache(Int32 intUserKey, Int32 intKey, string strValue)
        {
            SetRegistryCache(intUserKey, intKey, 0, strValue);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Keeps the loaded rows and the database in step, using its own audit transaction in a
        /// local connection, separate from sqlconnTran, and commits it at the end. There are three
        /// paths. A cached row is updated in the database and its loaded row refreshed. A row only
        /// in the database is updated there if changed, then added to the cache. A row in neither
        /// is inserted and added to the cache.
        /// </summary>
        public void SetRegistryCache(Int32 intUserKey, Int32 intKey, Int32 intSubKey, string strValue)
        {
            ExtCore_SqlTable_Registry tableTemp;
            ExtCore_SqlConn sqlconn = null;

            BeginAuditTran(ref sqlconn, 0, 0, "Update Registry");

            FindRegistryRow(intUserKey, intKey, intSubKey);
            if (drow == null)
            {   //  Not found in cache
                // A separate instance does the database read, so this table's loaded rows and
                // descriptors are not overwritten by it.
                tableTemp = new ExtCore_SqlTable_Registry(context, true);
                tableTemp.AltWhere(UserId, "=", intUserKey);
                tableTemp.AltWhereAnd(Key, "=", intKey);
                tableTemp.AltWhereAnd(SubKey, "=", intSubKey);
                // 0 here means the row exists in the database but was not among the loaded rows.
                if (tableTemp.SqlReadConditional(sqlconn) == 0)
                {   //  Found - update value in the database
                    if (tableTemp.ItemValue.Text != strValue)
                    {
                        tableTemp.ItemValue.Text = strValue;
                        tableTemp.SqlUpdate(sqlconn, tableTemp.RegistryId.Data);
                    }
                    //  Insert into cache
                    SqlInitialize();
                    // Copies the database identity into the new cached row, so a later call taking
                    // the cached path updates the right database row.
                    RegistryId.Data = tableTemp.RegistryId.Data;
                    UserId.Data = intUserKey;
                    Key.Data = intKey;
                    SubKey.Data = intSubKey;
                    ItemValue.Text = strValue;
                    // Adds the current descriptor values to the loaded rows, so later cache reads
                    // find this entry.
                    CreateDataRow();
                }
                else
                {   //  Not found - insert into database
                    SqlInitialize();
                    UserId.Data = intUserKey;
                    Key.Data = intKey;
                    SubKey.Data = intSubKey;
                    ItemValue.Text = strValue;
                    SqlInsert(sqlconn);
                    CreateDataRow();
                }
            }
            else
            {   //  Found in cache - update database and refresh cache
                // The descriptors still hold the row found by FindRegistryRow. The database is
                // updated even when the value is unchanged, and SetData writes the new value back
                // into the loaded row.
                ItemValue.Text = strValue;
                SqlUpdate(sqlconn, RegistryId.Data);
                SetData();
            }
            CommitAuditTran(ref sqlconn);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey, DateTime datetime)
        {
            SetRegistryDateTime(sqlconn, intUserKey, intKey, 0, datetime);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDateTime(Int32 intUserKey, Int32 intKey, DateTime datetime)
        {
            SetRegistryDateTime(sqlconnTran, intUserKey, intKey, 0, datetime);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDateTime(Int32 intUserKey, Int32 intKey, Int32 intSubKey, DateTime datetime)
        {
            SetRegistryDateTime(sqlconnTran, intUserKey, intKey, intSubKey, datetime);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDateTime(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, DateTime datetime)
        {
            String strValue;
            // Only the month, day and year are stored, so the time of day is lost.
            // GetRegistryDateTime reads this with the same pattern.
            strValue = datetime.ToString("MM/dd/yyyy");
            SetRegistry(sqlconn, intUserKey, intKey, intSubKey, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDecimal(Int32 intUserKey, Int32 intKey, Int32 intSubKey, Decimal decValue)
        {
            SetRegistryDecimal(sqlconnTran, intUserKey, intKey, intSubKey, decValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Decimal decValue)
        {
            String strValue;
            // Stored with the parameterless Decimal.ToString, and read back through
            // ExtCore_Decimal.Parse in the decimal getters.
            strValue = decValue.ToString();
            SetRegistry(sqlconn, intUserKey, intKey, intSubKey, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDecimal(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Decimal decValue)
        {
            SetRegistryDecimal(sqlconn, intUserKey, intKey, 0, decValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryDecimal(Int32 intUserKey, Int32 intKey, Decimal decValue)
        {
            SetRegistryDecimal(sqlconnTran, intUserKey, intKey, 0, decValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryInt(Int32 intUserKey, Int32 intKey, Int32 intSubKey, Int32 intValue)
        {
            SetRegistryInt(sqlconnTran, intUserKey, intKey, intSubKey, intValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryInt(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intSubKey, Int32 intValue)
        {
            String strValue;
            // Plain Int32.ToString output, which Int32.Parse in the int getters accepts.
            strValue = intValue.ToString();
            SetRegistry(sqlconn, intUserKey, intKey, intSubKey, strValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryInt(ExtCore_SqlConn sqlconn, Int32 intUserKey, Int32 intKey,
          Int32 intValue)
        {
            SetRegistryInt(sqlconn, intUserKey, intKey, 0, intValue);
        } //--------------------------------------------------------------------------------
        public void SetRegistryInt(Int32 intUserKey, Int32 intKey, Int32 intValue)
        {
            SetRegistryInt(sqlconnTran, intUserKey, intKey, 0, intValue);
        } //--------------------------------------------------------------------------------
        /// <summary>
        /// Sets the table name, id, display, symbolic and view names, and marks the table as having
        /// triggers supplied and as skipped by export. It finishes with SqlInitialize so the
        /// descriptors start in their initial state.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.Registry;
            TableId = 10838;
            DisplayName = "Registry";
            SymbolicName = "Registry";
            ViewName = "viewRegistry";
            TriggersSupplied = true;
            SkipExport = true;
            SqlInitialize();
        }
    } //--------------------------------------------------------------------------------
}
