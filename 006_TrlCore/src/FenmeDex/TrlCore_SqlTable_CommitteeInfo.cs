using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_CommitteeInfo
        : TrlCore_SqlTable
    {
		/// <summary>
		/// This hides the inherited member with a TrlCore_Context-typed property that returns the
		/// base value.
		/// </summary>
		new public TrlCore_Context context
		{
		  get { return base.context; }
		}
		protected ExtCore_DescDateTime _BaseDate;
		protected ExtCore_DescDateTime _LimitDate;
		protected ExtCore_DescDecimal _Contributions;
		protected ExtCore_DescInteger _CommitteeInfoId;
		protected ExtCore_DescInteger _ContributionCount;
		protected ExtCore_DescString _PeriodLabel;
		public const int _ID_BaseDate = 49964;
		public const int _ID_CommitteeInfoId = 49960;
		public const int _ID_ContributionCount = 49962;
		public const int _ID_Contributions = 49961;
		public const int _ID_LimitDate = 49965;
		public const int _ID_PeriodLabel = 49963;
		
		/// <summary>
		/// Each column name is "CL" plus its id padded to six digits, so 49964 gives "CL049964".
		/// Changing an id without its name breaks the pairing.
		/// </summary>
		public const string _CL_BaseDate = "CL049964";
		public const string _CL_CommitteeInfoId = "CL049960";
		public const string _CL_ContributionCount = "CL049962";
		public const string _CL_Contributions = "CL049961";
		public const string _CL_LimitDate = "CL049965";
		public const string _CL_PeriodLabel = "CL049963";

		[ColumnDescriptor]
		public ExtCore_DescDateTime BaseDate
		{
			get
			{
				// The descriptor is built on first access and reused after that. The empty else
				// does nothing.
				if (_BaseDate == null)
				{
					_BaseDate = CreateDescDateTime(_ID_BaseDate, _CL_BaseDate, "BaseDate");
				}
				else
				{
				}
				return _BaseDate;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime LimitDate
		{
			get
			{
				if (_LimitDate == null)
				{
					_LimitDate = CreateDescDateTime(_ID_LimitDate, _CL_LimitDate, "LimitDate");
				}
				else
				{
				}
				return _LimitDate;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Contributions
		{
			get
			{
				if (_Contributions == null)
				{
					_Contributions = CreateDescDecimal(_ID_Contributions, _CL_Contributions, "Contributions", 2);
				}
				else
				{
				}
				return _Contributions;
			}
		}

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger CommitteeInfoId
		{
			get
			{
				if (_CommitteeInfoId == null)
				{
					// This uses the identity variant, matching the IdentityKey attribute on this
					// property.
					_CommitteeInfoId = CreateDescInteger_Identity(_ID_CommitteeInfoId, _CL_CommitteeInfoId, "CommitteeInfoId");
				}
				else
				{
				}
				return _CommitteeInfoId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ContributionCount
		{
			get
			{
				if (_ContributionCount == null)
				{
					_ContributionCount = CreateDescInteger(_ID_ContributionCount, _CL_ContributionCount, "ContributionCount");
				}
				else
				{
				}
				return _ContributionCount;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PeriodLabel
		{
			get
			{
				if (_PeriodLabel == null)
				{
					_PeriodLabel = CreateDescString(_ID_PeriodLabel, _CL_PeriodLabel, "PeriodLabel", 255);
				}
				else
				{
				}
				return _PeriodLabel;
			}
		}

		/// <summary>
		/// This is static, so one instance is shared by every object of this table type instead of
		/// being built per object.
		/// </summary>
		static private readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		public TrlCore_SqlTable_CommitteeInfo(TrlCore_Context context)
			: base (context)
		{
		}

		public TrlCore_SqlTable_CommitteeInfo(TrlCore_Context context, bool flgSelect)
			: base (context, flgSelect)
		{
		}

		public TrlCore_SqlTable_CommitteeInfo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base (context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_CommitteeInfo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base (context, sqldatabase, flgSelect)
		{
		}
		public override void CreateDescriptors()
        {
        }

		public override void DefineConstraints()
		{
		}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// NonPublic is included so the protected backing fields such as _BaseDate are returned
			// along with the public constants.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			// This follows the same pattern as the column names: "TB" plus TableId padded to six
			// digits, so 49959 gives "TB049959".
			TableName = "TB049959";
			TableId = 49959;
			ViewName = "viewCommitteeInfo";
			DisplayName = "Committee Information";
			SymbolicName = "CommitteeInformation";
			TriggersSupplied = true;
			// This stays after the assignments above so the names and ids are already set when it
			// runs.
			SqlInitialize();
		}

	}
}
