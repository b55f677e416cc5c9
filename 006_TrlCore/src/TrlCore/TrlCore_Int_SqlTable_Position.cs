/*
 * Describes the table tblPosition in the License database as typed column descriptors, each
 * created on first read and cached. Each descriptor is built from a numeric id, a column name and
 * a display name. SetTableInfo supplies the table's name, id and database and then calls
 * SqlInitialize. GetReflectionInfo hands back this class's properties and fields, including the
 * protected backing fields. A single static data object is shared by all instances.
 */
using ExtCore;

namespace TrlCore
{
	[ManualUpdate]
	[SqlTable]
	public class TrlCore_Int_SqlTable_Position : ExtCore_SqlTable
	{
		/// <summary>
		/// Hides the base context and returns it cast to TrlCore_Context; every constructor here
		/// takes a TrlCore_Context.
		/// </summary>
		new public TrlCore_Context context					{  get { return (TrlCore_Context)base.context; } }
		public int intPosId;
		/// <summary>
		/// Each _ID_ constant is passed together with the matching _CL_ column name to the
		/// descriptor factory in the getter of the same name.
		/// </summary>
		public const int _ID_ContactId  =  5170;
		public const int _ID_DateBegin  =  5168;
		public const int _ID_DateEnd  =  5169;
		public const int _ID_Email  =  5164;
		public const int _ID_OrgId  =  5172;
		public const int _ID_Phone  =  5165;
		public const int _ID_PhoneCell  =  5166;
		public const int _ID_PhoneExt  =  5167;
		public const int _ID_PosId  =  5173;
		public const int _ID_Position  =  5171;
		public const string _CL_ContactId = "PosContactId";
		public const string _CL_DateBegin = "PosDateBegin";
		public const string _CL_DateEnd = "PosDateEnd";
		public const string _CL_Email = "PosEmail";
		public const string _CL_OrgId = "PosOrgId";
		public const string _CL_Phone = "PosPhone";
		public const string _CL_PhoneCell = "PosPhoneCell";
		public const string _CL_PhoneExt = "PosPhoneExt";
		public const string _CL_PosId = "PosId";
		public const string _CL_Position = "PosPosition";
		protected ExtCore_DescDateTime _DateBegin;
		protected ExtCore_DescDateTime _DateEnd;
		protected ExtCore_DescInteger _ContactId;
		protected ExtCore_DescInteger _OrgId;
		protected ExtCore_DescInteger _PosId;
		protected ExtCore_DescString _Email;
		protected ExtCore_DescString _Phone;
		protected ExtCore_DescString _PhoneCell;
		protected ExtCore_DescString _PhoneExt;
		protected ExtCore_DescString _Position;
		/// <summary>
		/// Static, so one object is shared by every instance, and the StaticData override returns
		/// that same object each time.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData					{  get { return _StaticData; } }
		[ColumnDescriptor]
		public ExtCore_DescDateTime DateBegin
		{
			get
			{ 
				// The descriptor is created on the first read and cached, so later reads return
				// the same object.
				if (_DateBegin == null)
				{
					_DateBegin = CreateDescDateTime(_ID_DateBegin, _CL_DateBegin, "DateBegin");
				}

				return _DateBegin;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DateEnd
		{
			get
			{ 
				if (_DateEnd == null)
				{
					_DateEnd = CreateDescDateTime(_ID_DateEnd, _CL_DateEnd, "DateEnd");
				}

				return _DateEnd;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ContactId
		{
			get
			{ 
				if (_ContactId == null)
				{
					_ContactId = CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
				}

				return _ContactId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger OrgId
		{
			get
			{ 
				if (_OrgId == null)
				{
					_OrgId = CreateDescInteger(_ID_OrgId, _CL_OrgId, "OrgId");
				}

				return _OrgId;
			}
		}

		/// <summary>
		/// The only property marked as the identity key.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger PosId
		{
			get
			{ 
				if (_PosId == null)
				{
					// Uses the identity factory and passes the column name PosId as the third
					// argument, where the other getters pass the property name.
					_PosId = CreateDescInteger_Identity(_ID_PosId, _CL_PosId, _CL_PosId);
				}

				return _PosId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Email
		{
			get
			{ 
				if (_Email == null)
				{
					// Only the string descriptors take a fourth argument: 80 here, 20 for Phone
					// and PhoneCell, 8 for PhoneExt and 50 for Position.
					_Email = CreateDescString(_ID_Email, _CL_Email, "Email", 80);
				}

				return _Email;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Phone
		{
			get
			{ 
				if (_Phone == null)
				{
					_Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 20);
				}

				return _Phone;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PhoneCell
		{
			get
			{ 
				if (_PhoneCell == null)
				{
					_PhoneCell = CreateDescString(_ID_PhoneCell, _CL_PhoneCell, "PhoneCell", 20);
				}

				return _PhoneCell;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PhoneExt
		{
			get
			{ 
				if (_PhoneExt == null)
				{
					_PhoneExt = CreateDescString(_ID_PhoneExt, _CL_PhoneExt, "PhoneExt", 8);
				}

				return _PhoneExt;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Position
		{
			get
			{ 
				if (_Position == null)
				{
					_Position = CreateDescString(_ID_Position, _CL_Position, "Position", 50);
				}

				return _Position;
			}
		}

		public TrlCore_Int_SqlTable_Position(TrlCore_Context context)
			: base(context)
		{
		}

		public TrlCore_Int_SqlTable_Position(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_Int_SqlTable_Position(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_Int_SqlTable_Position(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Left empty because each descriptor is built lazily by its own property getter.
		/// </summary>
		public override void CreateDescriptors()
		{
		}

		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			// GetProperties() returns only public properties, while the field query adds
			// non-public instance fields, so protected backing fields such as _Email are included.
			return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
		}

		/// <summary>
		/// Sets the table's identity values and registers License as its database before
		/// initializing.
		/// </summary>
		public override void SetTableInfo()
		{
			strDatabase = "License";
			TableName = "tblPosition";
			ExternalTable = true;
			TableId = 5180;
			DisplayName = "Position";
			SymbolicName = "Position";
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			// Called last, once the database, table name, id and registration are set.
			SqlInitialize();
		}
	}
}
