using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
	{
	/// <summary>
	/// Stored map boundary shapes, each with a unique description.
	/// </summary>
	[AutoUpdate] [SqlTable] public class TrlCore_SqlTable_IQ_MapBoundaries: TrlCore_SqlTable
		{
		protected ExtCore_DescDateTime _DateCreated;
		protected ExtCore_DescInteger  _MapBoundariesId;
		protected ExtCore_DescString   _Description;
		protected ExtCore_DescString   _GeoJson;

		/// <summary>
		/// Numbered from the table id 53825: the columns run 53826 to 53829, and each _CL_ name
		/// pads its id to six digits.
		/// </summary>
		public const int    _ID_DateCreated     = 53827;
		public const int    _ID_Description     = 53829;
		public const int    _ID_GeoJson         = 53828;
		public const int    _ID_MapBoundariesId = 53826;
		public const string _CL_DateCreated     = "CL053827";
		public const string _CL_Description     = "CL053829";
		public const string _CL_GeoJson         = "CL053828";
		public const string _CL_MapBoundariesId = "CL053826";

		public new TrlCore_Context context
		{ 
		get { return base.context; }
		}


		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
		public override ExtCore.ExtCore_SqlTableStaticData StaticData
		 {
		get { return _StaticData;}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescDateTime DateCreated
		{ get 
			{
			if (_DateCreated == null)
				 _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated,	"DateCreated");
			return _DateCreated;
			}
		}

		[ExtCore.IdentityKey][ExtCore.ColumnDescriptor] public ExtCore_DescInteger MapBoundariesId
		{ get 
			{
			if (_MapBoundariesId == null)
				{
				 _MapBoundariesId = CreateDescInteger_Identity(_ID_MapBoundariesId, _CL_MapBoundariesId,	"MapBoundariesId");
				 // RegisterLink runs once, when the descriptor is first built. Description does
				 // the same.
				 _MapBoundariesId.RegisterLink();
				 }
			return _MapBoundariesId;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescString Description
		{ get 
			{
			if (_Description == null)
				{
				 _Description = CreateDescString(_ID_Description, _CL_Description,	"Description", 255, true);
				 _Description.RegisterLink();
				 }
			return _Description;
			}
		}

		[ExtCore.ColumnDescriptor] public ExtCore_DescString GeoJson
		{ get 
			{
			if (_GeoJson == null)
				 _GeoJson = CreateDescString(_ID_GeoJson, _CL_GeoJson,	"GeoJson", 5000000, true);
			return _GeoJson;
			}
		}


		public TrlCore_SqlTable_IQ_MapBoundaries(TrlCore_Context context) : base(context)
			{
			}

		public TrlCore_SqlTable_IQ_MapBoundaries(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}

		public TrlCore_SqlTable_IQ_MapBoundaries(TrlCore_Context context,
																	 ExtCore.ExtCore_SqlDatabase sqldatabase)
					: base(context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_IQ_MapBoundaries(TrlCore_Context context,
																	 ExtCore.ExtCore_SqlDatabase sqldatabase,
																	 bool flgSelect)
					: base(context, sqldatabase, flgSelect)
			{
			}

		/// <summary>
		/// Empty override, so no correction runs for this table and the base Correct is not called.
		/// </summary>
		public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
			{
			}

		public override void CreateDescriptors()
			{
			}

		public override void DefineConstraints()
			{
			// Two rows may not share a Description.
			DefineConstraint_Unique(Description);
			}

		public override void DefineIndexes()
			{
			}

		public override string GetDescription()
			{
			// A Description of "North" with RecordID 7 gives "North [7]".
			return	Description.Text + " [" + RecordID + "]";
			}

		[ExtCore.AutoUpdate] protected override (System.Reflection.PropertyInfo[],
													System.Reflection.FieldInfo[]) GetReflectionInfo()
			{
			return (GetType().GetProperties(),
					GetType().GetFields(BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public));
			}

		/// <summary>
		/// Empty override, so Load reads nothing for this table and the base Load is not called.
		/// </summary>
		public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
			{
			}

		[ExtCore.AutoUpdate] public override void RegisterTableReferences()
			{
			}

		public override void SetTableInfo()
			{
			TableName                           = "TB053825";
			TableId                             = 53825;
			ViewName                            = "viewMapBoundaries";
			DisplayName                         = "Map Boundaries";
			SymbolicName                        = "MapBoundaries";
			TriggersSupplied                    = true;
			// Keeps this table only in databases registered as "License". Both settings must come
			// before SqlInitialize.
			RegisteredDatabasesOnly             = true;
			RegisterDatabase("License");
			SqlInitialize();
			}

		}

	}
