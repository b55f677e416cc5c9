/*
 * Maps the search phrase table. It has five column descriptors: an identity key SearchPhraseId, a
 * unique SearchPhrase string of up to 255 characters and three bool flags, each built on first
 * access and cached in a protected field. SetTableInfo fixes the physical table name TB048570, the
 * view and display names, and limits the table to databases registered under "License".
 * DefineConstraints declares SearchPhrase unique. Load seeds the table by calling Load_Detail once
 * per fixed phrase, and each call resets the record, sets the phrase and inserts one row. The rank
 * table later in this document joins to this one through SearchPhraseId.
 */
using System ;
using System.Reflection ;

using ExtCore ;

namespace TrlCore
{
#region TrlCore_SqlTable_SearchPhrase

	/// <summary></summary>
	[SqlTable]
	[AutoUpdate]
	public class
		TrlCore_SqlTable_SearchPhrase
		:
		TrlCore_SqlTable
	{
	#region Public & Protected Data Descriptors

		/// <summary>
		/// Backing fields for the column descriptors; each stays null until its property getter
		/// first runs, and GetReflectionInfo's non-public instance-field query returns these
		/// protected fields.
		/// </summary>
		protected ExtCore_DescBool				_MonitorSearchRank		;
		protected ExtCore_DescBool				_Type_NonProfit			;
		protected ExtCore_DescBool				_Type_Political			;
		protected ExtCore_DescInteger			_SearchPhraseId			;
		protected ExtCore_DescString			_SearchPhrase			;

	#endregion
	#region					Column IDs and Codes

		/// <summary>
		/// Each _CL_ code below is "CL" followed by the matching ID padded to six digits, e.g.
		/// 48573 gives CL048573, so an ID and its code must be changed together.
		/// </summary>
		public const	int		_ID_MonitorSearchRank	= 48590 ;
		public const	int		_ID_SearchPhrase		= 48573 ;
		public const	int		_ID_SearchPhraseId		= 48572 ;
		public const	int		_ID_Type_NonProfit		= 48603 ;
		public const	int		_ID_Type_Political		= 48604 ;

		public const string	_CL_MonitorSearchRank		= "CL048590" ;
		public const string	_CL_SearchPhrase			= "CL048573" ;
		public const string	_CL_SearchPhraseId			= "CL048572" ;
		public const string	_CL_Type_NonProfit			= "CL048603" ;
		public const string	_CL_Type_Political			= "CL048604" ;

	#endregion
	#region Shared Data

		/// <summary>
		/// Static, so one ExtCore_SqlTableStaticData is shared by every instance of this class and
		/// handed out by StaticData; the rank table declares its own, so the two classes never
		/// share one.
		/// </summary>
		private static readonly
			ExtCore_SqlTableStaticData
		_StaticData
			= new ExtCore_SqlTableStaticData() ;

	#endregion
	#region Public Properties (Global Object Model)

		/// <summary>
		/// Global Database Context
		/// </summary>
		/// <remarks>
		/// Context is the root object in the global object model. All
		/// other class instances are reachable from within the hierarchy
		/// of nested property references rooted in the Context object.
		/// </remarks>
		public	new		TrlCore_Context	context
		{
			// Hides the base context with a TrlCore_Context-typed property, which lets
			// CreateTableExtension reach context.global.TableExtensions without a cast.
			get
			{
				return base.context ;
			}
		}

		/// <summary>
		/// Reference Local Static Data Area
		/// </summary>
		public	override	ExtCore_SqlTableStaticData	StaticData
		{
			get
			{
				return _StaticData ;
			}
		}

	#endregion
	#region Public Properties (ExtLib and TrlCore Descriptors)

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescBool	MonitorSearchRank
		{
			// Built on first read from its ID, code and column name, then cached, so every later
			// read returns the same descriptor object; the other descriptor getters follow the
			// same pattern.
			get
			{
				if	(_MonitorSearchRank == null)
					_MonitorSearchRank
						= CreateDescBool
							(
								_ID_MonitorSearchRank, _CL_MonitorSearchRank,
								"MonitorSearchRank",
								true
							) ;
				return _MonitorSearchRank ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescBool	Type_NonProfit
		{
			get
			{
				if	(_Type_NonProfit == null)
					_Type_NonProfit
						= CreateDescBool
							(
								_ID_Type_NonProfit, _CL_Type_NonProfit,
								"Type_NonProfit",
								true
							) ;
				return _Type_NonProfit ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescBool	Type_Political
		{
			get
			{
				if	(_Type_Political == null)
					_Type_Political
						= CreateDescBool
							(
								_ID_Type_Political, _CL_Type_Political,
								"Type_Political",
								true
							) ;
				return _Type_Political ;
			}
		}

		/// <summary></summary>
		[IdentityKey]
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	SearchPhraseId
		{
			// Unlike the other columns it is created through CreateDescInteger_Identity and marked
			// [IdentityKey]; Load_Detail never sets it, so its value is left to the identity
			// mechanism.
			get
			{
				if	(_SearchPhraseId == null)
					_SearchPhraseId
						= CreateDescInteger_Identity
							(
								_ID_SearchPhraseId, _CL_SearchPhraseId, 
								"SearchPhraseId"
							) ;
				return _SearchPhraseId ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescString	SearchPhrase
		{
			get
			{
				// The 255 passed here bounds the column length; the longest phrase seeded by Load
				// is well under it.
				if	(_SearchPhrase == null)
					_SearchPhrase
						= CreateDescString
							(
								_ID_SearchPhrase, _CL_SearchPhrase,
								"SearchPhrase",
								255
							) ;
				return _SearchPhrase ;
			}
		}

	#endregion
	#region			Constructors

		/// <summary>
		/// The four constructors only forward to the base class, differing in whether a specific
		/// ExtCore_SqlDatabase and the flgSelect flag are passed; none adds setup of its own.
		/// </summary>
		public TrlCore_SqlTable_SearchPhrase ( TrlCore_Context context )
		:	base ( context )
		{
		}

		public TrlCore_SqlTable_SearchPhrase ( TrlCore_Context context, bool flgSelect )
		:	base ( context, flgSelect )
		{
		}

		public TrlCore_SqlTable_SearchPhrase ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase )
		:	base ( context, sqldatabase )
		{
		}

		public TrlCore_SqlTable_SearchPhrase ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect )
		:	base ( context, sqldatabase, flgSelect )
		{
		}

		/// <summary>
		/// Data Reference Dimension Initialization
		/// for External Reference & Relationship Descriptors
		/// </summary> 
		public override void CreateDescriptors ( )
		{
			// ClassFree.
		}

		/// <summary>
		/// Initialize Data Overlay Referenced via Context Property
		/// </summary>
		public override void CreateTableExtension ( )
		{
			// The factory's return value is not kept here; the null check on _TableExtension is
			// what decides whether a new extension is requested.
			if	(_TableExtension == null)
				context.global.TableExtensions
					.GetInstance_Int_SearchPhrase ( this ) ;
		}

		/// <summary>
		/// Define Database Constraints
		/// </summary>
		public override void DefineConstraints ( )
		{
			// Because SearchPhrase is unique, every phrase passed to Load_Detail must differ from
			// those already stored; a repeated entry in Load's list would collide with this
			// constraint.
			DefineConstraint_Unique ( SearchPhrase ) ;
		}


		/// <summary>
		/// Retrieve Reflection Object References
		/// </summary>
		[AutoUpdate]
		protected override
			(
				PropertyInfo[],
				FieldInfo[]
			)
			GetReflectionInfo ( )
		{
			// GetProperties() returns the public properties, including the [ColumnDescriptor]
			// ones, while the field query adds public and non-public instance fields so the
			// protected descriptor fields are found as well.
			return
			(
				GetType ( ) . GetProperties	   ( ),
				GetType ( ) . GetFields
				(
					  BindingFlags.NonPublic
					| BindingFlags.Public
					| BindingFlags.Instance
				)
			) ;
		}

		public override void Load ( ExtCore_SqlConn sqlconn )
		{
			// Seeds 128 phrases, one row per call, in list order. Since SearchPhrase is unique, a
			// new entry must not repeat one already listed, and running Load against a table that
			// already holds these rows would meet the same constraint.
			Load_Detail ( sqlconn, "aristotle campaign software" ) ;
			Load_Detail ( sqlconn, "campaign" ) ;
			Load_Detail ( sqlconn, "campaign advice" ) ;
			Load_Detail ( sqlconn, "campaign bio" ) ;
			Load_Detail ( sqlconn, "campaign calls" ) ;
			Load_Detail ( sqlconn, "campaign candidates" ) ;
			Load_Detail ( sqlconn, "campaign committee" ) ;
			Load_Detail ( sqlconn, "campaign consulting" ) ;
			Load_Detail ( sqlconn, "campaign elections" ) ;
            Load_Detail ( sqlconn, "campaign finance" ) ;
            Load_Detail ( sqlconn, "campaign finance reform" ) ;
            Load_Detail ( sqlconn, "campaign finance report" ) ;
			Load_Detail ( sqlconn, "campaign finance reporting" ) ;
			Load_Detail ( sqlconn, "campaign finance software" ) ;
			Load_Detail ( sqlconn, "campaign finances" ) ;
			Load_Detail ( sqlconn, "campaign management" ) ;
			Load_Detail ( sqlconn, "campaign management software" ) ;
			Load_Detail ( sqlconn, "campaign manager software" ) ;
			Load_Detail ( sqlconn, "campaign political contributions" ) ;
			Load_Detail ( sqlconn, "campaign republicans" ) ;
			Load_Detail ( sqlconn, "campaign software" ) ;
			Load_Detail ( sqlconn, "campaign web site" ) ;
			Load_Detail ( sqlconn, "candidates" ) ;
            Load_Detail ( sqlconn, "church fundraising" ) ;
			Load_Detail ( sqlconn, "committee election" ) ;
			Load_Detail ( sqlconn, "committee finance reports" ) ;
			Load_Detail ( sqlconn, "committee vote" ) ;
			Load_Detail ( sqlconn, "congressman campaign" ) ;
			Load_Detail ( sqlconn, "congress software" ) ;
			Load_Detail ( sqlconn, "contribution limits" ) ;
			Load_Detail ( sqlconn, "contributions campaign" ) ;
			Load_Detail ( sqlconn, "databank" ) ;
			Load_Detail ( sqlconn, "database software" ) ;
			Load_Detail ( sqlconn, "democrat committee" ) ;
			Load_Detail ( sqlconn, "democratic party campaign" ) ;
			Load_Detail ( sqlconn, "democratic software" ) ;
			Load_Detail ( sqlconn, "democrats campaign" ) ;
			Load_Detail ( sqlconn, "donor management" ) ;
			Load_Detail ( sqlconn, "easy campaign management" ) ;
			Load_Detail ( sqlconn, "election campaign management" ) ;
			Load_Detail ( sqlconn, "event management software" ) ;
			Load_Detail ( sqlconn, "fec" ) ;
			Load_Detail ( sqlconn, "fec pac" ) ;
			Load_Detail ( sqlconn, "fec report" ) ;
			Load_Detail ( sqlconn, "fec reporting" ) ;
			Load_Detail ( sqlconn, "fec software" ) ;
			Load_Detail ( sqlconn, "federal campaign finance" ) ;
			Load_Detail ( sqlconn, "federal election commission" ) ;
			Load_Detail ( sqlconn, "free political campaign software" ) ;
			Load_Detail ( sqlconn, "fundraise" ) ;
			Load_Detail ( sqlconn, "fundraising campaign management" ) ;
			Load_Detail ( sqlconn, "fundraising management" ) ;
			Load_Detail ( sqlconn, "fundraising products" ) ;
			Load_Detail ( sqlconn, "fundraising software" ) ;
			// The brackets are part of the stored text, so this row is distinct from the gotv
			// phrases that follow it.
			Load_Detail ( sqlconn, "[gotv]" ) ;
			Load_Detail ( sqlconn, "gotv campaign" ) ;
			Load_Detail ( sqlconn, "gotv software" ) ;
			Load_Detail ( sqlconn, "how to run a political campaign" ) ;
			Load_Detail ( sqlconn, "issues campaign" ) ;
			Load_Detail ( sqlconn, "issues committee" ) ;
			Load_Detail ( sqlconn, "manage a campaign" ) ;
			Load_Detail ( sqlconn, "manage campaign" ) ;
			Load_Detail ( sqlconn, "membership management" ) ;
			Load_Detail ( sqlconn, "non profit fundraising" ) ;
			Load_Detail ( sqlconn, "non profits" ) ;
			Load_Detail ( sqlconn, "nonprofit fundraising" ) ;
			Load_Detail ( sqlconn, "nonprofit fundraising software" ) ;
			Load_Detail ( sqlconn, "nonprofit management" ) ;
			Load_Detail ( sqlconn, "nonprofit organizations" ) ;
			Load_Detail ( sqlconn, "nonprofit software" ) ;
			Load_Detail ( sqlconn, "nonprofits" ) ;
			Load_Detail ( sqlconn, "online donation" ) ;
			Load_Detail ( sqlconn, "online fundraising" ) ;
			Load_Detail ( sqlconn, "pac fec" ) ;
			Load_Detail ( sqlconn, "pac software" ) ;
			Load_Detail ( sqlconn, "political" ) ;
			Load_Detail ( sqlconn, "political action committee contribution" ) ;
			Load_Detail ( sqlconn, "political action committee fundraising" ) ;
			Load_Detail ( sqlconn, "political action committee laws" ) ;
			Load_Detail ( sqlconn, "political action committee pac" ) ;
			Load_Detail ( sqlconn, "political action committee software" ) ;
			Load_Detail ( sqlconn, "political action committees" ) ;
			Load_Detail ( sqlconn, "political campaign advice" ) ;
			Load_Detail ( sqlconn, "political campaign articles" ) ;
			Load_Detail ( sqlconn, "political campaign contribution" ) ;
			Load_Detail ( sqlconn, "political campaign contributors" ) ;
			Load_Detail ( sqlconn, "political campaign donation" ) ;
			Load_Detail ( sqlconn, "political campaign donors" ) ;
			Load_Detail ( sqlconn, "political campaign finance" ) ;
			Load_Detail ( sqlconn, "political campaign financing" ) ;
			Load_Detail ( sqlconn, "political campaign fund" ) ;
			Load_Detail ( sqlconn, "political campaign funding" ) ;
			Load_Detail ( sqlconn, "political campaign fundraising" ) ;
			Load_Detail ( sqlconn, "political campaign guide" ) ;
			Load_Detail ( sqlconn, "political campaign issues" ) ;
			Load_Detail ( sqlconn, "political campaign laws" ) ;
			Load_Detail ( sqlconn, "political campaign management" ) ;
			Load_Detail ( sqlconn, "political campaign manager" ) ;
			Load_Detail ( sqlconn, "political campaign materials" ) ;
			Load_Detail ( sqlconn, "political campaign posters" ) ;
			Load_Detail ( sqlconn, "political campaign software" ) ;
			Load_Detail ( sqlconn, "political campaign spending" ) ;
			Load_Detail ( sqlconn, "political campaign strategy" ) ;
			Load_Detail ( sqlconn, "political campaign supplies" ) ;
			Load_Detail ( sqlconn, "political campaign tool" ) ;
			Load_Detail ( sqlconn, "political campaign tools" ) ;
			Load_Detail ( sqlconn, "political campaign website" ) ;
			Load_Detail ( sqlconn, "political democrat" ) ;
			Load_Detail ( sqlconn, "political democrats" ) ;
			Load_Detail ( sqlconn, "political fundraising software" ) ;
			Load_Detail ( sqlconn, "political parties" ) ;
			Load_Detail ( sqlconn, "political presidential" ) ;
			Load_Detail ( sqlconn, "political republican" ) ;
			Load_Detail ( sqlconn, "political republicans" ) ;
			Load_Detail ( sqlconn, "political vote" ) ;
			Load_Detail ( sqlconn, "politics campaign" ) ;
			Load_Detail ( sqlconn, "politics software" ) ;
			Load_Detail ( sqlconn, "polls" ) ;
			Load_Detail ( sqlconn, "raises" ) ;
			Load_Detail ( sqlconn, "republican party campaign" ) ;
			Load_Detail ( sqlconn, "registration software" ) ;
			Load_Detail ( sqlconn, "relationship management" ) ;
			Load_Detail ( sqlconn, "running a political campaign" ) ;
			Load_Detail ( sqlconn, "school fundraising" ) ;
			Load_Detail ( sqlconn, "senators campaign" ) ;
			Load_Detail ( sqlconn, "voter" ) ;
			Load_Detail ( sqlconn, "website management" ) ;
			Load_Detail ( sqlconn, "win election" ) ;
		}

		public void Load_Detail
		(
			ExtCore_SqlConn		sqlconn,
			string				strSearchPhrase
		)
		{
			// Called once per phrase, before the column is set, so each of Load's inserts starts
			// from a fresh SqlInitialize rather than from the record the previous call built.
			SqlInitialize ( ) ;
			SearchPhrase.Text = strSearchPhrase ;    // Function Columns Excluded.
			// Only SearchPhrase has been assigned, so the three bool columns are inserted with
			// whatever SqlInitialize left in them.
			SqlInsert ( sqlconn ) ;
		}

		#region Internal Utilities

		/// <summary>
		/// Update Table Structure of a Target Database
		/// </summary>
		[AutoUpdate]
		public override
		void RegisterTableReferences ( )
		{
		}

		#endregion

		/// <summary>
		/// Set TableInfo Parameters in the Global Constructor
		/// </summary>
		/// <remarks>
		/// Called only by TB_SqlTable constructors. Caller
		/// will reset parameters on an as-needed basis.
		/// </remarks>
		public override void SetTableInfo ()
		{
			// The physical name is "TB" plus TableId padded to six digits; the rank table's
			// foreign key names this literal, so changing it here means changing it there too.
			TableName				= "TB048570" ;
			TableId					=  48570  ;

			ViewName				= "viewSearchPhrase" ;
			DisplayName				= "Search Phrase" ;
			SymbolicName			= "SearchPhrase" ;

			// With RegisteredDatabasesOnly set, the single RegisterDatabase call below names the
			// database this table belongs to.
			TriggersSupplied		= true ;
			RegisteredDatabasesOnly	= true ;

			RegisterDatabase ( "License" ) ;

			// The same reset Load_Detail calls per row; here it runs once, after all table
			// parameters above are in place.
			SqlInitialize ( ) ;
		}

	#endregion
	}

#endregion
}
