/*
 * Defines the Office table. It holds an identity OfficeId, committee and country ids, a
 * description, a postal address, phone, fax and email, free-text notes and a small TableSection
 * value. Each column descriptor is created on first access of its property and cached in its
 * protected field. SetTableInfo names the table TB010494 and sets SkipExport. Unlike the other
 * tables here, this class overrides no constraint, index or Load method, and its Correct override
 * is empty.
 */
#pragma warning disable 1591

namespace TrlCore
{
	using ExtCore;

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_Office : TrlCore_SqlTable
	{
		public int intOfficeId;

		protected ExtCore_DescString _City;
		protected ExtCore_DescInteger _CommitteeId;
		protected ExtCore_DescInteger _CountryId;
		protected ExtCore_DescString _Description;
		protected ExtCore_DescString _EMail;
		protected ExtCore_DescString _Fax;
		protected ExtCore_DescInteger _OfficeId;
		protected ExtCore_DescString _Notes;
		protected ExtCore_DescString _Phone;
		protected ExtCore_DescString _State;
		protected ExtCore_DescString _Street;
		protected ExtCore_DescString _Street2;
		protected ExtCore_DescInteger _TableSection;
		protected ExtCore_DescString _Zip;

		/// <summary>
		/// Description is the only ID outside the range 10496 to 10508; its label follows the same
		/// six-digit pattern, CL010534.
		/// </summary>
		public const int _ID_City = 10496;
		public const int _ID_CommitteeId = 10497;
		public const int _ID_CountryId = 10498;
		public const int _ID_Description = 10534;
		public const int _ID_EMail = 10499;
		public const int _ID_Fax = 10500;
		public const int _ID_Notes = 10502;
		public const int _ID_OfficeId = 10501;
		public const int _ID_Phone = 10503;
		public const int _ID_State = 10504;
		public const int _ID_Street = 10505;
		public const int _ID_Street2 = 10506;
		public const int _ID_TableSection = 10507;
		public const int _ID_Zip = 10508;

		public const string _CL_City = "CL010496";
		public const string _CL_CommitteeId = "CL010497";
		public const string _CL_CountryId = "CL010498";
		public const string _CL_Description = "CL010534";
		public const string _CL_EMail = "CL010499";
		public const string _CL_Fax = "CL010500";
		public const string _CL_Notes = "CL010502";
		public const string _CL_OfficeId = "CL010501";
		public const string _CL_Phone = "CL010503";
		public const string _CL_State = "CL010504";
		public const string _CL_Street = "CL010505";
		public const string _CL_Street2 = "CL010506";
		public const string _CL_TableSection = "CL010507";
		public const string _CL_Zip = "CL010508";

		/// <summary>
		/// The base context is cast to TrlCore_Context, matching the type every constructor
		/// accepts.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		/// <summary>
		/// One static instance is shared by every Office table object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		/// <summary>
		/// CommitteeId and CountryId are plain integers, and this class defines no foreign key for
		/// them.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescInteger CommitteeId
		{
			get
			{
				if (_CommitteeId == null)
					_CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
				return _CommitteeId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescInteger CountryId
		{
			get
			{
				if (_CountryId == null)
					_CountryId = CreateDescInteger(_ID_CountryId, _CL_CountryId, "CountryId");
				return _CountryId;
			}
		}

		[IdentityKey][ColumnDescriptor] public ExtCore_DescInteger OfficeId
		{
			get
			{
				if (_OfficeId == null)
					_OfficeId = CreateDescInteger_Identity(_ID_OfficeId, _CL_OfficeId, "OfficeId");
				return _OfficeId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescInteger TableSection
		{
			get
			{
				if (_TableSection == null)
				{
					_TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
					// Size is set to 2 right after creation, and only for this integer column.
					_TableSection.Size = 2;
				}

				return _TableSection;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString City
		{
			get
			{
				// String lengths are 50 for City, Street, Street2 and Description, 255 for EMail,
				// 20 for Phone and Fax, 10 for State and Zip, and 64000 for Notes.
				if (_City == null) _City = CreateDescString(_ID_City, _CL_City, "City", 50);
				return _City;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Description
		{
			get
			{
				if (_Description == null)
					_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 50);
				return _Description;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString EMail
		{
			get
			{
				if (_EMail == null) _EMail = CreateDescString(_ID_EMail, _CL_EMail, "EMail", 255);
				return _EMail;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Fax
		{
			get
			{
				if (_Fax == null) _Fax = CreateDescString(_ID_Fax, _CL_Fax, "Fax", 20);
				return _Fax;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Notes
		{
			get
			{
				if (_Notes == null) _Notes = CreateDescString(_ID_Notes, _CL_Notes, "Notes", 64000);
				return _Notes;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Phone
		{
			get
			{
				if (_Phone == null) _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 20);
				return _Phone;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString State
		{
			get
			{
				if (_State == null) _State = CreateDescString(_ID_State, _CL_State, "State", 10);
				return _State;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Street
		{
			get
			{
				if (_Street == null) _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 50);
				return _Street;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Street2
		{
			get
			{
				if (_Street2 == null) _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 50);
				return _Street2;
			}
		}

		[ColumnDescriptor] public ExtCore_DescString Zip
		{
			get
			{
				if (_Zip == null) _Zip = CreateDescString(_ID_Zip, _CL_Zip, "Zip", 10);
				return _Zip;
			}
		}

		public TrlCore_SqlTable_Office(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_Office(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_Office(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,
			sqldatabase)
		{
		}

		public TrlCore_SqlTable_Office(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
			base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Empty override, so Office runs no correction step of its own.
		/// </summary>
		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override string GetDescription()
		{
			// Uses RecordID rather than OfficeId, so a description Main with RecordID 7 gives
			// "Main [7]".
			return Description.Text + " [" + RecordID + "]";
		}

		[AutoUpdate] protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			var t = GetType();
			var x = t.GetProperties();
			// Returns the public properties and all instance fields, public and non-public, of the
			// runtime type, so a subclass is reflected as itself.
			var y = t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return (PropertyInfo: x, FieldInfo: y);
		}

		[AutoUpdate] public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB010494";
			TableId = 10494;
			ViewName = "viewOffice";
			DisplayName = "Office";
			SymbolicName = "Office";
			TriggersSupplied = true;
			// SkipExport is set only for Office among these tables.
			SkipExport = true;
			SqlInitialize();
		}
	}
}
