/*
 * Maps a table that links users to attributes, with one row per assignment holding an identity
 * key, a user key, an attribute key, a set time and up to 255 characters of text. Column
 * descriptors are built lazily by the property getters and reused afterwards. The schema overrides
 * (CreateDescriptors, DefineConstraints, DefineIndexes, SetTableInfo) describe the table to the
 * base class. Each data method first sets a filter on UserKey, and optionally on AttributeKey,
 * then calls one base Sql operation. The batch and select variants return SQL text bound to a
 * parameter instead of running it. Join_Attribute attaches one UserAttribute table instance on
 * AttributeKey.
 */
using System;
using System.Collections.Generic;

namespace ExtCore
{
	// ExtManager.SqlTablePrintExtManager.additionalusing
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Reflection;
	using System.ComponentModel;

	[Copyright("Copyright (c) Example Vendor, Inc.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
    public class ExtCore_SqlTable_UserAttributeAssignment : ExtCore_SqlTable 
    {
        // ExtManager.SqlTablePrint._FieldParms
        protected ExtCore_DescDateTime _DateTimeSet;
        /// <summary>
        /// Each backing field stays null until its property getter is first read, which creates the
        /// descriptor and keeps it for later reads.
        /// </summary>
        protected ExtCore_DescInteger _AttributeAssignmentKey;
        protected ExtCore_DescInteger _AttributeKey;
        protected ExtCore_DescInteger _UserKey;
        protected ExtCore_DescString _Text;

        // ExtManager.SqlTablePrint._FieldIds
        public const int _ID_AttributeAssignmentKey = 9174;
        /// <summary>
        /// Each id has a matching _CL_ column name made of "CL" and the id padded to six digits, so
        /// 9170 becomes "CL009170". A changed id needs its name changed too.
        /// </summary>
        public const int _ID_AttributeKey = 9170;
        public const int _ID_DateTimeSet = 47792;
        public const int _ID_Text = 9175;
        public const int _ID_UserKey = 9169;

        // ExtManager.SqlTablePrint._MaxLengths

        // ExtManager.SqlTablePrint._FieldNames
        public const string _CL_AttributeAssignmentKey = "CL009174";
        public const string _CL_AttributeKey = "CL009170";
        public const string _CL_DateTimeSet = "CL047792";
        public const string _CL_Text = "CL009175";
        public const string _CL_UserKey = "CL009169";

        // ExtManager.SqlTablePrint._TableReferences
        public ExtCore_SqlTable_UserAttribute sqluserattribute;

        // ExtManager.SqlTablePrint.otherdeclares

        public ExtCore_Context context { get { return base.context; } } 

        /// <summary>
        /// Being static, this single object is shared by every instance of this class rather than
        /// held per instance.
        /// </summary>
        static private readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        // ExtManager.SqlTablePrint.Properties startx

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateTimeSet
        {
            get
            {
                // The first read creates the descriptor, so the flag set just below is applied
                // only at creation.
                if (_DateTimeSet == null)
                {
                    _DateTimeSet = CreateDescDateTime(_ID_DateTimeSet, _CL_DateTimeSet, "DateTimeSet");
                    // LargeDateTime is set right after creation so every later reader sees the
                    // descriptor with the flag already on.
                    _DateTimeSet.LargeDateTime = true;
                }
                return _DateTimeSet;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger AttributeAssignmentKey
        {
            get
            {
                if (_AttributeAssignmentKey == null)
                {
                    // The identity descriptor carries an entity name that differs from the
                    // property name; this is the only column created as an identity.
                    _AttributeAssignmentKey = CreateDescInteger_Identity(_ID_AttributeAssignmentKey, _CL_AttributeAssignmentKey, "AttributeAssignmentKey").SetEntityName("UserAttributeAssignId");
                }
                return _AttributeAssignmentKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger AttributeKey
        {
            get
            {
                if (_AttributeKey == null)
                {
                    // The entity name given here differs from the property name and is used as it
                    // stands.
                    _AttributeKey = CreateDescInteger(_ID_AttributeKey, _CL_AttributeKey, "AttributeKey").SetEntityName("RoleId");
                }
                return _AttributeKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger UserKey
        {
            get
            {
                if (_UserKey == null)
                {
                    // UserKey is the column that every single-user filter in this class tests.
                    _UserKey = CreateDescInteger(_ID_UserKey, _CL_UserKey, "UserKey").SetEntityName("UserId");
                }
                return _UserKey;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Text
        {
            get
            {
                if (_Text == null)
                {
                    // The final argument caps Text at 255 characters.
                    _Text = CreateDescString(_ID_Text, _CL_Text, "Text", 255);
                }
                return _Text;
            }
        }

        // ExtManager.SqlTablePrint.Properties endx

        // ExtManager.SqlTablePrint.otherprops

		static private readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
		/// <summary>
		/// The list behind this override is static, so references added to it are shared by all
		/// instances.
		/// </summary>
		protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        // ExtManager.SqlTablePrint.Constructors start

        // Constructor
        #region ExtCore_SqlTable_UserAttributeAssignment
        public ExtCore_SqlTable_UserAttributeAssignment( ExtCore_Context context ) : base( context )
        {
        }
        #endregion ExtCore_SqlTable_UserAttributeAssignment

        // Constructor
        #region ExtCore_SqlTable_UserAttributeAssignment
        public ExtCore_SqlTable_UserAttributeAssignment( ExtCore_Context context, bool flgSelect ) : base( context, flgSelect )
        {
        }
        #endregion ExtCore_SqlTable_UserAttributeAssignment

        // Constructor
        #region ExtCore_SqlTable_UserAttributeAssignment
        public ExtCore_SqlTable_UserAttributeAssignment( ExtCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base( context, sqldatabase )
        {
        }
        #endregion ExtCore_SqlTable_UserAttributeAssignment

        // Constructor
        #region ExtCore_SqlTable_UserAttributeAssignment
        public ExtCore_SqlTable_UserAttributeAssignment( ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base( context, sqldatabase, flgSelect )
        {
        }
        #endregion ExtCore_SqlTable_UserAttributeAssignment

        // ExtManager.SqlTablePrint.Constructors end

        // ExtManager.SqlTablePrint.otherconstructs

        #region Correct
        public override void Correct( ExtCore_SqlConn sqlconn )
        {
        }
        #endregion Correct

        // CreateDescriptors
        #region CreateDescriptors
        public override void CreateDescriptors()
        {
            // CreateDescriptors and PrepareAsGeneric pass the same four descriptors in the same
            // order, so a change to one call should be made in the other. Reading the properties
            // here also creates any descriptors not yet built.
            PrepareAsGenericAttributeAssignmentTable( UserKey, AttributeKey, DateTimeSet, Text );
        }
        #endregion CreateDescriptors

        // CreateRow
        #region CreateRow
        public void CreateRow( ExtCore_SqlConn sqlconn, int intClassKey, int intCategoryKey, string strText )
        {
            // SqlInitialize runs before any values are assigned. CreateRow stores intClassKey in
            // UserKey and intCategoryKey in AttributeKey. When strText is null, Text is left as
            // initialized, and DateTimeSet is never assigned here.
            SqlInitialize();

            UserKey.Data = intClassKey;
            AttributeKey.Data = intCategoryKey;
            if( strText != null )
            {
                Text.Text = strText;
            }
            SqlInsert( sqlconn );
        }
        #endregion CreateRow

        // DefineConstraints
        #region DefineConstraints
        public override void DefineConstraints()
        {
            // Both keys are declared as foreign keys, so each row must point at an existing
            // attribute and an existing user.
            DefineConstraint_Foreign( AttributeKey, ExtCore_TableNames.UserAttribute, "CL009163" );
            DefineConstraint_Foreign( UserKey, ExtCore_TableNames.User, "CL011072" );
            // Declaring the user and attribute pair unique makes that pair identify at most one
            // row. Read, Update and Delete rely on this when they filter on both keys.
            DefineConstraint_Unique( UserKey, AttributeKey );
        }
        #endregion DefineConstraints



        // DefineIndexes
        #region DefineIndexes
        public override void DefineIndexes()
        {
            // The index is on UserKey alone, which matches the per-user filters in
            // LoadRowsForUser, DeleteRowsForUser, DeleteRowsForUser_Batch and SelectRowsForUser.
            DefineIndex( UserKey );
        }
        #endregion DefineIndexes

        // Delete
        #region Delete
        public void Delete( ExtCore_SqlConn sqlconn, int intUserKey, int intAttributeKey )
        {
            // Filtering on both keys limits the delete to the single row for that user and
            // attribute pair.
            AltWhere( UserKey, "=", intUserKey );
            AltWhereAnd( AttributeKey, "=", intAttributeKey );
            SqlDelete( sqlconn );
        }
        #endregion Delete

        // DeleteRowsForUser
        #region DeleteRowsForUser
        public void DeleteRowsForUser( ExtCore_SqlConn sqlconn, int intUserKey )
        {
            // With only UserKey filtered, every assignment row for that user is deleted.
            AltWhere( UserKey, "=", intUserKey );
            SqlDelete( sqlconn );
        }
        #endregion DeleteRowsForUser

        // DeleteRowsForUser_Batch
        #region DeleteRowsForUser_Batch
        public string DeleteRowsForUser_Batch( ExtCore_SqlParm sqlparmUserId )
        {
            // Unlike the AltWhere methods, this binds a parameter instead of a literal value. The
            // returned SQL text is not executed here, so the caller must run it with the parameter
            // supplied.
            Where( UserKey, "=", sqlparmUserId );
            return ( SqlDelete_Batch() );
        }
        #endregion DeleteRowsForUser_Batch

        // EnsureParentAssignmentExists
        #region EnsureParentAssignmentExists
        public static void EnsureParentAssignmentExists( ExtCore_Context context, int intUserKey )
        {
        }
        #endregion EnsureParentAssignmentExists

        // GetDerivation_HasChildren
        #region GetDerivation_HasChildren
        public string GetDerivation_HasChildren()
        {
            return ( null );
        }
        #endregion GetDerivation_HasChildren



        // GetReflectionInfo
        #region GetReflectionInfo
        [AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetType() returns the runtime type, so members of any subclass are included. The
			// fields cover both public and non-public instance fields.
			return( GetType().GetProperties(), GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ) );
		}
		#endregion GetReflectionInfo

        // Join_Attribute
        #region Join_Attribute
        [JoinTableReference( "sqluserattribute" )]
        [JoinInner]
        [JoinLinkage( "AttributeKey", "AttributeKey" )]
        public ExtCore_SqlTable_UserAttribute Join_Attribute()
        {
            // A second call on the same instance throws, because sqluserattribute already holds
            // the joined table.
            if( sqluserattribute != null )
            {
                string strMessage = "redundant join request";

                throw new ExtCore_Exception( strMessage );
            }

            sqluserattribute = new ExtCore_SqlTable_UserAttribute( context );

            // This links this table's AttributeKey to the joined table's AttributeKey, the same
            // pair named in the JoinLinkage attribute above.
            Join( sqluserattribute, AttributeKey, sqluserattribute.AttributeKey );

            return ( sqluserattribute );
        }
        #endregion Join_Attribute

        // LoadRowsForUser
        #region LoadRowsForUser
        public void LoadRowsForUser( ExtCore_SqlConn sqlconn, int intUserKey )
        {
            // Loads every row for the user. No attribute filter is applied.
            AltWhere( UserKey, "=", intUserKey );
            SqlLoad( sqlconn );
        }
        #endregion LoadRowsForUser

        // PrepareAsGeneric
        #region PrepareAsGeneric
        protected override void PrepareAsGeneric()
        {
            PrepareAsGenericAttributeAssignmentTable( UserKey, AttributeKey, DateTimeSet, Text );
        }
        #endregion PrepareAsGeneric

        // Read
        #region Read
        public int Read( ExtCore_SqlConn sqlconn, int intUserKey, int intAttributeKey )
        {
            AltWhere( UserKey, "=", intUserKey );
            AltWhereAnd( AttributeKey, "=", intAttributeKey );
            // The filter matches at most one row because of the unique pair. The value from
            // SqlRead is returned unchanged.
            return ( SqlRead( sqlconn ) );
        }
        #endregion Read

        // RegisterRelatedTables
        #region RegisterRelatedTables
        [AutoUpdate]
        public override void RegisterRelatedTables()
        {
            // Nothing is registered, so this table declares no related tables.
            return;
        }
        #endregion RegisterRelatedTables

        // RegisterTableReferences
        #region RegisterTableReferences
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            return;
        }
        #endregion RegisterTableReferences

        #region RegisterViewModels
        [AutoUpdate]
        public override void RegisterViewModels()
        {
            return;
        }
        #endregion RegisterViewModels

        // SelectRowsForUser
        #region SelectRowsForUser
        public string SelectRowsForUser( ExtCore_SqlParm sqlparmUserId )
        {
            // SetSqlSelect builds the query into strSql, which is returned without being run. The
            // caller binds sqlparmUserId and executes it.
            Where( UserKey, "=", sqlparmUserId );
            SetSqlSelect();
            return ( strSql );
        }
        #endregion SelectRowsForUser

        // SetSecurity
        #region SetSecurity
        public bool SetSecurity( int intAttributeKey )
        {
            // FindRow searches for the attribute key. The result is true only when drow is
            // non-null afterwards.
            FindRow( AttributeKey, intAttributeKey );
            if( drow == null )
            {
                return false;
            }
            return true;
        }
        #endregion SetSecurity

        // SetTableInfo
        #region SetTableInfo
        public override void SetTableInfo()
        {
            // These names and ids identify the table to the base class.
            TableName = ExtCore_TableNames.UserAttributeAssignment;
            TableId = 9166;
            ViewName = "viewUserAttributeAssignment";
            SymbolicName = "UserAttributeAssignment";
            DisplayName = "User Attribute Assignment";
            TriggersSupplied = true;
            SkipExport = true;

            // SqlInitialize runs last, after TableName, TableId and the other settings have been
            // assigned.
            SqlInitialize();
        }
        #endregion SetTableInfo

        // Update
        #region Update
        public void Update( ExtCore_SqlConn sqlconn, int intUserKey, int intAttributeKey )
        {
            // Both keys are matched, so SqlUpdate is aimed at the single row for that user and
            // attribute pair.
            AltWhere( UserKey, "=", intUserKey );
            AltWhereAnd( AttributeKey, "=", intAttributeKey );
            SqlUpdate( sqlconn );
        }
        #endregion Update

        // ExtManager.SqlTablePrint.otherdefs
    }
}
