/*
 * Defines three table classes on the TrlCore_SqlTable base: a fixed list of transaction types,
 * plus two tables of names and addresses for transferees and transferers. Each class exposes its
 * columns as descriptor properties that are built on first access from a numeric ID, a column-name
 * constant and a field name. SetTableInfo on each class sets the table, view and display names and
 * then calls SqlInitialize. TransactionType can seed its twelve rows through Load and look up a
 * name by id in the copy returned by context.global.GetTransactionTypes. The two party tables can
 * add one inner join to EntityType and one outer join to ZipCode per instance, and can step
 * through their loaded rows looking for an identity value.
 */
using System;
using ExtCore;
using TrlCore;

namespace TrlCore

{
    /// <summary>
    /// Holds the list of transaction kinds. TransactionTypeKey is the identity column, while
    /// TransactionTypeId is the value that Load assigns (1 to 12) and that GetTransactionType
    /// searches on.
    /// </summary>
    [AutoUpdateAttribute]
    [SqlTable]
    public class TrlCore_SqlTable_TransactionType : TrlCore_SqlTable

    {

        #region ExtCore Info

        /// <summary>
        /// Hides the base context with a typed view of it. The cast throws InvalidCastException if
        /// the base context is some other context type.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        #endregion

        #region StaticData

        /// <summary>
        /// Returns the one static instance below, so every TransactionType table object shares the
        /// same static data.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    #pragma warning disable IDE1006 // Naming Styles

        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    #pragma warning restore IDE1006 // Naming Styles

    #endregion

    #region Descriptors

        /// <summary>
        /// These IDs are the first argument to the descriptor factory calls below. Each pairs with
        /// the _CL_ constant that has the same digits, zero-padded to six places; 11460 goes with
        /// "CL011460", for example.
        /// </summary>
        public const int _ID_TransactionType = 11460;
        public const int _ID_TransactionTypeId = 11461;
        public const int _ID_TransactionTypeKey = 21018;


        /// <summary>
        /// Backing field for the lazy getter. It stays null until the property is first read, which
        /// is why CreateDescriptors can be empty.
        /// </summary>
        protected ExtCore_DescInteger _TransactionTypeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionTypeId
            {
            get
                {
                // Creates the descriptor once and caches it, so later reads return the same object
                // and any value set on it is kept.
                if (_TransactionTypeId == null)
                    _TransactionTypeId = CreateDescInteger(_ID_TransactionTypeId, _CL_TransactionTypeId, "TransactionTypeId");

                return _TransactionTypeId;
                }
            }

        /// <summary>
        /// Backing field for the identity-key column. Unlike TransactionTypeId, it is made by
        /// CreateDescInteger_Identity.
        /// </summary>
        protected ExtCore_DescInteger _TransactionTypeKey;
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionTypeKey
            {
            get
                {
                // Only this column uses the identity factory, which matches the IdentityKey
                // attribute above.
                if (_TransactionTypeKey == null)
                    _TransactionTypeKey = CreateDescInteger_Identity(_ID_TransactionTypeKey, _CL_TransactionTypeKey, "TransactionTypeKey");

                return _TransactionTypeKey;
                }
            }

        protected ExtCore_DescString _TransactionType;
        [ColumnDescriptor]
        public ExtCore_DescString TransactionType
            {
            get
                {
                // The 20 passed here is the one size argument in this call; Load's longest name,
                // "Wire Transfer Out", has 17 characters.
                if (_TransactionType == null)
                    _TransactionType = CreateDescString(_ID_TransactionType, _CL_TransactionType, "TransactionType", 20);

                return _TransactionType;
                }
            }

    #pragma warning disable IDE1006 // Naming Styles

        /// <summary>
        /// SQL column names, read through each descriptor's SqlColName when building joins. Each
        /// carries the digits of its matching _ID_ constant.
        /// </summary>
        public const string _CL_TransactionType = "CL011460";
        public const string _CL_TransactionTypeId = "CL011461";
        public const string _CL_TransactionTypeKey = "CL021018";
    #pragma warning restore IDE1006 // Naming Styles

    #endregion

