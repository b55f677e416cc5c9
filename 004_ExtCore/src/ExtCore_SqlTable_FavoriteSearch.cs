/*
 * Stores saved searches as rows. Each row holds a name, the SQL text of the search, the table it
 * searches, owner and creator user ids, a private flag and a table alias. Column descriptors are
 * built lazily the first time their property is read, and SetTableInfo assigns the table metadata
 * before it calls SqlInitialize. The static GetSQL helpers read one row by id. One substitutes
 * date-range variables into the stored SQL. The other runs UpgradeIfNeeded, which qualifies bare
 * CL column codes with a table name and saves the result inside an audit transaction. UpgradeSQL
 * applies the same rewrite to any string in memory and saves nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace ExtCore
{
[AutoUpdate]
#region class ExtCore_SqlTable_FavoriteSearch
[Copyright("Copyright (c) Sample Vendor, Inc.  All rights reserved.")]
[SqlTable]
public class ExtCore_SqlTable_FavoriteSearch
	: ExtCore_SqlTable

	{
    /// <summary>
    /// Backing fields for the column descriptors. Each stays null until its property getter first
    /// runs, and from then on that one instance is reused.
    /// </summary>
    protected ExtCore_DescBool _ScopePrivate;
    protected ExtCore_DescBool _UpdateProtect;
    protected ExtCore_DescDateTime _DateCreated;
    protected ExtCore_DescInteger _CreateUserId;
    protected ExtCore_DescInteger _FavoriteSearchId;
    protected ExtCore_DescInteger _OwnerUserId;
    protected ExtCore_DescInteger _SearchTableId;
    protected ExtCore_DescString _Name;
    protected ExtCore_DescString _SearchTableAlias;
    protected ExtCore_DescString _SQL;
    public ExtCore_Context context { get { return base.context; } }
    
    /// <summary>
    /// Each id below has a matching _CL_ code, which is "CL" followed by the id padded to six
    /// digits. For example, 6061 gives "CL006061" and 53907 gives "CL053907".
    /// </summary>
    public const int _ID_CreateUserId = 6061;
    public const int _ID_DateCreated = 6065;
    public const int _ID_FavoriteSearchId = 6067;
    public const int _ID_Name = 6066;
    public const int _ID_OwnerUserId = 6059;
    public const int _ID_ScopePrivate = 6060;
    public const int _ID_SearchTableAlias = 53907;
    public const int _ID_SearchTableId = 6071;
    public const int _ID_SQL = 6070;
    public const int _ID_UpdateProtect = 6440;
    
    public const string _CL_CreateUserId = "CL006061";
    public const string _CL_DateCreated = "CL006065";
    public const string _CL_FavoriteSearchId = "CL006067";
    public const string _CL_Name = "CL006066";
    public const string _CL_OwnerUserId = "CL006059";
    public const string _CL_ScopePrivate = "CL006060";
    public const string _CL_SearchTableAlias = "CL053907";
    public const string _CL_SearchTableId = "CL006071";
    public const string _CL_SQL = "CL006070";
    public const string _CL_UpdateProtect = "CL006440";
    
    /// <summary>
    /// The join methods set these fields. A non-null value means that join has already been added
    /// to this instance.
    /// </summary>
    public ExtCore_SqlTable_User sqluserCreator;
    public ExtCore_SqlTable_User sqluserOwner;
    
    /// <summary>
    /// Static member variable to point to static data for this derived class.
    /// </summary>		
	private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();		
    /// <summary>
    /// The backing field is static, so every FavoriteSearch instance returns the same static data
    /// object.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
	{
		get
		{
			return _StaticData;
		}
	}

    [ColumnDescriptor]
    public ExtCore_DescBool ScopePrivate
    {
        get {
            // EntityName "Private" is set only when the descriptor is created, so the cached
            // descriptor keeps it on every later read.
            if (_ScopePrivate == null)
            {
                _ScopePrivate = CreateDescBool(_ID_ScopePrivate, _CL_ScopePrivate, "ScopePrivate");
                _ScopePrivate.EntityName = "Private";
            }
            return _ScopePrivate;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescBool UpdateProtect
    {
        get {
            if (_UpdateProtect == null)
            {
                _UpdateProtect = CreateDescBool(_ID_UpdateProtect, _CL_UpdateProtect, "UpdateProtect");
                
            }
            return _UpdateProtect;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescDateTime DateCreated
    {
        get {
            if (_DateCreated == null)
            {
                _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                
            }
            return _DateCreated;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger CreateUserId
    {
        get {
            if (_CreateUserId == null)
            {
                _CreateUserId = CreateDescInteger(_ID_CreateUserId, _CL_CreateUserId, "CreateUserId");
                
            }
            return _CreateUserId;
        }
    }
    
    [ColumnDescriptor]
    [IdentityKey]
    public ExtCore_DescInteger FavoriteSearchId
    {
        get {
            if (_FavoriteSearchId == null)
            {
                // The identity key is built with the identity factory instead of
                // CreateDescInteger.
                _FavoriteSearchId = CreateDescInteger_Identity(_ID_FavoriteSearchId, _CL_FavoriteSearchId, "FavoriteSearchId");
                
            }
            return _FavoriteSearchId;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger OwnerUserId
    {
        get {
            if (_OwnerUserId == null)
            {
                _OwnerUserId = CreateDescInteger(_ID_OwnerUserId, _CL_OwnerUserId, "OwnerUserId");
                
            }
            return _OwnerUserId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger SearchTableId
    {
        get {
            if (_SearchTableId == null)
            {
                // SetEntityName is chained onto the new descriptor, and its return value is what
                // gets cached.
                _SearchTableId = CreateDescInteger(_ID_SearchTableId, _CL_SearchTableId, "SearchTableId").SetEntityName("TableId");
                
            }
            return _SearchTableId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescString Name
    {
        get {
            if (_Name == null)
            {
                // Name is capped at 255 characters. Name and SearchTableId together form a unique
                // pair; see DefineConstraints.
                _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
                
            }
            return _Name;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString SearchTableAlias
    {
        get {
            if (_SearchTableAlias == null)
            {
                // The alias is capped at 8 characters. UpgradeIfNeeded compares it with a table's
                // TableNameAs or TableName.
                _SearchTableAlias = CreateDescString(_ID_SearchTableAlias, _CL_SearchTableAlias, "SearchTableAlias", 8);
                
            }
            return _SearchTableAlias;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescString SQL
    {
        get {
            if (_SQL == null)
            {
                // The stored search text can run to 64000 characters.
                _SQL = CreateDescString(_ID_SQL, _CL_SQL, "SQL", 64000);
                
            }
            return _SQL;
        }
    }

    /// <summary>
    /// Internal member variable to contain TableReferences for this object.
    /// </summary>
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
    /// <summary>
    /// The list is static, so all instances share one table reference list. RegisterTableReferences
    /// adds nothing to it here.
    /// </summary>
    protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

    public ExtCore_SqlTable_FavoriteSearch(ExtCore_Context context)
		: base ( context)
		{
		}
		
	public ExtCore_SqlTable_FavoriteSearch(ExtCore_Context context, bool flgSelect)
		: base(context, flgSelect)
		{
		}
		
	public ExtCore_SqlTable_FavoriteSearch(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
		: base (context, sqldatabase)
		{
		}

	public ExtCore_SqlTable_FavoriteSearch(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect)
		{
		}

    /// <summary>
    /// Returns the public properties and every instance field, public and non-public, of the
    /// runtime type, so the protected descriptor backing fields are included.
    /// </summary>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
    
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
    /// SqlInitialize is called only after TableName, TableId, ViewName and the other metadata are
    /// assigned.
    /// </summary>
    public override void SetTableInfo()
		{
        TableName = ExtCore_TableNames.FavoriteSearch;
        TableId = 6069;
        ViewName = "viewFavoriteSearch";
        SymbolicName = "FavoriteSearch";
        DisplayName = "Favorite Search";

        TriggersSupplied = true;
        SkipExport = true;

        SqlInitialize();
        }

    /// <summary>
    /// This method is intended to be overridden as required by the derived class.
    /// Implementations should call the base class to correct any common issues or
    /// override completely to do it all.
    /// </summary>
	public override void Correct( ExtCore_SqlConn sqlconn )
		{
		}

    /// <summary>
    /// This method is intended to be overridden as required by the derived class.
    /// Description constraints are usually defined locally on a per class basis,
    /// but this method supports defining constraints on any class anywhere, primarily
    /// to support constraints that span multiple classes.
    /// </summary>
	public override void DefineConstraints()
		{
        // Both user columns are foreign keys to the User table and use the same target column
        // code, CL011072.
        DefineConstraint_Foreign(CreateUserId, ExtCore_TableNames.User, "CL011072");
        DefineConstraint_Foreign(OwnerUserId, ExtCore_TableNames.User, "CL011072");

        // A table cannot have two searches with the same name, although the same name may appear
        // under different tables. ReadConditional filters on exactly this pair.
        DefineConstraint_Unique(SearchTableId, Name);
		}

	/// <summary>
	/// This method is intended to be overridden as required by the derived class.
	/// It should not be necessary to directly create descriptors in application code.
	/// </summary>
	public override void CreateDescriptors()
		{
		}

	/// <summary>
	/// This method is intended to be overridden as required by the derived class.
	/// A description is a string like "Acme Monthly Audit For 11/1/2015".
	/// </summary>
	public override string GetDescription()
		{
        // For example, Name "Open Orders" and id 42 give "Open Orders [42]".
        return Name.Text + " [" + FavoriteSearchId.Data.ToString() + "]";
		}

	/// <summary>
	/// Reads only the SQL column of row intId from the primary database, with DoEvents off.
	/// Date-range variables are then replaced in the text. No CL-code upgrade is done here.
	/// </summary>
	public static string GetSQL(ExtCore_Context context, int intId)
		{
        ExtCore_SqlTable_FavoriteSearch favoritesearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
        favoritesearch.SelectColumn(favoritesearch.SQL);
        favoritesearch.DoEvents = false;
        favoritesearch.SqlRead(null, intId);

        return ExtCore_DateRange.GetSql_ReplaceVariables(context, favoritesearch.SQL.Text);
		}

	/// <summary>
	/// Id, Name, Alias and SQL are all selected because UpgradeIfNeeded uses the alias to decide
	/// whether to rewrite and uses the id and description for the audit transaction and update. The
	/// text returned is the possibly upgraded SQL, with no date-range substitution.
	/// </summary>
	public static string GetSQL(ExtCore_Context context, int intId, ExtCore_SqlTable sqltableList)
		{
        ExtCore_SqlTable_FavoriteSearch favoritesearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
        favoritesearch.SelectColumn(favoritesearch.FavoriteSearchId);
        favoritesearch.SelectColumn(favoritesearch.Name);
        favoritesearch.SelectColumn(favoritesearch.SearchTableAlias);
        favoritesearch.SelectColumn(favoritesearch.SQL);
        favoritesearch.DoEvents = false;
        favoritesearch.SqlRead(null, intId);

        favoritesearch.UpgradeIfNeeded(sqltableList);

        return favoritesearch.SQL.Text;
		}

    /// <summary>
    /// The answer comes from a delegate held on context.global.
    /// </summary>
    public bool IsInUse()
        {
        return context.global.Delegate_FavoriteSearch_IsInUse(this);
        }

    [JoinInner]
    [JoinLinkage("CreateUserId", "UserId")]
    [JoinTableReference("sqluserCreator")]
    [JoinTableNameAs("User_Creator")]
	public ExtCore_SqlTable_User Join_CreateUser()
		{
        // Calling this twice on one instance throws instead of adding a second join.
        if (sqluserCreator != null)
            throw new ExtCore_Exception("redundant join request");
        // Takes a fresh User instance from the global template, on this table's database, under
        // the User_Creator name. That name keeps it apart from the owner join to the same User
        // table.
        sqluserCreator = (ExtCore_SqlTable_User)context.global.sqluserTemplate.GetInstance();
        sqluserCreator.sqldatabase = this.sqldatabase;
        sqluserCreator.TableNameAs = ExtCore_TableNames.User_Creator;

        // Links CreateUserId to the User table's UserId column.
        Join(sqluserCreator, CreateUserId.SqlColName, sqluserCreator.UserId.SqlColName);
			
		return sqluserCreator;
		}

    [JoinOuter]
    [JoinLinkage("OwnerUserId", "UserId")]
    [JoinTableReference("sqluserOwner")]
    [JoinTableNameAs("User_Owner")]
	public ExtCore_SqlTable_User JoinOuter_OwnerUser()
		{
        // Same guard as the creator join. The owner join is added with JoinOuter instead of Join.
        if (sqluserOwner != null)
            throw new ExtCore_Exception("redundant join request");
        sqluserOwner = (ExtCore_SqlTable_User)context.global.sqluserTemplate.GetInstance();
        sqluserOwner.sqldatabase = this.sqldatabase;
        sqluserOwner.TableNameAs = ExtCore_TableNames.User_Owner;

        // Links OwnerUserId to UserId through an outer join, so searches are kept even when no
        // owner user row matches.
        JoinOuter(sqluserOwner, OwnerUserId.SqlColName, sqluserOwner.UserId.SqlColName);
			
		return sqluserOwner;
		}

    public void LoadRowsForTable(ExtCore_SqlConn sqlconn, int intTableID)
        {
        // Loads every search for one table, sorted by the Name column code.
        AltWhere(SearchTableId, "=", intTableID);
        strOrder = _CL_Name;
        SqlLoad(sqlconn);
        }

    /// <summary>
    /// Filters on table id and name. The unique constraint on that pair means at most one row can
    /// match.
    /// </summary>
    public int ReadConditional(ExtCore_SqlConn sqlconn, int intTableID, string strName)
        {
        AltWhere(SearchTableId, "=", intTableID);
        AltWhereAnd(Name, "=", strName);
        // The cast calls SqlReadConditional through the ExtCore_SqlTable type.
        return ((ExtCore_SqlTable)this).SqlReadConditional(sqlconn);
        }

    /// <summary>
    /// Correct the search request if the format of the CL-variables changed.
    /// </summary>
    public void UpgradeIfNeeded(ExtCore_SqlTable sqltable)
        {
        #region #1 leave the SQL as it is if the alias is already set
        // A non-empty alias means this SQL was already upgraded. The only check is that sqltable,
        // by TableNameAs or else TableName, is the table the alias names. A mismatch throws and an
        // empty alias continues to the rewrite.
        String strTableNameAlias = SearchTableAlias.Text;
        if (strTableNameAlias != "")
            {
            String strCompare = sqltable.TableNameAs;
            if (strCompare == null)
                {
                strCompare = sqltable.TableName;
                }
            if (strCompare != strTableNameAlias)
                {
                throw new ExtCore_Exception("The indicated Sql does not apply to the indicated Table.");
                }

            // if the alias has been specified, there's nothing to re-correct...
            return;
            }

        String strSQL = SQL.Text;
        #endregion

        #region #3 replace variables
        // The qualifier is the table's alias when TableNameAs is set, otherwise its TableName.
        String strTableName = sqltable.TableName;
        if (sqltable.TableNameAs != null)
            {
            strTableName = sqltable.TableNameAs;
            }

        // Step 1 - Update any variable names that have changed since
        // the last format correction.
        ExtCore_SqlConn sqlconn = null;
        // Opens an audit transaction on this row, described with GetDescription. The SqlUpdate and
        // CommitAuditTran at the end run on the same connection.
        BeginAuditTran(ref sqlconn, TableId, FavoriteSearchId.Data, "Upgrade Favorite Search: " + this.GetDescription());

        for (int i = 0; i < sqltable.FieldList.Count; i++)
            {
            #region #2a get strVar and strVarLower
            ExtCore_DescObj descobj = sqltable.FieldList[i];
            String strVar = descobj.Name;

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - descobj.name = " + descobj.Name);

            // Only fields whose name starts with "CL" are rewritten. All other fields are skipped.
            if (!strVar.StartsWith("CL"))
                {
                continue;
                }

            // A CL name must be exactly 8 characters, such as "CL006066". Any other length throws.
            if (strVar.Length != 8)
                {
                throw new ExtCore_Exception("unrecognized variable: " + strVar);
                }

            // CL### to value
            String strUpgradeVar = strTableName + "." + strVar;

            // A code is replaced only when it follows "(", "=", "<", ">", "," or a space. With
            // qualifier "T1", "WHERE CL006066='x'" becomes "WHERE T1.CL006066='x'". An already
            // qualified "T1.CL006066" is preceded by "." and is left alone.
            strSQL = strSQL.Replace("(" + strVar, "(" + strUpgradeVar);
            strSQL = strSQL.Replace("=" + strVar, "=" + strUpgradeVar);
            strSQL = strSQL.Replace("<" + strVar, "<" + strUpgradeVar);
            strSQL = strSQL.Replace(">" + strVar, ">" + strUpgradeVar);
            strSQL = strSQL.Replace("," + strVar, "," + strUpgradeVar);
            strSQL = strSQL.Replace(" " + strVar, " " + strUpgradeVar);

            // cl### to value
            String strVarLower = strVar.ToLower();

            // Lowercase codes are matched too and replaced with the uppercase qualified form. For
            // example, "(cl006066" becomes "(T1.CL006066".
            strSQL = strSQL.Replace("(" + strVarLower, "(" + strUpgradeVar);
            strSQL = strSQL.Replace("=" + strVarLower, "=" + strUpgradeVar);
            strSQL = strSQL.Replace("<" + strVarLower, "<" + strUpgradeVar);
            strSQL = strSQL.Replace(">" + strVarLower, ">" + strUpgradeVar);
            strSQL = strSQL.Replace("," + strVarLower, "," + strUpgradeVar);
            strSQL = strSQL.Replace(" " + strVarLower, " " + strUpgradeVar);
            #endregion
            }
        #endregion

        #region #4 save
        // Saving the alias means later calls return early at the alias check. The row is written
        // back under its own FavoriteSearchId.
        SearchTableAlias.Text = strTableName;
        SQL.Text = strSQL;
        SqlUpdate(sqlconn, FavoriteSearchId.Data);
        CommitAuditTran(ref sqlconn);
        #endregion
        }

    /// <summary>
    /// Runs the same loop as UpgradeIfNeeded on strSource. It does no alias check, no logging and
    /// no database write, and it returns the rewritten string. Running it again leaves codes
    /// already qualified as "T1.CL..." unchanged, because they follow ".".
    /// </summary>
    public static string UpgradeSQL(ExtCore_Context context, string strSource, ExtCore_SqlTable sqltable)
        {
        string strSQL = strSource;

        String strTableName = sqltable.TableName;
        if (sqltable.TableNameAs != null)
            {
            strTableName = sqltable.TableNameAs;
            }

        // Step 1 - Update any variable names that have changed since
        // the last format correction.
        for (int i = 0; i < sqltable.FieldList.Count; i++)
            {
            #region #2a get strVar and strVarLower
            ExtCore_DescObj descobj = sqltable.FieldList[i];
            String strVar = descobj.Name;
            // Fields whose names don't start with "CL" are skipped, as in UpgradeIfNeeded.
            if (!strVar.StartsWith("CL"))
                {
                continue;
                }

            // Any CL name whose length is not 8 throws "unrecognized variable".
            if (strVar.Length != 8)
                {
                throw new ExtCore_Exception("unrecognized variable: " + strVar);
                }

            // CL### to value
            String strUpgradeVar = strTableName + "." + strVar;

            // Uppercase codes that follow one of the six delimiter characters get the table
            // qualifier.
            strSQL = strSQL.Replace("(" + strVar, "(" + strUpgradeVar);
            strSQL = strSQL.Replace("=" + strVar, "=" + strUpgradeVar);
            strSQL = strSQL.Replace("<" + strVar, "<" + strUpgradeVar);
            strSQL = strSQL.Replace(">" + strVar, ">" + strUpgradeVar);
            strSQL = strSQL.Replace("," + strVar, "," + strUpgradeVar);
            strSQL = strSQL.Replace(" " + strVar, " " + strUpgradeVar);

            // cl### to value
            String strVarLower = strVar.ToLower();

            // Lowercase matches also become the uppercase qualified code.
            strSQL = strSQL.Replace("(" + strVarLower, "(" + strUpgradeVar);
            strSQL = strSQL.Replace("=" + strVarLower, "=" + strUpgradeVar);
            strSQL = strSQL.Replace("<" + strVarLower, "<" + strUpgradeVar);
            strSQL = strSQL.Replace(">" + strVarLower, ">" + strUpgradeVar);
            strSQL = strSQL.Replace("," + strVarLower, "," + strUpgradeVar);
            strSQL = strSQL.Replace(" " + strVarLower, " " + strUpgradeVar);

            #endregion
            }
        // If no field matches, the source string is returned unchanged.
        return strSQL;
        }
}
#endregion
}
