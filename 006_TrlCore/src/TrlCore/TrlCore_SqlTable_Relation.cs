/*
 * Defines the SQL table of relation types (TB043207), where each row's reciprocal key points at
 * another row of the same table, or at itself when a relation has no distinct partner. Column
 * descriptors are built lazily on first property access and then cached. Load writes a fixed set
 * of rows with explicit keys, running through Load_Detail, which inserts a pair, links the second
 * row back to the first and then updates the first row's reciprocal key. JoinOuter_Relation
 * attaches a second instance as sqlrelation, so FindRow_Description, GetFullDescription and
 * UpdateVirtualColumns can read the partner row's columns. UpgradeIfNecessary reruns Load inside
 * an audit transaction when key 100 cannot be read.
 */
#define TRACE_ON
using System;
using System.Data;
using ExtCore;
using System.ComponentModel;
using System.Data.SqlClient;


namespace TrlCore
{
	/// <summary>
    /// Relation types between registered voters, each paired with its reciprocal relation.

    /// </summary>
    //============================================================================
    [AutoUpdate]
    [SqlTable]
	public class TrlCore_SqlTable_Relation : TrlCore_SqlTable
	{		
	#region "Class Data"

	    /// <summary>
	    /// One static data object is shared by every instance and handed out through the StaticData
	    /// override.
	    /// </summary>
	    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

	    /// <summary>
	    /// Each descriptor field stays null until its property getter first creates it; later reads
	    /// return the same object.
	    /// </summary>
	    protected ExtCore_DescInteger _ParentRelationKey;
	    protected ExtCore_DescInteger _ReciprocalRelationKey;
	    protected ExtCore_DescInteger _RelationKey;
	    protected ExtCore_DescInteger _UseCount;

	    protected ExtCore_DescString _Description;
	    protected ExtCore_DescString _FullDescription;
	    protected ExtCore_DescString _Qualifier;
	    protected ExtCore_DescString _Sex;

	    /// <summary>
	    /// Each numeric column ID has a matching column name formed as "CL" plus the ID padded to
	    /// six digits, so 43208 becomes "CL043208".
	    /// </summary>
	    public const int _ID_Description = 43208;
	    public const int _ID_FullDescription = 8507;
	    public const int _ID_ParentRelationKey = 43840;
	    public const int _ID_Qualifier = 43211;
	    public const int _ID_ReciprocalRelationKey = 43210;
	    public const int _ID_RelationKey = 43212;
	    public const int _ID_Sex = 43839;
	    public const int _ID_UseCount = 52547;
	    public const string _CL_Description = "CL043208";
	    public const string _CL_FullDescription = "CL008507";
	    public const string _CL_ParentRelationKey = "CL043840";
	    public const string _CL_Qualifier = "CL043211";
	    public const string _CL_ReciprocalRelationKey = "CL043210";
	    public const string _CL_RelationKey = "CL043212";
	    public const string _CL_Sex = "CL043839";
	    public const string _CL_UseCount = "CL052547";

	    /// <summary>
	    /// Only JoinOuter_Relation assigns this. FindRow_Description, GetFullDescription and
	    /// UpdateVirtualColumns dereference it, so a join must come before them.
	    /// </summary>
	    public TrlCore_SqlTable_Relation sqlrelation;


        /// <summary>
        /// When true, Load_Detail skips any key whose conditional read returns 0.
        /// UpgradeIfNecessary sets it so that rows already present are not inserted again.
        /// </summary>
        public bool             Upgrading;
        #endregion
    #region "Instance Data"
        /// <summary>
        /// Hides the base property with a cast. A base context that is not a TrlCore_Context throws
        /// InvalidCastException here.
        /// </summary>
        public new TrlCore_Context  context
	    {
		    get
		    {
			    return (TrlCore_Context) base.context;
		    }
	    }

        public override ExtCore_SqlTableStaticData StaticData
	    {
		    get
		    {
			    return _StaticData;
		    }
	    }
	#endregion
	#region "Properties"

