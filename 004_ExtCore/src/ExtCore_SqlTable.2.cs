/*
 * Holds the per-table settings of an abstract SQL table object, sets it up against a data
 * provider, and builds its WHERE clause step by step. Initialize runs once per instance: it picks
 * a data provider by platform, completes field and table info, builds the descriptors and then
 * selects columns. The AltWhere family shares two pieces of state, the text in strWhere and the
 * parameter list in sqlparmlistWhere. A plain AltWhere call starts both afresh, and the And, Or
 * and In variants then extend them, so a starting call must come first. AssignFromXml copies
 * column values from an XML element into the descriptors of this table and its joined tables, and
 * AssignTreeChecked syncs a tree item's checked flag into a tree-state table before its ancestors
 * are updated.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using System.Collections.Generic;

namespace ExtCore
{
    public abstract partial class ExtCore_SqlTable : IComparable
    {
        /// <summary>
        /// For reference counting only in DatabaseName class for ExtCore_SqlTable list index
        /// </summary>
        public int ReferenceCount { get; set; } = 1;
        public bool DoEvents { get; set; } = true;
        public int NextDummyIdentityKey { get; set; } = 1;
        public int SeedValue { get; set; } = 1;
        public int NextDynamicColumnId { get; set; } = 1000000;
        public bool LoadingTable { get; set; } = true;
        public bool ProvideProcessingInfoInDataRow { get; set; } = true;
        public bool LinksEnabled { get; set; } = true;
        public bool CacheDataInDescriptors { get; set; } = true;
        public int InitialWaitIntervalForOpenReader { get; set; } = 1000;
        /// <summary>
        /// Starts empty on every instance, so each table has its own list of child tables rather
        /// than one shared list.
        /// </summary>
        public List<ExtCore_SqlTable> ChildTables { get; set; } = new List<ExtCore_SqlTable>();
        /// <summary>
        /// skip manual added columns in table definition (currently only used in Data Warehouse migration file creation)
        /// </summary>
        public bool SkipLegacyColumns { get; set; } = true;
        /// <summary>
        /// Starts empty for each instance; nothing in this part of the class adds to it.
        /// </summary>
        public List<int> DeletedList { get; set; } = new List<int>();
        /// <summary>
        /// array of databasefield definitions
        /// </summary>
        public List<ExtCore_DescObj> FieldList { get; set; } = new List<ExtCore_DescObj>();
        /// <summary>
        /// array of fields including fields dynamically inherited from root table - created in SelectList method
        /// </summary>
        public List<ExtCore_DescObj> FullSelectList { get; set; } = new List<ExtCore_DescObj>();
        public List<ExtCore_DescObj> SelectList { get; set; } = new List<ExtCore_DescObj>(); //left for backward compatibility
        public List<ExtCore_DescObj> IncrementalSelectList { get; set; } = new List<ExtCore_DescObj>(); //set upon select for change detection tracking
        public List<ExtCore_SqlJoin> JoinList { get; set; } = new List<ExtCore_SqlJoin>();
        public string DisplayName { get; set; } = "";
        /// <summary>
        /// Private auto-property that starts empty; any public access to it goes through other
        /// members of the class.
        /// </summary>
        private string _SymbolicName { get; set; } = "";
        /// <summary>
        /// DateTime.MinValue serves as the "not yet loaded" value until something records a real
        /// load time.
        /// </summary>
        public DateTime TimeWhenLoaded { get; set; } = DateTime.MinValue;
        /// <summary>
        /// used for any SQL connections to the SQL Server instance
        /// must agree with the definition of ConnStr in the ASP.NET web application
        /// </summary>    
        private string SaPassword { get; set; } = "";
        private string SQLUserID { get; set; } = "";
        /// <summary>
        /// database name in intance
        /// </summary>    
        private string strDBName { get; set; } = "";
        /// <summary>
        /// optional parms, to be added for reloading sql queries
        /// </summary>    
        public string strGridOrder { get; set; } = "";
        public string strOrder { get; set; } = "";
        public string strSelect { get; set; } = "";
        public string strTop { get; set; } = "";
        /// <summary>
        /// Current WHERE text. Every AltWhere method either replaces it or extends it and then
        /// returns it. It names parameters held in sqlparmlistWhere, so the two must be changed
        /// together.
        /// </summary>
        public string strWhere { get; set; } = "";
        public string strWhereUsedForLoad { get; set; } = "";
        public string strWith { get; set; } = "";
        public string ViewName { get; set; } = "";
        /// <summary>
        /// Constructor
        /// </summary>    
        public ExtCore_SqlTable()
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        public ExtCore_SqlTable(ExtCore_Context context) : this(context, context.global.sqldatabasePrimary, false) { }
        /// <summary>
        /// Same as the single-argument form, but lets the caller choose whether Initialize selects
        /// every column (true) or the default set (false); both use the context's primary database.
        /// </summary>
        public ExtCore_SqlTable(ExtCore_Context context, bool flgSelect) : this(context, context.global.sqldatabasePrimary, flgSelect) { }
        /// <summary>
        /// Constructor
        /// </summary>    
        public ExtCore_SqlTable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : this(context, sqldatabase, false)
        {
        }
        /// <summary>
        /// Every constructor except the parameterless one ends here. An instance built with no
        /// arguments skips Initialize, and the caller must call it later.
        /// </summary>
        public ExtCore_SqlTable(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        {
            // Initialize is virtual, so a derived table's override runs from here, before the
            // derived constructor body runs.
            Initialize(context, sqldatabase, flgSelect);
        }
        /// <summary>
        /// does a true initialization of everything
        /// </summary>    
        public virtual void Initialize(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        {
            // A call with neither a context nor a database leaves the object untouched, and
            // InitializationCompleted stays false.
            if (context == null && sqldatabase == null)
            {
                return;
            }
            // The context must be stored first, because the parameter lists, the data provider and
            // later steps all read it through this.context or the context argument.
            this.context = context;
            LoadDialogThreshold = context.global.LoadDialogThreshold;
            // A new ApplicationModes list is created on each call, so calling Initialize again
            // discards any modes set earlier.
            ApplicationModes = new ExtCore_GenericList_Integer(context);
            // Cached identity, salt and owner references are cleared so that a second Initialize
            // cannot keep descriptors from an earlier set-up.
            descintegerIdentity = null;
            descintegerSalt = null;
            desclongIdentity = null;
            formOwner = null;
            this.sqldatabase = sqldatabase;
            //this is a one-time operation;  it stays for the entire session
            if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
            {
                // On Mobile, descriptor caching is turned off and the provider comes from the
                // global template's GetInstance. Every other platform gets a new SQL provider
                // below.
                CacheDataInDescriptors = false;
                dataprovider = context.global.DataProviderTemplate.GetInstance();
            }
            else
            {
                //The DataProvider defaults to the classic SqlData Provider because the 
                //mobile Sqlite3 cache version won't compile since the nuget Sqlite3 package
                //won't compile.
                dataprovider = new ExtCore_DataProvider_Sql(context);

            }
            // The provider is handed this table before field and table info are completed, so
            // those later steps can rely on an initialized provider.
            dataprovider.Initialize(this);
            // Field set-up runs before SetTableInfo, and both must finish before the TableId check
            // below reads the value they establish.
            CompleteFieldInitialization();
            SetTableInfo();
            // A table that is not external must have a non-zero TableId once SetTableInfo has run.
            // Zero raises an ExtCore_Exception naming the table by DebugName, and initialization
            // stops there.
            if (!ExternalTable && TableId == 0)
            {
                throw new ExtCore_Exception("Table " + DebugName + " TableId has not been set", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }

            //all fields get a normalized identity!!
            EnsureDescriptorInfoListCreated();
            if (IdentityKeyPropertyInfo != null)
            {
                object identityvalue = IdentityKeyPropertyInfo.GetValue(this);

            }
            //Prepare the descriptors from the SqlDb definition

            CreateDescriptors();

            // Column selection depends on two inputs. With no ViewModelTemplate, flgSelect chooses
            // SelectAll (true) or SelectDefault (false). With a template, only flgSelect true does
            // anything, and it calls FindRootSqlTable instead of a select.
            if (ViewModelTemplate == null)
            {
                if (flgSelect)
                {
                    SelectAll();
                }
                else
                {
                    SelectDefault();
                }
            }
            else
            if (flgSelect)
            {
                FindRootSqlTable();
            }

            // Set last, so an exception in any step above leaves InitializationCompleted false.
            InitializationCompleted = true;
        }
        /// <summary>
        /// Creates the identity descriptor list on first use and appends to it. Adding the same
        /// descriptor twice stores it twice.
        /// </summary>
        public void AddIdentityDescriptor(ExtCore_DescObj descobj)
        {
            // The list is created lazily, so it stays null on tables that never register an
            // identity descriptor.
            if (IdentityDescriptors == null)
            {
                IdentityDescriptors = new List<ExtCore_DescObj>();
            }
            IdentityDescriptors.Add(descobj);
        }

        /// <summary>
        /// The AddParm_ helpers append to the current where-parameter list without resetting it.
        /// They need a list already started, for example by an AltWhere call or by CreateParmList
        /// as used in AltWhereDateFrom.
        /// </summary>
        public ExtCore_SqlParm AddParm_Bool(bool flgValue)
        {
            return sqlparmlistWhere.AddParm_Bool(flgValue);
        }
        public ExtCore_SqlParm AddParm_Date(DateTime datetime)
        {
            return sqlparmlistWhere.AddParm_Date(datetime);
        }
        public ExtCore_SqlParm AddParm_Integer(int intValue)
        {
            return sqlparmlistWhere.AddParm_Integer(intValue);
        }
        public ExtCore_SqlParm AddParm_String(string strValue)
        {
            return sqlparmlistWhere.AddParm_String(strValue);
        }
        /// <summary>
        /// Changes an integer column to accept NULLs in a fixed order: allow NULL, drop the
        /// default, remove the update trigger, turn stored zeros into NULLs, then re-create the
        /// trigger.
        /// </summary>
        public void AlterIntegerColumnToAllowNulls(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint)
        {
            SqlSetNULL(sqlconn, descint);
            SqlDropDefaultValue(sqlconn, descint);
            // The update trigger is removed before ReplaceZerosWithNulls and re-created after it,
            // so that bulk update runs while the trigger is absent.
            DeleteTrigger_Update(sqlconn);
            ReplaceZerosWithNulls(sqlconn, descint);
            CreateTrigger_Update(sqlconn);
        }
        /// <summary>
        /// Passes the new seed straight to the data provider on the given connection; this table
        /// object keeps no state of its own here.
        /// </summary>
        public void AlterSeed(ExtCore_SqlConn sqlconn, int intSeed)
        {
            dataprovider.AlterSeed(sqlconn, intSeed);
        }
        /// <summary>
        /// start with a fresh where string and a fresh parm list
        /// </summary>    
        public string AltWhere(ExtCore_DescString descstr, string strRel, string strValue)
        {
            // Each AltWhere overload starts a new parameter list, which drops the parameters of
            // any earlier condition. That is why it also overwrites strWhere instead of appending.
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_String(strValue);
            strWhere = StringFromRelation(context, descstr, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhere(ExtCore_DescBool descbool, string strRel, bool flgValue)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Bool(flgValue);
            strWhere = StringFromRelation(context, descbool, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhere(ExtCore_DescInteger descint, string strRel, int intId)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intId);
            strWhere = StringFromRelation(context, descint, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// This overload adds intId to the list but builds the relation from strVarName rather than
        /// from the returned parameter. The condition text therefore refers to whatever name the
        /// caller passes.
        /// </summary>
        public string AltWhere(ExtCore_DescInteger descint, string strRel, int intId, string strVarName)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            sqlparmlistWhere.AddParm_Integer(intId);
            strWhere = StringFromRelation(context, descint, strRel, strVarName);
            return strWhere;
        }
        public string AltWhere(ExtCore_DescLong desclong, string strRel, Int64 lngID)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Long(lngID);
            strWhere = StringFromRelation(context, desclong, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Takes a raw column name instead of a descriptor and builds the relation from the new
        /// parameter's ParmName.
        /// </summary>
        public string AltWhere(string strColumn, string strRel, int intId)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intId);

            strWhere = StringFromRelation(context, strColumn, strRel, sqlparm.ParmName, false);

            return strWhere;
        }
        public string AltWhere(ExtCore_DescDateTime descdatetime, string strRel, DateTime datetime)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Date(datetime);
            strWhere = StringFromRelation(context, descdatetime, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhere(ExtCore_DescDecimal descdecimal, string strRel, decimal decValue)
        {
            sqlparmlistWhere = new ExtCore_SqlParmList(context);
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Decimal(decValue);
            strWhere = StringFromRelation(context, descdecimal, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// String AltWhereAnd(ExtCore_DescString descstr, string strRel, string strValue) add on And (strwhere, descstr, strRel, strValue)
        /// </summary>    
        public string AltWhereAnd(ExtCore_DescString descstr, string strRel, string strValue)
        {
            // The And variants need a where started earlier; with no parameter list they throw
            // instead of starting a new one.
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_String(strValue);
            // The new parameter joins the existing list, so all parameters from the first AltWhere
            // and every later And stay valid for the combined text.
            strWhere = StringFromRelationAnd(context, strWhere, descstr, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereAnd(ExtCore_DescBool descbool, string strRel, bool flgValue)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Bool(flgValue);
            strWhere = StringFromRelationAnd(context, strWhere, descbool, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereAnd(ExtCore_DescInteger descint, string strRel, int intId)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intId);
            strWhere = StringFromRelationAnd(context, strWhere, descint, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereAnd(ExtCore_DescLong desclong, string strRel, Int64 lngID)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Long(lngID);
            strWhere = StringFromRelationAnd(context, strWhere, desclong, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Appends to the existing parameter list and ANDs the date condition onto strWhere.
        /// </summary>
        public string AltWhereAnd(ExtCore_DescDateTime descdatetime, string strRel, DateTime datetime)
        {
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Date(datetime);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Same pattern for decimals: the value is added to the current list and the comparison is
        /// ANDed onto strWhere.
        /// </summary>
        public string AltWhereAnd(ExtCore_DescDecimal descdecimal, string strRel, decimal decValue)
        {
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Decimal(decValue);
            strWhere = StringFromRelationAnd(context, strWhere, descdecimal, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateFrom (ExtCore_DescDateTime descdatetime, DateTime dateBase)
        /// </summary>    
        public string AltWhereDateFrom(ExtCore_DescDateTime descdatetime, DateTime dateBase)
        {
            // CreateParmList is called before AddParm_Date, because AddParm_Date appends to
            // sqlparmlistWhere and does not create it.
            CreateParmList();
            ExtCore_SqlParm sqlparm = AddParm_Date(dateBase.Date);
            strWhere = StringFromRelation(context, descdatetime, ">=", sqlparm);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateFromAnd(ExtCore_DescDateTime descdatetime, DateTime dateBase)
        /// </summary>    
        public string AltWhereDateFromAnd(ExtCore_DescDateTime descdatetime, DateTime dateBase)
        {
            // Adds to the existing list without resetting it and ANDs the day-start bound onto the
            // current where.
            ExtCore_SqlParm sqlparm = AddParm_Date(dateBase.Date);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, ">=", sqlparm);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateRange(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        /// first parm0 is dateBase, parm1 is dateLimit
        /// </summary>    
        public string AltWhereDateRange(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            CreateParmList();
            ExtCore_SqlParm sqlparmBase = AddParm_Date(datetimeBase.Date);
            // The limit is moved to the start of the next day and compared with "<". Example: a
            // limit of any day at 09:00 becomes midnight ending that day, so rows up to its last
            // instant still match.
            ExtCore_SqlParm sqlparmLimit = AddParm_Date(datetimeLimit.Date.AddDays(1));
            strWhere = StringFromRelation(context, descdatetime, ">=", sqlparmBase);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, "<", sqlparmLimit);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateRangeAnd(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        /// </summary>    
        public string AltWhereDateRangeAnd(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            // Same whole-day bounds as AltWhereDateRange, but both parameters are appended to the
            // existing list and both comparisons are ANDed onto the current where.
            ExtCore_SqlParm sqlparmBase = sqlparmlistWhere.AddParm_Date(datetimeBase.Date);
            ExtCore_SqlParm sqlparmLimit = sqlparmlistWhere.AddParm_Date(datetimeLimit.Date.AddDays(1));
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, ">=", sqlparmBase);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, "<", sqlparmLimit);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateTo (ExtCore_DescDateTime descdatetime, DateTime dateLimit)
        /// </summary>    
        public string AltWhereDateTo(ExtCore_DescDateTime descdatetime, DateTime dateLimit)
        {
            // Matches rows before the start of the day after dateLimit, so the whole limit day is
            // included whatever time dateLimit carries.
            CreateParmList();
            ExtCore_SqlParm sqlparm = AddParm_Date(dateLimit.Date.AddDays(1));
            strWhere = StringFromRelation(context, descdatetime, "<", sqlparm);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereDateToAnd(ExtCore_DescDateTime descdatetime, DateTime dateLimit)
        /// </summary>    
        public string AltWhereDateToAnd(ExtCore_DescDateTime descdatetime, DateTime dateLimit)
        {
            // Appends the next-day bound to the current list and ANDs a "<" comparison onto
            // strWhere.
            ExtCore_SqlParm sqlparm = AddParm_Date(dateLimit.Date.AddDays(1));
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, "<", sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Starts a new parameter list and hands it, with the values, to StringFromIn. The returned
        /// IN text replaces strWhere.
        /// </summary>
        public string AltWhereIn(ExtCore_DescInteger descint, List<int> arraylist)
        {
            CreateParmList();
            strWhere = StringFromIn(context, descint, arraylist, sqlparmlistWhere);
            return strWhere;
        }
        /// <summary>
        /// Convenience form that wraps two values in a list, in the order given, and delegates to
        /// the list overload.
        /// </summary>
        public string AltWhereIn(ExtCore_DescInteger descint, int intValue1, int intValue2)
        {
            List<int> array = new List<int>();
            array.Add(intValue1);
            array.Add(intValue2);
            return AltWhereIn(descint, array);
        }
        /// <summary>
        /// Same as the integer IN form but for 64-bit values on a long descriptor.
        /// </summary>
        public string AltWhereIn(ExtCore_DescLong desclong, List<Int64> arraylist)
        {
            CreateParmList();
            strWhere = StringFromIn(context, desclong, arraylist, sqlparmlistWhere);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereInAnd(ExtCore_DescInteger descint, List<int> arraylist)
        /// </summary>    
        public string AltWhereInAnd(ExtCore_DescInteger descint, List<int> arraylist)
        {
            // Throws when no earlier where created a parameter list, since the IN values must join
            // that list.
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception(null, ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            string strTo = StringFromIn(context, descint, arraylist, sqlparmlistWhere);
            // The IN text is ANDed on through WhereAnd, and the method then returns strWhere as
            // WhereAnd left it.
            WhereAnd(strTo);
            return strWhere;
        }
        public string AltWhereInAnd(ExtCore_DescInteger descint, int intValue1, int intValue2)
        {
            List<int> array = new List<int>();
            array.Add(intValue1);
            array.Add(intValue2);
            return AltWhereInAnd(descint, array);
        }
        /// <summary>
        /// string AltWhereInOr(ExtCore_DescInteger descint, List<int> arraylist)
        /// </summary>    
        public string AltWhereInOr(ExtCore_DescInteger descint, List<int> arraylist)
        {
            // Same precondition as AltWhereInAnd: a where must already have created the parameter
            // list.
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception(null, ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            string strTo = StringFromIn(context, descint, arraylist, sqlparmlistWhere);
            // The IN text is ORed onto the current where through WhereOr.
            WhereOr(strTo);
            return strWhere;
        }
        public string AltWhereInOr(ExtCore_DescInteger descint, int intValue1, int intValue2)
        {
            List<int> array = new List<int>();
            array.Add(intValue1);
            array.Add(intValue2);
            return AltWhereInOr(descint, array);
        }
        /// <summary>
        /// string AltWhereNonBlank(String column name, primary SQL relation: string Relation, string strValue)
        /// </summary>    
        public string AltWhereNonBlank(ExtCore_DescString descstr, string strRel, string strValue)
        {
            AltWhere(descstr, strRel, strValue);
            WhereAnd(descstr, "<>", "");
            return strWhere;
        }
        public string AltWhereNonBlankOr(ExtCore_DescString descstr, string strRel, string strValue)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            // Builds a sub-condition (column relation value AND column not blank) and ORs it onto
            // the existing strWhere as one unit.
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_String(strValue);
            string strTo = StringFromRelation(context, descstr, strRel, sqlparm);
            strTo = StringFromRelationAnd(context, strTo, descstr, "<>", "");
            strWhere = StringFromOr(context, strWhere, strTo);
            return strWhere;
        }
        /// <summary>
        /// Same as the string overload, but the caller supplies the parameter. It is not added to
        /// sqlparmlistWhere here, so the caller must already have added it, for example through
        /// AddParm_String.
        /// </summary>
        public string AltWhereNonBlankOr(ExtCore_DescString descstr, string strRel, ExtCore_SqlParm sqlparm)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }
            string strTo = StringFromRelation(context, descstr, strRel, sqlparm);
            strTo = StringFromRelationAnd(context, strTo, descstr, "<>", "");
            strWhere = StringFromOr(context, strWhere, strTo);
            return strWhere;
        }
        public string AltWhereNull(ExtCore_DescObj descobj)
        {
            // The parameter list is reset even though IS NULL needs no parameter, so earlier
            // parameters do not remain paired with this new where text.
            CreateParmList();
            // The column name from SqlColName goes into the text directly; only the IS NULL test
            // is added, with no value.
            strWhere = "(" + descobj.SqlColName + " IS NULL)";
            return strWhere;
        }
        /// <summary>
        /// string AltWhereOr(String charfieldName, primary SQL relation: string Relation, string strValue)
        /// </summary>    
        public string AltWhereOr(ExtCore_DescString descstr, string strRel, string strValue)
        {
            // Or variants have the same precondition as And: a where must exist, and the new
            // parameter joins its list.
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }

            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_String(strValue);
            // The comparison is joined to the existing where with OR, and the combined text is
            // stored back in strWhere.
            strWhere = StringFromRelationOr(context, strWhere, descstr, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereOr(ExtCore_DescBool descbool, string strRel, bool flgValue)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }

            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Bool(flgValue);
            strWhere = StringFromRelationOr(context, strWhere, descbool, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereOr(ExtCore_DescInteger descint, string strRel, int intId)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }

            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intId);
            strWhere = StringFromRelationOr(context, strWhere, descint, strRel, sqlparm);
            return strWhere;
        }
        public string AltWhereOr(ExtCore_DescLong desclong, string strRel, Int64 lngID)
        {
            if (sqlparmlistWhere == null)
            {
                throw new ExtCore_Exception("WhereAnd not proceeded with a Where", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
            }

            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Long(lngID);
            strWhere = StringFromRelationOr(context, strWhere, desclong, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Adds the date to the existing list as given, without truncating the time, and ORs the
        /// comparison onto strWhere.
        /// </summary>
        public string AltWhereOr(ExtCore_DescDateTime descdatetime, string strRel, DateTime datetime)
        {
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Date(datetime);
            strWhere = StringFromRelationOr(context, strWhere, descdatetime, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// Adds the decimal to the existing list and ORs the comparison onto strWhere.
        /// </summary>
        public string AltWhereOr(ExtCore_DescDecimal descdecimal, string strRel, decimal decValue)
        {
            ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Decimal(decValue);
            strWhere = StringFromRelationOr(context, strWhere, descdecimal, strRel, sqlparm);
            return strWhere;
        }
        /// <summary>
        /// string AltWhereTimeRange(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        /// </summary>    
        public string AltWhereTimeRange(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            CreateParmList();
            ExtCore_SqlParm sqlparmBase = AddParm_Date(datetimeBase);
            ExtCore_SqlParm sqlparmLimit = AddParm_Date(datetimeLimit);
            strWhere = StringFromRelation(context, descdatetime, ">=", sqlparmBase);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, "<=", sqlparmLimit);
            return strWhere;
        }
        /// <summary>
        /// Inclusive time bounds as in AltWhereTimeRange, appended to the existing list and ANDed
        /// onto the current where.
        /// </summary>
        public string AltWhereTimeRangeAnd(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            ExtCore_SqlParm sqlparmBase = sqlparmlistWhere.AddParm_Date(datetimeBase);
            ExtCore_SqlParm sqlparmLimit = sqlparmlistWhere.AddParm_Date(datetimeLimit);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, ">=", sqlparmBase);
            strWhere = StringFromRelationAnd(context, strWhere, descdatetime, "<=", sqlparmLimit);
            return strWhere;
        }
        /// <summary>
        /// Both bounds are joined with OR, one after the other, onto the current where text.
        /// </summary>
        public string AltWhereTimeRangeOr(ExtCore_DescDateTime descdatetime, DateTime datetimeBase, DateTime datetimeLimit)
        {
            ExtCore_SqlParm sqlparmBase = sqlparmlistWhere.AddParm_Date(datetimeBase);
            ExtCore_SqlParm sqlparmLimit = sqlparmlistWhere.AddParm_Date(datetimeLimit);
            strWhere = StringFromRelationOr(context, strWhere, descdatetime, ">=", sqlparmBase);
            strWhere = StringFromRelationOr(context, strWhere, descdatetime, "<=", sqlparmLimit);
            return strWhere;
        }
        /// <summary>    
        /// assign the Xml contents to this SqlTable and its joined tables
        /// </summary>    
        public void AssignFromXml(ExtCore_XmlElement xmlelementColumns)
        {
            // CreatePropertyDescriptors runs first, before FieldList is read.
            CreatePropertyDescriptors();
            ExtCore_DescObj descData;
            for (int intCol= 0; intCol < FieldList.Count; intCol++)
            {
                descData = FieldList[intCol];
                // Unselected columns and the integer identity are skipped, so the XML never
                // overwrites the key.
                if (descData.Selected && descData != descintegerIdentity)
                {
                    ExtCore_XmlElement xmlelementColumn = xmlelementColumns.GetElement(descData.Name);
                    // A column with no matching child element, found by descriptor Name, keeps its
                    // current value.
                    if (xmlelementColumn != null)
                        try
                        {
                            // Each supported type is parsed from InnerText with the framework
                            // parsers. DateTime.Parse and Decimal.Parse follow the current
                            // culture, and Boolean.Parse accepts "true" or "false" in any case.
                            if (descData is ExtCore_DescBool)
                            {
                                ((ExtCore_DescBool)descData).Data = Boolean.Parse(xmlelementColumn.InnerText);
                            }
                            else if (descData is ExtCore_DescDateTime)
                            {
                                ((ExtCore_DescDateTime)descData).Data = DateTime.Parse(xmlelementColumn.InnerText);
                            }
                            else if (descData is ExtCore_DescDecimal)
                            {
                                ((ExtCore_DescDecimal)descData).Data = Decimal.Parse(xmlelementColumn.InnerText);
                            }
                            else if (descData is ExtCore_DescInteger)
                            {
                                ((ExtCore_DescInteger)descData).Data = Int32.Parse(xmlelementColumn.InnerText);
                            }
                            else if (descData is ExtCore_DescString)
                            {
                                ((ExtCore_DescString)descData).Text = xmlelementColumn.InnerText;
                            }
                            else if (descData is ExtCore_DescImage)
                            {
                                // Image columns expect base64 text and store the decoded bytes in
                                // Data.
                                ExtCore_DescImage descdatimg = (ExtCore_DescImage)descData;
                                string strThumbnail = xmlelementColumn.InnerText;
                                descdatimg.Data = Convert.FromBase64String(strThumbnail);
                            }
                            else
                            {
                                // A descriptor type not listed above raises an exception. The
                                // catch below rethrows it as the column-specific error.
                                throw new ExtCore_Exception(null, ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
                            }
                        } catch (Exception)
                        {
                            // Any parse failure, or an unsupported type, becomes one
                            // ExtCore_Exception naming the column and its raw text. The original
                            // exception is not attached.
                            throw new ExtCore_Exception("InnerText for " + descData.Name + " = \"" + xmlelementColumn.InnerText + "\"", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetMethodName(), ExtCore_MethodInfo.GetSrcFileLineNum());
                        }
                }
            }
            //repeat for child records - each JoinList entry needs to be done ...
            for (int intJoinIndex = 0; intJoinIndex < JoinList.Count; intJoinIndex++)
            {
                // Each joined table gets the same element, so its columns are matched by name in
                // the same flat set of children, and its own joins are handled recursively.
                ExtCore_SqlJoin sqljoin = JoinList[intJoinIndex];
                ExtCore_SqlTable childTable = sqljoin.sqltable;
                childTable.AssignFromXml(xmlelementColumns);
            }
        }
        /// <summary>    
        /// called upon post on the client side
        /// final version, no need to modify child tree state since children all have same values
        /// the TableTreeState records are updated with new Json data from client
        /// </summary>    
        public void AssignTreeChecked(ExtCore_DataRecord rcdtree, ExtCore_SqlTable_TreeState tabletreestate, int intAssignmentId, bool flgChecked)
        {
            // Only items can be checked here; a record marked as a folder raises an exception.
            if (descboolIsFolder.GetGenericData(rcdtree))
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc("AssignTreeChecked", ExtCore_MethodInfo.GetSrcFilePathName(), 1279) + " - record is a folder, should be an item");
            }

            ExtCore_DataRecord TableTreeStateItem;
            // The tree record's identity is the key into the tree-state index. A missing entry
            // raises an exception instead of creating one.
            int intTreeFK = descintegerIdentity.GetGenericData(rcdtree);  //but process the child tree now
            tabletreestate.Index_TreeId.TryGetValue(intTreeFK, out TableTreeStateItem);
            if (TableTreeStateItem == null)
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc("AssignTreeChecked", ExtCore_MethodInfo.GetSrcFilePathName(), 1284));
            }
            bool flgTreeStateChecked = tabletreestate.TreeIsChecked.GetGenericData(TableTreeStateItem);
            // If the stored flag already equals the new value, nothing changes and the ancestor
            // update is skipped.
            if (flgTreeStateChecked == flgChecked)
            {
                return;   //none of this rec's parents need updating
            }
            tabletreestate.TreeIsChecked.SetGenericData(TableTreeStateItem, flgChecked);
            // An assignment id of zero leaves the stored assignment unchanged; only a non-zero id
            // overwrites it.
            if (intAssignmentId != 0)
            {
                tabletreestate.TreeAssignmentId.SetGenericData(TableTreeStateItem, intAssignmentId);
            }
            // NestingLevel is reset to zero before the ancestor walk, since that field on this
            // table is shared across calls.
            NestingLevel = 0;
            AssignTreeChecked_UpdateAncestors(rcdtree, tabletreestate, flgChecked);
        }
        /// <summary>
        /// Update TreeState to match client value for rcdTree - returned in client rcdTreeState
        /// </summary>    
        public void AssignTreeChecked(ExtCore_DataRecord rcdtree, ExtCore_SqlTable_TreeState tabletreestate, ExtCore_DataRecord rcdTreeState, int intAssignmentId, bool flgChecked)
        {
            if (descboolIsFolder.GetGenericData(rcdtree))
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc("AssignTreeChecked", ExtCore_MethodInfo.GetSrcFilePathName(), 1300) + " - record is a folder, should be an item");
            }
            // The flag is compared on the given state record; an unchanged value returns early
            // without touching ancestors.
            bool flgTreeStateChecked = tabletreestate.TreeIsChecked.GetGenericData(rcdTreeState);
            if (flgTreeStateChecked == flgChecked)
            {
                return;   //none of this rec's parents need updating
            }
            tabletreestate.TreeIsChecked.SetGenericData(rcdTreeState, flgChecked);
            if (intAssignmentId != 0)
            {
                // As in the other overload, a zero assignment id keeps the stored one.
                tabletreestate.TreeAssignmentId.SetGenericData(rcdTreeState, intAssignmentId);
            }
            NestingLevel = 0;
            // Ancestors are updated from rcdtree after NestingLevel is reset, matching the order
            // in the other overload.
            AssignTreeChecked_UpdateAncestors(rcdtree, tabletreestate, flgChecked);
        }
    }
}