        /// <summary>
        /// The four constructors pass context and, where given, a specific database and the
        /// flgSelect flag straight to the base class, and do nothing else.
        /// </summary>
        public TrlCore_SqlTable_TransactionType(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_TransactionType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_TransactionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_TransactionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Empty because every descriptor in this class is created by its property getter on first
        /// use.
        /// </summary>
        public override void CreateDescriptors() { }

        /// <summary>
        /// Asks the global table-extension registry for this table's extension only while
        /// _TableExtension is still null. The value the call returns is not kept here.
        /// </summary>
        public override void CreateTableExtension()
            {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_TransactionType(this);
            }

        /// <summary>
        /// Lists public properties, plus instance fields both public and non-public, so the
        /// protected backing fields such as _TransactionType are included. Static fields are left
        /// out because only the Instance flag is given, which drops _StaticData and the const ID
        /// and column-name values.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));

        /// <summary>
        /// Turns an id into its name. For example, 3 gives "Deposit" when the table was filled by
        /// Load. The lookup runs against the shared table from context.global, not against this
        /// instance.
        /// </summary>
        public static string GetTransactionType(TrlCore_Context context, int intTransactionTypeID)
            {
            var sqltranstype = context.global.GetTransactionTypes();
            // Matches on TransactionTypeId, not on the identity key TransactionTypeKey, so the
            // caller must pass the Load-style id.
            sqltranstype.FindRow(sqltranstype.TransactionTypeId, intTransactionTypeID);

            // A null drow after FindRow means no row had that id. The method then throws instead
            // of returning an empty name.
            if (sqltranstype.drow == null)
                throw new ExtCore_Exception((string)null);

            return sqltranstype.TransactionType.Text;
            }

        /// <summary>
        /// Inserts twelve fixed rows, one call each, with ids 1 through 12 in order. Running it on
        /// a table that already holds them inserts the same list again, because nothing here checks
        /// for existing rows.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
            {
            Load_Detail(sqlconn, "Beginning Balance", 1);
            Load_Detail(sqlconn, "Check", 2);
            Load_Detail(sqlconn, "Deposit", 3);
            Load_Detail(sqlconn, "Service Charge", 4);
            Load_Detail(sqlconn, "Interest Earned", 5);
            Load_Detail(sqlconn, "Cash Withdrawal", 6);
            Load_Detail(sqlconn, "Returned Check", 7);
            Load_Detail(sqlconn, "Wire Transfer Out", 8);
            Load_Detail(sqlconn, "Wire Transfer In", 9);
            Load_Detail(sqlconn, "Other Fees", 10);
            Load_Detail(sqlconn, "Other Income", 11);
            Load_Detail(sqlconn, "Reserved", 12);
            }

        /// <summary>
        /// SqlInitialize runs before the two values are set, so each insert begins from whatever
        /// state SqlInitialize prepares, not from the previous row's values. The name and id are
        /// then written through the descriptors, and SqlInsert sends the row on the given
        /// connection. TransactionTypeKey is never set here.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, int intId)
            {
            SqlInitialize();
            TransactionType.Text = strName;
            TransactionTypeId.Data = intId;
            SqlInsert(sqlconn);
            }

        /// <summary>
        /// The body is empty: this table declares no joins of its own.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
            {

            }

        /// <summary>
        /// The numeric TableId repeats the digits in TableName (11459 and "TB011459").
        /// SqlInitialize is called only after all the names and the trigger flag are set.
        /// </summary>
        public override void SetTableInfo()
            {
            this.TableName = "TB011459";
            this.TableId = 11459;
            this.ViewName = "viewTransactionType";
            this.DisplayName  = "Transaction Type";
            this.SymbolicName = "TransactionType";
            this.TriggersSupplied = true;
            SqlInitialize();
            }
        }

    /// <summary>
    /// Stores one transferee record: name or committee name, filer id, phone, street lines and a
    /// five-character zip, plus an EntityTypeId that links to the EntityType table. TransfereeId is
    /// the identity key.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Transferee : TrlCore_SqlTable

