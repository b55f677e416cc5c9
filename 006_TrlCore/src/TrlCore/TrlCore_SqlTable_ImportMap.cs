/*
 * Describes the import map table. A map has a name, a definition of up to 64000 characters and an
 * import type. It may also be linked to an import job and an import run. DefineConstraints ties
 * those three ids to other tables by foreign key. DefineIndexes makes a non-null job id unique
 * across maps. Each of the two Join methods creates the related table object once, registers the
 * join and stores that object in its property. A second call to the same Join throws.
 */
namespace TrlCore
{
    using ExtCore;
    using System.Reflection;


    [SqlTableAttribute]
    [AutoUpdate]
    public class TrlCore_SqlTable_ImportMap : TrlCore_SqlTable
	{
		protected ExtCore_DescInteger _ImportJobId;
		protected ExtCore_DescInteger _ImportMapId;
		protected ExtCore_DescInteger _ImportRunId;
		protected ExtCore_DescInteger _ImportTypeId;
		protected ExtCore_DescString _MapDefinition;
		protected ExtCore_DescString _MapName;

		public const int _ID_ImportJobId=56344;
		public const int _ID_ImportRunId=56345;
		public const int _ID_ImportMapId=54168;
		public const int _ID_ImportTypeId=54171;
		public const int _ID_MapDefinition=54170;
		public const int _ID_MapName=54169;

		public const string _CL_ImportJobId="CL056344";
		public const string _CL_ImportRunId="CL056345";
		public const string _CL_ImportMapId="CL054168";
		public const string _CL_ImportTypeId="CL054171";
		public const string _CL_MapDefinition="CL054170";
		public const string _CL_MapName="CL054169";

		private static readonly ExtCore_SqlTableStaticData _StaticData=new ExtCore_SqlTableStaticData();

		public new TrlCore_Context context => (TrlCore_Context) base.context;

		public override ExtCore_SqlTableStaticData StaticData => _StaticData;

		[ColumnDescriptor()]
		public ExtCore_DescInteger ImportJobId
		{
			get
			{
				// NullAllowed is set only when the descriptor is first created, so it holds for
				// every later read too.
				if (_ImportJobId == null)
				{
					_ImportJobId = CreateDescInteger(_ID_ImportJobId, _CL_ImportJobId, "ImportJobId");
					_ImportJobId.NullAllowed = true;
				}
				return _ImportJobId;
			}
		}

		/// <summary>
		/// Generated by the database, unlike the fixed ids seeded in the status table.
		/// </summary>
		[IdentityKey()]
		[ColumnDescriptor()]
		public ExtCore_DescInteger ImportMapId => (_ImportMapId == null ? _ImportMapId = CreateDescInteger_Identity(_ID_ImportMapId, _CL_ImportMapId, "ImportMapId") : _ImportMapId);

		[ColumnDescriptor()]
		public ExtCore_DescInteger ImportRunId
		{
			get
			{
				if (_ImportRunId == null)
				{
					// Same lazy pattern as ImportJobId, and also nullable, because a map need not
					// belong to a run.
					_ImportRunId = CreateDescInteger(_ID_ImportRunId, _CL_ImportRunId, "ImportRunId");
					_ImportRunId.NullAllowed = true;
				}
				return _ImportRunId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger ImportTypeId => (_ImportTypeId == null ? _ImportTypeId = CreateDescInteger(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId") : _ImportTypeId);

		[ColumnDescriptor()]
		public ExtCore_DescString MapDefinition => (_MapDefinition == null ? _MapDefinition = CreateDescString(_ID_MapDefinition, _CL_MapDefinition, "MapDefinition", 64000) : _MapDefinition);

		[ColumnDescriptor()]
		public ExtCore_DescString MapName => (_MapName == null ? _MapName = CreateDescString(_ID_MapName, _CL_MapName, "MapName", 255) : _MapName);

		/// <summary>
		/// Stays null until Join_ImportRun sets it, and the join methods use that to tell whether
		/// the join already exists.
		/// </summary>
		public TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }

		public TrlCore_SqlTable_ImportType sqlimporttype { get; set; }

		public TrlCore_SqlTable_ImportMap(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_ImportMap(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_ImportMap(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_ImportMap(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateTableExtension()
		{
			// An extension that already exists is kept, and the global registry is asked for one
			// only when none is set.
			if (_TableExtension == null)
			{
				context.@global.TableExtensions.GetInstance_ImportMap(this);
			}
		}

		public override void DefineConstraints()
		{
			// Each foreign key names the target table and column by storage code rather than by
			// symbolic name.
			DefineConstraint_Foreign(ImportJobId, "TB051284", "CL051293");
			DefineConstraint_Foreign(ImportRunId, "TB054149", "CL054150");
			DefineConstraint_Foreign(ImportTypeId, "TB048688", "CL048689");
		}

		public override void DefineIndexes()
		{
			// The filter leaves null job ids out of the index, so any number of maps may have no
			// job, but no two maps share the same job.
			DefineIndex_Unique_FilteredOnNonNull(ImportJobId);
		}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Non-public instance fields are included so that the protected descriptor fields are
			// returned alongside the public properties.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		[AutoUpdate]
		[JoinInner()]
		[JoinTableReference("sqlimportrun")]
		[JoinLinkage("ImportRunId", "ImportRunId")]
		[JoinIdentity("ImportMap_ImportRun")]
		public TrlCore_SqlTable_ImportRun Join_ImportRun()
		{
			// A second join on the same instance is refused instead of replacing the first joined
			// table.
			if (sqlimportrun != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlimportrun = new TrlCore_SqlTable_ImportRun(context);

			// Links this table's ImportRunId column to the run table's ImportRunId column under
			// join id 56348.
			Join(56348, sqlimportrun, ImportRunId.SqlColName, sqlimportrun.ImportRunId.SqlColName);

			return sqlimportrun;
		}

		[AutoUpdate]
		[JoinInner()]
		[JoinTableReference("sqlimporttype")]
		[JoinLinkage("ImportTypeId", "ImportTypeId")]
		[JoinIdentity("ImportMap_ImportType")]
		public TrlCore_SqlTable_ImportType Join_ImportType()
		{
			if (sqlimporttype != null)
			{
				throw new ExtCore_Exception("redundant join request");
			}

			sqlimporttype = new TrlCore_SqlTable_ImportType(context);

			// Links the ImportTypeId columns of both tables under join id 54175, in the same way
			// as Join_ImportRun.
			Join(54175, sqlimporttype, ImportTypeId.SqlColName, sqlimporttype.ImportTypeId.SqlColName);

			return sqlimporttype;
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB054167";
			TableId = 54167;
			ViewName = "viewImportMap";
			DisplayName = "Import Map";
			SymbolicName = "ImportMap";
			// The status table sets this flag true, while this table sets it false.
			TriggersSupplied = false;

			// As in the status table, SqlInitialize is called only after every table property has
			// been assigned.
			SqlInitialize();
		}
	}
}