	    [ColumnDescriptor]
	    public ExtCore_DescInteger ParentRelationKey
	    {
		    get
		    {
			    // Nullable because most seeded rows get no parent: Load always passes 0, and
			    // Load_Detail writes a parent only for a nonzero value.
			    if ((_ParentRelationKey == null))
			    {	_ParentRelationKey			= CreateDescInteger(_ID_ParentRelationKey, _CL_ParentRelationKey, "ParentRelationKey");
				    _ParentRelationKey.NullAllowed	= true;
			    }
			    return _ParentRelationKey;
		    }
	    }

	    [ColumnDescriptor]
	    public ExtCore_DescInteger ReciprocalRelationKey
	    {
		    get
		    {
			    // Nullable because Load_Detail inserts the first row of a pair before its partner
			    // exists, and only fills this in with a later update.
			    if ((_ReciprocalRelationKey == null))
			    {	_ReciprocalRelationKey			= CreateDescInteger(_ID_ReciprocalRelationKey, _CL_ReciprocalRelationKey, "ReciprocalRelationKey");
				    _ReciprocalRelationKey.NullAllowed	= true;
			    }
			    return _ReciprocalRelationKey;
		    }
	    }

        [ColumnDescriptor,IdentityKey]
	    public ExtCore_DescInteger RelationKey
	    {
		    get
		    {
			    // Generated keys start at the seed of 10000 set in SetTableInfo. Load instead
			    // writes explicit keys while identity insert is switched on.
			    if ((_RelationKey == null))
			    {	_RelationKey			= CreateDescInteger_Identity(_ID_RelationKey, _CL_RelationKey, "RelationKey");		//	identity
			    }
			    return _RelationKey;
		    }
	    }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger UseCount
	    {
		    get
		    {
			    // A virtual column: its value comes from the SQL subquery built by
			    // GetDerivation_UseCount, not from a stored field.
			    if ((_UseCount == null))
			    {	_UseCount					= CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount);
			    }
			    return _UseCount;
		    }
	    }


	    [ColumnDescriptor]
	    public ExtCore_DescString Description
	    {
		    get
		    {
			    if ((_Description == null))
			    {	_Description						= CreateDescString(_ID_Description, _CL_Description, "Description", 255, true, false);	//	descriptor = order column
			    }
			    return _Description;
		    }
	    }

         [VirtualColumnDescriptor]
	    public ExtCore_DescString FullDescription
	    {
		    get
		    {
			    // The derivation "''" makes SQL return an empty string. UpdateVirtualColumns fills
			    // the real text on the client from GetFullDescription.
			    if ((_FullDescription == null))
			    {	_FullDescription				= CreateDescString(_ID_FullDescription, _CL_FullDescription, "FullDescription", 255);
				    _FullDescription.Derivation		= "''";
			    }
			    return _FullDescription;
		    }
	    }

	    [ColumnDescriptor]
	    public ExtCore_DescString Qualifier
	    {
		    get
		    {
			    if ((_Qualifier == null))
			    {	_Qualifier						= CreateDescString(_ID_Qualifier, _CL_Qualifier, "Qualifier", 255);
			    }
			    return _Qualifier;
		    }
	    }

	    [ColumnDescriptor]
	    public ExtCore_DescString Sex
	    {
		    get
		    {
			    // One character wide; Load passes "M", "F" or a single space, and Load_Detail
			    // turns null into "".
			    if ((_Sex == null))
			    {	_Sex							= CreateDescString(_ID_Sex, _CL_Sex, "Sex", 1);
			    }
			    return _Sex;
		    }
	    }
	#endregion
	#region "Constructors/Destructors"

	    public TrlCore_SqlTable_Relation(TrlCore_Context context) : base(context)
	    {
	    }