        {
    #region Table References

        /// <summary> Inner Join of the EntityType table. Include this line when the Join_EntityType function is needed. </summary>
        public TrlCore_SqlTable_EntityType sqlentitytype;

        /// <summary> Outer Join of the ZipCode table. Include this line when the JoinOuter_ZipCode function is needed. </summary>
        public TrlCore_SqlTable_ZipCode sqlzipcode;

    #endregion

        #region ExtCore Info

        /// <summary>
        /// Typed view of the base context. It is used to reach context.global and to build the
        /// joined tables on the same context.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        #endregion

        #region StaticData

        /// <summary>
        /// One static data object is shared by all Transferee instances.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    #pragma warning disable IDE1006 // Naming Styles

        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    #pragma warning restore IDE1006 // Naming Styles

    #endregion

    #region Descriptors

        /// <summary>
        /// Numeric descriptor IDs. Each pairs with the _CL_ column constant that carries the same
        /// digits.
        /// </summary>
        public const int _ID_CommitteeName = 11526;
        public const int _ID_EntityTypeId = 19741;
        public const int _ID_FilerId = 16599;
        public const int _ID_FirstName = 11527;
        public const int _ID_LastName = 11528;
        public const int _ID_Phone = 11529;
        public const int _ID_Street = 11530;
        public const int _ID_Street2 = 11531;
        public const int _ID_TransfereeId = 11532;
        public const int _ID_ZipCode = 11533;


        /// <summary>
        /// Lazily created; this column is the left side of the inner join in Join_EntityType.
        /// </summary>
        protected ExtCore_DescInteger _EntityTypeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger EntityTypeId
            {
            get
                {
                if (_EntityTypeId == null)
                    _EntityTypeId = CreateDescInteger(_ID_EntityTypeId, _CL_EntityTypeId, "EntityTypeId");

                return _EntityTypeId;
                }
            }

        /// <summary>
        /// Identity-key descriptor. FindTransferee compares its Data against the requested id.
        /// </summary>
        protected ExtCore_DescInteger _TransfereeId;
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger TransfereeId
            {
            get
                {
                if (_TransfereeId == null)
                    _TransfereeId = CreateDescInteger_Identity(_ID_TransfereeId, _CL_TransfereeId, "TransfereeId");

                return _TransfereeId;
                }
            }

        protected ExtCore_DescString _CommitteeName;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeName
            {
            get
                {
                // The same factory overload, with the trailing true and false arguments, is used
                // for CommitteeName, FirstName, Street and Street2. FilerId, LastName and ZipCode
                // use the shorter form.
                if (_CommitteeName == null)
                    _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 30, true, false);

                return _CommitteeName;
                }
            }

        protected ExtCore_DescString _FilerId;
        [ColumnDescriptor]
        public ExtCore_DescString FilerId
            {
            get
                {
                if (_FilerId == null)
                    _FilerId = CreateDescString(_ID_FilerId, _CL_FilerId, "FilerId", 10);

                return _FilerId;
                }
            }

        protected ExtCore_DescString _FirstName;
        [ColumnDescriptor]
        public ExtCore_DescString FirstName
            {
            get
                {
                if (_FirstName == null)
                    _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 15, true, false);

                return _FirstName;
                }
            }

