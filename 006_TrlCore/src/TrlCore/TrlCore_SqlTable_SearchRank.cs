/*
 * Maps the search rank table. Each row holds, for one search phrase and one RankDate, eighteen
 * integer rank columns, nine prefixed Bing_ and nine prefixed Google_, with SearchRankId as the
 * identity key. Descriptors are created lazily and cached exactly as in the phrase table.
 * DefineConstraints allows one row per phrase per date and ties SearchPhraseId to the phrase table
 * through its literal table and column names. Join_SearchPhrase builds a phrase table bound to the
 * same context, links the two SearchPhraseId columns and may be called once per instance;
 * SetTableInfo names the table TB048571 and restricts it to the "License" database.
 */
using System ;
using System.Reflection ;

using ExtCore ;

namespace TrlCore
{
#region TrlCore_SqlTable_SearchRank

	/// <summary></summary>
	[SqlTable]
	[AutoUpdate]
	public class
		TrlCore_SqlTable_SearchRank
		:
		TrlCore_SqlTable
	{
	#region Public & Protected Data Descriptors

		/// <summary>
		/// Backing fields, null until their getters first run; there are 21 descriptors in all:
		/// RankDate, eighteen rank integers, the phrase link and the identity key.
		/// </summary>
		protected ExtCore_DescDateTime	_RankDate				;
		protected ExtCore_DescInteger	_Bing_Aristotle			;
		protected ExtCore_DescInteger	_Bing_Blackbaud			;
		protected ExtCore_DescInteger	_Bing_CompleteCampaigns	;
		protected ExtCore_DescInteger	_Bing_Crimson			;
		protected ExtCore_DescInteger	_Bing_DonorPerfect		;
		protected ExtCore_DescInteger	_Bing_ElectionMall		;
		protected ExtCore_DescInteger	_Bing_ETapestry			;
		protected ExtCore_DescInteger	_Bing_NGP				;
		protected ExtCore_DescInteger	_Bing_TB				;
		protected ExtCore_DescInteger	_Google_Aristotle		;
		protected ExtCore_DescInteger	_Google_Blackbaud		;
		protected ExtCore_DescInteger	_Google_CompleteCampaigns;
		protected ExtCore_DescInteger	_Google_Crimson			;
		protected ExtCore_DescInteger	_Google_DonorPerfect	;
		protected ExtCore_DescInteger	_Google_ElectionMall	;
		protected ExtCore_DescInteger	_Google_ETapestry		;
		protected ExtCore_DescInteger	_Google_NGP				;
		protected ExtCore_DescInteger	_Google_TB				;
		protected ExtCore_DescInteger	_SearchPhraseId			;
		protected ExtCore_DescInteger	_SearchRankId			;

	#endregion
	#region					Column IDs and Codes

		/// <summary>
		/// IDs again pair with "CL" codes padded to six digits, e.g. 48592 gives CL048592; they are
		/// listed grouped by prefix, not in ID order.
		/// </summary>
		public const	int		_ID_Bing_Aristotle			= 48592 ;
		public const	int		_ID_Bing_Blackbaud			= 48581 ;
		public const	int		_ID_Bing_CompleteCampaigns	= 48582 ;
		public const	int		_ID_Bing_Crimson			= 48597 ;
		public const	int		_ID_Bing_DonorPerfect		= 48584 ;
		public const	int		_ID_Bing_ElectionMall		= 48591 ;
		public const	int		_ID_Bing_ETapestry			= 48583 ;
		public const	int		_ID_Bing_NGP				= 48593 ;
		public const	int		_ID_Bing_TB					= 48576 ;
		public const	int		_ID_Google_Aristotle		= 48595 ;
		public const	int		_ID_Google_Blackbaud		= 48585 ;
		public const	int		_ID_Google_CompleteCampaigns= 48586 ;
		public const	int		_ID_Google_Crimson			= 48598 ;
		public const	int		_ID_Google_DonorPerfect		= 48588 ;
		public const	int		_ID_Google_ElectionMall		= 48594 ;
		public const	int		_ID_Google_ETapestry		= 48587 ;
		public const	int		_ID_Google_NGP				= 48596 ;
		public const	int		_ID_Google_TB				= 48579 ;
		public const	int		_ID_RankDate				= 48577 ;
		public const	int		_ID_SearchPhraseId			= 48575 ;
		public const	int		_ID_SearchRankId			= 48574 ;

		public const string	_CL_Bing_Aristotle				= "CL048592" ;
		public const string	_CL_Bing_Blackbaud				= "CL048581" ;
		public const string	_CL_Bing_CompleteCampaigns		= "CL048582" ;
		public const string	_CL_Bing_Crimson				= "CL048597" ;
		public const string	_CL_Bing_DonorPerfect			= "CL048584" ;
		public const string	_CL_Bing_ElectionMall			= "CL048591" ;
		public const string	_CL_Bing_ETapestry				= "CL048583" ;
		public const string	_CL_Bing_NGP					= "CL048593" ;
		public const string	_CL_Bing_TB						= "CL048576" ;
		public const string	_CL_Google_Aristotle			= "CL048595" ;
		public const string	_CL_Google_Blackbaud			= "CL048585" ;
		public const string	_CL_Google_CompleteCampaigns		= "CL048586" ;
		public const string	_CL_Google_Crimson				= "CL048598" ;
		public const string	_CL_Google_DonorPerfect			= "CL048588" ;
		public const string	_CL_Google_ElectionMall			= "CL048594" ;
		public const string	_CL_Google_ETapestry			= "CL048587" ;
		public const string	_CL_Google_NGP					= "CL048596" ;
		public const string	_CL_Google_TB					= "CL048579" ;
		public const string	_CL_RankDate					= "CL048577" ;
		public const string	_CL_SearchPhraseId				= "CL048575" ;
		public const string	_CL_SearchRankId				= "CL048574" ;

	#endregion
	#region Shared Data

		/// <summary>
		/// Shared by all instances of this class and separate from the phrase table's own
		/// _StaticData.
		/// </summary>
		private static readonly
			ExtCore_SqlTableStaticData
		_StaticData
			= new ExtCore_SqlTableStaticData() ;

	#endregion
	#region Join References

		/// <summary>
		/// Null until Join_SearchPhrase sets it, and a non-null value is what makes a second join
		/// request throw. After the join it holds the joined phrase table, and GetReflectionInfo's
		/// public-field query returns it along with the descriptor fields.
		/// </summary>
		public TrlCore_SqlTable_SearchPhrase	sqlsearchphrase ;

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
			// Typed as TrlCore_Context so CreateTableExtension and Join_SearchPhrase can use it
			// directly; Join_SearchPhrase hands it to the new phrase table, so both tables share
			// one context.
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
			ExtCore_DescDateTime	RankDate
		{
			get
			{
				// Built without a trailing flag argument; together with SearchPhraseId it forms
				// the unique key declared in DefineConstraints.
				if	(_RankDate == null)
					_RankDate
						= CreateDescDateTime
							(
								_ID_RankDate, _CL_RankDate,
								"RankDate"
							) ;
				return _RankDate ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_Aristotle
		{
			get
			{
				// Each rank column follows the same lazy pattern: created once from its ID, code,
				// name and true, then cached for every later read.
				if	(_Bing_Aristotle == null)
					_Bing_Aristotle
						= CreateDescInteger
							(
								_ID_Bing_Aristotle, _CL_Bing_Aristotle, 
								"Bing_Aristotle",
								true
							) ;
				return _Bing_Aristotle ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_Blackbaud
		{
			get
			{
				if	(_Bing_Blackbaud == null)
					_Bing_Blackbaud
						= CreateDescInteger
							(
								_ID_Bing_Blackbaud, _CL_Bing_Blackbaud, 
								"Bing_Blackbaud",
								true
							) ;
				return _Bing_Blackbaud ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_CompleteCampaigns
		{
			get
			{
				if	(_Bing_CompleteCampaigns == null)
					_Bing_CompleteCampaigns
						= CreateDescInteger
							(
								_ID_Bing_CompleteCampaigns, _CL_Bing_CompleteCampaigns, 
								"Bing_CompleteCampaigns",
								true
							) ;
				return _Bing_CompleteCampaigns ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_Crimson
		{
			get
			{
				if	(_Bing_Crimson == null)
					_Bing_Crimson
						= CreateDescInteger
							(
								_ID_Bing_Crimson, _CL_Bing_Crimson, 
								"Bing_Crimson",
								true
							) ;
				return _Bing_Crimson ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_DonorPerfect
		{
			get
			{
				if	(_Bing_DonorPerfect == null)
					_Bing_DonorPerfect
						= CreateDescInteger
							(
								_ID_Bing_DonorPerfect, _CL_Bing_DonorPerfect, 
								"Bing_DonorPerfect",
								true
							) ;
				return _Bing_DonorPerfect ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_ElectionMall
		{
			get
			{
				if	(_Bing_ElectionMall == null)
					_Bing_ElectionMall
						= CreateDescInteger
							(
								_ID_Bing_ElectionMall, _CL_Bing_ElectionMall, 
								"Bing_ElectionMall",
								true
							) ;
				return _Bing_ElectionMall ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_ETapestry
		{
			get
			{
				if	(_Bing_ETapestry == null)
					_Bing_ETapestry
						= CreateDescInteger
							(
								_ID_Bing_ETapestry, _CL_Bing_ETapestry, 
								"Bing_ETapestry",
								true
							) ;
				return _Bing_ETapestry ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_NGP
		{
			get
			{
				if	(_Bing_NGP == null)
					_Bing_NGP
						= CreateDescInteger
							(
								_ID_Bing_NGP, _CL_Bing_NGP, 
								"Bing_NGP",
								true
							) ;
				return _Bing_NGP ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Bing_TB
		{
			get
			{
				if	(_Bing_TB == null)
					_Bing_TB
						= CreateDescInteger
							(
								_ID_Bing_TB, _CL_Bing_TB, 
								"Bing_TB",
								true
							) ;
				return _Bing_TB ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_Aristotle
		{
			get
			{
				if	(_Google_Aristotle == null)
					_Google_Aristotle
						= CreateDescInteger
							(
								_ID_Google_Aristotle, _CL_Google_Aristotle, 
								"Google_Aristotle",
								true
							) ;
				return _Google_Aristotle ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_Blackbaud
		{
			get
			{
				if	(_Google_Blackbaud == null)
					_Google_Blackbaud
						= CreateDescInteger
							(
								_ID_Google_Blackbaud, _CL_Google_Blackbaud, 
								"Google_Blackbaud",
								true
							) ;
				return _Google_Blackbaud ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_CompleteCampaigns
		{
			get
			{
				if	(_Google_CompleteCampaigns == null)
					_Google_CompleteCampaigns
						= CreateDescInteger
							(
								_ID_Google_CompleteCampaigns, _CL_Google_CompleteCampaigns, 
								"Google_CompleteCampaigns",
								true
							) ;
				return _Google_CompleteCampaigns ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_Crimson
		{
			get
			{
				if	(_Google_Crimson == null)
					_Google_Crimson
						= CreateDescInteger
							(
								_ID_Google_Crimson, _CL_Google_Crimson, 
								"Google_Crimson",
								true
							) ;
				return _Google_Crimson ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_DonorPerfect
		{
			get
			{
				if	(_Google_DonorPerfect == null)
					_Google_DonorPerfect
						= CreateDescInteger
							(
								_ID_Google_DonorPerfect, _CL_Google_DonorPerfect, 
								"Google_DonorPerfect",
								true
							) ;
				return _Google_DonorPerfect ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_ElectionMall
		{
			get
			{
				if	(_Google_ElectionMall == null)
					_Google_ElectionMall
						= CreateDescInteger
							(
								_ID_Google_ElectionMall, _CL_Google_ElectionMall, 
								"Google_ElectionMall",
								true
							) ;
				return _Google_ElectionMall ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_ETapestry
		{
			get
			{
				if	(_Google_ETapestry == null)
					_Google_ETapestry
						= CreateDescInteger
							(
								_ID_Google_ETapestry, _CL_Google_ETapestry, 
								"Google_ETapestry",
								true
							) ;
				return _Google_ETapestry ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_NGP
		{
			get
			{
				if	(_Google_NGP == null)
					_Google_NGP
						= CreateDescInteger
							(
								_ID_Google_NGP, _CL_Google_NGP, 
								"Google_NGP",
								true
							) ;
				return _Google_NGP ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	Google_TB
		{
			get
			{
				if	(_Google_TB == null)
					_Google_TB
						= CreateDescInteger
							(
								_ID_Google_TB, _CL_Google_TB,
								"Google_TB",
								true
							) ;
				return _Google_TB ;
			}
		}

		/// <summary></summary>
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	SearchPhraseId
		{
			get
			{
				// A plain integer, not an identity. Its values come from the phrase table's
				// SearchPhraseId, which DefineConstraints declares as a foreign key and
				// Join_SearchPhrase uses as the link column.
				if	(_SearchPhraseId == null)
					_SearchPhraseId
						= CreateDescInteger
							(
								_ID_SearchPhraseId, _CL_SearchPhraseId,
								"SearchPhraseId"
							) ;
				return _SearchPhraseId ;
			}
		}

		/// <summary></summary>
		[IdentityKey]
		[ColumnDescriptor] 
		public
			ExtCore_DescInteger	SearchRankId
		{
			get
			{
				// This table's own identity key, built through CreateDescInteger_Identity like the
				// phrase table's SearchPhraseId.
				if	(_SearchRankId == null)
					_SearchRankId
						= CreateDescInteger_Identity
							(
								_ID_SearchRankId, _CL_SearchRankId,
								"SearchRankId"
							) ;
				return _SearchRankId ;
			}
		}



	#endregion
	#region			Constructors

		/// <summary>
		/// The four constructors only forward to the base class; the chosen overload decides
		/// whether an ExtCore_SqlDatabase and the flgSelect flag are passed.
		/// </summary>
		public TrlCore_SqlTable_SearchRank ( TrlCore_Context context )
		:	base ( context )
		{
		}

		public TrlCore_SqlTable_SearchRank ( TrlCore_Context context, bool flgSelect )
		:	base ( context, flgSelect )
		{
		}

		public TrlCore_SqlTable_SearchRank ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase )
		:	base ( context, sqldatabase )
		{
		}

		public TrlCore_SqlTable_SearchRank ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect )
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
			// Same guard as in the phrase table, but it requests the SearchRank factory method.
			if	(_TableExtension == null)
				context.global.TableExtensions
					.GetInstance_Int_SearchRank ( this ) ;
		}

		/// <summary>
		/// Define Database Constraints
		/// </summary>
		public override void DefineConstraints ( )
		{
			// Two-column unique key: a phrase may have many rows but only one per RankDate. For
			// example, phrase 7 can have rows for two different dates but not two rows for the
			// same date.
			DefineConstraint_Unique
			(
				SearchPhraseId,
				RankDate
			) ;
			// The table name and column code are literals that match the phrase table's TableName
			// and _CL_SearchPhraseId, so a change to either there must be repeated here.
			DefineConstraint_Foreign
			(
				SearchPhraseId, "TB048570",// FR_SearchPhrase
				"CL048572"
			) ;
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
			// Same query as in the phrase table; the public-field part also returns
			// sqlsearchphrase.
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

		/// <summary>
		/// Formal Description of Inner Join to Table
		/// </summary> 
		/// <remarks>
		/// This formal description allows automatic formulation
		/// of join operations and result record retrievals from
		/// local table extension member functions.
		///   This Join Descriptor must be activated before use.
		/// </remarks> 
		[JoinInner]
		[JoinTableReference ("sqlsearchphrase") ]
		[JoinIdentity("SearchRank_SearchPhrase")]
		[JoinLinkage
		(
			"SearchPhraseId", 
			"SearchPhraseId"
		)]
		[AutoUpdate]
		public
		TrlCore_SqlTable_SearchPhrase
		Join_SearchPhrase ( )
		{
			// A second call on the same instance throws instead of replacing the table already
			// joined.
			if	(sqlsearchphrase != null)
				throw new ExtCore_Exception ( "redundant join request" ) ;

			// Uses the single-argument constructor, so the joined table gets this table's context
			// and no database or flgSelect argument.
			sqlsearchphrase
				= new TrlCore_SqlTable_SearchPhrase ( context ) ;
			// Registers the inner join under the number 48589, linking this table's SearchPhraseId
			// to the joined table's identity column, the same pair named in the JoinLinkage
			// attribute.
			Join
			(
				48589,
				sqlsearchphrase,
				SearchPhraseId,
				sqlsearchphrase.SearchPhraseId
			) ;
			// Returned so callers can read phrase columns through the join; the same object stays
			// reachable through sqlsearchphrase.
			return sqlsearchphrase ;
		}

		/// <summary>
		/// Set TableInfo Parameters in the Global Constructor
		/// </summary>
		/// <remarks>
		/// Called only by TB_SqlTable constructors. Caller
		/// will reset parameters on an as-needed basis.
		/// </remarks>
		public override void SetTableInfo ( )
		{
			// "TB" plus TableId padded to six digits, following the same pairing as the phrase
			// table's TB048570 and 48570.
			TableName				= "TB048571" ;
			TableId					= 48571 ;

			ViewName				= "viewSearchRank" ;
			DisplayName				= "Search Rank" ;
			SymbolicName			= "SearchRank" ;

			TriggersSupplied		= true ;
			RegisteredDatabasesOnly	= true ;

			// Same registration as the phrase table, so with RegisteredDatabasesOnly set, both
			// tables are tied to the database registered as "License".
			RegisterDatabase ( "License" ) ;

			// Runs once after the table parameters are assigned, as in the phrase table.
			SqlInitialize ( ) ;
		}

	#endregion
	}

#endregion
}
