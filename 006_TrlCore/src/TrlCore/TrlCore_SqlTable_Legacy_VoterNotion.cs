/*
 * Describes table TB044823 to the ExtCore framework through sixteen column descriptors, each
 * created on first read of its property. The derived Extension column is computed in SQL, and the
 * class also defines foreign-key constraints, indexes, canned load, select and delete helpers, and
 * joins to the contribution, product and voter tables. Labels for the table and for VoterId are
 * built from context.global.VoterTitle, so the context must be usable when those are first read.
 * The query helpers set filter and order state on the instance and then call a base SQL builder.
 * Each join method can run once per instance, because a second call finds its join field already
 * set and throws.
 */
#pragma warning disable CS0109 // member does not hide accessible member

using System.Data.SqlClient;
using ExtCore;
using System.Reflection;

using TrlCore;

namespace TrlCore
	{
	// ******************************************
	// Class: TrlCore_SqlTable_Legacy_VoterNotion
	// ******************************************
	//
	//	Table Id: 44,823
	//
	
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_Legacy_VoterNotion : TrlCore_SqlTable
		{

		/// <summary>
		/// One instance is shared by every object of this class and returned through the StaticData
		/// override.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();
		public override ExtCore_SqlTableStaticData StaticData
			{
			get
				{
				return _StaticData;
				}
			}
		
		/// <summary>
		/// Hides the inherited context member with one typed as TrlCore_Context and returns the
		/// same base value.
		/// </summary>
		public new TrlCore_Context context
			{
			get
				{
				return base.context;
				}
			}
			
	/// Table Information: Protected Variables for Column Objects
		
		protected ExtCore_DescBool _FilledFlag;
		/// <summary>
		/// These backing fields stay null until the matching property is first read;
		/// CreateDescriptors is empty, so nothing is built in advance.
		/// </summary>
		protected ExtCore_DescDateTime _DateFilled;
		protected ExtCore_DescDateTime _DateRequested;
		protected ExtCore_DescDateTime _MiscDate01;
		protected ExtCore_DescDateTime _MiscDate02;
		protected ExtCore_DescDecimal _Extension;
		protected ExtCore_DescDecimal _MiscDecimal01;
		protected ExtCore_DescDecimal _MiscDecimal02;
		protected ExtCore_DescDecimal _Quantity;
		protected ExtCore_DescDecimal _UnitPrice;
		protected ExtCore_DescInteger _ContributionId;
		protected ExtCore_DescInteger _ProductId;
		protected ExtCore_DescInteger _TableSection;
		protected ExtCore_DescInteger _VoterId;
		protected ExtCore_DescInteger _VoterNotionId;
		protected ExtCore_DescString _Note;

		/// <summary>
		/// Column ids. Each _CL_ name below is "CL" plus the id padded to six digits, so 8384
		/// becomes "CL008384".
		/// </summary>
		public const int _ID_ContributionId = 8384;
		public const int _ID_DateFilled = 44824;
		public const int _ID_DateRequested = 44825;
		public const int _ID_Extension = 48886;
		public const int _ID_FilledFlag = 44826;
		public const int _ID_MiscDate01 = 44833;
		public const int _ID_MiscDate02 = 44834;
		public const int _ID_MiscDecimal01 = 44835;
		public const int _ID_MiscDecimal02 = 44836;
		public const int _ID_Note = 44827;
		public const int _ID_ProductId = 44829;
		public const int _ID_Quantity = 44832;
		public const int _ID_TableSection = 44830;
		public const int _ID_UnitPrice = 45092;
		public const int _ID_VoterId = 44831;
		public const int _ID_VoterNotionId = 44828;

		public const string _CL_ContributionId = "CL008384";
		public const string _CL_DateFilled = "CL044824";
		public const string _CL_DateRequested = "CL044825";
		public const string _CL_Extension = "CL048886";
		public const string _CL_FilledFlag = "CL044826";
		public const string _CL_MiscDate01 = "CL044833";
		public const string _CL_MiscDate02 = "CL044834";
		public const string _CL_MiscDecimal01 = "CL044835";
		public const string _CL_MiscDecimal02 = "CL044836";
		public const string _CL_Note = "CL044827";
		public const string _CL_ProductId = "CL044829";
		public const string _CL_Quantity = "CL044832";
		public const string _CL_TableSection = "CL044830";
		public const string _CL_UnitPrice = "CL045092";
		public const string _CL_VoterId = "CL044831";
		public const string _CL_VoterNotionId = "CL044828";
		
		// Table Information: ColDescriptor Property procedure
		
		
		[ColumnDescriptor]
		public ExtCore_DescBool FilledFlag
			{
			get
				{
				if (_FilledFlag == null)
					{
					_FilledFlag = CreateDescBool (_ID_FilledFlag, _CL_FilledFlag, "FilledFlag");
					// FilledFlag, DateFilled, Quantity and UnitPrice are the only descriptors in
					// this class set to AllowEdit when they are created.
					_FilledFlag.AllowEdit = true;
					}
				return _FilledFlag;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateFilled
			{
			get
				{
				if (_DateFilled == null)
					{
					_DateFilled = CreateDescDateTime (_ID_DateFilled, _CL_DateFilled, "DateFilled");
					_DateFilled.AllowEdit = true;
					}
				return _DateFilled;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateRequested
			{
			get
				{
				if (_DateRequested == null)
					{
					_DateRequested = CreateDescDateTime (_ID_DateRequested, _CL_DateRequested, "DateRequested");
					}
				return _DateRequested;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDateTime MiscDate01
			{
			get
				{
				if (_MiscDate01 == null)
					{
					_MiscDate01 = CreateDescDateTime (_ID_MiscDate01, _CL_MiscDate01, "MiscDate01");
					}
				return _MiscDate01;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDateTime MiscDate02
			{
			get
				{
				if (_MiscDate02 == null)
					{
					_MiscDate02 = CreateDescDateTime (_ID_MiscDate02, _CL_MiscDate02, "MiscDate02");
					}
				return _MiscDate02;
				}
			}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal Extension
			{
			get
				{
				if (_Extension == null)
					{
					// Marked VirtualColumnDescriptor and given GetDerivation_Extension as its
					// derivation, so its value is defined by the SQL expression that method
					// returns.
					_Extension = CreateDescDecimal (_ID_Extension, _CL_Extension, "Extension", 2, GetDerivation_Extension);
					}
				return _Extension;
				}
			}
		public string GetDerivation_Extension ()
			{
			// Multiplies the _CL_Quantity column by the _CL_UnitPrice column and rounds to two
			// places in SQL; for example, 3 × 1.255 = 3.765 gives 3.77. The names are literals, so
			// they must be kept in step with those constants.
			return ("(SELECT ROUND ((CL044832*CL045092),2))");
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal MiscDecimal01
			{
			get
				{
				if (_MiscDecimal01 == null)
					{
					_MiscDecimal01 = CreateDescDecimal (_ID_MiscDecimal01, _CL_MiscDecimal01, "MiscDecimal01");
					}
				return _MiscDecimal01;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal MiscDecimal02
			{
			get
				{
				if (_MiscDecimal02 == null)
					{
					_MiscDecimal02 = CreateDescDecimal (_ID_MiscDecimal02, _CL_MiscDecimal02, "MiscDecimal02");
					}
				return _MiscDecimal02;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Quantity
			{
			get
				{
				if (_Quantity == null)
					{
					_Quantity = CreateDescDecimal (_ID_Quantity, _CL_Quantity, "Quantity");
					_Quantity.AllowEdit = true;
					}
				return _Quantity;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal UnitPrice
			{
			get
				{
				if (_UnitPrice == null)
					{
					_UnitPrice = CreateDescDecimal (_ID_UnitPrice, _CL_UnitPrice, "UnitPrice");
					_UnitPrice.AllowEdit = true;
					// UnitPrice is the only descriptor in this class whose IsSummable is set to
					// false.
					_UnitPrice.IsSummable = false;
					}
				return _UnitPrice;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger ContributionId
			{
			get
				{
				if (_ContributionId == null)
					{
					_ContributionId = CreateDescInteger (_ID_ContributionId, _CL_ContributionId, "ContributionId");
					// ContributionId is the only descriptor here that allows null. The outer join
					// to the contribution table and the foreign key in DefineConstraints both use
					// this column.
					_ContributionId.NullAllowed = true;
					}
				return _ContributionId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger ProductId
			{
			get
				{
				if (_ProductId == null)
					{
					_ProductId = CreateDescInteger (_ID_ProductId, _CL_ProductId, "ProductId");
					}
				return _ProductId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger TableSection
			{
			get
				{
				if (_TableSection == null)
					{
					_TableSection = CreateDescInteger (_ID_TableSection, _CL_TableSection, "TableSection");
					_TableSection.Size = 2;
					}
				return _TableSection;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId
			{
			get
				{
				if (_VoterId == null)
					{
					_VoterId = CreateDescInteger (_ID_VoterId, _CL_VoterId, "VoterId");
					// Labels are set only when the descriptor is first created. A VoterTitle of
					// "Member" gives "MemberId" here and "Member Id" for LabelLong, and later
					// changes to VoterTitle do not reach the cached descriptor.
					_VoterId.DisplayLabel = context.global.VoterTitle + "Id";
					_VoterId.LabelLong = context.global.VoterTitle + " Id";
					}
				return _VoterId;
				}
			}

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterNotionId
			{
			get
				{
				if (_VoterNotionId == null)
					{
					// Built with the identity variant, which matches the IdentityKey attribute on
					// this property.
					_VoterNotionId = CreateDescInteger_Identity (_ID_VoterNotionId, _CL_VoterNotionId, "VoterNotionId");
					}
				return _VoterNotionId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString Note
			{
			get
				{
				if (_Note == null)
					{
					_Note = CreateDescString (_ID_Note, _CL_Note, "Note", 64000);
					}
				return _Note;
				}
			}

		// Constructors

		public TrlCore_SqlTable_Legacy_VoterNotion (TrlCore_Context context) : base (context)
			{
			}

		public TrlCore_SqlTable_Legacy_VoterNotion (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
			{
			}

		public TrlCore_SqlTable_Legacy_VoterNotion (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
			{
			}
			
		public TrlCore_SqlTable_Legacy_VoterNotion (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
			{
			}

		// Table Information: CreateDescriptors method -- creates and instantiates all column descriptors
		
		public override void CreateDescriptors ()
			{
			}

		// Table Information: CreateTableExtension method -- builds and adds and extension class if its not already built and added

		public override void CreateTableExtension ()
			{
			// Skipped when an extension is already attached; otherwise this table is passed to the
			// global extension registry.
			if (_TableExtension == null)
				{
				context.global.TableExtensions.GetInstance_Legacy_VoterNotion (this);
				}
			}
			
		// Table Information: Correct and SetExternalConstraintReferences for C# files only - sets constraints that reference other tables -- needed in Correct for constraints reference other tables

		public override void Correct (ExtCore_SqlConn sqlconn)
			{
			}

		// Table Information: DefineConstraints method -- defines foreign key constraints to other tables

		public override void DefineConstraints ()
			{
			// Reading ContributionId, VoterId and ProductId here creates those descriptors if they
			// do not exist yet. The first target column is given as a literal name, while the
			// other two are resolved through ExtCore_SqlTable.GetName with the context.
			DefineConstraint_Foreign (ContributionId, "TB010611", "CL010562");
			DefineConstraint_Foreign (VoterId, "TB005498", ExtCore_SqlTable.GetName (context, "CL005500"));
			DefineConstraint_Foreign (ProductId, "TB044821", ExtCore_SqlTable.GetName (context, "CL044820"));
			}

		// Table Information: Reflection method -- reflection of this object and its columns

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
			{
			// Returns the public properties plus both public and non-public instance fields, so
			// the protected backing fields are reflected too.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
			}

		// Table Information: DefineIndexes method to define database-level indexes
		
		public override void DefineIndexes ()
			{
			// Both composite indexes put VoterNotionId second. This matches the VoterId filter
			// with VoterNotionId order used by LoadRowsforVoter and SelectRowsForVoter.
			DefineIndex (ContributionId);
			DefineIndex (ProductId, VoterNotionId);
			DefineIndex (VoterId, VoterNotionId);
		}

		// Table Information: DELETE methods -- one for each predefined DELETE

		public void DeleteRowsForVoter (ExtCore_SqlConn sqlconn, int intVoterId)
			{
			// This form filters with the int value and runs the delete on sqlconn.
			// DeleteRowsForVoter_Batch instead takes a parameter object and returns the delete
			// text without using a connection.
			AltWhere (VoterId, "=", intVoterId);
			SqlDelete (sqlconn);
			}
		public string DeleteRowsForVoter_Batch (ExtCore_SqlParm sqlparmVoterId)
			{
			Where (VoterId, "=", sqlparmVoterId);
			return SqlDelete_Batch ();
			}

		// Table Information: SELECT methods -- one for each predefined SELECT; also canned DELETE

		public void LoadRowsforVoter (ExtCore_SqlConn sqlconn, int intVoterId)
			{
			AltWhere (VoterId, "=", intVoterId);
			// Ordering by the identity column returns a voter's rows in VoterNotionId order. The
			// filter and the order are both set on the instance before SqlLoad runs.
			strOrder = VoterNotionId.SqlColName;
			SqlLoad (sqlconn);
			}

		public string SelectRowsForContribution (ExtCore_SqlParm sqlparmContributionId)
			{
			// No connection is used here: the WHERE uses the passed parameter object, and the
			// built SQL text is returned for the caller to run.
			Where (ContributionId, "=", sqlparmContributionId);
			strOrder = VoterNotionId.SqlColName;
			SetSqlSelect ();
			return strSql;
			}

		public string SelectRowsForVoter (ExtCore_SqlParm sqlparmVoterId)
			{
			Where (VoterId, "=", sqlparmVoterId);
			strOrder = VoterNotionId.SqlColName;
			SetSqlSelect ();
			return strSql;
			}

		// Declarations of Join Classes/Methods

		public TrlCore_SqlTable_Contribution sqlcontribution;
		/// <summary>
		/// Join targets. Each stays null until its join method runs, and that null check is what
		/// rejects a repeated join.
		/// </summary>
		public TrlCore_SqlTable_Product sqlproduct;
		public TrlCore_SqlTable_Voter sqlvoter;

		[AutoUpdate]
		[JoinInner]
		[JoinLinkage ("ProductId", "ProductId")]
		[JoinTableReference ("sqlproduct")]
		[JoinIdentity ("VoterProduct_Product")]
		public TrlCore_SqlTable_Product Join_Product ()
			{
			// A second call on the same instance throws, including after JoinSearchTables has
			// already made this join.
			if (sqlproduct != null)
				{
				throw new ExtCore_Exception ("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Legacy_VoterNotion.CS", "Join_Product", 378);
				}
			// Inner join on ProductId, so rows without a matching product drop out of joined
			// results.
			sqlproduct = new TrlCore_SqlTable_Product (context);
			base.Join (47137, sqlproduct, ProductId, sqlproduct.ProductId);
			return sqlproduct;
			}

		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage ("ContributionId", "ContributionId")]
		[JoinTableReference ("sqlcontribution")]
		[JoinIdentity ("VoterProduct_Contribution")]
		public TrlCore_SqlTable_Contribution JoinOuter_Contribution ()
			{
			if (sqlcontribution != null)
				{
				throw new ExtCore_Exception ("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Legacy_VoterNotion.CS", "JoinOuter_Contribution", 395);
				}
			sqlcontribution = new TrlCore_SqlTable_Contribution (context);
			// Outer join, so rows whose ContributionId is null or unmatched can still appear.
			base.JoinOuter (48885, sqlcontribution, ContributionId, sqlcontribution.ContributionId);
			return sqlcontribution;
			}

		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage ("VoterId", "ContactId")]
		[JoinTableReference ("sqlvoter")]
		[JoinIdentity ("VoterProduct_Voter")]
		[JoinTableNameAs("Voter_Notion")]
		public TrlCore_SqlTable_Voter JoinOuter_Voter ()
			{
			if (sqlvoter != null)
				{
				throw new ExtCore_Exception ("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Legacy_VoterNotion.CS", "JoinOuter_Voter", 413);
				}
			sqlvoter = new TrlCore_SqlTable_Voter (context);
			// The alias is set on the voter table before JoinOuter receives it. This link passes
			// column names rather than descriptors and pairs VoterId with the voter table's
			// ContactId.
			sqlvoter.TableNameAs = "TB048914";
			base.JoinOuter (47136, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
			return sqlvoter;
			}

// Table Information: JoinSearchTables - calls all JoinOuter methods

		public override void JoinSearchTables ()
			{
			// Calls each join method directly, so it throws if any of these joins already exists,
			// and it can run only once per instance. The contribution table's own outer joins are
			// chained from here.
			sqlcontribution = JoinOuter_Contribution ();
			sqlcontribution.JoinOuter_Committee ();
			sqlcontribution.JoinOuter_Deposit ();
			sqlcontribution.JoinOuter_Election ();
			sqlcontribution.JoinOuter_Event ();
			sqlcontribution.JoinOuter_MemorialType ();
			sqlcontribution.JoinOuter_MemorialVoter ();
			sqlcontribution.JoinOuter_NonMonetaryType ();
			sqlproduct = Join_Product ();
			sqlvoter = JoinOuter_Voter ();
			// The voter table adds its own search joins beneath this one.
			sqlvoter.JoinSearchTables ();
			}

// Table Information: SetTableInfo - setting properties for this table

		public override void SetTableInfo ()
			{
			TableName = "TB044823";
			TableId = 44823;
			ViewName = "viewVoterNotionLegacy";
			SymbolicName = "[Legacy] VoterNotion";
			// Unlike the fixed names above, this label needs context.global, so the context must
			// be ready before SetTableInfo runs.
			DisplayName = "[Legacy] " + context.global.VoterTitle + " Notion";
			TriggersSupplied = true;
			SkipExport = true;
			// Called last, after every table property above has been assigned.
			SqlInitialize ();
			}
		}
	}
