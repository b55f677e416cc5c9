/*
 * Describes one database table to the ExtCore_SqlTable base, with each column exposed as a
 * descriptor keyed by a numeric ID and a column name. It also adds the table's constraints, a
 * derived use count and two filtered loads. Property getters build descriptors through the base
 * Create* helpers on first access and cache them in protected fields, so later reads return the
 * same object. SetTableInfo fills the table-level settings and then calls SqlInitialize, and
 * DefineConstraints declares a foreign key on CreateUserId and a unique MetricTableId and Name
 * pair. LoadRowsForTable and ReadConditional each set a WHERE filter through AltWhere before
 * running the base load or read.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace ExtCore
{
// MetricHeader table definition

	[Copyright("Copyright (c) Example Outreach Co.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class ExtCore_SqlTable_MetricHeader : ExtCore_SqlTable
	{

		/// <summary>
		/// Hides the base member with new so callers of this class see base.context under the
		/// ExtCore_Context type.
		/// </summary>
		public new ExtCore_Context context {get {return base.context;}}

		/// <summary>
		/// Static, so one instance is shared by every MetricHeader table object; the override below
		/// hands it to the base class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {get {return _StaticData;}}

		/// <summary>
		/// Backing fields for the column descriptors; each stays null until its property is first
		/// read.
		/// </summary>
		protected ExtCore_DescBool _PublishForClientUse;
		protected ExtCore_DescBool _ShowChart;
		protected ExtCore_DescBool _ShowGrid;
		protected ExtCore_DescBool _ShowIncludeColumn;
		protected ExtCore_DescBool _ShowOverUnder;
		protected ExtCore_DescBool _ShowPeriodDateColumns;
		protected ExtCore_DescBool _ShowPeriodDescriptionColumn;
		protected ExtCore_DescBool _ShowSideBySide;
		protected ExtCore_DescDateTime _DateCreated;
		protected ExtCore_DescDateTime _DateUpdated;
		protected ExtCore_DescInteger _ChartType_NeverUsed;
		protected ExtCore_DescInteger _CreateUserId;
		protected ExtCore_DescInteger _MetricHeaderId;
		protected ExtCore_DescInteger _MetricTableId;
		protected ExtCore_DescInteger _UpdateUserId;
		protected ExtCore_DescInteger _UseCount;
		protected ExtCore_DescString _ChartType;
		protected ExtCore_DescString _Name;

		/// <summary>
		/// Column IDs; each _CL_ constant below is "CL" followed by the same ID padded to six
		/// digits, e.g. 53338 gives "CL053338".
		/// </summary>
		public new const	int		_ID_ChartType                     =    53338;
		public new const	int		_ID_ChartType_NeverUsed           =    53337;
		public new const	int		_ID_CreateUserId                  =    49982;
		public new const	int		_ID_DateCreated                   =    49983;
		public new const	int		_ID_DateUpdated                   =    52821;
		public new const	int		_ID_MetricHeaderId                =    49984;
		public new const	int		_ID_MetricTableId                 =    49986;
		public new const	int		_ID_Name                          =    49985;
		public new const	int		_ID_PublishForClientUse           =    52874;
		public new const	int		_ID_ShowChart                     =    53332;
		public new const	int		_ID_ShowGrid                      =    53335;
		public new const	int		_ID_ShowIncludeColumn             =    52817;
		public new const	int		_ID_ShowOverUnder                 =    53334;
		public new const	int		_ID_ShowPeriodDateColumns         =    52819;
		public new const	int		_ID_ShowPeriodDescriptionColumn   =    52818;
		public new const	int		_ID_ShowSideBySide                =    53333;
		public new const	int		_ID_UpdateUserId                  =    52820;
		public new const	int		_ID_UseCount                      =    52816;

		public new const	string	_CL_ChartType                     =    "CL053338";
		public new const	string	_CL_ChartType_NeverUsed           =    "CL053337";
		public new const	string	_CL_CreateUserId                  =    "CL049982";
		public new const	string	_CL_DateCreated                   =    "CL049983";
		public new const	string	_CL_DateUpdated                   =    "CL052821";
		public new const	string	_CL_MetricHeaderId                =    "CL049984";
		public new const	string	_CL_MetricTableId                 =    "CL049986";
		public new const	string	_CL_Name                          =    "CL049985";
		public new const	string	_CL_PublishForClientUse           =    "CL052874";
		public new const	string	_CL_ShowChart                     =    "CL053332";
		public new const	string	_CL_ShowGrid                      =    "CL053335";
		public new const	string	_CL_ShowIncludeColumn             =    "CL052817";
		public new const	string	_CL_ShowOverUnder                 =    "CL053334";
		public new const	string	_CL_ShowPeriodDateColumns         =    "CL052819";
		public new const	string	_CL_ShowPeriodDescriptionColumn   =    "CL052818";
		public new const	string	_CL_ShowSideBySide                =    "CL053333";
		public new const	string	_CL_UpdateUserId                  =    "CL052820";
		public new const	string	_CL_UseCount                      =    "CL052816";

		[ColumnDescriptor()]
		public ExtCore_DescBool PublishForClientUse
		{
			get
			{
				if (_PublishForClientUse == null)
				{
					// Created on first read and stored, so all later reads of the property return
					// this same descriptor.
					_PublishForClientUse = CreateDescBool(_ID_PublishForClientUse, _CL_PublishForClientUse, "PublishForClientUse");
				}
				return _PublishForClientUse;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowChart
		{
			get
			{
				if (_ShowChart == null)
				{
					_ShowChart = CreateDescBool(_ID_ShowChart, _CL_ShowChart, "ShowChart");
				}
				return _ShowChart;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowGrid
		{
			get
			{
				if (_ShowGrid == null)
				{
					// SetEntityName gives this descriptor the entity name "ShowGrId", which
					// differs in letter case from the descriptor name "ShowGrid".
					_ShowGrid = CreateDescBool(_ID_ShowGrid, _CL_ShowGrid, "ShowGrid").SetEntityName("ShowGrId");
				}
				return _ShowGrid;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowIncludeColumn
		{
			get
			{
				if (_ShowIncludeColumn == null)
				{
					_ShowIncludeColumn = CreateDescBool(_ID_ShowIncludeColumn, _CL_ShowIncludeColumn, "ShowIncludeColumn");
				}
				return _ShowIncludeColumn;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowOverUnder
		{
			get
			{
				if (_ShowOverUnder == null)
				{
					_ShowOverUnder = CreateDescBool(_ID_ShowOverUnder, _CL_ShowOverUnder, "ShowOverUnder");
				}
				return _ShowOverUnder;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowPeriodDateColumns
		{
			get
			{
				if (_ShowPeriodDateColumns == null)
				{
					_ShowPeriodDateColumns = CreateDescBool(_ID_ShowPeriodDateColumns, _CL_ShowPeriodDateColumns, "ShowPeriodDateColumns");
				}
				return _ShowPeriodDateColumns;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowPeriodDescriptionColumn
		{
			get
			{
				if (_ShowPeriodDescriptionColumn == null)
				{
					_ShowPeriodDescriptionColumn = CreateDescBool(_ID_ShowPeriodDescriptionColumn, _CL_ShowPeriodDescriptionColumn, "ShowPeriodDescriptionColumn");
				}
				return _ShowPeriodDescriptionColumn;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescBool ShowSideBySide
		{
			get
			{
				if (_ShowSideBySide == null)
				{
					_ShowSideBySide = CreateDescBool(_ID_ShowSideBySide, _CL_ShowSideBySide, "ShowSideBySide");
				}
				return _ShowSideBySide;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateCreated
		{
			get
			{
				if (_DateCreated == null)
				{
					_DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
				}
				return _DateCreated;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateUpdated
		{
			get
			{
				if (_DateUpdated == null)
				{
					_DateUpdated = CreateDescDateTime(_ID_DateUpdated, _CL_DateUpdated, "DateUpdated");
				}
				return _DateUpdated;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger ChartType_NeverUsed
		{
			get
			{
				if (_ChartType_NeverUsed == null)
				{
					_ChartType_NeverUsed = CreateDescInteger(_ID_ChartType_NeverUsed, _CL_ChartType_NeverUsed, "ChartType_NeverUsed");
					// Flagged so the base class leaves this column out when it creates a SQL
					// builder; the descriptor itself still exists and is reachable through the
					// property.
					_ChartType_NeverUsed.SkipWhenCreatingSqlBuilder = true;
				}
				return _ChartType_NeverUsed;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger CreateUserId
		{
			get
			{
				if (_CreateUserId == null)
				{
					_CreateUserId = CreateDescInteger(_ID_CreateUserId, _CL_CreateUserId, "CreateUserId");
				}
				return _CreateUserId;
			}
		}

		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger MetricHeaderId
		{
			get
			{
				if (_MetricHeaderId == null)
				{
					// Built with the identity variant, in line with the IdentityKey attribute
					// above; GetDescription and GetDerivation_UseCount both read this column.
					_MetricHeaderId = CreateDescInteger_Identity(_ID_MetricHeaderId, _CL_MetricHeaderId, "MetricHeaderId");
				}
				return _MetricHeaderId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger MetricTableId
		{
			get
			{
				if (_MetricTableId == null)
				{
					_MetricTableId = CreateDescInteger(_ID_MetricTableId, _CL_MetricTableId, "MetricTableId");
				}
				return _MetricTableId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger UpdateUserId
		{
			get
			{
				if (_UpdateUserId == null)
				{
					_UpdateUserId = CreateDescInteger(_ID_UpdateUserId, _CL_UpdateUserId, "UpdateUserId");
				}
				return _UpdateUserId;
			}
		}

		/// <summary>
		/// Marked as a virtual column: its value is defined by GetDerivation_UseCount, passed as a
		/// delegate, rather than by a stored field.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger UseCount
		{
			get
			{
				if (_UseCount == null)
				{
					_UseCount = CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount);
				}
				return _UseCount;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString ChartType
		{
			get
			{
				if (_ChartType == null)
				{
					// The trailing 255 is passed to CreateDescString as a size argument, the same
					// as for Name.
					_ChartType = CreateDescString(_ID_ChartType, _CL_ChartType, "ChartType", 255);
				}
				return _ChartType;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString Name
		{
			get
			{
				if (_Name == null)
				{
					_Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
				}
				return _Name;
			}
		}

		/// <summary>
		/// Static like _StaticData, so the list is shared by every instance;
		/// RegisterTableReferences below is empty and adds nothing to it.
		/// </summary>
		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
		protected override List<ExtCore_SqlTableReference> _TableReferenceList {get {return __TableReferenceList;}}

		/// <summary>
		/// The four constructors only forward to the matching base constructors; flgSelect and
		/// sqldatabase are handled there.
		/// </summary>
		public ExtCore_SqlTable_MetricHeader(ExtCore_Context context) : base(context) {}

		public ExtCore_SqlTable_MetricHeader(ExtCore_Context context, bool flgSelect) : base (context, flgSelect) {}

		public ExtCore_SqlTable_MetricHeader(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

		public ExtCore_SqlTable_MetricHeader(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) {}

		public override void CreateDescriptors() {}



		public override void DefineConstraints()
		{
			// Foreign key from CreateUserId to the User table's column "CL011072". The unique pair
			// makes a Name unique only within one MetricTableId, so two tables may each have a
			// header of the same name.
			DefineConstraint_Foreign(CreateUserId, ExtCore_TableNames.User, "CL011072");
			DefineConstraint_Unique(MetricTableId, Name);
		}



		public string GetDerivation_UseCount()
		{
			// Builds a comparison between MetricHeaderId and column "CL052809" with
			// StringFromRelation, then wraps it in a COUNT subquery on the MetricDefault table.
			// The returned text, shaped like "(SELECT COUNT (*) FROM <MetricDefault> WHERE
			// <clause>)", is what the UseCount descriptor receives as its derivation.
			string strClause = StringFromRelation(context, MetricHeaderId, "=", "CL052809", false);
			return "(SELECT COUNT (*) FROM " + ExtCore_TableNames.MetricDefault  + " WHERE " + strClause + ")";
		}



		public override string GetDescription()
		{
			// Produces the name followed by the identity in brackets, e.g. Name "Sales" with
			// MetricHeaderId 10001 gives "Sales [10001]".
			return Name.Text + " [" + MetricHeaderId.Data.ToString() + "]";
		}



		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetProperties with no flags returns only public properties; the field call asks for
			// instance fields of any visibility, so static fields such as _StaticData are left
			// out.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}



		public void LoadRowsForTable(ExtCore_SqlConn sqlconn, int intTableID)
		{
			// The MetricTableId filter and the sort on column "CL043623" are both set first so
			// they are in place when SqlLoad runs.
			AltWhere(MetricTableId, "=", intTableID);
			strOrder = "CL043623";
			SqlLoad(sqlconn);
		}



		public int ReadConditional(ExtCore_SqlConn sqlconn, int intTableID, string strName)
		{
			// Filters on the same MetricTableId and Name pair that DefineConstraints declares
			// unique; AltWhereAnd adds the name test to the condition AltWhere set. The result is
			// whatever SqlReadConditional returns.
			AltWhere(MetricTableId, "=", intTableID);
			AltWhereAnd(Name, "=", strName);
			return SqlReadConditional(sqlconn);
		}



		[AutoUpdate()]
		public override void RegisterRelatedTables()
		{
		}



		[AutoUpdate()]
		public override void RegisterTableReferences()
		{
		}



		[AutoUpdate()]
		public override void RegisterViewModels()
		{
		}



		public override void SetTableInfo()
		{

	 		// Table-level settings; SqlInitialize is called last, after every value here has been
	 		// assigned.
	 		TableName           = ExtCore_TableNames.MetricHeader;
			TableId             = 49981;
			ViewName            = "viewMetricHeader";
			SymbolicName        = "MetricHeader";
			DisplayName         = "Metric Header";
			SeedValue           = 10000;
			TriggersSupplied    = true;
			SqlInitialize();
		}
	}
}    // end of namespace