        protected ExtCore_DescString _LastName;
        [ColumnDescriptor]
        public ExtCore_DescString LastName
            {
            get
                {
                if (_LastName == null)
                    _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 20);

                return _LastName;
                }
            }

        protected ExtCore_DescString _Phone;
        [ColumnDescriptor]
        public ExtCore_DescString Phone
            {
            get
                {
                // Phone is the only column built with the overload that takes an extra number
                // after the size. Transferer's Phone uses the same value.
                if (_Phone == null)
                    _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 14, 43644);

                return _Phone;
                }
            }

        protected ExtCore_DescString _Street;
        [ColumnDescriptor]
        public ExtCore_DescString Street
            {
            get
                {
                if (_Street == null)
                    _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 34, true, false);

                return _Street;
                }
            }

        protected ExtCore_DescString _Street2;
        [ColumnDescriptor]
        public ExtCore_DescString Street2
            {
            get
                {
                if (_Street2 == null)
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34, true, false);

                return _Street2;
                }
            }

        protected ExtCore_DescString _ZipCode;
        [ColumnDescriptor]
        public ExtCore_DescString ZipCode
            {
            get
                {
                // Five characters. This is also the column that JoinOuter_ZipCode matches against
                // ZipCode's own ZipCode column.
                if (_ZipCode == null)
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 5);

                return _ZipCode;
                }
            }

    #pragma warning disable IDE1006 // Naming Styles

        /// <summary>
        /// SQL column names, returned through SqlColName when the joins are built.
        /// </summary>
        public const string _CL_CommitteeName = "CL011526";
        public const string _CL_EntityTypeId = "CL019741";
        public const string _CL_FilerId = "CL016599";
        public const string _CL_FirstName = "CL011527";
        public const string _CL_LastName = "CL011528";
        public const string _CL_Phone = "CL011529";
        public const string _CL_Street = "CL011530";
        public const string _CL_Street2 = "CL011531";
        public const string _CL_TransfereeId = "CL011532";
        public const string _CL_ZipCode = "CL011533";
    #pragma warning restore IDE1006 // Naming Styles



    #endregion

        public TrlCore_SqlTable_Transferee(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_Transferee(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_Transferee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_Transferee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Empty because descriptors are created on demand by their getters.
        /// </summary>
        public override void CreateDescriptors() { }

        /// <summary>
        /// Requests the Transferee extension from the global registry only if none is attached yet.
        /// </summary>
        public override void CreateTableExtension()
            {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Transferee(this);
            }

        /// <summary>
        /// Calls GetData for each loaded row in order and stops at the first row whose TransfereeId
        /// equals the argument, so that row is the last one passed to GetData. Nothing is returned:
        /// if no row matches, every row is visited and the loop just ends, and if dtable is empty
        /// GetData is never called.
        /// </summary>
        public void FindTransferee(int intTransfereeId)
            {
            for (int i = 0; i < dtable.Rows.Count; i++)
                {
                GetData(i);

                if (TransfereeId.Data == intTransfereeId)
                    return;
                }
            }

        /// <summary>
        /// Returns public properties, plus public and non-public instance fields, so that both the
        /// protected descriptor fields and the public join fields sqlentitytype and sqlzipcode are
        /// reachable by reflection.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));


        /// <summary>
        /// The attributes record the join kind, the column pair and the name of the field that
        /// holds the joined table. That name matches the field sqlentitytype exactly.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("EntityTypeId", "EntityTypeId")]
        [JoinTableReference("sqlentitytype")]
        public TrlCore_SqlTable_EntityType Join_EntityType()
            {
            // A second call on the same instance throws, because the field is already set. Each
            // instance can hold only one EntityType join.
            if (sqlentitytype != null)
                throw new ExtCore_Exception("redundant join request");

            // The joined table shares this table's context. It is kept in the public field so
            // callers can read its columns after a query.
            sqlentitytype = new TrlCore_SqlTable_EntityType(context);
            // Links this table's EntityTypeId column to EntityType's column of the same name,
            // using the SQL column names rather than the display names. Because the join is inner,
            // rows without a matching entity type drop out of the result.
            Join(sqlentitytype, EntityTypeId.SqlColName, sqlentitytype.EntityTypeId.SqlColName);

            return sqlentitytype;
            }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ZipCode", "ZipCode")]
        [JoinTableReference("sqlzipcode")]
        public TrlCore_SqlTable_ZipCode JoinOuter_ZipCode()
            {
            // Like the inner join above, this may be requested only once per instance.
            if (sqlzipcode != null)
                throw new ExtCore_Exception("redundant join request");

            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            // Outer join on ZipCode, so transferees whose zip has no row in the ZipCode table
            // still come back.
            JoinOuter(sqlzipcode, ZipCode.SqlColName, sqlzipcode.ZipCode.SqlColName);

            return sqlzipcode;
            }

        public override void SetTableInfo()
            {
            // TableId 11525 repeats the digits of "TB011525". SqlInitialize runs only after every
            // name is set.
            this.TableName = "TB011525";
            this.TableId = 11525;
            this.ViewName = "viewTransferee";
            this.DisplayName  = "Transferee";
            this.SymbolicName = "Transferee";
            this.TriggersSupplied = true;
            SqlInitialize();
            }
        }

    /// <summary>
    /// Same layout as Transferee, with two additional City and State columns, wider CommitteeName
    /// and FilerId columns, different descriptor IDs, and a lookup by last and first name.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Transferer : TrlCore_SqlTable

        {
    #region Table References

        /// <summary> Inner Join of the EntityType table. Include this line when the Join_EntityType function is needed. </summary>
        public TrlCore_SqlTable_EntityType sqlEntitytype;

        /// <summary> Outer Join of the ZipCode table. Include this line when the JoinOuter_ZipCode function is needed. </summary>
        public TrlCore_SqlTable_ZipCode sqlZipCode;

    #endregion



        #region ExtCore Info

        /// <summary>
        /// Typed view of the base context, used for the registry and for the joined tables.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }


        #endregion

        #region StaticData

        /// <summary>
        /// One static data object is shared by all Transferer instances, separate from
        /// Transferee's.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    #pragma warning disable IDE1006 // Naming Styles

        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    #pragma warning restore IDE1006 // Naming Styles

    #endregion

    #region Descriptors

        /// <summary>
        /// City and State have IDs in a higher range than the rest of this table's columns. Each
        /// still pairs with a _CL_ constant of the same digits.
        /// </summary>
        public const int _ID_City = 49774;
        public const int _ID_CommitteeName = 11535;
        public const int _ID_EntityTypeId = 19740;
        public const int _ID_FilerId = 16598;
        public const int _ID_FirstName = 11536;
        public const int _ID_LastName = 11537;
        public const int _ID_Phone = 11538;
        public const int _ID_State = 49775;
        public const int _ID_Street = 11539;
        public const int _ID_Street2 = 11540;
        public const int _ID_TransfererId = 11541;
        public const int _ID_ZipCode = 11542;


        protected ExtCore_DescInteger _EntityTypeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger EntityTypeId
            {
            get
                {
                if (_EntityTypeId == null)
                    _EntityTypeId = CreateDescInteger(_ID_EntityTypeId, _CL_EntityTypeId, "EntityTypeId");

                return _EntityTypeId;
                }
            }

        /// <summary>
        /// Identity key that FindTransferer compares against.
        /// </summary>
        protected ExtCore_DescInteger _TransfererId;
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger TransfererId
            {
            get
                {
                if (_TransfererId == null)
                    _TransfererId = CreateDescInteger_Identity(_ID_TransfererId, _CL_TransfererId, "TransfererId");

                return _TransfererId;
                }
            }

        protected ExtCore_DescString _City;
        [ColumnDescriptor]
        public ExtCore_DescString City
            {
            get
                {
                // City and State are both declared with size 255.
                if (_City == null)
                    _City = CreateDescString(_ID_City, _CL_City, "City", 255);

                return _City;
                }
            }

        protected ExtCore_DescString _CommitteeName;
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeName
            {
            get
                {
                // The size here is 200, compared with 30 for Transferee's CommitteeName.
                if (_CommitteeName == null)
                    _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200, true, false);

                return _CommitteeName;
                }
            }

        protected ExtCore_DescString _FilerId;
        [ColumnDescriptor]
        public ExtCore_DescString FilerId
            {
            get
                {
                // The size here is 20, compared with 10 for Transferee's FilerId.
                if (_FilerId == null)
                    _FilerId = CreateDescString(_ID_FilerId, _CL_FilerId, "FilerId", 20);

                return _FilerId;
                }
            }

        protected ExtCore_DescString _FirstName;
        [ColumnDescriptor]
        public ExtCore_DescString FirstName
            {
            get
                {
                if (_FirstName == null)
                    _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 15, true, false);

                return _FirstName;
                }
            }

        protected ExtCore_DescString _LastName;
        [ColumnDescriptor]
        public ExtCore_DescString LastName
            {
            get
                {
                if (_LastName == null)
                    _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 20);

                return _LastName;
                }
            }

        protected ExtCore_DescString _Phone;
        [ColumnDescriptor]
        public ExtCore_DescString Phone
            {
            get
                {
                // Same extra numeric argument as Transferee's Phone descriptor.
                if (_Phone == null)
                    _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 14, 43644);

                return _Phone;
                }
            }

        protected ExtCore_DescString _State;
        [ColumnDescriptor]
        public ExtCore_DescString State
            {
            get
                {
                if (_State == null)
                    _State = CreateDescString(_ID_State, _CL_State, "State", 255);

                return _State;
                }
            }

        protected ExtCore_DescString _Street;
        [ColumnDescriptor]
        public ExtCore_DescString Street
            {
            get
                {
                if (_Street == null)
                    _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 34, true, false);

                return _Street;
                }
            }

        protected ExtCore_DescString _Street2;
        [ColumnDescriptor]
        public ExtCore_DescString Street2
            {
            get
                {
                if (_Street2 == null)
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34, true, false);

                return _Street2;
                }
            }

        protected ExtCore_DescString _ZipCode;
        [ColumnDescriptor]
        public ExtCore_DescString ZipCode
            {
            get
                {
                // Five characters. This is the left side of the outer join to ZipCode.
                if (_ZipCode == null)
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 5);

                return _ZipCode;
                }
            }

    #pragma warning disable IDE1006 // Naming Styles

        /// <summary>
        /// SQL column names for this table. Each one carries the digits of its _ID_ constant.
        /// </summary>
        public const string _CL_City = "CL049774";
        public const string _CL_CommitteeName = "CL011535";
        public const string _CL_EntityTypeId = "CL019740";
        public const string _CL_FilerId = "CL016598";
        public const string _CL_FirstName = "CL011536";
        public const string _CL_LastName = "CL011537";
        public const string _CL_Phone = "CL011538";
        public const string _CL_State = "CL049775";
        public const string _CL_Street = "CL011539";
        public const string _CL_Street2 = "CL011540";
        public const string _CL_TransfererId = "CL011541";
        public const string _CL_ZipCode = "CL011542";
    #pragma warning restore IDE1006 // Naming Styles


    #endregion

        public TrlCore_SqlTable_Transferer(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_Transferer(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_Transferer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_Transferer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Empty because the getters build each descriptor on first access.
        /// </summary>
        public override void CreateDescriptors() { }

        public override void CreateTableExtension()
            {
            // Requests the Transferer extension only when none is attached yet.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Transferer(this);
            }

        /// <summary>
        /// Loads rows one at a time with GetData and returns right after the first one whose
        /// TransfererId matches. With no match it walks every row and returns with no signal; with
        /// no rows it loads nothing.
        /// </summary>
        public void FindTransferer(int intTransfererId)
            {
            for (int i = 0; i < dtable.Rows.Count; i++)
                {
                GetData(i);

                if (TransfererId.Data == intTransfererId)
                    return;
                }
            }

        /// <summary>
        /// Same reflection scope as the other classes: public properties plus public and non-public
        /// instance fields, with static members excluded.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));


        /// <summary>
        /// The JoinTableReference string "sqlEntitytype" must match the field name exactly,
        /// including its mixed casing.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("EntityTypeId", "EntityTypeId")]
        [JoinTableReference("sqlEntitytype")]
        public TrlCore_SqlTable_EntityType Join_EntityType()
            {
            // Throws on a second request, so the joined table object is never replaced.
            if (sqlEntitytype != null)
                throw new ExtCore_Exception("redundant join request");

            sqlEntitytype = new TrlCore_SqlTable_EntityType(context);
            // Inner join on the EntityTypeId columns of the two tables, using their SQL column
            // names.
            Join(sqlEntitytype, EntityTypeId.SqlColName, sqlEntitytype.EntityTypeId.SqlColName);

            return sqlEntitytype;
            }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ZipCode", "ZipCode")]
        [JoinTableReference("sqlZipCode")]
        public TrlCore_SqlTable_ZipCode JoinOuter_ZipCode()
            {
            // Allowed only once per instance, like the inner join.
            if (sqlZipCode != null)
                throw new ExtCore_Exception("redundant join request");

            sqlZipCode = new TrlCore_SqlTable_ZipCode(context);
            // Outer join on ZipCode, so transferers with no matching zip row are kept.
            JoinOuter(sqlZipCode, ZipCode.SqlColName, sqlZipCode.ZipCode.SqlColName);

            return sqlZipCode;
            }


        /// <summary>
        /// Builds an equality filter on LastName and then ANDs an equality filter on FirstName.
        /// AltWhere has to come first, since AltWhereAnd adds to it. The method then returns
        /// whatever SqlReadConditional returns for the given connection.
        /// </summary>
        public int ReadConditionalByLastFirstName(ExtCore_SqlConn sqlconn, string strLastName, string strFirstName)
            {
            AltWhere(LastName, "=", strLastName);
            AltWhereAnd(FirstName, "=", strFirstName);

            return SqlReadConditional(sqlconn);
            }

        public override void SetTableInfo()
            {
            // TableId 11534 repeats the digits of "TB011534". SqlInitialize is called last, after
            // the names and trigger flag are in place.
            this.TableName = "TB011534";
            this.TableId = 11534;
            this.ViewName = "viewTransferer";
            this.DisplayName  = "Transferer";
            this.SymbolicName = "Transferer";
            this.TriggersSupplied = true;
            SqlInitialize();
            }
        }


}