	    public TrlCore_SqlTable_Relation(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
	    {
	    }

	    public TrlCore_SqlTable_Relation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
	    {
	    }

	    public TrlCore_SqlTable_Relation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
	    {
	    }
	#endregion
	#region "Methods"

	    public override void Correct(ExtCore_SqlConn sqlconn)
	    {
	    }

	    public override void CreateDescriptors()
	    {
	    }

	    public override ExtCore_SqlTable CreateExportTable()
	    {
            // A fresh instance joined to its reciprocal, so an export carries each partner's
            // columns next to the row.
            TrlCore_SqlTable_Relation sqltableRelation             = new TrlCore_SqlTable_Relation(context);

            sqltableRelation.JoinOuter_Relation();
		    return sqltableRelation;
	    }

	    public override void CreateTableExtension()
	    {
		    // Acts only while no extension exists, so repeated calls do not ask for another
		    // instance.
		    if (_TableExtension == null)
		    {	context.global.TableExtensions.GetInstance_Relation(this);
		    }
	    }

	    /// <summary>
	    /// The referenced table is this same table, so each pair of rows points at each other.
	    /// </summary>
	    public override void DefineConstraints()
	    {
		    //	ReciprocalRelationKey → RelationKey
		    DefineConstraint_Foreign(ReciprocalRelationKey, "TB043207", _CL_RelationKey);
	    }

        /// <summary>
        /// Scans the loaded rows in order and skips deleted ones. GetData fills this instance and
        /// the joined sqlrelation from the current row, and a row matches only when both
        /// descriptions are equal. For example, ("Son", "Father") stops at key 11, not 13, because
        /// 13's partner is "Mother". Without a prior JoinOuter_Relation, sqlrelation is null and
        /// the first row read throws.
        /// </summary>
        public void FindRow_Description(string strDescription, string strDescriptionReciprocal)
	    {
		    for (int j = 0; j < dtable.Rows.Count; j++)
		    {	drow									= dtable.Rows[j];
			    if (drow.RowState != DataRowState.Deleted)
			    {
				    GetData();
				    if ((Description.Text == strDescription))
				    {	if ((sqlrelation.Description.Text == strDescriptionReciprocal))
					    {	RowNumber					= j;
						    return;
					    }
				    }
			    }
		    }
		    // No match: drow is left null and the descriptors are cleared, which callers can test.
		    drow									= null;
		    SqlInitialize();
	    }

        /// <summary>
        /// Builds a correlated subquery that counts voter-relation rows whose relation key equals
        /// this table's RelationKey column. The UseQ branch takes the VoterRelation table's own
        /// FROM clause under the alias TB052546. The other branch names table TB043206 and its
        /// column CL043219 as literals, giving text like "(SELECT COUNT (*) FROM TB043206 WHERE
        /// …)".
        /// </summary>
        public string GetDerivation_UseCount()
	    {
		    string		        str;
		    TrlCore_SqlTable_VoterRelation		sqltable;
		    string		        strRelation;
		    string		        strSql;
		    if (context.UseQ)
		    {	sqltable				= new TrlCore_SqlTable_VoterRelation(context);
			    sqltable.TableNameAs	= "TB052546";
			    strRelation				= ExtCore_SqlTable.StringFromRelation(context, sqltable.RelationKey, "=", RelationKey.SqlColName, false);
			    strSql					= "(SELECT COUNT (*) " + sqltable.GetSql_FromClause() + " WHERE " + strRelation + ")";
		    }
		    else
		    {	str						= "TB043206";
			    strRelation				= ExtCore_SqlTable.StringFromRelation(context, "CL043219", "=", RelationKey.SqlColName, false);
			    strSql					= "(SELECT COUNT (*) FROM " + str + " WHERE " + strRelation + ")";

		    }
            // Logs the SQL together with the source location; the string returned is unchanged.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
	    }

	    public override string GetDescription()
	    {
		    // For example, key 1 with description Husband gives "Husband [1]".
		    return Description.Text + " [" + RelationKey.Data.ToString() + "]";
	    }

	    public string GetFullDescription()
	    {
		    string			strName;
		    strName					= this.Description.Text;
		    // A self-reciprocal row shows only its own description. Otherwise the partner is
		    // appended, so key 7 "Daughter" with reciprocal 8 gives "Daughter [of Father]". This
		    // needs the sqlrelation join.
		    if ((ReciprocalRelationKey.Data != RelationKey.Data))
		    {	strName					= strName + " [of " + sqlrelation.Description.Text + "]";
		    }
		    return strName;
	    }

	    /// <summary>
	    /// Selects only the key column and reads by exact description with Conditional switched on
	    /// for that read. Any nonzero read result becomes -1, otherwise the key of the row read is
	    /// returned.
	    /// </summary>
	    public static int GetKey(TrlCore_Context context, ExtCore_SqlConn sqlconn, String strRelation)
	    {
		    int				intResult;

		    TrlCore_SqlTable_Relation		sqltable					= new TrlCore_SqlTable_Relation(context);
		    sqltable.SelectColumn(sqltable.RelationKey);
		    sqltable.Conditional		= true;
		    intResult				= sqltable.Read(sqlconn, strRelation);
		    sqltable.Conditional		= false;
		    if ((intResult != 0))
		    {	return -1;
		    }
		    return sqltable.RelationKey.Data;
	    }

	    [AutoUpdate]
	    protected override (System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[]) GetReflectionInfo()
	    {
		    // Returns every public property and every public or non-public instance field of the
		    // runtime type, not of this declared class.
		    return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public));
	    }

	    public TrlCore_SqlTable_Relation JoinOuter_Relation()
	    {
		    return JoinOuter_Relation(null);
	    }

	    public TrlCore_SqlTable_Relation JoinOuter_Relation(String strNameAs)
	    {

		    // Only one reciprocal instance can be held, so a second join is refused.
		    if ((sqlrelation != null))
		    {	throw new ExtCore_Exception("redundant join request");
		    }
		    // Both sides get aliases so the join condition can qualify identical column names. The
		    // joined copy defaults to TB043223, the alias RegisterTableNameAliases labels
		    // "Relation/Reciprocal".
		    TableNameAs						= "TB043207";

		    if ((strNameAs == null))
		    {	strNameAs					= "TB043223";
		    }
		    sqlrelation						= new TrlCore_SqlTable_Relation(context);
		    sqlrelation.TableNameAs			= strNameAs;
		    // With the default alias this gives "TB043207.CL043210" on the left and
		    // "TB043223.CL043212" on the right. Both prefixes are always present, because both
		    // names were set just above.
		    String strLeft					= "";
		    if ((TableNameAs != null))
		    {	strLeft						= strLeft + TableNameAs + ".";
		    }
		    strLeft							+= _CL_ReciprocalRelationKey;
		    String strRight					= "";
		    if ((strNameAs != null))
		    {	strRight					= strRight + strNameAs + ".";
		    }
		    strRight						+= _CL_RelationKey;
		    String strRelation				= ExtCore_SqlTable.StringFromRelation(context, strLeft, "=", strRight, false);
		    JoinOuter(47202, sqlrelation, strRelation);
		    return sqlrelation;
	    }

	    public override void Load(ExtCore_SqlConn sqlconn)
	    {
		    // Explicit keys can only be written into the identity column while identity insert is
		    // on. The finally block switches it off even if an insert throws.
		    SetIdentityInsert(sqlconn, true);
		    try
		    {	Load_Detail(sqlconn, 0, 1, "M", "Husband", 2, "F", "Wife");
			    Load_Detail(sqlconn, 0, 106, "M", "Husband");
			    Load_Detail(sqlconn, 0, 107, "F", "Wife");

			    Load_Detail(sqlconn, 0, 3, "M", "Ex-Husband", 4, "F", "Ex-Wife");
			    Load_Detail(sqlconn, 0, 103, "M", "Ex-Husband");
			    Load_Detail(sqlconn, 0, 104, "F", "Ex-Wife");

			    Load_Detail(sqlconn, 0, 5, "M", "Boyfriend", 6, "F", "Girlfriend");
			    Load_Detail(sqlconn, 0, 102, "M", "Boyfriend");
			    Load_Detail(sqlconn, 0, 105, "F", "Girlfriend");

			    Load_Detail(sqlconn, 0, 7, "F", "Daughter", 8, "M", "Father");
			    Load_Detail(sqlconn, 0, 9, "F", "Daughter", 10, "F", "Mother");

			    Load_Detail(sqlconn, 0, 11, "M", "Son", 12, "M", "Father");
			    Load_Detail(sqlconn, 0, 13, "M", "Son", 14, "F", "Mother");

			    Load_Detail(sqlconn, 0, 15, "F", "Stepdaughter", 16, "M", "Stepfather");
			    Load_Detail(sqlconn, 0, 17, "F", "Stepdaughter", 18, "F", "Stepmother");

			    Load_Detail(sqlconn, 0, 19, "M", "Stepson", 20, "M", "Stepfather");
			    Load_Detail(sqlconn, 0, 21, "M", "Stepson", 22, "F", "Stepmother");

			    Load_Detail(sqlconn, 0, 23, "F", "Daughter-In-Law", 24, "M", "Father-In-Law");
			    Load_Detail(sqlconn, 0, 25, "F", "Daughter-In_Law", 26, "F", "Mother-In-Law");

			    Load_Detail(sqlconn, 0, 27, "M", "Son-In-Law", 28, "M", "Father-In-Law");
			    Load_Detail(sqlconn, 0, 29, "M", "Son-In-Law", 30, "F", "Mother-In-Law");

			    Load_Detail(sqlconn, 0, 31, "F", "Granddaughter", 32, "M", "Grandfather");
			    Load_Detail(sqlconn, 0, 33, "F", "Granddaughter", 34, "F", "Grandmother");

			    Load_Detail(sqlconn, 0, 35, "M", "Grandson", 36, "M", "Grandfather");
			    Load_Detail(sqlconn, 0, 37, "M", "Grandson", 38, "F", "Grandmother");

			    Load_Detail(sqlconn, 0, 39, "M", "Brother", 40, "F", "Sister");
			    Load_Detail(sqlconn, 0, 41, "M", "Brother");
			    Load_Detail(sqlconn, 0, 42, "F", "Sister");

			    Load_Detail(sqlconn, 0, 43, "M", "Half-Brother", 44, "F", "Half-Sister");
			    Load_Detail(sqlconn, 0, 45, "M", "HalfBrother");
			    Load_Detail(sqlconn, 0, 46, "F", "HalfSister");

			    Load_Detail(sqlconn, 0, 47, "M", "Brother-In-Law", 48, "F", "Sister-In-Law");
			    Load_Detail(sqlconn, 0, 49, "M", "Brother-In-Law");
			    Load_Detail(sqlconn, 0, 50, "F", "Sister-In-Law");

			    Load_Detail(sqlconn, 0, 51, "M", "Uncle", 52, "F", "Niece");
			    Load_Detail(sqlconn, 0, 53, "M", "Uncle", 54, "M", "Nephew");

			    Load_Detail(sqlconn, 0, 55, "F", "Aunt", 56, "F", "Niece");
			    Load_Detail(sqlconn, 0, 57, "F", "Aunt", 58, "M", "Nephew");

			    Load_Detail(sqlconn, 0, 59, " ", "Cousin");
			    Load_Detail(sqlconn, 0, 60, " ", "First Cousin, Once Removed");
		      Load_Detail(sqlconn, 0, 61, " ", "First Cousin, Twice Removed");
		      Load_Detail(sqlconn, 0, 62, " ", "Second Cousin");
		      Load_Detail(sqlconn, 0, 63, " ", "Second Cousin, Once Removed");
		      Load_Detail(sqlconn, 0, 64, " ", "Second Cousin, Twice Removed");

		      Load_Detail(sqlconn, 0, 65, " ", "Business Partner");
		      Load_Detail(sqlconn, 0, 66, " ", "Colleague");
		      Load_Detail(sqlconn, 0, 67, " ", "Employer", 68, " ", "Employee");
		      Load_Detail(sqlconn, 0, 69, " ", "Friend");
		      Load_Detail(sqlconn, 0, 70, " ", "Same Sex Partner");
		      Load_Detail(sqlconn, 0, 71, " ", "Undefined");

		      Load_Detail(sqlconn, 0, 72, " ", "Director", 73, " ", "Organization");
		      Load_Detail(sqlconn, 0, 74, " ", "Customer", 75, " ", "Vendor");
		      Load_Detail(sqlconn, 0, 76, " ", "Owner", 77, " ", "Business");
		      Load_Detail(sqlconn, 0, 78, " ", "Business Commonly Owned");
		      Load_Detail(sqlconn, 0, 79, " ", "Affiliated Organization");

		      Load_Detail(sqlconn, 0, 81, " ", "Candidate", 80, " ", "Organization");
		      Load_Detail(sqlconn, 0, 83, " ", "Campaign Manager", 82, " ", "Organization");
		      Load_Detail(sqlconn, 0, 85, " ", "Treasurer", 84, " ", "Organization");
		      Load_Detail(sqlconn, 0, 87, " ", "Assistant Treasurer", 86, " ", "Organization");
		      Load_Detail(sqlconn, 0, 89, " ", "Staff", 88, " ", "Organization");
		      Load_Detail(sqlconn, 0, 91, " ", "Chair", 90, " ", "Organization");
		      Load_Detail(sqlconn, 0, 93, " ", "Field Director", 92, " ", "Organization");
		      Load_Detail(sqlconn, 0, 95, " ", "Committee Member", 94, " ", "Organization");
		      Load_Detail(sqlconn, 0, 97, " ", "Assistant Campaign Manager", 96, " ", "Organization");
		      Load_Detail(sqlconn, 0, 99, " ", "Chief of Staff", 98, " ", "Organization");
		      Load_Detail(sqlconn, 0, 83205, " ", "Former Treasurer");


		      //	Lobbyist Employer
		      Load_Detail(sqlconn, 0, 100, " ", "Lobbyist", 101, " ", "Client ");
		    }
		    finally
		    {
			    SetIdentityInsert(sqlconn, false);
		    }
	    }

	    /// <summary>
	    /// Passing a null reciprocal description makes Load_Detail link the row to itself.
	    /// </summary>
	    public void Load_Detail(ExtCore_SqlConn sqlconn, int intParent, int intIdentity, String strSex, String strDescription)
	    {
		    Load_Detail(sqlconn, intParent, intIdentity, strSex, strDescription, 0, null, null);
	    }

	    public void Load_Detail(ExtCore_SqlConn sqlconn, int intParent, int intIdentity, String strSex, String strDescription,
				    int intIdentityReciprocal, String strSexReciprocal, String strDescriptionReciprocal)
	    {
		    //	this routine is called iteratively to load the master relationship tables.
		    //	There is a set of relation types, each of which has a reciprocal relationship
		    if (Upgrading)
		    {	if (SqlReadConditional(sqlconn, intIdentity) == 0)
			    return;
		    }

		    // Clears the descriptors before each insert so values from the previous row are not
		    // carried over.
		    SqlInitialize();
		    if ((strSex == null))
		    {	strSex					= "";
		    }
		    RelationKey.Data		= intIdentity;
		    Sex.Text				= strSex;
		    Description.Text		= strDescription;
		    if ((intParent != 0))
		    {	ParentRelationKey.Data		= intParent;
		    }
		    // The first row goes in with no reciprocal, because its partner does not exist yet for
		    // the foreign constraint to reference.
		    SqlInsert(sqlconn);
		    if ((strDescriptionReciprocal == null))
		    {	intIdentityReciprocal		= intIdentity;
		    }
		    else
		    {	SqlInitialize();
			    RelationKey.Data			= intIdentityReciprocal;
			    Sex.Text					= strSexReciprocal;
			    Description.Text			= strDescriptionReciprocal;
			    // The partner row points back at the first row, which already exists.
			    ReciprocalRelationKey.Data	= intIdentity;
			    SqlInsert(sqlconn);
		    }
		    // The final update by key sets the first row's reciprocal. For (1 Husband, 2 Wife), 1
		    // is inserted, then 2 with reciprocal 1, then 1 is updated to reciprocal 2; for 106
		    // alone, 106 is updated to reciprocal 106.
		    SqlInitialize();
		    ReciprocalRelationKey.Data	= intIdentityReciprocal;
		    // The parent is written again because of the reset above; the partner row never
		    // receives it.
		    if ((intParent != 0))
		    {	ParentRelationKey.Data		= intParent;
		    }
		    SqlUpdate(sqlconn, intIdentity);
	    }

	    public int Read(ExtCore_SqlConn sqlconn, String strDescription)
	    {
		    // An exact-match condition on Description; SqlRead's status is passed back, and GetKey
		    // treats any nonzero status as not found.
		    AltWhere(Description, "=", strDescription);
		    return SqlRead(sqlconn);
	    }


        public override void RegisterTableNameAliases()
	    {
		    // Aliases are registered by numeric ID; 43223 matches the default alias of the joined
		    // reciprocal copy.
		    base.RegisterTableNameAlias(50437, "Relation/Primary");
		    base.RegisterTableNameAlias(43223, "Relation/Reciprocal");
	    }

        [AutoUpdate]
        public override void RegisterTableReferences()
	    {
	    }

	    public override void SetDefaultOrder()
	    {
		    // Ordering by key after description keeps duplicate descriptions, such as the Husband
		    // rows 1 and 106, in a fixed order.
		    SetOrder(Description, RelationKey);
	    }

	    public override void SetTableInfo()
	    {
		    // Rows created outside Load draw generated keys from 10000 upward.
		    TableName						= "TB043207";
		    TableId							= 43207;
		    ViewName						= "viewRelation";
		    SymbolicName					= "Relation";
		    DisplayName						= "Relation";
		    TriggersSupplied				= true;
		    sqldatabase						= context.global.sqldatabasePrimary;
		    MinimumIdentityKey				= 10000;
		    SeedValue						= 10000;
		    SqlInitialize();
	    }

        public void UpdateVirtualColumns()
	    {
		    // Recomputes the client-side FullDescription for each loaded row and writes it back;
		    // this needs the sqlrelation join.
		    for (int j = 0; j < dtable.Rows.Count; j++)
		    {	GetData(j);
			    FullDescription.Text	= GetFullDescription();
			    SetData();
		    }
	    }
	    /// <summary>
	    /// Key 100 is written by the last Load call. A read of it returning 0 ends the method.
	    /// Otherwise an audit transaction is opened on a connection that starts null, Upgrading is
	    /// set, and Load inserts only the missing keys before the commit.
	    /// </summary>
	    public static void UpgradeIfNecessary(TrlCore_Context context)
	    {
		    TrlCore_SqlTable_Relation sqltable				= new TrlCore_SqlTable_Relation(context);
		    ExtCore_SqlConn sqlconn				= null;

		    sqltable.SelectAll();
		    if (sqltable.SqlReadConditional(null, 100) == 0)
		    {	return;
		    }
		    sqltable.BeginAuditTran(ref sqlconn, sqltable.TableId, 0, "Upgrade Relation Table");
		    sqltable.Upgrading				= true;
		    sqltable.Load(sqlconn);
		    sqltable.CommitAuditTran(ref sqlconn);
	    }
	#endregion
    }
}
