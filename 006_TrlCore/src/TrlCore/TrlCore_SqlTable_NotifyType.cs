/*
 * Defines the NotifyType lookup table, which has an identity key and a unique Description and is
 * registered for the License database like Notify. Load writes its single row, Login/Logout with
 * the explicit id 50216. Identity insert is switched on around that insert and off again in a
 * finally block. Notify rows refer to this id through their foreign key.
 */
#pragma warning disable 1591

namespace TrlCore
{
	using System;
	using ExtCore;

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_NotifyType : TrlCore_SqlTable
	{
		protected ExtCore_DescInteger _NotifyTypeId;
		protected ExtCore_DescString _Description;

		public const int _ID_Description = 50215;
		public const int _ID_NotifyTypeId = 50214;

		public const string _CL_Description = "CL050215";
		public const string _CL_NotifyTypeId = "CL050214";

		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		[IdentityKey][ColumnDescriptor] public ExtCore_DescInteger NotifyTypeId
		{
			get
			{
				// The identity descriptor is created on first access and then cached in the field.
				if (_NotifyTypeId == null)
					_NotifyTypeId = CreateDescInteger_Identity(_ID_NotifyTypeId, _CL_NotifyTypeId,
						"NotifyTypeId");
				return _NotifyTypeId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Description
		{
			get
			{
				if (_Description == null)
					_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
				return _Description;
			}
		}

		public TrlCore_SqlTable_NotifyType(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_NotifyType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_NotifyType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(
			context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_NotifyType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
			// No two notify types may share a Description.
			DefineConstraint_Unique(Description);
		}

		[AutoUpdate] protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			var t = GetType();
			var x = t.GetProperties();
			var y = t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return (PropertyInfo: x, FieldInfo: y);
		}

		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Identity insert is needed because Load_Detail sets NotifyTypeId itself, and the
			// finally switches it off even if the insert throws.
			SetIdentityInsert(sqlconn, true);
			try
			{
				Load_Detail(sqlconn, "Login/Logout", 50216);
			}
			finally
			{
				SetIdentityInsert(sqlconn, false);
			}
		}
		public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intNotifyTypeId)
		{
			// Takes the description before the id, the reverse of the Notify and NonMonetaryType
			// detail methods; SqlInitialize runs before either field is set.
			SqlInitialize();
			Description.Text = strDescription;
			NotifyTypeId.Data = intNotifyTypeId;
			SqlInsert(sqlconn);
		}

		[AutoUpdate] public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB050212";
			TableId = 50212;
			ViewName = "viewNotifyType";
			DisplayName = "Notify Type";
			SymbolicName = "NotifyType";
			TriggersSupplied = true;
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
		}
	}
}
