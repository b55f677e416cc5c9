/*
 * Describes the non-monetary type table to the ExtCore SQL layer. Each column is a descriptor
 * created on first access of its property, and SetTableInfo, DefineConstraints and SetDefaultOrder
 * supply the table name, a unique Description and the sort order. LoadPostUpgrade seeds fixed rows
 * with explicit ids: it switches identity insert on, calls LoadPostUpgrade_Detail once per row,
 * and switches identity insert off again in a finally block. Every detail call reuses this one
 * instance, so rows are written one at a time through the same descriptors.
 */
#pragma warning disable 1591

namespace TrlCore
{
	using System;
	using ExtCore;

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_NonMonetaryType : TrlCore_SqlTable
	{
		/// <summary>
		/// These backing fields stay null until their property getter first runs, so read columns
		/// through the properties rather than these fields.
		/// </summary>
		protected ExtCore_DescDecimal _ValuePerUnitOfMeasure;
		protected ExtCore_DescInteger _NonMonetaryTypeId;
		protected ExtCore_DescString _Description;
		protected ExtCore_DescString _UnitOfMeasure;

		/// <summary>
		/// Each column label is CL followed by the matching ID padded to six digits, so 46027 gives
		/// CL046027; keep both lists in step when adding a column.
		/// </summary>
		public const int _ID_Description = 46027;
		public const int _ID_NonMonetaryTypeId = 46026;
		public const int _ID_UnitOfMeasure = 46025;
		public const int _ID_ValuePerUnitOfMeasure = 46028;

		public const string _CL_Description = "CL046027";
		public const string _CL_NonMonetaryTypeId = "CL046026";
		public const string _CL_UnitOfMeasure = "CL046025";
		public const string _CL_ValuePerUnitOfMeasure = "CL046028";

		/// <summary>
		/// Re-exposes the base context typed as TrlCore_Context; the cast throws if the base holds
		/// any other type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		/// <summary>
		/// Static, so one instance is shared by every NonMonetaryType table object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		[ColumnDescriptor] public ExtCore_DescDecimal ValuePerUnitOfMeasure
		{
			get
			{
				if (_ValuePerUnitOfMeasure == null)
					_ValuePerUnitOfMeasure = CreateDescDecimal(_ID_ValuePerUnitOfMeasure, _CL_ValuePerUnitOfMeasure,
						"ValuePerUnitOfMeasure");
				return _ValuePerUnitOfMeasure;
			}
		}

		/// <summary>
		/// Identity key; this getter and the Description getter call RegisterLink after creating
		/// the descriptor, while ValuePerUnitOfMeasure and UnitOfMeasure do not.
		/// </summary>
		[IdentityKey][ColumnDescriptor] public ExtCore_DescInteger NonMonetaryTypeId
		{
			get
			{
				if (_NonMonetaryTypeId == null)
				{
					_NonMonetaryTypeId = CreateDescInteger_Identity(_ID_NonMonetaryTypeId, _CL_NonMonetaryTypeId,
						"NonMonetaryTypeId");
					_NonMonetaryTypeId.RegisterLink();
				}

				return _NonMonetaryTypeId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Description
		{
			get
			{
				if (_Description == null)
				{
					_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
					_Description.RegisterLink();
				}

				return _Description;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString UnitOfMeasure
		{
			get
			{
				if (_UnitOfMeasure == null)
					_UnitOfMeasure = CreateDescString(_ID_UnitOfMeasure, _CL_UnitOfMeasure, "UnitOfMeasure", 50);
				return _UnitOfMeasure;
			}
		}

		public TrlCore_SqlTable_NonMonetaryType(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_NonMonetaryType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_NonMonetaryType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(
			context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_NonMonetaryType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase,
			bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// Asks the global extension registry for this table's extension only while _TableExtension
		/// is null; the returned value is not used here.
		/// </summary>
		public override void CreateTableExtension()
		{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_NonMonetaryType(this);
		}

		public override void DefineConstraints()
		{
			DefineConstraint_Unique(Description);
		}

		public override string GetDescription()
		{
			// For example, Description Books with id 109 gives "Books [109]".
			return Description.Text + " [" + NonMonetaryTypeId.Data + "]";
		}

		[AutoUpdate] protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			var t = GetType();
			// Returns the public properties and all instance fields of the runtime type, which
			// include the protected descriptor backing fields.
			var x = t.GetProperties();
			var y = t.GetFields(System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return (PropertyInfo: x, FieldInfo: y);
		}

		public void LoadPostUpgrade(ExtCore_SqlConn sqlconn, int intApplMode)
		{
			SetIdentityInsert(sqlconn, true);
			try
			{
				// Mode 43958 seeds nine rows with ids 101 to 109, and any other mode seeds three
				// rows with ids 1 to 3. The calls are not in id order, but each id is given
				// explicitly, so the order of the calls does not change which id a row gets.
				if (intApplMode == 43958)
				{
					LoadPostUpgrade_Detail(sqlconn, 109, "Books", "Lb");
					LoadPostUpgrade_Detail(sqlconn, 103, "Clothing", "Lb");
					LoadPostUpgrade_Detail(sqlconn, 101, "Food, Non-Perishable", "Lb");
					LoadPostUpgrade_Detail(sqlconn, 102, "Food, Perishable", "Lb");
					LoadPostUpgrade_Detail(sqlconn, 105, "Gift Certificate", "Each");
					LoadPostUpgrade_Detail(sqlconn, 104, "Other 1", "");
					LoadPostUpgrade_Detail(sqlconn, 108, "Other 2", "");
					LoadPostUpgrade_Detail(sqlconn, 106, "Toys, Gifts", "Lb");
					LoadPostUpgrade_Detail(sqlconn, 107, "Vehicle", "Each");
				}
				else
				{
					LoadPostUpgrade_Detail(sqlconn, 3, "Campaign Expenses Paid", "");
					LoadPostUpgrade_Detail(sqlconn, 2, "Property Given", "");
					LoadPostUpgrade_Detail(sqlconn, 1, "Services/Facilities Provided", "");
				}
			}
			finally
			{
				// Runs even if an insert throws, so identity insert is always switched off again.
				SetIdentityInsert(sqlconn, false);
			}
		}

		public void LoadPostUpgrade_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription,
			string strText)
		{
			// SqlInitialize runs first, then the id, description and unit are set and the row is
			// inserted; ValuePerUnitOfMeasure is never set here.
			SqlInitialize();
			NonMonetaryTypeId.Data = intTypeId;
			Description.Text = strDescription;
			UnitOfMeasure.Text = strText;
			SqlInsert(sqlconn);
		}

		[AutoUpdate] public override void RegisterTableReferences()
		{
		}

		public override void SetDefaultOrder()
		{
			// Sorts by Description, with NonMonetaryTypeId as the second sort column.
			SetOrder(Description, NonMonetaryTypeId);
		}

		public override void SetTableInfo()
		{
			TableName = "TB046024";
			TableId = 46024;
			ViewName = "viewNonMonetaryType";
			SymbolicName = "NonMonetaryType";
			DisplayName = "Non-Monetary Type";
			TriggersSupplied = true;

			// SeedValue is 1000000, far above the explicit ids 1 to 109 used by LoadPostUpgrade.
			SeedValue = 1000000;
			SqlInitialize();
		}
	}
}
